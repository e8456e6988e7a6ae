/*
 * Defines two selection types that act as event sources: each builds a signature string from its
 * ids, and NewInstance makes a new instance from a string of ids. MarketUtil builds a markets
 * menu, tags each item with a MarketSelection, and on click passes that tag to EventManager under
 * "ALLMARKET".
 */
using System;
using System.Windows.Forms;
using Core;

namespace Prog 
{
	public class MarketSelection : IEventSource 
	{
		readonly int marketid;
		readonly string targetType;

		public MarketSelection(int mid, string type) 
		{
			marketid = mid;
			targetType = type;
		}

		public MarketSelection(int mid) 
		{
			marketid = mid;
		}

		public MarketSelection() { }

		public int MarketId { get { return marketid; } }
		public string TargetType { get { return targetType; } }
		public string EventSignature() { return typeof(MarketSelection).Name + ":" + marketid; }

		/// <summary>
		/// Parses the whole string as the market id, so the new instance has no target type.
		/// </summary>
		public IEventSource NewInstance(string sig) 
		{
			return new MarketSelection(int.Parse(sig));
		}

		public static MarketSelection New(int mid, string type) 
		{
			return new MarketSelection(mid, type);
		}
	}

	public class MarketSymbolSelection : IMarketSymbol, IEventSource 
	{
		int mid, sid;
		public MarketSymbolSelection(int marketId, int symbolId)
		{
			sid = symbolId;
			mid = marketId;
		}
		
		public MarketSymbolSelection() {}
		
		public int SymbolId
		{
			get { return sid; }
			set { sid = value; }
		}

		public int MarketId
		{
			get { return mid; }
			set { mid = value; }
		}

		public string EventSignature() { return typeof(MarketSymbolSelection).Name + ":" + mid + ":" + sid; }
		
		public IEventSource NewInstance(string sig) 
		{
			// Expects "marketId:symbolId", for example "3:7" gives market 3 and symbol 7. Any
			// later parts are ignored.
			string[] arr = sig.Split(new char[] {':'});
			return MarketSymbolSelection.New(int.Parse(arr[0]), int.Parse(arr[1])); 
		}
		
		public static MarketSymbolSelection New(int marketId, int symbolId)
		{
			return new MarketSymbolSelection(marketId, symbolId);
		}
	}

	public class MarketUtil
	{
		public static Core.CMenu MarketsMenu(string menuName, string type) 
		{
			Core.CMenu menu = new Core.CMenu(menuName);
			// Each item's position i becomes its market id, so the menu's item order sets the ids.
			for(int i = 0, n = menu.DropDownItems.Count; i < n; i++) 
			{
				ToolStripMenuItem tmi = menu.DropDownItems[i] as ToolStripMenuItem;
				tmi.Click += OnClick;
				tmi.Tag = MarketSelection.New(i, type);
			}
			return menu;
		}
		
		private static void OnClick(object src, EventArgs e)
		{
			ToolStripMenuItem tmi = src as ToolStripMenuItem;
			// Clicks from a sender that is not a ToolStripMenuItem are ignored.
			if(tmi == null) return;
			EventManager.Invoke("ALLMARKET", tmi.Tag);
		}
	}
}
