// Plain stand-in for the framework's sign-in: a live block maps to a logon (LOGON_ID, LOGON_LANG)
// through table ZZLIVE; an unknown block gives empty values. No password, no session store.
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	public class XLiveManagement
	{
		private static readonly XLiveManagement _Instance = new XLiveManagement();
		public string DbName = "";

		public static XLiveManagement getInstance() { return _Instance; }

		public VContexts this[string cLiveBlock]
		{
			get
			{
				List<object[]> rows = new StreamContext(DbName).Query("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVE WHERE LIVE_BLOCK = @p0", new object[] { cLiveBlock }, 1);
				return rows.Count == 0 ? new VContexts() : VContexts.Row(new[] { "LOGON_ID", "LOGON_LANG" }, rows[0]);
			}
		}
	}
}
