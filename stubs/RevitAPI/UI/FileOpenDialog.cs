// Stand-in for Revit's API: Revit's file-open dialog, shown as a WinForms OpenFileDialog.
namespace Autodesk.Revit.UI
{
    public class FileOpenDialog : FileDialog
    {
        public FileOpenDialog(string filter) : base(filter) { }
        protected override System.Windows.Forms.FileDialog NewDialog() => new System.Windows.Forms.OpenFileDialog();
    }
}
