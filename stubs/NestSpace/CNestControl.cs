// Stand-in for the native NestSpace::CNestControl and its request entry points in Module1: no server
// stands behind it; it records each request it is sent and raises callbacks through the
// CNestCallBacks object it was made with.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Nest;

namespace NestSpace
{
	public unsafe struct CNestControl
	{
		/// <summary>
		/// The requests the controls were sent, oldest first, under the names CNest gives them.
		/// </summary>
		public static readonly List<string> Requests = new List<string>();

		private static readonly List<IntPtr> controls = new List<IntPtr>();

		private CNestCallBacks* pCallBacks;

		internal static CNestControl* Create(CNestCallBacks* pCallBacks)
		{
			CNestControl* pControl = (CNestControl*)Module1.@new((uint)sizeof(CNestControl));
			pControl->pCallBacks = pCallBacks;
			controls.Add((IntPtr)pControl);
			return pControl;
		}

		internal static int Request(string name)
		{
			Requests.Add(name);
			return 1;
		}

		/// <summary>
		/// Broadcasts an exchange's market status to every control, as the library does when a
		/// market opens or closes.
		/// </summary>
		public static void MarketStatus(string exchange, string status, string text)
		{
			IntPtr pExchange = Marshal.StringToHGlobalAnsi(exchange);
			IntPtr pStatus = Marshal.StringToHGlobalAnsi(status);
			IntPtr pText = Marshal.StringToHGlobalAnsi(text);
			try
			{
				foreach (IntPtr pControl in controls)
				{
					Module1.OnMarketStatus(((CNestControl*)pControl)->pCallBacks, (sbyte*)pExchange, (sbyte*)pStatus, (sbyte*)pText);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(pExchange);
				Marshal.FreeHGlobal(pStatus);
				Marshal.FreeHGlobal(pText);
			}
		}
	}
}

internal partial class Module1
{
	internal unsafe static int CheckTokenValidity(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("CheckTokenValidity");

	internal unsafe static int GetAccounts(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetAccounts");

	internal unsafe static int GetAdminMessages(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetAdminMessages");

	internal unsafe static int GetAlertInfo(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetAlertInfo");

	internal unsafe static int GetAllImages(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetAllImages");

	internal unsafe static int GetAllQuestions(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetAllQuestions");

	internal unsafe static int GetAllStrategies(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetAllStrategies");

	internal unsafe static int GetBasketHistory(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetBasketHistory");

	internal unsafe static int GetCompanyIds(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetCompanyIds");

	internal unsafe static int GetDealerDetails(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetDealerDetails");

	internal unsafe static int GetDefaultMw(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetDefaultMw");

	internal unsafe static int GetEquitySipOrder(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetEquitySipOrder");

	internal unsafe static int GetExchangeMessages(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetExchangeMessages");

	internal unsafe static int GetExchanges(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetExchanges");

	internal unsafe static int GetGroupSettings(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetGroupSettings");

	internal unsafe static int GetIndexConstituents(NestSpace.CNestControl* t) => NestSpace.CNestControl.Request("GetIndexConstituents");

	internal unsafe static int GetOrderHistoryFinalState(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetOrderHistoryFinalState");

	internal unsafe static int GetRefreshTime(NestSpace.CNestControl* t) => NestSpace.CNestControl.Request("GetRefreshTime");

	internal unsafe static int GetSessionId(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetSessionId");

	internal unsafe static int GetStgWisePositions(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetStgWisePositions");

	internal unsafe static int GetTopnKeys(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetTopnKeys");

	internal unsafe static int GetTradeHistory(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetTradeHistory");

	internal unsafe static int GetUserDetails(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("GetUserDetails");

	internal unsafe static int Logout(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("Logout");

	internal unsafe static int SubscribeAlertMsg(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("SubscribeAlertMsg");

	internal unsafe static int SubscribeStgWisePositions(NestSpace.CNestControl* t, int pClntData) => NestSpace.CNestControl.Request("SubscribeStgWisePositions");
}
