using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Gtk;
using Xunit;

// GTK runs on one display and one main loop: no test runs beside another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the program's own window as a user would: key presses through the window's key
/// handler, menu items found by their labels, modal dialogs answered from the main loop.
/// </summary>
static class Ui
{
	static Ui ()
	{
		Application.Init ();
	}

	public static MainWindow Window ()
	{
		MainWindow win = new MainWindow ();
		Flush ();
		return win;
	}

	public static TextView Text (MainWindow win)
	{
		return (TextView)((ScrolledWindow)((Box)win.Child).Children [1]).Child;
	}

	public static string Typed (MainWindow win)
	{
		return Text (win).Buffer.Text;
	}

	/// <summary>A new event of the type for the window (GTK drops one without its window).</summary>
	public static Gdk.Event Event (MainWindow win, Gdk.EventType type)
	{
		Gdk.Event ev = Gdk.EventHelper.New (type);
		Marshal.WriteIntPtr (ev.Handle, 8, win.GdkWindow.Handle);
		return ev;
	}

	public static void Key (MainWindow win, Gdk.Key key, Gdk.ModifierType state = 0)
	{
		Gdk.Event ev = Event (win, Gdk.EventType.KeyPress);
		Marshal.WriteInt32 (ev.Handle, 24, (int)state);
		Marshal.WriteInt32 (ev.Handle, 28, (int)key);
		// The text view's key bindings (Home, End, arrows) look the key up by its hardware code.
		Gdk.KeymapKey[] codes = Gdk.Keymap.Default.GetEntriesForKeyval ((uint)key);
		if (codes.Length > 0)
			Marshal.WriteInt16 (ev.Handle, 48, (short)codes [0].Keycode);
		win.ProcessEvent (ev);
		Flush ();
	}

	/// <summary>Types Latin letters, digits, punctuation and spaces, one key each.</summary>
	public static void Type (MainWindow win, string keys)
	{
		foreach (char c in keys)
			Key (win, c == ' ' ? Gdk.Key.space : (Gdk.Key)c);
	}

	/// <summary>The menu item at the end of the labels' path, from the window's menu bar.</summary>
	public static MenuItem Item (MainWindow win, params string[] labels)
	{
		MenuShell shell = (MenuShell)((Box)win.Child).Children [0];
		MenuItem item = null;
		foreach (string label in labels) {
			item = shell.Children.OfType<MenuItem> ().Single (i => i.Child is Label l && l.Text == label);
			shell = (MenuShell)item.Submenu;
		}
		return item;
	}

	/// <summary>
	/// Once a visible dialog of type T is up, hands it to answer from the main loop, again and
	/// again until answer returns true (a file chooser takes a while to load its folder).
	/// </summary>
	public static void Answer<T> (Func<T, bool> answer) where T : Dialog
	{
		GLib.Timeout.Add (50, () => {
			T dialog = Gtk.Window.ListToplevels ().OfType<T> ().FirstOrDefault (d => d.Visible);
			return dialog == null || !answer (dialog);
		});
	}

	public static void Flush ()
	{
		while (Application.EventsPending ())
			Application.RunIteration ();
	}

	/// <summary>Waits up to ten seconds for a condition that another process makes true.</summary>
	public static bool WaitFor (Func<bool> condition)
	{
		for (int i = 0; i < 100 && !condition (); i++)
			Thread.Sleep (100);
		return condition ();
	}
}
