// Stand-in for Revit's API: the running application: its open documents and the add-ins loaded into it.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        internal readonly List<Document> DocumentList = new List<Document>();
        internal readonly List<Autodesk.Revit.UI.IExternalApplication> LoadedApplications = new List<Autodesk.Revit.UI.IExternalApplication>();

        public Application() { }

        public string SharedParametersFilename { get; set; } = "";
        public DocumentSet Documents => new DocumentSet(DocumentList);
    }
}
