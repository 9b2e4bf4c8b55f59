// Stand-in for Revit's API: a detail line in a view.
namespace Autodesk.Revit.DB
{
    public class DetailLine : CurveElement
    {
        protected internal DetailLine() { }
    }
}
