/*
 * Three static lookup classes load tab-separated tables from embedded resource text files in their
 * static constructors, then answer keyed lookups from a private Hashtable. Images maps a key to an
 * embedded bitmap name and loads and caches the bitmap on first request; it also gives transparent
 * copies and cursors built from that bitmap. BrokerSpecific and Strings map a key to an English
 * text and a second text built from comma-separated decimal character codes, and IsArabic picks
 * which one Get returns. A failed table load shows a message box and calls Application.Exit.
 */
using System;
using System.Drawing;
using System.Resources;

using System.IO;
using System.IO.Compression;
using System.Collections;

using System.Windows.Forms;



namespace Res {

	public class Images {

		/// <summary>
		/// One table row: name is the embedded resource name, val caches the bitmap loaded from it,
		/// and valt holds the latest transparent copy.
		/// </summary>
		private class kv {
			public string name;
			public System.Drawing.Image val;
			public System.Drawing.Image valt;
			public kv(string n) {
				name = n;
				val = null;
			}
		}

		private static System.Collections.Hashtable  ht = new System.Collections.Hashtable();

		public static System.Drawing.Icon GetIcon() {
			System.Drawing.Icon icon = new System.Drawing.Icon(typeof(Res.Images), "App.ico");
			return icon;
		}
		public static Icon AppIcon {
			get {
				System.Drawing.Icon icon = new System.Drawing.Icon(typeof(Res.Images), "App.ico");
				return icon;
			}
		}

		/// <summary>
		/// Get's result is used without a null check, so key must map to a loadable bitmap.
		/// </summary>
		public static System.Windows.Forms.Cursor GetCursor(string key) {
			System.Drawing.Bitmap bmp = Get(key) as System.Drawing.Bitmap;
            System.Windows.Forms.Cursor cur = new System.Windows.Forms.Cursor(bmp.GetHicon());
			return cur;
		}

		public static System.Drawing.Image Get(string key) {
			kv k = ht[key] as kv;
			if (k == null)
				return null;
			System.Drawing.Image img = k.val;
			if (img == null) {
				string name = k.name;
                // Loads the embedded resource named by the second column, scoped to the Images
                // type's namespace, then caches it so later calls reuse the same instance.
                img = new System.Drawing.Bitmap(typeof(Images), name);
				if (img != null)
					k.val = img;
			}
			return img;
		}

		public static System.Drawing.Image GetTransparent(string key) {
			kv k = ht[key] as kv;
			if (k == null)
				return null;
			System.Drawing.Image img = k.val;
			if (img == null)
				img = Get(key);
			if (img != null) {
				// Works on a copy so the cached image keeps its own pixels; the top-left pixel's
				// colour becomes transparent everywhere, and each call builds a new bitmap.
				System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(img);
				bmp.MakeTransparent(bmp.GetPixel(0,0));
				img = bmp;
				if (img != null)
					k.valt = img;
			}

			return img;
		}

		/// <summary>
		/// Runs once, before any static member is first used, so every lookup sees the loaded
		/// table.
		/// </summary>
		static Images() {
			try {
				Type t = typeof(Res.Images);
				Stream s = t.Assembly.GetManifestResourceStream(t, "Images.txt");
				StreamReader sr = new StreamReader(s);
				string z = sr.ReadToEnd();
				LoadEntries(z);
			}
			catch (Exception ex) {
				MessageBox.Show("Load error: Images:" + ex.Message);
				Application.Exit();
			}
		}

		// each line is
		// key resource_name
		private static void LoadEntries(string s) {
			// Only CRLF separates lines, and blank lines are dropped; a leading '-' marks a line
			// to skip.
			string[] strs = s.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < strs.Length; i++) {
				if (strs[i][0] == '-')
					continue;
				string[] ss = strs[i].Split('\t');
				if (ss.Length < 2)
					continue;
				string key = ss[0];
				if (key == null || key.Length < 1)
					continue;
				key = ss[1];
				if (key == null || key.Length < 1)
					continue;
				
				kv v = new kv(ss[1]);
				try {
					// Hashtable.Add throws on a repeated key and the catch ignores it, so the
					// first row for a key wins.
					ht.Add(ss[0], v);
				}
				catch {
				}
			}
		}
	}



	public class BrokerSpecific {
		public class kv {
			public string eval;
			public string aval;
			public kv(string e, string a) {
				eval = e;
				aval = a;
			}
		}

		private static bool arabic = false;
		public static bool IsArabic {
			get {
				return arabic;
			}
			set {
				arabic = value;
			}
		}

		private static System.Collections.Hashtable  ht = new System.Collections.Hashtable();
		public static string Get(string key) {
			kv k = ht[key] as kv;
			if (k == null)
				return "";
			string s = "";
			// With IsArabic on, an empty converted text falls back to the English one.
			if (arabic) {
				s = k.aval;
				if (s.Length > 0)
					return s;
			}
			return k.eval;
		}

		public static string Get(string key, bool arabic) {
			kv k = ht[key] as kv;
			if (k == null)
				return "";
			// Unlike Get(key), this gives no fallback and may return an empty string.
			return arabic ? k.aval : k.eval;
		}

		static BrokerSpecific() {
			try {
				Type t = typeof(Res.BrokerSpecific);
				Stream s = t.Assembly.GetManifestResourceStream(t, "BrokerSpecific.txt");
				StreamReader sr = new StreamReader(s);

				string z = sr.ReadToEnd();
				LoadEntries(z);
			}
			catch (Exception ex) {
				MessageBox.Show("Load error: BrokerInput:" + ex.Message);
				Application.Exit();
			}
		}
		// each line is
		// key text
		private static void LoadEntries(string s) {
			string[] strs = s.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < strs.Length; i++) {
				if (strs[i][0] == '-')
					continue;
				string[] ss = strs[i].Split('\t');
				if (ss.Length < 2)
					continue;
				string key = ss[0];
				if (key == null || key.Length < 1)
					continue;
				key = ss[1];
				if (key == null || key.Length < 1)
					continue;
				key = Convert(key);
				
				// The same second column is stored unchanged as eval and converted as aval.
				kv v = new kv(ss[1], key);
				try {
					ht.Add(ss[0], v);
				}
				catch {
				}
			}
		}
		/// <summary>
		/// Builds a string from decimal character codes: digits accumulate into v, each comma emits
		/// (char)v and resets it, and other characters are ignored. For "65,66", 65 is emitted at
		/// the comma and 66 at the end, giving "AB". A trailing code of 0 is dropped, but a comma
		/// after no digits emits char 0.
		/// </summary>
		private static string Convert(string s) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int v = 0;
			for (int i = 0; i < s.Length; i++) {
				char ch = s[i];
				if (ch == ',') {
					sb.Append((char)v);
					v = 0;
				}
				else if (ch >= '0' && ch <= '9')
					v = v*10 + ch - '0';
			}
			if (v != 0)
				sb.Append((char)v);
			return sb.ToString();
		}
	}






	public class Strings {
		public class kv {
			public string eval;
			public string aval;
			public kv(string e, string a) {
				eval = e;
				aval = a;
			}
		}

		private static bool arabic = false;
		public static bool IsArabic {
			get {
				return arabic;
			}
			set {
				arabic = value;
			}
		}

		private static System.Collections.Hashtable  ht = new System.Collections.Hashtable();
		public static string Get(string key) {
			kv k = ht[key] as kv;
			if (k == null)
				return "";
			string s = "";
			if (arabic) {
				s = k.aval;
				if (s.Length > 0)
					return s;
			}
			return k.eval;
		}

		public static string Get(string key, bool arabic) {
			kv k = ht[key] as kv;
			if (k == null)
				return "";
			return arabic ? k.aval : k.eval;
		}

		static Strings() {
			try {
				Type t = typeof(Res.Strings);
				Stream s = t.Assembly.GetManifestResourceStream(t, "Strings.txt");
				StreamReader sr = new StreamReader(s);

				string z = sr.ReadToEnd();
				LoadEntries(z);
			}
			catch (Exception ex) {
				MessageBox.Show("Load error: Strings:" + ex.Message);
				Application.Exit();
			}
		}

		// each line is
		// key english_text arabic_char_codes
		private static void LoadEntries(string s) {
			string[] strs = s.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < strs.Length; i++) {
				if (strs[i][0] == '-')
					continue;
				string[] ss = strs[i].Split('\t');
				// Rows need three columns: key, English text and the comma-separated codes for the
				// second text.
				if (ss.Length < 3)
					continue;
				string key = ss[0];
				if (key == null || key.Length < 1)
					continue;
				key = ss[1];
				if (key == null || key.Length < 1)
					continue;
				key = ss[2];
				if (key == null || key.Length < 1)
					continue;
                // Only the third column is converted; the English text is stored unchanged.
                key = Convert(key);
				
				kv v = new kv(ss[1], key);
                try {
				    ht.Add(ss[0], v);
                }catch {
                }
			}
		}
        private static string Convert(string s) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int v = 0;
            for (int i = 0; i < s.Length; i++) {
                char ch = s[i];
                if (ch == ',') {
                    sb.Append((char)v);
                    v = 0;
                }
                else if (ch >= '0' && ch <= '9')
                    v = v*10 + ch - '0';
            }
            if (v != 0)
                sb.Append((char)v);
            return sb.ToString();
        }
	}
}
