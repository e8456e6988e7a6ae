using System;
using System.Threading;

namespace Controls
{
    /// <summary>
    /// Raises Idled once typing has paused: each TextChanged restarts the wait, and Idled fires on
    /// a pool thread when the given milliseconds pass without another one.
    /// </summary>
    public class TypeAssistant
    {
        private readonly int _waitingMilliSeconds;
        private readonly Timer _waitingTimer;

        public event EventHandler Idled;

        public TypeAssistant(int waitingMilliSeconds)
        {
            _waitingMilliSeconds = waitingMilliSeconds;
            _waitingTimer = new Timer(state => Idled?.Invoke(this, EventArgs.Empty));
        }

        public void TextChanged()
        {
            _waitingTimer.Change(_waitingMilliSeconds, Timeout.Infinite);
        }
    }
}
