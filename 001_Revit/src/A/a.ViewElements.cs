/*
 * Collects the IDs of elements visible in a Revit view, optionally limited to a set of built-in
 * categories. It drops any family instance that has a subcomponent in one of those categories. The
 * document comes from the shared static V.Doc, and a null view falls back to the active view. The
 * class also declares native Win32 and DLL entry points, and a SAVE shorthand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Microsoft.Win32;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    internal partial class a
    {
        #region IMPORTS

        /// <summary>
        /// Win32 call that replaces the caption of the window with the given handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowText", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int SetWindowText(IntPtr hWnd, string text);

        /// <summary>
        /// Win32 lookup of a child window of parentHandle by class name and/or title, starting
        /// after childAfter.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowEx", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string windowTitle);

        [DllImport("..\\..\\ARX\\NK_PICAPI64.DLL", EntryPoint = "NeoKeyCall", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int NeoKeyCall(int a, byte[] b, int c, byte[] d, int e, byte[] g, int f, ref asi h);

        #endregion
        public static ICollection<ElementId> GetBlocksByViewAndCategory(View av, List<BuiltInCategory> flookupCategories)
        {
            /*Function : Creates a catagory list to filter specific elements by; Then populates a list of elements of that category type  */

            Document aDoc = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Document;

            // A null view means "use whatever view is active in the shared document".
            if (av == null)
            {
                av = aDoc.ActiveView;
            }

            // Callers must handle null, for example when no view is active.
            if (av == null)
            {
                return null;
            }

            FilteredElementCollector aFilter = null;

            // A null or empty category list applies no category filter, so every element visible
            // in the view is returned.
            if (flookupCategories != null && flookupCategories.Count > 0)
            {
                IList<ElementFilter> lstFilter = new List<ElementFilter>();

                foreach (BuiltInCategory bicat in flookupCategories)
                {
                    lstFilter.Add(new ElementCategoryFilter(bicat));
                }
                // OR-combines the filters: with [OST_Doors, OST_Windows], an element passes if it
                // is either a door or a window.
                LogicalOrFilter categoryFilter = new LogicalOrFilter(lstFilter);
                // Passing the view ID limits the collector to elements visible in that view.
                aFilter = new FilteredElementCollector(aDoc, av.Id).WherePasses(categoryFilter);
            }
            else
            {
                aFilter = new FilteredElementCollector(aDoc, av.Id);
            }

            if (aFilter == null)
            {
                return null;
            }

            ICollection<ElementId> allElements = aFilter.ToElementIds();

            // IDs are gathered first and removed after the loop, because changing allElements
            // while enumerating it would throw.
            List<ElementId> toRemove = new List<ElementId>();

            foreach (ElementId elementID in allElements)
            {
                Element elem = aDoc.GetElement(elementID);
                if (elem != null)
                {
                    FamilyInstance subInstance = elem as FamilyInstance;
                    if (subInstance != null)
                    {
                        bool bShouldRemove = false;

                        ICollection<ElementId> subElementIDs = subInstance.GetSubComponentIds();

                        foreach (ElementId subID in subElementIDs)
                        {
                            Element subElem = aDoc.GetElement(subID);

                            // With no categories, no instance is ever marked for removal.
                            if (flookupCategories != null && flookupCategories.Count > 0)
                            {
                                foreach (BuiltInCategory bicat in flookupCategories)
                                {
                                    // Compares the category's ID value with the enum's integer.
                                    // Example: a host instance whose nested part is a door,
                                    // filtered with [OST_Doors], is removed.
                                    if (subElem.Category.Id.Value == (int)bicat)
                                    {
                                        bShouldRemove = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (bShouldRemove == true)
                        {
                            toRemove.Add(elementID);
                        }
                    }
                }
            }

            foreach (ElementId elementID in toRemove)
            {
                if (allElements.Contains(elementID) == true)
                {
                    allElements.Remove(elementID);
                }
            }
            return allElements;
        }

        /// <summary>
        /// Forwards to the three-argument overload with false as the last argument.
        /// </summary>
        public static void SAVE(Document document, Transaction transaction)
        {
            SAVE(document, transaction, false);
        }
    }
}
