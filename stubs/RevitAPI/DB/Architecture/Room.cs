// Stand-in for Revit's API: a room.
namespace Autodesk.Revit.DB.Architecture
{
    public class Room : Element
    {
        protected internal Room() { }
    }
}
