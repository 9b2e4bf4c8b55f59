// Stand-in for Revit's API: what Revit's file-open and file-save dialogs share: shown as a WinForms file dialog,
// they keep the chosen file.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public abstract class FileDialog : System.IDisposable
    {
        private readonly string m_filter;
        private string m_selected = "";
        protected FileDialog(string filter) { m_filter = filter; }
        public string Title { get; set; } = "";

        /// <summary>The WinForms dialog this one shows.</summary>
        protected abstract System.Windows.Forms.FileDialog NewDialog();

        public ItemSelectionDialogResult Show()
        {
            using (System.Windows.Forms.FileDialog d = NewDialog())
            {
                d.Filter = m_filter; d.Title = Title;
                if (d.ShowDialog() != System.Windows.Forms.DialogResult.OK) return ItemSelectionDialogResult.Canceled;
                m_selected = d.FileName;
                return ItemSelectionDialogResult.Confirmed;
            }
        }

        /// <summary>The chosen file, or null when the dialog was cancelled.</summary>
        public ModelPath GetSelectedModelPath() => m_selected == "" ? null : ModelPathUtils.ConvertUserVisiblePathToModelPath(m_selected);
        public void Dispose() { }
    }

    public enum ItemSelectionDialogResult { Confirmed, Canceled, Failed }
}
