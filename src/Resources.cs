// The images that Form1.Designer.cs reads. The original art is missing: each is a blank placeholder PNG
// in src/Resources, embedded in the program.
using System.Drawing;

namespace tweakereditor.My.Resources
{
	internal static class Resources
	{
		/// <summary>
		/// The properties differ only in the name they give to Image.
		/// </summary>
		internal static Bitmap _exit
		{
			get { return Resources.Image("exit"); }
		}

		internal static Bitmap save
		{
			get { return Resources.Image("save"); }
		}

		internal static Bitmap apply
		{
			get { return Resources.Image("apply"); }
		}

		internal static Bitmap del
		{
			get { return Resources.Image("del"); }
		}

		/// <summary>
		/// Returns a new Bitmap on each call, read from the assembly resource named
		/// tweakereditor.Resources.&lt;name&gt;.png.
		/// </summary>
		private static Bitmap Image(string name)
		{
			return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("tweakereditor.Resources." + name + ".png"));
		}
	}
}
