// Stand-in for Revit's API: Revit's file-save dialog, shown as a WinForms SaveFileDialog.
namespace Autodesk.Revit.UI
{
    public class FileSaveDialog : FileDialog
    {
        public FileSaveDialog(string filter) : base(filter) { }
        public string InitialFileName { get; set; } = "";
        protected override System.Windows.Forms.FileDialog NewDialog() => new System.Windows.Forms.SaveFileDialog { FileName = InitialFileName };
    }
}
