// Stand-in for Revit's API: a path to a model, and its conversion to and from a file path.
namespace Autodesk.Revit.DB
{
    public class ModelPath
    {
        internal ModelPath(string path) { Path = path; }
        internal string Path { get; }
    }

    public static class ModelPathUtils
    {
        public static string ConvertModelPathToUserVisiblePath(ModelPath path) => path?.Path ?? "";
        public static ModelPath ConvertUserVisiblePathToModelPath(string path) => new ModelPath(path);
    }
}
