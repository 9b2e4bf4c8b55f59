// Stand-in for Revit's API: a distribution system (phases, configuration, voltages).
namespace Autodesk.Revit.DB.Electrical
{
    public class DistributionSysType : ElementType
    {
        protected internal DistributionSysType() { }
    }
}
