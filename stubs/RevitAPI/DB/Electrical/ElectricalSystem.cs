// Stand-in for Revit's API: an electrical circuit: the elements it feeds and the panel it is fed from.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSystem : MEPSystem
    {
        protected internal ElectricalSystem() { }

        public ElectricalSystemType SystemType { get; internal set; }
        /// <summary>The panel name of the equipment that feeds the circuit, or "" when none does.</summary>
        public string PanelName => BaseEquipment?.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_NAME)?.AsString() ?? "";
        /// <summary>The circuit's conductors (the model file sets them with @HotConductorsNumber=2 and so on).</summary>
        public int HotConductorsNumber { get; internal set; }
        public int NeutralConductorsNumber { get; internal set; }
        public int GroundConductorsNumber { get; internal set; }
        /// <summary>The circuit's loads and rating as Revit computes them (the model file gives them, e.g. @ApparentLoad=1200).</summary>
        public double ApparentLoad { get; internal set; }
        public double ApparentLoadPhaseA { get; internal set; }
        public double ApparentLoadPhaseB { get; internal set; }
        public double ApparentLoadPhaseC { get; internal set; }
        public double TrueLoad { get; internal set; }
        public double Rating { get; internal set; }
        public int PolesNumber { get; internal set; } = 1;
        /// <summary>The circuit's voltage, internal units (the model file gives it, e.g. @Voltage=220).</summary>
        public double Voltage { get; internal set; }
        /// <summary>The electrical connector of the panel that feeds the circuit.</summary>
        public Connector BaseEquipmentConnector => BaseEquipment?.ConnectorList.FirstOrDefault(c => c.Domain == Domain.DomainElectrical);
        /// <summary>The circuit's load name (its RBS_ELEC_CIRCUIT_NAME parameter), or "".</summary>
        public string LoadName => get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_NAME)?.AsString() ?? "";

        /// <summary>Disconnects the circuit from the panel that feeds it.</summary>
        public void DisconnectPanel() => BaseEquipment = null;

        /// <summary>Takes the elements out of the circuit.</summary>
        public void RemoveFromCircuit(ElementSet components)
        {
            var old = Members.ToList();
            Log(() => { Members.Clear(); Members.AddRange(old); });
            foreach (Element e in components) Members.Remove(e.Id);
        }

        /// <summary>A circuit of the elements; each must have an electrical connector.</summary>
        public static ElectricalSystem Create(Document document, IList<ElementId> electricalComponents, ElectricalSystemType electricalSystemType)
        {
            if (electricalComponents.Any(id => !(document.GetElement(id) is Element e) || !e.ConnectorList.Any(c => c.Domain == Domain.DomainElectrical)))
                throw new Autodesk.Revit.Exceptions.ArgumentException("An element has no electrical connector.");
            var s = new ElectricalSystem { Category = document.GetCategory(new ElementId(BuiltInCategory.OST_ElectricalCircuit)), SystemType = electricalSystemType };
            s.Members.AddRange(electricalComponents);
            return document.AddElement(s);
        }

        /// <summary>Feeds the circuit from the panel; it takes the panel's next circuit number.</summary>
        public void SelectPanel(FamilyInstance panel)
        {
            BaseEquipment = panel;
            int n = Document.AllElements.OfType<ElectricalSystem>().Count(s => s.BaseEquipment == panel);
            Parameter p = get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_NUMBER) ?? AddParameterLogged("RBS_ELEC_CIRCUIT_NUMBER", BuiltInParameter.RBS_ELEC_CIRCUIT_NUMBER);
            p.Set(n.ToString());
        }

        private Parameter AddParameterLogged(string name, BuiltInParameter bip)
        {
            Parameter p = AddParameter(name, StorageType.String, null, bip);
            Log(() => ParameterList.Remove(p));
            return p;
        }
    }
}
