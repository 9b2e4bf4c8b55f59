// Stand-in for Revit's API: the base of the API's objects that are no elements (a parameter among them).
namespace Autodesk.Revit.DB
{
    public class APIObject
    {
        public virtual bool IsReadOnly { get; internal set; }
    }
}
