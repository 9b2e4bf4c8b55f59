// Stand-in for Revit's API: a view; elements it owns (tags, notes, detail lines) are view-specific. It keeps
// its scale and the categories hidden in it.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        private int m_scale = 100;
        private readonly HashSet<long> m_hidden = new HashSet<long>();
        protected internal View() { }

        public ViewType ViewType { get; internal set; } = ViewType.Undefined;
        public bool IsTemplate { get; internal set; }
        public Level GenLevel => Document?.GetElement(LevelId) as Level;

        public int Scale
        {
            get => m_scale;
            set { int old = m_scale; Document?.Modifying(() => m_scale = old); m_scale = value; }
        }

        public bool AreGraphicsOverridesAllowed() => true;
        public bool GetCategoryHidden(ElementId categoryId) => m_hidden.Contains(categoryId.Value);
        public void SetCategoryHidden(ElementId categoryId, bool hide)
        {
            bool was = m_hidden.Contains(categoryId.Value);
            Log(() => { if (was) m_hidden.Add(categoryId.Value); else m_hidden.Remove(categoryId.Value); });
            if (hide) m_hidden.Add(categoryId.Value); else m_hidden.Remove(categoryId.Value);
        }
    }
}
