using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02811B.Tests {
	/// <summary>A fresh SQLite file from db/schema.sql for each test, and the ways the program calls the screen.</summary>
	static class TestDb {
		static readonly string File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.db");

		/// <summary>A user who holds every right on UID02811B, signed in as live block LB1.</summary>
		public const string Signed = "INSERT INTO ZZLIVEBLOCK VALUES ('LB1', 'U1', 'en');"
			+ "INSERT INTO ZZDOCRIGHT VALUES ('UID02811B','U1','ACCESS'),('UID02811B','U1','ADDNEW'),('UID02811B','U1','UPDATE'),('UID02811B','U1','DELETE'),('UID02811B','U1','SECURITY_CODE');";
		/// <summary>A header H1 with a work order, its item, unit, location, colour and size.</summary>
		public const string Masters = "INSERT INTO FGNHDTM VALUES ('H1','C1','R-H1','T1','2026-01-02','W1');"
			+ "INSERT INTO WORHDTM VALUES ('WO1', 5, 7, 'CTR1', 'I1');"
			+ "INSERT INTO PARTBLM VALUES ('I1', 'Item one', 'Spec one', 'PCS');"
			+ "INSERT INTO UOMTBLM VALUES ('PCS'); INSERT INTO WHLOCTM VALUES ('W1', 'L1');"
			+ "INSERT INTO COLORTM VALUES ('RED'); INSERT INTO SIZECDM VALUES ('XL');";

		static readonly List<StreamContext> Opened = new List<StreamContext>();

		/// <summary>The first request of the screen for header H1, by the user of LB1.</summary>
		public const string Open = "ZZLiveBlock=LB1&ZZPNL.UID02811A.XFG_NO=H1";

		/// <summary>
		/// Empties the file and makes it anew (the file itself stays: a connection the collector
		/// closes late would take a new file's -wal with it).
		/// </summary>
		public static void Fresh(string cSQL) {
			Opened.ForEach(o => o.Close());
			Opened.Clear();
			Execute("PRAGMA writable_schema = 1; DELETE FROM sqlite_master; PRAGMA writable_schema = 0; VACUUM;");
			Execute(System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")) + cSQL);
		}
		public static void Execute(string cSQL) {
			using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + File + ";Journal Mode=WAL")) {
				oConnection.Open();
				using (SqliteCommand oCommand = new SqliteCommand(cSQL, oConnection)) {
					oCommand.ExecuteNonQuery();
				}
			}
		}
		public static string Scalar(string cSQL) {
			using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + File + ";Journal Mode=WAL")) {
				oConnection.Open();
				using (SqliteCommand oCommand = new SqliteCommand(cSQL, oConnection)) {
					return Convert.ToString(oCommand.ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture);
				}
			}
		}
		/// <summary>Lines of header H1: FG_DT H10001, H10002, ... with SERIAL_NO 1, 2, ...</summary>
		public static string Lines(int iCount) {
			string cSQL = "";
			for (int i = 1; i <= iCount; i++) {
				cSQL += "INSERT INTO FGNDTLM (FG_DT, FG_NO, SERIAL_NO, TRANS_WO_NO, ITEM_NO, TRANS_QTY, REFX_NO, TRANS_RMK) VALUES ('H1000" + i + "', 'H1', " + i + ", 'WO1', 'I1', " + i + ", 'R" + i + "', 'rmk" + i + "');";
			}
			return cSQL;
		}
		/// <summary>The model as the page joins it: a writeable context, the live block and logon, then Initialize.</summary>
		public static UID02811BM Model(string cLOGON_ID) {
			UID02811BM objModel = new UID02811BM();
			objModel.Trans = new StreamContext("TEST");
			Opened.Add(objModel.Trans);
			objModel.Trans.Writeable = true;
			objModel.ZZLiveBlock = "LB1";
			objModel.ZZLOGON_ID = cLOGON_ID;
			objModel.Initialize();
			return objModel;
		}
		/// <summary>One request of the page, its fields posted as the form would post them; the rendered HTML.</summary>
		public static string Page(string cFields) {
			// Once System.Web makes a request, the settings are read as a web application's; the
			// framework holds the ones it read before.
			ZZGeneral.DbName();
			HttpContext objHttpContext = new HttpContext(new HttpRequest("UID02811B.aspx", "http://localhost/UID02811B.aspx", cFields), new HttpResponse(TextWriter.Null));
			HttpContext.Current = objHttpContext;
			UID02811BUI objPage = new UID02811BUI();
			objPage.OnInit(objHttpContext);
			objPage.Process();
			StringWriter oWriter = new StringWriter();
			objPage.Render(new HtmlTextWriter(oWriter));
			HttpContext.Current = null;
			return oWriter.ToString();
		}
		/// <summary>The fields a browser posts from a rendered page (buttons aside).</summary>
		public static NameValueCollection Form(string cHtml) {
			NameValueCollection oFields = new NameValueCollection();
			foreach (Match oMatch in Regex.Matches(cHtml, "<input [^>]*>")) {
				string cType = Attribute(oMatch.Value, "type");
				if (cType != "button" && (cType != "checkbox" || oMatch.Value.Contains(" checked"))) {
					oFields[Attribute(oMatch.Value, "name")] = Attribute(oMatch.Value, "value");
				}
			}
			foreach (Match oMatch in Regex.Matches(cHtml, "<textarea [^>]*>([^<]*)</textarea>")) {
				oFields[Attribute(oMatch.Value, "name")] = HttpUtility.HtmlDecode(oMatch.Groups[1].Value);
			}
			foreach (Match oMatch in Regex.Matches(cHtml, "<select name=\"([^\"]*)\">(.*?)</select>")) {
				Match oSelected = Regex.Match(oMatch.Groups[2].Value, "<option value=\"([^\"]*)\" selected");
				oFields[oMatch.Groups[1].Value] = HttpUtility.HtmlDecode(oSelected.Groups[1].Value);
			}
			return oFields;
		}
		public static string Value(string cHtml, string cName) {
			return Form(cHtml)[cName];
		}
		/// <summary>A button's post: the page's fields with the event, the status it leads to and any changes.</summary>
		public static string Click(string cHtml, string cEventArgs, string cEventStatus, params string[] cChanges) {
			NameValueCollection oFields = Form(cHtml);
			oFields["ZZEventArgs"] = cEventArgs;
			oFields["ZZEventStatus"] = cEventStatus;
			for (int i = 0; i < cChanges.Length; i += 2) {
				oFields[cChanges[i]] = cChanges[i + 1];
			}
			string cQuery = "";
			foreach (string cName in oFields.AllKeys) {
				cQuery += "&" + HttpUtility.UrlEncode(cName) + "=" + HttpUtility.UrlEncode(oFields[cName]);
			}
			return Page(cQuery.Substring(1));
		}
		public static string Attribute(string cTag, string cName) {
			Match oMatch = Regex.Match(cTag, " " + cName + "=\"([^\"]*)\"");
			return oMatch.Success ? HttpUtility.HtmlDecode(oMatch.Groups[1].Value) : null;
		}
	}
}
