// Stand-in for Revit's API: a connection point of an element; ConnectTo and DisconnectFrom join and part two of them.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Connector
    {
        private XYZ m_origin;
        internal readonly List<Connector> Refs = new List<Connector>();

        internal Connector(Element owner, int id, XYZ origin, Domain domain)
        {
            Owner = owner; Id = id; m_origin = origin; Domain = domain;
        }

        public Element Owner { get; }
        public int Id { get; }
        public Domain Domain { get; }
        public ConnectorManager ConnectorManager => new ConnectorManager(Owner);
        public bool IsConnected => Refs.Count > 0;
        public ConnectorSet AllRefs => new ConnectorSet(Refs);

        public XYZ Origin
        {
            get => m_origin;
            set { XYZ old = m_origin; Owner?.Document?.Modifying(() => m_origin = old); m_origin = value; }
        }

        public bool IsConnectedTo(Connector other) => Refs.Contains(other);

        public void ConnectTo(Connector other)
        {
            if (Refs.Contains(other)) return;
            Owner?.Document?.Modifying(() => { Refs.Remove(other); other.Refs.Remove(this); });
            Refs.Add(other); other.Refs.Add(this);
        }

        public void DisconnectFrom(Connector other)
        {
            if (!Refs.Contains(other)) return;
            Owner?.Document?.Modifying(() => { Refs.Add(other); other.Refs.Add(this); });
            Refs.Remove(other); other.Refs.Remove(this);
        }
    }
}
