// Stand-in for Revit's API: an element that is a curve (model and detail lines), drawn in a line style.
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Make puts a new curve in the lines category with the lines projection style; setting
    /// LineStyle logs its restore.
    /// </summary>
    public class CurveElement : Element
    {
        private Element m_style;
        protected internal CurveElement() { }

        public SketchPlane SketchPlane { get; internal set; }

        public Element LineStyle
        {
            get => m_style;
            set { var o = m_style; Log(() => m_style = o); m_style = value; }
        }

        internal static T Make<T>(Document doc, Curve curve, ElementId ownerView, SketchPlane plane) where T : CurveElement
        {
            var e = (T)System.Activator.CreateInstance(typeof(T), true);
            e.Category = doc.GetCategory(new ElementId(BuiltInCategory.OST_Lines));
            e.OwnerViewId = ownerView;
            e.SketchPlane = plane;
            e.Location = new LocationCurve(curve);
            e.m_style = Autodesk.Revit.DB.Category.GetCategory(doc, BuiltInCategory.OST_Lines).GetGraphicsStyle(GraphicsStyleType.Projection);
            return doc.AddElement(e);
        }
    }

    public class ModelCurve : CurveElement { protected internal ModelCurve() { } }
    public class ModelLine : ModelCurve { protected internal ModelLine() { } }
    public class ModelArc : ModelCurve { protected internal ModelArc() { } }
    public class DetailCurve : CurveElement { protected internal DetailCurve() { } }
    public class DetailArc : DetailCurve { protected internal DetailArc() { } }
}
