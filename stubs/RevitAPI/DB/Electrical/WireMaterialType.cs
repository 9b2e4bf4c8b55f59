// Stand-in for Revit's API: a wire material and its temperature ratings.
namespace Autodesk.Revit.DB.Electrical
{
    public class WireMaterialType : ElementType
    {
        protected internal WireMaterialType() { }
    }
}
