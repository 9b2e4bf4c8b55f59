// Stand-in for Revit's API: the base of element filters; each filter says for real whether an element passes.
namespace Autodesk.Revit.DB
{
    public abstract class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
    }
}
