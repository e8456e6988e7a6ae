using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO; // StreamReader

namespace Charting.Images
{
	/// <summary>
	/// A general "library" of GUI images, cursors and icon lookup by id string
	/// </summary>
	public class ChartImages
	{
		/// <summary>
		/// Get the application icon
		/// </summary>
		public static Icon GetIcon()
		{
			return new Icon (typeof (ChartImages), "App.ico");
		}

		public static Icon AppIcon { get { return new Icon (typeof (ChartImages), "App.ico"); } }
		
		/// <summary>
		/// load a cursor from the imagelist, given an id
		/// </summary>
		public static Cursor GetCursor (string key)
		{
			return new Cursor ( (Get (key) as Bitmap).GetHicon ());
		}

		public static Image Get (string key)
		{
			kv kv = ht [key] as kv;
			if (kv == null)
				return null;

			Image im = kv.val;
			if (im == null) {
				string fn = kv.name;
				// Loaded only on first request, then cached in the entry.
				im = new Bitmap (typeof (ChartImages), fn);
				if (im != null)
					kv.val = im;
			}
			return im;
		}

		public static Image GetTransparent (string key)
		{
			kv kv = ht [key] as kv;
			if (kv == null)
				return null;

			Image im = kv.val;
			if (im == null)
				im = Get (key);

			if (im != null) {
				Bitmap bitmap = new Bitmap (im);
				// The top-left pixel sets the transparent colour, so every pixel of that colour
				// becomes clear.
				bitmap.MakeTransparent (bitmap.GetPixel (0, 0));
				im = bitmap;
				if (im != null)
					kv.valt = im;
			}
			return im;
		}

		class kv
		{
			public string name;
			public Image val;
			public Image valt;

			public kv(string n)
			{
				name = n;
				val = null;
			}
		}

		private static Hashtable ht = new Hashtable (); // id -> image

		static ChartImages ()
		{
			try {
				Type myType = typeof (ChartImages);
				// Runs once, before first use; any failure here exits the application.
				LoadEntries (new StreamReader (myType.Assembly.GetManifestResourceStream (myType, "Images.txt")).ReadToEnd ()); // static
			}
			catch (Exception ex) {
				MessageBox.Show ("Load error: Images:" + ex.Message);
				Application.Exit();
			}
		}

		/// <summary>
		/// load a file which contains name<tab>filename lines,
		/// used to register image ids and the filenames which they are from
		/// </summary>
		/// <param name="s"></param>
		private static void LoadEntries (string s)
		{
			// Only CRLF separates lines, so a list saved with bare LF line endings is read as one
			// line. Empty lines are dropped, so the index below always has a first character to
			// test.
			string[] lines = s.Split (new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < lines.Length; i++) {
				if (lines [i][0] == '-')
					continue;
				// Id and file name may be split by a tab or a space; a second separator in a row
				// gives an empty token, which is skipped.
				string [] toks = lines [i].Split (new char[]{'\t', ' '});
				if (toks.Length >= 2 && ! string.IsNullOrEmpty (toks [0]) && ! string.IsNullOrEmpty (toks [1])) {
					kv kv = new kv (toks [1]);
					try {
						// Hashtable.Add throws on a duplicate id; swallowing it keeps the first
						// registration.
						ht.Add (toks [0], kv);
					}
					catch {}
				}
			}
		}
	}
}
