// Stand-in for Revit's API: the MEP side of a family instance, through which its connectors are reached.
namespace Autodesk.Revit.DB
{
    public class MEPModel
    {
        internal MEPModel(Element owner) { ConnectorManager = new ConnectorManager(owner); }
        public ConnectorManager ConnectorManager { get; }
    }
}
