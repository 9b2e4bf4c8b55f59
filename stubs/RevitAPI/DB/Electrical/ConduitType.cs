// Stand-in for Revit's API: a conduit type.
namespace Autodesk.Revit.DB.Electrical
{
    public class ConduitType : MEPCurveType
    {
        protected internal ConduitType() { }
        public bool IsWithFitting { get; internal set; } = true;
    }
}
