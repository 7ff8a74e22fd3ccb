using System;
using System.Windows.Forms;

namespace tweakereditor
{
	public partial class Form1
	{
		public Form1()
		{
			this.InitializeComponent();
		}

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1());
		}
	}
}
