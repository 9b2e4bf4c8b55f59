// Stand-in for Revit's API: a wire insulation of a temperature rating.
namespace Autodesk.Revit.DB.Electrical
{
    public class InsulationType : ElementType
    {
        protected internal InsulationType() { }
    }
}
