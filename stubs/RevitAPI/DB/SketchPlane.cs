// Stand-in for Revit's API: a sketch plane that model curves are drawn on.
namespace Autodesk.Revit.DB
{
    public class SketchPlane : Element
    {
        private Plane m_plane;
        protected internal SketchPlane() { }

        public static SketchPlane Create(Document document, Plane plane) => document.AddElement(new SketchPlane { m_plane = plane });
    }
}
