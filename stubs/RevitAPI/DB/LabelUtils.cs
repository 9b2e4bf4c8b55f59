// Stand-in for Revit's API: the user-visible label of a built-in parameter. In the stand-in a built-in
// parameter is named by its enum name (as the model file names it), so that is its label.
namespace Autodesk.Revit.DB
{
    public static class LabelUtils
    {
        public static string GetLabelFor(BuiltInParameter parameterId) => parameterId.ToString();
    }
}
