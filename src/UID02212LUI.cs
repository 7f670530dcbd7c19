/*
 * Routes each page event for a PNSIGNM sign record to a model call and decides from the returned
 * entity what the view shows. OnInit must run first because it copies the database name and event
 * arguments from the view. Process then opens a writable StreamContext on that name, gives it to
 * the model and runs base.Process inside a try block that rolls back on error and always closes
 * the context. Write handlers commit only when the result's Exceptions list is empty, retrieve
 * adopts a result only when it is Verified, and every handler passes the exception list to the
 * view. Render pulls values back into the view and writes it out.
 */
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
namespace Ixlelin.UserPanel
//***************************************************************
// 系統 : WXFGW.
// 副系統 : null.
// 模組名稱 : IO-入出站資料管理.
// ***************************************************************
{
	public class UID02212LUI : BaseAction
	{
		#region 宣告
		private const string ZFILE_NAME="UID02212LC";
		private const string IXLELIN_EDITION="MIN";
		/// <summary>
		/// Shared by OnRetrieve and OnUserDef. Because it is a field, entries one call puts in Data
		/// stay there for later calls on the same instance.
		/// </summary>
		private XEventArgs _XEventArgs=new XEventArgs();
		private UID02212LM _UID02212LM=new UID02212LM();
		private WebLookup objWebLookup=new WebLookup();
		private WebOption objWebOption=new WebOption();
		private WebCellsPanel oWebWxfPanel=new WebCellsPanel();
		private ZZCaptions _Captions=new ZZCaptions();			
		private UID02212LV _UID02212LV=new UID02212LV();
		#endregion

		#region 系統預設事件
		public UID02212LUI():base(){}

		public override void OnRetrieve(string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE=cDefined_Code;

			UID02212LE poEntity=_UID02212LV.Entity;            

			// There are three lookup modes. A named column searches that column,
			// ZZLOOKUP_ANY_COLUMN searches the fixed list below, and an empty option searches
			// PN_SIGN_CODE. Each mode stores the search text and the option under UID02212L so
			// that ACTIVETAB can restore them.
			if(cDefined_Code=="LOOKUP")
			{
				if(_UID02212LV.ZZWebOption!="")
				{
					if(_UID02212LV.ZZWebOption!="ZZLOOKUP_ANY_COLUMN")
					{
						_XEventArgs.Data["LOOKUP_DATA"]=_UID02212LV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"]=_UID02212LV.ZZWebOption;

						_UID02212LV.ZZPanels["UID02212L","lookup"]=_UID02212LV.ZZLookup;
						_UID02212LV.ZZPanels["UID02212L","column"]=_UID02212LV.ZZWebOption;
					}
					else
					{
						string zColumns="";
						
						// Each entry is prefixed with ';', so the finished string starts with a
						// separator, for example ";PNSIGNM.PN_NET_CODE;PNSIGNM.PN_WCZ_CODE;…". The
						// date columns and PN_NET_NAME01 are not in the list.
						zColumns+=";PNSIGNM.PN_NET_CODE";
						zColumns+=";PNSIGNM.PN_WCZ_CODE";
						zColumns+=";PNSIGNM.PN_P_CODE";
						zColumns+=";PNSIGNM.PN_CONTEXT";
						zColumns+=";PNSIGNM.PN_SIGN_CODE";
						zColumns+=";PNSIGNM.PN_SIGN_STATUS";

						_XEventArgs.Data["LOOKUP_DATA"]=_UID02212LV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"]=zColumns;

						_UID02212LV.ZZPanels["UID02212L","lookup"]=_UID02212LV.ZZLookup;
						_UID02212LV.ZZPanels["UID02212L","column"]="ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					_XEventArgs.Data["LOOKUP_DATA"]=_UID02212LV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"]="PN_SIGN_CODE";

					_UID02212LV.ZZPanels["UID02212L","lookup"]=_UID02212LV.ZZLookup;
					// The panel keeps the empty option here, not PN_SIGN_CODE, so a later
					// ACTIVETAB restores an empty option and this same branch runs again.
					_UID02212LV.ZZPanels["UID02212L","column"]=_UID02212LV.ZZWebOption;
				}
			}
			else if(cDefined_Code=="PICKUP")
			{
				// Reverses PK_DATA. It splits on '|' into pairs and on '=' into name and value,
				// with Base64 decoding turned on, then sets the two key columns from the named
				// parts.
				Spliter poAPKEY=new Spliter(_UID02212LV.ZZEventOpts);
				poAPKEY.Separator='|';
				poAPKEY.Separatorb='=';
				poAPKEY.DecodeBase64=true;
				poAPKEY.Split();
				poEntity.PN_WCZ_CODE=poAPKEY["PN_WCZ_CODE"];
				poEntity.PN_SIGN_CODE=poAPKEY["PN_SIGN_CODE"];
			}
			else if(cDefined_Code=="ACTIVETAB")
			{
				// Restores the lookup text, option and stage saved under UID02212L, so the tab
				// returns to its previous search.
				_UID02212LV.ZZLookup=_UID02212LV.ZZPanels["UID02212L","lookup"];
				_UID02212LV.ZZWebOption=_UID02212LV.ZZPanels["UID02212L","column"];
				_UID02212LV.ZZEventStage=_UID02212LV.ZZPanels["UID02212L","stage"];

				oWebWxfPanel.VIEW_STATUS=_UID02212LV.ZZPanels.getVContexts("UID02212L","view_status");

				poEntity.PN_WCZ_CODE=_UID02212LV.ZZPanels["UID02212J","XPN_WCZ_CODE"];
			}

			// Runs after every branch, so PN_WCZ_CODE always comes from the UID02212J panel value
			// and replaces what PICKUP decoded.
			poEntity.PN_WCZ_CODE=_UID02212LV.ZZPanels["UID02212J","XPN_WCZ_CODE"];

			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE1 ");

			UID02212LE poResult=_UID02212LM.Retrieves(_XEventArgs,poEntity);

			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 "+poResult.DATA_STATUS_CODE);
		
			foreach (LogisticException loItem in poResult.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions "+loItem.Name+" - "+loItem.Logistic+" - "+loItem.Refx);
			}

			ZZTrace.Debug(ZFILE_NAME,"...123456...Count "+poResult.Exceptions.Count);
			
			ZZTrace.Debug(ZFILE_NAME,poResult.PN_WCZ_CODE);

			ZZTrace.Debug(ZFILE_NAME,poResult.PN_SIGN_CODE);


			if(cDefined_Code=="LOOKUP")
			{
				// A result that is not Verified leaves the view's entity and status codes as they
				// were. Its exceptions are still passed to the view below.
				if(poResult.DATA_STATUS_CODE=="Verified")
				{
					_UID02212LV.Entity=poResult;
					_UID02212LV.ZZVIEW_STATUS_CODE=_UID02212LV.ZZEventStatus;
					_UID02212LV.ZZVIEW_STAGEU_CODE=_UID02212LV.ZZEventStage;
				}
			}
			else
			{
				if(poResult.DATA_STATUS_CODE=="Verified")
				{
					_UID02212LV.Entity=poResult;
					_UID02212LV.ZZVIEW_STATUS_CODE=_UID02212LV.ZZEventStatus;
					_UID02212LV.ZZVIEW_STAGEU_CODE=_UID02212LV.ZZEventStage;
				}
			}

			_UID02212LV.Exceptions=poResult.Exceptions;
		}

		public override void OnDefault()
		{
			UID02212LE poResult = _UID02212LM.Default(_UID02212LV.Entity);

			// With no exceptions, the transaction opened in Process is committed before the view
			// takes the new entity. Otherwise nothing is committed here and the view keeps its old
			// entity.
			if (poResult.Exceptions.Count == 0)
			{
				Trans.Commit();

				_UID02212LV.Entity=poResult;
				_UID02212LV.ZZVIEW_STATUS_CODE=_UID02212LV.ZZEventStatus;
				_UID02212LV.ZZVIEW_STAGEU_CODE=_UID02212LV.ZZEventStage;

			}

			_UID02212LV.Exceptions=poResult.Exceptions;
		}

		public override void OnUpdate()
		{
			UID02212LE poResult = _UID02212LM.Update(_UID02212LV.Entity);

			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 "+poResult.DATA_STATUS_CODE);
		
			foreach (LogisticException loItem in poResult.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions "+loItem.Name+" - "+loItem.Logistic+" - "+loItem.Refx);
			}

			ZZTrace.Debug(ZFILE_NAME,"...123456...Count "+poResult.Exceptions.Count);

			if (poResult.Exceptions.Count == 0)
			{
				Trans.Commit();

				_UID02212LV.Entity=poResult;
				_UID02212LV.ZZVIEW_STATUS_CODE=_UID02212LV.ZZEventStatus;
				_UID02212LV.ZZVIEW_STAGEU_CODE=_UID02212LV.ZZEventStage;

			}

			_UID02212LV.Exceptions=poResult.Exceptions;
		}

		public override void OnAddNew()
		{
			UID02212LE poResult = _UID02212LM.AddNew(_UID02212LV.Entity);


		
			ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 "+poResult.DATA_STATUS_CODE);
		
			foreach (LogisticException loItem in poResult.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions "+loItem.Name+" - "+loItem.Logistic+" - "+loItem.Refx);
			}

			ZZTrace.Debug(ZFILE_NAME,"...123456...Count "+poResult.Exceptions.Count);

			if (poResult.Exceptions.Count == 0)
			{
				Trans.Commit();

				_UID02212LV.Entity=poResult;
				_UID02212LV.ZZVIEW_STATUS_CODE=_UID02212LV.ZZEventStatus;
				_UID02212LV.ZZVIEW_STAGEU_CODE=_UID02212LV.ZZEventStage;

			}

			_UID02212LV.Exceptions=poResult.Exceptions;
		}

		public override void OnDelete()
		{
			UID02212LE poResult = _UID02212LM.Delete(_UID02212LV.Entity);

			if (poResult.Exceptions.Count == 0)
			{
				// The commit comes first, so the follow-up OnRetrieve("NEXT") reads after the
				// delete. "NEXT" matches none of OnRetrieve's named branches, so only its common
				// path runs. That call sets the view's exceptions, which the line after this block
				// then overwrites with the delete's list.
				Trans.Commit();
				OnRetrieve("NEXT");

				_UID02212LV.ZZVIEW_STATUS_CODE=_UID02212LV.ZZEventStatus;
				_UID02212LV.ZZVIEW_STAGEU_CODE=_UID02212LV.ZZEventStage;
				
			}

			_UID02212LV.Exceptions=poResult.Exceptions;
		}

		public override void OnUserDef(string cAction_Code,string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE=cDefined_Code;
			_XEventArgs.Events=cAction_Code;
			// The view's current status code goes to the model along with the action. Unlike the
			// other handlers, this one never calls Trans.Commit.
			_XEventArgs.STATUS_CODE=_UID02212LV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender="UID02212L";

			UID02212LE poResult=_UID02212LM.UserDefine(_XEventArgs,_UID02212LV.Entity);

			if(poResult.Exceptions.Count==0)
			{
				_UID02212LV.Entity=poResult;
				_UID02212LV.ZZVIEW_STATUS_CODE=_UID02212LV.ZZEventStatus;
				_UID02212LV.ZZVIEW_STAGEU_CODE=_UID02212LV.ZZEventStage;

				ZZTrace.Debug(ZFILE_NAME,cAction_Code+","+cDefined_Code);
			}

			_UID02212LV.Exceptions=poResult.Exceptions;
		}

		public override void Process()
		{
			try
			{
				// Trans is rebuilt on each Process call from DbName, so OnInit must already have
				// set DbName.
				this.Trans=new StreamContext(DbName);
				this.Trans.Writeable=true;

				_UID02212LM.Trans=this.Trans;
				// The transaction and the live block are set before Initialize, so the model has
				// both in place when it initializes.
				_UID02212LM.ZZLiveBlock=_UID02212LV.ZZLiveBlock;
				_UID02212LM.Initialize();

				base.Process();

				ZZTrace.Debug(ZFILE_NAME,	"Process");
			}
			catch (LogisticException ex)
			{
				//不像EJB可以取得Excpetions Collection
				//所以在Catch的地方，也將Exceptions Collection加入
				_UID02212LV.Exceptions.Add(ex);
				// Rollback failures are caught and only logged, so the original error is the one
				// left in the view's list.
				ZZTrace.Error(ZFILE_NAME,ex);
				try
				{
					this.Trans.RollBack();
				}
				catch(Exception ex1)
				{
					ZZTrace.Error(ZFILE_NAME,ex1);
				}
			}
			catch(Exception ex)
			{
				// Other exceptions are logged and rolled back but not added to the view's list, so
				// the page shows no error entry for them.
				ZZTrace.Error(ZFILE_NAME,ex);
				try
				{
					this.Trans.RollBack();
				}
				catch(Exception)
				{
				}
			}
			finally
			{
				// Runs on both success and failure, so each Process call ends with the context
				// closed.
				this.Trans.Close();
				ZZTrace.Debug(ZFILE_NAME,"Finally");
			}

		}

		#endregion

		// ***************************************************************
		#region WEB_UI結構
		public override void OnInit(HttpContext objHttpContext)
		{
			// Must run before the lines below, which read values the view fills in here.
			_UID02212LV.OnInit(objHttpContext);

			//爬HTTP中的Header之後
			DbName=_UID02212LV.DbName;
			ZZEventArgs=_UID02212LV.ZZEventArgs;			
			ZZVIEW_STATUS_CODE=_UID02212LV.ZZVIEW_STATUS_CODE;
			
			//LiveBlOck被Assign至View後，傳給M
			_UID02212LM.ZZLOGON_ID=_UID02212LV.ZZLOGON_ID;

			_UID02212LV.setValue();
		}

		public override void Render(HtmlTextWriter objTextWriter)
		{
// Pairs with setValue in OnInit. getValue runs before the view writes its output.
_UID02212LV.getValue();
_UID02212LV.Render(objTextWriter);
		}
		#endregion
	}
}
