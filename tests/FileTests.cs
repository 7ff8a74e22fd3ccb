/*
 * Saves and loads tgf files through the editor's SaveFile and LoadFile, with one temporary file
 * per test that Dispose removes once the editor is closed. The tests cover a round trip over three
 * types, saving again to a loaded path, defaults for short lines, an empty file, and Quit.
 */
using System.IO;
using System.Windows.Forms;
using tweakereditor;
using Xunit;

public class FileTests : FormTest
{
	/// <summary>
	/// GetTempFileName creates the file empty, so loading it untouched gives the empty-file case.
	/// </summary>
	private string File1 = Path.GetTempFileName();

	public override void Dispose()
	{
		base.Dispose();
		File.Delete(this.File1);
	}

	[Fact]
	public void SavedCvarsLoadAgainWithTheirFieldsAndSettings()
	{
		this.Type("TextBox3", "Field of view");
		this.Type("TextBox4", "Wider or narrower");
		this.Type("TextBox48", "90");
		this.Get<RadioButton>("RadioButton4").Checked = true;
		this.Type("TextBox27", "0,5");
		this.AddCvars("cg_fov", "r_mode", "com_maxfps");
		this.Type("TextBox8", "set");
		this.Get<RadioButton>("RadioButton7").Checked = true;
		this.Select(1);
		this.Get<RadioButton>("RadioButton3").Checked = true;
		this.Type("TextBox44", "Low");
		this.Type("TextBox43", "0");
		this.Editor.SaveFile(this.File1);
		// Type 4 carries its range and the multiplier as typed; type 3 at the default count 2
		// writes one filled pair and one blank pair; type 7 writes its two numbers.
		Assert.Equal(new[]
		{
			"Field of view\tcg_fov\tWider or narrower\tseta\t90\t4\t1\t10\t0,5",
			"\tr_mode\t\tseta\t\t3\t2\tLow\t0\t\t",
			"\tcom_maxfps\t\tset\t\t7\t1\t10"
		}, File.ReadAllLines(this.File1));
		this.Editor.Dispose();
		// A fresh editor, so nothing shown comes from before the load.
		this.Editor = FormTest.Open();
		this.Editor.LoadFile(this.File1);
		Assert.Equal(new[] { "Cvar1 <cg_fov>", "Cvar2 <r_mode>", "Cvar3 <com_maxfps>" }, this.Items());
		Assert.Equal("Cvar: 1 Field of view cg_fov", this.Shown());
		Assert.Equal("0,5", this.Get<TextBox>("TextBox27").Text);
		this.Select(1);
		Assert.True(this.Get<RadioButton>("RadioButton3").Checked);
		Assert.Equal("Low", this.Get<TextBox>("TextBox44").Text);
		this.Select(2);
		Assert.Equal("set", this.Get<TextBox>("TextBox8").Text);
		Assert.Equal(10, this.Get<NumericUpDown>("NumericUpDown7").Value);
	}

	[Fact]
	public void SaveWritesToTheKeptPath()
	{
		this.Editor.LoadFile(this.File1);
		this.Type("TextBox1", "cg_fov");
		// The path kept by LoadFile lets Button14 write without a dialog.
		this.Click("Button14");
		Assert.Equal(new[] { "\tcg_fov\t\tseta\t\t1" }, File.ReadAllLines(this.File1));
	}

	[Fact]
	public void FieldsThatALineLacksTakeTheDefaults()
	{
		// The first line stops after the cvar; the second stops at type 2, so its count takes the
		// default.
		File.WriteAllLines(this.File1, new[] { "Label\tcg_fov", "\tr_mode\t\tseta\t\t2" });
		this.Editor.LoadFile(this.File1);
		Assert.Equal(new[] { "Cvar1 <cg_fov>", "Cvar2 <r_mode>" }, this.Items());
		Assert.Equal("seta", this.Get<TextBox>("TextBox8").Text);
		Assert.True(this.Get<RadioButton>("RadioButton1").Checked);
		this.Select(1);
		Assert.Equal(2, this.Get<NumericUpDown>("NumericUpDown2").Value);
	}

	[Fact]
	public void AnEmptyFileGivesOneEmptyCvar()
	{
		this.AddCvars("a", "b");
		this.Editor.LoadFile(this.File1);
		Assert.Equal(new[] { "Cvar1 <>" }, this.Items());
		Assert.Equal("Cvar: 1  ", this.Shown());
	}

	[Fact]
	public void QuitClosesTheProgram()
	{
		this.Click("Button1");
		Assert.True(this.Editor.IsDisposed);
	}
}
