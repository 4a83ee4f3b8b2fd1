using Gtk;
using Xunit;

public class TypingTests
{
	static string Typed (MainWindow win)
	{
		return Ui.Text (win).Buffer.Text;
	}

	[Fact]
	public void StartsAsTheMainWindowInHindiMode ()
	{
		MainWindow win = Ui.Window ();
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
		Assert.Equal ("नामासते", Typed (win));
		win.Destroy ();
	}
}
