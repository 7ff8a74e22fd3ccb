/*
 * Edits captions in Form2, saves them, and checks that the editor shows them at once and again
 * after reopening; Dispose deletes language.txt so the other tests see the designer's captions.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using tweakereditor;
using Xunit;

public class LanguageTests : FormTest
{
	public override void Dispose()
	{
		base.Dispose();
		File.Delete(Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "language.txt"));
	}

	[Fact]
	public void EditedCaptionsShowAtOnceAndWhenTheEditorOpensAgain()
	{
		this.Click("Button16");
		Form2 form2 = Application.OpenForms.OfType<Form2>().Single();
		TextBox lines = (TextBox)form2.Controls["TextBox1"];
		Assert.Contains("Form1=Editor", lines.Lines);
		Assert.Contains("Label30=", lines.Lines);
		Assert.Contains("RadioButton7=NumericUpDown", lines.Lines);
		Assert.DoesNotContain(lines.Lines, line => line.StartsWith("TextBox1="));
		// Adds a line for no control and one without '=', both skipped, so Label1 keeps its
		// caption.
		lines.Text = lines.Text.Replace("Button1=Quit", "Button1=Exit") + "\r\nNothing=Cvar\r\nLabel1";
		((Button)form2.Controls["Button1"]).PerformClick();
		form2.Dispose();
		Assert.Equal("Exit", this.Get<Button>("Button1").Text);
		Assert.Equal("Cvar", this.Get<Label>("Label1").Text);
		this.Editor.Dispose();
		// The reopened editor applies the saved file, so a line left as it was still reads the
		// same.
		this.Editor = FormTest.Open();
		Assert.Equal("Exit", this.Get<Button>("Button1").Text);
		Assert.Equal("Slider settings", this.Get<GroupBox>("GroupBox4").Text);
	}
}
