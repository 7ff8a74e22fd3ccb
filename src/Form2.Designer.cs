using System;
using System.ComponentModel;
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
			TextBox textBox = this.TextBox1;
			Point point = new Point(12, 12);
			textBox.Location = point;
			this.TextBox1.Multiline = true;
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.ScrollBars = ScrollBars.Vertical;
			TextBox textBox1 = this.TextBox1;
			Size size = new Size(360, 420);
			textBox1.Size = size;
			this.TextBox1.TabIndex = 0;
			this.TextBox1.WordWrap = false;
			Button button = this.Button1;
			point = new Point(297, 438);
			button.Location = point;
			this.Button1.Name = "Button1";
			Button button1 = this.Button1;
			size = new Size(75, 23);
			button1.Size = size;
			this.Button1.TabIndex = 1;
			this.Button1.Text = "Save";
			this.Button1.UseVisualStyleBackColor = true;
			SizeF sizeF = new SizeF(6f, 13f);
			this.AutoScaleDimensions = sizeF;
			this.AutoScaleMode = AutoScaleMode.Font;
			size = new Size(384, 473);
			this.ClientSize = size;
			Form form = this;
			form.Controls.Add(this.Button1);
			form.Controls.Add(this.TextBox1);
			this.MaximizeBox = false;
			this.Name = "Form2";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Edit UI language";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
