/*
 * Runs a regular-expression tester window. The constructor sets paths and thread data, initialize
 * builds the form and menus, _globals sets field defaults, and __main_app_start creates the three
 * colored text boxes and the regex objects, loads the saved mode flags and shows the form. Edits
 * to the pattern box (tb1), the source text (tb2) or the replacement box, and every mode or option
 * menu click, lead to __main_doit. It rebuilds the regex from tb1 and, under the Match, Split or
 * Replace flag, fills tb3 and highlights tb2 and tb3. var__main_loaded keeps doit idle until
 * startup ends, and err_main_doit lets doit re-enter itself once to recover after a failure.
 */
namespace Dbasic {
	public class b4p {
		// global vars
		public Dbasic.EnhancedControls.CEnhancedForm mainForm;
		/// <summary>
		/// The constructor runs the message loop on this form only when it is non-null, and
		/// CloseProgram sets it to null.
		/// </summary>
		public Dbasic.EnhancedControls.CEnhancedForm shownForm;

		/// <summary>
		/// Command-line arguments exactly as passed to Main, stored by the constructor.
		/// </summary>
		private string[] var__main_args;

		private Dbasic.EnhancedControls.CEnhancedForm __main_mform;

		/// <summary>
		/// Save dialog used by the Save Result menu to write tb3; its filter lists only TXT files.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog __main_sd;
		/// <summary>
		/// Open dialog used by the Load Text menu to fill tb2; its filter lists only TXT files.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog __main_od;
		/// <summary>
		/// Panel that holds the Replace label and the replacement box. It is shrunk to height 0 and
		/// hidden in Match and Split modes, and restored from var__main_pnlheight in Replace mode.
		/// </summary>
		private Dbasic.EnhancedControls.CEnhancedPanel __main_pnl1;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label1;
		/// <summary>
		/// Replacement text that doit passes to Replace in Replace mode; __main_text1obj wraps this
		/// control so its TextChanged also reruns doit.
		/// </summary>
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_tbreplace;
		/// <summary>
		/// Parent "Mode" menu holding the three mode entries, a separator and the two regex
		/// options.
		/// </summary>
		private Dbasic.EnhancedControls.CEnhancedMenu __main_moptions;
		/// <summary>
		/// Match, Split and Replace act as one choice: each click handler checks one of them and
		/// clears the other two, and doit runs each block whose flag is checked.
		/// </summary>
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mmatch;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_msplit;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mreplace;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_menu1;
		/// <summary>
		/// Ignore Case and Multiline are passed as the two boolean options when doit rebuilds the
		/// regex.
		/// </summary>
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mignorecase;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mmultiline;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mmenu;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_msave;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mload;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_menu3;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mrehelp;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_minfo;
		private Dbasic.EnhancedControls.CEnhancedMenu __main_mexit;
		/// <summary>
		/// tb1 holds the pattern, tb2 the text searched and highlighted, and tb3 the result; all
		/// three are created at runtime in __main_app_start.
		/// </summary>
		private FastColoredTextBoxNS.FastColoredTextBox __main_tb1;
		private FastColoredTextBoxNS.FastColoredTextBox __main_tb2;
		private FastColoredTextBoxNS.FastColoredTextBox __main_tb3;

		/// <summary>
		/// Rebuilt from tb1 on every doit run; app_start seeds it with the pattern "1" so the field
		/// is never null before the first run.
		/// </summary>
		private Regex.Regex __main_re;
		/// <summary>
		/// Reusable match wrapper whose Value is replaced by each Match and NextMatch call in doit.
		/// </summary>
		private Regex.Match __main_m;

		/// <summary>
		/// Wrapper and event pair that turn the replacement box's TextChanged into a NewEvent,
		/// which is routed to CEnhancedObject.MetapelEruim.
		/// </summary>
		private Door.Object __main_text1obj;
		private Door.Event __main_text1changed;

		/// <summary>
		/// While this reads "true", doit returns at once; app_start sets it to "false" only after
		/// the boxes exist and the settings are loaded.
		/// </summary>
		private string var__main_loaded = "";
		/// <summary>
		/// Pieces returned by the last Split, read back by index in Split mode.
		/// </summary>
		private string[] var__main_strs;
        /// <summary>
        /// ARGB value of tb1's normal fore color as an invariant-culture string, used by doit to
        /// undo the red shown after a failed pattern.
        /// </summary>
        private string var__main_clr = "";
        /// <summary>
        /// Design height of the panel in unscaled units, recorded before app_start can collapse it,
        /// so Replace mode can restore it.
        /// </summary>
        private string var__main_pnlheight = "";
        /// <summary>
        /// Second highlight color, which alternates with yellow for odd match indexes.
        /// </summary>
        private string var__main_othercolor = "";
        /// <summary>
        /// Full path of the file that stores the five menu flags between runs.
        /// </summary>
        private string var__main_settingsfile = "";
        /// <summary>
        /// Set to 1 by doit's catch block so that the recursive call takes the recovery branch,
        /// which then sets it back to 0.
        /// </summary>
        private int err_main_doit;
        // end global vars
        private static void Main(string[] args) {
			// The constructor builds the form and also runs the message loop, so Main returns only
			// after the window closes.
			new b4p(args);
		}
        public b4p(string[] args) {
			// Any exception during startup shows one message, and Application.Run is then skipped,
			// so the program ends.
			try{
			
			
// These are created first because initialize and app_start call CEnhancedObject and Other.
CEnhancedObject=new Dbasic.EnhancedControls.CEnhancedObject(this);
Other = new Dbasic.Other(this);
		dateFormat = "MM/dd/yyyy";
timeFormat = "HH:mm";
tdRunning = System.Threading.Thread.CurrentThread;
// CodeBase gives the location of the running assembly, and the directory part becomes the base for
// the settings file and the file dialogs' companions.
b4pdir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
cPPC="true";
// CodeBase is a URI, so the directory comes back with a "file:\" prefix on Windows and "file:" on
// Mono, and removing the prefix leaves a plain path. cPPC becomes "false" only when that prefix was
// present and the platform is not Windows CE.
if(b4pdir.StartsWith("file:")) {
b4pdir=b4pdir.Remove(0,b4pdir.StartsWith("file:\\") ? 6 : 5);
if (System.Environment.OSVersion.Platform != System.PlatformID.WinCE ) cPPC="false";
}

// Stores these values in named data slots on the current thread, so code running on it can read
// them without a reference to this object; cPPC is turned back into a bool here.
System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("cPPC"),bool.Parse(cPPC));
System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("optimized"),true);
System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("b4p"),this);
System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("version"),6.9);

// The order matters: initialize creates the form and menus, _globals needs b4pdir for the settings
// path, and app_start uses both the controls and the defaults.
var__main_args=args;
autoScale=true;
		initialize();
		_globals();
__main_app_start();

// Blocks until the shown form closes; if startup left no form, the constructor simply returns.
if (shownForm != null) System.Windows.Forms.Application.Run(shownForm);
			}
			catch(System.Exception e) {
				System.Windows.Forms.MessageBox.Show("Error loading program.\n" + e.Message, "Basic4ppc", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
			}
		}
		/// <summary>
		/// Sets the startup values of the module fields and must run after b4pdir is known. The
		/// returned empty string is the shape every sub here uses.
		/// </summary>
		private string _globals(){

/* global vars */ 
		var__main_loaded="true";
		// A placeholder that app_start replaces with tb1's real fore color before doit reads it.
		var__main_clr="-1";
		var__main_pnlheight="0";
		// Stores the RGB color 177,241,243 as an ARGB integer string, which doit parses back with
		// double.Parse and Color.FromArgb.
		var__main_othercolor=(System.Drawing.Color.FromArgb(177,241,243).ToArgb()).ToString(cul);
		var__main_strs=new string[0];
			// The path is built as b4pdir followed by "\Settings.dat".
			var__main_settingsfile = (b4pdir) + (@"\Settings.dat");
/* end global vars */ 
			return "";
		}private string __main_app_start(){
			// Creates the runtime objects, lays out the boxes, then loads the settings, runs doit
			// once and shows the form. An exception anywhere goes to ShowError, and the form may
			// then stay hidden.
			try {
	// Each runtime object follows the same pattern: drop the old object's entry from
	// htShemotAzamim if the key is taken, store the new one in htControls, then map the object
	// back to its name.
	if (htControls["__main_text1obj"] != null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_text1obj"]);}
	__main_text1obj=new Door.Object(bool.Parse(("false").ToLower(cul)));
	htControls["__main_text1obj"] = __main_text1obj; CEnhancedObject.htShemotAzamim[__main_text1obj] = ("__main_text1obj");
	// Binds the wrapper to the replacement box, looked up by module "main" and name "tbReplace".
	__main_text1obj.FromControl(((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef("main", "tbReplace"))));
	if (htControls["__main_text1changed"] != null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_text1changed"]);}
	// Watches the wrapped control's TextChanged; NewEvent goes to the same MetapelEruim handler
	// that tb1 and tb2 use.
	__main_text1changed=new Door.Event(__main_text1obj.Value, ("TextChanged"));
	htControls["__main_text1changed"] = __main_text1changed; CEnhancedObject.htShemotAzamim[__main_text1changed] = ("__main_text1changed");
	__main_text1changed.NewEvent+= new System.EventHandler(CEnhancedObject.MetapelEruim);
	if (htControls["__main_re"] != null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_re"]);}
	__main_re=new Regex.Regex(("1"));
	htControls["__main_re"] = __main_re; CEnhancedObject.htShemotAzamim[__main_re] = ("__main_re");
	if (htControls["__main_m"] != null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_m"]);}
	__main_m=new Regex.Match();
	htControls["__main_m"] = __main_m; CEnhancedObject.htShemotAzamim[__main_m] = ("__main_m");
// Records the panel's height in unscaled units before the branch below may zero it; with the
// design height 26 and fixY 1 this stores "26".
var__main_pnlheight=(((((System.Windows.Forms.Control)(__main_pnl1)).Height)/(fixY))).ToString(cul);
	// Same rule as hideshowpanel: in Match or Split mode the panel takes no space, otherwise it
	// gets its recorded height back.
	if (( __main_mmatch.Checked.ToString(cul).ToLower(cul) == ("true")) || ( __main_msplit.Checked.ToString(cul).ToLower(cul) == ("true"))) {
	((System.Windows.Forms.Control)(__main_pnl1)).Height=(int)((0) * (fixY));
	((System.Windows.Forms.Control)(__main_pnl1)).Visible=bool.Parse(("false").ToLower(cul));
	}
	else {
	((System.Windows.Forms.Control)(__main_pnl1)).Height=(int)(((((var__main_pnlheight) == "") ? 0 : double.Parse(var__main_pnlheight, cul)) ) * (fixY));
	((System.Windows.Forms.Control)(__main_pnl1)).Visible=bool.Parse(("true").ToLower(cul));
	}
	// The pattern box sits at the top, full screen width and 50 units high, with word wrap so long
	// patterns stay visible.
	if (htControls["__main_tb1"] != null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_tb1"]);}
	__main_tb1=new FastColoredTextBoxNS.FastColoredTextBox();
	htControls["__main_tb1"] = __main_tb1; CEnhancedObject.htShemotAzamim[__main_tb1] = ("__main_tb1");
	__main_tb1.B4PPCTextChanged+= new System.EventHandler(CEnhancedObject.MetapelEruim);
	((System.Windows.Forms.Control)(__main_tb1)).Parent=((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef("main", "mForm")));
	((System.Windows.Forms.Control)(__main_tb1)).Top=(int)((0) * (fixY));
	((System.Windows.Forms.Control)(__main_tb1)).Left=(int)((0) * (fixX));
	((System.Windows.Forms.Control)(__main_tb1)).Width=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / fixX) * fixX);
	((System.Windows.Forms.Control)(__main_tb1)).Height=(int)((50) * (fixY));
	__main_tb1.LeftIndent=0;
	__main_tb1.ShowLineNumber=bool.Parse(("false").ToLower(cul));
	__main_tb1.WordWrap=bool.Parse(("true").ToLower(cul));
	((System.Windows.Forms.Control)(__main_tb1)).ForeColor=System.Drawing.Color.Black;
	((System.Windows.Forms.Control)(__main_tb1)).Text=(("RegExp pattern..."));
	__main_tb1.FontSize=12;
	((System.Windows.Forms.Control)(__main_pnl1)).Top=(int)((((System.Windows.Forms.Control)(__main_tb1)).Top / fixY + ((System.Windows.Forms.Control)(__main_tb1)).Height / fixY) * fixY);
	((System.Windows.Forms.Control)(__main_pnl1)).BackColor=System.Drawing.Color.FromArgb(((System.Windows.Forms.Control)(__main_mform)).BackColor.ToArgb());
	__main_label1.BackColor=System.Drawing.Color.FromArgb(((System.Windows.Forms.Control)(__main_mform)).BackColor.ToArgb());
	if (htControls["__main_tb2"] != null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_tb2"]);}
	__main_tb2=new FastColoredTextBoxNS.FastColoredTextBox();
	htControls["__main_tb2"] = __main_tb2; CEnhancedObject.htShemotAzamim[__main_tb2] = ("__main_tb2");
	__main_tb2.B4PPCTextChanged+= new System.EventHandler(CEnhancedObject.MetapelEruim);
	((System.Windows.Forms.Control)(__main_tb2)).Parent=((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef("main", "mForm")));
	((System.Windows.Forms.Control)(__main_tb2)).Left=(int)((0) * (fixX));
	((System.Windows.Forms.Control)(__main_tb2)).Width=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / fixX) * fixX);
	((System.Windows.Forms.Control)(__main_tb2)).Top=(int)((((System.Windows.Forms.Control)(__main_pnl1)).Height / fixY + ((System.Windows.Forms.Control)(__main_tb1)).Height / fixY + 1) * fixY);
	((System.Windows.Forms.Control)(__main_tb2)).Height=(int)((((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52 * scaleY) / fixY - ((System.Windows.Forms.Control)(__main_pnl1)).Height / fixY - ((System.Windows.Forms.Control)(__main_tb1)).Height / fixY) / 2) * fixY);
	__main_tb2.LeftIndent=0;
	__main_tb2.ShowLineNumber=bool.Parse(("false").ToLower(cul));
	__main_tb2.WordWrap=bool.Parse(("false").ToLower(cul));
	((System.Windows.Forms.Control)(__main_tb2)).ForeColor=System.Drawing.Color.Black;
	((System.Windows.Forms.Control)(__main_tb2)).Text=(("Text..."));
	__main_tb2.FontSize=12;
	if (htControls["__main_tb3"] != null) { CEnhancedObject.htShemotAzamim.Remove(htControls["__main_tb3"]);}
	// Unlike tb1 and tb2, tb3 gets no text-changed handler, so doit writing its results here does
	// not start another doit.
	__main_tb3=new FastColoredTextBoxNS.FastColoredTextBox();
	htControls["__main_tb3"] = __main_tb3; CEnhancedObject.htShemotAzamim[__main_tb3] = ("__main_tb3");
	((System.Windows.Forms.Control)(__main_tb3)).Parent=((System.Windows.Forms.Control)(CEnhancedObject.GetControlStringOrRef("main", "mForm")));
	((System.Windows.Forms.Control)(__main_tb3)).Left=(int)((0) * (fixX));
	((System.Windows.Forms.Control)(__main_tb3)).Width=(int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / fixX) * fixX);
	((System.Windows.Forms.Control)(__main_tb3)).Top=(int)((((System.Windows.Forms.Control)(__main_pnl1)).Height / fixY + ((System.Windows.Forms.Control)(__main_tb1)).Height / fixY + 2 + ((System.Windows.Forms.Control)(__main_tb2)).Height / fixY) * fixY);
	((System.Windows.Forms.Control)(__main_tb3)).Height=(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52 * scaleY) / fixY - ((System.Windows.Forms.Control)(__main_tb3)).Top / fixY) * fixY);
	__main_tb3.LeftIndent=0;
	__main_tb3.ShowLineNumber=bool.Parse(("false").ToLower(cul));
	__main_tb3.WordWrap=bool.Parse(("false").ToLower(cul));
	((System.Windows.Forms.Control)(__main_tb3)).ForeColor=System.Drawing.Color.Black;
	__main_tb3.FontSize=12;
// Taken after ForeColor was set to Black, so doit restores black after a red error display.
var__main_clr=(((System.Windows.Forms.Control)(__main_tb1)).ForeColor.ToArgb()).ToString(cul);
		{
				// Creates four empty lists: match starts and lengths in tb3, then group starts and
				// lengths. doit and mark1 read them under the keys __main_als, __main_all,
				// __main_algs and __main_algl, so the keys built here must match those.
				System.Collections.ArrayList list;
				string key;
					list=new System.Collections.ArrayList();
					key = "_" + Dbasic.Other.FixRuntimeControlName(("alS"), ("main")).ToLower(cul);
					// Removing first keeps Add from throwing when the key already exists.
					htControls.Remove(key);
					htControls.Add(key, list);
					}
		{
				System.Collections.ArrayList list;
				string key;
					list=new System.Collections.ArrayList();
					key = "_" + Dbasic.Other.FixRuntimeControlName(("alL"), ("main")).ToLower(cul);
					htControls.Remove(key);
					htControls.Add(key, list);
					}		{
				System.Collections.ArrayList list;
				string key;
					list=new System.Collections.ArrayList();
					key = "_" + Dbasic.Other.FixRuntimeControlName(("alGS"), ("main")).ToLower(cul);
					htControls.Remove(key);
					htControls.Add(key, list);
					}
		{
				System.Collections.ArrayList list;
				string key;
					list=new System.Collections.ArrayList();
					key = "_" + Dbasic.Other.FixRuntimeControlName(("alGL"), ("main")).ToLower(cul);
					htControls.Remove(key);
					htControls.Add(key, list);
					}
// Settings load before var__main_loaded becomes "false", then doit gives the first result and
// hideshowpanel lays out the panel for the loaded mode, which may differ from the one used above.
__main_loadsettings();
var__main_loaded=("false");
__main_doit();
__main_hideshowpanel();
// Displays the form only after the boxes are filled and laid out.
__main_mform.show();
} catch (System.Exception ex) {

ShowError(ex, "_main_app_start");
}
return ("");}private string __main_loadsettings(){
			// Reads five lines in the order savesettings writes them: match, split, replace,
			// ignore case, multiline.
			try {
	if (System.IO.File.Exists (System.IO.Path.Combine(b4pdir, var__main_settingsfile)).ToString(cul).ToLower(cul) == ("true")) {
		// The reader is kept in htStreams under "_main_c1", the same key savesettings uses.
		// Hashtable.Add throws if that key is still present, so the entry has to be closed and
		// removed when loading ends.
		htStreams.Add(("_main_c1"),new CStreamReader(System.IO.Path.Combine(b4pdir, var__main_settingsfile),System.Text.Encoding.UTF8));
		string line;
		line=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
		// A missing line becomes "@eof@", which bool.Parse rejects; the catch then keeps the flags
		// that were already read and leaves the rest unchanged.
		__main_mmatch.Checked=bool.Parse((line==null?"@eof@":line).ToLower(cul));
		line=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
		__main_msplit.Checked=bool.Parse((line==null?"@eof@":line).ToLower(cul));
		line=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
		__main_mreplace.Checked=bool.Parse((line==null?"@eof@":line).ToLower(cul));
		line=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
		__main_mignorecase.Checked=bool.Parse((line==null?"@eof@":line).ToLower(cul));
		line=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();
		__main_mmultiline.Checked=bool.Parse((line==null?"@eof@":line).ToLower(cul));
	if (htStreams.Contains("_main_c1")) { ((IStream)htStreams["_main_c1"]).Close(); htStreams.Remove("_main_c1"); System.GC.Collect();}
	} else {
	// With no settings file, Match mode starts with Ignore Case and Multiline on, overriding the
	// design defaults from initialize.
	__main_mmatch.Checked=bool.Parse(("true").ToLower(cul));
	__main_msplit.Checked=bool.Parse(("false").ToLower(cul));
	__main_mreplace.Checked=bool.Parse(("false").ToLower(cul));
	__main_mignorecase.Checked=bool.Parse(("true").ToLower(cul));
	__main_mmultiline.Checked=bool.Parse(("true").ToLower(cul));
	}
} catch (System.Exception ex) {
	// The reader is closed here too, so that savesettings can open the file again on close.
	if (htStreams.Contains("_main_c1")) { ((IStream)htStreams["_main_c1"]).Close(); htStreams.Remove("_main_c1"); System.GC.Collect();}
ShowError(ex, "_main_loadsettings");
}
return ("");}private string __main_savesettings(){
			try {
	// Opens the settings file with append false, so each save replaces the whole file, in UTF-8.
	htStreams.Add(("_main_c1"),new CStreamWriter(System.IO.Path.Combine(b4pdir, var__main_settingsfile),false ,System.Text.Encoding.UTF8));
	((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_mmatch.Checked.ToString(cul).ToLower(cul));
	((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_msplit.Checked.ToString(cul).ToLower(cul));
	((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_mreplace.Checked.ToString(cul).ToLower(cul));
	((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_mignorecase.Checked.ToString(cul).ToLower(cul));
	((System.IO.StreamWriter)htStreams["_main_c1"]).WriteLine(__main_mmultiline.Checked.ToString(cul).ToLower(cul));
	// Closing here flushes the five lines and frees the "_main_c1" key for the next load or save.
	if (htStreams.Contains("_main_c1")) { ((IStream)htStreams["_main_c1"]).Close(); htStreams.Remove("_main_c1"); System.GC.Collect();}
} catch (System.Exception ex) {

ShowError(ex, "_main_savesettings");
}
return ("");}private string __main_text1changed_newevent(){
			// Runs when the replacement box text changes, so Replace mode output follows each
			// edit.
			try {
__main_doit();
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_text1changed_newevent");return "";}
}private string __main_hideshowpanel(){
			// Recomputes the layout with the same formulas app_start uses, after a mode change has
			// shown or hidden the panel. tb2 and tb3 move up or down by the panel's height, and
			// tb3 still ends 52 units above the screen bottom.
			try {
	if (( __main_mmatch.Checked.ToString(cul).ToLower(cul) == ("true")) || ( __main_msplit.Checked.ToString(cul).ToLower(cul) == ("true"))) {
	((System.Windows.Forms.Control)(__main_pnl1)).Height=(int)((0) * (fixY));
	((System.Windows.Forms.Control)(__main_pnl1)).Visible=bool.Parse(("false").ToLower(cul));
	}
	else {
	((System.Windows.Forms.Control)(__main_pnl1)).Height=(int)(((((var__main_pnlheight) == "") ? 0 : double.Parse(var__main_pnlheight, cul)) ) * (fixY));
	((System.Windows.Forms.Control)(__main_pnl1)).Visible=bool.Parse(("true").ToLower(cul));
	}
	((System.Windows.Forms.Control)(__main_tb2)).Top=(int)((((System.Windows.Forms.Control)(__main_pnl1)).Height / fixY + ((System.Windows.Forms.Control)(__main_tb1)).Height / fixY + 1) * fixY);
	((System.Windows.Forms.Control)(__main_tb2)).Height=(int)((((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52 * scaleY) / fixY - ((System.Windows.Forms.Control)(__main_pnl1)).Height / fixY - ((System.Windows.Forms.Control)(__main_tb1)).Height / fixY) / 2) * fixY);
	((System.Windows.Forms.Control)(__main_tb3)).Top=(int)((((System.Windows.Forms.Control)(__main_pnl1)).Height / fixY + ((System.Windows.Forms.Control)(__main_tb1)).Height / fixY + ((System.Windows.Forms.Control)(__main_tb2)).Height / fixY + 2) * fixY);
	((System.Windows.Forms.Control)(__main_tb3)).Height=(int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52 * scaleY) / fixY - ((System.Windows.Forms.Control)(__main_tb3)).Top / fixY) * fixY);
} catch (System.Exception ex) {

ShowError(ex, "_main_hideshowpanel");
}
return ("");}private string __main_tb1_b4ppctextchanged(){
			// Handler for edits to the pattern box; each keystroke reruns the whole test.
			try {
__main_doit();
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_tb1_b4ppctextchanged");return "";}
}private string __main_tb2_b4ppctextchanged(){
			// Handler for edits to the source text; also reruns the whole test.
			try {
__main_doit();
return("");} catch (System.Exception ex) {
ShowError(ex, "_main_tb2_b4ppctextchanged");
return "";}
}
		private string __main_doit(){
			// Numbers are held as invariant-culture strings and parsed back with double.Parse, and
			// an empty string counts as 0 in every such parse.
			string matchIndex = "";
			string color = "";
			string text = "";
			string start = "";
			string groupIndex = "";
			string groupText = "";
			string groupStart = "";
			string count = "";
			string piece = "";
			string nextPiece = "";
			// Stays 0 until the boxes are put in update mode, so the catch knows whether it has to
			// undo BeginUpdate.
			int errorStage = 0;
			try{
// Recovery branch, reached only through the recursive call in the catch: it turns the pattern red,
// ends the updates the failed run began, and clears the flag.
if (err_main_doit==1) {
err_main_doit=0;
	((System.Windows.Forms.Control)(__main_tb1)).ForeColor=System.Drawing.Color.Red;
	__main_tb2.EndUpdate();
	__main_tb3.EndUpdate();
return("");
}
	if (( var__main_loaded.ToLower(cul) == ("true"))) {
	return "";
	}
	// Drops the previous highlights and returns tb1 to its normal color before checking the new
	// pattern.
	__main_tb2.ClearAllStyles();
	((System.Windows.Forms.Control)(__main_tb1)).ForeColor=System.Drawing.Color.FromArgb((int)(((var__main_clr) == "") ? 0 : double.Parse(var__main_clr, cul)));
	// An empty pattern ends the run here, leaving tb3 and the lists as they were.
	if (( ((System.Windows.Forms.Control)(__main_tb1)).Text == ("") )) {
	return "";
	}
	// Clears the old output and the four position lists so mark1 sees only this run's entries.
	__main_tb3.Clear();
	((System.Collections.ArrayList)htControls["__main_als"]).Clear();
	((System.Collections.ArrayList)htControls["__main_all"]).Clear();
	((System.Collections.ArrayList)htControls["__main_algs"]).Clear();
	((System.Collections.ArrayList)htControls["__main_algl"]).Clear();
	// Each BeginUpdate is paired with EndUpdate at the end of the method or in the recovery
	// branch.
	__main_tb2.BeginUpdate();
	__main_tb3.BeginUpdate();
	// From here on, a failure such as an invalid pattern goes through the recovery branch instead
	// of ShowError.
	errorStage=1;
	if (htControls[ "__main_re"] != null) { CEnhancedObject.htShemotAzamim.Remove(htControls[ "__main_re"]);}
	// Rebuilds the regex from tb1's text with the current Ignore Case and Multiline flags.
	__main_re=new Regex.Regex(((System.Windows.Forms.Control)(__main_tb1)).Text, bool.Parse(( __main_mignorecase.Checked.ToString(cul).ToLower(cul)).ToLower(cul)), (bool.Parse(( __main_mmultiline.Checked.ToString(cul).ToLower(cul)).ToLower(cul))));
	htControls["__main_re"] = __main_re; CEnhancedObject.htShemotAzamim[__main_re] = ("__main_re");
	if (( __main_mmatch.Checked.ToString(cul).ToLower(cul) == ("true") )) {
	__main_m.Value=(__main_re).Match(((System.Windows.Forms.Control)(__main_tb2)).Text);
	matchIndex=("0");
	// Walks all matches, appending a "Match n: text" line for each to tb3 and highlighting it in
	// tb2.
	while ((( __main_m.Success.ToString(cul).ToLower(cul) == ("true")))) {
	if (( __main_iseven(matchIndex).ToString().ToLower(cul) == ("true") )) {
	color=(System.Drawing.Color.Yellow.ToArgb()).ToString(cul);
	}
	else {
	color=var__main_othercolor;
	}
	// The first match gets no leading blank lines; every later one is preceded by two line breaks.
	if ((LCompareEqual(matchIndex, "0"))) {
	text= ("Match ") + (matchIndex) + (": ") + ((__main_m).String);
	}
	else {
	text= ("\r\n\r\nMatch ") + (matchIndex) + (": ") + ((__main_m).String);
	}
	((System.Windows.Forms.Control)(__main_tb3)).Text=((System.Windows.Forms.Control)(__main_tb3)).Text + text;
	// The match text was just appended at the end of tb3, so its start there is the new length
	// minus the match length: "Match 0: abc" is 12 long with a match of 3, so the start is 9.
	start= (((System.Windows.Forms.Control)(__main_tb3)).Text.Length - (__main_m).Length).ToString(cul);
	((System.Collections.ArrayList)htControls["__main_als"]).Add(start);
	((System.Collections.ArrayList)htControls["__main_all"]).Add(((__main_m).Length).ToString(cul));
	// Marks the match in tb2 at its source index with tb2's fore color and the alternating
	// background, yellow for even indexes.
	__main_tb2.MarkRange((__main_m).Index, (__main_m).Length, System.Drawing.Color.FromArgb(((System.Windows.Forms.Control)(__main_tb2)).ForeColor.ToArgb()), System.Drawing.Color.FromArgb((int)(((color) == "") ? 0 : double.Parse(color, cul))));
	groupIndex=("1");
	// Lists groups from 1 upward and stops at the first index where GetGroup returns an empty
	// string.
	while ((__main_m).GetGroup((int)(((groupIndex) == "") ? 0 : double.Parse(groupIndex, cul))) != ("")) {
	groupText= ("\r\nGroup ") + (groupIndex) + (": ") + (__main_m).GetGroup((int)(((groupIndex) == "") ? 0 : double.Parse(groupIndex, cul)));
	((System.Windows.Forms.Control)(__main_tb3)).Text=((System.Windows.Forms.Control)(__main_tb3)).Text + groupText;
	// Same end-of-text rule as for matches: the group text sits at the end of tb3, so its start is
	// the length minus the group length.
	groupStart= (((System.Windows.Forms.Control)(__main_tb3)).Text.Length - (__main_m).GroupLength((int)(((groupIndex) == "") ? 0 : double.Parse(groupIndex, cul)))).ToString(cul);
	((System.Collections.ArrayList)htControls["__main_algs"]).Add(groupStart);
	((System.Collections.ArrayList)htControls["__main_algl"]).Add(((__main_m).GroupLength((int)(((groupIndex) == "") ? 0 : double.Parse(groupIndex, cul)))).ToString(cul));
	// Indexes advance through double and back to string, so "1" becomes "2".
	groupIndex=((((groupIndex) == "") ? 0 : double.Parse(groupIndex, cul))+(1)).ToString(cul);
	}
	matchIndex=((((matchIndex) == "") ? 0 : double.Parse(matchIndex, cul))+(1)).ToString(cul);
	__main_m.Value=(__main_m).NextMatch();
	}
	// Paints tb3 only after all lines are appended, since the stored positions refer to the final
	// text.
	__main_mark1();
	}
	if (( __main_msplit.Checked.ToString(cul).ToLower(cul) == ("true") )) {
	// Split mode lists the pieces, one per line, in tb3 and highlights the separating matches in
	// tb2.
	var__main_strs=__main_re.Split(((System.Windows.Forms.Control)(__main_tb2)).Text);
	count= ((var__main_strs).GetLength(0)).ToString(cul);
	// An empty result leaves tb3 as cleared above; LCompareEqual also treats an empty count as
	// "0".
	if (!LCompareEqual(count, "0")) {
	matchIndex=("0");
	double lastPiece=(((count) == "") ? 0 : double.Parse(count, cul))-(1);
	double pieceNumber=(((matchIndex) == "") ? 0 : double.Parse(matchIndex, cul));
	while (pieceNumber<=lastPiece) {
	// The first piece replaces tb3's text and each later piece is added after a line break, so
	// {"a","b","c"} gives three lines a, b and c.
	if ((LCompareEqual(matchIndex, "0"))) {
	piece=var__main_strs[(int)(((matchIndex) == "") ? 0 : double.Parse(matchIndex, cul))];
	((System.Windows.Forms.Control)(__main_tb3)).Text=(piece==null ? "" : piece);
	}
	else {
	nextPiece=var__main_strs[(int)(((matchIndex) == "") ? 0 : double.Parse(matchIndex, cul))];
	((System.Windows.Forms.Control)(__main_tb3)).Text=((System.Windows.Forms.Control)(__main_tb3)).Text + ("\r\n") + (nextPiece==null ? "" : nextPiece);
	}
	pieceNumber=pieceNumber+(1);
	matchIndex=pieceNumber.ToString(cul);
	}
	// Highlights the matches in tb2 only; tb3 gets no marks in this mode.
	__main_m.Value=(__main_re).Match(((System.Windows.Forms.Control)(__main_tb2)).Text);
	matchIndex=("0");
	while ((( __main_m.Success.ToString(cul).ToLower(cul) == ("true")))) {
	if (( __main_iseven(matchIndex).ToString().ToLower(cul) == ("true") )) {
	color=(System.Drawing.Color.Yellow.ToArgb()).ToString(cul);
	}
	else {
	color=var__main_othercolor;
	}
	__main_tb2.MarkRange((__main_m).Index, (__main_m).Length, System.Drawing.Color.FromArgb(((System.Windows.Forms.Control)(__main_tb2)).ForeColor.ToArgb()), System.Drawing.Color.FromArgb((int)(((color) == "") ? 0 : double.Parse(color, cul))));
	matchIndex=((((matchIndex) == "") ? 0 : double.Parse(matchIndex, cul))+(1)).ToString(cul);
	__main_m.Value=(__main_m).NextMatch();
	}
	}
	}
	// Replace mode puts the fully replaced text in tb3 and highlights each original match in tb2
	// with the alternating colors.
	if (( __main_mreplace.Checked.ToString(cul).ToLower(cul) == ("true") )) {
	((System.Windows.Forms.Control)(__main_tb3)).Text=(__main_re).Replace( ((System.Windows.Forms.Control)(__main_tb2)).Text, ((System.Windows.Forms.Control)(__main_tbreplace)).Text);
	__main_m.Value=(__main_re).Match(((System.Windows.Forms.Control)(__main_tb2)).Text);
	matchIndex=("0");
	while ((( __main_m.Success.ToString(cul).ToLower(cul) == ("true")))) {
	if (( __main_iseven(matchIndex).ToString().ToLower(cul) == ("true") )) {
	color=(System.Drawing.Color.Yellow.ToArgb()).ToString(cul);
	}
	else {
	color=var__main_othercolor;
	}
	text= ("Match ") + (((((matchIndex) == "") ? 0 : double.Parse(matchIndex, cul))+(1)).ToString(cul)) + (": ");
	__main_tb2.MarkRange((__main_m).Index, (__main_m).Length, System.Drawing.Color.FromArgb(((System.Windows.Forms.Control)(__main_tb2)).ForeColor.ToArgb()), System.Drawing.Color.FromArgb((int)(((color) == "") ? 0 : double.Parse(color, cul))));
	matchIndex=((((matchIndex) == "") ? 0 : double.Parse(matchIndex, cul))+(1)).ToString(cul);
	__main_m.Value=(__main_m).NextMatch();
	}
	}
	// Ends the update mode opened above so both boxes repaint.
	__main_tb2.EndUpdate();
	__main_tb3.EndUpdate();
return("");
} catch (System.Exception ex) {
	// A failure after update mode began is recorded in lastError, the locals are kept, and doit
	// calls itself with err_main_doit set. That call only turns tb1 red and ends the updates. A
	// failure before that point goes to ShowError.
	if(errorStage > 0) {
	lastError=ex;
	err_main_doit=errorStage;
	// The locals are kept in declaration order.
	localVars=new object[]{matchIndex,color,text,start,groupIndex,groupText,groupStart,count,piece,nextPiece};
	return __main_doit();
	}

ShowError(ex, "_main_doit");return "";}
}private string __main_mark1(){
			string markIndex = "";
			string color = "";
			// Paints tb3 from the lists doit filled: first each match range in the alternating
			// colors, then each group range in a second pass.
			try {
	markIndex=("0");
	// Entries are read back in the order doit added them. As in the text box, matches 0, 2, 4 get
	// yellow and matches 1, 3, 5 var__main_othercolor.
	double lastMark=((System.Collections.ArrayList)htControls["__main_als"]).Count-(1);
	double markNumber=(((markIndex) == "") ? 0 : double.Parse(markIndex, cul));
	while (markNumber<=lastMark) {
	if (( __main_iseven(markIndex).ToString().ToLower(cul) == ("true") )) {
	color=(System.Drawing.Color.Yellow.ToArgb()).ToString(cul);
	}
	else {
	color=var__main_othercolor;
	}
	// Start and length come back from the lists as strings and are parsed to ints. tb3's fore
	// color is kept and only the background changes.
	__main_tb3.MarkRange((int)(double.Parse(((System.Collections.ArrayList)htControls["__main_als"])[(int)((((markIndex) == "") ? 0 : double.Parse(markIndex, cul)))].ToString(), cul)), (int)(double.Parse(((System.Collections.ArrayList)htControls["__main_all"])[(int)((((markIndex) == "") ? 0 : double.Parse(markIndex, cul)))].ToString(), cul)), System.Drawing.Color.FromArgb(((System.Windows.Forms.Control)(__main_tb3)).ForeColor.ToArgb()), System.Drawing.Color.FromArgb((int)(((color) == "") ? 0 : double.Parse(color, cul))));
	markNumber=markNumber+(1);
	markIndex=markNumber.ToString(cul);
	}
	markIndex=("0");
	// Every group range gets the fixed ARGB value -23040, whatever the index of the match it
	// belongs to.
	double lastGroup=((System.Collections.ArrayList)htControls["__main_algs"]).Count-(1);
	double groupNumber=(((markIndex) == "") ? 0 : double.Parse(markIndex, cul));
	while (groupNumber<=lastGroup) {
	__main_tb3.MarkRange((int)(double.Parse(((System.Collections.ArrayList)htControls["__main_algs"])[(int)((((markIndex) == "") ? 0 : double.Parse(markIndex, cul)))].ToString(), cul)), (int)(double.Parse(((System.Collections.ArrayList)htControls["__main_algl"])[(int)((((markIndex) == "") ? 0 : double.Parse(markIndex, cul)))].ToString(), cul)), System.Drawing.Color.FromArgb(((System.Windows.Forms.Control)(__main_tb3)).ForeColor.ToArgb()), System.Drawing.Color.FromArgb(-23040));
	groupNumber=groupNumber+(1);
	markIndex=groupNumber.ToString(cul);
	}
return("");} catch (System.Exception ex) {
ShowError(ex, "_main_mark1");
return "";}
}private bool __main_iseven(string var__main_num){
			// A parse failure is reported through ShowError and returns false, so that index gets
			// the odd color.
			try {
	// Returns true when the number divides by two with no remainder: "0" gives 0/2-0=0, so true;
	// "3" gives 1.5-1=0.5, so false. An empty string counts as 0. Callers therefore give indexes
	// 0, 2, 4 yellow and indexes 1, 3, 5 var__main_othercolor.
	if (((((var__main_num) == "") ? 0 : double.Parse(var__main_num, cul)) / 2 - System.Math.Floor((((var__main_num) == "") ? 0 : double.Parse(var__main_num, cul)) / 2)).ToString(cul) == ("0")) {
	return bool.Parse("true");
	}
	return bool.Parse("false");
} catch (System.Exception ex) {
ShowError(ex, "_main_iseven");
return false;} 
}private string __main_chbi_click(){
			// Reruns the test; registered in htSubs under __main_chbi_click so it can be found by
			// name.
			try {
__main_doit();
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_chbi_click");return "";}
}private string __main_chbm_click(){
			// Reruns the test; registered in htSubs under __main_chbm_click.
			try {
__main_doit();
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_chbm_click");return "";}
}private string __main_mmatch_click(){
			try {
	// Makes Match the only mode checked, then updates the layout before doit so the boxes already
	// have their final size.
	__main_mmatch.Checked=bool.Parse(("true").ToLower(cul));
	__main_msplit.Checked=bool.Parse(("false").ToLower(cul));
	__main_mreplace.Checked=bool.Parse(("false").ToLower(cul));
__main_hideshowpanel();
__main_doit();
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_mmatch_click");return "";}
}private string __main_msplit_click(){
			try {
	// Makes Split the only mode checked; the panel hides and doit refills tb3 with pieces.
	__main_mmatch.Checked=bool.Parse(("false").ToLower(cul));
	__main_msplit.Checked=bool.Parse(("true").ToLower(cul));
	__main_mreplace.Checked=bool.Parse(("false").ToLower(cul));
__main_hideshowpanel();
__main_doit();
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_msplit_click");return "";}
}private string __main_mreplace_click(){
			try {
	// Makes Replace the only mode checked; the panel becomes visible and doit writes the replaced
	// text to tb3.
	__main_mmatch.Checked=bool.Parse(("false").ToLower(cul));
	__main_msplit.Checked=bool.Parse(("false").ToLower(cul));
	__main_mreplace.Checked=bool.Parse(("true").ToLower(cul));
__main_hideshowpanel();
__main_doit();
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_mreplace_click");return "";}
}private string __main_mignorecase_click(){
			try {
	// Flips the flag by comparing its text with "true" and negating it, then rebuilds the regex
	// through doit.
	__main_mignorecase.Checked=bool.Parse(((!( __main_mignorecase.Checked.ToString(cul).ToLower(cul) == ("true"))).ToString(cul)).ToLower(cul));
__main_doit();
} catch (System.Exception ex) {

ShowError(ex, "_main_mignorecase_click");
}
return ("");}private string __main_mmultiline_click(){
			try {
	// Flips Multiline the same way and reruns the test with the new option.
	__main_mmultiline.Checked=bool.Parse(((!( __main_mmultiline.Checked.ToString(cul).ToLower(cul) == ("true"))).ToString(cul)).ToLower(cul));
__main_doit();
} catch (System.Exception ex) {

ShowError(ex, "_main_mmultiline_click");
}
return ("");}private string __main_mform_close(){
			try {
// Writes the current menu flags when the form closes, so the next start restores them.
__main_savesettings();
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_mform_close");return "";}
}private string __main_mexit_click(){
			try {
// Closes mainForm if one is set; otherwise CloseProgram shuts down streams and controls directly.
if (mainForm != null) { mainForm.Close(); } else { CloseProgram(); }
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_mexit_click");return "";}
}private string __main_minfo_click(){
			string info = "";
			try {
// Builds a fixed about text from lines joined by CRLF and shows it in a plain message box.
info="RegExTest v 0.1" + "\r\n";
info = info + "----------------------" + "\r\n";
info = info + "Coded by Jordan Example (c) 2011" + "\r\n";
info = info + "FCTB control" + "\r\n";
info = info + "(c) Casey Sample";
System.Windows.Forms.MessageBox.Show((info), "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_minfo_click");return "";}
}private string __main_mrehelp_click(){
			try {
	// Opens the help text file by its bare name with no arguments.
	Other.Shell(("RegExp_intro.txt"),(""));
return("");} catch (System.Exception ex) {

ShowError(ex, "_main_mrehelp_click");return "";}
}private string __main_mload_click(){
			try {
// Any result but Cancel loads the chosen file into the source text box.
if (__main_od.ShowDialog() != System.Windows.Forms.DialogResult.Cancel) {
	// Replaces tb2's content with the chosen file, which fires tb2's change handler and reruns
	// doit.
	__main_tb2.LoadFromFile(((System.Windows.Forms.FileDialog)(__main_od)).FileName);
}
} catch (System.Exception ex) {

ShowError(ex, "_main_mload_click");
}
return ("");}private string __main_msave_click(){
			string fileName = "";
			try {
// Any result but Cancel saves tb3's text to the chosen name.
if (__main_sd.ShowDialog() != System.Windows.Forms.DialogResult.Cancel) {
	fileName=((System.Windows.Forms.FileDialog)(__main_sd)).FileName;
	// Adds ".txt" unless the name already ends with it in any case: "result" becomes "result.txt"
	// and "a.TXT" is kept.
	if (fileName.ToLower(cul).IndexOf(".txt", fileName.Length - 4) == -1) {
	fileName=(fileName) + (".txt");
	}
	// Writes tb3's plain text with the second argument false.
	__main_tb3.SaveToFile(fileName, bool.Parse(("false").ToLower(cul)));
}
} catch (System.Exception ex) {

ShowError(ex, "_main_msave_click");
}
return ("");}private string __main_trim(string var__main_s_input){
			try {
// Removes only space characters, first from the front one at a time, then from the end; other
// whitespace is left in place.
while(( Other.SubString(var__main_s_input,0,1) == (" ")
)){
		var__main_s_input = var__main_s_input.Remove(0,1);


}
while(( Other.SubString(var__main_s_input,(int)(var__main_s_input.Length - 1d),1) == (" ")
)){
		var__main_s_input = var__main_s_input.Remove((int)(var__main_s_input.Length - 1d),1);


}
return(var__main_s_input);} catch (System.Exception ex) {

ShowError(ex, "_main_trim");return "";}
}private void initialize () {
// Registers each sub by name in htSubs: trim as del1 because it takes a string, all others as
// del0. Hashtable.Add throws on a repeated key, so initialize must run only once.
htSubs.Add("__main_trim",((del1)(__main_trim)));
htSubs.Add("__main_msave_click",((del0)(__main_msave_click)));
htSubs.Add("__main_mload_click",((del0)(__main_mload_click)));
htSubs.Add("__main_mrehelp_click",((del0)(__main_mrehelp_click)));
htSubs.Add("__main_minfo_click",((del0)(__main_minfo_click)));
htSubs.Add("__main_mexit_click",((del0)(__main_mexit_click)));
htSubs.Add("__main_mform_close",((del0)(__main_mform_close)));
htSubs.Add("__main_mmultiline_click",((del0)(__main_mmultiline_click)));
htSubs.Add("__main_mignorecase_click",((del0)(__main_mignorecase_click)));
htSubs.Add("__main_mreplace_click",((del0)(__main_mreplace_click)));
htSubs.Add("__main_msplit_click",((del0)(__main_msplit_click)));
htSubs.Add("__main_mmatch_click",((del0)(__main_mmatch_click)));
htSubs.Add("__main_chbm_click",((del0)(__main_chbm_click)));
htSubs.Add("__main_chbi_click",((del0)(__main_chbi_click)));
htSubs.Add("__main_mark1",((del0)(__main_mark1)));
htSubs.Add("__main_doit",((del0)(__main_doit)));
htSubs.Add("__main_tb2_b4ppctextchanged",((del0)(__main_tb2_b4ppctextchanged)));
htSubs.Add("__main_tb1_b4ppctextchanged",((del0)(__main_tb1_b4ppctextchanged)));
htSubs.Add("__main_hideshowpanel",((del0)(__main_hideshowpanel)));
htSubs.Add("__main_text1changed_newevent",((del0)(__main_text1changed_newevent)));
htSubs.Add("__main_savesettings",((del0)(__main_savesettings)));
htSubs.Add("__main_loadsettings",((del0)(__main_loadsettings)));
htSubs.Add("__main_app_start",((del0)(__main_app_start)));
 // The main form is built first, since the panel and menus below attach to it.
 __main_mform=new Dbasic.EnhancedControls.CEnhancedForm(this);
__main_mform.name="__main_mform";
		((System.Windows.Forms.Control)(__main_mform)).Text="RegExTester";
		((System.Windows.Forms.Control)(__main_mform)).BackColor=(System.Drawing.Color.FromArgb(-2302756));
// Paints the form's whole client area with its back color.
__main_mform.graphics.FillRectangle(new System.Drawing.SolidBrush(((System.Windows.Forms.Control)(__main_mform)).BackColor), 0,0, ((System.Windows.Forms.Control)(__main_mform)).Width, ((System.Windows.Forms.Control)(__main_mform)).Height);



		// AddEvents is called before the form is stored in htControls under its name, and each
		// control below follows the same order.
		__main_mform.AddEvents();htControls.Add("__main_mform", __main_mform);
__main_sd=new System.Windows.Forms.SaveFileDialog();
		((System.Windows.Forms.FileDialog)(__main_sd)).Filter="TXT Files|*.txt*";
htControls.Add("__main_sd", __main_sd);
__main_od=new System.Windows.Forms.OpenFileDialog();
		((System.Windows.Forms.FileDialog)(__main_od)).Filter="TXT Files|*.txt*";
htControls.Add("__main_od", __main_od);
// Panel design geometry: 240 wide, 26 high at top 60. app_start later moves it under tb1 and keeps
// 26 as the height to restore.
__main_pnl1=new Dbasic.EnhancedControls.CEnhancedPanel(this);
__main_pnl1.name="__main_pnl1";
		((System.Windows.Forms.Control)(__main_pnl1)).Left=0;
		((System.Windows.Forms.Control)(__main_pnl1)).Top=60;
		((System.Windows.Forms.Control)(__main_pnl1)).Width=240;
		((System.Windows.Forms.Control)(__main_pnl1)).Height=26;
		((System.Windows.Forms.Control)(__main_pnl1)).BackColor=(System.Drawing.Color.FromArgb(-8355776));
		((System.Windows.Forms.Control)(__main_pnl1)).Enabled=true;
		((System.Windows.Forms.Control)(__main_pnl1)).Visible=true;


		__main_pnl1.AddEvents();((System.Windows.Forms.Control)(__main_mform)).Controls.Add((System.Windows.Forms.Control)__main_pnl1);
htControls.Add("__main_pnl1", __main_pnl1);
// The label and the replacement box are children of the panel, so hiding the panel hides both.
__main_label1=new Dbasic.EnhancedControls.CEnhancedLabel(this);
__main_label1.name="__main_label1";
		__main_label1.Left=3;
		__main_label1.Top=5;
		__main_label1.Width=65;
		__main_label1.Height=17;
		__main_label1.Text="Replace: ";
		__main_label1.BackColor=(System.Drawing.Color.FromArgb(-2302756));
		__main_label1.ForeColor=(System.Drawing.Color.FromArgb(-16777216));
		__main_label1.MyEnabled=true;
		__main_label1.Visible=true;
		__main_label1.Transparent=false;
		__main_label1.Font=new System.Drawing.Font(__main_label1.Font.Name, (float)(9),__main_label1.Font.Style);((System.Windows.Forms.Control)(__main_pnl1)).Controls.Add((System.Windows.Forms.Control)__main_label1);
htControls.Add("__main_label1", __main_label1);
// The replacement box is single-line, 168 wide, placed to the right of the label.
__main_tbreplace=new Dbasic.EnhancedControls.CEnhancedTextBox(this);
__main_tbreplace.name="__main_tbreplace";
		((System.Windows.Forms.Control)(__main_tbreplace)).Left=70;
		((System.Windows.Forms.Control)(__main_tbreplace)).Top=2;
		((System.Windows.Forms.Control)(__main_tbreplace)).Width=168;
		((System.Windows.Forms.Control)(__main_tbreplace)).Text="";
		((System.Windows.Forms.Control)(__main_tbreplace)).BackColor=(System.Drawing.Color.FromArgb(-1));
		((System.Windows.Forms.Control)(__main_tbreplace)).ForeColor=(System.Drawing.Color.FromArgb(-16777216));
		((System.Windows.Forms.Control)(__main_tbreplace)).Enabled=true;
		((System.Windows.Forms.Control)(__main_tbreplace)).Visible=true;
		((System.Windows.Forms.Control)(__main_tbreplace)).Height=22;
		((System.Windows.Forms.Control)(__main_tbreplace)).Font=new System.Drawing.Font(((System.Windows.Forms.Control)(__main_tbreplace)).Font.Name, (float)(9),((System.Windows.Forms.Control)(__main_tbreplace)).Font.Style);		__main_tbreplace.multiline=false;


		__main_tbreplace.AddEvents();((System.Windows.Forms.Control)(__main_pnl1)).Controls.Add((System.Windows.Forms.Control)__main_tbreplace);
htControls.Add("__main_tbreplace", __main_tbreplace);
// AddToObject attaches each menu by its parent's name: Mode and Menu go on the form, and the
// entries below go under one of them.
__main_moptions=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_moptions.name="__main_moptions";
	__main_moptions.Text="Mode";
	__main_moptions.Enabled=true;
	__main_moptions.Checked=false;
	__main_moptions.AddToObject("__main_mform");
	__main_moptions.AddEvents();
htControls.Add("__main_moptions", __main_moptions);
// Match starts checked at design time, but loadsettings then sets all five flags from the file or
// from its defaults.
__main_mmatch=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_mmatch.name="__main_mmatch";
	__main_mmatch.Text="Match";
	__main_mmatch.Enabled=true;
	__main_mmatch.Checked=true;
	__main_mmatch.AddToObject("__main_moptions");
	__main_mmatch.AddEvents();
htControls.Add("__main_mmatch", __main_mmatch);
__main_msplit=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_msplit.name="__main_msplit";
	__main_msplit.Text="Split";
	__main_msplit.Enabled=true;
	__main_msplit.Checked=false;
	__main_msplit.AddToObject("__main_moptions");
	__main_msplit.AddEvents();
htControls.Add("__main_msplit", __main_msplit);
__main_mreplace=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_mreplace.name="__main_mreplace";
	__main_mreplace.Text="Replace";
	__main_mreplace.Enabled=true;
	__main_mreplace.Checked=false;
	__main_mreplace.AddToObject("__main_moptions");
	__main_mreplace.AddEvents();
htControls.Add("__main_mreplace", __main_mreplace);
__main_menu1=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_menu1.name="__main_menu1";
	__main_menu1.Text="---------------";
	__main_menu1.Enabled=true;
	__main_menu1.Checked=false;
	__main_menu1.AddToObject("__main_moptions");
	__main_menu1.AddEvents();
htControls.Add("__main_menu1", __main_menu1);
__main_mignorecase=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_mignorecase.name="__main_mignorecase";
	__main_mignorecase.Text="Ignore Case";
	__main_mignorecase.Enabled=true;
	__main_mignorecase.Checked=false;
	__main_mignorecase.AddToObject("__main_moptions");
	__main_mignorecase.AddEvents();
htControls.Add("__main_mignorecase", __main_mignorecase);
__main_mmultiline=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_mmultiline.name="__main_mmultiline";
	__main_mmultiline.Text="Multiline";
	__main_mmultiline.Enabled=true;
	__main_mmultiline.Checked=false;
	__main_mmultiline.AddToObject("__main_moptions");
	__main_mmultiline.AddEvents();
htControls.Add("__main_mmultiline", __main_mmultiline);
__main_mmenu=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_mmenu.name="__main_mmenu";
	__main_mmenu.Text="Menu";
	__main_mmenu.Enabled=true;
	__main_mmenu.Checked=false;
	__main_mmenu.AddToObject("__main_mform");
	__main_mmenu.AddEvents();
htControls.Add("__main_mmenu", __main_mmenu);
// File and help entries under Menu, whose click handlers are the __main_m* subs registered above.
__main_msave=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_msave.name="__main_msave";
	__main_msave.Text="Save Result";
	__main_msave.Enabled=true;
	__main_msave.Checked=false;
	__main_msave.AddToObject("__main_mmenu");
	__main_msave.AddEvents();
htControls.Add("__main_msave", __main_msave);
__main_mload=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_mload.name="__main_mload";
	__main_mload.Text="Load Text";
	__main_mload.Enabled=true;
	__main_mload.Checked=false;
	__main_mload.AddToObject("__main_mmenu");
	__main_mload.AddEvents();
htControls.Add("__main_mload", __main_mload);
__main_menu3=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_menu3.name="__main_menu3";
	__main_menu3.Text="---------------";
	__main_menu3.Enabled=true;
	__main_menu3.Checked=false;
	__main_menu3.AddToObject("__main_mmenu");
	__main_menu3.AddEvents();
htControls.Add("__main_menu3", __main_menu3);
__main_mrehelp=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_mrehelp.name="__main_mrehelp";
	__main_mrehelp.Text="RegEx Help";
	__main_mrehelp.Enabled=true;
	__main_mrehelp.Checked=false;
	__main_mrehelp.AddToObject("__main_mmenu");
	__main_mrehelp.AddEvents();
htControls.Add("__main_mrehelp", __main_mrehelp);
__main_minfo=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_minfo.name="__main_minfo";
	__main_minfo.Text="Info";
	__main_minfo.Enabled=true;
	__main_minfo.Checked=false;
	__main_minfo.AddToObject("__main_mmenu");
	__main_minfo.AddEvents();
htControls.Add("__main_minfo", __main_minfo);
__main_mexit=new Dbasic.EnhancedControls.CEnhancedMenu(this);
__main_mexit.name="__main_mexit";
	__main_mexit.Text="Exit";
	__main_mexit.Enabled=true;
	__main_mexit.Checked=false;
	__main_mexit.AddToObject("__main_mmenu");
	__main_mexit.AddEvents();
htControls.Add("__main_mexit", __main_mexit);
}
/// <summary>
/// Enhanced controls add the runtime event themselves; any other object is handed to
/// CEnhancedObject with its name.
/// </summary>
private void AddRuntimeEvent(string name, string eventName, string subName) {
				if(htControls[name] is IEnhancedControl) {
((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
return;
}
		CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
			}
/// <summary>
/// Treats "" and "0" as equal in either order, so an unset numeric string compares like zero.
/// </summary>
public bool CompareEqual(string lSide, string rSide) {
				if ( ((lSide == "") && (rSide == "0")) || ((lSide == "0") && (rSide == "")) ) return true;
return lSide == rSide;
			}
/// <summary>
/// Only an empty left side matches "0": LCompareEqual("", "0") is true, LCompareEqual("0", "") is
/// false.
/// </summary>
public bool LCompareEqual(string lSide, string rSide) {
				if ( (lSide == "") && (rSide == "0") ) return true;
return lSide == rSide;
			}
/// <summary>
/// Mirror of LCompareEqual: only an empty right side matches a left "0".
/// </summary>
public bool RCompareEqual(string lSide, string rSide) {
				if ( (lSide == "0") && (rSide == "") ) return true;
return lSide == rSide;
			}
/// <summary>
/// Returns true when the program is quitting, either already or because the user answered No, and
/// false when the user chose to continue.
/// </summary>
public bool ShowError(System.Exception ex, string subName) {
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
// Once quitting has begun, later errors show no dialog.
if (quitFlag) {
return true;
}
				// Enabled timers in htControls are paused while the dialog is open, so they cannot
				// raise more errors meanwhile.
				System.Collections.ArrayList tempTimers = new System.Collections.ArrayList();
				object cont;
				foreach(System.Collections.DictionaryEntry entry in htControls) {
					cont = entry.Value;
					if(cont is System.Windows.Forms.Timer) {
						if(((System.Windows.Forms.Timer)cont).Enabled) {
							((System.Windows.Forms.Timer)cont).Enabled = false;
tempTimers.Add(cont);
}
}
}
				
				// No sets quitFlag and closes mainForm if there is one; Yes re-enables only the
				// timers this call paused.
				if(System.Windows.Forms.MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No) {
					quitFlag = true;
					if (mainForm != null) {
						mainForm.Close();
						
					}
	return true;
}
else
				{
					foreach(System.Windows.Forms.Timer tim in tempTimers)
					{
						tim.Enabled = true;
					}
	return false;
}
			}
/// <summary>
/// Shuts everything down: sets the quit flag, drops the names map, closes all open streams, closes
/// every form except mainForm, stops timers, disposes each disposable control, and empties
/// htControls.
/// </summary>
public void CloseProgram() {
				object cont;
				
quitFlag = true;
shownForm = null;
if (CEnhancedObject.htShemotAzamim != null) CEnhancedObject.htShemotAzamim.Clear();
foreach(System.Collections.DictionaryEntry streamEntry in htStreams) {
			((IStream)streamEntry.Value).Close();

}
// Clearing after the loop keeps the enumeration from seeing a changed table.
htStreams.Clear();
				foreach(System.Collections.DictionaryEntry entry in htControls) {
					cont = entry.Value;
					if(cont is Dbasic.EnhancedControls.CEnhancedForm) {
						if(cont != mainForm)
							((Dbasic.EnhancedControls.CEnhancedForm)cont).Close();
}
else if(cont is System.Windows.Forms.Timer) {
							((System.Windows.Forms.Timer)cont).Enabled = false;
}
// A failing Dispose is ignored, so the remaining controls are still disposed.
try{
					if(cont != null && cont is System.IDisposable) ((System.IDisposable)cont).Dispose();
}
catch{}
}
htControls.Clear();
				System.GC.Collect();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
public System.Drawing.Color transColor = System.Drawing.Color.Violet;
public System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Violet);
/// <summary>
/// Maps sub names to their delegates, filled by initialize.
/// </summary>
public System.Collections.Hashtable htSubs = new System.Collections.Hashtable();
/// <summary>
/// Holds every control and runtime object by name, plus the four position lists doit uses.
/// </summary>
public CHtControls htControls = new CHtControls();
public System.Exception lastError;
public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();
public System.Threading.Thread tdRunning;
public string sender = ""; public string dateFormat;
public string timeFormat;
/// <summary>
/// Open file streams by key; only "_main_c1" is used here, and CloseProgram closes any left open.
/// </summary>
public System.Collections.Hashtable htStreams = new System.Collections.Hashtable();
public string b4pdir;
public static string cPPC;
public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
public System.Collections.CaseInsensitiveComparer caseNotCompare;
public System.Collections.Comparer caseCompare;
public CCompareNumbers numbersCompare;private Other Other;
/// <summary>
/// Set by ShowError or CloseProgram; from then on ShowError returns at once without a dialog.
/// </summary>
public bool quitFlag=false;
private System.Random rnd = new System.Random();
/// <summary>
/// Fixed en-US culture that ignores user overrides, used for every number-to-string conversion and
/// back so the decimal point stays ".".
/// </summary>
public static System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US", false);
/// <summary>
/// Snapshot of doit's locals taken when it fails after update mode began.
/// </summary>
private object[] localVars;
public static double scaleX = 1;
public static double scaleY = 1;
/// <summary>
/// Layout units are divided by fixX or fixY and multiplied back; with the default 1, units equal
/// pixels.
/// </summary>
public static double fixX = 1;
public static double fixY = 1;
/// <summary>
/// del0 to del3 are the delegate shapes for subs taking zero to three string arguments.
/// </summary>
public static bool autoScale = false; public delegate string del0();
 public delegate string del1(string a);
  public delegate string del2(string a, string b);
   public delegate string del3(string a, string b, string c);
	}
}
