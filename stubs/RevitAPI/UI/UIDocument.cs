// Stand-in for Revit's API: a document in the user interface, with its selection and active view.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }

        public Document Document { get; }
        public Selection.Selection Selection => new Selection.Selection(Document);
        public View ActiveView
        {
            get => Document.ActiveView;
            set => Document.SetActiveView(value.Id);
        }
        /// <summary>The open view windows: the stand-in has the active view open.</summary>
        public IList<UIView> GetOpenUIViews() => Document.ActiveView == null ? new List<UIView>() : new List<UIView> { new UIView(Document.ActiveView.Id) };
    }
}
