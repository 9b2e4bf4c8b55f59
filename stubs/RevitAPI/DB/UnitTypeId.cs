// Stand-in for Revit's API: the units the add-in converts with.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Only these units; Revit's ids are longer qualified names.
    /// </summary>
    public static class UnitTypeId
    {
        public static ForgeTypeId Millimeters => new ForgeTypeId("millimeters");
        public static ForgeTypeId Meters => new ForgeTypeId("meters");
        public static ForgeTypeId Centimeters => new ForgeTypeId("centimeters");
        public static ForgeTypeId Volts => new ForgeTypeId("volts");
        public static ForgeTypeId Watts => new ForgeTypeId("watts");
        public static ForgeTypeId VoltAmperes => new ForgeTypeId("voltAmperes");
        public static ForgeTypeId Amperes => new ForgeTypeId("amperes");
    }
}
