/*
 * Checks the settings panels: which panel each type shows and where, how many rows Apply shows,
 * the slider test, that each cvar keeps its own settings, and that a number box being typed in
 * keeps its text while Timer1 ticks.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class SettingsTests : FormTest
{
	private string[] VisiblePanels()
	{
		return new[] { "GroupBox2", "GroupBox3", "GroupBox4", "GroupBox7" }.Where(name => this.Get<GroupBox>(name).Visible).ToArray();
	}

	// Each panel shows where GroupBox2 stands, (4, 206) as the designer has it, scaled to the font.
	[Fact]
	public void EachTypeShowsItsPanelUnderTheCvar()
	{
		string[][] panels = { new string[0], new[] { "GroupBox2" }, new[] { "GroupBox3" }, new[] { "GroupBox4" }, new string[0], new string[0], new[] { "GroupBox7" }, new string[0], new string[0] };
		// Counting down from 9 changes the checked button on every step, since RadioButton1 is
		// checked at the start.
		for (int type = 9; type >= 1; type--)
		{
			this.Get<RadioButton>("RadioButton" + type).Checked = true;
			Assert.Equal(panels[type - 1], this.VisiblePanels());
			foreach (string panel in panels[type - 1])
			{
				Assert.Equal(this.Get<GroupBox>("GroupBox2").Location, this.Get<GroupBox>(panel).Location);
			}
		}
	}

	[Fact]
	public void ApplyShowsAsManyRowsAsTheNumberSays()
	{
		this.Get<RadioButton>("RadioButton2").Checked = true;
		this.Get<NumericUpDown>("NumericUpDown2").Value = 8;
		this.Click("Button5");
		Assert.True(this.Get<TextBox>("TextBox17").Visible);
		Assert.True(this.Get<Label>("Label28").Visible);
		Assert.False(this.Get<TextBox>("TextBox24").Visible);
		// At 15, row 14 shows with its extra labels and row 15 hides.
		this.Get<NumericUpDown>("NumericUpDown2").Value = 15;
		this.Click("Button5");
		Assert.True(this.Get<Label>("Label44").Visible);
		Assert.False(this.Get<Label>("Label43").Visible);
		this.Get<RadioButton>("RadioButton3").Checked = true;
		// Three radio rows show rows 0 to 2; TextBox39 is in row 2 and TextBox38 in row 3.
		this.Get<NumericUpDown>("NumericUpDown3").Value = 3;
		this.Click("Button6");
		Assert.True(this.Get<TextBox>("TextBox39").Visible);
		Assert.False(this.Get<TextBox>("TextBox38").Visible);
	}

	[Fact]
	public void SliderTestShowsTheValueTimesTheMultiplier()
	{
		this.Get<RadioButton>("RadioButton4").Checked = true;
		this.Get<NumericUpDown>("NumericUpDown4").Value = 2;
		this.Get<NumericUpDown>("NumericUpDown5").Value = 20;
		this.Click("Button13");
		TrackBar trackBar = this.Get<TrackBar>("TrackBar1");
		Assert.Equal(2, trackBar.Minimum);
		Assert.Equal(20, trackBar.Maximum);
		// Setting Value raises ValueChanged: 5 × 0.5 shows "2,5".
		this.Type("TextBox27", "0,5");
		trackBar.Value = 5;
		Assert.Equal("2,5", this.Get<Label>("Label30").Text);
		// A point works too: 20 × 0.1 = 2.0 shows as "2".
		this.Type("TextBox27", "0.1");
		trackBar.Value = 20;
		Assert.Equal("2", this.Get<Label>("Label30").Text);
	}

	[Fact]
	public void SettingsStayWithTheirCvar()
	{
		// Cvar 1 gets type 2 with three rows, cvar 2 a slider, cvar 3 type 7, and cvar 4 is left
		// empty.
		this.Get<RadioButton>("RadioButton2").Checked = true;
		this.Get<NumericUpDown>("NumericUpDown2").Value = 3;
		this.Click("Button5");
		this.Type("TextBox12", "High");
		this.Type("TextBox11", "3");
		this.Click("Button2");
		this.Get<RadioButton>("RadioButton4").Checked = true;
		this.Get<NumericUpDown>("NumericUpDown5").Value = 90;
		this.Type("TextBox27", "0,5");
		this.Click("Button2");
		this.Get<RadioButton>("RadioButton7").Checked = true;
		this.Get<NumericUpDown>("NumericUpDown8").Value = -5;
		this.Click("Button2");
		// The empty fourth cvar shows defaults, not the third cvar's settings or earlier rows.
		Assert.Equal("", this.Get<TextBox>("TextBox12").Text);
		Assert.Equal(10, this.Get<NumericUpDown>("NumericUpDown5").Value);
		Assert.Empty(this.VisiblePanels());
		this.Select(0);
		Assert.Equal(3, this.Get<NumericUpDown>("NumericUpDown2").Value);
		Assert.True(this.Get<TextBox>("TextBox11").Visible);
		Assert.Equal("High 3", this.Get<TextBox>("TextBox12").Text + " " + this.Get<TextBox>("TextBox11").Text);
		Assert.Equal(new[] { "GroupBox2" }, this.VisiblePanels());
		this.Select(1);
		Assert.Equal(new[] { "GroupBox4" }, this.VisiblePanels());
		Assert.Equal("1 90 0,5", this.Get<NumericUpDown>("NumericUpDown4").Value + " " + this.Get<NumericUpDown>("NumericUpDown5").Value + " " + this.Get<TextBox>("TextBox27").Text);
		// The slider line has no count, so the combo count is back at its default.
		Assert.Equal(2, this.Get<NumericUpDown>("NumericUpDown2").Value);
		this.Select(2);
		Assert.Equal("-5 10", this.Get<NumericUpDown>("NumericUpDown8").Value + " " + this.Get<NumericUpDown>("NumericUpDown7").Value);
	}

	// Typed into the box as a person types, with Timer1 ticking between the keys.
	[Fact]
	public void NumberBoxKeepsWhatIsTypedWhileTimer1Ticks()
	{
		this.Get<RadioButton>("RadioButton7").Checked = true;
		NumericUpDown minimum = this.Get<NumericUpDown>("NumericUpDown8");
		minimum.Focus();
		// The box's inner text box; setting its Text acts as typing and leaves Value unread.
		TextBox typed = minimum.Controls.OfType<TextBox>().Single();
		typed.Text = "3";
		// Ticks skip storing while the box is active.
		this.Items();
		typed.Text = "30";
		// Button2 stores the cvar, reading Value and so committing "30".
		this.Click("Button2");
		this.Select(0);
		Assert.Equal(30, minimum.Value);
	}
}
