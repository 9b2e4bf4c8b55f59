// Stand-in for Revit's API: an element that can host others (walls, ceilings, floors).
namespace Autodesk.Revit.DB
{
    public class HostObject : Element
    {
        protected internal HostObject() { }
    }
}
