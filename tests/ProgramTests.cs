/*
 * Drives the program's real windows end to end: each test builds b4p on a fresh STA thread, waits
 * for its message loop to go idle, then sets text boxes and clicks menu items found in htControls
 * and checks the result box, on-screen colours or written files. A WinForms timer answers each
 * dialog the program opens from a shared queue of actions. RunAgain rethrows the first failure on
 * the test thread after the window has closed. Parallel runs are turned off because the queue, the
 * settings file and PATH are shared by every test.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
namespace Dbasic.Tests {
	// Each test starts the program as Main does and works it through what b4p holds in public.
	public class ProgramTests {
		/// <summary>
		/// The folder of the assembly holding b4p; the settings file and RegExp_intro.txt are
		/// looked for there.
		/// </summary>
		static string Folder = System.IO.Path.GetDirectoryName(new System.Uri(typeof(Dbasic.b4p).Assembly.CodeBase).LocalPath);
		static string SettingsFile = System.IO.Path.Combine(Folder, "Settings.dat");
		/// <summary>
		/// Colours are kept as ARGB ints so they compare directly with the pixel ColorAt reads;
		/// White is the unmarked background, and matches alternate between Yellow and OtherColor.
		/// </summary>
		static int White = System.Drawing.Color.White.ToArgb();
		static int Yellow = System.Drawing.Color.Yellow.ToArgb();
		static int OtherColor = System.Drawing.Color.FromArgb(177, 241, 243).ToArgb();
		// Answers for the dialogs the program will open, in order; any other dialog fails the test.
		static System.Collections.Generic.Queue<System.Action<System.Windows.Forms.Form>> answers = new System.Collections.Generic.Queue<System.Action<System.Windows.Forms.Form>>();

		/// <summary>
		/// Deleting the settings file first makes the program start from its own default modes, not
		/// from those saved by an earlier test's exit.
		/// </summary>
		static void Run(System.Action<Dbasic.b4p> action) {
			System.IO.File.Delete(SettingsFile);
			RunAgain(action);
		}
		// Answers queued before the call are for dialogs that the start opens.
		static void RunAgain(System.Action<Dbasic.b4p> action) {
			// Written on the UI thread and read only after Join; the idle handler keeps an earlier
			// failure, while the timer overwrites it with the latest unexpected dialog.
			System.Exception failure = null;
			System.Threading.Thread thread = new System.Threading.Thread(() => {
				// Ticks still reach this handler while a modal dialog runs its own message loop,
				// so a dialog is answered even though PerformClick is still blocked inside the
				// call that opened it.
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 200;
				timer.Tick += (s, e) => {
					System.Windows.Forms.Form form = Dialog();
					if (form == null) return;
					// Each tick handles at most one dialog; once an answer closes it, a later tick
					// finds the next one. An unexpected dialog is closed so the program does not
					// stay blocked.
					if (answers.Count > 0) answers.Dequeue()(form);
					else {
						failure = new System.Exception("Unexpected dialog: " + form.Text + " " + MessageOf(form));
						form.Close();
					}
				};
				// Declared as null first so the lambda can unsubscribe itself and run the action
				// only once, after any dialog opened during the start has been answered.
				System.EventHandler idle = null;
				idle = (s, e) => {
					if (Dialog() != null) return;
					System.Windows.Forms.Application.Idle -= idle;
					// The constructor's result is never kept, so the instance is read from this
					// thread's named data slot "b4p".
					Dbasic.b4p b = (Dbasic.b4p)System.Threading.Thread.GetData(System.Threading.Thread.GetNamedDataSlot("b4p"));
					try { action(b); }
					catch (System.Exception ex) { if (failure == null) failure = ex; }
					// Closing the main form ends the message loop so the thread can finish; a form
					// that the test already closed, through Exit or a No answer, is left alone.
					if (!b.mainForm.IsDisposed) b.mainForm.Close();
				};
				System.Windows.Forms.Application.Idle += idle;
				timer.Start();
				// Started with no arguments; the idle and timer handlers above fire only while its
				// message loop runs on this thread.
				new Dbasic.b4p(new string[0]);
			});
			thread.SetApartmentState(System.Threading.ApartmentState.STA);
			thread.Start();
			thread.Join();
			// Unused answers are dropped so they cannot answer a dialog in another test.
			answers.Clear();
			// Rethrown here so xunit reports it as this test's failure.
			if (failure != null) throw failure;
		}
		// The open form that is not the program's own, if any.
		static System.Windows.Forms.Form Dialog() {
			foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms) {
				if (!(form is Dbasic.EnhancedControls.CEnhancedForm)) return form;
			}
			return null;
		}
		/// <summary>
		/// Controls are held in htControls under "__main_" followed by their name.
		/// </summary>
		static FastColoredTextBoxNS.FastColoredTextBox Box(Dbasic.b4p b, string name) {
			return (FastColoredTextBoxNS.FastColoredTextBox)b.htControls["__main_" + name];
		}
		static System.Windows.Forms.MenuItem Menu(Dbasic.b4p b, string name) {
			return (System.Windows.Forms.MenuItem)b.htControls["__main_" + name];
		}
		// The check marks of the Mode menu, and the Replace panel shown in Replace mode alone.
		static void AssertModes(Dbasic.b4p b, bool match, bool split, bool replace, bool ignoreCase, bool multiline) {
			Xunit.Assert.Equal(match, Menu(b, "mmatch").Checked);
			Xunit.Assert.Equal(split, Menu(b, "msplit").Checked);
			Xunit.Assert.Equal(replace, Menu(b, "mreplace").Checked);
			Xunit.Assert.Equal(ignoreCase, Menu(b, "mignorecase").Checked);
			Xunit.Assert.Equal(multiline, Menu(b, "mmultiline").Checked);
			Xunit.Assert.Equal(replace, ((System.Windows.Forms.Control)b.htControls["__main_pnl1"]).Visible);
		}
		/// <summary>
		/// Depth-first search that checks each child before its own children; null if nothing
		/// matches.
		/// </summary>
		static System.Windows.Forms.Control Find(System.Windows.Forms.Control parent, System.Predicate<System.Windows.Forms.Control> match) {
			foreach (System.Windows.Forms.Control child in parent.Controls) {
				if (match(child)) return child;
				System.Windows.Forms.Control found = Find(child, match);
				if (found != null) return found;
			}
			return null;
		}
		// A message box under Mono keeps its text in a field of its own.
		static string MessageOf(System.Windows.Forms.Form form) {
			string text = "";
			// Every private string instance field of the form's own type is joined, each followed
			// by a newline, so a Contains check finds the message whichever field holds it.
			foreach (System.Reflection.FieldInfo field in form.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)) {
				if (field.FieldType == typeof(string)) text += field.GetValue(form) + "\n";
			}
			return text;
		}
		static void Press(System.Windows.Forms.Form form, string button) {
			((System.Windows.Forms.Button)Find(form, c => c is System.Windows.Forms.Button && c.Text == button)).PerformClick();
		}
		// Types a file name into a file dialog and presses its OK button.
		static void Choose(System.Windows.Forms.Form dialog, string path) {
			// The file name goes into the first editable (DropDown style) combo box found in the
			// dialog.
			Find(dialog, c => c is System.Windows.Forms.ComboBox && ((System.Windows.Forms.ComboBox)c).DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDown).Text = path;
			Press(dialog, dialog.Text == "Save As" ? "Save" : "Open");
		}
		// The colour on the screen under the character at index.
		static int ColorAt(FastColoredTextBoxNS.FastColoredTextBox box, int index) {
			// Refresh and DoEvents get the pending paint onto the screen before the pixel is read,
			// so the window has to be visible and uncovered.
			box.Refresh();
			System.Windows.Forms.Application.DoEvents();
			System.Drawing.Point p = box.PointToScreen(box.GetPositionFromCharIndex(index));
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1)) {
				// Samples a single pixel one point right of the character's left edge and three
				// above the bottom of its line, where the highlight background shows.
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap)) g.CopyFromScreen(p.X + 1, p.Y + box.Font.Height - 3, 0, 0, new System.Drawing.Size(1, 1));
				return bitmap.GetPixel(0, 0).ToArgb();
			}
		}
		static string TempFolder() {
			// A random name keeps runs apart; the folder is not removed afterwards.
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.Directory.CreateDirectory(folder);
			return folder;
		}

		[Xunit.Fact]
		public void StartOpensTheMainWindowInMatchMode() {
			Run(b => {
				Xunit.Assert.Equal("RegExTester", b.mainForm.Text);
				Xunit.Assert.True(b.mainForm.Visible);
				Xunit.Assert.Equal(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, b.mainForm.Width);
				Xunit.Assert.Equal("RegExp pattern...", Box(b, "tb1").Text);
				Xunit.Assert.Equal("Text...", Box(b, "tb2").Text);
				Xunit.Assert.Equal(new[] { "Mode", "Menu" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<System.Windows.Forms.MenuItem>(b.mainForm.Menu.MenuItems), m => m.Text)));
				Xunit.Assert.Equal(6, Menu(b, "moptions").MenuItems.Count);
				Xunit.Assert.Equal(6, Menu(b, "mmenu").MenuItems.Count);
				// Match mode with IgnoreCase and Multiline checked are the defaults, since Run
				// deleted the settings.
				AssertModes(b, true, false, false, true, true);
			});
		}

		[Xunit.Fact]
		public void MatchListsEachMatchWithItsGroups() {
			Run(b => {
				Box(b, "tb1").Text = "(a)(b)";
				Box(b, "tb2").Text = "ab xab";
				// Matches are separated by a blank line and lines by \r\n, with none at the end;
				// groups are numbered from 1.
				Xunit.Assert.Equal("Match 0: ab\r\nGroup 1: a\r\nGroup 2: b\r\n\r\nMatch 1: ab\r\nGroup 1: a\r\nGroup 2: b", Box(b, "tb3").Text);
			});
		}

		[Xunit.Fact]
		public void MatchesAreHighlightedOnTheScreen() {
			Run(b => {
				FastColoredTextBoxNS.FastColoredTextBox tb2 = Box(b, "tb2"), tb3 = Box(b, "tb3");
				Box(b, "tb1").Text = "(a)(b)";
				tb2.Text = "ab xab ab";
				// In "ab xab ab", index 0 and 1 lie in the first match, 3 is the unmarked x, 4
				// begins the second match and 7 the third.
				Xunit.Assert.Equal(Yellow, ColorAt(tb2, 0));
				Xunit.Assert.Equal(Yellow, ColorAt(tb2, 1));
				Xunit.Assert.Equal(White, ColorAt(tb2, 3));
				Xunit.Assert.Equal(OtherColor, ColorAt(tb2, 4));
				string result = tb3.Text;
				Xunit.Assert.Equal(White, ColorAt(tb3, 0));
				Xunit.Assert.Equal(Yellow, ColorAt(tb3, "Match 0: ".Length));
				Xunit.Assert.Equal(OtherColor, ColorAt(tb3, result.IndexOf("Match 1: ") + "Match 1: ".Length));
				// The third match is yellow again in both boxes.
				Xunit.Assert.Equal(Yellow, ColorAt(tb2, 7));
				Xunit.Assert.Equal(Yellow, ColorAt(tb3, result.IndexOf("Match 2: ") + "Match 2: ".Length));
				// Group values get a colour of their own, the same for group 1 of the first match
				// and group 2 of the last.
				Xunit.Assert.Equal(-23040, ColorAt(tb3, result.IndexOf("Group 1: ") + "Group 1: ".Length));
				Xunit.Assert.Equal(-23040, ColorAt(tb3, result.LastIndexOf("Group 2: ") + "Group 2: ".Length));
				// A changed pattern leaves no old mark behind.
				Box(b, "tb1").Text = "x";
				Xunit.Assert.Equal(White, ColorAt(tb2, 0));
				Xunit.Assert.Equal(Yellow, ColorAt(tb2, 3));
				// The result is now "Match 0: x"; this point lies just past the x, where the old
				// "ab" had been marked.
				Xunit.Assert.Equal(White, ColorAt(tb3, "Match 0: ".Length + 1));
			});
		}

		[Xunit.Fact]
		public void SplitPutsEachPieceOnALine() {
			Run(b => {
				Menu(b, "msplit").PerformClick();
				Xunit.Assert.True(Menu(b, "msplit").Checked);
				Xunit.Assert.False(Menu(b, "mmatch").Checked);
				Xunit.Assert.False(((System.Windows.Forms.Control)b.htControls["__main_pnl1"]).Visible);
				Box(b, "tb1").Text = ",";
				Box(b, "tb2").Text = "x,y,z";
				// "x,y,z" split on "," gives three pieces, one per line.
				Xunit.Assert.Equal("x\r\ny\r\nz", Box(b, "tb3").Text);
			});
		}

		[Xunit.Fact]
		public void ReplaceRerunsWhenTheReplacementIsTyped() {
			Run(b => {
				Menu(b, "mreplace").PerformClick();
				Xunit.Assert.True(((System.Windows.Forms.Control)b.htControls["__main_pnl1"]).Visible);
				Box(b, "tb1").Text = "(b)";
				Box(b, "tb2").Text = "abcb";
				((System.Windows.Forms.Control)b.htControls["__main_tbreplace"]).Text = "[$1]";
				Xunit.Assert.Equal("a[b]c[b]", Box(b, "tb3").Text);
			});
		}

		[Xunit.Fact]
		public void IgnoreCaseAndMultilineFlipAndRerun() {
			Run(b => {
				// The text is set first so that setting the pattern runs the match.
				Box(b, "tb2").Text = "a\r\nb";
				Box(b, "tb1").Text = "^b";
				Xunit.Assert.Equal("Match 0: b", Box(b, "tb3").Text);
				// With Multiline off, ^ matches only at the start of the text, so "^b" finds
				// nothing; "B" then matches "b" only while IgnoreCase is checked.
				Menu(b, "mmultiline").PerformClick();
				Xunit.Assert.False(Menu(b, "mmultiline").Checked);
				Xunit.Assert.Equal("", Box(b, "tb3").Text);
				Box(b, "tb1").Text = "B";
				Xunit.Assert.Equal("Match 0: b", Box(b, "tb3").Text);
				Menu(b, "mignorecase").PerformClick();
				Xunit.Assert.False(Menu(b, "mignorecase").Checked);
				Xunit.Assert.Equal("", Box(b, "tb3").Text);
				Menu(b, "mignorecase").PerformClick();
				Xunit.Assert.Equal("Match 0: b", Box(b, "tb3").Text);
			});
		}

		[Xunit.Fact]
		public void AnInvalidPatternTurnsRedAndTheNextGoodOneWorks() {
			Run(b => {
				Box(b, "tb2").Text = "abc";
				// "(" and "(c" are not valid patterns; the pattern box stays red until "(c)"
				// parses, and then the c at index 2 is marked.
				Box(b, "tb1").Text = "(";
				Xunit.Assert.Equal(System.Drawing.Color.Red.ToArgb(), Box(b, "tb1").ForeColor.ToArgb());
				Box(b, "tb1").Text = "(c";
				Xunit.Assert.Equal(System.Drawing.Color.Red.ToArgb(), Box(b, "tb1").ForeColor.ToArgb());
				Box(b, "tb1").Text = "(c)";
				Xunit.Assert.Equal(System.Drawing.Color.Black.ToArgb(), Box(b, "tb1").ForeColor.ToArgb());
				Xunit.Assert.Equal("Match 0: c\r\nGroup 1: c", Box(b, "tb3").Text);
				Xunit.Assert.Equal(Yellow, ColorAt(Box(b, "tb2"), 2));
			});
		}

		[Xunit.Fact]
		public void LoadTextPutsTheFileIntoTheTextBox() {
			string file = System.IO.Path.Combine(TempFolder(), "in.txt");
			System.IO.File.WriteAllText(file, "xyz abc");
			Run(b => {
				// The pattern is set before loading so the loaded text is matched at once.
				Box(b, "tb1").Text = "abc";
				// Queued just before the click because the dialog opens inside it.
				answers.Enqueue(dialog => Choose(dialog, file));
				Menu(b, "mload").PerformClick();
				Xunit.Assert.Equal("xyz abc", Box(b, "tb2").Text);
				Xunit.Assert.Equal("Match 0: abc", Box(b, "tb3").Text);
			});
		}

		[Xunit.Fact]
		public void SaveResultWritesTheResultWithTxtAppended() {
			string folder = TempFolder();
			Run(b => {
				Box(b, "tb1").Text = "b+";
				Box(b, "tb2").Text = "abbc b";
				// "out" has no extension, and the save writes it as out.txt; in "abbc b" the
				// matches are "bb" at 1 and "b" at 5.
				answers.Enqueue(dialog => Choose(dialog, System.IO.Path.Combine(folder, "out")));
				Menu(b, "msave").PerformClick();
				Xunit.Assert.Equal(Box(b, "tb3").Text, System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "out.txt")));
				Xunit.Assert.Equal("Match 0: bb\r\n\r\nMatch 1: b", Box(b, "tb3").Text);
			});
		}

		[Xunit.Fact]
		public void RegExHelpOpensTheIntroductionWithTheDesktopsOpener() {
			string folder = TempFolder();
			string opened = System.IO.Path.Combine(folder, "opened");
			// A script named xdg-open, put first on PATH, writes its first argument into the file
			// "opened"; chmod makes it executable, and ':' is the Unix PATH separator.
			System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + System.IO.Path.Combine(folder, "xdg-open")).WaitForExit();
			string path = System.Environment.GetEnvironmentVariable("PATH");
			System.Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
			try {
				Run(b => Menu(b, "mrehelp").PerformClick());
				// The script runs in another process, so the file is polled for up to 5 seconds
				// (50 times 100 ms).
				for (int i = 0; i < 50 && !System.IO.File.Exists(opened); i++) System.Threading.Thread.Sleep(100);
				string intro = System.IO.Path.Combine(Folder, "RegExp_intro.txt");
				// Trim drops the newline that echo adds.
				Xunit.Assert.Equal(intro, System.IO.File.ReadAllText(opened).Trim());
				Xunit.Assert.Contains("Multiline", System.IO.File.ReadAllText(intro));
			}
			finally {
				System.Environment.SetEnvironmentVariable("PATH", path);
			}
		}

		[Xunit.Fact]
		public void InfoShowsTheProgramsInfo() {
			string caption = null, message = null;
			Run(b => {
				// Caption and message are captured inside the answer and checked only after Run
				// returns.
				answers.Enqueue(box => { caption = box.Text; message = MessageOf(box); Press(box, "OK"); });
				Menu(b, "minfo").PerformClick();
			});
			Xunit.Assert.Equal("Info", caption);
			Xunit.Assert.Contains("RegExTest v 0.1", message);
		}

		[Xunit.Fact]
		public void ExitSavesTheSettingsAndTheNextStartRestoresThem() {
			Run(b => {
				Menu(b, "mreplace").PerformClick();
				Menu(b, "mignorecase").PerformClick();
				Menu(b, "mexit").PerformClick();
				Xunit.Assert.True(b.mainForm.IsDisposed);
			});
			// Five lines in the order of AssertModes' flags: match, split, replace, ignore case,
			// multiline.
			Xunit.Assert.Equal(new[] { "false", "false", "true", "false", "true" }, System.IO.File.ReadAllLines(SettingsFile));
			RunAgain(b => AssertModes(b, false, false, true, false, true));
			// A settings file with a line missing is reported, and the exit writes it whole again.
			System.IO.File.WriteAllLines(SettingsFile, new[] { "false", "true", "false", "true" });
			answers.Enqueue(box => Press(box, "Yes"));
			RunAgain(b => Menu(b, "mexit").PerformClick());
			// The four lines that were there keep their places, and the missing fifth is written
			// as false.
			Xunit.Assert.Equal(new[] { "false", "true", "false", "true", "false" }, System.IO.File.ReadAllLines(SettingsFile));
		}

		[Xunit.Fact]
		public void AnErrorInASubAsksAndNoEndsTheProgram() {
			string folder = TempFolder();
			// A folder named taken.txt is in the way of the file that saving "taken" writes, so
			// the save click fails.
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "taken.txt"));
			string message = null;
			Run(b => {
				answers.Enqueue(dialog => Choose(dialog, System.IO.Path.Combine(folder, "taken")));
				answers.Enqueue(box => { message = MessageOf(box); Press(box, "No"); });
				Menu(b, "msave").PerformClick();
				Xunit.Assert.True(b.mainForm.IsDisposed);
			});
			Xunit.Assert.Contains("An error occurred on sub _main_msave_click.", message);
			Xunit.Assert.Contains("Continue?", message);
			// The settings file is written even when the program ends through No.
			Xunit.Assert.True(System.IO.File.Exists(SettingsFile));
		}
	}
}
