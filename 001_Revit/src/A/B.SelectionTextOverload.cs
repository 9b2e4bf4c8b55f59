/*
 * Forwards the document, selection and text to the four-argument A, always passing false as the
 * last argument.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace A
{
    internal partial class B
    {
        public static void A(Document document, Selection selection, string text)
        {
            A(document, selection, text, false);
        }
    }
}
