// Stand-in for Revit's API: a document's electrical setup: voltages, distribution systems, wire types and their parts
// (each is an element of the document).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSetting
    {
        private readonly Document m_doc;
        internal ElectricalSetting(Document doc) { m_doc = doc; }

        public VoltageTypeSet VoltageTypes => new VoltageTypeSet(m_doc.AllElements.OfType<VoltageType>());
        public DistributionSysTypeSet DistributionSysTypes => new DistributionSysTypeSet(m_doc.AllElements.OfType<DistributionSysType>());
        public IList<WireConduitType> WireConduitTypes => m_doc.AllElements.OfType<WireConduitType>().ToList();
        public IList<Element> WireMaterialTypes => m_doc.AllElements.OfType<WireMaterialType>().Cast<Element>().ToList();

        /// <summary>A new material; with a base material, a copy of its ratings.</summary>
        public WireMaterialType AddWireMaterialType(string name, WireMaterialType baseMaterial)
        {
            if (m_doc.AllElements.OfType<WireMaterialType>().Any(w => w.Name == name)) throw new Autodesk.Revit.Exceptions.ArgumentException("The material exists already.");
            var m = new WireMaterialType { Category = baseMaterial?.Category };
            m.SetName(name);
            m_doc.AddElement(m);
            if (baseMaterial != null) foreach (TemperatureRatingType r in baseMaterial.Ratings) m.AddTemperatureRatingType(r.Name, r);
            return m;
        }

        /// <summary>
        /// Only the name and temperature rating reach the new type; material, insulation, maximum
        /// size, neutral settings and conduit type are ignored, unlike Revit, which stores them on
        /// the wire type.
        /// </summary>
        public WireType AddWireType(string name, WireMaterialType materialType, TemperatureRatingType temperatureRating, InsulationType insulation,
            WireSize maxSize, double neutralMultiplier, bool neutralRequired, NeutralMode neutralMode, WireConduitType conduit)
        {
            if (m_doc.AllElements.OfType<WireType>().Any(w => w.Name == name)) throw new Autodesk.Revit.Exceptions.ArgumentException("The wire type exists already.");
            var w = new WireType { Category = m_doc.GetCategory(new ElementId(BuiltInCategory.OST_Wire)), TemperatureRating = temperatureRating };
            w.SetName(name);
            return m_doc.AddElement(w);
        }
    }
}
