// Stand-in for Revit's API: how a tag's text runs.
namespace Autodesk.Revit.DB
{
    public enum TagOrientation { Horizontal, Vertical }
}
