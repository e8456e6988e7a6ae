/*
 * Keeps named watch lists in two parallel static arrays, filled from a per-user file the first
 * time the class is used and written back by SaveWatchLists. The file holds the names one per
 * line, a "#" line, a blank line, then one name, tab, data line per list in the same order.
 * Creating a list saves at once; deleting only changes memory. WorldIndices is a plain record of
 * one index quote's text fields.
 */
using Core;
using System;
using System.IO;
using System.Windows.Forms;

namespace Prog
{
	public class WatchLists
	{
		public static string[] wNames = null;
		public static string[] wData = null;
		/// <summary>
		/// Count of used slots; entry i of wNames and wData describe the same list.
		/// </summary>
		public static int nwnames = 0;
		static WatchLists()
		{
			wNames = new string[1000];
			wData = new string[1000];

			try 
			{
				string fname = Core.LoginManager.UserPath + "\\WatchLists.cwl";

				if(!Directory.Exists(Core.LoginManager.UserPath)) 
				{
					Directory.CreateDirectory(Core.LoginManager.UserPath);
				}
				if(!File.Exists(fname))
				{
					File.Create(fname).Close();
					return;
				}
				else
				{
					string xdata = File.ReadAllText(fname);
					if(xdata.Length < 1)
						return;

					string[] data = xdata.Split('\n');
					int i = 0;
					while(data[i].Trim('\r') != "#") 
					{
						wNames[nwnames++] = data[i++].Trim('\r');
					}

					i += 2;

					for(; i < data.Length; i++) 
					{
						string[] xtok = data[i].Split('\t');

						if(xtok.Length <= 1)
							continue;

						wData[i - nwnames - 2] = xtok[1].TrimEnd('\r');
					}
				}
			} 
			catch(Exception ee) 
			{
				AppLogs.Logs.Write(ee);
			}
		}

		public static bool SaveWatchLists() 
		{
			using (TextWriter tr = new StreamWriter(Core.LoginManager.UserPath + "\\WatchLists.cwl"))
			{
				for(int i = 0; i < nwnames; i++) 
				{
					tr.WriteLine(wNames[i]);
				}
				tr.WriteLine("#");
				tr.WriteLine("");

				for(int i = 0; i < nwnames; i++) 
				{
					tr.WriteLine(wNames[i] + "\t" + wData[i]);
				}
			}

			return true;
		}

		public static string CreateWatchList() 
		{
			string wname = InputBox.Show(Strings.Strings.Get("ENTERWLNAME"), Strings.Strings.Get("ENTERNAMEFORWL"), "");

			if(wname == "")
				return "";

			for (int i = 0; i < nwnames; i++) 
			{ 
				if(wNames[i].Equals(wname)) 
				{
					if(Strings.Strings.IsArabic)
						MessageBox.Show(Strings.Strings.Get("MSG_WLNAMEEXISTS"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK, MessageBoxIcon.Error ,MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
					else
						MessageBox.Show(Strings.Strings.Get("MSG_WLNAMEEXISTS"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK, MessageBoxIcon.Error);

					return "";
				}
			}

			// Silently refuses once all 1000 slots are taken.
			if(nwnames >= wNames.Length)
				return "";

			wNames[nwnames++] = wname;
			SaveWatchLists();
			return wname;
		}

		public static bool DeleteWatchList(string name) 
		{
	
			for(int i = 0; i < nwnames; i++) 
			{
				if(wNames[i].Equals(name)) 
				{
					// Shifts every later entry down one slot so both arrays stay aligned.
					for(int j = i; j < nwnames; j++) 
					{
						wNames[j] = wNames[j+1];
						wData[j] = wData[j+1];
					}

					nwnames--;
					return true;
				}
			}
			return false;
		}
	}

	public class WorldIndices
	{
		public string name;
		public string value;
		public string change;
		public string changeper;
		public string localtime;
		public WorldIndices(string na, string val, string chg, string chgper, string ltime)
		{
			this.name = na;
			this.value = val;
			this.change = chg;
			this.changeper = chgper;
			this.localtime = ltime;
		}
	}
}
