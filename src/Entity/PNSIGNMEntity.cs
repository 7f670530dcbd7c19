/*
 * Carries one PNSIGNM row as plain get/set properties over private fields, with each property
 * tagged with an AttributeMapping naming table PNSIGNM and its own column. No property checks,
 * trims or converts its value, so any rule on these columns must be kept by whoever fills the
 * entity. Besides its key, the row holds a PN_NET_CODE, the same column name as the key of
 * PNNCDTMEntity. It also holds enter, leave and cancelled dates next to a sign status, add and
 * change stamps, six security codes and an integer security right.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// One PNSIGNM row (sign records); the key columns are PN_WCZ_CODE and PN_SIGN_CODE.
	/// </summary>
	public class PNSIGNMEntity : EntityObject
	{
		#region Variable
		/// <summary>
		/// The string fields start as "", so a new entity reads empty strings, never null, until a
		/// setter assigns another value, which may itself be null.
		/// </summary>
		private string _PN_WCZ_CODE="";
		private string _PN_SIGN_CODE="";
		private string _PN_NET_CODE="";
		private string _PN_P_CODE="";
		private string _PN_CONTEXT="";
		/// <summary>
		/// The DateTime fields have no initialiser, so they start at default(DateTime), which is
		/// DateTime.MinValue; by value alone a new entity cannot be told apart from one that really
		/// holds that earliest date.
		/// </summary>
		private DateTime _PN_ENTER_DATE;
		private DateTime _PN_LEAVE_DATE;
		private DateTime _PN_CANCELLED_DATE;
		private string _PN_SIGN_STATUS="";
		private DateTime _ZADD_DATE;
		private string _ZADD_USER="";
		private DateTime _ZCHG_DATE;
		private string _ZCHG_USER="";
		private string _ZSECURITY_CODE1="";
		private string _ZSECURITY_CODE2="";
		private string _ZSECURITY_CODE3="";
		private string _ZSECURITY_CODE4="";
		private string _ZSECURITY_CODE5="";
		private string _ZSECURITY_CODE6="";
		/// <summary>
		/// Starts at 0 on a new entity; being a plain int, it has no separate value for "not set".
		/// </summary>
		private int _ZSECURITY_RIGHT;
		#endregion

		#region Table BEGIN(PNSIGNM)
		/// <summary>
		/// Together with PN_SIGN_CODE this is the row key named above, so changing either value
		/// makes the entity describe another row; the setter takes any value, null included,
		/// without checks.
		/// </summary>
		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_WCZ_CODE")]
		public string PN_WCZ_CODE
		{
			get{return _PN_WCZ_CODE;}
			set{_PN_WCZ_CODE=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_SIGN_CODE")]
		public string PN_SIGN_CODE
		{
			get{return _PN_SIGN_CODE;}
			set{_PN_SIGN_CODE=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_NET_CODE")]
		public string PN_NET_CODE
		{
			get{return _PN_NET_CODE;}
			set{_PN_NET_CODE=value;}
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

		/// <summary>
		/// PN_ENTER_DATE, PN_LEAVE_DATE and PN_CANCELLED_DATE are stored independently, and nothing
		/// here keeps them in order or ties them to PN_SIGN_STATUS.
		/// </summary>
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

		[AttributeMapping(TableName="PNSIGNM",ColumnName="PN_SIGN_STATUS")]
		public string PN_SIGN_STATUS
		{
			get{return _PN_SIGN_STATUS;}
			set{_PN_SIGN_STATUS=value;}
		}

		/// <summary>
		/// ZADD_DATE and ZCHG_DATE are set only through their setters; nothing in this class fills
		/// them or the matching user fields when the entity changes.
		/// </summary>
		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZADD_DATE")]
		public DateTime ZADD_DATE
		{
			get{return _ZADD_DATE;}
			set{_ZADD_DATE=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZADD_USER")]
		public string ZADD_USER
		{
			get{return _ZADD_USER;}
			set{_ZADD_USER=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZCHG_DATE")]
		public DateTime ZCHG_DATE
		{
			get{return _ZCHG_DATE;}
			set{_ZCHG_DATE=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZCHG_USER")]
		public string ZCHG_USER
		{
			get{return _ZCHG_USER;}
			set{_ZCHG_USER=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1
		{
			get{return _ZSECURITY_CODE1;}
			set{_ZSECURITY_CODE1=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2
		{
			get{return _ZSECURITY_CODE2;}
			set{_ZSECURITY_CODE2=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3
		{
			get{return _ZSECURITY_CODE3;}
			set{_ZSECURITY_CODE3=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4
		{
			get{return _ZSECURITY_CODE4;}
			set{_ZSECURITY_CODE4=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5
		{
			get{return _ZSECURITY_CODE5;}
			set{_ZSECURITY_CODE5=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6
		{
			get{return _ZSECURITY_CODE6;}
			set{_ZSECURITY_CODE6=value;}
		}

		[AttributeMapping(TableName="PNSIGNM",ColumnName="ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT
		{
			get{return _ZSECURITY_RIGHT;}
			set{_ZSECURITY_RIGHT=value;}
		}
		#endregion
	}
}
