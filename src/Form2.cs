/*
 * Lists each captioned control of the editor as a Name=Text line to edit; saving writes the lines
 * to language.txt and has the editor apply them at once.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace tweakereditor
{
	public partial class Form2
	{
		// The editor whose captions this window edits.
		private Form1 Editor;

		public Form2(Form1 editor)
		{
			this.InitializeComponent();
			this.Editor = editor;
			this.TextBox1.Lines = editor.Captioned().ConvertAll(control => control.Name + "=" + control.Text).ToArray();
			this.Button1.Click += this.Button1_Click;
		}

		private void Button1_Click(object sender, EventArgs e)
		{
			File.WriteAllLines(Form1.LanguageFile, this.TextBox1.Lines);
			this.Editor.ApplyLanguage();
		}
	}
}
