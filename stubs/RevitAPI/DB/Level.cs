// Stand-in for Revit's API: a level, at its elevation (feet).
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Level : Element
    {
        private double m_elevation;
        protected internal Level() { }

        public double Elevation
        {
            get => m_elevation;
            set { double old = m_elevation; Document?.Modifying(() => m_elevation = old); m_elevation = value; }
        }

        /// <summary>A new level at the elevation, named after the count of levels.</summary>
        public static Level Create(Document document, double elevation)
        {
            var l = new Level { m_elevation = elevation, Category = document.GetCategory(new ElementId(BuiltInCategory.OST_Levels)) };
            l.SetName("Level " + (document.AllElements.OfType<Level>().Count() + 1));
            return document.AddElement(l);
        }
    }
}
