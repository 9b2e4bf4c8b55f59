// Stand-in for Revit's API: a wire size of a temperature rating (its name, ampacity and diameter).
namespace Autodesk.Revit.DB.Electrical
{
    public class WireSize
    {
        internal WireSize(string size, long ampacity, double diameter) { Size = size; Ampacity = ampacity; Diameter = diameter; }
        public string Size { get; }
        public long Ampacity { get; }
        public double Diameter { get; }
        public bool InUse { get; set; } = true;
    }
}
