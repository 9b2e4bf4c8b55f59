// Stand-in for Revit's API: what conduit and cable tray runs have in common.
namespace Autodesk.Revit.DB.Electrical
{
    public class CableTrayConduitBase : MEPCurve
    {
        protected internal CableTrayConduitBase() { }

        /// <summary>Whether the run's type joins its pieces with fittings (its type's IsWithFitting).</summary>
        public bool IsWithFitting() =>
            Document?.GetElement(GetTypeId()) is ConduitType c ? c.IsWithFitting : Document?.GetElement(GetTypeId()) is CableTrayType t && t.IsWithFitting;
    }
}
