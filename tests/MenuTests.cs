/*
 * Drives the main window's menus and shortcut keys in a live GTK session and checks their effects
 * on the text, the clipboard, files and the main loop. Each test builds a fresh window, acts on
 * it, asserts and then destroys it. Tests that touch disk work in a new temporary folder. The
 * answer for a file chooser or the About box is set up before the item that opens that dialog is
 * activated. Printing and help are checked outside the process: PDFs are read back with pdftotext,
 * and a recording xdg-open is put first on PATH.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Gtk;
using Xunit;

public class MenuTests
{
	static string NewFolder ()
	{
		// A Guid name gives each call its own empty folder, so the file-count checks see only what
		// the test wrote.
		string dir = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ());
		Directory.CreateDirectory (dir);
		return dir;
	}

	/// <summary>Answers the next file chooser with the path, once the chooser holds it.</summary>
	static void Choose (string path)
	{
		// Returns true only after accepting a dialog whose Filename already equals path. Otherwise
		// it points the dialog at the folder and returns false without responding.
		Ui.Answer<FileChooserDialog> (d => {
			if (d.Filename == path) {
				d.Respond (ResponseType.Accept);
				return true;
			}
			d.SetCurrentFolder (Path.GetDirectoryName (path));
			// A save dialog takes the typed name field, while an open dialog needs the file itself
			// selected.
			if (d.Action == FileChooserAction.Save)
				d.CurrentName = Path.GetFileName (path);
			else
				d.SelectFilename (path);
			return false;
		});
	}

	static void Cancel ()
	{
		Ui.Answer<FileChooserDialog> (d => {
			d.Respond (ResponseType.Cancel);
			return true;
		});
	}

	[Fact]
	public void NewClearsTheText ()
	{
		MainWindow win = Ui.Window ();
		// Typing first makes the clearing observable: the buffer holds का before New.
		Ui.Type (win, "ka");
		Ui.Item (win, "File", "New").Activate ();
		Assert.Equal ("", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void OpenReplacesTheTextWithTheFileAndCancelLeavesIt ()
	{
		MainWindow win = Ui.Window ();
		string path = Path.Combine (NewFolder (), "old.odt");
		// Devanagari plus a newline checks that the file's text comes back unchanged, encoding and
		// line break included.
		File.WriteAllText (path, "नमस्ते\nworld");
		Ui.Type (win, "ka");
		Choose (path);
		Ui.Item (win, "File", "Open").Activate ();
		Assert.Equal ("नमस्ते\nworld", Ui.Typed (win));
		Cancel ();
		Ui.Item (win, "File", "Open").Activate ();
		Assert.Equal ("नमस्ते\nworld", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void SaveAppendsOdtAndCancelWritesNothing ()
	{
		MainWindow win = Ui.Window ();
		string dir = NewFolder ();
		Ui.Type (win, "ka");
		// The chosen name has no extension, and the assertion below expects .odt to be added.
		Choose (Path.Combine (dir, "notes"));
		Ui.Item (win, "File", "Save").Activate ();
		Assert.Equal ("का", File.ReadAllText (Path.Combine (dir, "notes.odt")));
		Cancel ();
		Ui.Item (win, "File", "Save").Activate ();
		// Only notes.odt may exist, so the cancelled Save wrote no second file.
		Assert.Single (Directory.GetFiles (dir));
		win.Destroy ();
	}

	[Fact]
	public void CtrlSSavesUnderANameHoldingOdtAndTypesNothing ()
	{
		MainWindow win = Ui.Window ();
		string dir = NewFolder ();
		Ui.Type (win, "ka");
		Choose (Path.Combine (dir, "notes.odt"));
		// Right Ctrl comes as its own key before s, and s must then save instead of being typed.
		Ui.Key (win, Gdk.Key.Control_R);
		Ui.Type (win, "s");
		Assert.Equal ("का", File.ReadAllText (Path.Combine (dir, "notes.odt")));
		// A name already ending in .odt gets no second extension.
		Assert.Single (Directory.GetFiles (dir));
		Assert.Equal ("का", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void EditCutCopyAndPasteGoThroughTheClipboard ()
	{
		MainWindow win = Ui.Window ();
		TextBuffer buffer = Ui.Text (win).Buffer;
		Ui.Type (win, "ka");
		buffer.SelectRange (buffer.StartIter, buffer.EndIter);
		Ui.Item (win, "Edit", "Copy").Activate ();
		Assert.Equal ("का", Clipboard.Get (Gdk.Selection.Clipboard).WaitForText ());
		Ui.Item (win, "Edit", "Cut").Activate ();
		Assert.Equal ("", Ui.Typed (win));
		// Two pastes after the cut give काका, so the clipboard kept the text after Cut emptied the
		// buffer.
		Ui.Item (win, "Edit", "Paste").Activate ();
		Ui.Item (win, "Edit", "Paste").Activate ();
		Assert.Equal ("काका", Ui.Typed (win));
		win.Destroy ();
	}

	[Fact]
	public void AboutShowsTheInfoDialogAndCloseClosesIt ()
	{
		MainWindow win = Ui.Window ();
		string text = null;
		Ui.Answer<MessageDialog> (d => {
			text = d.Text;
			d.Respond (ResponseType.Close);
			return true;
		});
		MenuItem help = Ui.Item (win, "Help");
		((Menu)help.Submenu).Children.Last (item => item.Visible).Activate ();
		Assert.Contains ("developed by", text);
		Assert.DoesNotContain (Gtk.Window.ListToplevels (), w => w is MessageDialog && w.Visible);
		win.Destroy ();
	}

	[Theory]
	[InlineData ("How to Type", "kbd-Ctrl.htm")]
	[InlineData ("Show Keyboard", "Keyboard.jpg")]
	public void HelpItemsOpenTheirFileThroughXdgOpen (string label, string file)
	{
		// A stand-in for the desktop's opener, first on PATH, records what it is asked to open.
		string dir = NewFolder ();
		string opener = Path.Combine (dir, "xdg-open");
		// The script writes its argument count and first argument, one per line, to a file beside
		// itself, so the test can check that exactly one path was passed.
		File.WriteAllText (opener, "#!/bin/sh\nprintf '%s\\n' \"$#\" \"$1\" > '" + opener + ".args'\n");
		Process.Start ("chmod", "+x " + opener).WaitForExit ();
		string path = Environment.GetEnvironmentVariable ("PATH");
		// Putting dir first on PATH makes this script the xdg-open that gets found.
		Environment.SetEnvironmentVariable ("PATH", dir + ":" + path);
		MainWindow win = Ui.Window ();
		try {
			Ui.Item (win, "Help", label).Activate ();
			Assert.True (Ui.WaitFor (() => File.Exists (opener + ".args")));
			// The help files are copied beside the program, which opens them from its own folder.
			string expected = Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "SmartKeyHelp", file);
			Assert.Equal (new [] { "1", expected }, File.ReadAllLines (opener + ".args"));
			Assert.True (File.Exists (expected));
		} finally {
			// PATH is restored and the window destroyed even when an assertion fails.
			Environment.SetEnvironmentVariable ("PATH", path);
			win.Destroy ();
		}
	}

	[Fact]
	public void PrintWritesTheTextOnAPageOfTheDefaultPrinter ()
	{
		// The default printer here is CUPS's virtual PDF printer: a page lands as a PDF in ~/PDF.
		string pdfs = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), "PDF");
		// One second of slack lets a PDF stamped in the same second count as new, while older PDFs
		// are ignored.
		DateTime start = DateTime.UtcNow.AddSeconds (-1);
		MainWindow win = Ui.Window ();
		Ui.Type (win, "namaste");
		// A line wider than the page and more lines than a page holds: they go on to the next page.
		TextBuffer buffer = Ui.Text (win).Buffer;
		buffer.InsertAtCursor (" " + string.Join (" ", Enumerable.Range (1, 60).Select (i => "word" + i)));
		buffer.InsertAtCursor (string.Concat (Enumerable.Range (1, 80).Select (i => "\nline " + i)));
		Ui.Item (win, "File", "Print").Activate ();
		string text = "";
		// The predicate stores each new PDF's text in text as a side effect, so the asserts below
		// read the PDF that held the converted namaste.
		Assert.True (Ui.WaitFor (() => Directory.Exists (pdfs) && Directory.GetFiles (pdfs).Any (pdf => File.GetLastWriteTimeUtc (pdf) > start && (text = Text (pdf)).Contains ("नामासते"))));
		Assert.Contains ("word60", text);
		Assert.Contains ("line 80", text);
		win.Destroy ();
	}

	static string Text (string pdf)
	{
		// The trailing - makes pdftotext write to standard output, which is read to the end.
		Process pdftotext = Process.Start (new ProcessStartInfo ("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
		return pdftotext.StandardOutput.ReadToEnd ();
	}

	[Fact]
	public void QuitEndsTheProgram ()
	{
		MainWindow win = Ui.Window ();
		Assert.True (Ends (() => Ui.Item (win, "File", "Quit").Activate ()));
		win.Destroy ();
	}

	[Fact]
	public void ClosingTheWindowEndsTheProgram ()
	{
		MainWindow win = Ui.Window ();
		Gdk.Event delete = Ui.Event (win, Gdk.EventType.Delete);
		Assert.True (Ends (() => win.ProcessEvent (delete)));
		win.Destroy ();
	}

	/// <summary>Runs the main loop as the program does and tells whether the action ended it.</summary>
	static bool Ends (System.Action action)
	{
		// Only the guard sets ended to false, so the result tells which callback quit the loop.
		bool ended = true;
		// Run from a zero-delay timeout, the action executes inside Application.Run, so a quit it
		// causes stops this loop. Returning false removes the source after one run.
		GLib.Timeout.Add (0, () => {
			action ();
			return false;
		});
		// After five seconds the guard quits the loop itself, so an action that never quits still
		// ends the test, as a failure.
		uint guard = GLib.Timeout.Add (5000, () => {
			ended = false;
			Application.Quit ();
			return false;
		});
		Application.Run ();
		// Removing an unfired guard stops it from quitting a loop started later by another test.
		if (ended)
			GLib.Source.Remove (guard);
		return ended;
	}
}
