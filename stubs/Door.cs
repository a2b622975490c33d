// Stand-in for the Door library that src/main.cs uses: an object that wraps a control, and an
// event that reports any EventHandler event of an object as its own NewEvent.
namespace Door {
	public class Object {
		private object value;
		// main.cs passes false; nothing reads the flag.
		public Object(bool flag) {
		}
		public object Value {
			get { return value; }
		}
		public void FromControl(System.Windows.Forms.Control control) {
			value = control;
		}
	}
	public class Event {
		public event System.EventHandler NewEvent;
		public Event(object target, string eventName) {
			target.GetType().GetEvent(eventName).AddEventHandler(target, new System.EventHandler(Raise));
		}
		// The sender is this Event, which main.cs names in htShemotAzamim.
		private void Raise(object sender, System.EventArgs e) {
			if (NewEvent != null) NewEvent(this, e);
		}
	}
}
