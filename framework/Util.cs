using System;
using System.Globalization;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util {
	/// <summary>
	/// Splits "a|b|c" on Separator, Base64-decodes each item when DecodeBase64 is on, then splits
	/// each item on its first Separatorb into a name and a value.
	/// </summary>
	public class Spliter {
		private string _Text;
		private VContexts _Items = new VContexts();
		public Spliter(string cText) {
			_Text = cText ?? "";
		}
		public char Separator { get; set; }
		public char Separatorb { get; set; }
		public bool DecodeBase64 { get; set; }
		public void Split() {
			foreach (string cPart in _Text.Split(Separator)) {
				string cItem = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPart)) : cPart;
				int i = cItem.IndexOf(Separatorb);
				if (i >= 0) {
					_Items[cItem.Substring(0, i)] = cItem.Substring(i + 1);
				}
			}
		}
		public string this[string cName] {
			get { return _Items[cName]; }
		}
	}

	public static class ZZGeneral {
		public static string Base64Encoder(string cText) {
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
		}
		/// <summary>A form or query-string field of the current request, "" when absent.</summary>
		public static string XRequest(string cName) {
			if (HttpContext.Current == null) {
				return "";
			}
			return HttpContext.Current.Request.Form[cName] ?? HttpContext.Current.Request.QueryString[cName] ?? "";
		}
		/// <summary>The application setting DbName: the name of the setting that holds the database file.</summary>
		public static string DbName() {
			return StreamContext.Settings["DbName"] ?? "";
		}
	}

	public static class Util {
		public static bool IsNullOrEmpty(string cValue) {
			return String.IsNullOrEmpty(cValue);
		}
		public static bool IsNullOrEmpty(decimal dValue) {
			return dValue == 0;
		}
	}

	/// <summary>Turns values into the text the boxes show and back: 0 and DateTime.MinValue show as "".</summary>
	public class XConvert {
		public string ZZLiveBlock { get; set; }
		public StreamContext Trans { get; set; }
		public string ToString(string cValue) {
			return cValue ?? "";
		}
		public string ToString(int iValue) {
			return iValue == 0 ? "" : iValue.ToString(CultureInfo.InvariantCulture);
		}
		public string ToString(decimal dValue) {
			return dValue == 0 ? "" : dValue.ToString(CultureInfo.InvariantCulture);
		}
		public string ToString(DateTime dtValue) {
			return dtValue == DateTime.MinValue ? "" : dtValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}
		public string ToDateTimeString(DateTime dtValue) {
			return dtValue == DateTime.MinValue ? "" : dtValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}
		public int ToInt(string cValue) {
			int iValue;
			int.TryParse(cValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue);
			return iValue;
		}
		public decimal ToDecimal(string cValue) {
			decimal dValue;
			decimal.TryParse(cValue, NumberStyles.Number, CultureInfo.InvariantCulture, out dValue);
			return dValue;
		}
		public DateTime ToDateTime(string cValue) {
			DateTime dtValue;
			if (!DateTime.TryParse(cValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue)) {
				dtValue = DateTime.MinValue;
			}
			return dtValue;
		}
	}
}
