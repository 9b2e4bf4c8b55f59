// Stand-in for Revit's API: an imported CAD file in the model. The stand-in reads no DWG; the element records the
// file and the options it was imported with.
namespace Autodesk.Revit.DB
{
    public class ImportInstance : Element
    {
        protected internal ImportInstance() { }
    }
}
