/*
 * Checks how keys typed into the main window become Devanagari text. It covers vowel forms chosen
 * by what precedes them, Shift and Ctrl as latches or as held modifiers, doubled keys, characters
 * that pass through, editing keys and English mode. Each test builds a fresh window, types,
 * compares the buffer's whole text and destroys the window.
 */
using Gtk;
using Xunit;

public class TypingTests
{
	[Fact]
	public void StartsAsTheMainWindowInHindiMode ()
	{
		MainWindow win = Ui.Window ();
		// The window's child box holds the menu bar first and then a scrolled window around the
		// text view.
		Box box = (Box)win.Child;
		Assert.IsType<MenuBar> (box.Children [0]);
		Assert.IsType<TextView> (((ScrolledWindow)box.Children [1]).Child);
		Assert.NotNull (Ui.Item (win, "File", "Type English"));
		Assert.NotNull (Ui.Item (win, "Edit", "Paste"));
		Assert.NotNull (Ui.Item (win, "Help", "How to Type"));
		win.Destroy ();
	}

	[Fact]
	public void TypesHindi ()
	{
		MainWindow win = Ui.Window ();
		Ui.Type (win, "namaste");
		// Each a after a consonant becomes the long vowel sign: n+a gives ना, m+a मा, s+a सा, and
		// t+e gives ते.
		Assert.Equal ("नामासते", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void VowelsAreIndependentAtAWordStartAndSignsAfterAConsonant ()
	{
		MainWindow win = Ui.Window ();
		// After a space a vowel stands alone (a gives अ, e ए); after a consonant it becomes a sign
		// (ke के, ki कि).
		Ui.Type (win, "ka a e i o u ke ki ko ku");
		Assert.Equal ("का अ ए इ ओ उ के कि को कु", Ui.Typed (win));
		// A comma or a capital letter's character is the context for the next vowel too.
		Ui.Type (win, " k,a kAe Ka");
		// Ka gives खा: capital K gives ख, and the following a still joins it as a sign.
		Assert.Equal ("का अ ए इ ओ उ के कि को कु क,अ कआए खा", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void ShiftAndCtrlLatchUntilALetterTakesThem ()
	{
		MainWindow win = Ui.Window ();
		Ui.Key (win, Gdk.Key.Shift_L);
		// The Shift latch changes only the first k, giving ख and then क.
		Ui.Type (win, "kk");
		Ui.Key (win, Gdk.Key.Control_L);
		Ui.Type (win, "d");
		Ui.Key (win, Gdk.Key.Control_R);
		Ui.Key (win, Gdk.Key.Shift_R);
		// Right Ctrl and Right Shift latched together turn a into ऑ.
		Ui.Type (win, "a");
		// A capital letter, as Shift held down gives it, takes its own branch.
		Ui.Type (win, "K");
		Assert.Equal ("खकडऑख", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void HeldCtrlAndCtrlShiftPickTheirLettersWithNumLockOn ()
	{
		// The modifier state as X reports it while Ctrl (and Shift) are held down.
		const Gdk.ModifierType ctrl = Gdk.ModifierType.ControlMask | Gdk.ModifierType.Mod2Mask;
		MainWindow win = Ui.Window ();
		Ui.Key (win, Gdk.Key.Control_L, Gdk.ModifierType.Mod2Mask);
		Ui.Key (win, Gdk.Key.Shift_L, ctrl);
		// With Ctrl and Shift in the state, A gives ऑ, the same letter the Ctrl plus Shift latch
		// gives.
		Ui.Key (win, Gdk.Key.A, ctrl | Gdk.ModifierType.ShiftMask);
		// Held Ctrl, unlike the latch, applies to both d presses and gives ड twice.
		Ui.Key (win, Gdk.Key.d, ctrl);
		Ui.Key (win, Gdk.Key.d, ctrl);
		Assert.Equal ("ऑडड", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void DoubledKeysGiveTheirSecondLetter ()
	{
		MainWindow win = Ui.Window ();
		Ui.Type (win, "rr qq zz");
		Assert.Equal ("र् ्\u200D ्र", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void DigitsAndPunctuationTypeAsTheyAre ()
	{
		MainWindow win = Ui.Window ();
		Ui.Type (win, "k1,^~");
		// Digits and punctuation pass through unchanged, even right after a consonant.
		Assert.Equal ("क1,^~", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void EditingKeysPassToTheTextViewAndStartAWord ()
	{
		MainWindow win = Ui.Window ();
		Ui.Type (win, "ka");
		Ui.Key (win, Gdk.Key.Home);
		Ui.Type (win, "a");
		Ui.Key (win, Gdk.Key.End);
		Ui.Type (win, "i");
		// Home and End each start a new word, so a at the start gives अ and i at the end gives इ
		// rather than a sign.
		Assert.Equal ("अकाइ", Ui.Typed (win));
		Ui.Key (win, Gdk.Key.Left);
		Ui.Key (win, Gdk.Key.BackSpace);
		// Left moves before इ, so BackSpace removes the ा sign and leaves अकइ.
		Assert.Equal ("अकइ", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void KeysWithoutALetterTypeNothing ()
	{
		MainWindow win = Ui.Window ();
		Ui.Key (win, Gdk.Key.Escape);
		Ui.Type (win, "ka");
		// None of these keys adds text, whether pressed before or after letters.
		foreach (Gdk.Key key in new [] { Gdk.Key.Escape, Gdk.Key.Insert, Gdk.Key.Alt_L, Gdk.Key.F1 })
			Ui.Key (win, key);
		Assert.Equal ("का", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void TypeEnglishPassesKeysUnchangedUntilTypeHindi ()
	{
		MainWindow win = Ui.Window ();
		Ui.Item (win, "File", "Type English").Activate ();
		Ui.Type (win, "ka ");
		Ui.Item (win, "File", "Type Hindi").Activate ();
		Ui.Type (win, "ka");
		// In English mode ka and the space stay Latin, and Type Hindi restores conversion for the
		// next ka.
		Assert.Equal ("ka का", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void RightCtrlCopyCutAndPasteTypeNothing ()
	{
		MainWindow win = Ui.Window ();
		TextBuffer buffer = Ui.Text (win).Buffer;
		Ui.Type (win, "ka");
		buffer.SelectRange (buffer.StartIter, buffer.EndIter);
		Ui.Key (win, Gdk.Key.Control_R);
		Ui.Type (win, "c");
		// Right Ctrl then c copies instead of typing c, leaving का in place. x then cuts it, and
		// two pastes give काका.
		Assert.Equal ("का", Ui.Typed (win));
		Ui.Key (win, Gdk.Key.Control_R);
		Ui.Type (win, "x");
		Assert.Equal ("", Ui.Typed (win));
		Ui.Key (win, Gdk.Key.Control_R);
		Ui.Type (win, "v");
		Ui.Key (win, Gdk.Key.Control_R);
		Ui.Type (win, "v");
		Assert.Equal ("काका", Ui.Typed (win));
		win.Destroy ();
	}
}
