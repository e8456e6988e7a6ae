using System.Collections.Generic;
using System.Linq;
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
            public readonly List<object[]> Calls = new List<object[]>();

            public Recorder() : base(typeof(CNestResp)) { }

            /// <summary>
            /// Every call made through the transparent proxy arrives here. It answers with a null
            /// return value and no out arguments, so callbacks are only logged.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // The method name goes first and the arguments follow, so a whole callback can be
                // compared as one array.
                Calls.Add(new object[] { call.MethodName }.Concat(call.Args).ToArray());
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void RequestReachesTheNativeControl()
        {
            // The cast works because the proxy was built for typeof(CNestResp).
            var nest = new CNest((CNestResp)new Recorder().GetTransparentProxy());
            Assert.Equal(1, nest.GetExchanges());
            Assert.Equal("GetExchanges", CNestControl.Requests.Last());
        }

        [Fact]
        public void NativeCallbackReachesTheRegisteredClient()
        {
            var recorder = new Recorder();
            // The CNest is not kept. Only its construction is needed, which registers the recorder
            // as the client that native callbacks reach.
            new CNest((CNestResp)recorder.GetTransparentProxy());
            CNestControl.MarketStatus("NSE_CM", "Open", "Normal market");
            Assert.Equal(new object[] { "MarketStatusNotify", "NSE_CM", "Open", "Normal market" }, recorder.Calls.Last());
        }
    }
}
