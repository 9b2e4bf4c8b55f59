// Stand-in for Revit's API: the add-in's answer when a family it loads is in the project already.
namespace Autodesk.Revit.DB
{
    public interface IFamilyLoadOptions
    {
        /// <summary>True to load the family over the one in the project; overwriteParameterValues: its types' values too.</summary>
        bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues);
    }
}
