// Stand-in for Revit's API: the connectors of one element.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ConnectorManager
    {
        internal ConnectorManager(Element owner) { Owner = owner; }

        public Element Owner { get; }
        public ConnectorSet Connectors => new ConnectorSet(Owner.ConnectorList);
        public ConnectorSet UnusedConnectors => new ConnectorSet(Owner.ConnectorList.Where(c => !c.IsConnected));
    }
}
