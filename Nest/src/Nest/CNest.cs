/*
 * Gives managed callers one object for sending requests to a native control. The constructor first
 * stores the client handler in a static field, then allocates a callbacks block and builds the
 * control from it. Each request method checks the control pointer, forwards it to the matching
 * Module1 function and turns the native result into 0 or 1. Replies come back through the
 * callbacks, which reach the handler through the static field. Because that field is shared,
 * building a second CNest replaces the handler the first one was using.
 */
using NestSpace;
using std;

namespace Nest
{
	/// <summary>
	/// Wraps the native control. Every request method returns 0 when no control is attached, 1 when
	/// the native call returns nonzero, and 0 otherwise.
	/// </summary>
	public class CNest
	{
		/// <summary>
		/// Points at the block allocated in the constructor with Module1.@new, sized to
		/// CNestCallBacks. The native control gets this pointer through Create, and the shown code
		/// sets the field only once.
		/// </summary>
		private unsafe CNestCallBacks* m_pNestCallBacks;

		/// <summary>
		/// Holds null when Create returns no control. Every request method tests this first, so a
		/// failed Create makes each request return 0 without any native call.
		/// </summary>
		private unsafe NestSpace.CNestControl* m_pNestControl;

		/// <summary>
		/// This static handler receives every callback. It is shared across all CNest instances, so
		/// only one client handler is active per process.
		/// </summary>
		public static CNestResp pNestRespClient;

		/// <summary>
		/// Has an empty body, so the static handler stays null until the first instance constructor
		/// assigns it.
		/// </summary>
		static CNest()
		{
		}

		/// <summary>
		/// Registers the client handler and makes the native control, which calls back through the
		/// callbacks object.
		/// </summary>
		public unsafe CNest(CNestResp pNestResp)
		{
			// This is set before Create, so a callback raised while the control is being built
			// already finds the handler. Each later instance overwrites it for every instance.
			CNest.pNestRespClient = pNestResp;
			// Allocates raw bytes the size of CNestCallBacks. No CNestCallBacks constructor runs
			// on this memory from C#.
			this.m_pNestCallBacks = (CNestCallBacks*)Module1.@new((uint)sizeof(CNestCallBacks));
			this.m_pNestControl = NestSpace.CNestControl.Create(this.m_pNestCallBacks);
		}

		public unsafe int CheckTokenValidity()
		{
			// Both branches below assign this. A nonzero native return of either sign, such as 5
			// or -1, becomes 1.
			int result;
			// This guard keeps requests from reaching native code without a control pointer.
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			// Passes 0 as the second argument, as every two-argument wrapper in this class does.
			if (Module1.CheckTokenValidity(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Returns whatever handler was last assigned. The callbacks in Module1 dereference it
		/// without a check, so it must be set before callbacks arrive.
		/// </summary>
		public static CNestResp GetClientObject()
		{
			// Reads the static field directly, so it gives the handler from the most recent CNest
			// constructor, or null if none has run.
			return CNest.pNestRespClient;
		}

		/// <summary>
		/// Like the other requests, this returns only the 0/1 outcome of the native call. Any data
		/// it produces reaches the client through the callbacks, not through this return value.
		/// </summary>
		public unsafe int GetAccounts()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetAccounts(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetAdminMessages()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetAdminMessages(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetAlertInfo()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetAlertInfo(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetAllImages()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetAllImages(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetAllQuestions()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetAllQuestions(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetAllStrategies()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetAllStrategies(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetBasketHistory()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetBasketHistory(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetCompanyIds()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetCompanyIds(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetDealerDetails()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetDealerDetails(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetDefaultMw()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetDefaultMw(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetEquitySipOrder()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetEquitySipOrder(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetExchangeMessages()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetExchangeMessages(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetExchanges()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetExchanges(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetGroupSettings()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetGroupSettings(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Uses the same null guard and 0/1 mapping as the other requests; only the native
		/// signature differs.
		/// </summary>
		public unsafe int GetIndexConstituents()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			// Unlike most requests here, this native call takes no second argument.
			if (Module1.GetIndexConstituents(this.m_pNestControl) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetOrderHistoryFinalState()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetOrderHistoryFinalState(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetRefreshTime()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			// This native call also takes only the control pointer.
			if (Module1.GetRefreshTime(this.m_pNestControl) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetSessionId()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetSessionId(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetStgWisePositions()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetStgWisePositions(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetTopnKeys()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetTopnKeys(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public unsafe int GetTradeHistory()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.GetTradeHistory(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Scopes the unsafe context to a block instead of marking the whole method, and behaves
		/// the same as the other requests: null control gives 0, nonzero native result gives 1.
		/// </summary>
		public int GetUserDetails()
		{
			int result;
			unsafe
			{
				if (this.m_pNestControl == null)
				{
					return 0;
				}
				if (Module1.GetUserDetails(this.m_pNestControl, 0) != 0)
				{
					result = 1;
				}
				else
				{
					result = 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Logout uses the same 0/1 contract. A 0 can mean there is no control or that the native
		/// call failed.
		/// </summary>
		public unsafe int Logout()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.Logout(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// The 1 returned here reflects only the native call's result. Any alerts that follow
		/// arrive through the callbacks to the static handler.
		/// </summary>
		public unsafe int SubscribeAlertMsg()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.SubscribeAlertMsg(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Works like SubscribeAlertMsg, but calls the strategy-wise positions subscription.
		/// </summary>
		public unsafe int SubscribeStgWisePositions()
		{
			int result;
			if (this.m_pNestControl == null)
			{
				return 0;
			}
			if (Module1.SubscribeStgWisePositions(this.m_pNestControl, 0) != 0)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}
	}
}
