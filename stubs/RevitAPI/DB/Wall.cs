// Stand-in for Revit's API: a wall, laid along its location line, with its width; what it hosts are its inserts.
// The stand-in's walls carry no solid geometry.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Wall : HostObject
    {
        protected internal Wall() { }

        public double Width { get; internal set; }

        public WallType WallType
        {
            get => Document?.GetElement(GetTypeId()) as WallType;
            set { ChangeTypeId(value.Id); Width = value.Width; }
        }

        /// <summary>A wall of the type on the level, along the curve (the stand-in keeps no height).</summary>
        public static Wall Create(Document document, Curve curve, ElementId wallTypeId, ElementId levelId, double height, double offset, bool flip, bool structural)
        {
            if (!(document.GetElement(wallTypeId) is WallType type) || !(document.GetElement(levelId) is Level))
                throw new Autodesk.Revit.Exceptions.ArgumentException("No such wall type or level.");
            var w = new Wall { Category = document.GetCategory(new ElementId(BuiltInCategory.OST_Walls)), LevelId = levelId, Width = type.Width };
            w.SetName(type.Name);
            w.SetTypeId(wallTypeId);
            w.Location = new LocationCurve(curve);
            document.AddElement(w);
            return w;
        }

        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts) =>
            Document.AllElements.Where(e => (e is FamilyInstance fi && fi.Host == this) || (addRectOpenings && e is Opening o && o.Host == this)).Select(e => e.Id).ToList();
    }
}
