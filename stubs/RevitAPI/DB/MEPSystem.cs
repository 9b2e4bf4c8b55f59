// Stand-in for Revit's API: a system of connected elements (an electrical circuit is one).
namespace Autodesk.Revit.DB
{
    public class MEPSystem : Element
    {
        protected internal MEPSystem() { }
    }
}
