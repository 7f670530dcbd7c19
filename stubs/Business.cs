// Stands in for the framework's business layer (Ixlelin.Framework, .Business, .Util): screen
// metadata (queries, captions, settings, defaults, rights, custom fields, toolbars) read from the
// framework tables of db/*.sql, and the conversions the screen calls. Written from its callers.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework.Business
{
	/// <summary>Named string values; a missing name reads as "".</summary>
	public class VContexts : Dictionary<string, string>
	{
		public new string this[string cName]
		{
			get { string cValue; return cName != null && TryGetValue(cName, out cValue) && cValue != null ? cValue : ""; }
			set { base[cName] = value; }
		}

		public string getValue(string cName) { return this[cName]; }

		public int getInteger(string cName)
		{
			int nValue;
			return int.TryParse(this[cName], out nValue) ? nValue : 0;
		}

		public bool getBoolean(string cName) { return IsTrue(this[cName]); }

		internal static bool IsTrue(string cValue)
		{
			return new[] { "YES", "Y", "TRUE", "1" }.Contains((cValue ?? "").Trim().ToUpperInvariant());
		}

		/// <summary>The values of one row read with the given column names.</summary>
		internal static VContexts Row(string[] names, object[] row)
		{
			VContexts objRow = new VContexts();
			for (int i = 0; i < names.Length; i++) objRow[names[i]] = row[i] is DBNull ? "" : Convert.ToString(row[i], CultureInfo.InvariantCulture);
			return objRow;
		}
	}

	public class BLogic
	{
		public StreamContext Trans;
		public string ZZLiveBlock = "";
		public string ZZLOGON_ID = "";
	}

	public class XEventArgs
	{
		public string UDEF_CODE = "";
		public string Events = "";
		public string STATUS_CODE = "";
		public string Sender = "";
		public int Top;
		public VContexts Data = new VContexts();
	}

	/// <summary>Column defaults of a screen, from table ZZDEFAULT.</summary>
	public class ZZDefault : BLogic
	{
		public string UID_CODE = "";

		public string getDefault(string cColumn, string cValue)
		{
			if (!string.IsNullOrEmpty(cValue)) return cValue;
			List<object[]> rows = Trans.Query("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1",
				new object[] { UID_CODE, cColumn });
			return rows.Count == 0 || rows[0][0] is DBNull ? (cValue ?? "") : (string)rows[0][0];
		}

		public DateTime getDefault(string cColumn, DateTime dValue)
		{
			return dValue != DateTime.MinValue ? dValue : new XConvert().ToDateTime(getDefault(cColumn, ""));
		}
	}

	/// <summary>Screen rights of a logon, from table ZZRIGHT.</summary>
	public class ZZDocsPermission : BLogic
	{
		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRight)
		{
			return Trans.Query("SELECT 1 FROM ZZRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
				new object[] { cUID_CODE, cLOGON_ID, cRight }, 1).Count > 0;
		}
	}

	/// <summary>Settings, from table ZZSETTING.</summary>
	public class ZZSetting : BLogic
	{
		public bool getBoolean(string cName, string cDefault)
		{
			List<object[]> rows = Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_NAME = @p0", new object[] { cName }, 1);
			return VContexts.IsTrue(rows.Count == 0 || rows[0][0] is DBNull ? cDefault : (string)rows[0][0]);
		}
	}

	/// <summary>A stored query: its select list of TABLE.COLUMNs, its FROM and ORDER BY, from table ZZSQL.</summary>
	public class ZZSQLStatement : BLogic
	{
		public string UID_CODE = "";
		public int Restrict;
		public ZZQLite oZZQLite;

		public void Process(string cSQL_CODE)
		{
			List<object[]> rows = Trans.Query("SELECT SELECT_LIST, FROM_CLAUSE, ORDER_BY FROM ZZSQL WHERE SQL_CODE = @p0", new object[] { cSQL_CODE }, 1);
			if (rows.Count == 0) throw new LogisticException(cSQL_CODE, "DataNotFd", "ZZSQL");
			oZZQLite = new ZZQLite();
			oZZQLite.From = (string)rows[0][1];
			oZZQLite.OrderBy = rows[0][2] is DBNull ? "" : (string)rows[0][2];
			oZZQLite.Restrict = Restrict;
			foreach (string cName in ((string)rows[0][0]).Split(',').Select(c => c.Trim()))
			{
				string[] parts = cName.Split('.');
				oZZQLite.AttributeMappings.Add(new AttributeMapping { Name = cName, TableName = parts[0], ColumnName = parts[1] });
			}
		}
	}

	public class ZZQLite
	{
		internal string From = "";
		internal string OrderBy = "";
		internal int Restrict;
		private readonly List<string> _Where = new List<string>();
		private readonly List<object> _Values = new List<object>();
		public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
		public Statement SQLStatement = new Statement();

		private void AddTerms(IEnumerable<string> columns, string cOperator, string cValue)
		{
			List<string> terms = new List<string>();
			foreach (AttributeMapping map in columns.Select(c => AttributeMapping.Find(AttributeMappings, c)).Where(m => m != null))
			{
				terms.Add(map.Name + " " + cOperator + " @p" + _Values.Count);
				_Values.Add(cValue);
			}
			if (terms.Count > 0) _Where.Add("(" + string.Join(" OR ", terms) + ")");
		}

		/// <summary>A LIKE match on one column, or with ZZLOOKUP_ANY_COLUMN on any of a ';'-list of columns.</summary>
		public void AddXWhereClause(string cName, string cColumns, string cValue)
		{
			if (string.IsNullOrEmpty(cValue)) return;
			AddTerms(cName == "ZZLOOKUP_ANY_COLUMN" ? (cColumns ?? "").Split(';') : new[] { cColumns }, "LIKE", AttributeMapping.Like(cValue));
		}

		internal void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
		{
			if (!string.IsNullOrEmpty(cValue)) AddTerms(new[] { cTable + "." + cColumn }, "=", cValue);
		}

		public void Make()
		{
			SQLStatement = new Statement();
			SQLStatement.Text = "SELECT " + string.Join(", ", AttributeMappings.Select(m => m.Name)) + " FROM " + From
				+ (_Where.Count == 0 ? "" : " WHERE " + string.Join(" AND ", _Where))
				+ (OrderBy == "" ? "" : " ORDER BY " + OrderBy)
				+ (Restrict > 0 ? " LIMIT " + Restrict : "");
			SQLStatement.Values = _Values.ToList();
		}
	}

	public class ZZCOLUMN
	{
		public StreamContext Trans;
		public bool PK_COLUMN_BIT;

		public void getDefault(string cTable, string cColumn)
		{
			PK_COLUMN_BIT = Trans.KeyColumns(cTable).Contains(cColumn);
		}
	}

	/// <summary>Dates show as yyyy/MM/dd, date-times as yyyy/MM/dd HH:mm:ss, DateTime.MinValue as "".</summary>
	public class XConvert
	{
		public string ZZLiveBlock = "";
		public StreamContext Trans;

		public string ToString(string cValue) { return cValue ?? ""; }

		public string ToString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
		}

		public string ToDateTimeString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		public DateTime ToDateTime(string cValue)
		{
			DateTime dValue;
			return DateTime.TryParse(cValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out dValue) ? dValue : DateTime.MinValue;
		}
	}

	/// <summary>Custom fields of a screen by ORDINAL, from table ZZCDF.</summary>
	public class ZZCDF
	{
		private static readonly string[] Columns = { "CDF_CODE", "CDF_TP_CODE", "CDF_NAME01", "LABEL_ID", "CDF_LENGTH", "DECIMAL_POINT", "STATUS_CODE", "COLUMN_NULLABLE", "ORDINAL" };
		public string UID_CODE = "";
		public StreamContext Trans;
		public List<VContexts> ZZCDFS = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = Trans.Query("SELECT " + string.Join(", ", Columns) + " FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL",
				new object[] { UID_CODE }).Select(r => VContexts.Row(Columns, r)).ToList();
		}
	}

	/// <summary>The panels of the page: request values named ZZPanel.&lt;UID&gt;.&lt;KEY&gt;.</summary>
	public class dbTab
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public WebPanels Panels = new WebPanels();

		public void Create()
		{
			HttpRequest objRequest = HttpContext.Current.Request;
			foreach (string cName in objRequest.QueryString.AllKeys.Concat(objRequest.Form.AllKeys))
			{
				string[] parts = (cName ?? "").Split(new[] { '.' }, 3);
				if (parts.Length == 3 && parts[0] == "ZZPanel") Panels[parts[1], parts[2]] = objRequest[cName];
			}
		}
	}

	/// <summary>Buttons of the ';'-listed sets that show for a data status, from table ZZBTNS.</summary>
	public class dbToolbar
	{
		public string BTNS_CODE = "";
		public string UID_CODE = "";
		public string DATA_STATUS_CODE = "";
		public StreamContext Trans;
		public WebBTNS XWebBTNS = new WebBTNS();

		public void Process()
		{
			XWebBTNS = new WebBTNS();
			foreach (string cSet in BTNS_CODE.Split(';').Where(s => s != ""))
			{
				XWebBTNS.Buttons.AddRange(Trans.Query("SELECT EVENT_CODE, LABEL FROM ZZBTNS WHERE BTNS_CODE = @p0"
					+ " AND (IFNULL(DATA_STATUS_CODE, '') = '' OR DATA_STATUS_CODE = @p1) ORDER BY ORDINAL",
					new object[] { cSet, DATA_STATUS_CODE }).Select(r => new KeyValuePair<string, string>((string)r[0], (string)r[1])));
			}
		}
	}

	public class ZZBTNS : dbToolbar
	{
		public string BTN_CLASS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public WebBTNS BTNS { get { return XWebBTNS; } }
	}
}

namespace Ixlelin.Framework
{
	/// <summary>Captions by (screen, label), from table ZZCAPTION; a missing one is the label itself.</summary>
	public class ZZCaptions
	{
		private readonly Dictionary<string, string> _Captions = new Dictionary<string, string>();
		public string DbName = "";

		public void LoadCaption()
		{
			foreach (object[] row in new StreamContext(DbName).Query("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION", new object[0]))
			{
				_Captions[row[0] + "/" + row[1]] = (string)row[2];
			}
		}

		public string Caption(string cUID_CODE, string cLabel)
		{
			string cCaption;
			return _Captions.TryGetValue(cUID_CODE + "/" + cLabel, out cCaption) ? cCaption : cLabel;
		}

		public string Caption(string cLabel) { return Caption("", cLabel); }
	}
}

namespace Ixlelin.Framework.Util
{
	public static class ZZGeneral
	{
		public static string Base64Encoder(string cValue)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cValue));
		}

		/// <summary>The database file: appSetting DbName.</summary>
		public static string DbName()
		{
			return ConfigurationManager.AppSettings["DbName"] ?? "";
		}

		/// <summary>A value of the current request (query string or form), "" when absent.</summary>
		public static string XRequest(string cName)
		{
			return HttpContext.Current.Request[cName] ?? "";
		}
	}

	/// <summary>Splits "a=1|b=2" into named values; with DecodeBase64 each part is Base64 first.</summary>
	public class Spliter
	{
		private readonly string _Value;
		private readonly Dictionary<string, string> _Parts = new Dictionary<string, string>();
		public char Separator = '|';
		public char Separatorb = '=';
		public bool DecodeBase64;

		public Spliter(string cValue)
		{
			_Value = cValue ?? "";
		}

		public void Split()
		{
			foreach (string cPart in _Value.Split(Separator).Where(p => p != ""))
			{
				string cText = cPart;
				if (DecodeBase64) cText = Encoding.UTF8.GetString(Convert.FromBase64String(cPart));
				int n = cText.IndexOf(Separatorb);
				if (n > 0) _Parts[cText.Substring(0, n)] = cText.Substring(n + 1);
			}
		}

		public string this[string cName]
		{
			get { string cValue; return _Parts.TryGetValue(cName, out cValue) ? cValue : ""; }
		}
	}
}
