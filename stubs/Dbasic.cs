// Stand-in for the Dbasic runtime that src/main.cs was compiled against: the helper classes that
// class b4p uses (Other, the stream wrappers, the control table), with only the members it calls.
namespace Dbasic {
	public interface IStream {
		void Close();
	}
	public interface IEnhancedControl {
		void AddRunTimeEvent(string eventName, string subName);
	}
	public class CStreamReader : System.IO.StreamReader, IStream {
		public CStreamReader(string path, System.Text.Encoding encoding) : base(path, encoding) {
		}
	}
	public class CStreamWriter : System.IO.StreamWriter, IStream {
		public CStreamWriter(string path, bool append, System.Text.Encoding encoding) : base(path, append, encoding) {
		}
	}
	// The table of every control and object, keyed by its full lower-case name.
	public class CHtControls : System.Collections.Hashtable {
	}
	public class CCompareNumbers {
	}
	public class Other {
		private Dbasic.b4p b4p;
		public Other(Dbasic.b4p b4p) {
			this.b4p = b4p;
		}
		// Opens a document with the desktop's opener, or starts a program; a relative path is taken
		// from the program's folder. Mono's own shell execute finds no opener for a document, so on
		// Unix a document goes to xdg-open.
		public void Shell(string file, string args) {
			file = System.IO.Path.Combine(b4p.b4pdir, file);
			if (args == "" && System.Environment.OSVersion.Platform == System.PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open", "\"" + file + "\"");
			else System.Diagnostics.Process.Start(file, args);
		}
		public string SubString(string text, int start, int length) {
			return text.Substring(start, length);
		}
		// "alS" in module "main" gives "_main_alS"; the caller adds one more "_" before it.
		public static string FixRuntimeControlName(string name, string module) {
			return "_" + module + "_" + name;
		}
	}
}
