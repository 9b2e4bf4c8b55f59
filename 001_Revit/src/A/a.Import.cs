using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    /// <summary>
    /// The members of a that the import of families, types and schedules (a.FamilyLoading.cs, which the bill
    /// of materials calls for its schedule) calls: where class PIC holds one under a readable
    /// name, the member hands on to it; the rest is written from the callers.
    /// </summary>
    internal partial class a
    {
        /// <summary>The add-in's library folder: PIC.get_path_app.</summary>
        public static string C() { return PIC.get_path_app(); }

        /// <summary>The user's own library folder, looked in first: the settings folder, PIC.get_path_app(true).</summary>
        public static string C(bool local) { return PIC.get_path_app(local); }

        /// <summary>
        /// The file path (below a library folder) of an entry of an import list: its parts, split at
        /// the list's separator as the import splits them, joined by the folder separator.
        /// </summary>
        public static string B(string entry, bool asPath)
        {
            return asPath ? string.Join(Path.DirectorySeparatorChar.ToString(), bdn(entry, asa.auj.kg())) : entry;
        }

        /// <summary>The default template the import copies types and schedules from (PIC.fcn_load_family's template).</summary>
        public static string e() { return PIC.get_path_app() + "template_pe_pic.rvt"; }

        /// <summary>A project the user picks to copy from, opened; null when the pick is cancelled or the file can't be opened.</summary>
        public static Document c(bool ask)
        {
            FileOpenDialog dialog = new FileOpenDialog("*.rvt|*.rvt");
            dialog.Show();
            if (dialog.GetSelectedModelPath() == null)
            {
                return null;
            }
            try
            {
                return PIC_V.V.App.OpenDocumentFile(ModelPathUtils.ConvertModelPathToUserVisiblePath(dialog.GetSelectedModelPath()));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The views of the type in a document (not templates), by name; PIC.get_open_view for the
        /// active document, whose picks the callers here never ask for.
        /// </summary>
        public static List<View> A(ViewType viewType, int withLevel, int onlyOpen, bool setFocus, int userSelect, string prompt, Document document)
        {
            if (document == null || document == PIC_V.V.Doc.Document)
            {
                return A(viewType, withLevel, onlyOpen, setFocus, userSelect, prompt);
            }
            return new FilteredElementCollector(document).OfClass(typeof(View)).Cast<View>().Where(v => v.ViewType == viewType && !v.IsTemplate).OrderBy(v => v.Name).ToList();
        }

        /// <summary>The electrical settings and parameters of the template, into the project: PIC.set_electrical_params.</summary>
        public static void A(Document template, Transaction transaction) { PIC.set_electrical_params(template, transaction); }

        /// <summary>A line from start to end in its colour, dash, weight and use (in the active view): PIC.fcn_ins_line.</summary>
        public static Element A(Document document, View view, bool model, XYZ start, XYZ end, int red, int green, int blue, Transaction transaction, bool canBeSymbol, string dash, int weight, string use)
        {
            return PIC.fcn_ins_line(document, model, start, end, red, green, blue, transaction, canBeSymbol, dash, weight, use);
        }
    }
}
