// Stand-in for Revit's API: a view; elements it owns (tags, notes, detail lines) are view-specific.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        private int m_scale = 100;
        protected internal View() { }

        public ViewType ViewType { get; internal set; } = ViewType.Undefined;
        public bool IsTemplate { get; internal set; }
        public Level GenLevel => Document?.GetElement(LevelId) as Level;

        public int Scale
        {
            get => m_scale;
            set { int old = m_scale; Document?.Modifying(() => m_scale = old); m_scale = value; }
        }
    }
}
