// Stand-in for Revit's API: the value kinds of a parameter definition.
namespace Autodesk.Revit.DB
{
    public enum ParameterType { Invalid, Text, Integer, Number, Length, YesNo, ElectricalApparentPower, ElectricalCurrent, ElectricalPotential, ElectricalPower, LoadClassification, NumberOfPoles }
}
