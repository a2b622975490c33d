// Stand-in for the Dbasic runtime's enhanced controls that src/main.cs builds its window from:
// Windows Forms controls with a name, and the event joining that calls the program's subs.
namespace Dbasic.EnhancedControls {
	public class CEnhancedObject {
		private Dbasic.b4p b4p;
		// Every object that main.cs makes, mapped to its full name.
		public System.Collections.Hashtable htShemotAzamim = new System.Collections.Hashtable();
		public CEnhancedObject(Dbasic.b4p b4p) {
			this.b4p = b4p;
		}
		public object GetControlStringOrRef(string module, string name) {
			return b4p.htControls["__" + module + "_" + name.ToLower(Dbasic.b4p.cul)];
		}
		// The sub that handles an event is named <name>_<event>; the form's Closing is its close.
		private string SubName(string name, string eventName) {
			return name + "_" + (eventName == "Closing" ? "close" : eventName.ToLower(Dbasic.b4p.cul));
		}
		// Joins each event of the control that has a sub.
		public void AddEvents(object control, string name) {
			foreach (System.Reflection.EventInfo info in control.GetType().GetEvents()) {
				string subName = SubName(name, info.Name);
				if (b4p.htSubs.Contains(subName)) AddRunTimeEvent(control, name, info.Name, subName);
			}
		}
		public void AddRunTimeEvent(object control, string name, string eventName, string subName) {
			System.Reflection.EventInfo info = control.GetType().GetEvent(eventName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
			SubCaller caller = new SubCaller();
			caller.b4p = b4p;
			caller.subName = subName;
			info.AddEventHandler(control, System.Delegate.CreateDelegate(info.EventHandlerType, caller, typeof(SubCaller).GetMethod("Call")));
		}
		// The handler of the libraries' events: calls the sub of the sender's event.
		public void MetapelEruim(object sender, System.EventArgs e) {
			string name = (string)htShemotAzamim[sender];
			foreach (System.Reflection.EventInfo info in sender.GetType().GetEvents()) {
				string subName = SubName(name, info.Name);
				if (b4p.htSubs.Contains(subName)) {
					((Dbasic.b4p.del0)b4p.htSubs[subName])();
					return;
				}
			}
		}
		private class SubCaller {
			public Dbasic.b4p b4p;
			public string subName;
			public void Call(object sender, System.EventArgs e) {
				((Dbasic.b4p.del0)b4p.htSubs[subName])();
			}
		}
	}
	public class CEnhancedForm : System.Windows.Forms.Form {
		private Dbasic.b4p b4p;
		public string name;
		// Draws on the form's background image.
		public System.Drawing.Graphics graphics;
		public CEnhancedForm(Dbasic.b4p b4p) {
			this.b4p = b4p;
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
			BackgroundImage = new System.Drawing.Bitmap(Width, Height);
			graphics = System.Drawing.Graphics.FromImage(BackgroundImage);
		}
		public void AddEvents() {
			b4p.CEnhancedObject.AddEvents(this, name);
		}
		// The first form shown is the main form, which b4p's constructor runs.
		public void show() {
			if (b4p.shownForm == null) {
				b4p.mainForm = this;
				b4p.shownForm = this;
			}
			else Show();
		}
	}
	public class CEnhancedPanel : System.Windows.Forms.Panel {
		private Dbasic.b4p b4p;
		public string name;
		public CEnhancedPanel(Dbasic.b4p b4p) {
			this.b4p = b4p;
		}
		public void AddEvents() {
			b4p.CEnhancedObject.AddEvents(this, name);
		}
	}
	public class CEnhancedLabel : System.Windows.Forms.Label {
		public string name;
		public CEnhancedLabel(Dbasic.b4p b4p) {
		}
		public bool MyEnabled {
			get { return Enabled; }
			set { Enabled = value; }
		}
		public bool Transparent {
			get { return BackColor == System.Drawing.Color.Transparent; }
			set { if (value) BackColor = System.Drawing.Color.Transparent; }
		}
	}
	public class CEnhancedTextBox : System.Windows.Forms.TextBox {
		private Dbasic.b4p b4p;
		public string name;
		public CEnhancedTextBox(Dbasic.b4p b4p) {
			this.b4p = b4p;
		}
		public bool multiline {
			get { return Multiline; }
			set { Multiline = value; }
		}
		public void AddEvents() {
			b4p.CEnhancedObject.AddEvents(this, name);
		}
	}
	public class CEnhancedMenu : System.Windows.Forms.MenuItem {
		private Dbasic.b4p b4p;
		public string name;
		public CEnhancedMenu(Dbasic.b4p b4p) {
			this.b4p = b4p;
		}
		public void AddEvents() {
			b4p.CEnhancedObject.AddEvents(this, name);
		}
		// Under a form the item goes into the form's main menu, under a menu into that menu.
		public void AddToObject(string parentName) {
			object parent = b4p.htControls[parentName];
			if (parent is System.Windows.Forms.Form) {
				System.Windows.Forms.Form form = (System.Windows.Forms.Form)parent;
				if (form.Menu == null) form.Menu = new System.Windows.Forms.MainMenu();
				form.Menu.MenuItems.Add(this);
			}
			else ((System.Windows.Forms.Menu)parent).MenuItems.Add(this);
		}
	}
}
