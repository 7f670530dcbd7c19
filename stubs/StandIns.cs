// Plain stand-in for a framework piece this screen only configures: XDepend (field
// dependencies; none here).
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	public class XDepend
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public List<string> Depends = new List<string>();

		public void Process() { }
	}
}
