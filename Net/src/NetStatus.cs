/*
 * Keeps a static network-availability flag that Init seeds and then updates from the NetworkChange
 * event, and that ChangeNetAvailability can also set. Every change is reported through ShowMsg,
 * which sends "NetStatusChanged" with "C" or "D" through UIThreadSync.Invoke. On "D" with
 * FeedConnect false, it closes the TLS or plain TCP stream, chosen by
 * LoginManager.IsTCPStreamonSSL, and logs the close. Init must run first for availability events
 * to arrive.
 */
using System.Net.NetworkInformation;
using AppLogs;
using Core;
using System.Windows.Forms;

namespace Net
{
    public class NetStatus
    {
        /// <summary>
        /// Starts true, so a disconnection closes the stream only after FeedConnect has been set to
        /// false.
        /// </summary>
        private static bool _feedConnect = true;
        private static bool _isAvailable;
        /// <summary>
        /// Each call adds the event handler again, so after two calls every availability change
        /// would be reported twice.
        /// </summary>
        public static void Init()
        {
            _isAvailable = NetworkInterface.GetIsNetworkAvailable();
            ShowMsg(_isAvailable);
            NetworkChange.NetworkAvailabilityChanged +=
                new NetworkAvailabilityChangedEventHandler(
                    NetworkAvailabilityChanged);

        }
        static void NetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {

            _isAvailable = e.IsAvailable;
            ShowMsg(_isAvailable);
        }
        public static void ChangeNetAvailability(bool available)
        {
            _isAvailable = available;
            ShowMsg(_isAvailable);
        }
        private static void ShowMsg(bool isConnected)
        {
            if (isConnected)
            {
                UIThreadSync.Invoke("NetStatusChanged", "C");
            }
            else
            {
                UIThreadSync.Invoke("NetStatusChanged", "D");
                if (!FeedConnect)
                {
                    if (LoginManager.IsTCPStreamonSSL)
                        TlsTcpHandler.Instance.Close(false);

                    else
                        TcpHandler.Instance.Close(false);
                    Logs.Debug("Network Disconnected, Connection closed");
                }
            }
        }

        public static bool IsAvailable
        {
            get { return _isAvailable; }
        }
        public static bool FeedConnect
        {
            get { return _feedConnect; }
            // The new value is stored before ShowMsg runs, so setting false sends "D" and closes
            // the stream at once.
            set
            {
                _feedConnect = value;
                ShowMsg(_feedConnect);
            }
        }
    }
}
