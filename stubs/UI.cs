// Stands in for the framework's web layer (Ixlelin.Framework.UI): the IHttpHandler request cycle
// (OnInit, Process, Render), the status and panel values that ride in the page, the controls, the
// quick lookup, the toolbar, the grid, and the one HTML page the window writes. Written from its callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	internal static class Html
	{
		internal static string E(object oValue)
		{
			return HttpUtility.HtmlEncode(Convert.ToString(oValue, CultureInfo.InvariantCulture));
		}

		internal static string Hidden(string cName, string cValue)
		{
			return "<input type=\"hidden\" name=\"" + E(cName) + "\" value=\"" + E(cValue) + "\" />";
		}

		/// <summary>A button that posts the form with ZZEventArgs and ZZEventOpts set.</summary>
		internal static string Button(string cLabel, string cArgs, string cOpts)
		{
			return "<button type=\"button\" onclick=\"" + E("ZZPost(" + HttpUtility.JavaScriptStringEncode(cArgs, true) + ","
				+ HttpUtility.JavaScriptStringEncode(cOpts, true) + ")") + "\">" + E(cLabel) + "</button>";
		}
	}

	/// <summary>The IHttpHandler of a screen: OnInit, Process (dispatches ZZEventArgs), Render.</summary>
	public abstract class BaseAction : IHttpHandler
	{
		public StreamContext Trans;
		public string DbName = "";
		public string ZZEventArgs = "";
		public string ZZVIEW_STATUS_CODE = "";

		public bool IsReusable { get { return false; } }

		public void ProcessRequest(HttpContext objContext)
		{
			OnInit(objContext);
			Process();
			objContext.Response.ContentType = "text/html";
			objContext.Response.Charset = "utf-8";
			HtmlTextWriter objWriter = new HtmlTextWriter(objContext.Response.Output);
			Render(objWriter);
			objWriter.Flush();
		}

		public virtual void OnInit(HttpContext objContext) { }
		public virtual void Render(HtmlTextWriter objTextWriter) { }
		public virtual void OnRetrieve(string cDefined_Code) { }
		public virtual void OnDefault() { }
		public virtual void OnUpdate() { }
		public virtual void OnAddNew() { }
		public virtual void OnDelete() { }
		public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

		/// <summary>RETRIEVE:&lt;code&gt;, ADDNEW, UPDATE, DELETE, DEFAULT, or any other &lt;action&gt;:&lt;code&gt;.</summary>
		public virtual void Process()
		{
			string[] parts = (ZZEventArgs ?? "").Split(new[] { ':' }, 2);
			string cCode = parts.Length > 1 ? parts[1] : "";
			switch (parts[0])
			{
				case "": break;
				case "RETRIEVE": OnRetrieve(cCode); break;
				case "ADDNEW": OnAddNew(); break;
				case "UPDATE": OnUpdate(); break;
				case "DELETE": OnDelete(); break;
				case "DEFAULT": OnDefault(); break;
				default: OnUserDef(parts[0], cCode); break;
			}
		}
	}

	/// <summary>The status values of the page, read from the request and posted back as hidden fields.</summary>
	public class XStatus
	{
		private static readonly string[] Names = { "ZZLiveBlock", "LOGON_LANG", "ZZEventStatus", "ZZEventStage", "ZZEventArgs", "ZZEventOpts", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };
		internal readonly VContexts Values = new VContexts();

		public void OnInit(HttpContext objContext)
		{
			foreach (string cName in Names) Values[cName] = objContext.Request[cName] ?? "";
		}

		public string this[string cName]
		{
			get { return Values[cName]; }
			set { Values[cName] = value; }
		}
	}

	/// <summary>Values shared between screens, by (screen, key): strings, or VContexts that stay on the server.</summary>
	public class WebPanels
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public string this[string cUID_CODE, string cKey]
		{
			get { object oValue; return Values.TryGetValue(cUID_CODE + "." + cKey, out oValue) ? oValue as string ?? "" : ""; }
			set { Values[cUID_CODE + "." + cKey] = value ?? ""; }
		}

		public VContexts getVContexts(string cUID_CODE, string cKey)
		{
			object oValue;
			return Values.TryGetValue(cUID_CODE + "." + cKey, out oValue) ? oValue as VContexts ?? new VContexts() : new VContexts();
		}

		public void setValue(string cUID_CODE, string cKey, VContexts objValue)
		{
			Values[cUID_CODE + "." + cKey] = objValue;
		}
	}

	public class AComponent
	{
		public string Name = "";
		public string Text = "";
		public string Caption = "";
		public string STATUS_CODE = "";
		public string OnBlurEvents = "";
		public int Length;
		public int Height;
		public int Decimal_Point;
		public int COLSPAN = 1;
		public int ROWSPAN = 1;
		public int Index;
		public bool Compulsory;
		public bool NEW_LINE;
		public bool NEW_CELL;
		public bool LINE_REVEAL;

		internal virtual string Input(StreamContext objTrans)
		{
			return "<input type=\"text\" name=\"" + Html.E(Name) + "\" value=\"" + Html.E(Text) + "\""
				+ (Length > 0 ? " size=\"" + Length + "\"" : "") + (OnBlurEvents != "" ? " onblur=\"" + Html.E(OnBlurEvents) + "\"" : "") + " />";
		}
	}

	public class WebBrowser
	{
		public string UGET_CODE = "";
		public string Data_Viewer = "";
		public string ACTIVE_FIELD = "";

		/// <summary>The ACTIVE_FIELD values of query UGET_CODE.</summary>
		internal List<string> Values(StreamContext objTrans)
		{
			ZZSQLStatement objZZSQL = new ZZSQLStatement();
			objZZSQL.Trans = objTrans;
			objZZSQL.Process(UGET_CODE);
			objZZSQL.oZZQLite.Make();
			int n = objZZSQL.oZZQLite.AttributeMappings.FindIndex(m => m.Name == ACTIVE_FIELD);
			return objTrans.Query(objZZSQL.oZZQLite.SQLStatement.Text, objZZSQL.oZZQLite.SQLStatement.Values).Select(r => Convert.ToString(r[n])).ToList();
		}
	}

	public class WebTextBox : AComponent
	{
		public string UGET_CODE = "";
		public WebBrowser Browser;

		internal override string Input(StreamContext objTrans)
		{
			string cHtml = base.Input(objTrans);
			if (Browser == null) return cHtml;
			return cHtml.Replace(" />", " list=\"" + Html.E(Name) + ".list\" />") + "<datalist id=\"" + Html.E(Name) + ".list\">"
				+ string.Concat(Browser.Values(objTrans).Select(v => "<option value=\"" + Html.E(v) + "\"></option>")) + "</datalist>";
		}
	}

	public class WebMemoBox : AComponent
	{
		internal override string Input(StreamContext objTrans)
		{
			return "<textarea name=\"" + Html.E(Name) + "\" cols=\"" + Length + "\">" + Html.E(Text) + "</textarea>";
		}
	}

	public class WebDateBox : AComponent
	{
		public string Title = "";

		internal override string Input(StreamContext objTrans)
		{
			return base.Input(objTrans).Replace(" />", " title=\"" + Html.E(Title) + "\" placeholder=\"yyyy/MM/dd\" />");
		}
	}

	public class WebCheckBox : AComponent
	{
		internal override string Input(StreamContext objTrans)
		{
			return "<input type=\"checkbox\" name=\"" + Html.E(Name) + "\" value=\"Y\"" + (VContexts.IsTrue(Text) ? " checked=\"checked\"" : "") + " />";
		}
	}

	public class WebFloatBox : AComponent
	{
		internal override string Input(StreamContext objTrans)
		{
			return base.Input(objTrans).Replace("type=\"text\"", "type=\"number\" step=\"any\"");
		}
	}

	public class WebCaption : AComponent
	{
		internal override string Input(StreamContext objTrans)
		{
			return "<span id=\"" + Html.E(Name) + "\">" + Html.E(Text) + "</span>";
		}
	}

	public class WebHideBox : AComponent
	{
	}

	public class WebOption
	{
		internal readonly List<KeyValuePair<string, string>> Items = new List<KeyValuePair<string, string>>();
		public string Name = "";
		public string Text = "";
		public string STATUS_CODE = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";

		public void Add(string cValue, string cCaption)
		{
			Items.Add(new KeyValuePair<string, string>(cValue, cCaption));
		}
	}

	/// <summary>The quick lookup: the option list (or, when HIDDEN, the chosen or first option), a text box and a search button.</summary>
	public class WebLookup
	{
		internal const string NAME = "Txt_Quick_Lookup";
		public string Text = "";
		public string UGET_CODE = "";
		public string DbName = "";
		public StreamContext Trans;
		public WebOption XWebOption = new WebOption();

		internal string Render()
		{
			WebOption o = XWebOption;
			string cHtml = "<div class=\"lookup\">";
			if (o.STATUS_CODE == "HIDDEN")
			{
				cHtml += Html.Hidden(o.Name, o.Text != "" || o.Items.Count == 0 ? o.Text : o.Items[0].Key);
			}
			else
			{
				cHtml += "<select name=\"" + Html.E(o.Name) + "\">" + string.Concat(o.Items.Select(i => "<option value=\"" + Html.E(i.Key) + "\""
					+ (i.Key == o.Text ? " selected=\"selected\"" : "") + ">" + Html.E(i.Value) + "</option>")) + "</select>";
			}
			return cHtml + "<input type=\"text\" name=\"" + NAME + "\" value=\"" + Html.E(Text) + "\" />"
				+ Html.Button("Search", "RETRIEVE:LOOKUP", "") + "</div>";
		}
	}

	/// <summary>Toolbar buttons: (event, label).</summary>
	public class WebBTNS
	{
		internal readonly List<KeyValuePair<string, string>> Buttons = new List<KeyValuePair<string, string>>();

		internal string Render()
		{
			return "<div class=\"toolbar\">" + string.Concat(Buttons.Select(b => Html.Button(b.Value, b.Key, ""))) + "</div>";
		}
	}

	/// <summary>
	/// The grid: query USQL_CODE with its where clauses, PageSize rows of the page named by request
	/// value ZZPage, the row whose key is Pointer_Value marked, a pick button a row and page links.
	/// </summary>
	public class WebCellsPanel
	{
		private readonly List<Action<ZZQLite>> _Clauses = new List<Action<ZZQLite>>();
		private List<AttributeMapping> _Columns = new List<AttributeMapping>();
		private readonly List<KeyValuePair<string, string[]>> _Rows = new List<KeyValuePair<string, string[]>>();
		private int _Page = 1;
		public string ZZMUKI_EDITION = "";
		public string Name = "";
		public string UID_CODE = "";
		public string USQL_CODE = "";
		public string STATUS_CODE = "";
		public string DbName = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public string ZZEventArgs = "";
		public string Pointer_Value = "";
		public bool IsRender;
		public bool WxfLook_Up;
		public int PageSize;
		public StreamContext Trans;
		public VContexts VIEW_STATUS = new VContexts();

		public void OnInit(HttpContext objContext)
		{
			int.TryParse(objContext.Request["ZZPage"], out _Page);
		}

		public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
		{
			_Clauses.Add(q => q.AddSimpleWhereClause(cTable, cColumn, cValue));
		}

		public void AddXWhereClause(string cName, string cColumns, string cValue)
		{
			_Clauses.Add(q => q.AddXWhereClause(cName, cColumns, cValue));
		}

		public void Process()
		{
			ZZSQLStatement objZZSQL = new ZZSQLStatement();
			objZZSQL.Trans = Trans;
			objZZSQL.UID_CODE = UID_CODE;
			objZZSQL.Process(USQL_CODE);
			ZZQLite objZZQLite = objZZSQL.oZZQLite;
			foreach (Action<ZZQLite> objClause in _Clauses) objClause(objZZQLite);
			objZZQLite.Make();
			_Columns = objZZQLite.AttributeMappings;
			ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
			objZZCOLUMN.Trans = Trans;
			List<bool> keys = _Columns.Select(m => { objZZCOLUMN.getDefault(m.TableName, m.ColumnName); return objZZCOLUMN.PK_COLUMN_BIT; }).ToList();
			XConvert objConvert = new XConvert();
			_Rows.Clear();
			foreach (object[] row in Trans.Query(objZZQLite.SQLStatement.Text, objZZQLite.SQLStatement.Values))
			{
				List<string> pk = new List<string>();
				for (int i = 0; i < row.Length; i++)
				{
					if (keys[i]) pk.Add(ZZGeneral.Base64Encoder(_Columns[i].ColumnName + "=" + Value(row[i])));
				}
				_Rows.Add(new KeyValuePair<string, string[]>(string.Join("|", pk), row.Select(v => v is DateTime ? objConvert.ToString((DateTime)v) : Value(v)).ToArray()));
			}
		}

		private static string Value(object oValue)
		{
			return oValue is DBNull ? "" : Convert.ToString(oValue, CultureInfo.InvariantCulture);
		}

		internal string Render()
		{
			int nPages = Math.Max(1, (_Rows.Count + PageSize - 1) / Math.Max(1, PageSize));
			_Page = Math.Min(Math.Max(_Page, 1), nPages);
			ZZCaptions objCaptions = new ZZCaptions();
			objCaptions.DbName = DbName;
			objCaptions.LoadCaption();
			string cHtml = "<table class=\"grid\" id=\"" + Html.E(Name) + "\"><tr><th></th>"
				+ string.Concat(_Columns.Select(m => "<th>" + Html.E(objCaptions.Caption(UID_CODE, "lbl_" + m.ColumnName)) + "</th>")) + "</tr>";
			foreach (var row in _Rows.Skip((_Page - 1) * PageSize).Take(PageSize > 0 ? PageSize : _Rows.Count))
			{
				cHtml += "<tr" + (row.Key == Pointer_Value ? " class=\"pointer\"" : "") + "><td>" + Html.Button(">", "RETRIEVE:PICKUP", row.Key) + "</td>"
					+ string.Concat(row.Value.Select(v => "<td>" + Html.E(v) + "</td>")) + "</tr>";
			}
			cHtml += "</table>" + Html.Hidden("ZZPage", _Page.ToString()) + "<div class=\"pages\">";
			for (int p = 1; p <= nPages; p++)
			{
				cHtml += p == _Page ? "<b>" + p + "</b> " : "<a href=\"#\" onclick=\"ZZPage(" + p + ");return false;\">" + p + "</a> ";
			}
			return cHtml + "</div>";
		}
	}

	/// <summary>A form: its controls in Index order, then the controls added with AuthObject.</summary>
	public class XForm
	{
		internal readonly List<AComponent> Objects = new List<AComponent>();
		internal readonly List<AComponent> AuthObjects = new List<AComponent>();
		public string UID_CODE = "";
		public string DbName = "";

		public void AddObject(AComponent objControl) { Objects.Add(objControl); }
		public void AuthObject(AComponent objControl) { AuthObjects.Add(objControl); }
		public void AddXDepend(List<string> objDepends) { }

		internal IEnumerable<AComponent> Controls { get { return Objects.OrderBy(c => c.Index).Concat(AuthObjects); } }

		internal string Render(StreamContext objTrans)
		{
			string cHidden = "";
			string cHtml = "<table class=\"form\">";
			bool bRow = false;
			foreach (AComponent c in Controls)
			{
				if (c.STATUS_CODE == "HIDDEN" || c is WebHideBox)
				{
					cHidden += Html.Hidden(c.Name, c.Text);
					continue;
				}
				if (!bRow || c.NEW_LINE)
				{
					cHtml += (bRow ? "</tr>" : "") + "<tr>";
					bRow = true;
				}
				cHtml += "<td><label>" + Html.E(c.Caption) + (c.Compulsory ? " *" : "") + "</label></td><td"
					+ (c.COLSPAN > 1 ? " colspan=\"" + c.COLSPAN + "\"" : "") + ">" + c.Input(objTrans) + "</td>";
			}
			return cHidden + cHtml + (bRow ? "</tr>" : "") + "</table>";
		}
	}

	/// <summary>The page: reads the controls from the request, then writes one HTML page.</summary>
	public class Window
	{
		private WebPanels _Panels = new WebPanels();
		private WebLookup _Lookup;
		private readonly List<XForm> _Forms = new List<XForm>();
		private readonly List<WebCellsPanel> _Grids = new List<WebCellsPanel>();
		private readonly List<WebBTNS> _Toolbars = new List<WebBTNS>();
		public StreamContext Trans;
		public string ZZLiveBlock = "";
		public string LOGON_LANG = "";
		public string DbName = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public string UID_CODE = "";
		public string Template = "";
		public XStatus WindowsStatus = new XStatus();
		public List<LogisticException> Exceptions = new List<LogisticException>();

		public void AddPanels(WebPanels objPanels) { _Panels = objPanels; }
		public void AddLookUp(WebLookup objLookup) { _Lookup = objLookup; }
		public void AddWebForm(XForm objForm) { _Forms.Add(objForm); }
		public void AddWxfPanel(WebCellsPanel objGrid) { _Grids.Add(objGrid); }
		public void AddToolBar(WebBTNS objBTNS) { _Toolbars.Add(objBTNS); }

		/// <summary>Sets each control's Text, the lookup text and its option from the request.</summary>
		public void OnInit(HttpContext objContext)
		{
			HttpRequest objRequest = objContext.Request;
			foreach (AComponent c in _Forms.SelectMany(f => f.Controls).Where(c => !(c is WebCaption)))
			{
				c.Text = objRequest[c.Name] ?? "";
			}
			if (_Lookup != null)
			{
				_Lookup.Text = objRequest[WebLookup.NAME] ?? "";
				_Lookup.XWebOption.Text = objRequest[_Lookup.XWebOption.Name] ?? "";
			}
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			string cHtml = "<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>" + Html.E(UID_CODE) + "</title></head><body>"
				+ "<form method=\"post\" id=\"ZZForm\" action=\"" + Html.E(UID_CODE) + ".aspx\">";
			foreach (var v in WindowsStatus.Values)
			{
				cHtml += Html.Hidden(v.Key, v.Key == "IsPostBack" ? "Y" : v.Key == "ZZEventArgs" || v.Key == "ZZEventOpts" ? "" : v.Value);
			}
			foreach (var v in _Panels.Values.Where(v => v.Value is string))
			{
				cHtml += Html.Hidden("ZZPanel." + v.Key, (string)v.Value);
			}
			if (Exceptions.Count > 0)
			{
				cHtml += "<ul class=\"exceptions\">" + string.Concat(Exceptions.Select(e => "<li>" + Html.E(e.Name + ": " + e.Logistic + " " + e.Refx) + "</li>")) + "</ul>";
			}
			cHtml += string.Concat(_Toolbars.Select(t => t.Render())) + (_Lookup != null ? _Lookup.Render() : "")
				+ string.Concat(_Forms.Select(f => f.Render(Trans))) + string.Concat(_Grids.Where(g => g.IsRender).Select(g => g.Render()))
				+ "<script>function ZZPost(a,o){var f=document.getElementById('ZZForm');f.ZZEventArgs.value=a;f.ZZEventOpts.value=o;f.submit();}"
				+ "function ZZPage(p){document.getElementById('ZZForm').ZZPage.value=p;ZZPost('','');}"
				+ "function RefreshData(u,s,n){ZZPost('DEFAULT','');}</script></form></body></html>";
			objTextWriter.Write(cHtml);
		}
	}
}
