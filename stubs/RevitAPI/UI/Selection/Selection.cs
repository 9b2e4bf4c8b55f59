// Stand-in for Revit's API: the document's selection, and the picks. The user's picks are the model file's
// "pick" lines (elements) and "pickpoint" lines (points), answered in order; when none is left, or the next one
// is of the other kind or passes no filter, the pick is cancelled as if the user pressed Esc.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        private readonly Document m_doc;
        internal Selection(Document document) { m_doc = document; }

        public ICollection<ElementId> GetElementIds() => m_doc.SelectionIds.ToList();
        public void SetElementIds(ICollection<ElementId> elementIds) { m_doc.SelectionIds.Clear(); m_doc.SelectionIds.AddRange(elementIds); }

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt) => NextElements(selectionFilter).First();

        public IList<Reference> PickObjects(ObjectType objectType, string statusPrompt) => PickObjects(objectType, null, statusPrompt);
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt) => NextElements(selectionFilter);

        public XYZ PickPoint(ObjectSnapTypes snapSettings, string statusPrompt) => PickPoint(statusPrompt);
        public XYZ PickPoint(string statusPrompt)
        {
            string[] p = Next("pickpoint").Split(',');
            return new XYZ(Num(p[0]), Num(p[1]), p.Length > 2 ? Num(p[2]) : 0);
        }

        private IList<Reference> NextElements(ISelectionFilter filter)
        {
            var refs = Next("pick").Split(',').Select(s => m_doc.GetElement(new ElementId(long.Parse(s.Trim()))))
                .Where(e => e != null && (filter == null || filter.AllowElement(e)))
                .Select(e => new Reference(e.Id, (e.Location as LocationPoint)?.Point ?? (e.Location as LocationCurve)?.Curve.Evaluate(0.5, true)))
                .ToList();
            if (refs.Count == 0) throw new Autodesk.Revit.Exceptions.OperationCanceledException("Nothing that the filter allows was picked.");
            return refs;
        }

        private string Next(string kind)
        {
            if (m_doc.Picks.Count == 0 || !m_doc.Picks.Peek().StartsWith(kind + "="))
                throw new Autodesk.Revit.Exceptions.OperationCanceledException("The pick was cancelled.");
            return m_doc.Picks.Dequeue().Substring(kind.Length + 1);
        }

        private static double Num(string s) => double.Parse(s.Trim(), CultureInfo.InvariantCulture);
    }
}
