// Stand-in for Revit's API: a project parameter.
namespace Autodesk.Revit.DB
{
    public class ParameterElement : Element
    {
        protected internal ParameterElement() { }
    }
}
