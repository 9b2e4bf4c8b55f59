// Stand-in for Revit's API: a wire type (material, temperature rating, insulation, size, neutral and conduit).
namespace Autodesk.Revit.DB.Electrical
{
    public class WireType : ElementType
    {
        protected internal WireType() { }

        public WireMaterialType WireMaterial { get; internal set; }
        public TemperatureRatingType TemperatureRating { get; internal set; }
        public InsulationType Insulation { get; internal set; }
        public WireSize MaxSize { get; internal set; }
        public double NeutralMultiplier { get; internal set; }
        public bool NeutralRequired { get; internal set; }
        public NeutralMode NeutralMode { get; internal set; }
        public WireConduitType Conduit { get; internal set; }
    }
}
