// Stand-in for Revit's API: the kinds of connector (flags: Physical is End or Curve).
namespace Autodesk.Revit.DB
{
    [System.Flags]
    public enum ConnectorType { Invalid = 0, End = 1, Curve = 2, Physical = End | Curve, MasterSurface = 4, AllModes = End | Curve | MasterSurface }
}
