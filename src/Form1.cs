/*
 * Edits a list of cvars kept as the tab-separated lines of a tgf file. ShowLine spreads the line
 * at Current over the text boxes, the type radio buttons and that type's settings panel. GetLine
 * gathers the controls back into a line, and Button7_Click stores it at Current. Timer1 stores on
 * its ticks, and every action that replaces the shown controls or writes the file stores first,
 * except LoadFile. Cvars never becomes empty, so there is always a line to show. Captions come
 * from language.txt when it exists, read in the constructor and again whenever Form2 saves it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace tweakereditor
{
	public partial class Form1
	{
		// The file in the program's folder that holds the captions edited in Form2.
		internal static readonly string LanguageFile = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "language.txt");

		// The cvars in list order, each held as its line of the tgf file.
		private List<string> Cvars = new List<string> { "" };

		// The index of the cvar shown in GroupBox1.
		private int Current;

		// The path of the tgf file last saved or loaded.
		private string FilePath;

		// The type radio buttons, in the order of their numbers, and the settings panel of each type.
		private RadioButton[] Types;

		private GroupBox[] Panels;

		// The rows of the Combobox and Radiobuttons settings: label box, value box, and the labels shown with them.
		private Control[][] ComboRows;

		private Control[][] RadioRows;

		/// <summary>
		/// Builds the index tables before wiring events, since the handlers read them. ShowCvar
		/// runs after ApplyLanguage, so it writes GroupBox1's title last, and the timer starts only
		/// once a line is shown.
		/// </summary>
		public Form1()
		{
			this.InitializeComponent();
			// Types[i] stands for type i + 1, the number kept at field 5 of a line.
			this.Types = new RadioButton[] { this.RadioButton1, this.RadioButton2, this.RadioButton3, this.RadioButton4, this.RadioButton5, this.RadioButton6, this.RadioButton7, this.RadioButton8, this.RadioButton9 };
			// Aligned with Types; null where a type has no settings panel, as for types 1, 5, 6, 8
			// and 9.
			this.Panels = new GroupBox[] { null, this.GroupBox2, this.GroupBox3, this.GroupBox4, null, null, this.GroupBox7, null, null };
			// Row i holds pair i of a type 2 line, at fields 7 + 2i and 8 + 2i; the extra labels
			// in a row show and hide with it.
			this.ComboRows = new Control[][]
			{
				new Control[] { this.TextBox2, this.TextBox5, this.Label6 },
				new Control[] { this.TextBox7, this.TextBox6, this.Label7 },
				new Control[] { this.TextBox12, this.TextBox11, this.Label10 },
				new Control[] { this.TextBox10, this.TextBox9, this.Label9 },
				new Control[] { this.TextBox16, this.TextBox15, this.Label12 },
				new Control[] { this.TextBox14, this.TextBox13, this.Label11 },
				new Control[] { this.TextBox20, this.TextBox19, this.Label14 },
				new Control[] { this.TextBox18, this.TextBox17, this.Label13, this.Label28, this.Label21 },
				new Control[] { this.TextBox24, this.TextBox23, this.Label16 },
				new Control[] { this.TextBox22, this.TextBox21, this.Label15 },
				new Control[] { this.TextBox26, this.TextBox25, this.Label32 },
				new Control[] { this.TextBox29, this.TextBox28, this.Label36 },
				new Control[] { this.TextBox31, this.TextBox30, this.Label37 },
				new Control[] { this.TextBox33, this.TextBox32, this.Label40 },
				new Control[] { this.TextBox45, this.TextBox34, this.Label41, this.Label44, this.Label46 },
				new Control[] { this.TextBox47, this.TextBox46, this.Label42, this.Label43, this.Label45 }
			};
			this.RadioRows = new Control[][]
			{
				new Control[] { this.TextBox44, this.TextBox43, this.Label26 },
				new Control[] { this.TextBox42, this.TextBox41, this.Label25 },
				new Control[] { this.TextBox40, this.TextBox39, this.Label24 },
				new Control[] { this.TextBox38, this.TextBox37, this.Label23 },
				new Control[] { this.TextBox36, this.TextBox35, this.Label22 }
			};
			// One handler serves all nine, since it sets every panel from the Checked states.
			foreach (RadioButton radioButton in this.Types)
			{
				radioButton.CheckedChanged += this.RadioButton1_CheckedChanged;
			}
			this.GroupBox3.Location = this.GroupBox2.Location;
			this.GroupBox4.Location = this.GroupBox2.Location;
			this.GroupBox7.Location = this.GroupBox2.Location;
			this.SaveFileDialog1.Filter = "tgf files (*.tgf)|*.tgf";
			this.OpenFileDialog1.Filter = this.SaveFileDialog1.Filter;
			this.Button1.Click += this.Button1_Click;
			this.Button2.Click += this.Button2_Click;
			this.Button3.Click += this.Button3_Click;
			this.Button4.Click += this.Button4_Click;
			this.Button5.Click += this.Button5_Click;
			this.Button6.Click += this.Button6_Click;
			this.Button7.Click += this.Button7_Click;
			this.Button8.Click += this.Button8_Click;
			this.Button9.Click += this.Button9_Click;
			this.Button10.Click += this.Button10_Click;
			this.Button11.Click += this.Button11_Click;
			this.Button12.Click += this.Button12_Click;
			this.Button13.Click += this.Button13_Click;
			this.Button14.Click += this.Button14_Click;
			this.Button15.Click += this.Button15_Click;
			this.Button16.Click += this.Button16_Click;
			this.Button17.Click += this.Button17_Click;
			this.Button18.Click += this.Button18_Click;
			this.Button19.Click += this.Button19_Click;
			this.ListBox1.SelectedIndexChanged += this.ListBox1_SelectedIndexChanged;
			this.TrackBar1.ValueChanged += this.TrackBar1_ValueChanged;
			this.Timer1.Tick += this.Timer1_Tick;
			this.ApplyLanguage();
			this.ShowCvar(0);
			this.Timer1.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1());
		}

		// Field i of a tgf line's fields, or the default where the line lacks it.
		private static string Field(string[] fields, int i, string value)
		{
			// Example: "Label\tcg_fov" has two fields, so field 3 with default "seta" gives
			// "seta".
			return i < fields.Length ? fields[i] : value;
		}

		private static decimal Number(string[] fields, int i, string value)
		{
			// Invariant culture, so "0.5" reads as 0.5 on any machine; a field that is not a
			// number throws FormatException.
			return decimal.Parse(Form1.Field(fields, i, value), CultureInfo.InvariantCulture);
		}

		private static string Invariant(decimal number)
		{
			return number.ToString(CultureInfo.InvariantCulture);
		}

		// The tgf line of the fields and settings shown.
		private string GetLine()
		{
			// With RadioButton7 checked, FindIndex gives 6 and the type is 7.
			int type = Array.FindIndex(this.Types, radioButton => radioButton.Checked) + 1;
			List<string> fields = new List<string> { this.TextBox3.Text, this.TextBox1.Text, this.TextBox4.Text, this.TextBox8.Text, this.TextBox48.Text, type.ToString() };
			// Only types 2, 3, 4 and 7 add fields after the type; other lines end at field 5, as
			// in "\tcg_fov\t\tseta\t\t1".
			if (type == 2)
			{
				Form1.AddRows(fields, this.ComboRows, this.NumericUpDown2.Value);
			}
			else if (type == 3)
			{
				Form1.AddRows(fields, this.RadioRows, this.NumericUpDown3.Value);
			}
			else if (type == 4)
			{
				// The multiplier is written as typed, comma and all, while the two numbers are
				// written with a point.
				fields.AddRange(new string[] { Form1.Invariant(this.NumericUpDown4.Value), Form1.Invariant(this.NumericUpDown5.Value), this.TextBox27.Text });
			}
			else if (type == 7)
			{
				fields.AddRange(new string[] { Form1.Invariant(this.NumericUpDown8.Value), Form1.Invariant(this.NumericUpDown7.Value) });
			}
			return string.Join("\t", fields);
		}

		private static void AddRows(List<string> fields, Control[][] rows, decimal count)
		{
			// The count comes first, then that many label and value pairs. Rows past the count are
			// left out even when filled, so count 2 with a first row Low, 0 and a blank second row
			// gives "2\tLow\t0\t\t".
			fields.Add(Form1.Invariant(count));
			for (int i = 0; i < count; i++)
			{
				fields.Add(rows[i][0].Text);
				fields.Add(rows[i][1].Text);
			}
		}

		// Shows a tgf line's fields and the settings of its type; the settings it has not got show the designer's defaults.
		private void ShowLine(string line)
		{
			string[] fields = line.Split('\t');
			// Given to every type's settings except the line's own, which then show defaults
			// rather than what the previous cvar left.
			string[] none = new string[0];
			this.TextBox3.Text = Form1.Field(fields, 0, "");
			this.TextBox1.Text = Form1.Field(fields, 1, "");
			this.TextBox4.Text = Form1.Field(fields, 2, "");
			this.TextBox8.Text = Form1.Field(fields, 3, "seta");
			this.TextBox48.Text = Form1.Field(fields, 4, "");
			int type = int.Parse(Form1.Field(fields, 5, "1"));
			// Checking raises CheckedChanged, which shows this type's panel.
			this.Types[type - 1].Checked = true;
			this.ShowRows(this.ComboRows, this.NumericUpDown2, type == 2 ? fields : none);
			this.ShowRows(this.RadioRows, this.NumericUpDown3, type == 3 ? fields : none);
			string[] slider = type == 4 ? fields : none;
			// Slider min, max and multiplier sit at fields 6 to 8; a type 7 line keeps its two
			// numbers at fields 6 and 7.
			this.NumericUpDown4.Value = Form1.Number(slider, 6, "1");
			this.NumericUpDown5.Value = Form1.Number(slider, 7, "10");
			this.TextBox27.Text = Form1.Field(slider, 8, "1");
			string[] numeric = type == 7 ? fields : none;
			this.NumericUpDown8.Value = Form1.Number(numeric, 6, "1");
			this.NumericUpDown7.Value = Form1.Number(numeric, 7, "10");
		}

		private void ShowRows(Control[][] rows, NumericUpDown count, string[] fields)
		{
			count.Value = Form1.Number(fields, 6, "2");
			// Every row is written, so rows past the line's pairs are emptied.
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i][0].Text = Form1.Field(fields, 7 + 2 * i, "");
				rows[i][1].Text = Form1.Field(fields, 8 + 2 * i, "");
			}
			Form1.ApplyRows(rows, count.Value);
		}

		// Shows the first count rows and hides the rest.
		private static void ApplyRows(Control[][] rows, decimal count)
		{
			for (int i = 0; i < rows.Length; i++)
			{
				foreach (Control control in rows[i])
				{
					// With count 8, rows 0 to 7 show, row 7's extra labels among them, and row 8
					// hides.
					control.Visible = i < count;
				}
			}
		}

		private string Entry(int index)
		{
			// Example: "\tcg_fov" at index 0 gives "Cvar1 <cg_fov>", and an empty line gives
			// "Cvar1 <>".
			return "Cvar" + (index + 1) + " <" + Form1.Field(this.Cvars[index].Split('\t'), 1, "") + ">";
		}

		private void ShowCvar(int index)
		{
			// Set before the selection moves, so the SelectedIndexChanged this raises sees the
			// index equal to Current and neither stores nor shows again.
			this.Current = index;
			this.ShowLine(this.Cvars[index]);
			this.GroupBox1.Text = "Cvar: " + (index + 1);
			this.ListBox1.SelectedIndex = index;
		}

		// Numbers the list again and shows the cvar at index.
		private void RefreshList(int index)
		{
			// Entries are rebuilt from Cvars so their numbers follow the new order; index must be
			// below Cvars.Count.
			this.ListBox1.Items.Clear();
			for (int i = 0; i < this.Cvars.Count; i++)
			{
				this.ListBox1.Items.Add(this.Entry(i));
			}
			this.ShowCvar(index);
		}

		private void DeleteCvar(int index)
		{
			// The list is shown again from Cvars, so the shown cvar's edits must be stored first
			// or they are lost.
			this.Button7_Click(null, null);
			this.Cvars.RemoveAt(index);
			if (this.Cvars.Count == 0)
			{
				this.Cvars.Add("");
			}
			// Shows the cvar that slid into the gap, or the new last one: deleting index 1 of a,
			// b, c shows c.
			this.RefreshList(Math.Min(index, this.Cvars.Count - 1));
		}

		private void MoveCvar(int offset)
		{
			int index = this.Current + offset;
			if (index < 0 || index >= this.Cvars.Count)
			{
				return;
			}
			this.Button7_Click(null, null);
			string line = this.Cvars[index];
			this.Cvars[index] = this.Cvars[this.Current];
			this.Cvars[this.Current] = line;
			// The selection follows the moved cvar: moving c up from a, b, c gives a, c, b with
			// index 1 shown.
			this.RefreshList(index);
		}

		// The index of cvar number N, or -1 after a message where there is none.
		private int CvarIndex(decimal number)
		{
			// Numbers are 1-based: with 101 cvars, 101 gives index 100 and 102 shows the message.
			if (number < 1 || number > this.Cvars.Count)
			{
				MessageBox.Show("There is no cvar " + number + ".");
				return -1;
			}
			return (int)number - 1;
		}

		private void SelectNumber(decimal number)
		{
			int index = this.CvarIndex(number);
			if (index >= 0)
			{
				// The list handler then stores the shown cvar and shows this one; picking the
				// number already shown changes nothing.
				this.ListBox1.SelectedIndex = index;
			}
		}

		private void DeleteNumber(decimal number)
		{
			int index = this.CvarIndex(number);
			if (index >= 0)
			{
				this.DeleteCvar(index);
			}
		}

		public void SaveFile(string path)
		{
			// Stores the shown cvar first, so edits the timer skipped are written too.
			this.Button7_Click(null, null);
			File.WriteAllLines(path, this.Cvars);
			this.FilePath = path;
		}

		public void LoadFile(string path)
		{
			// The shown cvar is not stored first; its edits go with the old list.
			this.Cvars = new List<string>(File.ReadAllLines(path));
			if (this.Cvars.Count == 0)
			{
				this.Cvars.Add("");
			}
			this.FilePath = path;
			this.RefreshList(0);
		}

		// Form1 and its buttons, labels, group boxes and radio buttons: the controls whose captions language.txt sets.
		internal List<Control> Captioned()
		{
			// Walks breadth first from the form, looking only into controls already added, so a
			// control inside a container of another kind is not reached.
			List<Control> controls = new List<Control> { this };
			// Indexed rather than foreach, because the list grows while it is walked.
			for (int i = 0; i < controls.Count; i++)
			{
				foreach (Control control in controls[i].Controls)
				{
					if (control is Button || control is Label || control is GroupBox || control is RadioButton)
					{
						controls.Add(control);
					}
				}
			}
			return controls;
		}

		internal void ApplyLanguage()
		{
			if (!File.Exists(Form1.LanguageFile))
			{
				return;
			}
			List<Control> controls = this.Captioned();
			foreach (string line in File.ReadAllLines(Form1.LanguageFile))
			{
				// Split at the first '=', so a caption may itself hold '='; a line without '='
				// matches nothing, and an unknown name is skipped.
				int equals = line.IndexOf('=');
				Control control = controls.Find(captioned => equals >= 0 && captioned.Name == line.Substring(0, equals));
				if (control != null)
				{
					// An empty caption is allowed; for a name listed twice, the later line wins.
					control.Text = line.Substring(equals + 1);
				}
			}
		}

		private void Button1_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void Button2_Click(object sender, EventArgs e)
		{
			// Stores the shown cvar, then appends an empty one and shows it with every default.
			this.Button7_Click(sender, e);
			this.Cvars.Add("");
			this.RefreshList(this.Cvars.Count - 1);
		}

		private void Button3_Click(object sender, EventArgs e)
		{
			if (this.SaveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				this.SaveFile(this.SaveFileDialog1.FileName);
			}
		}

		private void Button4_Click(object sender, EventArgs e)
		{
			this.SelectNumber(this.NumericUpDown1.Value);
		}

		private void Button5_Click(object sender, EventArgs e)
		{
			// Only shows or hides rows; GetLine writes as many pairs as the box says either way.
			Form1.ApplyRows(this.ComboRows, this.NumericUpDown2.Value);
		}

		private void Button6_Click(object sender, EventArgs e)
		{
			Form1.ApplyRows(this.RadioRows, this.NumericUpDown3.Value);
		}

		// Stores the fields and settings shown into the selected cvar and brings its list entry up to date.
		private void Button7_Click(object sender, EventArgs e)
		{
			this.Cvars[this.Current] = this.GetLine();
			string entry = this.Entry(this.Current);
			// The entry is written only when it changed, so ticks that find nothing new leave the
			// list alone.
			if (!entry.Equals(this.ListBox1.Items[this.Current]))
			{
				this.ListBox1.Items[this.Current] = entry;
			}
		}

		private void Button8_Click(object sender, EventArgs e)
		{
			if (this.OpenFileDialog1.ShowDialog() == DialogResult.OK)
			{
				this.LoadFile(this.OpenFileDialog1.FileName);
			}
		}

		private void Button9_Click(object sender, EventArgs e)
		{
			this.DeleteNumber(this.NumericUpDown1.Value);
		}

		private void Button10_Click(object sender, EventArgs e)
		{
			this.DeleteCvar(this.Current);
		}

		private void Button11_Click(object sender, EventArgs e)
		{
			this.MoveCvar(-1);
		}

		private void Button12_Click(object sender, EventArgs e)
		{
			this.MoveCvar(1);
		}

		private void Button13_Click(object sender, EventArgs e)
		{
			this.TrackBar1.SetRange((int)this.NumericUpDown4.Value, (int)this.NumericUpDown5.Value);
		}

		private void Button14_Click(object sender, EventArgs e)
		{
			if (this.FilePath == null)
			{
				this.Button3_Click(sender, e);
			}
			else
			{
				this.SaveFile(this.FilePath);
			}
		}

		private void Button15_Click(object sender, EventArgs e)
		{
			if (this.Current > 0)
			{
				this.ListBox1.SelectedIndex = this.Current - 1;
			}
		}

		private void Button16_Click(object sender, EventArgs e)
		{
			new Form2(this).Show();
		}

		private void Button17_Click(object sender, EventArgs e)
		{
			this.SelectNumber(this.NumericUpDown6.Value);
		}

		private void Button18_Click(object sender, EventArgs e)
		{
			this.DeleteNumber(this.NumericUpDown6.Value);
		}

		private void Button19_Click(object sender, EventArgs e)
		{
			this.Button7_Click(sender, e);
			// The copy goes right after the original and is shown; strings are immutable, so
			// editing the copy leaves the original's line alone.
			this.Cvars.Insert(this.Current + 1, this.Cvars[this.Current]);
			this.RefreshList(this.Current + 1);
		}

		private void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = this.ListBox1.SelectedIndex;
			// Ignores -1 and the reselection that ShowCvar makes of the cvar already shown.
			if (index >= 0 && index != this.Current)
			{
				// Current still names the cvar being left, so its edits are stored there before
				// the new one is shown.
				this.Button7_Click(sender, e);
				this.ShowCvar(index);
			}
		}

		private void RadioButton1_CheckedChanged(object sender, EventArgs e)
		{
			// Runs for the button turned off and for the one turned on; each run sets all panels
			// from the current states.
			for (int i = 0; i < this.Types.Length; i++)
			{
				if (this.Panels[i] != null)
				{
					this.Panels[i].Visible = this.Types[i].Checked;
				}
			}
		}

		// Leaves out a number box being typed in: reading its Value would commit the number typed so far.
		private void Timer1_Tick(object sender, EventArgs e)
		{
			// On other ticks the shown cvar is stored, which keeps its list entry current while
			// one types.
			if (!(this.ActiveControl is NumericUpDown))
			{
				this.Button7_Click(sender, e);
			}
		}

		// Shows the track bar's value times the multiplier, which may be written with a decimal comma or point.
		private void TrackBar1_ValueChanged(object sender, EventArgs e)
		{
			decimal multiplier;
			// A comma is read as a point, so "0,5" and "0.5" both give 0.5; on failure the label
			// keeps its text.
			if (!decimal.TryParse(this.TextBox27.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out multiplier))
			{
				MessageBox.Show("The multiplier is not a number.");
				return;
			}
			// Up to ten decimals, trailing zeros dropped, point shown as a comma: 5 × 0.5 shows
			// "2,5" and 20 × 0.1 shows "2".
			this.Label30.Text = (this.TrackBar1.Value * multiplier).ToString("0.##########", CultureInfo.InvariantCulture).Replace('.', ',');
		}
	}
}
