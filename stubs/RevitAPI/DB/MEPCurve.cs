// Stand-in for Revit's API: a run element laid along a curve (conduit, cable tray, duct), with its connectors.
namespace Autodesk.Revit.DB
{
    public class MEPCurve : Element
    {
        protected internal MEPCurve() { }
        public ConnectorManager ConnectorManager => new ConnectorManager(this);
    }
}
