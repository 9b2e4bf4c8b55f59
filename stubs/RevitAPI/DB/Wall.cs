// Stand-in for Revit's API: a wall, laid along its location line.
namespace Autodesk.Revit.DB
{
    public class Wall : HostObject
    {
        protected internal Wall() { }
    }
}
