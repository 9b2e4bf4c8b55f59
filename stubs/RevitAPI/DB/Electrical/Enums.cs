// Stand-in for Revit's API: enums of the electrical setup that the add-in names.
namespace Autodesk.Revit.DB.Electrical
{
    public enum ElectricalPhaseConfiguration { Undefined, Wye, Delta }
    public enum ElectricalPhase { SinglePhase, ThreePhase, AC_SinglePhase = SinglePhase, AC_ThreePhase = ThreePhase, Single = SinglePhase, Three = ThreePhase }
    public enum NeutralMode { Reduced, Full }
    public enum CableTrayShape { Ladder, Trough, ChannelCable, LadderCable, Rectangular, Trapezoidal }
    public enum ElectricalSystemType
    {
        UndefinedSystemType, Data, PowerCircuit, PowerBalanced, PowerUnBalanced, Telephone, Security, FireAlarm, NurseCall, Controls, Communication,
    }
}
