// Stand-in for Revit's API: a wire size of a temperature rating.
namespace Autodesk.Revit.DB.Electrical
{
    public class WireSize
    {
    }
}
