// Stand-in for Revit's API: a view; elements it owns (tags, notes, detail lines) are view-specific. It keeps
// its scale and the categories hidden in it.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        private int m_scale = 100;
        private HashSet<long> m_hidden = new HashSet<long>();
        protected internal View() { }

        public ViewType ViewType { get; internal set; } = ViewType.Undefined;
        public bool IsTemplate { get; internal set; }
        public Level GenLevel => Document?.GetElement(LevelId) as Level;

        public int Scale
        {
            get => m_scale;
            set { int old = m_scale; Document?.Modifying(() => m_scale = old); m_scale = value; }
        }

        /// <summary>A copy of the view under a new name ("name Copy n"); with detailing, the elements it owns are
        /// copied into the new view too.</summary>
        public ElementId Duplicate(ViewDuplicateOption duplicateOption)
        {
            var copy = (View)CloneElement();
            copy.m_hidden = new HashSet<long>(m_hidden);
            int n = 1;
            while (Document.AllElements.Any(e => e is View && e.Name == Name + " Copy " + n)) n++;
            copy.SetName(Name + " Copy " + n);
            Document.AddElement(copy);
            if (duplicateOption != ViewDuplicateOption.Duplicate)
                foreach (Element e in Document.AllElements.Where(e => e.OwnerViewId == Id).ToList())
                    Document.Copy(e).OwnerViewId = copy.Id;
            return copy.Id;
        }

        public bool AreGraphicsOverridesAllowed() => true;
        public void SetCategoryHidden(ElementId categoryId, bool hide)
        {
            bool was = m_hidden.Contains(categoryId.Value);
            Log(() => { if (was) m_hidden.Add(categoryId.Value); else m_hidden.Remove(categoryId.Value); });
            if (hide) m_hidden.Add(categoryId.Value); else m_hidden.Remove(categoryId.Value);
        }
    }

    public enum ViewDuplicateOption { Duplicate, WithDetailing, AsDependent }
}
