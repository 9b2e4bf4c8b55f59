// Stand-in for Revit's API: a conduit run, laid along a line, with a connector at each end.
namespace Autodesk.Revit.DB.Electrical
{
    public class Conduit : MEPCurve
    {
        protected internal Conduit() { }
    }
}
