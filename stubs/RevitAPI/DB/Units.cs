// Stand-in for Revit's API: a document's units, and the display format of a spec (length in millimetres
// unless the model file sets it with a line "units = centimeters").
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Units
    {
        internal readonly Dictionary<ForgeTypeId, FormatOptions> Formats = new Dictionary<ForgeTypeId, FormatOptions>();
        public FormatOptions GetFormatOptions(ForgeTypeId specTypeId) =>
            Formats.TryGetValue(specTypeId, out FormatOptions f) ? f : new FormatOptions(UnitTypeId.Millimeters);
    }

    public class FormatOptions
    {
        private readonly ForgeTypeId m_unit;
        internal FormatOptions(ForgeTypeId unitTypeId) { m_unit = unitTypeId; }
        public ForgeTypeId GetUnitTypeId() => m_unit;
    }

    public static class SpecTypeId
    {
        public static ForgeTypeId Length => new ForgeTypeId("length");
        public static ForgeTypeId ApparentPower => new ForgeTypeId(nameof(ParameterType.ElectricalApparentPower));
        public static ForgeTypeId Current => new ForgeTypeId(nameof(ParameterType.ElectricalCurrent));
    }
}
