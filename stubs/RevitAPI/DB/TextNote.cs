// Stand-in for Revit's API: a text note in a view.
namespace Autodesk.Revit.DB
{
    public class TextNote : Element
    {
        protected internal TextNote() { }
    }
}
