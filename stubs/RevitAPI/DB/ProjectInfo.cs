// Stand-in for Revit's API: the project's information element; a model file may list one (class ProjectInfo),
// its name being the project's.
namespace Autodesk.Revit.DB
{
    public class ProjectInfo : Element
    {
        protected internal ProjectInfo() { }
    }
}
