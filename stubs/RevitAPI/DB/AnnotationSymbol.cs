// Stand-in for Revit's API: a placed annotation symbol.
namespace Autodesk.Revit.DB
{
    public class AnnotationSymbol : FamilyInstance
    {
        protected internal AnnotationSymbol() { }
    }
}
