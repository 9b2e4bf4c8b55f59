// Stand-in for Revit's API: a panel's schedule view. Its body has one row for each circuit that the panel feeds,
// in circuit-number order (row 0 holds the headings).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class PanelScheduleView : View
    {
        private ElementId m_panelId = ElementId.InvalidElementId;

        protected internal PanelScheduleView() { ViewType = ViewType.PanelSchedule; }

        public ElementId GetPanel() => m_panelId;

        /// <summary>A new schedule view of the panel, named after it.</summary>
        public static PanelScheduleView CreateInstanceView(Document document, ElementId panelId)
        {
            if (!(document.GetElement(panelId) is FamilyInstance panel))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The element is not a panel.");
            var view = new PanelScheduleView { m_panelId = panelId, Name = panel.Name };
            return document.AddElement(view);
        }

        private List<ElectricalSystem> Circuits() => Document.AllElements.OfType<ElectricalSystem>()
            .Where(s => s.BaseEquipment != null && s.BaseEquipment.Id.Equals(m_panelId))
            .OrderBy(s => int.TryParse(s.get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_NUMBER)?.AsString(), out int n) ? n : int.MaxValue).ToList();

        public TableData GetTableData() => new TableData(1 + Circuits().Count, 1);

        public bool IsRowInCircuitTable(int row) => row >= 1 && row <= Circuits().Count;

        public ElectricalSystem GetCircuitByCell(int row, int column) => IsRowInCircuitTable(row) ? Circuits()[row - 1] : null;

        /// <summary>Moves the circuit of the row one phase on: its load on A goes to B, B to C and C to A.</summary>
        public void SwitchPhases(int row, int column)
        {
            ElectricalSystem s = GetCircuitByCell(row, column);
            if (s == null) throw new Autodesk.Revit.Exceptions.ArgumentException("The row holds no circuit.");
            double a = s.ApparentLoadPhaseA, b = s.ApparentLoadPhaseB, c = s.ApparentLoadPhaseC;
            s.Log(() => { s.ApparentLoadPhaseA = a; s.ApparentLoadPhaseB = b; s.ApparentLoadPhaseC = c; });
            s.ApparentLoadPhaseA = c; s.ApparentLoadPhaseB = a; s.ApparentLoadPhaseC = b;
        }
    }
}
