// Stand-in for Revit's API: an external event. Revit runs a raised event's handler when it is idle; the stand-in
// has no idle loop of its own, so Raise runs it at once on the application the host opened.
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.UI
{
    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public enum ExternalEventRequest { Accepted, Pending, Denied, TimedOut }

    public class ExternalEvent : System.IDisposable
    {
        /// <summary>The application the host opened (the stand-in's one running Revit).</summary>
        public static Application Host { get; set; }

        private IExternalEventHandler m_handler;
        private ExternalEvent(IExternalEventHandler handler) { m_handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            if (m_handler == null || Host == null) return ExternalEventRequest.Denied;
            m_handler.Execute(new UIApplication(Host));
            return ExternalEventRequest.Accepted;
        }

        public void Dispose() => m_handler = null;
    }
}
