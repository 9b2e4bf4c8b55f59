// Stand-in for Revit's API: the options of Document.SaveAs.
namespace Autodesk.Revit.DB
{
    public class SaveAsOptions
    {
        public bool OverwriteExistingFile { get; set; }
    }
}
