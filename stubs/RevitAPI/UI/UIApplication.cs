// Stand-in for Revit's API: the application in the user interface; its active document is the last one opened.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIApplication(Application application) { Application = application; }

        public Application Application { get; }
        public UIDocument ActiveUIDocument => Application.DocumentList.Count == 0 ? null : new UIDocument(Application.DocumentList.Last());
        public IList<IExternalApplication> LoadedApplications => Application.LoadedApplications.ToList();
    }
}
