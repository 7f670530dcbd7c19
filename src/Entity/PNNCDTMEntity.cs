/*
 * Holds one PNNCDTM row as two string properties. Each property is tagged with an AttributeMapping
 * naming the table and column it stands for, and both start as "" rather than null.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// One PNNCDTM row (net codes); the key column is PN_NET_CODE.
	/// </summary>
	public class PNNCDTMEntity : EntityObject
	{
		#region Variable
		private string _PN_NET_CODE="";
		private string _PN_NET_NAME01="";
		#endregion

		#region Table BEGIN(PNNCDTM)
		[AttributeMapping(TableName="PNNCDTM",ColumnName="PN_NET_CODE")]
		public string PN_NET_CODE
		{
			get{return _PN_NET_CODE;}
			set{_PN_NET_CODE=value;}
		}

		[AttributeMapping(TableName="PNNCDTM",ColumnName="PN_NET_NAME01")]
		public string PN_NET_NAME01
		{
			get{return _PN_NET_NAME01;}
			set{_PN_NET_NAME01=value;}
		}
		#endregion
	}
}
