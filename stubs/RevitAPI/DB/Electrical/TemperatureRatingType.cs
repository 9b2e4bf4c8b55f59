// Stand-in for Revit's API: a temperature rating of a wire material, with its insulations, sizes and correction factors.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class TemperatureRatingType : ElementType
    {
        internal List<InsulationType> Insulations = new List<InsulationType>();
        internal List<WireSize> Sizes = new List<WireSize>();
        internal Dictionary<double, double> CorrectionFactors = new Dictionary<double, double>();
        protected internal TemperatureRatingType() { }

        public IList<Element> InsulationTypes => Insulations.Cast<Element>().ToList();
        public IList<WireSize> WireSizes => Sizes.ToList();
        /// <summary>In use when a wire type of the document is rated by it.</summary>
        public bool IsInUse => Document.AllElements.OfType<WireType>().Any(w => w.TemperatureRating == this);

        public InsulationType AddInsulationType(string name)
        {
            if (Insulations.Any(i => i.Name == name)) throw new Autodesk.Revit.Exceptions.ArgumentException("The insulation exists already.");
            var i = new InsulationType { Category = Category };
            i.SetName(name);
            Document.AddElement(i);
            Log(() => Insulations.Remove(i));
            Insulations.Add(i);
            return i;
        }

        public void RemoveInsulationType(InsulationType insulation)
        {
            if (!Insulations.Contains(insulation)) return;
            Log(() => Insulations.Add(insulation));
            Insulations.Remove(insulation);
            Document.Delete(insulation.Id);
        }

        public WireSize AddWireSize(string size, long ampacity, double diameter)
        {
            if (Sizes.Any(s => s.Size == size)) throw new Autodesk.Revit.Exceptions.ArgumentException("The size exists already.");
            var w = new WireSize(size, ampacity, diameter);
            Log(() => Sizes.Remove(w));
            Sizes.Add(w);
            return w;
        }

        public void RemoveWireSize(WireSize wireSize)
        {
            if (!Sizes.Contains(wireSize)) return;
            Log(() => Sizes.Add(wireSize));
            Sizes.Remove(wireSize);
        }

        public void AddCorrectionFactor(double temperature, double factor)
        {
            bool had = CorrectionFactors.TryGetValue(temperature, out double old);
            Log(() => { if (had) CorrectionFactors[temperature] = old; else CorrectionFactors.Remove(temperature); });
            CorrectionFactors[temperature] = factor;
        }
    }
}
