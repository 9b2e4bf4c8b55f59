// Stand-in for Revit's API: the type of an MEP run (conduit, tray, duct, pipe).
namespace Autodesk.Revit.DB
{
    public class MEPCurveType : ElementType
    {
        protected internal MEPCurveType() { }
    }
}
