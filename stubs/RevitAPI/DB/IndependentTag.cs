// Stand-in for Revit's API: a tag of an element, placed in a view.
namespace Autodesk.Revit.DB
{
    public class IndependentTag : Element
    {
        protected internal IndependentTag() { }
    }
}
