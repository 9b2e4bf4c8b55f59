// Stand-in for Revit's API: a conduit kind that wires run in.
namespace Autodesk.Revit.DB.Electrical
{
    public class WireConduitType : ElementType
    {
        protected internal WireConduitType() { }
    }
}
