using Autodesk.Revit.DB;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    // The members of a that GetValorForm calls and no other part of a holds, written from those
    // calls.
    internal partial class a
    {
        /// <summary>
        /// The first whole number in the text, with a '-' just before it, or 0 when there is none:
        /// "12" gives 12, "-1" gives -1, "3X5" gives 3 and "QTDE07,..." gives 7.
        /// </summary>
        public static int j(string s)
        {
            if (s == null) return 0;
            int i = 0;
            while (i < s.Length && !char.IsDigit(s[i])) i++;
            int k = i;
            while (k < s.Length && char.IsDigit(s[k])) k++;
            if (k == i || !int.TryParse(s.Substring(i, k - i), out int n)) return 0;
            return (i > 0 && s[i - 1] == '-') ? -n : n;
        }

        /// <summary>
        /// The text an element stands under in an order entry: its id's number, after prefix.
        /// </summary>
        public static string A(ElementId id, Document doc, bool withName, string prefix)
        {
            return prefix + id.IntegerValue;
        }

        /// <summary>
        /// Hands the modeless dialog's values on to the external event's handler, which reads
        /// them from the shared store: the data, and the order text that ldat_aux holds.
        /// </summary>
        public static void bdn(int button, GetValorParam p)
        {
            p.press_button = button;
            V.l_DatInsTubM = p;
            V.str_g = PIC.list_to_str(p.ldat_aux, asa.auj.Cn());
        }

        /// <summary>
        /// A row button of the modeless dialog that picks lines in the model: records which row
        /// asked and hands the values on, as bdn does; the hidden dialog waits for the pick.
        /// </summary>
        public static void ModoPainelSELinhCLI(int button, GetValorParam p)
        {
            bdn(button, p);
        }
    }
}
