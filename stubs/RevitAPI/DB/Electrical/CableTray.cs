// Stand-in for Revit's API: a cable tray run, laid along a line, with a connector at each end.
namespace Autodesk.Revit.DB.Electrical
{
    public class CableTray : MEPCurve
    {
        protected internal CableTray() { }
    }
}
