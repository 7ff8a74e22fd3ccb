/*
 * Gives each test its own shown Form1 and ways to drive it. Controls are found by name anywhere in
 * the form, text and values are set directly, and buttons are clicked with PerformClick. Items
 * pumps messages so that Timer1's store can run before the list is read. The assembly attribute
 * runs the test classes one after another.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using tweakereditor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Opens Form1 as Main does and drives it through its controls, found by name.
public abstract class FormTest : IDisposable
{
	protected Form1 Editor = FormTest.Open();

	protected static Form1 Open()
	{
		Form1 editor = new Form1();
		editor.Show();
		// Lets the new form handle its pending messages before a test touches it.
		Application.DoEvents();
		return editor;
	}

	public virtual void Dispose()
	{
		this.Editor.Dispose();
	}

	protected T Get<T>(string name) where T : Control
	{
		// Searches nested controls too; an unknown name throws rather than giving null.
		return (T)this.Editor.Controls.Find(name, true)[0];
	}

	protected void Click(string button)
	{
		this.Get<Button>(button).PerformClick();
	}

	protected void Type(string textBox, string text)
	{
		this.Get<TextBox>(textBox).Text = text;
	}

	// The list's entries, once Timer1 has brought them up to date.
	protected string[] Items()
	{
		Stopwatch stopwatch = Stopwatch.StartNew();
		// Pumping for 300 ms gives Timer1's ticks the chance to run.
		while (stopwatch.ElapsedMilliseconds < 300)
		{
			Application.DoEvents();
		}
		return this.Get<ListBox>("ListBox1").Items.Cast<string>().ToArray();
	}

	protected void Select(int index)
	{
		this.Get<ListBox>("ListBox1").SelectedIndex = index;
	}

	// Fills the list with one cvar a name, the last one selected.
	protected void AddCvars(params string[] cvars)
	{
		this.Type("TextBox1", cvars[0]);
		foreach (string cvar in cvars.Skip(1))
		{
			this.Click("Button2");
			this.Type("TextBox1", cvar);
		}
	}

	// The cvar shown: its title, label and cvar.
	protected string Shown()
	{
		return this.Get<GroupBox>("GroupBox1").Text + " " + this.Get<TextBox>("TextBox3").Text + " " + this.Get<TextBox>("TextBox1").Text;
	}
}
