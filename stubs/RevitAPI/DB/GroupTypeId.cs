// Stand-in for Revit's API: the ids of the groups that parameters are shown under.
namespace Autodesk.Revit.DB
{
    public static class GroupTypeId
    {
        public static ForgeTypeId ElectricalCircuiting => new ForgeTypeId("electricalCircuiting");
        public static ForgeTypeId ElectricalLoads => new ForgeTypeId("electricalLoads");
    }
}
