/*
 * A static image registry: the static constructor reads the embedded "Images.txt" resource, whose
 * tab-separated lines map a key to an embedded bitmap resource name, into a shared Hashtable. Get
 * loads each bitmap on first request and caches it, while GetTransparent and GetCursor build on
 * Get.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace Images
{
	public class Images
	{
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

		static private Hashtable ht = new Hashtable();

		public static Icon GetIcon()
		{
			return new System.Drawing.Icon(typeof(Images), "App.ico");
		}
		public static Icon AppIcon
		{
			get
			{ 
				return new System.Drawing.Icon(typeof(Images), "App.ico");
			}			
		}
		
		public static Cursor GetCursor(string key)
		{
			return new Cursor((Get(key) as Bitmap).GetHicon());
		}
		public static Image Get( string key )
		{
			// Unknown keys yield null; after the first load the cached bitmap is reused.
			kv v = ht[key] as kv;
			if ( v==null )
				return null;
			Image im = v.val;
			if ( im==null )
			{
				string s = v.name;
				im = new Bitmap(typeof(Images), s);
				if ( im != null )
					v.val = im;
			}
			return im;
		}

		public static Image GetTransparent( string key )
		{
			kv v = ht[key] as kv;
			if ( v==null )
				return null;
			Image im = v.val;
			if ( im==null )
				im = Get(key);
			if (im != null)
			{
				// The copy keeps the cached opaque image unchanged, and every pixel matching the
				// top-left pixel's colour turns transparent.
				Bitmap imt = new Bitmap(im);

				imt.MakeTransparent(imt.GetPixel(0,0));
				im = imt;
				if ( im != null )
					v.valt = im;
			}
			return im;
		}
		private static void	LoadEntries(string s)
		{
			string[] lines = s.Split( new string[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
			for ( int i=0; i<lines.Length; ++i )
			{
				// Lines starting with "-" are skipped; empty lines were already removed by the
				// split.
				if ( "-".Equals(lines[i].Substring(0,1)) )
					continue;
				string[] kv = lines[i].Split(new char[] {'\t'});
				if ( kv.Length < 2 )
					continue;
				string s0 = kv[0];
				if ( s0==null || s0.Length<1 )
					continue;
				s0 = kv[1];
				if ( s0==null || s0.Length<1 )
					continue;
				kv v = new kv(kv[1]);

				try 
				{
					// With duplicate keys, the first entry wins.
					if ( !ht.ContainsKey(kv[0]) )
						ht.Add(kv[0], v);
				}
				catch
				{
				}
			}
		}

		static Images()
		{
			try
			{
				Type t = typeof(Images);
				Stream stream = t.Assembly.GetManifestResourceStream(t, "Images.txt");
				StreamReader sr = new StreamReader(stream);
				LoadEntries(sr.ReadToEnd());
			}
			catch (Exception ex)
			{
				MessageBox.Show("Load error: Images:" + ex.Message);
				Application.Exit();
			}
		}
	}
}
