// Stand-in for Revit's API: a wire material and its temperature ratings.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class WireMaterialType : ElementType
    {
        internal List<TemperatureRatingType> Ratings = new List<TemperatureRatingType>();
        protected internal WireMaterialType() { }

        public IList<Element> TemperatureRatings => Ratings.Cast<Element>().ToList();

        /// <summary>A new rating of this material, a copy of baseType (its insulations, sizes and factors) when one is given.</summary>
        public TemperatureRatingType AddTemperatureRatingType(string name, TemperatureRatingType baseType)
        {
            if (Ratings.Any(r => r.Name == name)) throw new Autodesk.Revit.Exceptions.ArgumentException("The rating exists already.");
            var t = new TemperatureRatingType { Category = Category };
            t.SetName(name);
            Document.AddElement(t);
            Log(() => Ratings.Remove(t));
            Ratings.Add(t);
            if (baseType != null)
            {
                foreach (InsulationType i in baseType.Insulations) t.AddInsulationType(i.Name);
                foreach (WireSize s in baseType.Sizes) t.AddWireSize(s.Size, s.Ampacity, s.Diameter);
                foreach (var f in baseType.CorrectionFactors) t.AddCorrectionFactor(f.Key, f.Value);
            }
            return t;
        }

        public void RemoveTemperatureRatingType(TemperatureRatingType rating)
        {
            if (!Ratings.Contains(rating)) return;
            if (rating.IsInUse) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The rating is in use.");
            Log(() => Ratings.Add(rating));
            Ratings.Remove(rating);
            Document.Delete(rating.Id);
        }
    }
}
