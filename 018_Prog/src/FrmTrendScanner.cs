using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Strings;
using Symbols;
using WL;

namespace Prog
{
	public partial class FrmTrendScanner : WndFrame
	{
		private void CheckOthersingleEvent()
		{
			if (!this._firstsingleevent)
			{
				return;
			}
			this._wlOtToks.ForEach(delegate(int tok)
			{
				TrendScannerSingleEvent value = new TrendScannerSingleEvent(-1, -1);
				// Dictionary.Add throws on a duplicate token, so the others list must not repeat a
				// token while show-once is on.
				this._otherScanData.Add(tok, value);
			});
		}

		private void CheckAllsingleEvent()
		{
			if (!this._firstsingleevent)
			{
				return;
			}
			// Keys 1 to 3 must already be filled by AllData; a missing key would throw
			// KeyNotFoundException.
			for (int i = 1; i <= 3; i++)
			{
				this._wlAllTokDictionary[i].ForEach(delegate(int tok)
				{
					// Every condition field starts at -1, which never equals a real condition
					// code, so nothing counts as already shown until it is stamped.
					TrendScannerSingleEvent value = new TrendScannerSingleEvent(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1);
					// A token can appear in more than one of the three lists, so it is overwritten
					// rather than added twice, which would throw.
					if (!this._allScanData.ContainsKey(tok))
					{
						this._allScanData.Add(tok, value);
						return;
					}
					this._allScanData[tok] = value;
				});
			}
		}

		private bool LoadBullTokenList(List<int> t)
		{
			if (t == null)
			{
				this._wlBullToks.Clear();
				this._tblBullish.RowCount = 0;
				this._tblBullish.InvalidateTable();
				return false;
			}
			// Lists longer than the permitted symbol count are refused, and the bullish table is
			// emptied.
			if (t.Count > FeatureMaster.TotalSymbol)
			{
				if (this._isbullMsg)
				{
					ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
				}
				this._wlBullToks.Clear();
				this._tblBullish.RowCount = 0;
				this._tblBullish.InvalidateTable();
				// When the message is shown and the exchange is unchanged, the previous index is
				// restored and applied again so the table is rebuilt from the last accepted list.
				if (this._isbullMsg && this._bullSelXch == this._oldbullSelXch)
				{
					this.cboIndices.SelectedIndex = this._oldBullSelInd;
					this.btnApply_Click(null, null);
				}
				return false;
			}
			this._wlBullToks.Clear();
			foreach (int current in t)
			{
				this._wlBullToks.Add(current);
			}
			// After the first accepted load, later oversize lists show the warning.
			this._isbullMsg = true;
			return true;
		}

		private bool AllData()
		{
			try
			{
				this._wlAllTokDictionary.Clear();
				this._wlAllTokDictionary.Add(1, this._wlBullToks);
				this._wlAllTokDictionary.Add(2, this._wlBearToks);
				this._wlAllTokDictionary.Add(3, this._wlOtToks);
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
				return false;
			}
			return true;
		}

		private void BtnAllTrend()
		{
			this._allCount = 0;
			this._allitems.Clear();
			this._allScanData.Clear();
			// The show-once setting is read again on each apply, so a change takes effect on the
			// next rescan.
			this._firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
			// The tables must be mapped before CheckAllsingleEvent reads keys 1 to 3.
			this.AllData();
			this.CheckAllsingleEvent();
			this.AllFilterData();
		}

		private void BullishFilterData()
		{
			try
			{
				if (this._wlBullToks != null)
				{
					int bullishCount = TrendProcess.GetBullishCount();
					if (bullishCount == 0)
					{
						this._tblBullish.RowCount = 0;
						this._tblBullish.InvalidateTable();
					}
					// Incremental scan: _bullCount is the number of feed entries already examined,
					// so only entries from that index up to the current count are checked.
					// BtnAllTrend and the other apply methods reset the counts to zero to force a
					// full rescan.
					if (bullishCount != this._bullCount)
					{
						int num = this._bullCount;
						while (num < bullishCount)
						{
							TrendData bullishData = TrendProcess.GetBullishData(num);
							// Keeps a bullish entry only if its token is in the loaded list, it
							// has not already fired for this token and code when show-once is on,
							// and its code matches one of the enabled condition codes (each
							// disabled filter holds -1). Code 1 entries are also dropped when the
							// gap-up filter is on and their price is below the entered threshold.
							if (bullishData != null && this._wlBullToks.Contains(bullishData.token) && (!this._firstsingleevent || !this.CheckBullSingleevent(bullishData.token, bullishData.con)) && (bullishData.con == this._oh || bullishData.con == this._rch || bullishData.con == this._fph || bullishData.con == this._maBull || bullishData.con == this._resBullD || bullishData.con == this._bualtpao || bullishData.con == this._resBullW || bullishData.con == this._resBullM) && (bullishData.con != 1 || !TrendProcess.BUOPGAP || !(bullishData.price < this.txtOGUP.Price)))
							{
								if (this._firstsingleevent)
								{
									this.AddBullSingleScandata(bullishData.token, bullishData.con);
								}
								// Stores the feed index, not the data, so rows are resolved
								// through TrendProcess.GetBullishData when drawn or copied.
								this._bullish.Add(num);
							}
							num++;
							this._bullCount++;
						}
						this._tblBullish.RowCount = this._bullish.Count;
						this._tblBullish.InvalidateTable();
					}
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		private bool CheckBullSingleevent(int token, int code)
		{
			TrendScannerSingleEvent trendScannerSingleEvent;
			if (!this._bullScanData.TryGetValue(token, out trendScannerSingleEvent))
			{
				return false;
			}
			// -2 is the starting value, so a code with no matching case never equals itself and
			// counts as not yet seen.
			int num = -2;
			switch (code)
			{
			case 1:
				num = trendScannerSingleEvent.BullOpenGapUp;
				break;
			case 3:
				num = trendScannerSingleEvent.BullPDHigh;
				break;
			case 5:
				num = trendScannerSingleEvent.BullAbovePDClose;
				break;
			case 7:
				num = trendScannerSingleEvent.BullTradeAboveDMA;
				break;
			case 9:
				num = trendScannerSingleEvent.BullResLevelDaily;
				break;
			case 13:
				num = trendScannerSingleEvent.BullAboveAverage;
				break;
			case 15:
				num = trendScannerSingleEvent.BullResLevelweekly;
				break;
			case 17:
				num = trendScannerSingleEvent.BullResLevelMontly;
				break;
			}
			// A field equals its code only after AddBullSingleScandata has stamped it, so true
			// means this condition already fired for this token.
			return num == code;
		}

		private void AddBullSingleScandata(int token, int code)
		{
			TrendScannerSingleEvent trendScannerSingleEvent;
			// Tokens without an entry in the show-once map are never stamped, so they are never
			// suppressed.
			if (!this._bullScanData.TryGetValue(token, out trendScannerSingleEvent))
			{
				return;
			}
			switch (code)
			{
			case 1:
				trendScannerSingleEvent.BullOpenGapUp = 1;
				break;
			case 3:
				trendScannerSingleEvent.BullPDHigh = 3;
				break;
			case 5:
				trendScannerSingleEvent.BullAbovePDClose = 5;
				break;
			case 7:
				trendScannerSingleEvent.BullTradeAboveDMA = 7;
				break;
			case 9:
				trendScannerSingleEvent.BullResLevelDaily = 9;
				break;
			case 13:
				trendScannerSingleEvent.BullAboveAverage = 13;
				break;
			case 15:
				trendScannerSingleEvent.BullResLevelweekly = 15;
				break;
			case 17:
				trendScannerSingleEvent.BullResLevelMontly = 17;
				break;
			}
		}

		private void BtnBear()
		{
			this.epBearish.Clear();
			// Higher entitlements are checked for market subscription only for broker markets
			// (index below the broker market count). Unsubscribed markets clear the table and
			// return before any filter is stored.
			if (LoginManager.Entitlement > FeatureMaster.UserDiamond && this._selXch < UC.GetBrokerMktCount())
			{
				if (!UC.IsActiveMarket(UC.GetMarketID(this._selXchName)))
				{
					this._tblBearish.RowCount = 0;
					this._isBearActiveMarket = false;
					ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + this._selXchName + " " + Strings.Strings.Get("XCH"));
					return;
				}
				this._midbear = UC.GetBrokerMktID(this._selXch);
				this._bearSelXch = this._selXch;
				this._bearSelInd = this._selInd;
				this._bearSelIndName = this._selIndName;
				this._isBearActiveMarket = true;
			}
			else if (LoginManager.Entitlement <= FeatureMaster.UserDiamond || this._selXch >= UC.GetActiveMktCount())
			{
				this._midbear = UC.GetBrokerMktID(this._selXch);
				this._bearSelXch = this._selXch;
				this._bearSelInd = this._selInd;
				this._bearSelIndName = this._selIndName;
				this._isBearActiveMarket = true;
			}
			else
			{
				// Market id 0 is used when neither branch applies.
				this._midbear = 0;
			}
			if (this.chkOpenLow.Checked)
			{
				// Zero is accepted for the gap-down threshold, while the other bearish thresholds
				// must be above zero.
				if (this.txtOGDown.Text.Trim() == "" || this.txtOGDown.Price < 0.0)
				{
					this.epBearish.SetError(this.txtOGDown, Strings.Strings.Get("VALUEGREATERZERO"));
					return;
				}
				TrendProcess.BEGapDown = this.txtOGDown.Price;
				this._ol = 2;
			}
			else
			{
				this._ol = -1;
			}
			if (this.chkRCPDLow.Checked)
			{
				this._rcl = 4;
			}
			else
			{
				this._rcl = -1;
			}
			if (this.chkLtpBopavg.Checked)
			{
				this._bebltpao = 14;
			}
			else
			{
				this._bebltpao = -1;
			}
			if (this.chkPDayFPLow.Checked)
			{
				if (this.txtRCBelowPDClose.Text.Trim() == "" || this.txtRCBelowPDClose.Price <= 0.0)
				{
					this.epBearish.SetError(this.txtRCBelowPDClose, Strings.Strings.Get("VALUEGREATERZERO"));
					return;
				}
				TrendProcess.BERCPClose = this.txtRCBelowPDClose.Price;
				this._fpl = 6;
			}
			else
			{
				this._fpl = -1;
			}
			if (this.chkBearMA.Checked)
			{
				if (this.txtBearPrice.Text.Trim() == "" || this.txtBearPrice.Price <= 0.0)
				{
					this.epBearish.SetError(this.txtBearPrice, Strings.Strings.Get("VALUEGREATERZERO"));
					return;
				}
				TrendProcess.BEMAPrice = this.txtBearPrice.Price;
				// A failed parse leaves BEMADay at 0, because TryParse writes 0 to its out
				// argument on failure.
				int.TryParse(this.cboBeardays.SelectedItem.ToString(), out TrendProcess.BEMADay);
				this._maBear = 8;
			}
			else
			{
				this._maBear = -1;
			}
			if (this.chkSupLevel.Checked)
			{
				TrendProcess.BESUPLevel = this.cboSuplevel.SelectedItem.ToString();
				TrendProcess.BESUPPeriod = this._selSupPrd;
				char selSupPrd = this._selSupPrd;
				// The period letter chooses the level list and the code: D gives the daily list
				// and 10, W gives the weekly and monthly list and 16, M gives the same list and
				// 18. Any other letter leaves _supBearD unchanged.
				if (selSupPrd != 'D')
				{
					if (selSupPrd != 'W')
					{
						if (selSupPrd == 'M')
						{
							this.cboSuplevel.Items.Clear();
							this.cboSuplevel.Items.AddRange(this._WMresSupRange);
							this._supBearD = 18;
						}
					}
					else
					{
						this.cboSuplevel.Items.Clear();
						this.cboSuplevel.Items.AddRange(this._WMresSupRange);
						this._supBearD = 16;
					}
				}
				else
				{
					this.cboSuplevel.Items.Clear();
					this.cboSuplevel.Items.AddRange(this._resSupRange);
					this._supBearD = 10;
				}
				// The list was rebuilt above, so the stored level is selected again.
				this.cboSuplevel.SelectedItem = TrendProcess.BESUPLevel;
			}
			else
			{
				this._supBearD = -1;
				this._supBearW = -1;
				this._supBearM = -1;
			}
			TrendProcess.BEOPGAP = this.chkOpenLow.Checked;
			TrendProcess.BERCPDAYLOW = this.chkRCPDLow.Checked;
			TrendProcess.BERCPDAYCLOSE = this.chkPDayFPLow.Checked;
			TrendProcess.BESUP = this.chkSupLevel.Checked;
			TrendProcess.BESelWL = this._selXch;
			TrendProcess.BESelInd = this._bearSelInd;
			TrendProcess.BESelIndName = this._bearSelIndName;
			TrendProcess.BEMA = this.chkBearMA.Checked;
			TrendProcess.BEBLOAVG = this.chkLtpBopavg.Checked;
			TrendProcess.Hide = this.chkHide.Checked;
			// Filter values must be pushed to TrendProcess before the counters are reset and the
			// list is rescanned.
			TrendProcess.SetFilterValue();
			this._bearCount = 0;
			this._bearish.Clear();
			this._bearScanData.Clear();
			this._firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
			// The last good selection is saved only when the list loads, so an oversize list can
			// fall back to it.
			if (this.BearishData())
			{
				this._oldbearSelXch = this._bearSelXch;
				this._oldBearSelInd = this._bearSelInd;
			}
			this.CheckBearishsingleEvent();
			this.BearishFilterData();
		}

		private bool BearishData()
		{
			try
			{
				List<int> list;
				if (this.cboXch.Enabled)
				{
					if (this._bearSelXch < UC.GetBrokerMktCount())
					{
						// "All Markets" at index 0 and "Underlying FnO Scrips" are matched by
						// display text, so renaming those items changes which list is loaded.
						if (this._bearSelInd == 0 && this._bearSelIndName == "All Markets")
						{
							list = Symbols.Symbols.CashTokens(this._midbear);
							return this.LoadBearTokenList(list);
						}
						if (this._bearSelIndName == "Underlying FnO Scrips")
						{
							list = Symbols.Symbols.CashInFO(this._midbear);
							return this.LoadBearTokenList(list);
						}
						list = SIMap.MappedTokensList(this._midbear, this._bearSelIndName);
						return this.LoadBearTokenList(list);
					}
					else if (this._bearSelXch >= UC.GetBrokerMktCount())
					{
						list = WList.GetWLItems(this._bearSelIndName);
						return this.LoadBearTokenList(list);
					}
				}
				else
				{
					list = WList.GetWLItems(this._bearSelIndName);
					return this.LoadBearTokenList(list);
				}
				// Reached only when the exchange combo is enabled and neither branch applies,
				// which leaves the token list unchanged.
				return true;
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
				return false;
			}
		}

		private bool LoadBearTokenList(List<int> t)
		{
			if (t == null)
			{
				this._wlBearToks.Clear();
				this._tblBearish.RowCount = 0;
				this._tblBearish.InvalidateTable();
				return false;
			}
			if (t.Count > FeatureMaster.TotalSymbol)
			{
				if (this._isbearMsg)
				{
					ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
				}
				this._wlBearToks.Clear();
				this._tblBearish.RowCount = 0;
				this._tblBearish.InvalidateTable();
				if (this._isbearMsg && this._bearSelXch == this._oldbearSelXch)
				{
					this.cboIndices.SelectedIndex = this._oldBearSelInd;
					this.btnApply_Click(null, null);
				}
				return false;
			}
			this._wlBearToks.Clear();
			foreach (int current in t)
			{
				this._wlBearToks.Add(current);
			}
			this._isbearMsg = true;
			return true;
		}

		private void BearishFilterData()
		{
			try
			{
				if (this._wlBearToks != null)
				{
					int bearishCount = TrendProcess.GetBearishCount();
					int num;
					if (bearishCount == 0)
					{
						this._tblBearish.RowCount = 0;
						this._tblBearish.InvalidateTable();
					}
					if (bearishCount != this._bearCount)
					{
						num = this._bearCount;
						while (num < bearishCount)
						{
							TrendData bearishData = TrendProcess.GetBearishData(num);
							if (bearishData != null)
							{
								if (this._wlBearToks.Contains(bearishData.token))
								{
									if (!this._firstsingleevent || !this.CheckBearSingleevent(bearishData.token, bearishData.con))
									{
										// Every bearish filter code is compared here, and a
										// disabled filter holds -1, so disabled filters never
										// match a real code.
										if (bearishData.con == this._ol || bearishData.con == this._rcl || bearishData.con == this._fpl || bearishData.con == this._maBear || bearishData.con == this._supBearD || bearishData.con == this._bebltpao || bearishData.con == this._supBearW || bearishData.con == this._supBearM)
										{
											// Code 2 entries are dropped when the gap-down filter
											// is on and their price is greater than the negated
											// threshold, so with a threshold of 1.5 an entry at
											// -1.2 is dropped and one at -2.0 is kept.
											if (bearishData.con != 2 || !TrendProcess.BEOPGAP || !(bearishData.price > -this.txtOGDown.Price))
											{
												if (this._firstsingleevent)
												{
													this.AddBearSingleScandata(bearishData.token, bearishData.con);
												}
												this._bearish.Add(num);
											}
										}
									}
								}
							}
							num++;
							this._bearCount++;
						}
						this._tblBearish.RowCount = this._bearish.Count;
						this._tblBearish.InvalidateTable();
					}
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		private bool CheckBearSingleevent(int token, int code)
		{
			Trendscannerbearishsingle trendscannerbearishsingle;
			if (!this._bearScanData.TryGetValue(token, out trendscannerbearishsingle))
			{
				return false;
			}
			int num = -2;
			switch (code)
			{
			case 2:
				num = trendscannerbearishsingle.BearOpenGapDown;
				break;
			case 4:
				num = trendscannerbearishsingle.BearPDLow;
				break;
			case 6:
				num = trendscannerbearishsingle.BearBelowPDClose;
				break;
			case 8:
				num = trendscannerbearishsingle.BearTradeBelowDMA;
				break;
			case 10:
				num = trendscannerbearishsingle.BearSupLevelDaily;
				break;
			case 14:
				num = trendscannerbearishsingle.BearBelowAverage;
				break;
			case 16:
				num = trendscannerbearishsingle.BearSupLevelweekly;
				break;
			case 18:
				num = trendscannerbearishsingle.BearSupLevelMontly;
				break;
			}
			return num == code;
		}

		private void AddBearSingleScandata(int token, int code)
		{
			Trendscannerbearishsingle trendscannerbearishsingle;
			if (!this._bearScanData.TryGetValue(token, out trendscannerbearishsingle))
			{
				return;
			}
			switch (code)
			{
			case 2:
				trendscannerbearishsingle.BearOpenGapDown = 2;
				break;
			case 4:
				trendscannerbearishsingle.BearPDLow = 4;
				break;
			case 6:
				trendscannerbearishsingle.BearBelowPDClose = 6;
				break;
			case 8:
				trendscannerbearishsingle.BearTradeBelowDMA = 8;
				break;
			case 10:
				trendscannerbearishsingle.BearSupLevelDaily = 10;
				break;
			case 14:
				trendscannerbearishsingle.BearBelowAverage = 14;
				break;
			case 16:
				trendscannerbearishsingle.BearSupLevelweekly = 16;
				break;
			case 18:
				trendscannerbearishsingle.BearSupLevelMontly = 18;
				break;
			}
		}

		private void tabCtrlTS_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Exactly one TabX flag is set per known tab index.
			switch (this.tabCtrlTS.SelectedIndex)
			{
			case 0:
				TrendProcess.TabBullish = true;
				TrendProcess.TabBearish = false;
				TrendProcess.TabOthers = false;
				TrendProcess.TabAll = false;
				this.ComboEnable(true);
				break;
			case 1:
				TrendProcess.TabBullish = false;
				TrendProcess.TabBearish = true;
				TrendProcess.TabOthers = false;
				TrendProcess.TabAll = false;
				this.ComboEnable(true);
				break;
			case 2:
				TrendProcess.TabBullish = false;
				TrendProcess.TabBearish = false;
				TrendProcess.TabOthers = true;
				TrendProcess.TabAll = false;
				this.ComboEnable(true);
				break;
			case 3:
				TrendProcess.TabBullish = false;
				TrendProcess.TabBearish = false;
				TrendProcess.TabOthers = false;
				TrendProcess.TabAll = true;
				// The first time the All tab is opened, each tab's own selection is applied in
				// turn so all three token lists are filled before BtnAllTrend runs.
				if (this._isallselfirst)
				{
					if (this.cboXch.Items.Count > 0)
					{
						this.cboXch.SelectedIndex = this._bullSelXch;
					}
					if (TrendProcess.BUSelInd >= 0 && this.cboIndices.Items.Count > this._bullSelInd)
					{
						this.cboIndices.SelectedIndex = this._bullSelInd;
					}
					this.BullApply();
					if (this.cboXch.Items.Count > 0)
					{
						this.cboXch.SelectedIndex = this._bearSelXch;
					}
					if (TrendProcess.BESelInd >= 0 && this.cboIndices.Items.Count > this._bearSelInd)
					{
						this.cboIndices.SelectedIndex = this._bearSelInd;
					}
					this.BtnBear();
					if (this.cboXch.Items.Count > 0)
					{
						this.cboXch.SelectedIndex = this._otSelXch;
					}
					if (TrendProcess.OTSelInd >= 0 && this.cboIndices.Items.Count > this._otSelInd)
					{
						this.cboIndices.SelectedIndex = this._otSelInd;
					}
					this.BtnOthers();
					this._isallselfirst = false;
				}
				this.ComboEnable(false);
				break;
			default:
				TrendProcess.TabBullish = TrendProcess.TabBearish;
				TrendProcess.TabBearish = !TrendProcess.TabBullish;
				this.ComboEnable(true);
				break;
			}
			this.SelectTab();
		}

		private void ComboEnable(bool isenable)
		{
			this.cboIndices.Visible = isenable;
			this.cboXch.Visible = isenable;
			this.btnApply.Visible = isenable;
			this.btnAddtoWatchlist.Visible = isenable;
			this.btnSymList.Visible = isenable;
			this.chkHide.Visible = isenable;
		}

		private void SelectTab()
		{
			switch (this.tabCtrlTS.SelectedIndex)
			{
			case 0:
				if (this.cboXch.Items.Count > 0)
				{
					this.cboXch.SelectedIndex = this._bullSelXch;
				}
				if (TrendProcess.BUSelInd >= 0 && this.cboIndices.Items.Count > this._bullSelInd)
				{
					this.cboIndices.SelectedIndex = this._bullSelInd;
				}
				this.BullApply();
				return;
			case 1:
				if (this.cboXch.Items.Count > 0)
				{
					this.cboXch.SelectedIndex = this._bearSelXch;
				}
				if (TrendProcess.BESelInd >= 0 && this.cboIndices.Items.Count > this._bearSelInd)
				{
					this.cboIndices.SelectedIndex = this._bearSelInd;
				}
				this.BtnBear();
				return;
			case 2:
				if (this.cboXch.Items.Count > 0)
				{
					this.cboXch.SelectedIndex = this._otSelXch;
				}
				if (TrendProcess.OTSelInd >= 0 && this.cboIndices.Items.Count > this._otSelInd)
				{
					this.cboIndices.SelectedIndex = this._otSelInd;
				}
				this.BtnOthers();
				return;
			case 3:
				this.BtnAllTrend();
				return;
			default:
				return;
			}
		}

		private void BtnOthers()
		{
			if (LoginManager.Entitlement > FeatureMaster.UserDiamond && this._selXch < UC.GetBrokerMktCount())
			{
				if (!UC.IsActiveMarket(UC.GetMarketID(this._selXchName)))
				{
					this._isOtActiveMarket = false;
					this._tblOthers.RowCount = 0;
					ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + this._selXchName + " " + Strings.Strings.Get("XCH"));
					return;
				}
				this._midOt = UC.GetBrokerMktID(this._selXch);
				this._otSelXch = this._selXch;
				this._otSelInd = this._selInd;
				this._otSelIndName = this._selIndName;
				this._isOtActiveMarket = true;
			}
			else if (LoginManager.Entitlement <= FeatureMaster.UserDiamond || this._selXch >= UC.GetActiveMktCount())
			{
				this._midOt = UC.GetBrokerMktID(this._selXch);
				this._otSelXch = this._selXch;
				this._otSelInd = this._selInd;
				this._otSelIndName = this._selIndName;
				this._isOtActiveMarket = true;
			}
			else
			{
				this._midOt = 0;
			}
			if (this.chkGreaterper.Checked)
			{
				// double.Parse throws on empty or non-numeric text, and this method has no catch.
				TrendProcess.OTOIUp = double.Parse(this.txtOIHigh.Text.Trim());
				this._oih = 11;
			}
			else
			{
				this._oih = -1;
			}
			if (this.chkLowper.Checked)
			{
				TrendProcess.OTOIDown = double.Parse(this.txtOILow.Text.Trim());
				this._oil = 12;
			}
			else
			{
				this._oil = -1;
			}
			TrendProcess.OTOIHigh = this.chkGreaterper.Checked;
			TrendProcess.OTOILow = this.chkLowper.Checked;
			TrendProcess.OTSelWL = this._selXch;
			TrendProcess.OTSelInd = this._otSelInd;
			TrendProcess.OTSelIndName = this._otSelIndName;
			TrendProcess.Hide = this.chkHide.Checked;
			this._otcount = 0;
			this._others.Clear();
			this._otherScanData.Clear();
			this._firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
			if (this.OthersData())
			{
				this._oldbullSelXch = this._otSelXch;
				this._oldotSelInd = this._otSelInd;
			}
			this.CheckOthersingleEvent();
			this.OthersFilterData();
		}

		private void OthersFilterData()
		{
			try
			{
				if (this._wlOtToks != null)
				{
					int oICount = TrendProcess.GetOICount();
					if (oICount == 0)
					{
						this._tblOthers.RowCount = 0;
						this._tblOthers.InvalidateTable();
					}
					if (oICount != this._otcount)
					{
						// _otcount moves forward with i, including the entries skipped by
						// continue.
						for (int i = this._otcount; i < oICount; i++, this._otcount++)
						{
							TrendData oIData = TrendProcess.GetOIData(i);
							if (oIData != null)
							{
								// Entries whose change percent is at or above the upper bound, or
								// below the lower bound, move on to the token check.
								double num = double.Parse(oIData.oichgPer);
								if (num >= TrendProcess.OTOIUp || num < TrendProcess.OTOIDown)
								{
									// Single-event state for open interest is keyed by the
									// underlying token, so each signal on a derivative counts once
									// per underlying.
									int num2 = int.Parse(Symbols.Symbols.UnderLyingToken(oIData.token));
									string text = Symbols.Symbols.MarketName(oIData.token);
									string text2 = Symbols.Symbols.SType(oIData.token);
									if (text == this._selXchName)
									{
										// For the selected exchange, only type "S" symbols must be
										// listed themselves or through their underlying, and other
										// types pass this check. For other exchanges, every entry
										// must be listed.
										if (text2 == "S" && !this._wlOtToks.Contains(num2) && !this._wlOtToks.Contains(oIData.token))
										{
											continue;
										}
									}
									else if (!this._wlOtToks.Contains(num2) && !this._wlOtToks.Contains(oIData.token))
									{
										continue;
									}
									if (!this._firstsingleevent || !this.CheckOthersSingleevent(num2, oIData.con))
									{
										if (oIData.con == this._oih || oIData.con == this._oil)
										{
											if (this._firstsingleevent)
											{
												this.AddOthersSingleScandata(num2, oIData.con);
											}
											this._others.Add(i);
										}
									}
								}
							}
						}
						this._tblOthers.RowCount = this._others.Count;
						this._tblOthers.InvalidateTable();
					}
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		private bool CheckOthersSingleevent(int token, int code)
		{
			TrendScannerSingleEvent trendScannerSingleEvent;
			if (!this._otherScanData.TryGetValue(token, out trendScannerSingleEvent))
			{
				return false;
			}
			int num = -2;
			switch (code)
			{
			case 11:
				num = trendScannerSingleEvent.OIAbove;
				break;
			case 12:
				num = trendScannerSingleEvent.OIBelow;
				break;
			}
			return num == code;
		}

		private void AddOthersSingleScandata(int token, int code)
		{
			TrendScannerSingleEvent trendScannerSingleEvent;
			if (!this._otherScanData.TryGetValue(token, out trendScannerSingleEvent))
			{
				return;
			}
			switch (code)
			{
			case 11:
				trendScannerSingleEvent.OIAbove = 11;
				return;
			case 12:
				trendScannerSingleEvent.OIBelow = 12;
				return;
			default:
				return;
			}
		}

		private bool OthersData()
		{
			try
			{
				List<int> list;
				if (this.cboXch.Enabled)
				{
					if (this._otSelXch < UC.GetBrokerMktCount())
					{
						if (this._otSelInd == 0 && this._otSelIndName == "All Markets")
						{
							list = Symbols.Symbols.CashTokens(this._midOt);
							return this.LoadOtTokenList(list);
						}
						if (this._otSelIndName == "Underlying FnO Scrips")
						{
							list = Symbols.Symbols.CashInFO(this._midOt);
							return this.LoadOtTokenList(list);
						}
						list = SIMap.MappedTokensList(this._midOt, this._otSelIndName);
						return this.LoadOtTokenList(list);
					}
					else if (this._otSelXch >= UC.GetBrokerMktCount())
					{
						list = WList.GetWLItems(this._otSelIndName);
						return this.LoadOtTokenList(list);
					}
				}
				else
				{
					list = WList.GetWLItems(this._otSelIndName);
					return this.LoadOtTokenList(list);
				}
				return true;
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
				return false;
			}
		}

		private bool LoadOtTokenList(List<int> t)
		{
			if (t == null)
			{
				this._wlOtToks.Clear();
				this._tblOthers.RowCount = 0;
				this._tblOthers.InvalidateTable();
				return false;
			}
			// At or under the limit the list is copied into the others list. Above it, the table
			// is cleared and, on exchange 0, the previous index is reapplied.
			if (t.Count <= FeatureMaster.TotalSymbol)
			{
				this._wlOtToks.Clear();
				foreach (int current in t)
				{
					this._wlOtToks.Add(current);
				}
				return true;
			}
			this._wlOtToks.Clear();
			this._tblOthers.RowCount = 0;
			this._tblOthers.InvalidateTable();
			if (this._otSelXch == 0)
			{
				this.cboIndices.SelectedIndex = this._oldotSelInd;
				this.btnApply_Click(null, null);
			}
			return false;
		}

		/// <summary>
		/// Tables and event handlers are released, and table settings and scanner info are saved
		/// before the base handle is destroyed.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (this._tblAll != null)
			{
				this._tblAll.RemoveTableList(this._tblAll);
			}
			if (this._tblBearish != null)
			{
				this._tblBearish.RemoveTableList(this._tblBearish);
			}
			if (this._tblBullish != null)
			{
				this._tblBullish.RemoveTableList(this._tblBullish);
			}
			if (this._tblOthers != null)
			{
				this._tblOthers.RemoveTableList(this._tblOthers);
			}
			EventManager.Remove("UpdateLTDateTime", new EventManager.CommandEventHandler(this.UpdateLtDateTime));
			EventManager.Remove("MarketOpenclr", new EventManager.CommandEventHandler(this.MarketOpen));
			EventManager.Remove("UpdateOI", new EventManager.CommandEventHandler(this.UpdateOi));
			EventManager.Remove("GlobalFontChanged", new EventManager.CommandEventHandler(this.CustFontChanged));
			TableManagers.Set("TrendBear", this._tmBear);
			TableManagers.Set("TrendBull", this._tmBull);
			TableManagers.Set("TrendOther", this._tmOther);
			TableManagers.Set("TrendAll", this._tmAll);
			TrendProcess.Saveinfo();
			base.OnHandleDestroyed(e);
		}

		private void MarketOpen(object obj)
		{
			// A market open event reruns the current tab's apply through the tab change path.
			this.tabCtrlTS_SelectedIndexChanged(null, null);
		}

		private void btnAddtoWatchlist_Click(object sender, EventArgs e)
		{
			List<int> uniqueData = this.LoadUniqueSymbolList();
			SelectWatchListDialog selectWatchListDialog = new SelectWatchListDialog(true);
			if (selectWatchListDialog.ShowDialog() == DialogResult.OK)
			{
				string selectedWLName = selectWatchListDialog.SelectedWLName;
				// An empty watchlist name cancels the copy.
				if (selectedWLName == "")
				{
					return;
				}
				SymbolsSelection symbolsSelection = new SymbolsSelection(uniqueData, selectedWLName);
				symbolsSelection.ShowDialog();
			}
		}

		public List<int> LoadUniqueSymbolList()
		{
			this.UniToks.Clear();
			int num;
			if (this.tabCtrlTS != null && this.tabCtrlTS.SelectedIndex == 0)
			{
				num = TrendProcess.GetBullishCount();
				if (num <= 0)
				{
					ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
					// Returns the cleared list, so the caller gets an empty list.
					return this.UniToks;
				}
				// Loops up to the feed count but only reads indexes within the shown list, walking
				// it from newest to oldest and skipping tokens already listed.
				for (int i = 0; i < num; i++)
				{
					if (this._bullish.Count > 0 && i < this._bullish.Count)
					{
						TrendData bullishData = TrendProcess.GetBullishData(this._bullish[this._bullish.Count - 1 - i]);
						if (bullishData != null && !this.UniToks.Contains(bullishData.token))
						{
							this.UniToks.Add(bullishData.token);
						}
					}
				}
			}
			else if (this.tabCtrlTS != null && this.tabCtrlTS.SelectedIndex == 1)
			{
				num = TrendProcess.GetBearishCount();
				if (num <= 0)
				{
					ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
					return this.UniToks;
				}
				for (int j = 0; j < num; j++)
				{
					if (this._bearish.Count > 0 && j < this._bearish.Count)
					{
						TrendData bearishData = TrendProcess.GetBearishData(this._bearish[this._bearish.Count - 1 - j]);
						if (bearishData != null && !this.UniToks.Contains(bearishData.token))
						{
							this.UniToks.Add(bearishData.token);
						}
					}
				}
			}
			else if (this.tabCtrlTS != null && this.tabCtrlTS.SelectedIndex == 2)
			{
				num = TrendProcess.GetOICount();
				if (num <= 0)
				{
					ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
					return this.UniToks;
				}
				for (int k = 0; k < num; k++)
				{
					if (this._others.Count > 0 && k < this._others.Count)
					{
						TrendData oIData = TrendProcess.GetOIData(this._others[this._others.Count - 1 - k]);
						if (oIData != null && !this.UniToks.Contains(oIData.token))
						{
							this.UniToks.Add(oIData.token);
						}
					}
				}
			}
			return this.UniToks;
		}

		private void btnSymList_Click(object sender, EventArgs e)
		{
			if (this.tabCtrlTS == null)
			{
				return;
			}
			switch (this.tabCtrlTS.SelectedIndex)
			{
			case 0:
				// The scrip list event is raised before the list window is created.
				EventManager.Invoke("UpdateTSBUScrips", null);
				Core.WorkSpace.Manager.Create("FrmTrendScanBullSymList", null, WindowsBound.Get("FrmScripSymList"));
				break;
			case 1:
				EventManager.Invoke("UpdateTSBEScrips", null);
				Core.WorkSpace.Manager.Create("FrmTrendScanBearSymList", null, WindowsBound.Get("FrmScripSymList"));
				break;
			case 2:
				EventManager.Invoke("UpdateTSOIScrips", null);
				Core.WorkSpace.Manager.Create("FrmTrendScanOISymList", null, WindowsBound.Get("FrmScripSymList"));
				break;
			default:
				return;
			}
		}

		private void chkOpenHigh_CheckedChanged(object sender, EventArgs e)
		{
			this.txtOGUP.Enabled = this.chkOpenHigh.Checked;
		}
	}
}
