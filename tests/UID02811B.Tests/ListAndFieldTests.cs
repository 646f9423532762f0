/*
 * Drives the whole screen through TestDb.Page and TestDb.Click and reads the rendered HTML back.
 * It covers the row list beside the form, its paging and pick-up links, the toolbar's quick lookup
 * and how that lookup survives a tab switch. It also covers the pick lists and refresh script of
 * editable fields, and the user-defined fields from ZZCDF. Each Click reposts every field of the
 * previous page with the event and status changed, so state flows from one rendered page into the
 * next request.
 */
using System;
using System.Text.RegularExpressions;
using Ixlelin.Framework.Util;
using Xunit;

namespace UID02811B.Tests {
	/// <summary>The toolbar's lookup, the list, the field helpers and the user-defined fields, through UID02811BUI.</summary>
	public class ListAndFieldTests {
		/// <summary>The FG_DT of each list row, the marked one with a '*'.</summary>
		private static string Rows(string cHtml) {
			string cRows = "";
			// Each match is one list row. Group 1 is the ZZPointer class marking the shown line,
			// and the first cell holds either nothing or '&gt;'. Group 2 is the FG_DT in the
			// second cell. Example: rows H10001 (marked) and H10002 give "H10001*,H10002".
			foreach (Match oMatch in Regex.Matches(cHtml, "<tr( class=\"ZZPointer\")?[^>]*><td>(?:&gt;)?</td><td>([^<]*)</td>")) {
				cRows += (cRows == "" ? "" : ",") + oMatch.Groups[2].Value + (oMatch.Groups[1].Success ? "*" : "");
			}
			return cRows;
		}

		[Fact]
		public void TheListShowsTheHeadersLinesFifteenAPageWithTheShownLineMarked() {
			// Lines(17) with 'H1000 replaced gives H11001..H11009 and H110010..H110017, all in
			// header H1. The 26 lines of H1 sort as strings, so H11001 comes before H110010.
			// H20001 belongs to H2 and never appears.
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(9) + TestDb.Lines(17).Replace("'H1000", "'H1100") + "INSERT INTO FGNDTLM (FG_DT, FG_NO) VALUES ('H20001', 'H2');");
			string cHtml = TestDb.Page(TestDb.Open);
			// The first page holds 15 rows, ending at H110014, with the shown line H10001 marked.
			Assert.Equal("H10001*,H10002,H10003,H10004,H10005,H10006,H10007,H10008,H10009,H11001,H110010,H110011,H110012,H110013,H110014", Rows(cHtml));
			Assert.Contains("onclick=\"ZZPost('RETRIEVE;PICKUP','VIEW','" + ZZGeneral.Base64Encoder("FG_DT=H10002") + "')\"", cHtml);
			// Page 2 is requested, then NEXT moves the shown line to H10002. The reposted page
			// number keeps the remaining 11 rows in view, and none is marked because H10002 sits
			// on page 1.
			cHtml = TestDb.Click(TestDb.Click(cHtml, "RETRIEVE;", "VIEW", "Wxf_PAGE", "2"), "RETRIEVE;NEXT", "VIEW");
			Assert.Equal("H110015,H110016,H110017,H11002,H11003,H11004,H11005,H11006,H11007,H11008,H11009", Rows(cHtml));
			Assert.Equal("H10002", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
		}

		[Fact]
		public void PickingARowShowsThatLine() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(3));
			// PICKUP carries the row's key in ZZEventOpts, the same Base64 text that the row's
			// onclick posts.
			string cHtml = TestDb.Click(TestDb.Page(TestDb.Open), "RETRIEVE;PICKUP", "VIEW", "ZZEventOpts", ZZGeneral.Base64Encoder("FG_DT=H10002"));
			Assert.Equal("H10002", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
			Assert.Equal("H10001,H10002*,H10003", Rows(cHtml));
		}

		[Fact]
		public void TheLookupSearchesAnyColumnWhileTheSettingIsOnAndTheChosenColumnWhenOff() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(3));
			string cHtml = TestDb.Page(TestDb.Open);
			// With no ZZLOOKUP_ANY_COLUMN setting, the column is a hidden field whose value
			// searches every column. So rmk3 finds H10003 by its remark, and the list narrows to
			// that row.
			Assert.Contains("<input type=\"hidden\" name=\"Txt_Quick_Field\" value=\"ZZLOOKUP_ANY_COLUMN\">", cHtml);
			cHtml = TestDb.Click(cHtml, "RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Value", "rmk3");
			Assert.Equal("H10003", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
			Assert.Equal("H10003*", Rows(cHtml));
			// With the setting NO, a column select appears, with FG_NO first and selected.
			TestDb.Execute("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO');");
			cHtml = TestDb.Page(TestDb.Open);
			Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"FGNDTLM.FG_NO\" selected>Document No.</option>", cHtml);
			// rmk3 in REFX_NO matches nothing, so the shown line stays the first, H10001, and the
			// list is empty.
			string cMissed = TestDb.Click(cHtml, "RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Value", "rmk3", "Txt_Quick_Field", "FGNDTLM.REFX_NO");
			Assert.Equal("H10001", TestDb.Value(cMissed, "Txt_FGNDTLM_FG_DT"));
			Assert.Equal("", Rows(cMissed));
			cHtml = TestDb.Click(cHtml, "RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Value", "R2", "Txt_Quick_Field", "FGNDTLM.REFX_NO");
			Assert.Equal("H10002", TestDb.Value(cHtml, "Txt_FGNDTLM_FG_DT"));
			Assert.Equal("H10002*", Rows(cHtml));
		}

		[Fact]
		public void BackOnTheTabTheLastLookupIsRestoredFromThePanels() {
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + TestDb.Lines(3));
			string cHtml = TestDb.Click(TestDb.Page(TestDb.Open), "RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Value", "rmk2");
			// ACTIVETAB posts blank lookup fields and a stale remark. The page refills them from
			// the last lookup and the line it found, not from the post.
			cHtml = TestDb.Click(cHtml, "RETRIEVE;ACTIVETAB", "VIEW", "Txt_Quick_Value", "", "Txt_Quick_Field", "", "Txt_FGNDTLM_TRANS_RMK", "stale");
			Assert.Equal("rmk2", TestDb.Value(cHtml, "Txt_Quick_Value"));
			Assert.Equal("ZZLOOKUP_ANY_COLUMN", TestDb.Value(cHtml, "Txt_Quick_Field"));
			Assert.Equal("rmk2", TestDb.Value(cHtml, "Txt_FGNDTLM_TRANS_RMK"));
			Assert.Equal("H10002*", Rows(cHtml));
			// A lookup with an empty column is remembered too. The final LOOKUP reposts only what
			// ACTIVETAB restored and still lands on H10003.
			cHtml = TestDb.Click(cHtml, "RETRIEVE;LOOKUP", "VIEW", "Txt_Quick_Value", "H10003", "Txt_Quick_Field", "");
			cHtml = TestDb.Click(cHtml, "RETRIEVE;ACTIVETAB", "VIEW", "Txt_Quick_Value", "", "Txt_Quick_Field", "");
			Assert.Equal("H10003", TestDb.Value(TestDb.Click(cHtml, "RETRIEVE;LOOKUP", "VIEW"), "Txt_FGNDTLM_FG_DT"));
		}

		[Fact]
		public void EditableFieldsGetAPickListOfTheirValuesAndRefreshTheFormOnLeaving() {
			// The ZZXDEPEND row ties the location field's list to the warehouse field, so only
			// W1's location L1 is offered, not W2's L9.
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + "INSERT INTO WORHDTM (WO_NO) VALUES ('WO2'); INSERT INTO WHLOCTM VALUES ('W2', 'L9');"
				+ "INSERT INTO ZZXDEPEND VALUES ('UID02811B', 'Txt_FGNDTLM_TRANS_UDFX1', 'Txt_VARIABLE_WH_CODE', 'WHLOCTM.WH_CODE');");
			string cHtml = TestDb.Page(TestDb.Open);
			// In VIEW no pick list or blur handler is rendered; both appear only after switching
			// to ADDNEW.
			Assert.DoesNotContain("<datalist", cHtml);
			Assert.DoesNotContain("onblur", cHtml);
			cHtml = TestDb.Click(cHtml, "DEFAULT", "ADDNEW");
			Assert.Contains("<datalist id=\"Txt_FGNDTLM_TRANS_WO_NO_List\"><option value=\"WO1\"><option value=\"WO2\"></datalist>", cHtml);
			Assert.Contains("<datalist id=\"Txt_FGNDTLM_TRANS_UDFX1_List\"><option value=\"L1\"></datalist>", cHtml);
			Assert.Contains("onblur=\"RefreshData(&#39;UGET0008A&#39;,&#39;VIEW&#39;,&#39;Txt_FGNDTLM_TRANS_WO_NO&#39;);\"", cHtml);
			// The script posts DEFAULT only when the field's value differs from the rendered one,
			// and it keeps the current view status.
			Assert.Contains("function RefreshData(u,m,n){var f=document.forms[0],e=f.elements[n];if(e.value!=e.defaultValue){ZZPost('DEFAULT',f.ZZVIEW_STATUS_CODE.value,'');}}", cHtml);
			// Posting DEFAULT with WO1 stays in ADDNEW and fills CTR_CODE and ITEM_NO from WO1,
			// and the unit from item I1.
			cHtml = TestDb.Click(cHtml, "DEFAULT", "ADDNEW", "Txt_FGNDTLM_TRANS_WO_NO", "WO1");
			Assert.Equal("ADDNEW", TestDb.Value(cHtml, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("CTR1|I1|PCS", TestDb.Value(cHtml, "Txt_VARIABLE_CTR_CODE") + "|" + TestDb.Value(cHtml, "Txt_FGNDTLM_ITEM_NO") + "|" + TestDb.Value(cHtml, "Txt_FGNDTLM_UOM_CODE"));
		}

		[Fact]
		public void UserDefinedFieldsAppearByTypeAtTheirOrdinal() {
			// Only rows of UID02811B count. LOT has no type and is not nullable, DUE has type D
			// and a LABEL_ID, and OK has type L. The OTHER row must not render.
			TestDb.Fresh(TestDb.Signed + TestDb.Masters + "INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_NAME01, LABEL_ID, ORDINAL, COLUMN_NULLABLE) VALUES "
				+ "('UID02811B', 'LOT', '', 'Lot', '', 116500, 'NO'), ('UID02811B', 'DUE', 'D', 'Due', 'lbl_TRANS_DATE', 123500, 'YES'), ('UID02811B', 'OK', 'L', 'Checked', '', 125500, 'YES'), ('OTHER', 'X', '', 'Other', '', 1, 'YES');");
			string cHtml = TestDb.Page(TestDb.Open);
			// A non-nullable field's caption gets ' *', and an empty type renders a text input.
			Assert.Contains("<th>Lot *</th><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_LOT\"", cHtml);
			// The LABEL_ID's caption 'Date' replaces the name 'Due', and type D renders a date
			// input.
			Assert.Contains("<th>Date</th><td colspan=\"1\"><input type=\"date\" name=\"Txt_CDF_DUE\"", cHtml);
			Assert.Contains("<th>Checked</th><td colspan=\"1\"><input type=\"checkbox\" name=\"Txt_CDF_OK\"", cHtml);
			Assert.DoesNotContain("Txt_CDF_X", cHtml);
			int iItem = cHtml.IndexOf("name=\"Txt_FGNDTLM_ITEM_NO\"");
			int iLot = cHtml.IndexOf("name=\"Txt_CDF_LOT\"");
			// Each field's ORDINAL places it among the screen's own fields: LOT between ITEM_NO
			// and ITEM_NAME01, and OK after TRANS_RMK.
			Assert.True(iItem < iLot && iLot < cHtml.IndexOf("name=\"Txt_VARIABLE_ITEM_NAME01\""));
			Assert.True(cHtml.IndexOf("name=\"Txt_FGNDTLM_TRANS_RMK\"") < cHtml.IndexOf("name=\"Txt_CDF_OK\""));
		}
	}
}
