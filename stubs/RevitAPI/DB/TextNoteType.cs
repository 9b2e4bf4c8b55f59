// Stand-in for Revit's API: a text note type.
namespace Autodesk.Revit.DB
{
    public class TextNoteType : ElementType
    {
        protected internal TextNoteType() { }
    }
}
