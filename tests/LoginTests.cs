/*
 * Drives Login.LoginCallback and UsersControl.GetAuthentication with sign-in replies, then checks
 * what LoginManager's static fields hold afterwards. Messages runs an action while a timer closes
 * each ConfirmBox it opens and records the box's text, so that a modal box cannot block the test.
 * LoginManager's fields are shared between tests, so each test sets the ones it checks first and
 * resets PublisherIP at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Login: the sign-in reply that Login hands to UsersControl.GetAuthentication once the
    /// broker's web sign-in has succeeded, and the refusals it explains.
    /// </summary>
    public class LoginTests
    {
        /// <summary>
        /// Runs the action, closing each message box it shows; the messages, in order.
        /// </summary>
        static List<string> Messages(Action action)
        {
            var messages = new List<string>();
            // The Windows Forms timer ticks every 50 ms through the message loop that a modal box
            // keeps running. Disposing it at the end of the using block stops it once the action
            // returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies OpenForms because closing a box changes that collection.
                    foreach (var box in Application.OpenForms.OfType<ConfirmBox>().ToList())
                    {
                        messages.Add(Labels(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }

        static string Labels(Control control)
        {
            // Label texts are joined depth-first with no separator between them.
            return control is Label ? control.Text : string.Concat(control.Controls.Cast<Control>().Select(Labels));
        }

        [Fact]
        public void SignInSetsExchangesAndHostsFromTheReplyAndGoesOnPastTheVersionCheck()
        {
            // Clearing both fields first shows that what follows comes from the sign-in, not from
            // an earlier test.
            LoginManager.Exchanges = null;
            LoginManager.PublisherIP = "";
            var login = new Login.Login();
            Assert.Empty(Messages(() => login.LoginCallback(true)));
            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal(new[] { "1,NSE,29990101,A,1,1,1", "3,MCX,29990101,A,1,1,0" }, LoginManager.Exchanges);
            // the host setting as Core reads it: empty where Res.dll is not found by its "\\" path
            string host = Core.Res.Strings.Get("AUTHENTICATIONIP") ?? "";
            // With PublisherIP empty, the data host list and the feed host list both hold the host
            // setting twice.
            Assert.Equal(new[] { host, host }, LoginManager.DADIPs);
            Assert.Equal(new[] { host, host }, LoginManager.CFSIPs);
            Assert.Equal(7, LoginManager.Entitlement);
        }

        [Fact]
        public void ReplySetsTheUserAndKeepsExchangesAndFeedHostAlreadyGiven()
        {
            LoginManager.Exchanges = new[] { "1,NSE,20300101,A,1,0,0" }; // as the broker's token set them
            LoginManager.PublisherIP = "feed.test";
            try
            {
                // Each line is a two-letter tag followed by its value: UN gives user AB1234, and
                // PK gives entitlement 5.
                var reply = "STOK\r\nUNAB1234\r\nPRG\r\nPK5\r\nMK2,BSE,29990101,A,1,1,1\r\nDSdata1,data2\r\nCFcf1,cf2";
                Assert.True(UsersControlGetAuthentication(reply));
                Assert.Equal("AB1234", LoginManager.UserName);
                Assert.Equal(5, LoginManager.Entitlement);
                // The MK line does not replace exchanges that are already set.
                Assert.Equal(new[] { "1,NSE,20300101,A,1,0,0" }, LoginManager.Exchanges);
                Assert.Equal(new[] { "data1", "data2" }, LoginManager.DADIPs);
                // The listed feed hosts cf1 and cf2 give way to PublisherIP, which fills both of
                // the two entries.
                Assert.Equal(new[] { "feed.test", "feed.test" }, LoginManager.CFSIPs);
            }
            finally
            {
                // PublisherIP is reset so that other tests see an empty feed host.
                LoginManager.PublisherIP = "";
            }
        }

        [Fact]
        public void ReplyWithAStatusOtherThanOkIsRefusedWithItsMessage()
        {
            LoginManager.UserName = "BEFORE";
            bool accepted = true;
            // An ST status other than OK is refused, and its UN line is not applied.
            var messages = Messages(() => accepted = UsersControlGetAuthentication("STEX\r\nUNAFTER\r\nDSa,b\r\nCFc,d"));
            Assert.False(accepted);
            Assert.Equal(new[] { "Your Subscription has expired..." }, messages);
            Assert.Equal("BEFORE", LoginManager.UserName);

            // This reply has status OK but no user line and only one data host, and it is refused
            // with the connection message.
            messages = Messages(() => accepted = UsersControlGetAuthentication("STOK\r\nDSa\r\nCFc,d"));
            Assert.False(accepted);
            Assert.Equal(new[] { "Connection information is missing...." }, messages);
        }

        static bool UsersControlGetAuthentication(string reply)
        {
            return Login.UsersControl.GetAuthentication(reply, new Login.Login());
        }
    }
}
