using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace tweakereditor
{
	public partial class Form2 : Form
	{
		private TextBox TextBox1;

		private Button Button1;

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.TextBox1 = new TextBox();
			this.Button1 = new Button();
			base.SuspendLayout();
			this.TextBox1.Location = new Point(12, 12);
			this.TextBox1.Multiline = true;
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.ScrollBars = ScrollBars.Vertical;
			this.TextBox1.Size = new Size(360, 420);
			this.TextBox1.TabIndex = 0;
			this.TextBox1.WordWrap = false;
			this.Button1.Location = new Point(297, 438);
			this.Button1.Name = "Button1";
			this.Button1.Size = new Size(75, 23);
			this.Button1.TabIndex = 1;
			this.Button1.Text = "Save";
			this.Button1.UseVisualStyleBackColor = true;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(384, 473);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.TextBox1);
			this.MaximizeBox = false;
			this.Name = "Form2";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Edit UI language";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
