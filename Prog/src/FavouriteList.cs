using System;
using System.Collections.Generic;

using Core;
using WL;

namespace Prog
{
	public static class FavouriteList
	{
		private static List<int> _selectedTokList = new List<int>();
		/// <summary>
		/// Retrieves the list of favourite stock scrip tokens from the favourites watchlist.
		/// </summary>
		/// <returns>A list of integer tokens representing selected stocks.</returns>
		public static List<int> GetFavTokList()
		{
			// The field now refers to whatever list the watchlist lookup returned.
			_selectedTokList = WList.GetWLItems("FAVSCRIPS");
			return _selectedTokList;
		}

		/// <summary>
		/// Retrieves a fixed list of default stock scrip tokens.
		/// </summary>
		/// <returns>A list of integers representing unique stock scrips tokens.</returns>
		public static List<int> GetDefaultTokList()
		{
			// A fresh list is built each time, so changes a caller makes to an earlier default
			// list never leak into this one.
			_selectedTokList = new List<int>();
			_selectedTokList.AddRange(new[] {1002885, 1001594, 1011536, 1001333, 1004963});
			return _selectedTokList;
		}

		private static readonly List<string> SelectedToolsList = new List<string>();
		/// <summary>
		/// Retrieves a list of favorite tools from the store.
		/// </summary>
		/// <returns>A list of strings containing the favorite tools, or null if there are no favorite tools.</returns>
		public static List<string> GetFavToolsList()
		{
			var tempList = Store.Get("FAVTOOLS");
			if (string.IsNullOrEmpty(tempList))
				return null;

			var tempArray = tempList.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			// A setting made only of commas, such as ",,", leaves no entries after the split and
			// also yields null.
			if (tempArray.Length < 1)
				return null;

			// Each call clears and refills one shared list, so a list returned by an earlier call
			// changes under its holder; copy it before keeping it.
			SelectedToolsList.Clear();
			foreach (var s in tempArray)
			{
				SelectedToolsList.Add(s);
			}
			return SelectedToolsList;
		}

		private static readonly List<string> SelectedWsListList = new List<string>();
		/// <summary>
		/// Retrieves a list of favorite watchlists from the store.
		/// </summary>
		/// <returns>A list of string representing the favorite watchlists, or null if no watchlists are found.</returns>
		public static List<string> GetFavWsList()
		{
			var tempList = Store.Get("FAVWS");
			if (string.IsNullOrEmpty(tempList))
				return null;

			var tempArray = tempList.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			if (tempArray.Length < 1)
				return null;

			// As with the tools list, the returned list is shared across calls and is overwritten
			// on the next read.
			SelectedWsListList.Clear();
			foreach (var s in tempArray)
			{
				SelectedWsListList.Add(s);
			}
			return SelectedWsListList;
		}
	}
}
