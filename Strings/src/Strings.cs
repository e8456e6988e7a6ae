/*
 * Loads a key-to-text table from an embedded resource into a static hashtable the first time the
 * class is touched. Each key has an English text and an Arabic text, and callers look up either
 * one by key. Unknown keys return an empty string. If loading fails, a message box is shown and
 * the application is asked to exit.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

namespace Strings
{
	public class Strings 
	{
		private static Hashtable ht=new Hashtable();
		public static bool IsArabic {get;set;}

		public static string Get(string key)
		{
			kv s=ht[key] as kv;
			if(null!=s)	return s.eval;
			return "";
		}

		public static string Get(string key,bool arabic)
		{
			kv s=ht[key] as kv;
			if(null==s)
				return "";
			// The flag picks the Arabic text over the English one.
			return arabic?s.aval:s.eval;
		}
		

		public class kv
		{
			public kv(string e,string a)
			{
				eval=e;
				aval=a;
			}
			public string eval;
			public string aval;
		}


		
		static Strings()
		{
			try
			{
				Type t=typeof(Strings);
				StreamReader sr=new StreamReader(t.Assembly.GetManifestResourceStream(t, "Strings.txt"));
				string s=sr.ReadToEnd();
				LoadEntries(s);
			}
			catch(Exception exc)
			{
				MessageBox.Show("Load error: Strings:"+exc.Message);
				Application.Exit();
			}
		}
		
		static void LoadEntries(string s)
		{
			// Empty lines are dropped here, so indexing the first character below cannot fail.
			// Lines starting with '-' are skipped.
			string [] sa=s.Split(new string[]{"\r\n"},StringSplitOptions.RemoveEmptyEntries);
			for(int i=0;i<sa.Length;i++)
			{
				if(sa[i][0]=='-')
					continue;
				// Each entry line is key, English and encoded Arabic, separated by tabs.
				string [] saa=sa[i].Split(new char[]{'\t'});
				if(saa.Length < 3)
				    continue;
				string cs = saa[0];
				if (String.IsNullOrEmpty(cs))
					continue;
				cs = saa[1];
				if (String.IsNullOrEmpty(cs))
					continue;
				cs = saa[2];
				if (String.IsNullOrEmpty(cs))
					continue;
				
				//decode the comma-separated character codes of saa[2]
				string z=Convert(saa[2]);
				kv k=new kv(saa[1],z);
				try
				{
					// For duplicate keys, the first entry wins.
					if(!ht.ContainsKey(saa[0]))
						ht.Add(saa[0],k);
				}
				catch   //duplicate key
				{
				}
			}
		}

		
		//builds a string from comma-separated decimal character codes
		private static string Convert(string s)
		{
            StringBuilder sb = new StringBuilder();
			int i;
			int t=0;

			for(i=0;i<s.Length;i++)
			{
				char c=s[i];
				if(c==',')
				{
                    sb.Append((char)t);
					t=0;
				}
				else if(s[i]>='0' && s[i]<='9')
				{
					// Non-digit characters other than commas are ignored. For example, "65,66"
					// builds 65, appends 'A', then builds 66.
					t=t*10+s[i]-(byte)'0';
				}
			}
			// The last code has no trailing comma, so it is appended here. A final zero is
			// dropped.
			if(0!=t)
				sb.Append((char)t);
			return sb.ToString();
		}

	}
}
