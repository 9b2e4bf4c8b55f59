// Stand-in for Revit's API: a temperature rating of a wire material, with its insulations and sizes.
namespace Autodesk.Revit.DB.Electrical
{
    public class TemperatureRatingType : ElementType
    {
        protected internal TemperatureRatingType() { }
    }
}
