/*
 * Builds two cached tables and then writes a string value onto Revit elements. bfn combines a
 * stored list of entries with built-in defaults into a map of key → [text, formatted number] and
 * keeps a copy in V.dTipFiaLog. A() loads a seven-entry list into V.lDefFiaLog. A(List<ElementId>,
 * string) writes either the given string or, when that string is null, a per-category choice from
 * V.lDefFiaLog checked against V.dTipFiaLog, under the name from asa.auj.aFf(). On the null path
 * it loads both caches first if either is still null.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using System;
using System.Collections.Generic;
using System.Linq;
using FIA = A.a;

namespace A
{
    internal partial class B
    {
        /// <summary>
        /// When n &gt; 0, the result also holds one extra entry, keyed by asa.auj.F(), listing a
        /// label for every key. For n == 2 each label also carries the key's text and number.
        /// </summary>
        public static Dictionary<string, List<string>> bfn(int n)
        {
            // These are the fallback values. Each key maps to [default text, default number as a
            // string], and entries from the stored list fall back to them field by field.
            Dictionary<string, List<string>> data = new Dictionary<string, List<string>>
            {
                { asa.auj.agO(), new List<string> { asa.auj.agd(), asa.auj.BS() } },
                { asa.auj.ago(), new List<string> { asa.auj.agP(), asa.auj.aR() } },
                { asa.auj.agp(), new List<string> { asa.auj.agQ(), asa.auj.BT() } },
                { asa.auj.agq(), new List<string> { asa.auj.agR(), asa.auj.BT() } },
                { asa.auj.agr(), new List<string> { asa.auj.agS(), asa.auj.Bt() } },
                { asa.auj.ags(), new List<string> { asa.auj.agT(), asa.auj.BU() } },
                { asa.auj.agt(), new List<string> { asa.auj.agU(), asa.auj.BU() } },
                { asa.auj.agu(), new List<string> { asa.auj.agV(), asa.auj.BU() } },
                { asa.auj.agv(), new List<string> { asa.auj.agW(), asa.auj.BU() } },
                { asa.auj.agw(), new List<string> { asa.auj.agX(), asa.auj.BU() } },
                { asa.auj.agx(), new List<string> { asa.auj.agY(), asa.auj.agy() } },
                { asa.auj.agZ(), new List<string> { asa.auj.agz(), asa.auj.Bq() } },
                { asa.auj.aHA(), new List<string> { asa.auj.aHa(), asa.auj.aHB() } },
                { asa.auj.aHb(), new List<string> { asa.auj.aHC(), asa.auj.Br() } },
                { asa.auj.aHc(), new List<string> { asa.auj.aHD(), asa.auj.Bs() } },
                { asa.auj.aHd(), new List<string> { asa.auj.aHE(), asa.auj.ar() } },
                { asa.auj.aHe(), new List<string> { asa.auj.aHF(), asa.auj.BR() } },
                { asa.auj.aHf(), new List<string> { asa.auj.aHG(), asa.auj.DS() } },
                { asa.auj.aHg(), new List<string> { asa.auj.aHH(), asa.auj.aR() } },
                { asa.auj.aHh(), new List<string> { asa.auj.aHI(), asa.auj.Bs() } },
                { asa.auj.aHi(), new List<string> { asa.auj.aHJ(), asa.auj.Bs() } },
                { asa.auj.aHj(), new List<string> { asa.auj.aHK(), asa.auj.Bs() } },
                { asa.auj.aHk(), new List<string> { asa.auj.aHL(), asa.auj.Bs() } }
            };
            List<string> list = FIA.g(asa.auj.Oj());
            if (list == null)
            {
                list = new List<string>();
            }
            // The defaults replace the stored list only when it is empty or no entry has a
            // non-blank first part. A list with even one usable entry is kept as it is, without
            // the defaults.
            if (list.Count == 0 || list.All(s => { List<string> p = FIA.bdn(s, asa.auj.Cn()); return p == null || p.Count == 0 || p[0].Trim().Length == 0; }))
            {
                for (int i = 0; i < data.Count; i++)
                {
                    // Each default is joined with the same separator that the loop below uses to
                    // split entries, so defaults and stored entries go through one parsing path.
                    list.Add(data.ElementAt(i).Key + asa.auj.Cn() + PIC.list_to_str(data.ElementAt(i).Value, asa.auj.Cn()));
                }
            }
            Dictionary<string, List<string>> dictionary = new Dictionary<string, List<string>>();
            List<string> list2 = new List<string>();
            foreach (string item in list)
            {
                List<string> list3 = FIA.bdn(item, asa.auj.Cn());
                // Entries with no parts or a blank first part are skipped. Later parts are
                // optional.
                if (list3 == null || list3.Count == 0 || list3[0].Trim().Length == 0)
                {
                    continue;
                }
                string key = list3[0].Trim();
                string text = asa.auj.F();
                double num = 0.0;
                if (list3.Count > 1 && list3[1].Trim().Length > 0)
                {
                    text = list3[1].Trim();
                }
                if (list3.Count > 2 && list3[2].Trim().Length > 0)
                {
                    num = FIA.J(list3[2].Trim());
                }
                // asa.auj.F() marks a missing text. Only keys that also appear in the default
                // table can fill gaps; unknown keys keep F() and a number of 0.
                if (text == asa.auj.F() && data.ContainsKey(key))
                {
                    text = data[key][0];
                }
                // A stored number of zero or less counts as missing. For a known key it is
                // replaced with the parsed default number.
                if (num <= 0.0 && data.ContainsKey(key))
                {
                    num = FIA.J(data[key][1]);
                }
                string text2 = FIA.A(num, 2, true);
                // If a key appears more than once, the last occurrence wins. Its earlier pair is
                // removed before the new one is added.
                if (dictionary.ContainsKey(key))
                {
                    dictionary.Remove(key);
                }
                dictionary.Add(key, new List<string> { text, text2 });
                string text3 = key;
                if (n == 2)
                {
                    text3 = text3 + asa.auj.Oh() + text + asa.auj.OI() + text2 + asa.auj.bk();
                }
                // The labels are de-duplicated. For n != 2 a label is just the key, so a repeated
                // key yields one label.
                if (!list2.Contains(text3))
                {
                    list2.Add(text3);
                }
            }
            // The cache is copied before the extra label entry is added, so V.dTipFiaLog only ever
            // holds key → [text, number] pairs.
            V.dTipFiaLog = new Dictionary<string, List<string>>(dictionary);
            if (n > 0)
            {
                dictionary.Add(asa.auj.F(), list2);
            }
            return dictionary;
        }

        public static List<string> A()
        {
            List<string> list = FIA.g(asa.auj.Op());
            // Seven entries are required because A(List<ElementId>, string) reads indices 0
            // through 6. A shorter stored list is thrown away entirely and not padded.
            if (list == null || list.Count < 7)
            {
                list = new List<string>
                {
                    asa.auj.ago(),
                    asa.auj.agO(),
                    asa.auj.aHb(),
                    asa.auj.agx(),
                    asa.auj.aHh(),
                    asa.auj.agO(),
                    asa.auj.agO()
                };
            }
            V.lDefFiaLog = new List<string>(list);
            return list;
        }

        /// <summary>
        /// A null o selects per-category values. Any other o is written as it stands to every
        /// element, and on that path neither cache is read.
        /// </summary>
        public static void A(List<ElementId> n, string o)
        {
            Document document = V.Doc.Document;
            string text = o;
            bool flag = text == null;
            if (flag)
            {
                if (V.lDefFiaLog == null)
                {
                    A();
                }
                if (V.dTipFiaLog == null)
                {
                    // bfn(0) is used so that the cache is filled without adding the extra label
                    // entry.
                    bfn(0);
                }
            }
            // This one instance is reused for every element. On the null path its v3_s is
            // overwritten before each write.
            resBuf value = new resBuf
            {
                v_type = 3,
                v3_s = text
            };
            // This is the value written to a related element that is not matched only by the
            // current one.
            resBuf value2 = new resBuf
            {
                v_type = 3,
                v3_s = asa.auj.F()
            };
            // These seven category ids are the same ones mapped below to lDefFiaLog indices 0–6.
            // The list order differs from that index order.
            List<BuiltInCategory> skipChildrenBics = new List<BuiltInCategory>
            {
                (BuiltInCategory)(-2001040L),
                (BuiltInCategory)(-2008083L),
                (BuiltInCategory)(-2008081L),
                (BuiltInCategory)(-2008085L),
                (BuiltInCategory)(-2008077L),
                (BuiltInCategory)(-2008079L),
                (BuiltInCategory)(-2008075L)
            };
            foreach (ElementId item in n)
            {
                Element elem = document.GetElement(item);
                if (elem == null || !elem.IsValidObject)
                {
                    continue;
                }
                if (flag)
                {
                    // The text starts as asa.auj.F() so that an element outside the seven
                    // categories falls through to the fallback below.
                    text = asa.auj.F();
                    if (elem.Category != null && elem.Category.Id.Value == -2001040)
                    {
                        text = V.lDefFiaLog[0];
                    }
                    if (elem.Category != null && elem.Category.Id.Value == -2008083)
                    {
                        text = V.lDefFiaLog[1];
                    }
                    if (elem.Category != null && elem.Category.Id.Value == -2008079)
                    {
                        text = V.lDefFiaLog[2];
                    }
                    if (elem.Category != null && elem.Category.Id.Value == -2008075)
                    {
                        text = V.lDefFiaLog[3];
                    }
                    if (elem.Category != null && elem.Category.Id.Value == -2008081)
                    {
                        text = V.lDefFiaLog[4];
                    }
                    if (elem.Category != null && elem.Category.Id.Value == -2008085)
                    {
                        text = V.lDefFiaLog[5];
                    }
                    if (elem.Category != null && elem.Category.Id.Value == -2008077)
                    {
                        text = V.lDefFiaLog[6];
                    }
                    // The fallback picks the first key in the cache. bfn always leaves at least
                    // one entry there, either a usable stored one or the defaults. Example: if
                    // lDefFiaLog[2] names a key that the stored table lacks, that element gets the
                    // first key instead.
                    if (text == asa.auj.F() || !V.dTipFiaLog.ContainsKey(text))
                    {
                        text = V.dTipFiaLog.ElementAt(0).Key;
                    }
                    value.v3_s = text;
                }
                Element element = FIA.bdn(elem.Id, true);
                if (element != null && FIA.G(element))
                {
                    List<ElementId> list = FIA.A(element.Id, true, false, true);
                    // The related element gets the chosen value only when the id list returned for
                    // it is exactly the current element. Otherwise it gets value2.
                    if (list != null && list.Contains(elem.Id) && list.Count == 1)
                    {
                        FIA.A(element.Id, asa.auj.aFf(), value, true, false, skipChildrenBics, asa.auj.F(), new ForgeTypeId(string.Empty), null);
                    }
                    else
                    {
                        FIA.A(element.Id, asa.auj.aFf(), value2, true, false, skipChildrenBics, asa.auj.F(), new ForgeTypeId(string.Empty), null);
                    }
                }
                // The element itself is always written, whether or not a related element was
                // found.
                FIA.A(elem.Id, asa.auj.aFf(), value, true, false, skipChildrenBics, asa.auj.F(), new ForgeTypeId(string.Empty), null);
            }
        }
    }
}
