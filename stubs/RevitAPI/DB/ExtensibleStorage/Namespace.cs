// Stand-in for Revit's API: the add-in's files name this namespace in using lines but call none of its types yet.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    internal static class NamespaceMarker { }
}
