/*
 * Builds the set of Revit element ids a user may pick, runs the pick, and widens the result with
 * related elements. It also cleans names, orders circuit names by their number runs, and reads
 * circuit order from a panel's schedule. The id-gathering A(List<View>, …) is wrapped by the
 * listIdSelFilter overloads, and that filter is then handed to the pick overload of A, which
 * appends related elements through A(Element, …). The name helpers share one scheme: number runs
 * padded with asa.auj.d() into sort keys, made unique with asa.auj.E(). Every document access goes
 * through the shared PIC_V.V.Doc, so an active document must exist before any call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Revit.SDK.Samples.DALVAVAN.CS;
using Autodesk.Revit.DB.Electrical;
using System.Runtime.InteropServices;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;


using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using System.Drawing;
using DALVAVAN;

using System.Text.RegularExpressions;
using System.Net.Mail;

namespace A
{
    internal partial class a
    {
        /// <summary>
        /// Imports SetWindowText from user32 under the name A. It is told apart from the other A
        /// overloads only by its (IntPtr, string) parameter list.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowText", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern int A(System.IntPtr hWnd, string text);

        /// <summary>
        /// Imports FindWindowEx from user32 under the name A. By Win32 rules it returns IntPtr.Zero
        /// when no child window matches.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowEx", SetLastError = true)]
        private static extern System.IntPtr A(System.IntPtr parentHandle, System.IntPtr childAfter, string className, string windowTitle);

        /// <summary>
        /// Imports a native entry point from a DLL given by a relative path under ARX. P/Invoke
        /// binds only on the first call, so a missing DLL surfaces then as an exception rather than
        /// at load time. The result struct a.asi is filled through ref.
        /// </summary>
        [DllImport("..\\..\\ARX\\NK_PICAPI64.DLL", EntryPoint = "NeoKeyCall", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, SetLastError = true)]
        public static extern int A(int function, byte[] buffer1, int length1, byte[] buffer2, int length2, byte[] buffer3, int length3, ref a.asi result);

        /// <summary>
        /// 過濾選擇指定的視圖 (或全部)，取得有效選取物件集合 (排除電氣設備所含之物件)
        /// </summary>
        /// <param name="listViews">指定視圖(當為Null時，取全部視圖)</param>
        /// <param name="builtInCategories">選點類別</param>
        /// <param name="excludeCategory">當為true時，不加入所屬上層物件及預設類別之物件</param>
        /// <returns>有效選取物件ID集合</returns>
        public static List<ElementId> A(List<View> listViews, List<BuiltInCategory> builtInCategories, bool excludeCategory, bool strictFilter)
        {
            // The document is read once and used for every GetElement lookup below. Ids gathered
            // from any view must therefore belong to this document.
            Document doc = PIC_V.V.Doc.Document;
            List<ElementId> listIDs = new List<ElementId> { };//擷取到的物件ID

            // A null or empty view list collects from the whole document through
            // bdn(builtInCategories). A null from any collector leaves listIDs empty, so the
            // method returns null below.
            if (listViews == null || listViews.Count == 0)//全部視圖
            {
                ICollection<ElementId> collectedIds = bdn(builtInCategories);
                if (collectedIds != null)
                {
                    listIDs = collectedIds.ToList();
                }
            }
            else if (listViews.Count == 1)//指定單一視圖
            {
                ICollection<ElementId> collectedIds = B(listViews[0], builtInCategories);
                if (collectedIds != null)
                {
                    listIDs = collectedIds.ToList();
                }
            }
            else//指定多個視圖
            {
                // Ids from several views are concatenated with no duplicate check, so an element
                // seen in two views appears twice here. The final merge into listIDsTmp drops such
                // repeats.
                foreach (View oneView in listViews)
                {
                    ICollection<ElementId> collectedIds = B(oneView, builtInCategories);
                    if (collectedIds != null)
                    {
                        foreach (ElementId id in collectedIds)
                        {
                            listIDs.Add(id);
                        }
                    }
                }

            }

            // Every empty exit of this method returns null rather than an empty list, so callers
            // must null-check the result.
            if (listIDs == null || listIDs.Count == 0)
            {
                return null;
            }


            //只顯示注釋標籤時，則不會選取到管線，但是會需要排除的類別下的管線
            List<ElementId> listIDsTmp = new List<ElementId> { };
            // When electrical equipment is a pick category, elements whose parent from B(element,
            // true) is electrical equipment are removed, so the equipment is picked as a whole.
            // The loop runs backwards so that RemoveAt does not shift indices still to be visited.
            if (builtInCategories != null && builtInCategories.Contains(BuiltInCategory.OST_ElectricalEquipment))
            {
                for (int i = listIDs.Count - 1; i >= 0; i--)
                {
                    Element oneelement = doc.GetElement(listIDs[i]);
                    if (oneelement != null && oneelement.IsValidObject)
                    {
                        Element oneelementParent = B(oneelement, true);
                        if (oneelementParent != null && oneelementParent.IsValidObject && oneelementParent.Category != null && oneelementParent.Category.Id.Value == (int)BuiltInCategory.OST_ElectricalEquipment)
                        {
                            listIDs.RemoveAt(i);
                        }
                    }
                }
            }
            
            // Parents recorded here are let through in the final merge even when b(…, false,
            // false) would reject them. They are recorded only under strictFilter, and only when
            // their child passes b.
            List<ElementId> listElectricalSystemIds = new List<ElementId> { };
            foreach (ElementId oneID in listIDs)
            {
                Element oneElement = doc.GetElement(oneID);
                if (oneElement != null && oneElement.IsValidObject)
                {
                    List<ElementId> listOneIds = null;


                    // An equipment element stands for itself as a single id when equipment is a
                    // pick category. It skips the related-id expansion that every other element
                    // gets.
                    if (builtInCategories != null && builtInCategories.Contains(BuiltInCategory.OST_ElectricalEquipment) && oneElement.Category != null && oneElement.Category.Id.Value == (int)BuiltInCategory.OST_ElectricalEquipment)
                    {
                        listOneIds = new List<ElementId> { oneElement.Id };
                    }
                    else
                    {
                        // For other elements the group starts from the related ids returned by
                        // A(ElementId, false, false, false, builtInCategories).
                        listOneIds = A(oneElement.Id, false, false, false, builtInCategories);
                        // Under strictFilter, related ids failing b(…, false, false) are pruned.
                        // If all were pruned but the element itself passes, the element takes
                        // their place. An empty list is reset to null so the later null checks
                        // treat it as nothing found.
                        if (strictFilter && listOneIds != null && listOneIds.Count > 0)
                        {
                            //v3.3.2 當一個點裡面有兩根管路，不應該選取到最上面的那個，因此排除
                            for (int i = listOneIds.Count - 1; i >= 0; i--)
                            {
                                Element oneelement = doc.GetElement(listOneIds[i]);
                                if (oneelement == null || !oneelement.IsValidObject || !b(oneelement, false, false))
                                {
                                    listOneIds.RemoveAt(i);
                                }
                            }

                            if (listOneIds.Count == 0 && b(oneElement, false, false))
                            {
                                listOneIds.Add(oneElement.Id);
                            }

                            if (listOneIds.Count == 0)
                            {
                                listOneIds = null;
                            }
                        }
                    }

                    Element element = null;
                    // Unless excludeCategory is set, the parent from B(oneElement, true) joins the
                    // group once. element keeps that parent, which also decides whether the
                    // single-id check further down runs.
                    if (!excludeCategory)
                    {
                        element = B(oneElement, true);
                        if (element != null && element.IsValidObject)
                        {
                            if (strictFilter && !listElectricalSystemIds.Contains(element.Id) && b(oneElement, false, false))
                            {
                                listElectricalSystemIds.Add(element.Id);
                            }
                            if (listOneIds == null)
                            {
                                listOneIds = new List<ElementId> { element.Id };
                            }
                            else if (!listOneIds.Contains(element.Id))
                            {
                                listOneIds.Add(element.Id);
                            }
                        }
                    }

                    //選取到預設值之類別
                    Boolean isInDefaultCategory = false;
                    // The element's own category is tested against the pick categories.
                    // excludeCategory suppresses this test, so with it set the element enters only
                    // through its related ids.
                    if (oneElement.Category != null && !excludeCategory)
                    {
                        foreach (BuiltInCategory bic in builtInCategories)
                        {
                            if (oneElement.Category.Id.Value == (int)bic)
                            {
                                isInDefaultCategory = true;
                                break;
                            }

                        }
                    }

                    if (isInDefaultCategory)
                    {
                        if (listOneIds == null)
                        {
                            listOneIds = new List<ElementId> { oneElement.Id };
                        }
                        else
                        {
                            // This add has no duplicate check, because the merge loop below
                            // filters repeats.
                            listOneIds.Add(oneElement.Id);
                        }
                    }

                    if (listOneIds != null)
                    {
                        // This branch runs only when the group holds exactly one id and no parent
                        // was taken above, either because excludeCategory is set or no parent was
                        // found. The parent is then added only if it is outside the pick
                        // categories and its own related list from A(element, true, …) is exactly
                        // that one id. For example, a parent holding one conduit {c} gets added
                        // beside c. A parent holding two runs returns a count of 2 and is left
                        // out.
                        if (listOneIds.Count == 1 && element == null)
                        {
                            //v3.3.2 當一個點裡面有兩根管路，不應該把MEPCurve外面的設備也選取到，因此排除
                            element = B(oneElement, true);
                            if (element != null && element.Category != null)
                            {
                                isInDefaultCategory = false;
                                foreach (BuiltInCategory bic in builtInCategories)
                                {
                                    if (element.Category.Id.Value == (int)bic)
                                    {
                                        isInDefaultCategory = true;
                                        break;
                                    }
                                }
                                if (!isInDefaultCategory)
                                {
                                    List<Element> onelist = A(element, true, false, false, builtInCategories);
                                    if (onelist != null && onelist.Count == 1 && listOneIds[0].Equals(onelist[0].Id))
                                    {
                                        if (!strictFilter || b(element, false, false))
                                        {
                                            listOneIds.Add(element.Id);
                                        }
                                    }

                                }

                            }
                        }
                        // The first occurrence of an id wins and insertion order is kept. Under
                        // strictFilter an id enters only if it is a recorded parent or passes b(…,
                        // false, false).
                        foreach (ElementId oneid in listOneIds)
                        {
                            if (!listIDsTmp.Contains(oneid))//多個迴路有相同點，但是使用者只點其中一個迴路，因此最直觀的結果應該是選最上面那個迴路
                            {
                                if (!strictFilter || listElectricalSystemIds.Contains(oneid) || b(doc.GetElement(oneid), false, false))
                                {
                                    listIDsTmp.Add(oneid);
                                }
                            }

                        }
                    }
                }


            
            }
            if (listIDsTmp.Count == 0)
            {
                return null;
            }
            return listIDsTmp;
        }



        /// <summary>
        /// 可選點之類別清單
        /// </summary>
        /// <param name="includeConduitOnly">僅顯示線管條件</param>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>listIdSelFilter</returns>
        public static listIdSelFilter A(bool includeConduitOnly, List<BuiltInCategory> builtInCategories)
        {
            // This overload and the ones after it fill in defaults in a chain: excludeCategory
            // false, then strictFilter false.
            return A(includeConduitOnly, builtInCategories, false);
        }

        /// <summary>
        /// 可選點之類別清單
        /// </summary>
        /// <param name="includeConduitOnly">僅顯示線管條件</param>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>listIdSelFilter</returns>
        public static listIdSelFilter A(bool includeConduitOnly, List<BuiltInCategory> builtInCategories, bool excludeCategory)
        {
            return A(includeConduitOnly, builtInCategories, excludeCategory, false);
        }

        /// <summary>
        /// 可選點之類別清單
        /// </summary>
        /// <param name="includeConduitOnly">僅顯示線管條件</param>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>listIdSelFilter</returns>
        public static listIdSelFilter A(bool includeConduitOnly, List<BuiltInCategory> builtInCategories, bool excludeCategory, bool strictFilter)
        {
            // Without the conduit-only condition, the whole document is used through a null view.
            if (!includeConduitOnly)
            {
                return A(builtInCategories, excludeCategory, strictFilter);
            }

            // With the conduit-only condition, the views come from A(ViewType.FloorPlan, 2, 1,
            // false, 0, asa.auj.F()). Their ids go through the same multi-view gathering as above.
            List<ElementId> listIDs = A(A(ViewType.FloorPlan, 2, 1, false, 0, asa.auj.F()), builtInCategories, excludeCategory, strictFilter);

            if (listIDs == null || listIDs.Count == 0)
            {
                return null;
            }
            return new listIdSelFilter(listIDs);
        }

        /// <summary>
        /// 可選點之類別清單
        /// </summary>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>listIdSelFilter</returns>
        public static listIdSelFilter A(List<BuiltInCategory> builtInCategories)
        {
            // A null view is passed on to bdn, which forwards it to the View overload of A.
            return bdn(null, builtInCategories, false);
        }

        /// <summary>
        /// 可選點之類別清單
        /// </summary>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>listIdSelFilter</returns>
        public static listIdSelFilter A(List<BuiltInCategory> builtInCategories, bool excludeCategory)
        {
            return A(builtInCategories, excludeCategory, false);
        }

        /// <summary>
        /// 可選點之類別清單
        /// </summary>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>listIdSelFilter</returns>
        public static listIdSelFilter A(List<BuiltInCategory> builtInCategories, bool excludeCategory, bool strictFilter)
        {
            return bdn(null, builtInCategories, excludeCategory, strictFilter);
        }

        /// <summary>
        /// 依指定視圖可選點之類別清單
        /// </summary>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>listIdSelFilter</returns>
        public static listIdSelFilter bdn(View view, List<BuiltInCategory> builtInCategories)
        {
            return bdn(view, builtInCategories, false);
        }

        /// <summary>
        /// 依指定視圖可選點之類別清單
        /// </summary>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>listIdSelFilter</returns>
        public static listIdSelFilter bdn(View view, List<BuiltInCategory> builtInCategories, bool excludeCategory)
        {
            return bdn(view, builtInCategories, excludeCategory, false);
        }

        /// <summary>
        /// 依指定視圖可選點之類別清單
        /// </summary>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>listIdSelFilter</returns>
        public static listIdSelFilter bdn(View view, List<BuiltInCategory> builtInCategories, bool excludeCategory, bool strictFilter)
        {
            // The View overload of A does the gathering. An empty result gives null instead of a
            // filter holding no ids.
            List<ElementId> listIDs = A(view, builtInCategories, excludeCategory, strictFilter);

            if (listIDs == null || listIDs.Count == 0)
            {
                return null;
            }
            return new listIdSelFilter(listIDs);
        }



        /// <summary>
        /// 執行選點
        /// </summary>
        /// <param name="selFilter"></param>
        /// <param name="message">提示訊息</param>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>選到的元件(含相關之元件)</returns>
        /// 
        public static IList<Reference> A(listIdSelFilter selFilter, string message, List<BuiltInCategory> builtInCategories)
        {
            return A(selFilter, message, builtInCategories, false);
        }

        /// <summary>
        /// 執行選點
        /// </summary>
        /// <param name="selFilter"></param>
        /// <param name="message">提示訊息</param>
        /// <param name="builtInCategories">選點類別</param>
        /// <returns>選到的元件(含相關之元件)</returns>
        /// 
        public static IList<Reference> A(listIdSelFilter selFilter, string message, List<BuiltInCategory> builtInCategories, bool strictFilter)
        {
            // The Selection object comes from the same shared PIC_V.V.Doc as the document, so
            // picks and lookups refer to one document.
            Document doc = PIC_V.V.Doc.Document;
            Selection selection = PIC_V.V.Doc.Selection;
            IList<Reference> pickElements = null;

            // In the Revit API, PickObjects throws when the user cancels. The catch turns that,
            // and any other failure, into null.
            try
            {
                //人工執行選點
                pickElements = selection.PickObjects(ObjectType.Element, selFilter, message);
            }
            catch
            {
                return null;
            }

                if (pickElements == null || pickElements.Count == 0)
                {
                    return null;
                }

            // The start index is taken once from the original pick count, so references appended
            // during the loop are never visited. Each original pick is expanded once, and related
            // elements are not expanded further.
            for (int i = pickElements.Count - 1; i >= 0; i--)
            {
                Element e = doc.GetElement(pickElements[i]);
                if (e != null && e.Category != null)
                {
                    // Expansion is skipped only for a picked equipment element, and only when
                    // equipment is a pick category. Any other pick with a category adds its
                    // related elements.
                    if (builtInCategories == null || !builtInCategories.Contains(BuiltInCategory.OST_ElectricalEquipment) || e.Category.Id.Value != (int)BuiltInCategory.OST_ElectricalEquipment)
                    {
                        List<Element> relatedElements = A(e, true, false, false, builtInCategories);
                        if (relatedElements != null && relatedElements.Count != 0)
                        {
                            foreach (Element related in relatedElements)
                            {
                                Reference reference = new Reference(related);
                                if (reference != null)
                                {
                                    if ((!strictFilter) || (b(doc.GetElement(reference), false, false)))
                                    {
                                        // Matching is by ElementId, so a related element that was
                                        // already picked, or was already appended, is not added a
                                        // second time.
                                        if (!pickElements.Any(r => r.ElementId.Equals(reference.ElementId)))
                                        {
                                            pickElements.Add(reference);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return pickElements;
        }

        public static string A(string name)
        {
            // A null name falls back to asa.auj.F(), so the Replace calls below never run on null.
            string result = name ?? asa.auj.F();


            // Each listed character becomes '_'. For example, "A{1}:B" becomes "A(1)_B" once the
            // bracket steps below have run.
            List<char> invalidChars = new List<char> { '\\', ':', '|', ';', '<', '>', '?', '`', '~', '^' };
            foreach (char oldChar in invalidChars)
            {
                result = result.Replace(oldChar, '_');
            }



            // Opening braces and brackets become '(' and closing ones become ')'. Parentheses are
            // valid in file names, so they survive the invalid-character pass that follows.
            List<char> openBrackets = new List<char> { '{', '[' };
            foreach (char oldChar2 in openBrackets)
            {
                result = result.Replace(oldChar2, '(');
            }
            List<char> closeBrackets = new List<char> { '}', ']' };
            foreach (char oldChar3 in closeBrackets)
            {
                result = result.Replace(oldChar3, ')');
            }
            // This pass catches whatever the OS-specific invalid file-name set holds beyond the
            // fixed list above, turning each into '_'.
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                result = result.Replace(c, '_');
            }
            // Two regex replacements then run in order, with patterns and replacements taken from
            // asa.auj. The second one sees the output of the first.
            result = Regex.Replace(result, asa.auj.Rs(), asa.auj.E());
            result = Regex.Replace(result, asa.auj.RT(), asa.auj.Rt());
            return result;
        }


        public static List<string> A(List<string> names, string reference)
        {
            // Grouping by trailing number applies when the trimmed reference ends in a character
            // accepted by A(char, true).
            Boolean checkHasNumberEnd = reference != null && reference.Trim().Length > 0 && A(reference.Trim()[reference.Trim().Length - 1], true);
            // If the last character is accepted only by A(char), the trailing run of such
            // characters is stripped. The character left at the end is then tested with A(char,
            // true).
            if (!checkHasNumberEnd && reference != null && reference.Trim().Length > 1 && A(reference.Trim()[reference.Trim().Length - 1]))
            {
                string trimmed = reference.Trim();
                while (trimmed.Length > 0 && A(trimmed[trimmed.Length - 1]))
                {
                    trimmed = trimmed.Substring(0, trimmed.Length - 1);
                }
                if (trimmed.Length > 0 && A(trimmed[trimmed.Length - 1], true))
                {
                    checkHasNumberEnd = true;
                }
            }
            if (checkHasNumberEnd)
            {
                // Each name's trailing run of A(char) characters is parsed with j into its group
                // number. Names with no such run go into group 0.
                Dictionary<int, List<string>> groups = new Dictionary<int, List<string>>();
                int maxNumber = 0;
                foreach (string name in names)
                {
                    int number = 0;
                    string digits = asa.auj.F();
                    string rest = name.Trim();
                    while (rest.Length > 0 && A(rest[rest.Length - 1]))
                    {
                        char c = rest[rest.Length - 1];
                        digits = c + digits;
                        rest = rest.Substring(0, rest.Length - 1);
                    }
                    if (digits.Length > 0)
                    {
                        number = j(digits);
                    }
                    maxNumber = Math.Max(number, maxNumber);
                    if (groups.ContainsKey(number))
                    {
                        groups[number].Add(name);
                    }
                    else
                    {
                        groups.Add(number, new List<string>{ name });
                    }
                }
                // The caller's list is cleared and refilled in place, and the same list object is
                // returned.
                names.Clear();
                // Groups come out in ascending number, and each group is ordered by
                // A(List<string>). For example, numbers 10, 2 and none give the order group 0,
                // then 2, then 10. The loop steps through every integer up to maxNumber, so its
                // length follows the largest number rather than the count of names.
                for (int i = 0; i <= maxNumber; i++)
                {
                    if (groups.ContainsKey(i))
                    {
                        names.AddRange(A(groups[i]));
                    }
                }
                return names;
            }
            // When the reference has no trailing number, the list is sorted with the key scheme of
            // A(List<string>), and a new list is returned.
            return A(names);
        }

        /// <summary>
        /// Each maximal run of A(char) characters is padded on the left with asa.auj.d() until its
        /// length reaches width. Runs already at or above width are kept unchanged, and other
        /// characters are copied as they are. With width 5, a run of length 2 gets three prefixes.
        /// </summary>
        public static string A(string text, int width)
        {
            string result = asa.auj.F();
            string remaining = text;
            if (text == null)
            {
                // A null text returns asa.auj.F() and never enters the loop.
                return asa.auj.F();
            }
            while (remaining.Length > 0)
            {
                if (A(remaining[0]))
                {
                    string number = asa.auj.F();
                    while (remaining.Length > 0 && A(remaining[0]))
                    {
                        char c = remaining[0];
                        number += c.ToString();
                        remaining = remaining.Substring(1);
                    }
                    while (number.Length < width)
                    {
                        number = asa.auj.d() + number;
                    }
                    result += number;
                }
                else
                {
                    char c = remaining[0];
                    result += c.ToString();
                    remaining = remaining.Substring(1);
                }
            }
            return result;
        }

        public static List<string> A(List<string> names)
        {
            List<string> sortKeys = new List<string>();
            Dictionary<string, string> keyToName = new Dictionary<string, string>();
            foreach (string name in names)
            {
                string key = asa.auj.F();
                // Names that are empty or do not start with an A(char) character are keyed by
                // padding their runs to width 5.
                if (name.Length == 0 || !A(name[0]))
                {
                    key = A(name, 5);
                }
                else
                {
                    // Otherwise the name is split on asa.auj.kj(), and only the first two parts
                    // are used. The first part is split on asa.auj.Cs(), and each piece is padded
                    // to length 4. The pieces are rejoined with Cs, and the second part, if any,
                    // is appended after kj.
                    List<string> parts = bdn(name, asa.auj.kj());
                    List<string> numbers = bdn(parts[0].Trim(), asa.auj.Cs());
                    foreach (string number in numbers)
                    {
                        string padded = number;
                        while (padded.Length < 4)
                        {
                            padded = asa.auj.d() + padded;
                        }
                        if (key.Length > 0)
                        {
                            key += asa.auj.Cs();
                        }
                        key += padded;
                    }
                    if (parts.Count > 1)
                    {
                        key = key + asa.auj.kj() + parts[1];
                    }
                }
                // Repeated keys are extended with asa.auj.E() until unique, so each name keeps its
                // own entry and none is lost from the output.
                while (keyToName.ContainsKey(key))
                {
                    key += asa.auj.E();
                }
                sortKeys.Add(key);
                keyToName.Add(key, name);
      
            }
            // List<string>.Sort uses the default culture-aware comparer. The fixed-width padding
            // makes pieces of different lengths line up character by character.
            sortKeys.Sort();
            List<string> sorted = new List<string>();
            foreach (string sortKey in sortKeys)
            {
                sorted.Add(keyToName[sortKey]);
            }
            return sorted;
        }

        public static  List<string> A(List<string> names, string cutMarker, string groupStart, string groupEnd)
        {
            List<string> groupKeys = new List<string>();
            Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();
            foreach (string name in names)
            {
                string groupKey = asa.auj.F();
                // The group key runs from the first groupStart up to, but not including, the first
                // groupEnd after it. For example, groupStart "(" and groupEnd ")" on "L1 (A) x"
                // give "(A". Names without groupStart share the key asa.auj.F().
                if (groupStart != null && groupStart != asa.auj.F() && name.Contains(groupStart))
                {
                    groupKey = name.Substring(name.IndexOf(groupStart));
                    if (groupEnd != null && groupEnd != asa.auj.F() && groupKey.Contains(groupEnd))
                    {
                        groupKey = groupKey.Substring(0, groupKey.IndexOf(groupEnd));
                    }
                }
                if (groups.ContainsKey(groupKey))
                {
                    groups[groupKey].Add(name);
                }
                else
                {
                    groups.Add(groupKey, new List<string>{ name });
                    groupKeys.Add(groupKey);
                }
            }
            // Groups are emitted in sorted key order.
            groupKeys.Sort();
            List<string> sorted = new List<string>();
            foreach (string oneGroupKey in groupKeys)
            {
                // Within each group, keys are built as in A(List<string>), with two differences.
                // The head is cut at cutMarker instead of split on kj, and no tail is appended.
                if (groups.ContainsKey(oneGroupKey))
                {
                    List<string> groupNames = groups[oneGroupKey];
                    List<string> sortKeys = new List<string>();
                    Dictionary<string, string> keyToName = new Dictionary<string, string>();
                    foreach (string groupName in groupNames)
                    {
                        string key = asa.auj.F();
                        if (groupName.Length == 0 || !A(groupName[0]))
                        {
                            key = A(groupName, 5);
                        }
                        else
                        {
                            string head = groupName;
                            if (head.Contains(cutMarker))
                            {
                                head = head.Substring(0, head.IndexOf(cutMarker)).Trim();
                            }
                            List<string> numbers = bdn(head, asa.auj.Cs());
                            foreach (string number in numbers)
                            {
                                string padded = number;
                                while (padded.Length < 4)
                                {
                                    padded = asa.auj.d() + padded;
                                }
                                if (key.Length > 0)
                                {
                                    key += asa.auj.Cs();
                                }
                                key += padded;
                            }
                        }
                        while (keyToName.ContainsKey(key))
                        {
                            key += asa.auj.E();
                        }
                        sortKeys.Add(key);
                        keyToName.Add(key, groupName);
                    }
                    sortKeys.Sort();
                    foreach (string sortKey in sortKeys)
                    {
                        sorted.Add(keyToName[sortKey]);
                    }
                }
            }
            return sorted;
        }

        public static List<string> A(List<string> names, Dictionary<string, ElectricalSystem> circuits, Element panel)
        {
            // Reordering happens only when the file at B(true) + asa.auj.qc() exists and both
            // circuits and panel are usable. Otherwise names is returned untouched.
            if (File.Exists(B(true) + asa.auj.qc()) && circuits != null && panel != null && panel.IsValidObject)
            {
                List<ElectricalSystem> panelCircuits = A(panel);
                // A panel with one circuit or none keeps the incoming order.
                if (panelCircuits != null && panelCircuits.Count > 1)
                {
                    // remaining is the caller's list object itself, so matched names are removed
                    // from it. The method returns a new list holding the reordered names.
                    List<string> remaining = names;
                    names = new List<string>{ };
                    for (int i = 0; i < panelCircuits.Count; i++)
                    {
                        string circuitName = null;
                        // The name is found by scanning every dictionary entry with ElementAt.
                        // Each lookup therefore costs a pass over the dictionary, repeated for
                        // every panel circuit.
                        for (int k = 0; k < circuits.Count; k++)
                        {
                            if (circuits.ElementAt(k).Value.Id.Equals(panelCircuits.ElementAt(i).Id))
                            {
                                circuitName = circuits.ElementAt(k).Key;
                                break;
                            }
                        }
                        if (circuitName != null && remaining.Contains(circuitName))
                        {
                            remaining.Remove(circuitName);
                            names.Add(circuitName);
                        }
                    }
                    // Names with no circuit on this panel keep their relative order and go after
                    // the scheduled ones.
                    if (remaining.Count > 0)
                    {
                        names.AddRange(remaining);
                    }
                }
            }
            return names;
        }

        public static List<ElectricalSystem> A(Element panel)
        {
            // Falls back to D(panel, false, true) when no schedule supplies circuits.
            return A(panel, true);
        }

        public static List<ElectricalSystem> A(Element panel, bool useFallback)
        {
            if (panel == null || !panel.IsValidObject)
            {
                return null;
            }
            FilteredElementCollector filteredElementCollector = new FilteredElementCollector(panel.Document);
            IList<Element> views = filteredElementCollector.OfClass(typeof(View)).ToElements();
            PanelScheduleView panelScheduleView = null;
            // The first panel-schedule view whose GetPanel equals the panel id is used. Other
            // schedules for the same panel are ignored.
            foreach (Element oneElement in views)
            {
                View view = oneElement as View;
                if (view != null && view.ViewType == ViewType.PanelSchedule)
                {
                    PanelScheduleView candidate = view as PanelScheduleView;
                    if (candidate != null && candidate.IsValidObject && panel.Id.Equals(candidate.GetPanel()))
                    {
                        panelScheduleView = candidate;
                        break;
                    }
                }
            }
            // The non-short-circuit & gives the same truth value as && here, because both operands
            // are plain bools.
            if (panelScheduleView == null & useFallback)
            {
                return D(panel, false, true);
            }
            if (panelScheduleView == null)
            {
                return null;
            }
            List<ElectricalSystem> circuits = new List<ElectricalSystem>();
            // Only the body section is read, where the schedule's circuit rows sit.
            TableSectionData sectionData = panelScheduleView.GetTableData().GetSectionData(SectionType.Body);
            List<ElementId> circuitIds = new List<ElementId>();
            try
            {
                // Rows run from FirstRowNumber through LastRowNumber inclusive, and only column 1 is read. The
                // same circuit can appear on more than one row, so circuitIds keeps each circuit
                // once, in the order it is first seen.
                for (int i = sectionData.FirstRowNumber; i <= sectionData.LastRowNumber; i++)
                {
                    if (panelScheduleView.IsRowInCircuitTable(i))
                    {
                        ElectricalSystem electricalSystem = null;
                        try
                        {
                            // A failed cell read is swallowed, and that row simply contributes no
                            // circuit. A failure in the outer loop keeps the circuits collected up
                            // to that row.
                            electricalSystem = panelScheduleView.GetCircuitByCell(i, 1);
                        }
                        catch
                        {
                        }
                        if (electricalSystem != null && electricalSystem.IsValidObject && !circuitIds.Contains(electricalSystem.Id))
                        {
                            circuits.Add(electricalSystem);
                            circuitIds.Add(electricalSystem.Id);
                        }
                    }
                }
            }
            catch
            {
            }
            // The fallback also applies when a schedule exists but yields no circuits.
            if (circuits.Count == 0 & useFallback)
            {
                return D(panel, false, true);
            }
            if (circuits.Count == 0)
            {
                return null;
            }
            return circuits;
        }

        public static bool A(ElectricalSystem circuit, Dictionary<ElementId, List<string>> circuitData, Dictionary<ElementId, bool> cache)
        {
            // Results are memoized per circuit id, including false ones. Without a valid circuit
            // or a cache, the result is computed each time and nothing is stored.
            if (circuit != null && circuit.IsValidObject && cache != null && cache.ContainsKey(circuit.Id))
            {
                return cache[circuit.Id];
            }
            bool result = A(circuit, circuitData);
            if (circuit != null && circuit.IsValidObject && cache != null && !cache.ContainsKey(circuit.Id))
            {
                cache.Add(circuit.Id, result);
            }
            return result;
        }

        public static bool A(ElectricalSystem circuit)
        {
            // Uses no circuit data, so the value list comes from bdn(circuit, null).
            return A(circuit, null);
        }

        public static bool A(ElectricalSystem circuit, Dictionary<ElementId, List<string>> circuitData)
        {
            if (circuit == null || !circuit.IsValidObject)
            {
                return false;
            }
            int flagValue = 0;
            int typeValue = 0;
            // For circuits matching bdn(circuit), the value list must hold more than two entries.
            // Its first entry is taken as typeValue and its second as flagValue.
            if (bdn(circuit))
            {
                List<int> values = bdn(circuit, circuitData);
                if (values != null && values.Count > 2)
                {
                    typeValue = values[0];
                    flagValue = values[1];
                }
            }
            Parameter parameter = circuit.LookupParameter(asa.auj.RU());
            // An integer parameter named by asa.auj.RU() that holds 0 or 1 overrides flagValue,
            // and can turn a 1 from the value list back to 0. For example, values [2, 1, …] with
            // the parameter at 0 return false.
            if (parameter != null && (parameter.HasValue || parameter.AsInteger() == 1) && parameter.StorageType == StorageType.Integer && (parameter.AsInteger() == 0 || parameter.AsInteger() == 1))
            {
                flagValue = parameter.AsInteger();
            }
            else if (flagValue == 0 && typeValue > 1 && parameter == null && circuit.Elements.Size == 1)
            {
                try
                {
                    Element element = Enumerable.ToList<Element>(Enumerable.Cast<Element>(circuit.Elements))[0];
                    if (element != null && element.IsValidObject && element.Category != null && element.Category.Id.Value == (int)BuiltInCategory.OST_ElectricalEquipment)
                    {
                        parameter = element.get_Parameter(BuiltInParameter.RBS_FAMILY_CONTENT_DISTRIBUTION_SYSTEM);
                        if (parameter != null && parameter.HasValue)
                        {
                            DistributionSysType distributionSysType = PIC_V.V.Doc.Document.GetElement(parameter.AsElementId()) as DistributionSysType;
                            if (distributionSysType != null && distributionSysType.Name != null && distributionSysType.Name.Contains(asa.auj.Ru()))
                            {
                                flagValue = 1;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            // A typeValue of exactly 1 returns true whatever the flag. For example, values [1, 0,
            // …] with no parameter give true.
            return flagValue > 0 || typeValue == 1;
        }

        public static bool bdn(ElectricalSystem circuit)
        {
            // True only for a valid circuit whose SystemType is one of three enum values given by
            // number.
            return circuit != null && circuit.IsValidObject && (circuit.SystemType == (ElectricalSystemType)6 || circuit.SystemType == (ElectricalSystemType)30 || circuit.SystemType == (ElectricalSystemType)31);
        }

        public static bool B(ElectricalSystem circuit)
        {
            // True only for a valid circuit whose SystemType is one of seven enum values given by
            // number.
            return circuit != null && circuit.IsValidObject && (circuit.SystemType == (ElectricalSystemType)5 || circuit.SystemType == (ElectricalSystemType)14 || circuit.SystemType == (ElectricalSystemType)13 || circuit.SystemType == (ElectricalSystemType)11 || circuit.SystemType == (ElectricalSystemType)12 || circuit.SystemType == (ElectricalSystemType)10 || circuit.SystemType == (ElectricalSystemType)9);
        }




    }
}
