// Stand-in for Revit's API: an electrical circuit: a panel and the elements it feeds.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSystem : MEPSystem
    {
        protected internal ElectricalSystem() { }
    }
}
