// Stand-in for Revit's API: a cable tray type.
namespace Autodesk.Revit.DB.Electrical
{
    public class CableTrayType : MEPCurveType
    {
        protected internal CableTrayType() { }
        public bool IsWithFitting { get; internal set; } = true;
        public CableTrayShape ShapeType { get; internal set; }
    }
}
