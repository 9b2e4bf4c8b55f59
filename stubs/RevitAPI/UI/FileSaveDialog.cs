// Stand-in for Revit's API: Revit's file-save dialog, shown as a WinForms SaveFileDialog.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class FileSaveDialog : System.IDisposable
    {
        private readonly string m_filter;
        private string m_selected = "";
        public FileSaveDialog(string filter) { m_filter = filter; }
        public string Title { get; set; } = "";
        public string InitialFileName { get; set; } = "";

        public ItemSelectionDialogResult Show()
        {
            using (var d = new System.Windows.Forms.SaveFileDialog { Filter = m_filter, Title = Title, FileName = InitialFileName })
            {
                if (d.ShowDialog() != System.Windows.Forms.DialogResult.OK) return ItemSelectionDialogResult.Canceled;
                m_selected = d.FileName;
                return ItemSelectionDialogResult.Confirmed;
            }
        }

        /// <summary>The chosen file, or null when the dialog was cancelled.</summary>
        public ModelPath GetSelectedModelPath() => m_selected == "" ? null : ModelPathUtils.ConvertUserVisiblePathToModelPath(m_selected);
        public void Dispose() { }
    }
}
