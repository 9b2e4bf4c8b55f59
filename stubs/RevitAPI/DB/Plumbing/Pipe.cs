// Stand-in for Revit's API: a pipe run, laid along a line.
namespace Autodesk.Revit.DB.Plumbing
{
    public class Pipe : MEPCurve
    {
        protected internal Pipe() { }
    }
}
