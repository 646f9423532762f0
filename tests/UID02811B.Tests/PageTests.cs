/*
 * Runs whole requests of the UID02811B screen through TestDb.Page and TestDb.Click, then checks
 * the rendered fields, the messages and the FGNDTLM rows. Each Click reposts the previous page's
 * fields, with ZZEventArgs naming the action and ZZEventStatus the view status to end in. In this
 * way a test walks the screen step by step: opening, browsing, cancelling, adding, editing,
 * deleting, a user-defined action and refused rights. Messages appear as list items of column or
 * screen code, then the error code and any text.
 */
using System;
using Xunit;

namespace UID02811B.Tests {
	/// <summary>The screen jobs: UID02811BUI with requests made of the fields the page posts.</summary>
	public class PageTests {

		[Fact]
		public void OpeningTheScreenShowsCaptionsToolbarAndTheHeadersFirstOrLinkedLine() {
			// H00001 sorts before every H1 line but belongs to header H0, so the first line shown
			// is still H10001.
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(3) + "INSERT INTO FGNDTLM (FG_DT, FG_NO) VALUES ('H00001', 'H0');");
			string cHtml = TestDb.Page(TestDb.Open);
			Assert.Equal("H10001", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
			Assert.Equal("C1", TestDb.Value(cHtml, "Txt_VARIABLE_COMP_CODE"));
			Assert.Equal("VIEW", TestDb.Value(cHtml, "ZZVIEW_STATUS_CODE"));
			// IsPostBack is rendered as YES, and the next Click posts it back with the other
			// fields.
			Assert.Equal("YES", TestDb.Value(cHtml, "IsPostBack"));
			// The required work order caption carries ' *'. In VIEW the toolbar offers browsing
			// and editing but not saving a new line.
			Assert.Contains("<th>Work order *</th>", cHtml);
			Assert.Contains("name=\"BTN_NEXT\"", cHtml);
			Assert.Contains("name=\"BTN_EDIT\"", cHtml);
			Assert.DoesNotContain("name=\"BTN_SAVE_ADDNEW\"", cHtml);
			// A lnk_FGNDTLM_FG_DT field opens that line instead of the first.
			Assert.Equal("H10002", TestDb.Value(TestDb.Page(TestDb.Open + "&lnk_FGNDTLM_FG_DT=H10002"), "Txt_FGNDTLM_FG_DT"));
		}

		[Fact]
		public void BrowsingMovesThroughTheLinesAndKeepsTheLastAtTheEnd() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(3));
			string cHtml = TestDb.Click(TestDb.Page(TestDb.Open), "RETRIEVE;NEXT", "VIEW");
			Assert.Equal("H10002", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
			cHtml = TestDb.Click(TestDb.Click(cHtml, "RETRIEVE;LAST", "VIEW"), "RETRIEVE;NEXT", "VIEW");
			Assert.Equal("H10003", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
			// At the last line NEXT keeps H10003 and shows the DataEOF message.
			Assert.Contains("<li>FG_DT: DataEOF DataEOF</li>", cHtml);
		}

		[Fact]
		public void CancelLeavesEditingForTheFirstLine() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(3));
			// 'RETRIEVE;' with status UPDATE reloads the shown line in edit mode, where the
			// quantity field is no longer readonly.
			string cHtml = TestDb.Click(TestDb.Click(TestDb.Page(TestDb.Open), "RETRIEVE;LAST", "VIEW"), "RETRIEVE;", "UPDATE");
			Assert.Equal("UPDATE", TestDb.Value(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.DoesNotContain("name=\"Txt_FGNDTLM_TRANS_QTY\" id=\"Txt_FGNDTLM_TRANS_QTY\" data-status=\"ADDNEW,UPDATE\" readonly", cHtml);
			// CANCEL drops the typed 77 and returns to VIEW on the first line, and H10003 keeps
			// quantity 3 in the file.
			cHtml = TestDb.Click(cHtml, "RETRIEVE;CANCEL", "VIEW", "Txt_FGNDTLM_TRANS_QTY", "77");
			Assert.Equal("VIEW", TestDb.Value(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("H10001", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
			Assert.Equal("3", TestDb.Scalar("SELECT TRANS_QTY FROM FGNDTLM WHERE FG_DT = 'H10003'"));
		}

		[Fact]
		public void AddingALineFillsDefaultsThenSavesItNumberedAndStamped() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + "INSERT INTO ZZDEFAULT VALUES ('UID02811B', 'TRANS_RMK', 'by default');");
			// DEFAULT with status ADDNEW opens a blank line filled from ZZDEFAULT and header H1.
			string cHtml = TestDb.Click(TestDb.Page(TestDb.Open), "DEFAULT", "ADDNEW");
			Assert.Equal("ADDNEW", TestDb.Value(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("by default", TestDb.Value(cHtml, "Txt_FGNDTLM_TRANS_RMK"));
			Assert.Equal("R-H1", TestDb.Value(cHtml, "Txt_FGNDTLM_REFX_NO"));
			// Posting WO1 with DEFAULT fills the item from the work order before anything is
			// saved.
			cHtml = TestDb.Click(cHtml, "DEFAULT", "ADDNEW", "Txt_FGNDTLM_TRANS_WO_NO", "WO1");
			Assert.Equal("Item one", TestDb.Value(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
			// ADDNEW toward VIEW saves the line, which gets key H10001 and serial 1 as the
			// header's first line, plus ZADD_USER.
			cHtml = TestDb.Click(cHtml, "ADDNEW", "VIEW", "Txt_FGNDTLM_TRANS_QTY", "2.5", "Txt_FGNDTLM_TRANS_UDFX1", "L1");
			Assert.Equal("VIEW", TestDb.Value(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("H10001", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
			Assert.Equal("1", TestDb.Value(cHtml, "Txt_FGNDTLM_SERIAL_NO"));
			Assert.Equal("H1|1|WO1|I1|L1|2.5|R-H1|by default|U1", TestDb.Scalar("SELECT FG_NO || '|' || SERIAL_NO || '|' || TRANS_WO_NO || '|' || ITEM_NO || '|' || TRANS_UDFX1 || '|' || TRANS_QTY || '|' || REFX_NO || '|' || TRANS_RMK || '|' || ZADD_USER FROM FGNDTLM"));
		}

		[Fact]
		public void SavingWithoutQuantityShowsTheMessageAndKeepsWhatWasTyped() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters);
			string cHtml = TestDb.Click(TestDb.Page(TestDb.Open), "DEFAULT", "ADDNEW");
			cHtml = TestDb.Click(cHtml, "ADDNEW", "VIEW", "Txt_FGNDTLM_TRANS_WO_NO", "WO1", "Txt_FGNDTLM_REFX_NO", "typed ref");
			// The missing quantity stops the save. The page stays in ADDNEW with the typed work
			// order and reference, and no row is written.
			Assert.Contains("<li>TRANS_QTY: DataMiss </li>", cHtml);
			Assert.Equal("ADDNEW", TestDb.Value(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("WO1", TestDb.Value(cHtml, "Txt_FGNDTLM_TRANS_WO_NO"));
			Assert.Equal("typed ref", TestDb.Value(cHtml, "Txt_FGNDTLM_REFX_NO"));
			Assert.Equal("0", TestDb.Scalar("SELECT COUNT(*) FROM FGNDTLM"));
			// A default that is not a number makes the DEFAULT step fail, with a FormatException
			// message under the screen code.
			TestDb.Execute("INSERT INTO ZZDEFAULT VALUES ('UID02811B', 'TRANS_QTY', 'four');");
			Assert.Contains("<li>UID02811B: FormatException ", TestDb.Click(TestDb.Page(TestDb.Open), "DEFAULT", "ADDNEW"));
		}

		[Fact]
		public void EditingALineStoresTheChangeAndItsStamps() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(2));
			string cHtml = TestDb.Click(TestDb.Page(TestDb.Open), "RETRIEVE;", "UPDATE");
			cHtml = TestDb.Click(cHtml, "UPDATE", "VIEW", "Txt_FGNDTLM_TRANS_QTY", "8", "Txt_FGNDTLM_TRANS_RMK", "changed");
			Assert.Equal("VIEW", TestDb.Value(cHtml, "ZZVIEW_STATUS_CODE"));
			// The change user is rendered as a plain cell, not an input.
			Assert.Contains("<td id=\"Txt_FGNDTLM_UZCHG_USER\">U1</td>", cHtml);
			Assert.Equal("8|changed|U1", TestDb.Scalar("SELECT TRANS_QTY || '|' || TRANS_RMK || '|' || ZCHG_USER FROM FGNDTLM WHERE FG_DT = 'H10001'"));
		}

		[Fact]
		public void DeletingALineRemovesItAndShowsTheNext() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(3));
			// DELETE removes the shown first line and then shows the next one, H10002.
			string cHtml = TestDb.Click(TestDb.Page(TestDb.Open), "DELETE", "VIEW");
			Assert.Equal("H10002", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
			Assert.Equal("H10002,H10003", TestDb.Scalar("SELECT group_concat(FG_DT) FROM FGNDTLM"));
		}

		[Fact]
		public void AUserDefinedActionKeepsThePostedLineAndCommitsNothing() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(1));
			// USERDEF keeps the requested status and the posted remark, and nothing reaches the
			// file.
			string cHtml = TestDb.Click(TestDb.Page(TestDb.Open), "USERDEF;PRINT;X1", "UPDATE", "Txt_FGNDTLM_TRANS_RMK", "posted");
			Assert.Equal("UPDATE", TestDb.Value(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("posted", TestDb.Value(cHtml, "Txt_FGNDTLM_TRANS_RMK"));
			Assert.Equal("rmk1", TestDb.Scalar("SELECT TRANS_RMK FROM FGNDTLM"));
		}

		[Fact]
		public void RightsRefuseTheActionsAUserLacksAndHideTheSecurityCaptions() {
			// LB2 signs in U2, who holds only ACCESS, while U1 also holds SECURITY_CODE.
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(1) + "INSERT INTO ZZLIVEBLOCK VALUES ('LB2', 'U2', ''); INSERT INTO ZZDOCRIGHT VALUES ('UID02811B', 'U2', 'ACCESS');");
			// Without a live block no user is signed in, so access is refused.
			Assert.Contains("<li>UID02811B: NotAccessRight </li>", TestDb.Page("ZZPNL.UID02811A.XFG_NO=H1"));
			Assert.Contains("<th>Security code 1</th>", TestDb.Page(TestDb.Open));
			string cHtml = TestDb.Page("ZZLiveBlock=LB2&ZZPNL.UID02811A.XFG_NO=H1");
			Assert.Equal("H10001", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
			// Without SECURITY_CODE, U2 does not see the security captions.
			Assert.DoesNotContain("<th>Security code 1</th>", cHtml);
			// Each write that U2 lacks the right for is refused with its own code, and the single
			// row stays.
			Assert.Contains("<li>UID02811B: NotDeleteRight </li>", TestDb.Click(cHtml, "DELETE", "VIEW"));
			Assert.Contains("<li>UID02811B: NotUpdateRight </li>", TestDb.Click(TestDb.Click(cHtml, "RETRIEVE;", "UPDATE"), "UPDATE", "VIEW"));
			Assert.Contains("<li>UID02811B: NotAddnewRight </li>", TestDb.Click(cHtml, "ADDNEW", "VIEW"));
			Assert.Equal("1", TestDb.Scalar("SELECT COUNT(*) FROM FGNDTLM"));
		}
	}
}
