// Plain stand-in for the framework's data permission. ACCESS_AUTH holds the logon's security
// codes and right from table ZZUSER; AccessCondition, UpdateCondition and DeleteCondition
// restrict no rows here.
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	public class ZZDataPermission : BLogic
	{
		private static readonly string[] Columns = { "SECURITY_CODE1", "SECURITY_CODE2", "SECURITY_CODE3", "SECURITY_CODE4", "SECURITY_CODE5", "SECURITY_CODE6", "SECURITY_RIGHT" };
		public string TABLE_NAME = "";
		public VContexts ACCESS_AUTH = new VContexts();

		public void DataAccessRight()
		{
			List<object[]> rows = Trans.Query("SELECT " + string.Join(", ", Columns) + " FROM ZZUSER WHERE LOGON_ID = @p0", new object[] { ZZLOGON_ID }, 1);
			ACCESS_AUTH = rows.Count == 0 ? new VContexts() : VContexts.Row(Columns, rows[0]);
		}

		public void AccessCondition(Condition objCondition) { }
		public void UpdateCondition(Condition objCondition) { }
		public void DeleteCondition(Condition objCondition) { }
	}
}
