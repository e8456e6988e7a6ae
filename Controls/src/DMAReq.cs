/*
 * Fetches a DMA crossover reply for one market id, parses it into per-market DMACross rows, and
 * lets callers pick out the rows for the tokens they hold. LoadSymInfo fills the shared static
 * DMACrossList and the getdate and getpdate fields. Getdata then reads DMACrossList to rebuild
 * DMACrossdata and CrossTok, so it only returns rows after LoadSymInfo has loaded that market.
 */
#define TRACE
#define DEBUG
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using AppLogs;
using Symbols;
namespace Controls
{
	public class DMAReq
	{
		static DMAReq()
		{
			DMACrossList = new Dictionary<int, List<DMACross>>();
		}

		//Get new cross from server based on mid
		public static void LoadSymInfo(int mid,string tblname,string period1,string period2,bool IsBuy)
		{
			DMACrossList.Clear();
			if (DMACrossList.ContainsKey(mid))
				return;
			string url="";
			// IsBuy selects cmd=Up, otherwise cmd=Dn; the other query parameters are the same.
			if (IsBuy==true)
			 {
			     url = "https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=Up" + "&m=" + mid + "&tbl=" + tblname + "&P1=" + period1 +"&P2="+period2;
			 }
			else
			{
			     url = "https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=Dn" + "&m=" + mid + "&tbl=" + tblname + "&P1=" + period1 + "&P2="+period2;
			    
			}
			
			CWC wc = new CWC();
			string sdata = "";
			try
			{
				sdata = wc.DownloadString(url);
			}
			catch (Exception exp)
			{
				// A failed fetch is logged and treated as an empty reply, so the method returns
				// with the list already cleared.
				sdata = "";
				Logs.Write(exp, "DMA CrossOver");
			}
			if (sdata == "")
				return;
			DMACrossList.Clear();
			string[] lines = sdata.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			// Line 0 is skipped; line 1 holds the latest and previous report dates, so a reply
			// under two lines, or without both dates, is ignored.
			if (lines.Length < 2)
				return;
			string[] getlastdate = lines[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			if (getlastdate.Length < 2)
				return;
			DMAReq.getdate = getlastdate[0].ToString();
		    DMAReq.getpdate =getlastdate[1].ToString();
			for (int i = 2; i < lines.Length; i++)
			{
				string[] cells = lines[i].Split(new char[] { ',' });
				if (cells.Length >= 6)
				{
					// A token of 0 is stored here but skipped later by Getdata.
					tok = Symbols.Symbols.Token(mid, cells[0], "EQ");
					if (DMACrossList.ContainsKey(mid))
					{
						DMACrossList[mid].Add(new DMACross(tok, cells[2].Trim(), cells[3].Trim(), cells[4].Trim(), cells[5].Trim()));
					}
					else
					{
						List<DMACross> crosses = new List<DMACross>();
						crosses.Add(new DMACross(tok, cells[2].Trim(), cells[3].Trim(), cells[4].Trim(), cells[5].Trim()));
						DMACrossList.Add(mid, crosses);
					}
				}
			}
		}
		public static string getdate{ get; set; }
		public static string getpdate{ get; set; }
		/// <summary>
		/// Keeps only rows with a nonzero token found in toks; a repeated token overwrites the
		/// earlier row in DMACrossdata, while CrossTok gets an entry for each occurrence.
		/// </summary>
		public static void Getdata(List<int> toks,int mid)
		{
		    DMACrossdata = new Dictionary<int, DMACross>();
			CrossTok=new List<int>();
			if(!DMACrossList.ContainsKey(mid))
			    return;
			
			DMACrossList[mid].ForEach(cross => 
					{
						if (cross.token != 0 && toks.Contains(cross.token))
						{
						    CrossTok.Add(cross.token);
							if (!DMACrossdata.ContainsKey(cross.token))
								DMACrossdata.Add(cross.token, cross);
							else
								DMACrossdata[cross.token] = cross;
						}
					});
		}
		private static Dictionary<int, List<DMACross>> DMACrossList;
		public static Dictionary<int, DMACross> DMACrossdata;
		public static List<int> CrossTok=new List<int>();
		private static int tok;
			}
}
