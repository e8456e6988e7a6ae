/*
 * Wraps an Alert so it can be passed through the event system as an IEventSource; it has no
 * signature and cannot be recreated from one.
 */
using Core;

namespace Prog.Alertmanager
{
    internal class AlertEventSource : IEventSource
    {
        private readonly Alert _alert;

        public AlertEventSource(Alert src)
        {
            _alert = src;
        }

        public Alert alert
        {
            get { return _alert; }
        }

        string IEventSource.EventSignature()
        {
            return "";
        }

        IEventSource IEventSource.NewInstance(string sig)
        {
            return null;
        }
    }
}
