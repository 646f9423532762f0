using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business {
	/// <summary>
	/// A screen's page class. The page calls OnInit(context), Process() and Render(writer);
	/// Process dispatches the posted ZZEventArgs to the On* handlers.
	/// </summary>
	public abstract class BaseAction {
		public StreamContext Trans { get; set; }
		public string DbName { get; set; }
		public string ZZEventArgs { get; set; }
		public string ZZVIEW_STATUS_CODE { get; set; }
		public abstract void OnRetrieve(string cDefined_Code);
		public abstract void OnDefault();
		public abstract void OnUpdate();
		public abstract void OnAddNew();
		public abstract void OnDelete();
		public abstract void OnUserDef(string cAction_Code, string cDefined_Code);
		public abstract void OnInit(HttpContext objHttpContext);
		public abstract void Render(HtmlTextWriter objTextWriter);
		/// <summary>
		/// "" (first load) or RETRIEVE;code: OnRetrieve(code); DEFAULT, ADDNEW, UPDATE, DELETE: their
		/// handlers; USERDEF;action;code: OnUserDef(action, code).
		/// </summary>
		public virtual void Process() {
			string[] cArgs = (ZZEventArgs ?? "").Split(';');
			string cFirst = cArgs.Length > 1 ? cArgs[1] : "";
			switch (cArgs[0]) {
				case "":
				case "RETRIEVE":
					OnRetrieve(cFirst);
					break;
				case "DEFAULT":
					OnDefault();
					break;
				case "ADDNEW":
					OnAddNew();
					break;
				case "UPDATE":
					OnUpdate();
					break;
				case "DELETE":
					OnDelete();
					break;
				case "USERDEF":
					OnUserDef(cFirst, cArgs.Length > 2 ? cArgs[2] : "");
					break;
			}
		}
	}

	public class XEventArgs {
		private VContexts _Data = new VContexts();
		public string UDEF_CODE { get; set; }
		/// <summary>The event's named values; "" for a name never set.</summary>
		public VContexts Data {
			get { return _Data; }
		}
		public string Events { get; set; }
		public string STATUS_CODE { get; set; }
		public string Sender { get; set; }
		/// <summary>How many rows an event asks for; a search gets one more from its stored query.</summary>
		public int Top { get; set; } = 10;
	}

	/// <summary>The base of a screen's business model.</summary>
	public class BLogic {
		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; }
		public string ZZLOGON_ID { get; set; }
	}
}
