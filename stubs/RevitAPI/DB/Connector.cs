// Stand-in for Revit's API: a connection point of an element; ConnectTo and DisconnectFrom join and part two of them.
using System;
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
        public ConnectorType ConnectorType { get; internal set; } = ConnectorType.End;
        /// <summary>The kind of circuit an electrical connector takes: a power circuit, unless set otherwise.</summary>
        public Autodesk.Revit.DB.Electrical.ElectricalSystemType ElectricalSystemType { get; internal set; } = Autodesk.Revit.DB.Electrical.ElectricalSystemType.PowerCircuit;
        public bool IsConnected => Refs.Count > 0;
        /// <summary>A rectangular connector's size: its own once set, else its element's width and height.</summary>
        public double Width
        {
            get => m_width ?? Owner?.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM)?.AsDouble() ?? 0;
            set { double? old = m_width; Owner?.Document?.Modifying(() => m_width = old); m_width = value; }
        }
        public double Height
        {
            get => m_height ?? Owner?.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM)?.AsDouble() ?? 0;
            set { double? old = m_height; Owner?.Document?.Modifying(() => m_height = old); m_height = value; }
        }
        private double? m_width, m_height;
        public ConnectorSet AllRefs => new ConnectorSet(Refs);

        public XYZ Origin
        {
            get => m_origin;
            set { XYZ old = m_origin; Owner?.Document?.Modifying(() => m_origin = old); m_origin = value; }
        }

        public MEPConnectorInfo GetMEPConnectorInfo() => new MEPFamilyConnectorInfo(this);

        public bool IsConnectedTo(Connector other) => Refs.Contains(other);

        public bool IsValidObject => Owner != null && Owner.IsValidObject;

        /// <summary>The connector's frame: BasisZ points out of its element, from the element's middle (its point,
        /// or the middle of its curve) through the connector.</summary>
        public Transform CoordinateSystem
        {
            get
            {
                XYZ middle = Owner?.Location is LocationPoint lp ? lp.Point : Owner?.Location is LocationCurve lc ? lc.Curve.Evaluate(0.5, true) : m_origin;
                XYZ z = (m_origin - middle).IsZeroLength() ? XYZ.BasisZ : (m_origin - middle).Normalize();
                XYZ x = Math.Abs(z.Z) > 0.999 ? XYZ.BasisX : XYZ.BasisZ.CrossProduct(z).Normalize();
                Transform t = Transform.Identity;
                t.Origin = m_origin; t.BasisX = x; t.BasisY = z.CrossProduct(x); t.BasisZ = z;
                return t;
            }
        }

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
