// Stand-in for Revit's API: a line pattern element. The solid pattern is no element; it has an id of its own.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class LinePatternElement : Element
    {
        private LinePattern m_pattern;
        protected internal LinePatternElement() { }

        public static ElementId GetSolidPatternId() => new ElementId(-3000L);

        public static LinePatternElement Create(Document document, LinePattern linePattern)
        {
            if (document.AllElements.OfType<LinePatternElement>().Any(l => l.Name == linePattern.Name))
                throw new Autodesk.Revit.Exceptions.ArgumentException("A line pattern of that name exists already.");
            var e = new LinePatternElement { m_pattern = linePattern };
            e.SetName(linePattern.Name);
            return document.AddElement(e);
        }
    }
}
