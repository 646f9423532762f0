/*
 * Calls UID02811BM directly and checks the entity each job returns. The model comes from
 * TestDb.Model with a writeable context, live block LB1 and a logon, then Initialize. Results are
 * read through Codes, which lists every exception as column/code, and through DATA_STATUS_CODE,
 * key fields and SQL on the file. Jobs that write need Trans.Commit before TestDb.Scalar sees
 * their rows. Document rights come from ZZDOCRIGHT rows per action and data rights from
 * ZZDATARIGHT, so a logon with no rows there is refused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02811B.Tests {
	/// <summary>The caller jobs and the rules of UID02811BM, through the model as the page joins it.</summary>
	public class ModelTests {
		/// <summary>
		/// A line of header H1 with the three values whose absence Verify reports.
		/// </summary>
		private static UID02811BE Line(string cTRANS_WO_NO, decimal dTRANS_QTY, string cREFX_NO) {
			return new UID02811BE { FG_NO = "H1", TRANS_WO_NO = cTRANS_WO_NO, TRANS_QTY = dTRANS_QTY, REFX_NO = cREFX_NO };
		}
		/// <summary>
		/// Lists each exception as Name/Logistic, comma-joined in the order raised; an empty string
		/// means the job raised none.
		/// </summary>
		private static string Codes(UID02811BE objEntity) {
			return String.Join(",", objEntity.Exceptions.ConvertAll(o => o.Name + "/" + o.Logistic));
		}

		[Fact]
		public void SearchFiltersTheStoredQueryByUpToThreeColumnsAtMostTenRows() {
			// Lines(12) adds H10001..H10009 and H100010..H100012 with remarks rmk1..rmk12. H20001
			// also has rmk1 but sits in header H2.
			TestDb.Fresh(TestDb.Signed + TestDb.Lines(12) + "INSERT INTO FGNDTLM (FG_DT, FG_NO, TRANS_RMK) VALUES ('H20001', 'H2', 'rmk1');");
			UID02811BM objModel = TestDb.Model("U1");
			XEventArgs objArgs = new XEventArgs();
			// Filter pairs run T1/V1 to T3/V3, each a column and a value; slot 2 is left out here.
			objArgs.Data["T1"] = "FGNDTLM.FG_NO";
			objArgs.Data["V1"] = "H1";
			objArgs.Data["T3"] = "FGNDTLM.TRANS_RMK";
			objArgs.Data["V3"] = "rmk1";
			DataTable objWxf = objModel.Search(objArgs, new UID02811BE()).Wxf;
			// rmk1 also matches rmk10, rmk11 and rmk12, while H20001 fails the FG_NO filter, which
			// leaves four rows.
			Assert.Equal(new[] { "H10001", "H100010", "H100011", "H100012" }, new List<DataRow>(objWxf.Select()).ConvertAll(o => (string)o["FG_DT"]));
			Assert.Equal(ZZGeneral.Base64Encoder("FG_DT=H10001"), objWxf.Rows[0]["PK_DATA"]);
			Assert.Equal("rmk1", objWxf.Rows[0]["TRANS_RMK"]);
			// With no filter all 13 rows qualify, yet only 10 come back.
			Assert.Equal(10, objModel.Search(new XEventArgs(), new UID02811BE()).Wxf.Rows.Count);
		}

		[Fact]
		public void VerifyAndDefaultFillAndCheckEachEntityOfAList() {
			TestDb.Fresh(TestDb.Masters + "INSERT INTO ZZDEFAULT VALUES ('UID02811B', 'TRANS_RMK', 'from default'), ('UID02811B', 'TRANS_QTY', '4');");
			UID02811BM objModel = TestDb.Model("U1");
			// A zero quantity counts as missing, just like the empty strings.
			List<UID02811BE> objVerified = objModel.Verify(new List<UID02811BE> { Line("WO1", 1, "R"), Line("", 0, "") });
			Assert.Equal("", Codes(objVerified[0]));
			Assert.Equal("TRANS_WO_NO/DataMiss,TRANS_QTY/DataMiss,REFX_NO/DataMiss", Codes(objVerified[1]));
			List<UID02811BE> objDefaults = objModel.Default(new List<UID02811BE> { Line("WO1", 0, ""), new UID02811BE { TRANS_RMK = "typed" } });
			UID02811BE objEntity = objDefaults[0];
			// Header H1 gives the company, the reference R-H1 for the empty REFX_NO, the
			// transaction code, the date and the warehouse. Work order WO1 gives the two
			// quantities, CTR_CODE and ITEM_NO, and item I1 gives the names and unit. ZZDEFAULT
			// fills the zero quantity with 4 and the empty remark.
			Assert.Equal(new object[] { "C1", "R-H1", "T1", new DateTime(2026, 1, 2), "W1", 5m, 7m, "CTR1", "I1", "Item one", "Spec one", "PCS", 4m, "from default" },
				new object[] { objEntity.COMP_CODE, objEntity.REFX_NO, objEntity.TRANS_CODE, objEntity.TRANS_DATE, objEntity.WH_CODE, objEntity.XFG_QTY, objEntity.REQ_QTY, objEntity.CTR_CODE, objEntity.ITEM_NO, objEntity.ITEM_NAME01, objEntity.ITEM_NAME02, objEntity.UOM_CODE, objEntity.TRANS_QTY, objEntity.TRANS_RMK });
			// A remark already typed is kept rather than replaced by the default.
			Assert.Equal("typed", objDefaults[1].TRANS_RMK);
		}

		/// <summary>
		/// NEXT at the last line gives DataEOF and PREV at the first gives DataBOF. With
		/// ZZOrderByAsc NO the order flips, so FIRST is H10003 and NEXT from H10002 is H10001.
		/// CANCEL returns to the first line. LOOKUP takes one column or a ';'-separated list of
		/// columns.
		/// </summary>
		[Theory]
		[InlineData("FIRST", "H10002", "", "", "", "H10001")]
		[InlineData("LAST", "H10002", "", "", "", "H10003")]
		[InlineData("NEXT", "H10002", "", "", "", "H10003")]
		[InlineData("PREV", "H10002", "", "", "", "H10001")]
		[InlineData("NEXT", "H10003", "", "", "", "DataEOF")]
		[InlineData("PREV", "H10001", "", "", "", "DataBOF")]
		[InlineData("FIRST", "", "", "", "DELETE FROM FGNDTLM;", "DataBlank")]
		[InlineData("FIRST", "", "", "", "INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO');", "H10003")]
		[InlineData("NEXT", "H10002", "", "", "INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO');", "H10001")]
		[InlineData("CANCEL", "H10003", "", "", "", "H10001")]
		[InlineData("LOOKUP", "", "FGNDTLM.REFX_NO", "R2", "", "H10002")]
		[InlineData("LOOKUP", "", "FGNDTLM.REFX_NO", "rmk3", "", "")]
		[InlineData("LOOKUP", "", ";FGNDTLM.REFX_NO;FGNDTLM.TRANS_RMK", "rmk3", "", "H10003")]
		[InlineData("ACTIVETAB", "H10002", "", "", "", "H10002")]
		[InlineData("", "H10003", "", "", "", "H10003")]
		public void RetrievesFindsTheLineEachCodeAsksFor(string cCode, string cFG_DT, string cColumn, string cData, string cSQL, string cExpected) {
			// Every case has lines H10001..H10003 of H1 and H20001 of H2, which no move may reach.
			// cSQL varies the data or the ZZOrderByAsc setting.
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(3) + "INSERT INTO FGNDTLM (FG_DT, FG_NO) VALUES ('H20001', 'H2');" + cSQL);
			XEventArgs objArgs = new XEventArgs { UDEF_CODE = cCode };
			if (cCode == "LOOKUP") {
				objArgs.Data["LOOKUP_DATA"] = cData;
				objArgs.Data["LOOKUP_COLUMN_NAME"] = cColumn;
			}
			UID02811BE objEntity = TestDb.Model("U1").Retrieves(objArgs, new UID02811BE { FG_NO = "H1", FG_DT = cFG_DT });
			// Expectations starting with 'Data' are the FG_DT exception codes, and such an entity
			// stays Unproven.
			if (cExpected.StartsWith("Data")) {
				Assert.Equal("FG_DT/" + cExpected, Codes(objEntity));
				Assert.Equal("Unproven", objEntity.DATA_STATUS_CODE);
			}
			else {
				// An empty expectation means nothing was found, so the entity stays Unproven with
				// its posted FG_DT and no header values.
				Assert.Equal(cExpected == "" ? "Unproven" : "Verified", objEntity.DATA_STATUS_CODE);
				Assert.Equal(cExpected == "" ? cFG_DT : cExpected, objEntity.FG_DT);
				Assert.Equal(cExpected == "" ? "" : "C1", objEntity.COMP_CODE);
			}
		}

		[Fact]
		public void VerifyReportsEveryMissingOrUnknownValue() {
			TestDb.Fresh(TestDb.Masters);
			// Every code here is unknown except warehouse W1, and ITEM_NO appears twice in the
			// result.
			UID02811BE objEntity = new UID02811BE { FG_NO = "HX", TRANS_WO_NO = "WOX", TRANS_QTY = 1, REFX_NO = "R", ITEM_NO = "IX", UOM_CODE = "UX", WH_CODE = "W1", TRANS_UDFX1 = "LX", TRANS_UDFX3 = "CX", TRANS_UDFX4 = "SX" };
			UID02811BM objModel = TestDb.Model("U1");
			Assert.Equal("FG_NO/DataNotFd,TRANS_WO_NO/DataNotFd,ITEM_NO/DataNotFd,ITEM_NO/DataNotFd,UOM_CODE/DataNotFd,TRANS_UDFX1/DataNotFd,TRANS_UDFX3/DataNotFd,TRANS_UDFX4/DataNotFd",
				Codes(objModel.Verify(objEntity)));
			UID02811BE objOtherWarehouse = Line("WO1", 1, "R");
			objOtherWarehouse.WH_CODE = "W2";
			objOtherWarehouse.TRANS_UDFX1 = "L1";
			// L1 exists only under W1, so with warehouse W2 the location alone is reported.
			Assert.Equal("TRANS_UDFX1/DataNotFd", Codes(objModel.Verify(objOtherWarehouse)));
		}

		[Fact]
		public void AddNewNumbersTheLineWithinItsHeaderAndStampsIt() {
			// H20007 has serial 7 in header H2. The ZZDATARIGHT row for U1 supplies the security
			// codes and right stamped on new lines.
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(2) + "INSERT INTO FGNDTLM (FG_DT, FG_NO, SERIAL_NO) VALUES ('H20007', 'H2', 7);"
				+ "INSERT INTO ZZDATARIGHT VALUES ('U1', 'FGNDTLM', 'A', '', '', '', '', 'F', 60);");
			UID02811BM objModel = TestDb.Model("U1");
			UID02811BE objEntity = objModel.AddNew(Line("WO1", 2, "R"));
			objModel.Trans.Commit();
			Assert.Equal("", Codes(objEntity));
			// Numbering counts within header H1 only, so after H10001 and H10002 comes serial 3
			// and key H10003, ignoring H2's serial 7.
			Assert.Equal(new object[] { "H10003", 3, "Verified", "U1", "A", "F" }, new object[] { objEntity.FG_DT, objEntity.SERIAL_NO, objEntity.DATA_STATUS_CODE, objEntity.UZADD_USER, objEntity.USECURITY_CODE1, objEntity.USECURITY_CODE6 });
			Assert.Equal("H1|3|2|U1|A|F|60", TestDb.Scalar("SELECT FG_NO || '|' || SERIAL_NO || '|' || TRANS_QTY || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_CODE6 || '|' || ZSECURITY_RIGHT FROM FGNDTLM WHERE FG_DT = 'H10003'"));
			Assert.NotEqual("", TestDb.Scalar("SELECT ZADD_DATE FROM FGNDTLM WHERE FG_DT = 'H10003'"));
			objModel.Trans.Close();
			// A row of another header takes the key that follows H10003, so the second AddNew
			// reports DataExist.
			TestDb.Execute("INSERT INTO FGNDTLM (FG_DT, FG_NO) VALUES ('H10004', 'OTHER');");
			Assert.Equal("FG_DT/DataExist", Codes(TestDb.Model("U1").AddNew(Line("WO1", 2, "R"))));
		}

		[Fact]
		public void UpdateStoresTheChangeWithItsStampsAndDeleteRemovesTheLine() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(2));
			UID02811BM objModel = TestDb.Model("U1");
			UID02811BE objEntity = Line("WO1", 9, "R9");
			objEntity.FG_DT = "H10002";
			objEntity.SERIAL_NO = 2;
			// Besides stamping the change user, Update fills the item's name from ITEM_NO.
			objEntity = objModel.Update(objEntity);
			objModel.Trans.Commit();
			Assert.Equal(new object[] { "", "Verified", "U1", "Item one" }, new object[] { Codes(objEntity), objEntity.DATA_STATUS_CODE, objEntity.UZCHG_USER, objEntity.ITEM_NAME01 });
			Assert.Equal("9|R9|U1", TestDb.Scalar("SELECT TRANS_QTY || '|' || REFX_NO || '|' || ZCHG_USER FROM FGNDTLM WHERE FG_DT = 'H10002'"));
			objEntity = Line("WO1", 9, "R9");
			objEntity.FG_DT = "H19999";
			// An unknown key gives DataNotFd and no key at all gives DataMiss; Delete below
			// follows the same two rules.
			Assert.Equal("FG_DT/DataNotFd", Codes(objModel.Update(objEntity)));
			Assert.Equal("FG_DT/DataMiss", Codes(objModel.Update(Line("WO1", 9, "R9"))));
			Assert.Equal("", Codes(objModel.Delete(new UID02811BE { FG_DT = "H10001" })));
			Assert.Equal("FG_DT/DataNotFd", Codes(objModel.Delete(new UID02811BE { FG_DT = "H10001" })));
			Assert.Equal("FG_DT/DataMiss", Codes(objModel.Delete(new UID02811BE())));
			// The deletes stay in the transaction until this Commit, after which only H10002
			// remains.
			objModel.Trans.Commit();
			Assert.Equal("H10002", TestDb.Scalar("SELECT group_concat(FG_DT) FROM FGNDTLM"));
		}

		[Fact]
		public void DocumentRightsRefuseEachActionAndDataRightsLimitTheLines() {
			// H10001 and H10003 get security code A. H10003's right becomes 90 while H10001 keeps
			// 50, and H10002 keeps the schema's values.
			TestDb.Fresh(TestDb.Masters + TestDb.Lines(3) + "UPDATE FGNDTLM SET ZSECURITY_CODE1 = 'A', ZSECURITY_RIGHT = 50 WHERE FG_DT <> 'H10002';"
				+ "UPDATE FGNDTLM SET ZSECURITY_RIGHT = 90 WHERE FG_DT = 'H10003';"
				+ "INSERT INTO ZZDOCRIGHT VALUES ('UID02811B', 'U2', 'ACCESS'), ('UID02811B', 'U2', 'UPDATE'), ('UID02811B', 'U3', 'DELETE');"
				+ "INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('U2', 'FGNDTLM', 'A', 50), ('U3', 'FGNDTLM', 'A', 50);");
			UID02811BM objNobody = TestDb.Model("NOBODY");
			// NOBODY has no ZZDOCRIGHT rows, so even reading is refused, with the screen code as
			// the exception's name.
			Assert.Equal("UID02811B/NotAccessRight", Codes(objNobody.Retrieves(new XEventArgs { UDEF_CODE = "FIRST" }, new UID02811BE())));
			Assert.Equal("UID02811B/NotAccessRight", Codes(objNobody.Search(new XEventArgs(), new UID02811BE())));
			Assert.Equal("UID02811B/NotUpdateRight", Codes(objNobody.Update(new UID02811BE { FG_DT = "H10001" })));
			objNobody.Trans.Close();
			UID02811BM objModel = TestDb.Model("U2");
			Assert.Equal("UID02811B/NotAddnewRight", Codes(objModel.AddNew(Line("WO1", 1, "R"))));
			Assert.Equal("UID02811B/NotDeleteRight", Codes(objModel.Delete(new UID02811BE { FG_DT = "H10001" })));
			// U2 sees H10001 but not H10002, which lacks code A, nor H10003, whose right of 90 is
			// above U2's 50, so LAST is H10001.
			Assert.Equal("H10001", objModel.Retrieves(new XEventArgs { UDEF_CODE = "LAST" }, new UID02811BE { FG_NO = "H1" }).FG_DT);
			// Asked again on the same model, the answer must not change.
			Assert.Equal("H10001", objModel.Retrieves(new XEventArgs { UDEF_CODE = "LAST" }, new UID02811BE { FG_NO = "H1" }).FG_DT);
			UID02811BE objOutside = Line("WO1", 5, "R");
			objOutside.FG_DT = "H10002";
			// A line outside the user's data rights is reported as not found, not as refused.
			Assert.Equal("FG_DT/DataNotFd", Codes(objModel.Update(objOutside)));
			objModel.Trans.Close();
			UID02811BM objDeleter = TestDb.Model("U3");
			objDeleter.Verify(objOutside);
			// U3 holds the delete right but has the same data limits as U2, so H10002 is not found
			// for it either.
			Assert.Equal("FG_DT/DataNotFd", Codes(objDeleter.Delete(new UID02811BE { FG_DT = "H10002" })));
		}
	}
}
