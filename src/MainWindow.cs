/*
 * Types Devanagari text into a GTK text view from key presses. While the toggle action's label
 * reads "Type English", OnKeyPressEvent replaces each key press with inserted text and returns
 * true; otherwise it hands the key to the window's default handling. Keys pressed with Shift or
 * Ctrl held are first matched against literal characters. A press of Shift or Ctrl by itself sets
 * a sticky latch in modifierkey that changes what the next lowercase key means. For such a key a
 * character code is chosen into cd from the latches and, for the vowel keys a, e, i, o and u, from
 * lastkey; after each typed character cd is read back from the character left of the cursor, so it
 * is the context for the next key. The menu handlers clear, open and save the buffer as text, run
 * clipboard commands, open help files with xdg-open, and print the buffer, with printed carrying
 * the position from one OnPrintPage call to the next.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using Gtk;
using Mono.Unix;

public partial class MainWindow: Gtk.Window
{	
	public bool f { get; }
	/// <summary>
	/// Code of the character the next key is judged against. Each typed key reloads it from the
	/// character before the cursor. Backspace, Return, Tab, Delete, space and the cursor keys set
	/// it to the space keysym's value, 32, and a left Shift or left Ctrl press sets it to 0. It is
	/// cast to char when typed.
	/// </summary>
	int cd = 0;
	/// <summary>
	/// Copy of cd taken as a key enters the latch block, before that key overwrites cd. The a, e,
	/// i, o and u branches test it against their lists of codes.
	/// </summary>
	int lastkey = 0;
	/// <summary>
	/// Sticky modifier latches: index 0 for Shift, index 1 for Ctrl, with 1 meaning set. A press of
	/// the modifier key sets one, and the key that uses it clears it. So Shift pressed and
	/// released, then a, gives the Shift form of a in the latch block. While either latch is 1, the
	/// read-back of cd at the end of the key handler is skipped.
	/// </summary>
	int[] modifierkey = new int[2];
	/// <summary>
	/// State is masked to Shift and Ctrl before it is compared, so other modifier bits in the event,
	/// such as NumLock's, do not make the Ctrl branches miss.
	/// </summary>
	const Gdk.ModifierType CtrlState = Gdk.ModifierType.ControlMask;
	/// <summary>
	/// The event state is masked with this before comparing. Equal to ShiftCtrlState needs both
	/// Shift and Ctrl held; equal to CtrlState needs Ctrl held and Shift not held. So Ctrl alone
	/// can never take a Ctrl+Shift branch, and Ctrl+Shift never takes a Ctrl-only one.
	/// </summary>
	const Gdk.ModifierType ShiftCtrlState = Gdk.ModifierType.ShiftMask | CtrlState;
	public MainWindow (): base (Gtk.WindowType.Toplevel)
	{
		Build ();
		f = true;
		// Sets the view's font from a Pango description string, a family followed by a size of 12
		// points. Printing does not use it: OnPrintPage makes its own 14-point Font.
		textview1.ModifyFont (Pango.FontDescription.FromString ("Arial Unicode MS 12"));
	}

	/// <summary>
	/// Closing the window quits the main loop straight away, with no prompt to save the buffer.
	/// Setting RetVal to true marks the delete event as handled.
	/// </summary>
	protected void OnDeleteEvent (object sender, DeleteEventArgs a)
	{
		Application.Quit ();
		a.RetVal = true;
	}

	/// <summary>
	/// In Hindi mode a key goes through two stages. First comes a chain of direct branches that
	/// insert literal text for letters with Shift or Ctrl held, and for punctuation and digits.
	/// Every other key reaches a latch block that chooses a code into cd and inserts it. Returning
	/// true without calling the base handler keeps the text view from also inserting the key's own
	/// character; in this mode only the editing keys, cursor keys and space are passed on.
	/// </summary>
	[GLib.ConnectBefore]
	protected override bool OnKeyPressEvent (Gdk.EventKey evnt)
	{

		
		// The mapping depends on the label text alone, which OnTypeHindiActionActivated flips. In
		// the other mode cd and the latches are left as they are, so a latch set before switching
		// still acts on the first lowercase key after switching back.
		if (TypeHindiAction.Label.Equals ("Type English")) {


			// A left Shift or left Ctrl press drops the context to 0, a value that none of the
			// comparisons below matches. The right-hand modifier keys leave cd as it is.
			if (evnt.Key == Gdk.Key.Shift_L || evnt.Key == Gdk.Key.Control_L) {

				cd = 0;

			}
			// A Ctrl press only sets the latch. It heads the chain, so every branch below is
			// skipped. Because a latch is now set, the read-back at the end is skipped too, so the
			// handler returns true and nothing is typed.
			if (evnt.Key == Gdk.Key.Control_L || evnt.Key == Gdk.Key.Control_R) {

				modifierkey [1] = 1;

			}
				
		
		
			else if (evnt.Key == Gdk.Key.Shift_L || evnt.Key == Gdk.Key.Shift_R) {

				// The Shift press works the same way. With Caps Lock off, a letter typed while
				// Shift is held arrives as an uppercase keysym, and every uppercase letter has a
				// direct branch below. So the Shift latch decides the result only when Shift was
				// released before a lowercase key.
				modifierkey [0] = 1;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.A)) {
				
				// Each direct branch inserts its text at once and clears both latches. It does not
				// set cd: the character it typed becomes the context after the chain.
				textview1.Buffer.InsertAtCursor ('ऑ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.a)) {
				
				// Ctrl+a with Ctrl still held is taken here, ahead of the latch block. Letters
				// with no direct Ctrl branch, such as c, s, v and x, fall through to the latch
				// block, where the Ctrl latch set by the Ctrl press selects copy, save, paste or
				// cut.
				textview1.Buffer.InsertAtCursor ('अ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.A) {
				
				// This is Shift+A without Ctrl. The order matters: the Ctrl+Shift test for A must
				// come first, because this test alone would also match when Ctrl is held.
				textview1.Buffer.InsertAtCursor ('आ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.B) {
				
				textview1.Buffer.InsertAtCursor ('भ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.C) {
				
				textview1.Buffer.InsertAtCursor ('छ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.D)) {
				
				textview1.Buffer.InsertAtCursor ('ढ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.d)) {
				
				textview1.Buffer.InsertAtCursor ('ड'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.D) {
				
				textview1.Buffer.InsertAtCursor ('ध'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.E)) {
				
				textview1.Buffer.InsertAtCursor ('ऐ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.e)) {
				
				textview1.Buffer.InsertAtCursor ('ए'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.E) {
				
				textview1.Buffer.InsertAtCursor ('ै'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.F) {
				
				// Some branches insert a string literal instead of one char. The read-back at the
				// end of the handler keeps only the character just before the cursor as cd, so the
				// next key sees the last character of such a string.
				textview1.Buffer.InsertAtCursor ("फ़");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.G)) {
				
				textview1.Buffer.InsertAtCursor ('ग'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.g)) {
				
				textview1.Buffer.InsertAtCursor ("ग़");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.G) {
				
				textview1.Buffer.InsertAtCursor ('घ'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.H) {
				
				textview1.Buffer.InsertAtCursor ('ः'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.I)) {
				
				textview1.Buffer.InsertAtCursor ('ई'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.i)) {
				
				textview1.Buffer.InsertAtCursor ('इ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.I) {
				
				textview1.Buffer.InsertAtCursor ('ी'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.J)) {
				
				textview1.Buffer.InsertAtCursor ("ज़");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.j)) {
				
				textview1.Buffer.InsertAtCursor ('ञ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.J) {
				
				textview1.Buffer.InsertAtCursor ('झ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.K)) {
				
				textview1.Buffer.InsertAtCursor ("क़");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.k)) {
				
				textview1.Buffer.InsertAtCursor ('ष'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.K) {
				
				textview1.Buffer.InsertAtCursor ('ख'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.L) {
				
				textview1.Buffer.InsertAtCursor ('ळ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.M) {
				
				textview1.Buffer.InsertAtCursor ('ं'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.N)) {
				
				textview1.Buffer.InsertAtCursor ('ङ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.n)) {
				
				textview1.Buffer.InsertAtCursor ('ञ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;
			} else if (evnt.Key == Gdk.Key.N) {
				
				textview1.Buffer.InsertAtCursor ('ण'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.O)) {
				
				textview1.Buffer.InsertAtCursor ('औ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.o)) {
				
				textview1.Buffer.InsertAtCursor ('ओ'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.O) {
				
				textview1.Buffer.InsertAtCursor ('ौ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.P) {
				
				textview1.Buffer.InsertAtCursor ('फ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.Q)) {
				
				textview1.Buffer.InsertAtCursor ("ढ़");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.q)) {
				
				textview1.Buffer.InsertAtCursor ("ड़");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Q) {
				
				textview1.Buffer.InsertAtCursor ('\u200D'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.R)) {
				
				textview1.Buffer.InsertAtCursor ('आ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.r)) {
				
				textview1.Buffer.InsertAtCursor ('ृ'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.R) {
				
				textview1.Buffer.InsertAtCursor ('ऋ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.S)) {
				
				textview1.Buffer.InsertAtCursor ('ऽ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.S) {
				
				textview1.Buffer.InsertAtCursor ('श'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.T)) {
				
				textview1.Buffer.InsertAtCursor ('ठ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.t)) {
				
				textview1.Buffer.InsertAtCursor ('ट'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.T) {
				
				textview1.Buffer.InsertAtCursor ('थ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.U)) {
				
				textview1.Buffer.InsertAtCursor ('ऊ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.u)) {
				
				textview1.Buffer.InsertAtCursor ('उ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.U) {
				
				textview1.Buffer.InsertAtCursor ('ू'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.V) {
				
				textview1.Buffer.InsertAtCursor ('॥'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.W)) {
				
				textview1.Buffer.InsertAtCursor ('ऍ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.w)) {
				
				textview1.Buffer.InsertAtCursor ('ऑ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.W) {
				
				textview1.Buffer.InsertAtCursor ('\u200C'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.X)) {
				
				textview1.Buffer.InsertAtCursor ('०'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.X) {
				
				textview1.Buffer.InsertAtCursor ('ँ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.Y)) {
				
				textview1.Buffer.InsertAtCursor ("य़");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.y)) {
				
				textview1.Buffer.InsertAtCursor ("य़"); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Y) {
				
				textview1.Buffer.InsertAtCursor ("य़");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == ShiftCtrlState) && (evnt.Key == Gdk.Key.Z)) {
				
				textview1.Buffer.InsertAtCursor ('ॉ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (((evnt.State & ShiftCtrlState) == CtrlState) && (evnt.Key == Gdk.Key.z)) {
				
				textview1.Buffer.InsertAtCursor ('ॅ'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Z) {
				
				textview1.Buffer.InsertAtCursor ('।'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.less) {
				
				// Punctuation and digits are matched by keysym, which already reflects whether
				// Shift was held. Each of them types the same ASCII character whatever the latches
				// hold, and that character becomes the next key's context through the read-back.
				textview1.Buffer.InsertAtCursor ('<'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.comma) {
				
				textview1.Buffer.InsertAtCursor (",");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.greater) {
				
				textview1.Buffer.InsertAtCursor ('>'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.period) {
				
				textview1.Buffer.InsertAtCursor (".");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.question) {
				
				textview1.Buffer.InsertAtCursor ('?'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.slash) {
				
				textview1.Buffer.InsertAtCursor ('/'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.colon) {
				
				textview1.Buffer.InsertAtCursor (':'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.semicolon) {
				
				textview1.Buffer.InsertAtCursor (";");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.quotedbl) {
				
				textview1.Buffer.InsertAtCursor ('\"'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.apostrophe) {
				
				textview1.Buffer.InsertAtCursor ('\''.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.braceleft) {
				
				textview1.Buffer.InsertAtCursor ('{'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.bracketleft) {
				
				textview1.Buffer.InsertAtCursor ('['.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.braceright) {
				
				textview1.Buffer.InsertAtCursor ('}'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.bracketright) {
				
				textview1.Buffer.InsertAtCursor (']'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.backslash) {
				
				textview1.Buffer.InsertAtCursor ('\\'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.underscore) {
				
				textview1.Buffer.InsertAtCursor ('_'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.minus) {
				
				textview1.Buffer.InsertAtCursor ("-");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.plus) {
				
				textview1.Buffer.InsertAtCursor ('+'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.equal) {
				
				textview1.Buffer.InsertAtCursor ("=");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.asciitilde) {
				
				textview1.Buffer.InsertAtCursor ('~'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.grave) {
				
				textview1.Buffer.InsertAtCursor ("`");
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.exclam) {
				
				textview1.Buffer.InsertAtCursor ('!'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Key_1) {
				
				textview1.Buffer.InsertAtCursor ('1'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.at) {
				
				textview1.Buffer.InsertAtCursor ('@'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Key_2) {
				
				textview1.Buffer.InsertAtCursor ('2'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Key_3) {
				
				textview1.Buffer.InsertAtCursor ('3'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.dollar) {
				
				textview1.Buffer.InsertAtCursor ('$'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Key_4) {
				
				textview1.Buffer.InsertAtCursor ('4'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.percent) {
				
				textview1.Buffer.InsertAtCursor ('%'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Key_5) {
				
				textview1.Buffer.InsertAtCursor ('5'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.asciicircum) {
				
				textview1.Buffer.InsertAtCursor ('^'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Key_6) {
				
				textview1.Buffer.InsertAtCursor ('6'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.ampersand) {
				
				textview1.Buffer.InsertAtCursor ('&'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Key_7) {
				
				textview1.Buffer.InsertAtCursor ('7'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.asterisk) {
				
				textview1.Buffer.InsertAtCursor ('*'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Key_8) {
				
				textview1.Buffer.InsertAtCursor ('8'.ToString ());
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.parenleft) {
				
				textview1.Buffer.InsertAtCursor ('('.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Key_9) {
				
				textview1.Buffer.InsertAtCursor ('9'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.parenright) {
				
				textview1.Buffer.InsertAtCursor (')'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else if (evnt.Key == Gdk.Key.Key_0) {
				
				textview1.Buffer.InsertAtCursor ('0'.ToString ()); 
				modifierkey [0] = 0;
				modifierkey [1] = 0;

			} else {

				// lastkey is taken before any branch writes cd, so the vowel lists below compare
				// with the character typed before this key. Example: k, then a. The k sets cd to
				// 2325 and the read-back leaves it at 2325, so lastkey becomes 2325 here when a
				// arrives.
				lastkey = cd;

				if (evnt.Key == Gdk.Key.Shift_L || evnt.Key == Gdk.Key.Control_L) {

					cd = 0;

				}
				if (evnt.Key == Gdk.Key.Control_L || evnt.Key == Gdk.Key.Control_R) {

					modifierkey [1] = 1;

				} else if (evnt.Key == Gdk.Key.Shift_L || evnt.Key == Gdk.Key.Shift_R) {

					modifierkey [0] = 1;

				}
				

				// Editing and cursor keys are not mapped. Both latches are cleared and the key
				// goes to the base handler, so the text view itself deletes, moves the cursor or
				// breaks the line.
				if ((evnt.Key == Gdk.Key.BackSpace) || (evnt.Key == Gdk.Key.Return) || (evnt.Key == Gdk.Key.Home) || (evnt.Key == Gdk.Key.End) || (evnt.Key == Gdk.Key.Left) || (evnt.Key == Gdk.Key.Up) || (evnt.Key == Gdk.Key.Right) || (evnt.Key == Gdk.Key.Down) || (evnt.Key == Gdk.Key.Tab) || (evnt.Key == Gdk.Key.Page_Up) || (evnt.Key == Gdk.Key.Page_Down) || (evnt.Key == Gdk.Key.Delete)) {

					modifierkey [0] = 0;
					modifierkey [1] = 0;

					// The context becomes the space keysym's value, 32, as if a space had been
					// typed. That value is on every vowel list, so after Backspace or an arrow key
					// a vowel key with no latch chooses its first code. The early return also
					// skips the read-back at the end.
					cd = Convert.ToInt32 (Gdk.Key.space);
					return base.OnKeyPressEvent (evnt);
				} else if (evnt.Key == Gdk.Key.space) {

					modifierkey [0] = 0;
					modifierkey [1] = 0;

					// Space clears the latches, sets the same context of 32, and lets the text
					// view insert the space itself.
					cd = Convert.ToInt32 (Gdk.Key.space);
					return base.OnKeyPressEvent (evnt);
				} else if (evnt.Key == Gdk.Key.a) {
					// Latched forms are tested in order: both latches, then Ctrl, then Shift. Each
					// branch clears only the latches it used. Example: Shift pressed and released,
					// then a. Only index 0 is 1, so cd becomes 2310 and the Shift latch is
					// cleared, after which the read-back runs.
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2321;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2309;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2310;
							modifierkey [0] = 0;
						} else {
							cd = 2366;
						}
					} else {
						// With no latch, a types 2309 when lastkey is one of the listed codes and
						// 2366 otherwise. Traced: after a space, lastkey is 32, which is listed,
						// so a types 2309; after k, lastkey is 2325, not listed, so a types 2366.
						// Pressing a twice after a space gives 2309 then 2366, because 2309 itself
						// is not on this list.
						if ((lastkey == 32) || (lastkey == 65293) || (lastkey == 34) || (lastkey == 93) || (lastkey == 91) || (lastkey == 46) || (lastkey == 45) || (lastkey == 44) || (lastkey == 59) || (lastkey == 2384) || (lastkey == 2373) || (lastkey == 2377) || (lastkey == 2381) || (lastkey == 2400) || (lastkey == 2315) || (lastkey == 32) || (lastkey == 2404) || (lastkey == 2405)  || (lastkey == 2371) || (lastkey == 2307) || (lastkey == 2305) || (lastkey == 2306) || (lastkey == 13) || (lastkey == 2319) || (lastkey == 2320) || (lastkey == 2311) || (lastkey == 2312) || (lastkey == 2323) || (lastkey == 2324) || (lastkey == 2313) || (lastkey == 2314) || (lastkey == 2375) || (lastkey == 2376) || (lastkey == 2367) || (lastkey == 2368) || (lastkey == 2379) || (lastkey == 2380) || (lastkey == 2369) || (lastkey == 2370) || (lastkey == 33) || (lastkey == 34) || (lastkey == 35)) {
							cd = 2309;
						} else
							cd = 2366;
					}
				} else if (evnt.Key == Gdk.Key.b) {
					// b looks only at the Shift latch. If both latches are set, the Shift one is
					// used and cleared while the Ctrl latch stays 1. That also skips the
					// read-back, so cd stays 2349 and the Ctrl latch still applies to the next
					// key.
					if (modifierkey [0] == 1) {
						cd = 2349;
						modifierkey [0] = 0;
					} else {
						cd = 2348;
					}
				} else if (evnt.Key == Gdk.Key.c) {
					// Ctrl+C copies the selection to the system clipboard and leaves cd unchanged.
					// It returns before the insertion at the end, so nothing is typed.
					if (modifierkey [1] == 1) {
						Clipboard cl1 = textview1.GetClipboard (Gdk.Selection.Clipboard);
						textview1.Buffer.CopyClipboard (cl1);
						
						modifierkey [1] = 0;
						return true;
					} else if (modifierkey [0] == 1) {
						// The Ctrl latch is tested first. So with both latches set, c copies and
						// the Shift latch stays 1 for the next key. With only the Shift latch set,
						// c types 2331 and clears it.
						cd = 2331;
						modifierkey [0] = 0;
					} else {
						cd = 2330;
					}
				} else if (evnt.Key == Gdk.Key.d) {
					// d shows the shape most letters share. Both latches give one code and clear
					// both, Ctrl alone gives a second, and Shift alone a third, each clearing the
					// latch it used. With no latch the letter types a fixed code, 2342 here. Only
					// a, e, i, o and u consult lastkey, while q, r and z switch on cd.
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2338;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2337;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2343;
							modifierkey [0] = 0;
						} else {
							cd = 2342;
						}
					} else {
						if (cd == 2342)
							cd = 2342;
						else
							cd = 2342;
					}
				} else if (evnt.Key == Gdk.Key.e) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2320;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2319;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2376;
							modifierkey [0] = 0;
						} else {
							cd = 2375;
						}
					} else {
						// e's list holds a's codes 2309 and 2366 but not e's own 2319, 2320, 2375
						// and 2376. Traced: a after a space types 2309, so e next sees lastkey
						// 2309 and types 2319. k then e types 2375, since 2325 is not listed.
						if ((lastkey == 2309) || (lastkey == 2310) || (lastkey == 32) || (lastkey == 2309) || (lastkey == 2310) || (lastkey == 32) || (lastkey == 65293) || (lastkey == 34) || (lastkey == 93) || (lastkey == 91) || (lastkey == 46) || (lastkey == 45) || (lastkey == 44) || (lastkey == 59) || (lastkey == 2367) || (lastkey == 2386) || (lastkey == 2384) || (lastkey == 2365) || (lastkey == 2373) || (lastkey == 2377) || (lastkey == 2321) || (lastkey == 2381) || (lastkey == 2400) || (lastkey == 2315) || (lastkey == 32) || (lastkey == 2404) || (lastkey == 2405)  || (lastkey == 2371) || (lastkey == 2307) || (lastkey == 2305) || (lastkey == 2306) || (lastkey == 13) || (lastkey == 2366) || (lastkey == 2311) || (lastkey == 2312) || (lastkey == 2323) || (lastkey == 2324) || (lastkey == 2313) || (lastkey == 2314) || (lastkey == 2367) || (lastkey == 2368) || (lastkey == 2379) || (lastkey == 2380) || (lastkey == 2369) || (lastkey == 2370) || (lastkey == 33) || (lastkey == 34) || (lastkey == 35) || (lastkey == 36) || (lastkey == 37) || (lastkey == 38) || (lastkey == 40) || (lastkey == 41) || (lastkey == 42) || (lastkey == 43) || (lastkey == 47) || (lastkey == 58) || (lastkey == 60) || (lastkey == 61) || (lastkey == 62) || (lastkey == 63) || (lastkey == 64) || (lastkey == 92) || (lastkey == 94) || (lastkey == 95) || (lastkey == 96) || (lastkey == 123) || (lastkey == 124) || (lastkey == 125) || (lastkey == 126) || (lastkey == 127) || (lastkey == 128) || (lastkey == 129) || (lastkey == 130) || (lastkey == 2368) || (lastkey == 2379) || (lastkey == 2380) || (lastkey == 2369) || (lastkey == 2370) || (lastkey == 33) || (lastkey == 34) || (lastkey == 35) || (lastkey == 36) || (lastkey == 37) || (lastkey == 38) || (lastkey == 40) || (lastkey == 41) || (lastkey == 42) || (lastkey == 43) || (lastkey == 47) || (lastkey == 58) || (lastkey == 60) || (lastkey == 61) || (lastkey == 62) || (lastkey == 63) || (lastkey == 64) || (lastkey == 92) || (lastkey == 94) || (lastkey == 95) || (lastkey == 96) || (lastkey == 123) || (lastkey == 124) || (lastkey == 125) || (lastkey == 126) || (lastkey == 127) || (lastkey == 128) || (lastkey == 129)) {
							cd = 2319;
						} else
							cd = 2375;
					}
				} else if (evnt.Key == Gdk.Key.f) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2398;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2371;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2398;
							modifierkey [0] = 0;
						} else {
							cd = 2347;
						}
					} else {
						if (cd == 2347)
							cd = 2347;
						else
							cd = 2347;
					}
				} else if (evnt.Key == Gdk.Key.g) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2394;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2394;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2328;
							modifierkey [0] = 0;
						} else {
							cd = 2327;
						}
					} else {
						if (cd == 2327)
							cd = 2327;
						else
							cd = 2327;
					}
	
				} else if (evnt.Key == Gdk.Key.h) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							// For h, l, p, r and y, the Ctrl latch gives 2371 and both latches
							// give 2321. Those latched forms are therefore the same whichever of
							// these letters is pressed.
							cd = 2321;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2371;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2307;
							modifierkey [0] = 0;
						} else {
							cd = 2361;
						}
					} else {
						if (cd == 2361)
							cd = 2361;
						else
							cd = 2361;
					}
				} else if (evnt.Key == Gdk.Key.i) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2312;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2311;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2368;
							modifierkey [0] = 0;
						} else {
							cd = 2367;
						}
					} else {
						// i follows the same rule with its own list, which leaves out 2311, 2312,
						// 2367 and 2368. Traced: for k, a, i, the a gives 2366, which is listed,
						// so i types 2311; for k then i, lastkey is 2325 and i types 2367.
						if ((lastkey == 2309) || (lastkey == 2310) || (lastkey == 32) || (lastkey == 2309) || (lastkey == 2310) || (lastkey == 32) || (lastkey == 65293) || (lastkey == 34) || (lastkey == 93) || (lastkey == 91) || (lastkey == 46) || (lastkey == 45) || (lastkey == 44) || (lastkey == 59) || (lastkey == 2386) || (lastkey == 2384) || (lastkey == 2365) || (lastkey == 2373) || (lastkey == 2377) || (lastkey == 2321) || (lastkey == 2381) || (lastkey == 2400) || (lastkey == 2315) || (lastkey == 32) || (lastkey == 2404) || (lastkey == 2405)  || (lastkey == 2371) || (lastkey == 2307) || (lastkey == 2305) || (lastkey == 2306) || (lastkey == 13) || (lastkey == 2366) || (lastkey == 2319) || (lastkey == 2320) || (lastkey == 2323) || (lastkey == 2324) || (lastkey == 2313) || (lastkey == 2314) || (lastkey == 2375) || (lastkey == 2376) || (lastkey == 2379) || (lastkey == 2380) || (lastkey == 2369) || (lastkey == 2370) || (lastkey == 33) || (lastkey == 34) || (lastkey == 35) || (lastkey == 36) || (lastkey == 37) || (lastkey == 38) || (lastkey == 40) || (lastkey == 41) || (lastkey == 42) || (lastkey == 43) || (lastkey == 47) || (lastkey == 58) || (lastkey == 60) || (lastkey == 61) || (lastkey == 62) || (lastkey == 63) || (lastkey == 64) || (lastkey == 92) || (lastkey == 94) || (lastkey == 95) || (lastkey == 96) || (lastkey == 123) || (lastkey == 124) || (lastkey == 125) || (lastkey == 126) || (lastkey == 127) || (lastkey == 128) || (lastkey == 129) || (lastkey == 130)) {
							cd = 2311;
						} else
							cd = 2367;
					}
				} else if (evnt.Key == Gdk.Key.j) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2395;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2334;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2333;
							modifierkey [0] = 0;
						} else {
							cd = 2332;
						}
					} else {
						if (cd == 2332)
							cd = 2332;
						else
							cd = 2332;
					}
				} else if (evnt.Key == Gdk.Key.k) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2392;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2359;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2326;
							modifierkey [0] = 0;
						} else {
							cd = 2325;
						}
					} else {
						if (cd == 2325)
							cd = 2325;
						else
							cd = 2325;
					}
		
				} else if (evnt.Key == Gdk.Key.l) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2321;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2371;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2355;
							modifierkey [0] = 0;
						} else {
							cd = 2354;
						}
					} else {
						if (cd == 2354)
							cd = 2354;
						else
							cd = 2354;
					}
				} else if (evnt.Key == Gdk.Key.m) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2350;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2305;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2306;
							modifierkey [0] = 0;
						} else {
							cd = 2350;
						}
					} else {
						if (cd == 2350)
							cd = 2350;
						else
							cd = 2350;
					}
				} else if (evnt.Key == Gdk.Key.n) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2329;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2334;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2339;
							modifierkey [0] = 0;
						} else {
							cd = 2344;
						}
					} else {
						if (cd == 2344)
							cd = 2344;
						else
							cd = 2344;
					}
				} else if (evnt.Key == Gdk.Key.o) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2324;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2323;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2380;
							modifierkey [0] = 0;
						} else {
							cd = 2379;
						}
					} else {
						// o's list leaves out o's own codes 2323, 2324, 2379 and 2380. Traced:
						// after a space, o types 2323; after t, which types 2340, an unlisted
						// code, o types 2379.
						if ((lastkey == 2309) || (lastkey == 2310) || (lastkey == 32) || (lastkey == 65293) || (lastkey == 34) || (lastkey == 93) || (lastkey == 91) || (lastkey == 46) || (lastkey == 45) || (lastkey == 44) || (lastkey == 59) || (lastkey == 2386) || (lastkey == 2365) || (lastkey == 2381) || (lastkey == 2400) || (lastkey == 2315) || (lastkey == 32) || (lastkey == 2404) || (lastkey == 2405)  || (lastkey == 2371) || (lastkey == 2307) || (lastkey == 2305) || (lastkey == 2306) || (lastkey == 13) || (lastkey == 2366) || (lastkey == 2319) || (lastkey == 2320) || (lastkey == 2311) || (lastkey == 2312) || (lastkey == 2313) || (lastkey == 2314) || (lastkey == 2375) || (lastkey == 2376) || (lastkey == 2367) || (lastkey == 2368) || (lastkey == 2369) || (lastkey == 2370) || (lastkey == 33) || (lastkey == 34) || (lastkey == 35) || (lastkey == 36) || (lastkey == 37) || (lastkey == 38) || (lastkey == 40) || (lastkey == 41) || (lastkey == 42) || (lastkey == 43) || (lastkey == 47) || (lastkey == 58) || (lastkey == 60) || (lastkey == 61) || (lastkey == 62) || (lastkey == 63) || (lastkey == 64) || (lastkey == 92) || (lastkey == 94) || (lastkey == 95) || (lastkey == 96) || (lastkey == 123) || (lastkey == 124) || (lastkey == 125) || (lastkey == 126) || (lastkey == 127) || (lastkey == 128) || (lastkey == 129) || (lastkey == 130)) {
							cd = 2323;
						} else
							cd = 2379;
					}
				} else if (evnt.Key == Gdk.Key.p) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2321;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2371;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2347;
							modifierkey [0] = 0;
						} else {
							cd = 2346;
						}
					} else {
						if (cd == 2346)
							cd = 2346;
						else
							cd = 2346;
					}
				} else if (evnt.Key == Gdk.Key.q) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2397;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2396;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 8205;
							modifierkey [0] = 0;
						} else {
							cd = 2381;
						}
					} else {
						// q switches on cd, the character before the cursor. The first q after k
						// types 2381, and the read-back makes cd 2381. A second q then finds cd
						// equal to 2381 and types 8205 instead.
						if (cd == 2381)
							cd = 8205;
						else
							cd = 2381;
					}
				} else if (evnt.Key == Gdk.Key.r) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2321;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2371;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2315;
							modifierkey [0] = 0;
						} else {
							cd = 2352;
						}
					} else {
						// r works the same way. After anything but 2352 it types 2352; a second r,
						// with cd now 2352, types 2381. z is the reverse: it types 2381 first,
						// then 2352 if pressed again straight after.
						if (cd == 2352)
							cd = 2381;
						else
							cd = 2352;
					}
				} else if (evnt.Key == Gdk.Key.s) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2359;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							// Ctrl+S opens the save dialog from inside the key handler. The Ctrl
							// latch is cleared and it returns before the insertion at the end.
							FileChooserDialog chooser = new FileChooserDialog ("Save", this, FileChooserAction.Save, "Cancel", ResponseType.Cancel, "Save", ResponseType.Accept);
							// Run makes the dialog modal and waits for a response. Any answer but
							// Save (Accept) writes nothing, and the dialog is destroyed either
							// way.
							if (chooser.Run () == ((int)ResponseType.Accept)) {
								// ".odt" is appended unless the name ends with it. The buffer is
								// written as plain text with the default UTF-8 encoding.
								try {
									if (chooser.Filename.EndsWith (".odt"))
										System.IO.File.WriteAllText (chooser.Filename, textview1.Buffer.Text);
									else
										System.IO.File.WriteAllText (chooser.Filename + ".odt", textview1.Buffer.Text);
								} catch (Exception ex) {
									ShowError (ex);
								}
							}
							chooser.Destroy ();

							modifierkey [1] = 0;
							return true;
						} else if ((modifierkey [0] == 1)) {
							cd = 2358;
							modifierkey [0] = 0;
						} else {
							cd = 2360;
						}
					} else {
						if (cd == 2360)
							cd = 2360;
						else
							cd = 2360;
					}
				} else if (evnt.Key == Gdk.Key.t) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2336;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2335;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2341;
							modifierkey [0] = 0;
						} else {
							cd = 2340;
						}
					} else {
						if (cd == 2340)
							cd = 2340;
						else
							cd = 2340;
					}
				} else if (evnt.Key == Gdk.Key.u) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2314;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2313;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2370;
							modifierkey [0] = 0;
						} else {
							cd = 2369;
						}
					} else {
						// u's list leaves out u's own codes 2313, 2314, 2369 and 2370. Traced:
						// after a space, u types 2313; a second u then sees lastkey 2313 and types
						// 2369.
						if ((lastkey == 2309) || (lastkey == 2310) || (lastkey == 32) || (lastkey == 65293) || (lastkey == 34) || (lastkey == 93) || (lastkey == 91) || (lastkey == 46) || (lastkey == 45) || (lastkey == 44) || (lastkey == 59) || (lastkey == 2386) || (lastkey == 2384) || (lastkey == 2365) || (lastkey == 2373) || (lastkey == 2377) || (lastkey == 2321) || (lastkey == 2381) || (lastkey == 2400) || (lastkey == 2315) || (lastkey == 32) || (lastkey == 2404) || (lastkey == 2405)  || (lastkey == 2371) || (lastkey == 2307) || (lastkey == 2305) || (lastkey == 2306) || (lastkey == 13) || (lastkey == 2366) || (lastkey == 2319) || (lastkey == 2320) || (lastkey == 2311) || (lastkey == 2312) || (lastkey == 2323) || (lastkey == 2324) || (lastkey == 2375) || (lastkey == 2376) || (lastkey == 2367) || (lastkey == 2368) || (lastkey == 2379) || (lastkey == 2380) || (lastkey == 33) || (lastkey == 34) || (lastkey == 35) || (lastkey == 36) || (lastkey == 37) || (lastkey == 38) || (lastkey == 40) || (lastkey == 41) || (lastkey == 42) || (lastkey == 43) || (lastkey == 47) || (lastkey == 58) || (lastkey == 60) || (lastkey == 61) || (lastkey == 62) || (lastkey == 63) || (lastkey == 64) || (lastkey == 92) || (lastkey == 94) || (lastkey == 95) || (lastkey == 96) || (lastkey == 123) || (lastkey == 124) || (lastkey == 125) || (lastkey == 126) || (lastkey == 127) || (lastkey == 128) || (lastkey == 129) || (lastkey == 130)) {
							cd = 2313;
						} else
							cd = 2369;
					}
				} else if (evnt.Key == Gdk.Key.v) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2405;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							// Ctrl+V pastes through the buffer; cd keeps its old value and it
							// returns before the insertion below.
							Clipboard cl1 = textview1.GetClipboard (Gdk.Selection.Clipboard);
							textview1.Buffer.PasteClipboard (cl1);
	
							modifierkey [1] = 0;
							return true;
						} else if ((modifierkey [0] == 1)) {
							cd = 2405;
							modifierkey [0] = 0;
						} else {
							cd = 2357;
						}
					} else {
						if (cd == 2357)
							cd = 2357;
						else
							cd = 2357;
					}
				} else if (evnt.Key == Gdk.Key.w) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2317;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2321;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 8204;
							modifierkey [0] = 0;
						} else {
							cd = 2357;
						}
					} else {
						if (cd == 2357)
							cd = 2357;
						else
							cd = 2357;
					}
				} else if (evnt.Key == Gdk.Key.x) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2406;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							Clipboard cl1 = textview1.GetClipboard (Gdk.Selection.Clipboard);
							// Cut removes the selection after copying it; the true argument treats
							// text as editable by default. Like copy and paste, it returns before
							// anything is typed and leaves cd unchanged.
							textview1.Buffer.CutClipboard (cl1, true);
							modifierkey [1] = 0;
							return true;
						} else if ((modifierkey [0] == 1)) {
							cd = 2305;
							modifierkey [0] = 0;
						} else {
							cd = 2306;
						}
					} else {
						if (cd == 2352)
							cd = 2306;
						else
							cd = 2306;
					}
				} else if (evnt.Key == Gdk.Key.y) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2321;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2371;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2399;
							modifierkey [0] = 0;
						} else {
							cd = 2351;
						}
					} else {
						if (cd == 2351)
							cd = 2351;
						else
							cd = 2351;
					}
				} else if (evnt.Key == Gdk.Key.z) {
					if ((modifierkey [1] == 1) || (modifierkey [0] == 1)) {
						if ((modifierkey [1] == 1) && (modifierkey [0] == 1)) {
							cd = 2377;
							modifierkey [0] = 0;
							modifierkey [1] = 0;
						} else if ((modifierkey [1] == 1)) {
							cd = 2373;

							modifierkey [1] = 0;
						} else if ((modifierkey [0] == 1)) {
							cd = 2404;
							modifierkey [0] = 0;
						} else {
							cd = 2381;
						}
					} else {
						if (cd == 2381)
							cd = 2352;
						else
							cd = 2381;
					}
				} else if (evnt.Key == Gdk.Key.less) {

					cd = 60;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.comma) {

					cd = 60;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.greater) {

					cd = 62;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.period) {

					cd = 60;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.question) {

					cd = 63;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.slash) {

					cd = 47;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.colon) {

					cd = 58;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.semicolon) {

					cd = 60;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.quotedbl) {

					cd = 34;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.apostrophe) {

					cd = 39;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.braceleft) {

					cd = 123;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.bracketleft) {

					cd = 91;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.braceright) {

					cd = 125;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.bracketright) {

					cd = 93;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.backslash) {

					cd = 92;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.underscore) {

					cd = 95;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.minus) {

					cd = 45;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.plus) {

					cd = 43;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.equal) {

					cd = 61;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.dead_tilde) {

					// A dead tilde key types the char with code 126 and clears both latches.
					// Through the read-back, that character becomes the next key's context.
					cd = 126;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.grave) {

					cd = 39;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.exclam) {

					cd = 33;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.Key_1) {

					cd = 49;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.at) {

					cd = 64;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.Key_2) {

					cd = 50;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.Key_3) {

					cd = 51;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.dollar) {

					cd = 36;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.Key_4) {

					cd = 52;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.percent) {

					cd = 37;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.Key_5) {

					cd = 53;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.acircumflex) {

					cd = 94;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.Key_6) {

					cd = 54;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.ampersand) {

					cd = 38;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.Key_7) {

					cd = 55;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.asterisk) {

					cd = 42;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.Key_8) {

					cd = 56;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.parenleft) {

					cd = 40;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.Key_9) {

					cd = 57;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.parenright) {

					cd = 41;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else if (evnt.Key == Gdk.Key.Key_0) {

					cd = 48;
					modifierkey [0] = 0;
					modifierkey [1] = 0;
				} else {
					// Keys that no branch names (Escape, Insert, Alt, function keys) type nothing.
					return true;
				}

				// Every path that does not return early inserts exactly one UTF-16 unit taken from
				// cd, so cd values must fit in a char.
				textview1.Buffer.InsertAtCursor (((char)cd).ToString ());
			}
			// With both latches clear a character was just typed: the one before the cursor is the
			// context for the next key (for the branch above it is cd itself).
			if ((modifierkey [0] == 0) && (modifierkey [1] == 0)) {
				// The insert mark is the cursor, which sits just after the new text. BackwardChar
				// returns false at the start of the buffer, and then cd keeps the value chosen
				// above. Char is a string, and [0] takes its first UTF-16 unit.
				TextIter typed = textview1.Buffer.GetIterAtMark (textview1.Buffer.InsertMark);
				if (typed.BackwardChar ())
					cd = typed.Char [0];
			}
			// Every Hindi-mode path that reaches this point ends the event with true, including a
			// lone Shift or Ctrl press. So the text view never inserts the raw key.
			return true;
		} else
			return base.OnKeyPressEvent (evnt);
	}

	/// <summary>
	/// Shared by both Save menu actions. Accept appends ".odt" unless the chosen name already
	/// ends with it. The dialog is destroyed whether or not a file was written.
	/// </summary>
	protected void OnSaveActionActivated (object sender, System.EventArgs e)
	{
		
		// Run returns the response as an int, which is compared with Accept. Cancel, or closing
		// the dialog, skips writing.
		FileChooserDialog chooser = new FileChooserDialog ("Save", this, FileChooserAction.Save, "Cancel", ResponseType.Cancel, "Save", ResponseType.Accept);
		if (chooser.Run () == ((int)ResponseType.Accept)) {
			try {
				// EndsWith here is case-sensitive. "notes" is saved as notes.odt, "notes.odt"
				// keeps its name, and "notes.ODT" becomes notes.ODT.odt. An existing file is
				// overwritten, and any exception, such as a denied path, is shown by ShowError.
				if (chooser.Filename.EndsWith (".odt"))
					System.IO.File.WriteAllText (chooser.Filename, textview1.Buffer.Text);
				else
					System.IO.File.WriteAllText (chooser.Filename + ".odt", textview1.Buffer.Text);
			} catch (Exception ex) {
				ShowError (ex);
			}
		}
		chooser.Destroy ();
			
	}

	protected void OnNewActionActivated (object sender, System.EventArgs e)
	{
		// Clears the buffer without asking to save. cd and the latches are not reset, so the first
		// key after this is judged against the context from before.
		textview1.Buffer.Text = "";
	}

	/// <summary>
	/// Replaces the whole buffer with the file read using the default encoding detection of
	/// File.ReadAllText. If the read fails, the text stays and the error is shown.
	/// </summary>
	protected void OnOpenActionActivated (object sender, System.EventArgs e)
	{
		FileChooserDialog chooser = new FileChooserDialog ("Open", this, FileChooserAction.Open, "Cancel", ResponseType.Cancel, "Open", ResponseType.Accept);
		if (chooser.Run () == ((int)ResponseType.Accept)) {
			try {
				// Loading leaves cd and the latches as they were. The next key is still judged
				// against the context from before the load, not against the new text.
				textview1.Buffer.Text = System.IO.File.ReadAllText (chooser.Filename);
			} catch (Exception ex) {
				ShowError (ex);
			}
		}
		chooser.Destroy ();
	}

	/// <summary>
	/// Shows why a file could not be read or written, or the text printed; the message is plain
	/// text, not markup.
	/// </summary>
	void ShowError (Exception ex)
	{
		// The message is passed as the argument to "{0}", so braces in it are not read as format
		// items. Run blocks until Close is pressed, and then the dialog is destroyed.
		MessageDialog messageDialog = new MessageDialog (this, DialogFlags.DestroyWithParent, MessageType.Error, ButtonsType.Close, false, "{0}", ex.Message);
		messageDialog.Run ();
		messageDialog.Destroy ();
	}

	protected void OnPasteActionActivated (object sender, System.EventArgs e)
	{
		// This is the same call as the Ctrl+v path of the key handler, but from the menu it leaves
		// cd and the latches untouched.
		Clipboard cl = textview1.GetClipboard (Gdk.Selection.Clipboard);
		textview1.Buffer.PasteClipboard (cl);
	}

	protected void OnCutActionActivated (object sender, System.EventArgs e)
	{
		Clipboard cl = textview1.GetClipboard (Gdk.Selection.Clipboard);
		// The true argument marks text as editable by default, so the selected text is removed as
		// well as copied to the clipboard.
		textview1.Buffer.CutClipboard (cl, true);
	}

	protected void OnCopyActionActivated (object sender, System.EventArgs e)
	{
		Clipboard cl = textview1.GetClipboard (Gdk.Selection.Clipboard);
		// Copies the selection, if there is one, to the system clipboard; the buffer itself does
		// not change.
		textview1.Buffer.CopyClipboard (cl);
	}

	protected void OnHelpActionActivated (object sender, System.EventArgs e)
	{
		
		// The path is built from the program's own folder, so it is found from any working
		// directory. xdg-open opens the file with the desktop's associated program; the path is
		// quoted so that it stays one argument.
		System.Diagnostics.Process.Start ("xdg-open", "\"" + System.IO.Path.Combine (System.AppDomain.CurrentDomain.BaseDirectory, "SmartKeyHelp/kbd-Ctrl.htm") + "\"");
	}

	protected void OnShowKeyboardActionActivated (object sender, System.EventArgs e)
	{
		// Same folder rule as the help page.
		System.Diagnostics.Process.Start ("xdg-open", "\"" + System.IO.Path.Combine (System.AppDomain.CurrentDomain.BaseDirectory, "SmartKeyHelp/Keyboard.jpg") + "\"");
	}

	protected void OnAboutSmartKeyActionActivated (object sender, System.EventArgs e)
	{
		// Shows a fixed information message. Run blocks until Close is pressed, and the dialog is
		// then destroyed.
		MessageDialog messageDialog = new MessageDialog (this, DialogFlags.DestroyWithParent, MessageType.Info, ButtonsType.Close, "SmartKey is developed by \n Velmerix Technologies \n for assistance contact 555-0100");
     
		messageDialog.Run ();
		messageDialog.Destroy ();
     

	}

	protected void OnQuitActionActivated (object sender, System.EventArgs e)
	{
		// Ends the main loop without any prompt, so unsaved text is lost.
		Application.Quit ();
	}

	protected void OnPrintActionActivated (object sender, System.EventArgs e)
	{
		

	}

	protected void OnPrintPreviewActionActivated (object sender, System.EventArgs e)
	{
		
	}

	/// <summary>
	/// Print runs synchronously with the default printer settings. OnPrintPage is called for each
	/// page.
	/// </summary>
	protected void OnPrintAction1Activated (object sender, System.EventArgs e)
	{
		// A new PrintDocument is made for each job, with OnPrintPage attached to lay out the
		// pages.
		PrintDocument pd = new PrintDocument ();
		pd.PrintPage += new PrintPageEventHandler (OnPrintPage);
		// printed is reset before each job so that printing starts at the first character. Without
		// it, a second print would begin where the last one ended, or fail in Substring if the
		// buffer had since grown shorter.
		printed = 0;
		try {
			// Exceptions thrown while printing end the job and are shown by ShowError.
			pd.Print ();
		} catch (Exception ex) {
			ShowError (ex);
		}
	}

	/// <summary>
	/// Characters of the buffer that the pages printed so far hold.
	/// </summary>
	int printed = 0;

	/// <summary>
	/// Draws the buffer from (100, 100), wrapped inside the page's margins. HasMorePages stays true
	/// while text is left, so what does not fit is continued on the next page.
	/// </summary>
	public void OnPrintPage (object sender, PrintPageEventArgs e)
	{
		// Only the text not yet printed is laid out. Example: if a 5000-character buffer fits 1800
		// characters on page one, printed becomes 1800, so page two starts at Substring(1800).
		string s = textview1.Buffer.Text.Substring (printed);
		Graphics g = e.Graphics;
		// The font is sized in points. It and the StringFormat are made for each page and disposed
		// at that page's end.
		Font drawFont = new Font ("Arial Unicode MS", 14);
		int startX = 100;
		int startY = 100;

		// The page is laid out in points, in which Mono's printer draws text whatever the page
		// unit: 72 of them make the inch that 100 of the margins' units make. LineLimit leaves a
		// line that does not fit whole at the page's bottom for the next page.
		g.PageUnit = GraphicsUnit.Point;
		StringFormat pageformat = new StringFormat (StringFormatFlags.LineLimit);
		// The corners are scaled from margin units to points by 0.72. Example: with startX at 100,
		// the left edge is 72 points, one inch in, and a MarginBounds.Right of 750 becomes 540
		// points. Text starts at (100, 100) whatever the left and top margins are, and stops at
		// the right and bottom margins.
		RectangleF area = RectangleF.FromLTRB (startX * 0.72f, startY * 0.72f, e.MarginBounds.Right * 0.72f, e.MarginBounds.Bottom * 0.72f);
		int fitted, lines;
		// MeasureString reports in fitted how many UTF-16 units of s fit in the area whole. An
		// empty buffer gives fitted 0 and a single blank page.
		g.MeasureString (s, drawFont, area.Size, pageformat, out fitted, out lines);
		// Exactly the measured part is drawn, with the same font, area and format, so the next
		// page starts where this one stopped.
		g.DrawString (s.Substring (0, fitted), drawFont, Brushes.Black, area, pageformat);
		printed += fitted;
        
		// Example: with 5000 units left and 1800 fitted, this is true. On the page where all the
		// remaining text fits, fitted equals s.Length and printing ends.
		e.HasMorePages = fitted < s.Length;
		drawFont.Dispose ();
		pageformat.Dispose ();
	}

	protected void OnTypeHindiActionActivated (object sender, System.EventArgs e)
	{

		// Each activation flips the label between the two texts. Any label other than "Type
		// English" becomes "Type English", and that label is what turns the Hindi mapping on in
		// OnKeyPressEvent.
		if (TypeHindiAction.Label.Equals ("Type English")) {
		TypeHindiAction.Label = "Type Hindi";
		} else {
		TypeHindiAction.Label= "Type English";
		}
	}
}
