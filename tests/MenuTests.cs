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
		string dir = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ());
		Directory.CreateDirectory (dir);
		return dir;
	}

	[Theory]
	[InlineData ("How to Type", "kbd-Ctrl.htm")]
	[InlineData ("Show Keyboard", "Keyboard.jpg")]
	public void HelpItemsOpenTheirFileThroughXdgOpen (string label, string file)
	{
		// A stand-in for the desktop's opener, first on PATH, records what it is asked to open.
		string dir = NewFolder ();
		string opener = Path.Combine (dir, "xdg-open");
		File.WriteAllText (opener, "#!/bin/sh\nprintf '%s\\n' \"$#\" \"$1\" > '" + opener + ".args'\n");
		Process.Start ("chmod", "+x " + opener).WaitForExit ();
		string path = Environment.GetEnvironmentVariable ("PATH");
		Environment.SetEnvironmentVariable ("PATH", dir + ":" + path);
		MainWindow win = Ui.Window ();
		try {
			Ui.Item (win, "Help", label).Activate ();
			Assert.True (Ui.WaitFor (() => File.Exists (opener + ".args")));
			string expected = Path.Combine (Environment.CurrentDirectory, "SmartKeyHelp", file);
			Assert.Equal (new [] { "1", expected }, File.ReadAllLines (opener + ".args"));
			Assert.True (File.Exists (expected));
		} finally {
			Environment.SetEnvironmentVariable ("PATH", path);
			win.Destroy ();
		}
	}

	[Fact]
	public void PrintWritesTheTextOnAPageOfTheDefaultPrinter ()
	{
		// The default printer here is CUPS's virtual PDF printer: a page lands as a PDF in ~/PDF.
		string pdfs = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), "PDF");
		DateTime start = DateTime.UtcNow.AddSeconds (-1);
		MainWindow win = Ui.Window ();
		Ui.Type (win, "namaste");
		Ui.Item (win, "File", "Print").Activate ();
		Assert.True (Ui.WaitFor (() => Directory.Exists (pdfs) && Directory.GetFiles (pdfs).Any (pdf => File.GetLastWriteTimeUtc (pdf) > start && Text (pdf).Contains ("नामासते"))));
		win.Destroy ();
	}

	static string Text (string pdf)
	{
		Process pdftotext = Process.Start (new ProcessStartInfo ("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
		return pdftotext.StandardOutput.ReadToEnd ();
	}
}
