using System.Collections.Generic;
using System.Linq;

namespace Revit.SDK.Samples.DALVAVAN.CS.PIC_V
{
    /// <summary>
    /// The two list dialogs that B.F() (PIC_V/B.cs) calls as V.B and that no file holds, written
    /// from that caller.
    /// </summary>
    static partial class V
    {
        /// <summary>
        /// The filter dialog: one drop-down row for each list, each starting at its first entry
        /// (no filter). Returns a flag followed by the index chosen in each list, or null when the
        /// dialog is cancelled. The flag is "0" when every row was left at its first entry, so the
        /// tags then shown are taken; otherwise it is "1" and B.F() offers the narrowed set again.
        /// </summary>
        public static List<string> B(params List<string>[] lists)
        {
            List<string> chosen = global::A.a.A(Sep3D.AboutMe(), lists.Select(l => "").ToList(), lists.Select(l => "0").ToList(),
                lists.Select(l => 0).ToList(), null, lists.ToList());
            if (chosen == null) return null;
            chosen.Insert(0, chosen.Any(s => s != "0") ? "1" : "0");
            return chosen;
        }

        /// <summary>
        /// The order dialog: the names are picked one at a time in the order wanted, each pass
        /// offering those not yet picked, until one is left, which comes last. Returns the indices
        /// of the names in that order, or null when a pick is cancelled. The three flags, which
        /// B.F() passes all set, change nothing here.
        /// </summary>
        public static List<string> B(string title, string text, List<string> names, bool option1, bool option2, bool option3)
        {
            List<string> left = new List<string>(names);
            List<string> order = new List<string>();
            while (left.Count > 1)
            {
                int i = PIC.get_list(title, text, left, 0, 0);
                if (i < 0) return null;
                order.Add(names.IndexOf(left[i]).ToString());
                left.RemoveAt(i);
            }
            if (left.Count == 1) order.Add(names.IndexOf(left[0]).ToString());
            return order;
        }
    }
}
