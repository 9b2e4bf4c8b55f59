// Stand-in for Revit's API: an opening cut in a host.
namespace Autodesk.Revit.DB
{
    public class Opening : Element
    {
        protected internal Opening() { }
        public Element Host { get; internal set; }
    }
}
