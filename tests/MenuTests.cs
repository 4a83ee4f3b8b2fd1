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
}
