/*
 * Drives the sign browse screen by posting query strings through the Screen helpers and checking
 * the page that comes back. The tests cover first, next, previous, last and cancel navigation, the
 * ends of the data, sort order, access rights, quick lookups, grid picks, tab return and links.
 * The expectations assume sign codes S001 to S003 in the browsed zone, in ascending order.
 * Settings and rights are changed with Sql inside the test that needs them.
 */
using Xunit;

namespace Ixlelin.Tests
{
	public class BrowseTests : Screen
	{
		[Fact]
		public void FirstNextPrevLastAndCancelLoadARecordOfTheZone()
		{
			Assert.Equal("S001", Sign(Job("ZZEventArgs=RETRIEVE:FIRST")));
			// NEXT and PREV move relative to the sign code posted in Txt_PNSIGNM_PN_SIGN_CODE.
			// From S001 next gives S002, and from S003 previous also gives S002.
			Assert.Equal("S002", Sign(Job("ZZEventArgs=RETRIEVE:NEXT&Txt_PNSIGNM_PN_SIGN_CODE=S001")));
			Assert.Equal("S002", Sign(Job("ZZEventArgs=RETRIEVE:PREV&Txt_PNSIGNM_PN_SIGN_CODE=S003")));
			Assert.Equal("S003", Sign(Job("ZZEventArgs=RETRIEVE:LAST")));
			// CANCEL with no posted key comes back on the first record, S001, with its net name
			// filled in.
			string page = Job("ZZEventArgs=RETRIEVE:CANCEL");
			Assert.Equal("S001", Sign(page));
			Assert.Equal("North gate", Field(page, "Txt_VARIABLE_PN_NET_NAME01"));
		}

		[Fact]
		public void BrowsingPastTheEndsOrWithoutRecordsOrRightsSaysSo()
		{
			// Stepping past S003 or before S001 returns the DataEOF or DataBOF message instead of
			// a record.
			Assert.Contains("DataEOF", Job("ZZEventArgs=RETRIEVE:NEXT&Txt_PNSIGNM_PN_SIGN_CODE=S003"));
			Assert.Contains("DataBOF", Job("ZZEventArgs=RETRIEVE:PREV&Txt_PNSIGNM_PN_SIGN_CODE=S001"));
			// A postback that names zone Z3 in the panel field reports DataBlank, so the
			// expectation is that Z3 holds no records.
			Assert.Contains("DataBlank", Open("IsPostBack=Y&ZZPanel.UID02212J.XPN_WCZ_CODE=Z3&ZZEventArgs=RETRIEVE:LAST"));

			// With ZZOrderByAsc set to NO the order reverses: FIRST lands on S003, and NEXT from
			// S003 gives S002.
			Sql("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_NAME = 'ZZOrderByAsc'");
			Assert.Equal("S003", Sign(Job("ZZEventArgs=RETRIEVE:FIRST")));
			Assert.Equal("S002", Sign(Job("ZZEventArgs=RETRIEVE:NEXT&Txt_PNSIGNM_PN_SIGN_CODE=S003")));

			// Once the ACCESS right is removed, the page reports NotAccessRight and leaves the
			// sign code field empty.
			Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'ACCESS'");
			string page = Job("ZZEventArgs=RETRIEVE:FIRST");
			Assert.Contains("NotAccessRight", page);
			Assert.Equal("", Sign(page));
		}

		[Fact]
		public void AnyColumnLookupLoadsTheFirstMatchAndFiltersTheGrid()
		{
			// The any-column choice searches every column for "night". Only S003 matches, so S003
			// is loaded and the grid is filtered to it.
			string page = Job("ZZEventArgs=RETRIEVE:LOOKUP&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Quick_Lookup=night");

			Assert.Equal("S003", Sign(page));
			Assert.Contains("<td>S003</td>", page);
			Assert.DoesNotContain("<td>S001</td>", page);
		}

		[Fact]
		public void LookupOnOneColumnSearchesThatColumnOnly()
		{
			Assert.Equal("S002", Sign(Job("ZZEventArgs=RETRIEVE:LOOKUP&Txt_Quick_Field=PNSIGNM.PN_P_CODE&Txt_Quick_Lookup=P02")));

			// N01 is a net code, not a PN_P_CODE value, so searching PN_P_CODE for it finds
			// nothing. The form comes back empty and the grid drops S001.
			string page = Job("ZZEventArgs=RETRIEVE:LOOKUP&Txt_Quick_Field=PNSIGNM.PN_P_CODE&Txt_Quick_Lookup=N01");
			Assert.Equal("", Sign(page));
			Assert.DoesNotContain("<td>S001</td>", page);
		}

		[Fact]
		public void TheAnyColumnSettingPutsThatChoiceFirstAndHidesTheList()
		{
			// By default the quick field preselects the any-column choice. With the setting at NO,
			// the list starts at PN_NET_CODE and that choice is gone.
			Assert.Equal("ZZLOOKUP_ANY_COLUMN", Field(Open(""), "Txt_Quick_Field"));

			Sql("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_NAME = 'ZZLOOKUP_ANY_COLUMN'");
			string page = Open("");
			Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"PNSIGNM.PN_NET_CODE\">", page);
			Assert.DoesNotContain("ZZLOOKUP_ANY_COLUMN", page);
		}

		[Fact]
		public void PickingAGridRowLoadsThatRecord()
		{
			// ZZEventOpts carries the row key that Key builds from the zone and sign code, the
			// same value the grid buttons post.
			Assert.Equal("S002", Sign(Job("ZZEventArgs=RETRIEVE:PICKUP&ZZEventOpts=" + Key("Z1", "S002"))));
		}

		[Fact]
		public void TabReturnRestoresTheLookupAndStageAndLoadsBySignCode()
		{
			// A lookup without a field still finds S002, and the remembered column panel field
			// stays empty.
			string lookup = Job("ZZEventArgs=RETRIEVE:LOOKUP&Txt_Quick_Lookup=S002");
			Assert.Equal("S002", Sign(lookup));
			Assert.Equal("", Field(lookup, "ZZPanel.UID02212L.column"));

			// ACTIVETAB loads the posted S003 (status IN) and restores the lookup text, column and
			// stage from the UID02212L panel fields. The restored Night filter on PN_CONTEXT keeps
			// S001 out of the grid.
			string page = Job("ZZEventArgs=RETRIEVE:ACTIVETAB&Txt_PNSIGNM_PN_SIGN_CODE=S003&ZZPanel.UID02212L.lookup=Night"
				+ "&ZZPanel.UID02212L.column=PNSIGNM.PN_CONTEXT&ZZPanel.UID02212L.stage=ST1");

			Assert.Equal("IN", Field(page, "Txt_PNSIGNM_PN_SIGN_STATUS"));
			Assert.Equal("Night", Field(page, "Txt_Quick_Lookup"));
			Assert.Equal("PNSIGNM.PN_CONTEXT", Field(page, "Txt_Quick_Field"));
			Assert.Contains(">ST1</span>", page);
			Assert.DoesNotContain("<td>S001</td>", page);
		}

		[Fact]
		public void ALinkPresetsTheKeyOnTheFirstRequestAndLoadsItsRecord()
		{
			// On a first request, without IsPostBack, the lnk_ values preset zone Z2 and sign S101
			// and load that record.
			string page = Open("lnk_PNSIGNM_PN_WCZ_CODE=Z2&lnk_PNSIGNM_PN_SIGN_CODE=S101");
			Assert.Equal("Z2", Field(page, "Txt_PNSIGNM_PN_WCZ_CODE"));
			Assert.Equal("S101", Sign(page));

			// On a postback the link value is ignored and the posted S001 wins.
			Assert.Equal("S001", Sign(Open("IsPostBack=Y&lnk_PNSIGNM_PN_SIGN_CODE=S101&Txt_PNSIGNM_PN_SIGN_CODE=S001")));

			// RETRIEVE:LINK takes the zone from the panel field and loads S101, whose text area
			// holds Delivery.
			page = Open("ZZPanel.UID02212J.XPN_WCZ_CODE=Z2&lnk_PNSIGNM_PN_SIGN_CODE=S101&ZZEventArgs=RETRIEVE:LINK");
			Assert.Contains(">Delivery</textarea>", page);
		}
	}
}
