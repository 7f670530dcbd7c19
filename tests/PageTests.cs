/*
 * Checks how the screen renders: custom fields by type and ordinal, captions guarded by the
 * SECURITY_CODE right, the net code picker, and grid paging with the loaded row marked. Each test
 * prepares data with Sql, renders with Open or Job, and matches HTML fragments or counts regex
 * hits.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Ixlelin.Tests
{
	public class PageTests : Screen
	{
		[Fact]
		public void CustomFieldsShowByTypeInOrdinalOrder()
		{
			// An ordinal of 101000 moves Due ahead of the net code field. Each custom field
			// renders by its type (text, checkbox or number), and the Quantity caption carries a
			// star.
			Sql("UPDATE ZZCDF SET ORDINAL = 101000 WHERE CDF_CODE = 'DUE'");
			string page = Open("");

			Assert.Contains("<td><label>Due date</label></td><td><input type=\"text\" name=\"Txt_CDF_DUE\" value=\"\" size=\"10\" title=\"\"", page);
			Assert.True(page.IndexOf("Txt_CDF_DUE") < page.IndexOf("Txt_PNSIGNM_PN_NET_CODE"));
			Assert.True(page.IndexOf("Txt_CDF_REMARK") < page.IndexOf("Txt_CDF_CHECKED"));
			Assert.Contains("<label>Remark</label></td><td><input type=\"text\" name=\"Txt_CDF_REMARK\"", page);
			Assert.Contains("<label>Checked</label></td><td><input type=\"checkbox\" name=\"Txt_CDF_CHECKED\"", page);
			Assert.Contains("<label>Quantity *</label></td><td><input type=\"number\" step=\"any\" name=\"Txt_CDF_QTY\"", page);
		}

		[Fact]
		public void SecuredCaptionsShowOnlyWithTheSecurityCodeRight()
		{
			// S001 gets security code SX. With the right in place, the security and audit columns
			// show as read-only spans, and the posted directory code comes back as a hidden input
			// with no label.
			Sql("UPDATE PNSIGNM SET ZSECURITY_CODE1 = 'SX' WHERE PN_SIGN_CODE = 'S001'");
			string page = Job("ZZEventArgs=RETRIEVE:FIRST&Txt_DATA_VFS_UXDIR_CODE=D1");
			Assert.Contains("<label>Security code 1</label></td><td><span id=\"Txt_PNSIGNM_USECURITY_CODE1\">SX</span>", page);
			Assert.Contains("<span id=\"Txt_PNSIGNM_UZADD_USER\">DEMO</span>", page);
			Assert.Contains("<span id=\"Txt_PNSIGNM_UZADD_DATE\">2026/12/01 08:00:00</span>", page);
			Assert.Contains("<input type=\"hidden\" name=\"Txt_DATA_VFS_UXDIR_CODE\" value=\"D1\" />", page);
			Assert.DoesNotContain("<label>Directory", page);

			// Without the SECURITY_CODE right those spans disappear, but the screen code span is
			// still shown.
			Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'SECURITY_CODE'");
			page = Job("ZZEventArgs=RETRIEVE:FIRST");
			Assert.DoesNotContain("USECURITY_CODE1", page);
			Assert.DoesNotContain("UZADD_USER", page);
			Assert.Contains("<label>Screen</label></td><td><span id=\"Txt_PNSIGNM_XUID_CODE\">UID02212L</span>", page);
		}

		[Fact]
		public void TheNetCodeOffersTheNetCodesToPick()
		{
			// The new N04 appears in the datalist after N01 to N03.
			Sql("INSERT INTO PNNCDTM VALUES ('N04', 'West gate')");

			Assert.Contains("list=\"Txt_PNSIGNM_PN_NET_CODE.list\" /><datalist id=\"Txt_PNSIGNM_PN_NET_CODE.list\"><option value=\"N01\"></option>"
				+ "<option value=\"N02\"></option><option value=\"N03\"></option><option value=\"N04\"></option></datalist>", Open(""));
		}

		[Fact]
		public void TheGridShowsFifteenRowsAPageAndMarksTheLoadedRecord()
		{
			// Twenty rows added to the three in Z1 make 23. Page 1 shows 15 pick buttons and a
			// link to page 2, and page 2 shows the remaining 23 - 15 = 8.
			for (int i = 10; i < 30; i++) Sql("INSERT INTO PNSIGNM (PN_WCZ_CODE, PN_SIGN_CODE) VALUES ('Z1', 'T" + i + "')");

			string page = Job("");
			Assert.Equal(15, Regex.Matches(page, "RETRIEVE:PICKUP").Count);
			Assert.Contains("<b>1</b> <a href=\"#\" onclick=\"ZZPage(2);return false;\">2</a>", page);

			page = Job("ZZPage=2&ZZEventArgs=RETRIEVE:PICKUP&ZZEventOpts=" + Key("Z1", "T25"));
			Assert.Equal(8, Regex.Matches(page, "RETRIEVE:PICKUP").Count);
			// Exactly one row is marked with class pointer: the one whose button posts T25's key.
			Assert.Contains("<tr class=\"pointer\"><td><button type=\"button\" onclick=\"ZZPost(&quot;RETRIEVE:PICKUP&quot;,&quot;" + Key("Z1", "T25") + "&quot;)\">", page);
			Assert.Single(Regex.Matches(page, "class=\"pointer\""));
		}
	}
}
