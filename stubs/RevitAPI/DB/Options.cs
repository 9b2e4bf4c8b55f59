// Stand-in for Revit's API: options of reading an element's geometry (the stand-in's model holds none).
namespace Autodesk.Revit.DB
{
    public class Options
    {
    }
}
