/*
 * Checks the managed wrapper around the native order interface in both directions. A call on CNest
 * should appear in CNestControl.Requests. A callback raised through CNestControl should reach the
 * CNestResp that the CNest was built with, which here is a Recorder proxy logging every call it
 * gets. The last test fills native record structs with ANSI strings in unmanaged memory, then
 * checks that each response type's CopyData copies them into its Str_ fields. Each test builds its
 * own Recorder, so its log holds only that test's callbacks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Nest;
using NestSpace;
using Xunit;

namespace Tests
{
    public class NestTests
    {
        // A CNestResp that records each callback it receives: its name, then its arguments.
        private class Recorder : RealProxy
        {
            /// <summary>
            /// One entry per callback in arrival order: element 0 is the method name and the rest
            /// are the arguments as passed.
            /// </summary>
            public readonly List<object[]> Calls = new List<object[]>();

            /// <summary>
            /// RealProxy needs the proxied type so that GetTransparentProxy can return an object
            /// that casts to CNestResp.
            /// </summary>
            public Recorder() : base(typeof(CNestResp)) { }

            /// <summary>
            /// Every call made on the transparent proxy arrives here as a message, and no code of a
            /// real CNestResp runs.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Add(new object[] { call.MethodName }.Concat(call.Args).ToArray());
                // Replies with a null return value and no out arguments, so the caller sees the
                // call complete normally; the request's call context is passed back unchanged.
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void RequestReachesTheNativeControl()
        {
            // Only the proxy is handed to CNest; the cast works because the proxy was created for
            // CNestResp.
            var nest = new CNest((CNestResp)new Recorder().GetTransparentProxy());
            Assert.Equal(1, nest.GetExchanges());
            Assert.Equal("GetExchanges", CNestControl.Requests.Last());
        }

        [Fact]
        public void NativeCallbackReachesTheRegisteredClient()
        {
            var recorder = new Recorder();
            // The CNest is not kept, and the callback below still reaches the recorder that this
            // constructor was given.
            new CNest((CNestResp)recorder.GetTransparentProxy());
            // The recorded entry should be the name MarketStatusNotify followed by these three
            // strings unchanged, so this native call is routed to that method.
            CNestControl.MarketStatus("NSE_CM", "Open", "Normal market");
            Assert.Equal(new object[] { "MarketStatusNotify", "NSE_CM", "Open", "Normal market" }, recorder.Calls.Last());
        }

        /// <summary>
        /// A native dealer record's, position record's, user profile's, security record's, strategy's,
        /// symbol details', risk limits', VWAP record's, user details', transfer status' and login
        /// reply's strings are copied into the fields that name them.
        /// </summary>
        [Fact]
        public unsafe void CopyDataKeepsTheStringsOfANativeRecord()
        {
            // Copies the text into unmanaged ANSI memory and returns it as the signed-char pointer
            // that the records' string fields hold.
            sbyte* Ansi(string text) => (sbyte*)Marshal.StringToHGlobalAnsi(text);
            var dealer = new sDealerDetails { szFirmId = Ansi("F1"), szFirmOrdEnb = Ansi("Y"), szOrderTypes = Ansi("LMT") };
            var position = new sPosData { szExchSeg = Ansi("nse_cm"), szSymbol = Ansi("RELIANCE"), szAccId = Ansi("A1"), szProduct = Ansi("MIS"), szTrdSymbol = Ansi("RELIANCE-EQ") };
            var dealerResp = new sDealerDetailsResp();
            var positionResp = new sPosDataResp();
            // The asserted sum equals the number of CopyData calls, here two.
            Assert.Equal(2, dealerResp.CopyData(&dealer) + positionResp.CopyData(&position));
            Assert.Equal(new[] { "F1", "Y", "LMT", "nse_cm", "RELIANCE", "A1", "MIS", "RELIANCE-EQ" },
                new[] { dealerResp.Str_FirmId, dealerResp.Str_FirmOrdEnb, dealerResp.Str_OrderTypes, positionResp.Str_ExchSeg,
                    positionResp.Str_Symbol, positionResp.Str_AccId, positionResp.Str_Product, positionResp.Str_TrdSymbol });
            // Fields with a psz prefix are copied like the sz ones; for example, pszBankAcctNo6
            // ends up in Str_BankAcctNo6.
            var profile = new sUserProfile { szEmailAddress = Ansi("a@b.in"), szCellAddress = Ansi("98"), szBankName6 = Ansi("BANK"), pszBankAcctNo6 = Ansi("77"), szPanNo = Ansi("PAN1") };
            var security = new sSecurityInfo { szSymbol = Ansi("ALPHA"), szExchange = Ansi("NSE"), szExpiryDate = Ansi("30JAN"), szDeliveryUnits = Ansi("1"), pszPriceUnits = Ansi("KG") };
            var profileResp = new sUserProfileResp();
            var securityResp = new sSecurityInfoResp();
            Assert.Equal(2, profileResp.CopyData(&profile) + securityResp.CopyData(&security));
            Assert.Equal(new[] { "a@b.in", "98", "BANK", "77", "ALPHA", "NSE", "30JAN", "1", "PAN1", "KG" },
                new[] { profileResp.Str_EmailAddress, profileResp.Str_CellAddress, profileResp.Str_BankName6, profileResp.Str_BankAcctNo6,
                    securityResp.Str_Symbol, securityResp.Str_Exchange, securityResp.Str_ExpiryDate, securityResp.Str_DeliveryUnits,
                    profileResp.Str_PanNo, securityResp.Str_PriceUnits });
            var strategy = new sStrategyData { szStrategyName = Ansi("S1"), szStrategyCode = Ansi("C1") };
            var symbol = new sSymbolDetails { szToken = Ansi("22"), szCALevel = Ansi("2") };
            var limits = new sRmsLimits { szCategory = Ansi("CASH") };
            var vwap = new sVwapData { szEcho = Ansi("E1"), szSymbol = Ansi("BETA") };
            var user = new sUserDetails { szBroker = Ansi("B1"), szProduct = Ansi("NRML") };
            var transfer = new sTransferStatus { szAccountId = Ansi("A2"), pszSegment = Ansi("CM"), pszRequestType = Ansi("PAYIN") };
            var strategyResp = new sStrategyDataResp();
            var symbolResp = new sSymbolDetailsResp();
            var limitsResp = new sRmsLimitsResp();
            var vwapResp = new sVwapResp();
            var userResp = new sUserDetailsResp();
            var transferResp = new sTransferStatusResp();
            var login = new sLoginTwoFactorResponse();
            // Seven CopyData calls sum to 7; the login reply is filled from five separate pointers
            // rather than from a struct.
            Assert.Equal(7, strategyResp.CopyData(&strategy) + symbolResp.CopyData(&symbol) + limitsResp.CopyData(&limits) + vwapResp.CopyData(&vwap)
                + userResp.CopyData(&user) + transferResp.CopyData(&transfer) + login.CopyData(Ansi("T"), Ansi("Q1"), Ansi("Q2"), Ansi("1"), Ansi("2")));
            // Only three of the login reply's five strings are checked: its first, second and
            // fifth arguments land in Str_Text, Str_QuestionOne and Str_IndexTwo.
            Assert.Equal(new[] { "S1", "C1", "22", "2", "CASH", "E1", "BETA", "B1", "NRML", "A2", "CM", "PAYIN", "T", "Q1", "2" },
                new[] { strategyResp.Str_StrategyName, strategyResp.Str_StrategyCode, symbolResp.Str_Token, symbolResp.Str_CALevel, limitsResp.Str_Category,
                    vwapResp.Str_Echo, vwapResp.Str_Symbol, userResp.Str_Broker, userResp.Str_Product, transferResp.Str_AccountId,
                    transferResp.Str_Segment, transferResp.Str_RequestType, login.Str_Text, login.Str_QuestionOne, login.Str_IndexTwo });
        }
    }
}
