// Stand-in for Revit's API: the MEP side of a family instance, through which its connectors are reached.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class MEPModel
    {
        private readonly Element m_owner;
        internal MEPModel(Element owner) { m_owner = owner; ConnectorManager = new ConnectorManager(owner); }
        public ConnectorManager ConnectorManager { get; }
        /// <summary>The circuits that this equipment feeds.</summary>
        public ISet<Autodesk.Revit.DB.Electrical.ElectricalSystem> GetAssignedElectricalSystems() =>
            new HashSet<Autodesk.Revit.DB.Electrical.ElectricalSystem>(m_owner.Document.AllElements.OfType<Autodesk.Revit.DB.Electrical.ElectricalSystem>().Where(s => s.BaseEquipment == m_owner));
        /// <summary>The circuits that this element is a load of.</summary>
        public ISet<Autodesk.Revit.DB.Electrical.ElectricalSystem> GetElectricalSystems() =>
            new HashSet<Autodesk.Revit.DB.Electrical.ElectricalSystem>(m_owner.Document.AllElements.OfType<Autodesk.Revit.DB.Electrical.ElectricalSystem>().Where(s => s.Members.Contains(m_owner.Id)));
    }
}
