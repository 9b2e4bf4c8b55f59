/*
 * Restricts a Revit interactive pick through ISelectionFilter: AllowElement accepts an element
 * only when its category id equals one of seven fixed values, while AllowReference lets every
 * reference pass.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    /// <summary>
    /// 过滤掉厂家logo，用于选择模块柜里的逻辑物件
    /// </summary>
    public class logSelFilter : ISelectionFilter
    {

        public bool AllowElement(Element elem)
        {
            long iCatId;

            // Uncategorized elements are rejected first, because reading Category.Id on a null
            // category would throw.
            if (elem.Category == null)
            {
                return false;
            }
            else
            {
                iCatId = elem.Category.Id.Value;
            }
            // Any of the seven fixed ids returns true; every other id falls through to the final
            // false.
            if (iCatId == -2008081L)
            {
                return true;
            }
            else if (iCatId == -2008083L)
            {
                return true;
            }
            else if (iCatId == -2001040L)
            {
                return true;
            }
            else if (iCatId == -2008085L)
            {
                return true;
            }
            else if (iCatId == -2008077L)
            {
                return true;
            }
            else if (iCatId == -2008079L)
            {
                return true;
            }
            else if (iCatId == -2008075L)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Reference picks are not narrowed, so the filtering rests on AllowElement alone.
        /// </summary>
        public bool AllowReference(Reference refer, XYZ pos)
        {
            return true;
        }
    }
}
