// Stand-in for Revit's API: what the host hands a command: the application, with the active document.

namespace Autodesk.Revit.UI
{
    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }

        public UIApplication Application { get; }
    }
}
