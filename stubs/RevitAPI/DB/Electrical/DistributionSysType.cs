// Stand-in for Revit's API: a distribution system (phases, configuration, wires and voltages).
namespace Autodesk.Revit.DB.Electrical
{
    public class DistributionSysType : ElementType
    {
        private ElectricalPhase m_phase; private ElectricalPhaseConfiguration m_config; private int m_wires;
        private VoltageType m_lg, m_ll;
        protected internal DistributionSysType() { }

        public ElectricalPhase ElectricalPhase { get => m_phase; set { var o = m_phase; Log(() => m_phase = o); m_phase = value; } }
        public ElectricalPhaseConfiguration ElectricalPhaseConfiguration { get => m_config; set { var o = m_config; Log(() => m_config = o); m_config = value; } }
        public int NumWires { get => m_wires; set { var o = m_wires; Log(() => m_wires = o); m_wires = value; } }
        public VoltageType VoltageLineToGround { get => m_lg; set { var o = m_lg; Log(() => m_lg = o); m_lg = value; } }
        public VoltageType VoltageLineToLine { get => m_ll; set { var o = m_ll; Log(() => m_ll = o); m_ll = value; } }
    }
}
