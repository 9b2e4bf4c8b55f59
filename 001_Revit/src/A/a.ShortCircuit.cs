using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Revit.SDK.Samples.DALVAVAN.CS;

namespace A
{
    /// <summary>
    /// The members of a that the short-circuit check (B.c(bool), B.ShortCircuit.cs) and its fault calculation
    /// (B.Fault.cs) call and no other built part of a holds: C(Element), moved here from a.ListDialogs.cs (out of
    /// the build), and the rest written from those calls.
    /// </summary>
    internal partial class a
    {
        /// <summary>
        /// Obtiene la lista de valores guardada en un parámetro de texto del elemento, completada hasta 20 entradas
        /// </summary>
        public static List<string> C(Element elemento)
        {
            if (elemento == null || !elemento.IsValidObject)
            {
                return null;
            }
            Parameter param = elemento.LookupParameter(asa.auj.SI());
            if (param != null && param.HasValue && param.StorageType == StorageType.String && param.AsString().Trim().Length > 0)
            {
                // Only the first block of the stored text is used, and any later blocks are
                // ignored.
                List<string> bloques = bdn(param.AsString().Trim(), asa.auj.ap());
                if (bloques != null && bloques.Count > 0)
                {
                    List<string> valores = bdn(bloques[0], asa.auj.Cn());
                    // The list is padded to at least 20 entries so callers can index 0 to 19
                    // without a bounds check. Longer lists are returned as they are.
                    while (valores.Count < 20)
                    {
                        valores.Add(asa.auj.F());
                    }
                    return valores;
                }
            }
            // A null result covers a null or deleted element, a missing parameter, a non-text
            // parameter, blank text, and text that yields no blocks.
            return null;
        }

        /// <summary>The dialog of text boxes only (no drop-down list): A(title, labels, values, widths, checks, lists).</summary>
        public static List<string> A(string title, List<string> labels, List<string> values, List<int> widths, List<string> checks)
        {
            return A(title, labels, values, widths, checks, null);
        }

        /// <summary>The dialog of A(title, labels, values, widths, checks, lists); heights (a list's lines shown) are not read, as that form sizes each list itself.</summary>
        public static List<string> A(string title, List<string> labels, List<string> values, List<int> widths, List<string> checks, List<List<string>> lists, List<int> heights)
        {
            return A(title, labels, values, widths, checks, lists);
        }

        /// <summary>
        /// A list to choose rows from (several when multiple is set): the indexes of the rows chosen,
        /// as text, or null on cancel. The list dialog has no place for buttons, filter or width.
        /// </summary>
        public static List<string> A(string title, string description, List<string> rows, bool multiple, bool sorted, bool filter, int index, List<string> checked_, List<string> buttons, int width)
        {
            List<string> chosen = PIC.get_list(title, description, new List<string>(rows), multiple);
            return chosen?.Select(row => rows.IndexOf(row).ToString()).ToList();
        }

        /// <summary>The parameter writer for one category: A(id, name, value, …, categories, …).</summary>
        public static resBuf A(ElementId id, string name, resBuf value, bool set, bool userModifiable, BuiltInCategory category, string groupName, ForgeTypeId parameterGroup, Transaction transaction)
        {
            return A(id, name, value, set, userModifiable, new List<BuiltInCategory> { category }, groupName, parameterGroup, transaction);
        }

        /// <summary>The width a text takes, in characters: PIC.strlen_real (bold is not told apart).</summary>
        public static double bdn(string text, bool bold) { return PIC.strlen_real(text); }
    }
}
