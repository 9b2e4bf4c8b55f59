// Stand-in for Revit's API: a named view filter over categories.
namespace Autodesk.Revit.DB
{
    public class ParameterFilterElement : Element
    {
        protected internal ParameterFilterElement() { }
    }
}
