using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// One PNCZTBM row (zones); the key column is PN_WCZ_CODE.
	/// </summary>
	public class PNCZTBMEntity : EntityObject
	{
		#region Variable
		private string _PN_WCZ_CODE="";
		#endregion

		#region Table BEGIN(PNCZTBM)
		[AttributeMapping(TableName="PNCZTBM",ColumnName="PN_WCZ_CODE")]
		public string PN_WCZ_CODE
		{
			get{return _PN_WCZ_CODE;}
			set{_PN_WCZ_CODE=value;}
		}
		#endregion
	}
}
