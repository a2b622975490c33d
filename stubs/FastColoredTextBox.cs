// Stand-in for the FastColoredTextBox control that src/main.cs uses for its three boxes: a
// RichTextBox that marks ranges of its text in colours of their own, and paints the marks itself,
// since Mono's RichTextBox does not paint SelectionBackColor.
namespace FastColoredTextBoxNS {
	public class FastColoredTextBox : System.Windows.Forms.RichTextBox {
		private class Mark {
			public int start;
			public int length;
			public System.Drawing.Color foreColor;
			public System.Drawing.Color backColor;
		}
		private System.Collections.ArrayList marks = new System.Collections.ArrayList();
		private bool updating;
		// Raised whenever the text changes, typed or set.
		public event System.EventHandler B4PPCTextChanged;
		public int LeftIndent;
		public bool ShowLineNumber;
		public float FontSize {
			get { return Font.Size; }
			set { Font = new System.Drawing.Font(Font.FontFamily, value); }
		}
		// New text has no marks.
		protected override void OnTextChanged(System.EventArgs e) {
			marks.Clear();
			base.OnTextChanged(e);
			if (B4PPCTextChanged != null) B4PPCTextChanged(this, e);
		}
		public void MarkRange(int start, int length, System.Drawing.Color foreColor, System.Drawing.Color backColor) {
			Mark mark = new Mark();
			mark.start = start;
			mark.length = length;
			mark.foreColor = foreColor;
			mark.backColor = backColor;
			marks.Add(mark);
			if (!updating) Invalidate();
		}
		public void ClearAllStyles() {
			marks.Clear();
			if (!updating) Invalidate();
		}
		// Between BeginUpdate and EndUpdate the box is not repainted.
		public void BeginUpdate() {
			updating = true;
		}
		public void EndUpdate() {
			updating = false;
			Invalidate();
		}
		public void LoadFromFile(string path) {
			Text = System.IO.File.ReadAllText(path);
		}
		public void SaveToFile(string path, bool append) {
			if (append) System.IO.File.AppendAllText(path, Text);
			else System.IO.File.WriteAllText(path, Text);
		}
		// After the box has painted its text, each marked character is painted over in its mark's
		// colours, later marks over earlier ones.
		protected override void WndProc(ref System.Windows.Forms.Message m) {
			base.WndProc(ref m);
			if (m.Msg != 0x000F || updating || marks.Count == 0) return;
			string text = Text;
			using (System.Drawing.Graphics g = CreateGraphics()) {
				foreach (Mark mark in marks) {
					for (int i = mark.start; i < mark.start + mark.length && i < text.Length; i++) {
						string c = text.Substring(i, 1);
						if (c == "\r" || c == "\n") continue;
						System.Drawing.Point p = GetPositionFromCharIndex(i);
						System.Drawing.Point next = GetPositionFromCharIndex(i + 1);
						int width = next.Y == p.Y && next.X > p.X ? next.X - p.X : System.Windows.Forms.TextRenderer.MeasureText(g, c, Font, System.Drawing.Size.Empty, System.Windows.Forms.TextFormatFlags.NoPadding).Width;
						using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(mark.backColor)) g.FillRectangle(brush, p.X, p.Y, width, Font.Height);
						System.Windows.Forms.TextRenderer.DrawText(g, c, Font, p, mark.foreColor, System.Windows.Forms.TextFormatFlags.NoPadding);
					}
				}
			}
		}
	}
}
