// Stand-in for Revit's API: checks on names.
namespace Autodesk.Revit.DB
{
    public static class NamingUtils
    {
        /// <summary>A name is valid when it is not blank and holds none of the characters names may not hold.</summary>
        public static bool IsValidName(string name) => !string.IsNullOrWhiteSpace(name) && name.IndexOfAny(@"\:{}[]|;<>?`~".ToCharArray()) < 0;
    }
}
