// Stand-in for Revit's API: an element that is a curve (model and detail lines).
namespace Autodesk.Revit.DB
{
    public class CurveElement : Element
    {
        protected internal CurveElement() { }
    }
}
