// Stand-in for Revit's API: one conduit size (nominal, inner and outer diameters; the stand-in keeps no bend radius).
namespace Autodesk.Revit.DB.Electrical
{
    public class ConduitSize : MEPSize
    {
        public ConduitSize(double nominalDiameter, double innerDiameter, double outerDiameter, double bendRadius, bool usedInSizeLists, bool usedInSizing)
            : base(nominalDiameter, innerDiameter, outerDiameter, usedInSizeLists, usedInSizing) { }
    }
}
