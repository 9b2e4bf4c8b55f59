// Stand-in for Revit's API: a wire type, rated by a temperature rating of its material.
namespace Autodesk.Revit.DB.Electrical
{
    public class WireType : ElementType
    {
        protected internal WireType() { }

        public TemperatureRatingType TemperatureRating { get; internal set; }
    }
}
