/*
 * Exercises the editing events (DEFAULT, ADDNEW, UPDATE, DELETE and a user action) by posting
 * forms, then checks both the returned page and the PNSIGNM table. Writes are verified with COUNT
 * queries, which also show that a refused action left the table as it was. Rights are withdrawn by
 * deleting ZZRIGHT rows before the call that should be refused. The last test calls the model's
 * Search directly, outside the page.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
	public class ChangeTests : Screen
	{
		/// <summary>
		/// A complete, valid new record: zone Z1, sign S010, net N02. Tests swap one value with
		/// Replace to make a single check fail.
		/// </summary>
		private const string NewRecord = "Txt_PNSIGNM_PN_WCZ_CODE=Z1&Txt_PNSIGNM_PN_SIGN_CODE=S010&Txt_PNSIGNM_PN_NET_CODE=N02&Txt_PNSIGNM_PN_ENTER_DATE=2026/12/10";

		/// <summary>
		/// The where clause is concatenated as is. The cast unboxes, so Scalar must return the
		/// count as a long or the cast throws.
		/// </summary>
		private static long Count(string where)
		{
			return (long)Scalar("SELECT COUNT(*) FROM PNSIGNM WHERE " + where);
		}

		[Fact]
		public void LeavingTheNetCodeFillsTheDefaultsAndTheNetName()
		{
			// DEFAULT after the net code is entered fills in the net name and the default status
			// IN, but keeps the posted P09.
			string page = Job("ZZEventArgs=DEFAULT&Txt_PNSIGNM_PN_NET_CODE=N02&Txt_PNSIGNM_PN_P_CODE=P09");

			Assert.Equal("South gate", Field(page, "Txt_VARIABLE_PN_NET_NAME01"));
			Assert.Equal("IN", Field(page, "Txt_PNSIGNM_PN_SIGN_STATUS"));
			Assert.Equal("P09", Field(page, "Txt_PNSIGNM_PN_P_CODE"));
		}

		[Fact]
		public void AddingSavesTheRecordWithItsAuditAndSecurityValues()
		{
			string page = Job("ZZEventArgs=ADDNEW&" + NewRecord);

			// The saved row carries DEMO as the adding user plus security code S1 and right 50.
			// The slashed date is stored dash-separated, and LIKE allows for a trailing time part.
			Assert.Equal(1L, Count("PN_SIGN_CODE = 'S010' AND ZADD_USER = 'DEMO' AND ZSECURITY_CODE1 = 'S1' AND ZSECURITY_RIGHT = 50 AND PN_ENTER_DATE LIKE '2026-12-10%'"));
			Assert.Equal("South gate", Field(page, "Txt_VARIABLE_PN_NET_NAME01"));
			// After a successful add the page offers Update and Delete, meaning it now shows an
			// existing record.
			Assert.Contains(">Update</button><button type=\"button\" onclick=\"ZZPost(&quot;DELETE&quot;", page);
		}

		[Fact]
		public void AddingIsRefusedWithoutRightUnknownCodesOrATakenKey()
		{
			// Each Replace breaks one check: N09 is an unknown net, Z9 an unknown zone reported
			// against PN_WCZ_CODE, and S002 an existing key reported as DataExist.
			Assert.Contains("DataNotFd N09", Job("ZZEventArgs=ADDNEW&" + NewRecord.Replace("N02", "N09")));
			Assert.Contains("PN_WCZ_CODE: DataNotFd Z9", Job("ZZEventArgs=ADDNEW&" + NewRecord.Replace("=Z1", "=Z9")));
			Assert.Contains("DataExist S002", Job("ZZEventArgs=ADDNEW&" + NewRecord.Replace("S010", "S002")));
			Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'ADDNEW'");
			string page = Job("ZZEventArgs=ADDNEW&" + NewRecord);
			Assert.Contains("NotAddnewRight", page);
			Assert.DoesNotContain(">Update<", page);
			// None of the refused attempts inserted S010 or a Z9 row.
			Assert.Equal(0L, Count("PN_SIGN_CODE = 'S010' OR PN_WCZ_CODE = 'Z9'"));
		}

		[Fact]
		public void UpdatingSavesTheFormWithTheChangeUser()
		{
			// S002 gets N03 and IN and is stamped with a change user, while its adding user stays
			// DEMO.
			Job("ZZEventArgs=UPDATE&Txt_PNSIGNM_PN_WCZ_CODE=Z1&Txt_PNSIGNM_PN_SIGN_CODE=S002&Txt_PNSIGNM_PN_NET_CODE=N03&Txt_PNSIGNM_PN_SIGN_STATUS=IN");

			Assert.Equal(1L, Count("PN_SIGN_CODE = 'S002' AND PN_NET_CODE = 'N03' AND PN_SIGN_STATUS = 'IN' AND ZCHG_USER = 'DEMO' AND ZADD_USER = 'DEMO'"));
		}

		[Fact]
		public void UpdatingIsRefusedWithoutRightKeyOrRecord()
		{
			// A missing sign code is reported as DataMiss on that column, and an unknown S999 as
			// DataNotFd.
			Assert.Contains("PN_SIGN_CODE: DataMiss", Job("ZZEventArgs=UPDATE&Txt_PNSIGNM_PN_WCZ_CODE=Z1"));
			Assert.Contains("DataNotFd", Job("ZZEventArgs=UPDATE&Txt_PNSIGNM_PN_WCZ_CODE=Z1&Txt_PNSIGNM_PN_SIGN_CODE=S999"));
			Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'UPDATE'");
			Assert.Contains("NotUpdateRight", Job("ZZEventArgs=UPDATE&Txt_PNSIGNM_PN_WCZ_CODE=Z1&Txt_PNSIGNM_PN_SIGN_CODE=S002&Txt_PNSIGNM_PN_SIGN_STATUS=IN"));
			// No row gained a change user, so none of the three refused calls wrote anything.
			Assert.Equal(0L, Count("ZCHG_USER IS NOT NULL"));
		}

		[Fact]
		public void DeletingRemovesTheRecordAndShowsTheNext()
		{
			string page = Job("ZZEventArgs=DELETE&Txt_PNSIGNM_PN_WCZ_CODE=Z1&Txt_PNSIGNM_PN_SIGN_CODE=S002");

			Assert.Equal(0L, Count("PN_SIGN_CODE = 'S002'"));
			// After S002 is deleted the page moves on to the following record, S003.
			Assert.Equal("S003", Sign(page));
		}

		[Fact]
		public void DeletingIsRefusedWithoutRightKeyOrRecord()
		{
			// S002 exists only under Z1, so pairing it with Z2 gives DataNotFd.
			Assert.Contains("PN_WCZ_CODE: DataMiss", Job("ZZEventArgs=DELETE&Txt_PNSIGNM_PN_SIGN_CODE=S002"));
			Assert.Contains("DataNotFd", Job("ZZEventArgs=DELETE&Txt_PNSIGNM_PN_WCZ_CODE=Z2&Txt_PNSIGNM_PN_SIGN_CODE=S002"));
			Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'DELETE'");
			Assert.Contains("NotDeleteRight", Job("ZZEventArgs=DELETE&Txt_PNSIGNM_PN_WCZ_CODE=Z1&Txt_PNSIGNM_PN_SIGN_CODE=S002"));
			// All four rows are still there after the refused deletes.
			Assert.Equal(4L, Count("1 = 1"));
		}

		[Fact]
		public void AUserActionGivesTheFormBackAsItWas()
		{
			// PRINT:A1 returns the form exactly as posted, even with an unknown sign S777 and a
			// status of XX.
			string page = Job("ZZEventArgs=PRINT:A1&Txt_PNSIGNM_PN_SIGN_CODE=S777&Txt_PNSIGNM_PN_SIGN_STATUS=XX");

			Assert.Equal("S777", Sign(page));
			Assert.Equal("XX", Field(page, "Txt_PNSIGNM_PN_SIGN_STATUS"));
		}

		[Fact]
		public void SearchReturnsTheRequestedNumberOfKeyedRowsOfTheGivenColumns()
		{
			// Adds twelve rows, T10 to T21, in zone Z2, so a Top of 10 cuts the result and a Top
			// of 12 does not.
			for (int i = 10; i < 22; i++) Sql("INSERT INTO PNSIGNM (PN_WCZ_CODE, PN_SIGN_CODE) VALUES ('Z2', 'T" + i + "')");
			XEventArgs objArgs = new XEventArgs();
			objArgs.Top = 10;
			// Each Tn/Vn pair names a column and the value to match. The column may be written
			// with or without the table prefix, and V2 uses an asterisk pattern.
			objArgs.Data["T1"] = "PNSIGNM.PN_WCZ_CODE";
			objArgs.Data["V1"] = "Z2";
			objArgs.Data["T2"] = "PN_SIGN_CODE";
			objArgs.Data["V2"] = "T*";

			Wxf objWxf = Search("DEMO", objArgs).Wxf;

			Assert.Equal(10, objWxf.Rows.Count);
			// Result columns are keyed by qualified name. PK_DATA holds the row key, which Spliter
			// splits with Base64 decoding into key column values.
			Assert.Equal("T10", objWxf.Rows[0]["PNSIGNM.PN_SIGN_CODE"]);
			Spliter objKey = new Spliter((string)objWxf.Rows[0]["PK_DATA"]);
			objKey.DecodeBase64 = true;
			objKey.Split();
			Assert.Equal("Z2", objKey["PN_WCZ_CODE"]);
			Assert.Equal("T10", objKey["PN_SIGN_CODE"]);

			objArgs.Top = 12;
			Assert.Equal(12, Search("DEMO", objArgs).Wxf.Rows.Count);
			// A logon without rights gets NotAccessRight in Exceptions instead of rows.
			Assert.Equal("NotAccessRight", Search("NOBODY", objArgs).Exceptions[0].Logistic);
		}

		/// <summary>A search of the model, set up as UID02212LUI.Process sets it up.</summary>
		private static UID02212LE Search(string logon, XEventArgs objArgs)
		{
			UID02212LM objModel = new UID02212LM();
			objModel.Trans = new StreamContext("UID02212L.db");
			objModel.Trans.Writeable = true;
			// Both the live block and the logon id take the logon, which is what makes the NOBODY
			// search fail on rights.
			objModel.ZZLiveBlock = logon;
			objModel.ZZLOGON_ID = logon;
			try
			{
				// Initialize runs before Search, and Close in finally runs whether Search returns
				// or throws.
				objModel.Initialize();
				return objModel.Search(objArgs, new UID02212LE());
			}
			finally
			{
				objModel.Trans.Close();
			}
		}
	}
}
