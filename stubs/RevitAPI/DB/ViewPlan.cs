// Stand-in for Revit's API: a plan view of one level.
namespace Autodesk.Revit.DB
{
    public class ViewPlan : View
    {
        protected internal ViewPlan() { ViewType = ViewType.FloorPlan; }
    }
}
