// Stand-in for Revit's API: a reference to a picked element, and the point where it was picked.
namespace Autodesk.Revit.DB
{
    public class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        internal Reference(ElementId id, XYZ point) { ElementId = id; GlobalPoint = point; }

        public ElementId ElementId { get; }
        public XYZ GlobalPoint { get; }
    }
}
