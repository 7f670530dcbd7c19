// Plain stand-ins for framework pieces this screen only configures: XDepend (field
// dependencies; none here), XOption and ZZHDKeyLib hold their properties only.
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

	public class XOption
	{
		public string UID_CODE = "";
		public StreamContext Trans;
	}

	public class ZZHDKeyLib
	{
		public StreamContext Trans;
	}
}
