// Stand-in for Revit's API: an MEP space (a room-like region of a level).
namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : Element
    {
        protected internal Space() { }
    }
}
