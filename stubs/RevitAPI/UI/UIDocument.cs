// Stand-in for Revit's API: a document in the user interface, with its selection and active view.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }

        public Document Document { get; }
        public UIApplication Application => new UIApplication(Document.Application);
        public Selection.Selection Selection => new Selection.Selection(Document);
        public View ActiveView
        {
            get => Document.ActiveView;
            set => Document.SetActiveView(value.Id);
        }
        public void RefreshActiveView() { }
        public void ShowElements(ElementId elementId) { }
    }
}
