// Stand-in for Revit's API: a straight detail line in a view.
namespace Autodesk.Revit.DB
{
    public class DetailLine : DetailCurve
    {
        protected internal DetailLine() { }
    }
}
