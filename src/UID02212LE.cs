/*
 * Holds one PNSIGNM record together with the state that passes between the page and the model
 * layer. Column properties carry AttributeMapping tags naming a table and column, while the
 * status, exception list, activity and audit fields have no mapping. After each model call the
 * page reads DATA_STATUS_CODE and the Exceptions list to decide whether to adopt the returned
 * entity. PK_DATA packs the two key columns into one string, and the page's PICKUP branch splits
 * that string back into the key.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
//***************************************************************
// 系統 : WXFGW.
// 副系統 : null.
// 模組名稱 : IO-入出站資料管理.
// ***************************************************************
{
	public class UID02212LE : EntityObject
	{
		#region Variable
		#region Table BEGIN(PNSIGNM)
		private string _PN_NET_CODE="";
		private string _PN_NET_NAME01="";
		private string _PN_WCZ_CODE="";
		private string _PN_P_CODE="";
		private string _PN_CONTEXT="";
		/// <summary>
		/// DateTime is a value type, so an unset date holds DateTime.MinValue rather than null, and
		/// nothing here marks a date as unset.
		/// </summary>
		private DateTime _PN_ENTER_DATE;
		private DateTime _PN_LEAVE_DATE;
		private DateTime _PN_CANCELLED_DATE;
		private string _PN_SIGN_CODE="";
		private string _PN_SIGN_STATUS="";

		/// <summary>
		/// This is a public field, and this class never replaces the list. The page counts its
		/// items after each model call, commits only when it is empty, and then hands the same list
		/// to the view.
		/// </summary>
		public List<LogisticException> Exceptions=new List<LogisticException>();

		private string _DATA_ATVT_CODE="";
		#endregion
		#region 
		/// <summary>
		/// Starts as "Unproven". The page adopts a retrieved entity only when the model has set
		/// this to "Verified", so an entity left at the default is not taken.
		/// </summary>
		private string _DATA_STATUS_CODE="Unproven";
		#endregion
		#region
		private string _ATVT_CODE="";
		private string _P_DATA="";
		private Wxf _Wxf=new Wxf();
		#endregion
		#endregion

		#region Ixlelin Bussiness Object Model.

		#region Table BEGIN(PNSIGNM)
		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_NET_CODE")]
		public string PN_NET_CODE
		{
			get{return _PN_NET_CODE;}
			set{_PN_NET_CODE=value;}
		}

		/// <summary>
		/// Unlike the other columns, this property maps to table VARIABLE rather than PNSIGNM, and
		/// the page's any-column lookup list does not include it.
		/// </summary>
		[AttributeMapping(TableName="VARIABLE",ColumnName="PN_NET_NAME01")]
		public string PN_NET_NAME01
		{
			get{return _PN_NET_NAME01;}
			set{_PN_NET_NAME01=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_WCZ_CODE")]
		public string PN_WCZ_CODE
		{
			get{return _PN_WCZ_CODE;}
			set{_PN_WCZ_CODE=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_P_CODE")]
		public string PN_P_CODE
		{
			get{return _PN_P_CODE;}
			set{_PN_P_CODE=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_CONTEXT")]
		public string PN_CONTEXT
		{
			get{return _PN_CONTEXT;}
			set{_PN_CONTEXT=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_ENTER_DATE")]
		public DateTime PN_ENTER_DATE
		{
			get{return _PN_ENTER_DATE;}
			set{_PN_ENTER_DATE=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_LEAVE_DATE")]
		public DateTime PN_LEAVE_DATE
		{
			get{return _PN_LEAVE_DATE;}
			set{_PN_LEAVE_DATE=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_CANCELLED_DATE")]
		public DateTime PN_CANCELLED_DATE
		{
			get{return _PN_CANCELLED_DATE;}
			set{_PN_CANCELLED_DATE=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_SIGN_CODE")]
		public string PN_SIGN_CODE
		{
			get{return _PN_SIGN_CODE;}
			set{_PN_SIGN_CODE=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_SIGN_STATUS")]
		public string PN_SIGN_STATUS
		{
			get{return _PN_SIGN_STATUS;}
			set{_PN_SIGN_STATUS=value;}
		}
		#endregion
		#region
		public string DATA_STATUS_CODE
		{
			get{return _DATA_STATUS_CODE;}
			set{_DATA_STATUS_CODE=value;}
		}
		#endregion
		#region
		public string DATA_ATVT_CODE
		{
			get{return _DATA_ATVT_CODE;}
			set{_DATA_ATVT_CODE=value;}
		}

		public string ATVT_CODE
		{
			get{return _ATVT_CODE;}
			set{_ATVT_CODE=value;}
		}

		public string P_DATA
		{
			get{return _P_DATA;}
			set{_P_DATA=value;}
		}

		public Wxf Wxf
		{
			get{return _Wxf;}
			set{_Wxf=value;}
		}
		#endregion

		#region 
		public string PK_DATA
		{
			get
			{
				// Each "name=value" pair is Base64-encoded on its own, and the two are joined by
				// '|'. For example, WCZ code A1 and sign code S9 give Base64("PN_WCZ_CODE=A1") +
				// "|" + Base64("PN_SIGN_CODE=S9"). Base64 output never contains '|', so a '|'
				// inside a value cannot break the outer split.
				return Framework.Util.ZZGeneral.Base64Encoder("PN_WCZ_CODE="+PN_WCZ_CODE)
					+"|"
					+Framework.Util.ZZGeneral.Base64Encoder("PN_SIGN_CODE="+PN_SIGN_CODE);
			}
		}
		#endregion

		#region 
		private string _USECURITY_CODE1="";
		private string _USECURITY_CODE2="";
		private string _USECURITY_CODE3="";
		private string _USECURITY_CODE4="";
		private string _USECURITY_CODE5="";
		private string _USECURITY_CODE6="";
		/// <summary>
		/// Defaults to 50 when no caller sets it. The codes and the right are plain storage with no
		/// checks in this class.
		/// </summary>
		private int _USECURITY_RIGHT=50;

		public string USECURITY_CODE1
		{
			get{return _USECURITY_CODE1;}
			set{_USECURITY_CODE1=value;}
		}

		public string USECURITY_CODE2
		{
			get{return _USECURITY_CODE2;}
			set{_USECURITY_CODE2=value;}
		}

		public string USECURITY_CODE3
		{
			get{return _USECURITY_CODE3;}
			set{_USECURITY_CODE3=value;}
		}

		public string USECURITY_CODE4
		{
			get{return _USECURITY_CODE4;}
			set{_USECURITY_CODE4=value;}
		}

		public string USECURITY_CODE5
		{
			get{return _USECURITY_CODE5;}
			set{_USECURITY_CODE5=value;}
		}

		public string USECURITY_CODE6
		{
			get{return _USECURITY_CODE6;}
			set{_USECURITY_CODE6=value;}
		}

		public int USECURITY_RIGHT
		{
			get{return _USECURITY_RIGHT;}
			set{_USECURITY_RIGHT=value;}
		}
		#endregion

		#region 
		/// <summary>
		/// Audit dates are kept as strings, not DateTime, so whatever text the caller supplies is
		/// stored unchanged.
		/// </summary>
		private string _UZADD_DATE="";
		private string _UZADD_USER="";
		private string _UZCHG_DATE="";
		private string _UZCHG_USER="";

		public string UZADD_DATE
		{
			get{return _UZADD_DATE;}
			set{_UZADD_DATE=value;}
		}
		
		public string UZADD_USER
		{
			get{return _UZADD_USER;}
			set{_UZADD_USER=value;}
		}
		
		public string UZCHG_DATE
		{
			get{return _UZCHG_DATE;}
			set{_UZCHG_DATE=value;}
		}
		
		public string UZCHG_USER
		{
			get{return _UZCHG_USER;}
			set{_UZCHG_USER=value;}
		}
		#endregion
	}
	#endregion 
}
