// Stand-in for Revit's API: a floor slab (the stand-in's floors carry no geometry).
namespace Autodesk.Revit.DB
{
    public class Floor : HostObject
    {
        protected internal Floor() { }
    }
}
