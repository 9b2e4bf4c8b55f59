// Stand-in for Revit's API: unit conversion. The stand-in's internal units: feet for lengths; other
// quantities (volts, watts, volt-amperes) are kept as they are.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public static class UnitUtils
    {
        private static readonly Dictionary<string, double> PerInternal = new Dictionary<string, double>
        {
            { "millimeters", 304.8 }, { "centimeters", 30.48 }, { "meters", 0.3048 }, { "feet", 1 },
        };

        private static double Factor(ForgeTypeId unit) => PerInternal.TryGetValue(unit.TypeId, out double f) ? f : 1;

        public static double ConvertFromInternalUnits(double value, ForgeTypeId unitTypeId) => value * Factor(unitTypeId);
        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId) => value / Factor(unitTypeId);
    }
}
