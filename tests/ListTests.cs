/*
 * Drives the cvar list: the opening state, the timer keeping an entry current, add, select,
 * duplicate, delete, move, back and both number boxes, each checked through the list entries and
 * the shown cvar.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ListTests : FormTest
{
	[Fact]
	public void OpensWithOneEmptyCvarSelectedAndItsImages()
	{
		Assert.Equal(new[] { "Cvar1 <>" }, this.Items());
		Assert.Equal(0, this.Get<ListBox>("ListBox1").SelectedIndex);
		Assert.NotNull(this.Get<Button>("Button1").Image);
		Assert.NotNull(this.Get<Button>("Button10").Image);
	}

	[Fact]
	public void TimerBringsTheEntryUpToDateAsOneTypes()
	{
		// Only the text box changes here; the entry follows once Items has let Timer1 tick.
		this.Type("TextBox1", "cg_fov");
		Assert.Equal(new[] { "Cvar1 <cg_fov>" }, this.Items());
	}

	[Fact]
	public void AddAndSelectKeepWhatWasTyped()
	{
		this.Type("TextBox3", "Field of view");
		this.AddCvars("cg_fov", "r_mode");
		Assert.Equal(new[] { "Cvar1 <cg_fov>", "Cvar2 <r_mode>" }, this.Items());
		// The new cvar starts with defaults, while the text typed on the first cvar stays with it.
		Assert.Equal("Cvar: 2  r_mode", this.Shown());
		Assert.Equal("seta", this.Get<TextBox>("TextBox8").Text);
		this.Select(0);
		Assert.Equal("Cvar: 1 Field of view cg_fov", this.Shown());
		this.Select(1);
		Assert.Equal("Cvar: 2  r_mode", this.Shown());
	}

	[Fact]
	public void DuplicateCopiesTheSelectedCvarRightAfterIt()
	{
		this.AddCvars("a", "b");
		this.Select(0);
		this.Type("TextBox3", "A");
		this.Get<RadioButton>("RadioButton9").Checked = true;
		// Duplicate stores the shown A and type 9 first, so the copy carries both.
		this.Click("Button19");
		Assert.Equal(new[] { "Cvar1 <a>", "Cvar2 <a>", "Cvar3 <b>" }, this.Items());
		Assert.Equal("Cvar: 2 A a", this.Shown());
		Assert.True(this.Get<RadioButton>("RadioButton9").Checked);
	}

	[Fact]
	public void DeleteSelectedNumbersTheListAgainAndKeepsOneCvar()
	{
		this.AddCvars("a", "b", "c");
		this.Select(1);
		this.Click("Button10");
		Assert.Equal(new[] { "Cvar1 <a>", "Cvar2 <c>" }, this.Items());
		Assert.Equal("Cvar: 2  c", this.Shown());
		// Deleting the last two leaves the list empty, which becomes one empty cvar.
		this.Click("Button10");
		this.Click("Button10");
		Assert.Equal(new[] { "Cvar1 <>" }, this.Items());
		Assert.Equal("Cvar: 1  ", this.Shown());
	}

	[Fact]
	public void UpAndDownMoveTheSelectedCvarWithItsFieldsUntilAnEnd()
	{
		this.AddCvars("a", "b", "c");
		this.Type("TextBox3", "C");
		// At the bottom, Down does nothing.
		this.Click("Button12");
		Assert.Equal(new[] { "Cvar1 <a>", "Cvar2 <b>", "Cvar3 <c>" }, this.Items());
		this.Click("Button11");
		this.Click("Button11");
		Assert.Equal(new[] { "Cvar1 <c>", "Cvar2 <a>", "Cvar3 <b>" }, this.Items());
		// Up twice takes c, with its typed C, to the top.
		Assert.Equal("Cvar: 1 C c", this.Shown());
		this.Click("Button11");
		Assert.Equal(new[] { "Cvar1 <c>", "Cvar2 <a>", "Cvar3 <b>" }, this.Items());
		this.Click("Button12");
		Assert.Equal(new[] { "Cvar1 <a>", "Cvar2 <c>", "Cvar3 <b>" }, this.Items());
		Assert.Equal(1, this.Get<ListBox>("ListBox1").SelectedIndex);
	}

	[Fact]
	public void BackGoesToThePreviousCvar()
	{
		this.AddCvars("a", "b", "c");
		this.Click("Button15");
		Assert.Equal("Cvar: 2  b", this.Shown());
		// Back at the first cvar stays there.
		this.Click("Button15");
		this.Click("Button15");
		Assert.Equal("Cvar: 1  a", this.Shown());
	}

	[Fact]
	public void BothNumberBoxesSelectAndDeleteCvarN()
	{
		this.AddCvars("a", "b", "c", "d");
		this.Get<NumericUpDown>("NumericUpDown1").Value = 2;
		this.Click("Button4");
		Assert.Equal("Cvar: 2  b", this.Shown());
		// Button9 deletes number 2 from NumericUpDown1, which removes b.
		this.Click("Button9");
		Assert.Equal(new[] { "Cvar1 <a>", "Cvar2 <c>", "Cvar3 <d>" }, this.Items());
		this.Get<NumericUpDown>("NumericUpDown6").Value = 3;
		this.Click("Button17");
		Assert.Equal("Cvar: 3  d", this.Shown());
		this.Get<NumericUpDown>("NumericUpDown6").Value = 1;
		this.Click("Button18");
		Assert.Equal(new[] { "Cvar1 <c>", "Cvar2 <d>" }, this.Items());
		string file = Path.GetTempFileName();
		// 101 lines, only the last named, to try numbers above 100.
		File.WriteAllLines(file, Enumerable.Repeat("", 100).Concat(new[] { "\tlast" }));
		this.Editor.LoadFile(file);
		File.Delete(file);
		this.Get<NumericUpDown>("NumericUpDown1").Value = 101;
		this.Click("Button4");
		Assert.Equal("Cvar: 101  last", this.Shown());
		this.Get<NumericUpDown>("NumericUpDown6").Value = 101;
		this.Click("Button18");
		// Deleting 101 leaves 100 cvars.
		Assert.Equal("Cvar100 <>", this.Items().Last());
	}
}
