/*
 * Renders a screen as one post-back HTML page and reads the next request back into the same
 * objects. XStatus reads the status fields, and dbTab reads the "ZZPNL."-prefixed panel fields.
 * Window.OnInit copies posted values into the form's controls and the quick lookup. Window.Render
 * writes the status and panel values back as hidden fields, then writes the toolbar, lookup,
 * exceptions, the XForm table and the WebCellsPanel list. The embedded script raises events by
 * filling the ZZEventArgs, ZZEventStatus and ZZEventOpts hidden fields and submitting the form.
 * WebCellsPanel.Process must run before Render, or the list has no rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI {
	/// <summary>The status data of the request cycle, read from the request and written back as hidden fields.</summary>
	public class XStatus {
		/// <summary>
		/// Every name here gets an entry in OnInit, so Window.Render writes each one back as a
		/// hidden field. That includes the three event fields that the ZZPost script assigns and
		/// IsPostBack, which Render sets to YES.
		/// </summary>
		private static readonly string[] _Names = { "ZZLiveBlock", "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "LOGON_LANG", "IsPostBack" };
		private VContexts _Values = new VContexts();
		/// <summary>An empty event or view status is VIEW.</summary>
		public void OnInit(HttpContext objHttpContext) {
			foreach (string cName in _Names) {
				// A form value wins over a query-string value, and a field missing from both is
				// stored as "". This keeps the hidden field present on the next page.
				_Values[cName] = objHttpContext.Request.Form[cName] ?? objHttpContext.Request.QueryString[cName] ?? "";
			}
			// Only these two default. On a first request with no fields, both ZZEventStatus and
			// ZZVIEW_STATUS_CODE become VIEW, while the other names stay "".
			foreach (string cName in new string[] { "ZZEventStatus", "ZZVIEW_STATUS_CODE" }) {
				if (_Values[cName] == "") {
					_Values[cName] = "VIEW";
				}
			}
		}
		/// <summary>
		/// Reads and writes go to the store that Window.Render emits, so a value set here before
		/// Render is what the next request posts.
		/// </summary>
		public string this[string cName] {
			get { return _Values[cName]; }
			set { _Values[cName] = value; }
		}
		internal VContexts Values {
			get { return _Values; }
		}
	}

	/// <summary>Values shared by the tabs of a document, posted as fields named ZZPNL.panel.key.</summary>
	public class WebPanels {
		/// <summary>
		/// Keys are "panel.key" without the "ZZPNL." prefix. Window.Render adds the prefix when
		/// writing the hidden fields, and dbTab.Create strips it when reading.
		/// </summary>
		internal VContexts Entries = new VContexts();
		public string this[string cPanel, string cKey] {
			get { return Entries[cPanel + "." + cKey]; }
			set { Entries[cPanel + "." + cKey] = value ?? ""; }
		}
		/// <summary>
		/// Parses the stored string as a query string. For example, "a=1&amp;b=2" gives a=1 and
		/// b=2; items without a key come back under a null key and are skipped.
		/// </summary>
		public VContexts getVContexts(string cPanel, string cKey) {
			VContexts objValue = new VContexts();
			NameValueCollection oPairs = HttpUtility.ParseQueryString(this[cPanel, cKey]);
			foreach (string cName in oPairs.AllKeys) {
				if (cName != null) {
					objValue[cName] = oPairs[cName];
				}
			}
			return objValue;
		}
		/// <summary>
		/// Is the inverse of getVContexts. Each key and value is URL-encoded so that '&amp;' and
		/// '=' inside them survive the join, e.g. x="1&amp;2" is stored as "x=1%262" and decodes
		/// back to "1&amp;2".
		/// </summary>
		public void setValue(string cPanel, string cKey, VContexts objValue) {
			List<string> cPairs = new List<string>();
			foreach (KeyValuePair<string, string> oPair in objValue) {
				cPairs.Add(HttpUtility.UrlEncode(oPair.Key) + "=" + HttpUtility.UrlEncode(oPair.Value));
			}
			this[cPanel, cKey] = String.Join("&", cPairs);
		}
	}

	/// <summary>The document's tabs; Create reads the panel entries that the request carries.</summary>
	public class dbTab {
		public string UID_CODE { get; set; }
		public StreamContext Trans { get; set; }
		public WebPanels Panels { get; private set; }
		/// <summary>
		/// Starts from a fresh WebPanels on each call. QueryString is scanned before Form, so a
		/// form field overwrites a query field of the same name. Substring(6) drops "ZZPNL.",
		/// turning "ZZPNL.Head.Id" into "Head.Id".
		/// </summary>
		public void Create() {
			Panels = new WebPanels();
			HttpRequest oRequest = HttpContext.Current.Request;
			foreach (NameValueCollection oFields in new NameValueCollection[] { oRequest.QueryString, oRequest.Form }) {
				foreach (string cName in oFields.AllKeys) {
					if (cName != null && cName.StartsWith("ZZPNL.")) {
						Panels.Entries[cName.Substring(6)] = oFields[cName];
					}
				}
			}
		}
	}

	/// <summary>A form control; editable when the view status is in its STATUS_CODE list, a hidden field when that is HIDDEN.</summary>
	public abstract class AComponent {
		public string Name { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string Caption { get; set; } = "";
		public string Text { get; set; } = "";
		public string OnBlurEvents { get; set; } = "";
		public int Length { get; set; }
		public int Height { get; set; }
		public int Decimal_Point { get; set; }
		public int Index { get; set; }
		public int COLSPAN { get; set; } = 1;
		public int ROWSPAN { get; set; } = 1;
		public bool Compulsory { get; set; }
		public bool NEW_LINE { get; set; }
		public bool NEW_CELL { get; set; }
		public bool LINE_REVEAL { get; set; }
		/// <summary>
		/// STATUS_CODE is a comma list matched exactly, with no trimming: "VIEW, EDIT" does not
		/// match "EDIT". An empty STATUS_CODE matches only an empty view status.
		/// </summary>
		internal bool Editable(string cVIEW_STATUS_CODE) {
			return Array.IndexOf(STATUS_CODE.Split(','), cVIEW_STATUS_CODE) >= 0;
		}
		/// <summary>The attributes every input carries: name, value, its status list, and read-only or the blur event.</summary>
		internal string Attributes(string cVIEW_STATUS_CODE) {
			// Name serves as both name and id. data-status lets the ZZPost script find the fields
			// to clear when switching to ADDNEW.
			string cAttributes = " name=\"" + Html(Name) + "\" id=\"" + Html(Name) + "\" data-status=\"" + Html(STATUS_CODE) + "\"";
			if (!Editable(cVIEW_STATUS_CODE)) {
				// A read-only input gets no onblur, so blur events run only on editable inputs.
				return cAttributes + " readonly";
			}
			return OnBlurEvents == "" ? cAttributes : cAttributes + " onblur=\"" + Html(OnBlurEvents) + "\"";
		}
		internal virtual void RenderInput(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, string cList) {
			// cList is appended raw, so the caller must encode it; XForm passes either "" or an
			// encoded list attribute. A Length of 0 still gives size 1.
			objTextWriter.Write("<input type=\"text\"" + Attributes(cVIEW_STATUS_CODE) + " value=\"" + Html(Text) + "\" size=\"" + Math.Max(Length, 1) + "\"" + cList + ">");
		}
		internal static string Html(string cText) {
			return HttpUtility.HtmlAttributeEncode(cText ?? "");
		}
	}

	/// <summary>
	/// When Browser is set and the control is editable, XForm.Render writes a datalist and ties
	/// this input to it.
	/// </summary>
	public class WebTextBox : AComponent {
		public WebBrowser Browser { get; set; }
		public string UGET_CODE { get; set; }
	}
	/// <summary>
	/// Uses the base text input.
	/// </summary>
	public class WebDigitBox : AComponent {
	}
	public class WebFloatBox : AComponent {
	}
	public class WebDateBox : AComponent {
		public string Title { get; set; } = "";
		internal override void RenderInput(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, string cList) {
			// Ignores cList and Length. A date input shows only yyyy-MM-dd text, the format
			// XConvert.ToString(DateTime) produces.
			objTextWriter.Write("<input type=\"date\"" + Attributes(cVIEW_STATUS_CODE) + " value=\"" + Html(Text) + "\" title=\"" + Html(Title) + "\">");
		}
	}
	public class WebMemoBox : AComponent {
		internal override void RenderInput(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, string cList) {
			// The body uses HtmlEncode rather than attribute encoding, because it is element
			// content. Rows are at least 2.
			objTextWriter.Write("<textarea" + Attributes(cVIEW_STATUS_CODE) + " rows=\"" + Math.Max(Height, 2) + "\" cols=\"" + Math.Max(Length, 1) + "\">" + HttpUtility.HtmlEncode(Text) + "</textarea>");
		}
	}
	public class WebCheckBox : AComponent {
		internal override void RenderInput(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE, string cList) {
			// readonly does not stop a checkbox from toggling, so a non-editable one cancels
			// clicks instead. An unchecked box posts no field, so Window.OnInit leaves its Text
			// unchanged.
			objTextWriter.Write("<input type=\"checkbox\"" + Attributes(cVIEW_STATUS_CODE) + " value=\"Y\"" + (Text == "Y" ? " checked" : "") + (Editable(cVIEW_STATUS_CODE) ? "" : " onclick=\"return false\"") + ">");
		}
	}
	/// <summary>
	/// Renders hidden only when STATUS_CODE is HIDDEN (handled in XForm.Render); otherwise it is a
	/// plain text input.
	/// </summary>
	public class WebHideBox : AComponent {
	}

	/// <summary>A caption and its text, shown read-only below the form.</summary>
	public class WebCaption {
		public string Name { get; set; } = "";
		public string Caption { get; set; } = "";
		public string Text { get; set; } = "";
		public bool NEW_LINE { get; set; }
	}

	/// <summary>A pick list for a text box: the values of ACTIVE_FIELD (TABLE.COLUMN).</summary>
	public class WebBrowser {
		public string UGET_CODE { get; set; }
		public string Data_Viewer { get; set; }
		public string ACTIVE_FIELD { get; set; }
		/// <summary>Writes a datalist of the values; each dependency (column, value) narrows them.</summary>
		internal void Render(HtmlTextWriter objTextWriter, StreamContext Trans, string cId, List<string[]> cDepends) {
			// The table is the part before the first dot; an ACTIVE_FIELD with no dot uses the
			// whole string for both table and column.
			string cTable = ACTIVE_FIELD.Split('.')[0];
			List<string> cWhere = new List<string>();
			List<object> oValues = new List<object>();
			foreach (string[] cDepend in cDepends) {
				oValues.Add(cDepend[1]);
				// Each dependency's value is bound as a parameter numbered by its position: the
				// first is @p0, the second @p1.
				cWhere.Add(StreamContext.QuoteName(cDepend[0]) + " = @p" + (oValues.Count - 1));
			}
			// For example, one dependency gives "SELECT DISTINCT <field> AS VALUE FROM <table>
			// WHERE <col> = @p0 ORDER BY 1 LIMIT 200", so at most 200 sorted options are produced.
			string cSQL = "SELECT DISTINCT " + StreamContext.QuoteName(ACTIVE_FIELD) + " AS VALUE FROM " + StreamContext.QuoteName(cTable) + (cWhere.Count > 0 ? " WHERE " + String.Join(" AND ", cWhere) : "") + " ORDER BY 1 LIMIT 200";
			objTextWriter.Write("<datalist id=\"" + AComponent.Html(cId) + "\">");
			foreach (VContexts objRow in Trans.Query(cSQL, oValues.ToArray())) {
				objTextWriter.Write("<option value=\"" + AComponent.Html(objRow["VALUE"]) + "\">");
			}
			objTextWriter.Write("</datalist>");
		}
	}

	/// <summary>A screen's form: its controls in Index order, the AuthObject captions and the field dependencies.</summary>
	public class XForm {
		/// <summary>
		/// Kept in the order added; Render sorts a copy by Index.
		/// </summary>
		internal List<AComponent> Controls = new List<AComponent>();
		internal List<WebCaption> Captions = new List<WebCaption>();
		internal List<VContexts> Depends = new List<VContexts>();
		public string UID_CODE { get; set; }
		public string DbName { get; set; }
		public void AddObject(AComponent objAComponent) {
			Controls.Add(objAComponent);
		}
		public void AuthObject(WebCaption objWebCaption) {
			Captions.Add(objWebCaption);
		}
		public void AddXDepend(List<VContexts> objDepends) {
			Depends.AddRange(objDepends);
		}
		/// <summary>
		/// A table: NEW_LINE starts a row, NEW_CELL a caption cell and an input cell (COLSPAN wide);
		/// a control with neither joins the cell before it. Compulsory captions carry a '*'.
		/// </summary>
		internal void Render(HtmlTextWriter objTextWriter, StreamContext Trans, string cVIEW_STATUS_CODE) {
			// Sorting a copy leaves Controls in the order added, which is what Window.OnInit and
			// DependsOf walk. List.Sort is not stable, so controls with equal Index may swap.
			List<AComponent> objControls = new List<AComponent>(Controls);
			objControls.Sort((a, b) => a.Index.CompareTo(b.Index));
			objTextWriter.Write("<table class=\"XForm\">");
			bool bRow = false;
			bool bCell = false;
			foreach (AComponent objControl in objControls) {
				// A HIDDEN control is written where it falls, without opening or closing a row or
				// cell.
				if (objControl.STATUS_CODE == "HIDDEN") {
					objTextWriter.Write("<input type=\"hidden\" name=\"" + AComponent.Html(objControl.Name) + "\" value=\"" + AComponent.Html(objControl.Text) + "\">");
					continue;
				}
				// The first visible control always opens a row, with or without NEW_LINE. Any open
				// cell and row are closed first.
				if (objControl.NEW_LINE || !bRow) {
					objTextWriter.Write((bCell ? "</td>" : "") + (bRow ? "</tr>" : "") + "<tr>");
					bRow = true;
					bCell = false;
				}
				// A new row clears bCell, so its first control always gets a caption cell. With
				// A(NEW_LINE), B(none), C(NEW_CELL), the row is: A's caption, a cell holding A and
				// B, then C's caption and C. B's caption is not shown.
				if (objControl.NEW_CELL || !bCell) {
					objTextWriter.Write((bCell ? "</td>" : "") + "<th>" + HttpUtility.HtmlEncode(objControl.Caption) + (objControl.Compulsory ? " *" : "") + "</th><td colspan=\"" + objControl.COLSPAN + "\">");
					bCell = true;
				}
				WebTextBox objTextBox = objControl as WebTextBox;
				// A read-only text box gets no pick list. The datalist id and the list attribute
				// both use Name + "_List", so they must stay equal.
				if (objTextBox != null && objTextBox.Browser != null && objControl.Editable(cVIEW_STATUS_CODE)) {
					objTextBox.Browser.Render(objTextWriter, Trans, objControl.Name + "_List", DependsOf(objControl.Name));
					objControl.RenderInput(objTextWriter, cVIEW_STATUS_CODE, " list=\"" + AComponent.Html(objControl.Name + "_List") + "\"");
				}
				else {
					objControl.RenderInput(objTextWriter, cVIEW_STATUS_CODE, "");
				}
			}
			// Closes whatever is still open. With no visible controls, the table is empty.
			objTextWriter.Write((bCell ? "</td>" : "") + (bRow ? "</tr>" : "") + "</table>");
			if (Captions.Count > 0) {
				objTextWriter.Write("<table class=\"AuthObject\"><tr>");
				foreach (WebCaption objCaption in Captions) {
					// A NEW_LINE caption closes the current row before its own cells. The td id is
					// the caption's Name.
					objTextWriter.Write((objCaption.NEW_LINE ? "</tr><tr>" : "") + "<th>" + HttpUtility.HtmlEncode(objCaption.Caption) + "</th><td id=\"" + AComponent.Html(objCaption.Name) + "\">" + HttpUtility.HtmlEncode(objCaption.Text) + "</td>");
				}
				objTextWriter.Write("</tr></table>");
			}
		}
		/// <summary>(column, value) pairs that narrow a field's pick list: the values of the fields it depends on.</summary>
		private List<string[]> DependsOf(string cName) {
			// For each dependency row naming this field, pairs DEPEND_COLUMN with the current Text
			// of the control named DEPEND_FIELD, which holds the posted value after Window.OnInit.
			// Rows whose DEPEND_FIELD matches no control are skipped.
			List<string[]> cDepends = new List<string[]>();
			foreach (VContexts objDepend in Depends) {
				AComponent objField = Controls.Find(o => o.Name == objDepend["DEPEND_FIELD"]);
				if (objDepend["FIELD_NAME"] == cName && objField != null) {
					cDepends.Add(new string[] { objDepend["DEPEND_COLUMN"], objField.Text });
				}
			}
			return cDepends;
		}
	}

	/// <summary>Holds what the view sets of the screen's options.</summary>
	public class XOption {
		public string UID_CODE { get; set; }
		public StreamContext Trans { get; set; }
	}

	/// <summary>
	/// The screen's field dependencies (ZZXDEPEND): FIELD_NAME's pick list shows only the values
	/// whose DEPEND_COLUMN equals the value of the field DEPEND_FIELD.
	/// </summary>
	public class XDepend {
		public string UID_CODE { get; set; }
		public StreamContext Trans { get; set; }
		public List<VContexts> Depends { get; private set; }
		public void Process() {
			// Depends stays null until this runs.
			Depends = Trans.Query("SELECT * FROM ZZXDEPEND WHERE UID_CODE = @p0", UID_CODE);
		}
	}

	/// <summary>A set of toolbar buttons (rows of ZZBUTTON).</summary>
	public class WebBTNS {
		/// <summary>
		/// Window.Render reads each row by VIEW_STATUS, BTN_CODE, CAPTION, EVENT_ARGS and
		/// EVENT_STATUS.
		/// </summary>
		internal List<VContexts> Buttons = new List<VContexts>();
	}

	/// <summary>The toolbar: the button sets in BTNS_CODE that fit the entity's DATA_STATUS_CODE.</summary>
	public class dbToolbar {
		public string BTNS_CODE { get; set; }
		public string UID_CODE { get; set; }
		public string DATA_STATUS_CODE { get; set; }
		public StreamContext Trans { get; set; }
		public WebBTNS XWebBTNS { get; private set; }
		public void Process() {
			ZZBTNS objZZBTNS = new ZZBTNS();
			objZZBTNS.BTNS_CODE = BTNS_CODE;
			objZZBTNS.UID_CODE = UID_CODE;
			objZZBTNS.DATA_STATUS_CODE = DATA_STATUS_CODE;
			objZZBTNS.Trans = Trans;
			objZZBTNS.Process();
			// If ZZBTNS yields no set, an empty one keeps Window.Render's button loop working.
			XWebBTNS = objZZBTNS.BTNS ?? new WebBTNS();
		}
	}

	/// <summary>The quick lookup's column choice.</summary>
	public class WebOption {
		/// <summary>
		/// Holds (value, caption) pairs. When Text is "", Window.Render selects the first pair's
		/// value.
		/// </summary>
		internal List<string[]> Options = new List<string[]>();
		public string Name { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string Text { get; set; } = "";
		public void Add(string cValue, string cCaption) {
			Options.Add(new string[] { cValue, cCaption });
		}
	}

	/// <summary>The quick lookup's text, posted as Txt_Quick_Value, beside its column choice.</summary>
	public class WebLookup {
		public string Text { get; set; } = "";
		public string UGET_CODE { get; set; }
		public StreamContext Trans { get; set; }
		public string DbName { get; set; }
		public WebOption XWebOption { get; set; }
	}

	/// <summary>
	/// The list: the rows of a stored query under the where clauses added, PageSize rows a page
	/// (VIEW_STATUS PAGE, posted as Name_PAGE); the row whose key data equals Pointer_Value is marked
	/// and a click on a row posts RETRIEVE;PICKUP with that row's key data.
	/// </summary>
	public class WebCellsPanel {
		/// <summary>
		/// Pairs of "table.column" and a value, added to the query as "=" terms.
		/// </summary>
		private List<string[]> _Simple = new List<string[]>();
		private List<string[]> _X = new List<string[]>();
		private List<AttributeMapping> _Columns = new List<AttributeMapping>();
		/// <summary>
		/// _Rows and _Keys run in parallel: _Keys[i] is the key data of _Rows[i].
		/// </summary>
		private List<object[]> _Rows = new List<object[]>();
		private List<string> _Keys = new List<string>();
		/// <summary>
		/// Set by Window.AddWxfPanel; Process uses it to find the logon id.
		/// </summary>
		internal string ZZLiveBlock = "";
		public VContexts VIEW_STATUS { get; set; } = new VContexts();
		public string ZZMUKI_EDITION { get; set; }
		public string Name { get; set; } = "";
		public string UID_CODE { get; set; }
		public string STATUS_CODE { get; set; }
		public string DbName { get; set; }
		public string USQL_CODE { get; set; } = "";
		public bool IsRender { get; set; }
		public int PageSize { get; set; }
		public bool WxfLook_Up { get; set; }
		public StreamContext Trans { get; set; }
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; }
		public string ZZEventArgs { get; set; }
		public string Pointer_Value { get; set; } = "";
		public void OnInit(HttpContext objHttpContext) {
			// Overrides VIEW_STATUS PAGE only when Name_PAGE was posted.
			string cPage = objHttpContext.Request.Form[Name + "_PAGE"] ?? objHttpContext.Request.QueryString[Name + "_PAGE"];
			if (cPage != null) {
				VIEW_STATUS["PAGE"] = cPage;
			}
		}
		public void AddSimpleWhereClause(string cTable, string cColumn, string cValue) {
			_Simple.Add(new string[] { cTable + "." + cColumn, cValue });
		}
		public void AddXWhereClause(string cMarker, string cColumns, string cValue) {
			_X.Add(new string[] { cMarker, cColumns, cValue });
		}
		/// <summary>Reads the page, for a user with the ACCESS right on UID_CODE and within the user's data rights.</summary>
		public void Process() {
			XLiveManagement objXLiveManagement = XLiveManagement.getInstance();
			objXLiveManagement.DbName = DbName;
			string cLOGON_ID = objXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
			ZZDocsPermission objDocsPermission = new ZZDocsPermission();
			objDocsPermission.Trans = Trans;
			// Page numbers below 1 become 1 and are written back, so Render shows the clamped
			// page.
			int iPage = Math.Max(VIEW_STATUS.getInteger("PAGE"), 1);
			VIEW_STATUS["PAGE"] = iPage.ToString();
			ZZSQLStatement objZZSQLStatement = new ZZSQLStatement();
			objZZSQLStatement.Trans = Trans;
			objZZSQLStatement.UID_CODE = UID_CODE;
			// One row more than a page is fetched, only to learn whether a next page exists. Page
			// 3 with PageSize 20 gives Offset 40 and up to 21 rows.
			objZZSQLStatement.Restrict = PageSize + 1;
			objZZSQLStatement.Process(USQL_CODE);
			ZZQLite objQLite = objZZSQLStatement.oZZQLite;
			objQLite.Offset = (iPage - 1) * PageSize;
			// Columns are set before the access check, so a user without ACCESS still gets the
			// header row but no rows.
			_Columns = objQLite.AttributeMappings;
			if (!objDocsPermission.AccessRight(UID_CODE, cLOGON_ID, "ACCESS")) {
				return;
			}
			foreach (string[] cSimple in _Simple) {
				objQLite.AddTerm(cSimple[0], "=", cSimple[1]);
			}
			foreach (string[] cX in _X) {
				objQLite.AddXWhereClause(cX[0], cX[1], cX[2]);
			}
			ZZDataPermission objDataPermission = new ZZDataPermission();
			objDataPermission.Trans = Trans;
			objDataPermission.ZZLOGON_ID = cLOGON_ID;
			// Data rights are taken from the first column's table, so the query needs at least one
			// column.
			objDataPermission.TABLE_NAME = _Columns[0].TableName;
			objDataPermission.DataAccessRight();
			foreach (string[] cTerm in objDataPermission.Terms()) {
				objQLite.AddTerm(cTerm[0], cTerm[1], cTerm[2]);
			}
			// Make runs after every term is added, so that SQLStatement includes them.
			objQLite.Make();
			ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
			objZZCOLUMN.Trans = Trans;
			QueryRows Query = new QueryRows(Trans);
			Query.CommandText = objQLite.SQLStatement;
			Query.Open();
			while (!Query.EOF) {
				object[] oRow = new object[_Columns.Count];
				string cKey = "";
				for (int i = 0; i < _Columns.Count; i++) {
					oRow[i] = Query[i];
					// getDefault runs for each column of each row; PK_COLUMN_BIT marks key
					// columns.
					objZZCOLUMN.getDefault(_Columns[i].TableName, _Columns[i].ColumnName);
					if (objZZCOLUMN.PK_COLUMN_BIT) {
						// Each key column becomes Base64("COLUMN=value"), joined by '|'; for
						// example, ID=7 gives Base64 of "ID=7". Base64 output has no '|', so
						// Spliter with Separator '|', DecodeBase64 and Separatorb '=' splits it
						// back. A row with no key column gets "", which equals the default
						// Pointer_Value.
						cKey += (cKey != "" ? "|" : "") + ZZGeneral.Base64Encoder(_Columns[i].ColumnName + "=" + oRow[i]);
					}
				}
				_Rows.Add(oRow);
				_Keys.Add(cKey);
				Query.MoveNext();
			}
			Query.Close();
		}
		internal void Render(HtmlTextWriter objTextWriter) {
			// Row clicks and paging buttons appear only in VIEW. The hidden Name_PAGE field is
			// what ZZPage sets and OnInit reads next time.
			int iPage = VIEW_STATUS.getInteger("PAGE");
			bool bPaging = VIEW_STATUS_CODE == "VIEW";
			objTextWriter.Write("<input type=\"hidden\" name=\"" + AComponent.Html(Name + "_PAGE") + "\" value=\"" + iPage + "\">");
			objTextWriter.Write("<table class=\"WebCellsPanel\" id=\"" + AComponent.Html(Name) + "\"><tr><th></th>");
			foreach (AttributeMapping objColumn in _Columns) {
				objTextWriter.Write("<th>" + HttpUtility.HtmlEncode(objColumn.Name) + "</th>");
			}
			objTextWriter.Write("</tr>");
			// Stops at PageSize, so the extra row fetched by Process is never shown.
			for (int r = 0; r < _Rows.Count && r < PageSize; r++) {
				bool bMark = _Keys[r] == Pointer_Value;
				// A click puts the row's key into ZZEventOpts through ZZPost.
				objTextWriter.Write("<tr" + (bMark ? " class=\"ZZPointer\"" : "") + (bPaging ? " onclick=\"ZZPost('RETRIEVE;PICKUP','VIEW','" + AComponent.Html(_Keys[r]) + "')\"" : "") + "><td>" + (bMark ? "&gt;" : "") + "</td>");
				foreach (object oValue in _Rows[r]) {
					objTextWriter.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(oValue)) + "</td>");
				}
				objTextWriter.Write("</tr>");
			}
			objTextWriter.Write("</table>");
			if (bPaging && iPage > 1) {
				objTextWriter.Write("<input type=\"button\" value=\"&lt;&lt;\" onclick=\"ZZPage('" + AComponent.Html(Name) + "'," + (iPage - 1) + ")\">");
			}
			// A next button appears only when the extra row came back.
			if (bPaging && _Rows.Count > PageSize) {
				objTextWriter.Write("<input type=\"button\" value=\"&gt;&gt;\" onclick=\"ZZPage('" + AComponent.Html(Name) + "'," + (iPage + 1) + ")\">");
			}
		}
	}

	/// <summary>
	/// The page: Render writes the form with the status data and the panels as hidden fields, the
	/// toolbar buttons that fit the view status, the quick lookup, the exceptions of the event, the
	/// form's controls and captions, and the list.
	/// </summary>
	public class Window {
		/// <summary>
		/// ZZPost(a,s,o) fills the three event fields and submits the first form. When switching
		/// into ADDNEW from another status, it first clears every element whose data-status list
		/// contains ADDNEW. RefreshData posts DEFAULT only if the named element changed from its
		/// default value. ZZPage sets Name_PAGE and posts RETRIEVE; in VIEW.
		/// </summary>
		private const string _Script = "function ZZPost(a,s,o){var f=document.forms[0];"
			+ "if(s=='ADDNEW'&&f.ZZVIEW_STATUS_CODE.value!='ADDNEW'){for(var i=0;i<f.elements.length;i++){var e=f.elements[i];"
			+ "var c=e.getAttribute('data-status');if(c&&c.split(',').indexOf('ADDNEW')>=0){e.value='';}}}"
			+ "f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;f.ZZEventOpts.value=o;f.submit();}\n"
			+ "function RefreshData(u,m,n){var f=document.forms[0],e=f.elements[n];if(e.value!=e.defaultValue){ZZPost('DEFAULT',f.ZZVIEW_STATUS_CODE.value,'');}}\n"
			+ "function ZZPage(n,p){var f=document.forms[0];f.elements[n+'_PAGE'].value=p;ZZPost('RETRIEVE;','VIEW','');}\n";
		/// <summary>
		/// These defaults let Render run when AddPanels, AddToolBar or WindowsStatus are never
		/// called. The lookup, form and list are null-checked instead.
		/// </summary>
		private WebPanels _Panels = new WebPanels();
		private WebLookup _WebLookup;
		private XForm _XForm;
		private WebCellsPanel _WebCellsPanel;
		private WebBTNS _WebBTNS = new WebBTNS();
		private XStatus _Status = new XStatus();
		private List<LogisticException> _Exceptions = new List<LogisticException>();
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";
		public string LOGON_LANG { get; set; }
		public string DbName { get; set; }
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; }
		public string UID_CODE { get; set; } = "";
		public string Template { get; set; }
		public XStatus WindowsStatus {
			set { _Status = value; }
		}
		public List<LogisticException> Exceptions {
			set { _Exceptions = value; }
		}
		public void AddPanels(WebPanels objWebPanels) {
			_Panels = objWebPanels;
		}
		public void AddLookUp(WebLookup objWebLookup) {
			_WebLookup = objWebLookup;
		}
		public void AddWebForm(XForm objXForm) {
			_XForm = objXForm;
		}
		/// <summary>
		/// Copies ZZLiveBlock at call time, so set the window's ZZLiveBlock before adding the
		/// panel.
		/// </summary>
		public void AddWxfPanel(WebCellsPanel objWebCellsPanel) {
			_WebCellsPanel = objWebCellsPanel;
			_WebCellsPanel.ZZLiveBlock = ZZLiveBlock;
		}
		public void AddToolBar(WebBTNS objWebBTNS) {
			_WebBTNS = objWebBTNS;
		}
		/// <summary>Loads each control's posted value by its Name, and the quick lookup's.</summary>
		public void OnInit(HttpContext objHttpContext) {
			NameValueCollection oForm = objHttpContext.Request.Form;
			NameValueCollection oQuery = objHttpContext.Request.QueryString;
			if (_XForm != null) {
				foreach (AComponent objControl in _XForm.Controls) {
					objControl.Text = oForm[objControl.Name] ?? oQuery[objControl.Name] ?? objControl.Text;
				}
			}
			if (_WebLookup != null) {
				_WebLookup.Text = oForm["Txt_Quick_Value"] ?? oQuery["Txt_Quick_Value"] ?? _WebLookup.Text;
				// Requires the lookup's XWebOption to be set.
				_WebLookup.XWebOption.Text = oForm[_WebLookup.XWebOption.Name] ?? oQuery[_WebLookup.XWebOption.Name] ?? _WebLookup.XWebOption.Text;
			}
		}
		public void Render(HtmlTextWriter objTextWriter) {
			// Set before the status fields are written, so the next request reads YES.
			_Status["IsPostBack"] = "YES";
			objTextWriter.Write("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(UID_CODE) + "</title><script>\n" + _Script + "</script></head><body>\n");
			objTextWriter.Write("<form method=\"post\">\n");
			// The script needs the event fields and ZZVIEW_STATUS_CODE as form elements. They are
			// present once XStatus.OnInit has filled every name.
			foreach (KeyValuePair<string, string> oPair in _Status.Values) {
				objTextWriter.Write("<input type=\"hidden\" name=\"" + AComponent.Html(oPair.Key) + "\" value=\"" + AComponent.Html(oPair.Value) + "\">\n");
			}
			foreach (KeyValuePair<string, string> oPair in _Panels.Entries) {
				objTextWriter.Write("<input type=\"hidden\" name=\"ZZPNL." + AComponent.Html(oPair.Key) + "\" value=\"" + AComponent.Html(oPair.Value) + "\">\n");
			}
			objTextWriter.Write("<div class=\"ZZToolbar\">");
			foreach (VContexts objButton in _WebBTNS.Buttons) {
				// Shown when the button's comma-separated VIEW_STATUS list contains the window's
				// status exactly.
				if (Array.IndexOf(objButton["VIEW_STATUS"].Split(','), VIEW_STATUS_CODE) >= 0) {
					objTextWriter.Write("<input type=\"button\" name=\"BTN_" + AComponent.Html(objButton["BTN_CODE"]) + "\" value=\"" + AComponent.Html(objButton["CAPTION"]) + "\" onclick=\"ZZPost('" + AComponent.Html(objButton["EVENT_ARGS"]) + "','" + AComponent.Html(objButton["EVENT_STATUS"]) + "','')\">");
				}
			}
			objTextWriter.Write("</div>\n");
			if (_WebLookup != null) {
				WebOption objWebOption = _WebLookup.XWebOption;
				// Uses the posted or preset Text, else the first option's value, else "". With
				// options A and B and no Text, A is selected.
				string cSelected = objWebOption.Text != "" || objWebOption.Options.Count == 0 ? objWebOption.Text : objWebOption.Options[0][0];
				objTextWriter.Write("<div class=\"WebLookup\"><input type=\"text\" name=\"Txt_Quick_Value\" value=\"" + AComponent.Html(_WebLookup.Text) + "\">");
				if (objWebOption.STATUS_CODE == "HIDDEN") {
					objTextWriter.Write("<input type=\"hidden\" name=\"" + AComponent.Html(objWebOption.Name) + "\" value=\"" + AComponent.Html(cSelected) + "\">");
				}
				else {
					objTextWriter.Write("<select name=\"" + AComponent.Html(objWebOption.Name) + "\">");
					foreach (string[] cOption in objWebOption.Options) {
						objTextWriter.Write("<option value=\"" + AComponent.Html(cOption[0]) + "\"" + (cOption[0] == cSelected ? " selected" : "") + ">" + HttpUtility.HtmlEncode(cOption[1]) + "</option>");
					}
					objTextWriter.Write("</select>");
				}
				// The Lookup button appears only when the window's status equals the option's
				// VIEW_STATUS_CODE.
				if (VIEW_STATUS_CODE == objWebOption.VIEW_STATUS_CODE) {
					objTextWriter.Write("<input type=\"button\" name=\"BTN_LOOKUP\" value=\"Lookup\" onclick=\"ZZPost('RETRIEVE;LOOKUP','VIEW','')\">");
				}
				objTextWriter.Write("</div>\n");
			}
			if (_Exceptions.Count > 0) {
				objTextWriter.Write("<ul class=\"ZZExceptions\">");
				foreach (LogisticException oException in _Exceptions) {
					objTextWriter.Write("<li>" + HttpUtility.HtmlEncode(oException.Name + ": " + oException.Logistic + " " + oException.Refx) + "</li>");
				}
				objTextWriter.Write("</ul>\n");
			}
			if (_XForm != null) {
				_XForm.Render(objTextWriter, Trans, VIEW_STATUS_CODE);
			}
			// The list is written only when IsRender is set; its rows come from an earlier Process
			// call.
			if (_WebCellsPanel != null && _WebCellsPanel.IsRender) {
				_WebCellsPanel.Render(objTextWriter);
			}
			objTextWriter.Write("\n</form></body></html>\n");
		}
	}
}
