// Stand-in for Revit's API: a line pattern.
namespace Autodesk.Revit.DB
{
    public class LinePatternElement : Element
    {
        protected internal LinePatternElement() { }
    }
}
