// Stand-in for the Regex library that src/main.cs uses: each member hands on to
// System.Text.RegularExpressions.
namespace Regex {
	public class Regex {
		private System.Text.RegularExpressions.Regex regex;
		public Regex(string pattern) {
			regex = new System.Text.RegularExpressions.Regex(pattern);
		}
		public Regex(string pattern, bool ignoreCase, bool multiline) {
			System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.None;
			if (ignoreCase) options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
			if (multiline) options |= System.Text.RegularExpressions.RegexOptions.Multiline;
			regex = new System.Text.RegularExpressions.Regex(pattern, options);
		}
		public System.Text.RegularExpressions.Match Match(string text) {
			return regex.Match(text);
		}
		public string[] Split(string text) {
			return regex.Split(text);
		}
		public string Replace(string text, string replacement) {
			return regex.Replace(text, replacement);
		}
	}
	// Holds the current match in Value.
	public class Match {
		private System.Text.RegularExpressions.Match value;
		public System.Text.RegularExpressions.Match Value {
			get { return value; }
			set { this.value = value; }
		}
		public bool Success {
			get { return value.Success; }
		}
		public string String {
			get { return value.Value; }
		}
		public int Index {
			get { return value.Index; }
		}
		public int Length {
			get { return value.Length; }
		}
		public string GetGroup(int group) {
			return value.Groups[group].Value;
		}
		public int GroupLength(int group) {
			return value.Groups[group].Length;
		}
		public System.Text.RegularExpressions.Match NextMatch() {
			return value.NextMatch();
		}
	}
}
