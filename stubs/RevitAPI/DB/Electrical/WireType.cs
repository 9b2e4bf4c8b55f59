// Stand-in for Revit's API: a wire type (material, temperature rating, insulation, size, conduit).
namespace Autodesk.Revit.DB.Electrical
{
    public class WireType : ElementType
    {
        protected internal WireType() { }
    }
}
