// Stand-in for Revit's API: an opening in a host.
namespace Autodesk.Revit.DB
{
    public class Opening : Element
    {
        protected internal Opening() { }
    }
}
