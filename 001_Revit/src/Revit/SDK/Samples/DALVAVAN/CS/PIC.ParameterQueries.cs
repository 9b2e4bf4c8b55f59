/*
 * Reads and tags electrical parameters of a Revit family instance, taking the document from
 * PIC_V.V.Doc.Document on every call. fcn_componentes_cjt writes numbered voltage values into the
 * parent's writable electrical Number parameters and commits them, so the model is changed. It
 * then reads those values back from nested subcomponents to label which parent parameter each one
 * carries. Both it and fcn_prefix_cjt cut a suffix shared by all the collected names. The
 * remaining methods list parameter names under filters or read a single built-in parameter value
 * into a resBuf, whose v_type code says which field holds the value.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class PIC
    {
        /// <summary>
        /// Returns labels such as "1.2) Va" for subcomponent parameters that match a parent
        /// parameter. A lone "*" means some subcomponent parameter held a value outside the written
        /// range. Returns null when the element is missing, is not a FamilyInstance, or nothing
        /// qualifies.
        /// </summary>
        public static List<string> fcn_componentes_cjt(ElementId e1)
        {
            Document doc = PIC_V.V.Doc.Document;
            Element e = doc.GetElement(e1);
            if (e == null)
                return null;
            FamilyInstance f = e as FamilyInstance;
            if (f == null)
                return null;
            // psi2 is only assigned later, when the subcomponents are scanned.
            ParameterSetIterator psi1 = null, psi2 = null;
            psi1 = f.Parameters.ForwardIterator();
            int ctd = 0;
            List<string> res = new List<string>();
            // Key is the offset added to 220 V for a parameter; value is that parameter's name.
            Dictionary<int, string> res2 = new Dictionary<int, string>();
            while (psi1.MoveNext())
            {
                Parameter p1 = psi1.Current as Parameter;
                if (p1 == null)
                    continue;
                if (!p1.HasValue)
                    continue;
                InternalDefinition indef1 = p1.Definition as InternalDefinition;
                if (!(indef1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL) ||
                    indef1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING) ||
                    indef1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_FIXTURES) ||
                    indef1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LOADS) ||
                    indef1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LIGHTING)))
                    continue;
                if (!(indef1.ParameterType.Equals(ParameterType.Number)))
                    continue;
                // Read-only parameters are skipped because they cannot be Set.
                if (p1.IsReadOnly)
                    continue;
                try
                {
                    // Each parameter gets its own transaction and a distinct value of 220 + ctd
                    // volts, so the third qualifying parameter receives 222 V in internal units.
                    // Add and ctd++ follow Set, so a parameter whose Set throws is skipped without
                    // leaving a gap in the offsets.
                    using (Transaction t = new Transaction(doc))
                    {
                        t.Start("change voltage");
                        p1.Set(UnitUtils.ConvertToInternalUnits(220.0 + ctd, UnitTypeId.Volts));

                        res2.Add(ctd, indef1.Name);
                        ctd++;
                        t.Commit();
                    }
                }
                catch (Exception) { }
            }
            // Finds the suffix shared by all names. s1 grows one character at a time from the end
            // of the first name and is checked against the same position in every other name.
            // Example: "Va (V)" and "Vb (V)" grow s1 to "a (V)", mismatch on 'a' against 'b', drop
            // that character and leave " (V)".
            if (res2.Count > 1)
            {
                string s1 = "";
                bool b1 = true;
                while (b1)
                {
                    for (int i = 0; i < res2.Count; i++)
                    {
                        if (s1.Length < res2.ElementAt(i).Value.Length)
                        {
                            if (i == 0)
                            {
                                s1 = res2.ElementAt(i).Value.Substring(res2.ElementAt(i).Value.Length - s1.Length - 1, 1) + s1;
                                continue;
                            }
                            // s1's first character lines up with index Length - s1.Length of the
                            // other name, which is the character just compared into the suffix.
                            if (s1.Substring(0, 1) != res2.ElementAt(i).Value.Substring(res2.ElementAt(i).Value.Length - s1.Length, 1))
                            {
                                s1 = s1.Substring(1);
                                b1 = false;
                                break;
                            }
                        }
                        else
                        {
                            // The search stops once a name is no longer than s1, leaving s1 at its
                            // current length.
                            b1 = false;
                            break;
                        }
                    }
                }
                // Replaces each name with the name minus the suffix under the same key, turning
                // "Va (V)" into "Va".
                if (s1.Length > 0)
                {
                    for (int i = 0; i < res2.Count; i++)
                    {
                        int i1 = res2.ElementAt(i).Key;
                        string s2 = res2.ElementAt(i).Value;
                        s2 = s2.Substring(0, s2.Length - s1.Length);
                        res2.Remove(i1);
                        res2.Add(i1, s2);
                    }
                }
            }

            ICollection<ElementId> sub1 = f.GetSubComponentIds();
            // ctd is reused here to number the subcomponents that pass the filters below.
            ctd = 0;
            bool b2 = false;
            foreach (ElementId id1 in sub1)
            {
                Element e3 = doc.GetElement(id1);
                if (e3 == null)
                    continue;
                // With no values written, no subcomponent value can be matched.
                if (res2.Count == 0)
                    continue;
                // Only electrical fixtures, lighting fixtures and lighting devices are inspected.
                if (! (e3.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures || 
                    e3.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures ||
                    e3.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingDevices) )
                    continue;
                psi2 = (e3 as FamilyInstance).Parameters.ForwardIterator();

                while (psi2.MoveNext())
                {
                    Parameter p3 = psi2.Current as Parameter;
                    if (p3 == null)
                        continue;
                    if (!p3.HasValue)
                        continue;
                    InternalDefinition indef3 = p3.Definition as InternalDefinition;
                    if (!(indef3.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL) ||
                        indef3.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING) ||
                        indef3.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_FIXTURES) ||
                        indef3.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LOADS) ||
                        indef3.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LIGHTING)))
                        continue;
                    if (!(indef3.ParameterType.Equals(ParameterType.Number)))
                        continue;
                    // Turns a volts value back into an offset. Convert.ToInt32 rounds to the
                    // nearest integer, so 221.0 V gives 1, which points at the second parameter
                    // written above.
                    int nsub = Convert.ToInt32(UnitUtils.ConvertFromInternalUnits(p3.AsDouble(), UnitTypeId.Volts) - 220.0);
                    if (nsub >= 0 && nsub < res2.Count)
                    {
                        // Format is subcomponent number, then parameter number, both 1-based. The
                        // second subcomponent reading 221 V gives "2.2) Vb".
                        string sres = (ctd + 1).ToString() + "." + (nsub + 1).ToString() + ") " + res2[nsub];
                        // Trailing characters outside ASCII letters and digits are removed, such
                        // as ")" or a space. The length guard keeps at least two characters.
                        while (sres.Length > 2 && !Regex.IsMatch(sres.Substring(sres.Length - 1), "^[a-zA-Z0-9]*$"))
                            sres = sres.Substring(0, sres.Length - 1);
                        res.Add(sres);
                    }
                    else
                    {
                        // A parameter outside the range marks the result with a trailing "*".
                        b2 = true;
                    }
                }
                // The counter advances only for subcomponents that reached the parameter scan.
                ctd++;
            }


            // A single label is discarded; "*" is added after this check, so ["*"] alone can be
            // returned.
            if (res.Count < 2)
                res.Clear();
            if (b2)
                res.Add("*");
            if (res.Count == 0)
                res = null;
            return res;
        }
        /// <summary>
        /// Sorts electrical parameter names into five type groups and strips the suffix shared
        /// within each group. It returns the stripped names of one group, or null if no group
        /// qualifies.
        /// </summary>
        public static List<string> fcn_prefix_cjt(ElementId e1)
        {
            Document doc = PIC_V.V.Doc.Document;
            Element e = doc.GetElement(e1);
            if (e == null)
                return null;
            FamilyInstance f = e as FamilyInstance;
            if (f == null)
                return null;
            ParameterSetIterator psi1 = null;
            // res stays null until a group qualifies.
            List<string> pNumVoltage = new List<string>(), pInt = new List<string>(), pYesNo = new List<string>(),
                pContr = new List<string>(), pStr = new List<string>(), res = null;

            psi1 = f.Parameters.ForwardIterator();
            while (psi1.MoveNext())
            {
                Parameter p1 = psi1.Current as Parameter;
                if (p1 == null)
                    continue;
                if (!p1.HasValue)
                    continue;
                InternalDefinition indef1 = p1.Definition as InternalDefinition;
                if (!(indef1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL) ||
                    indef1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING) ||
                    indef1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_FIXTURES) ||
                    indef1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LOADS) ||
                    indef1.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LIGHTING)))
                    continue;

                // Number, Integer and YesNo are tested first, so only parameters of other types
                // are sorted by the "Fator de Potência" name test. Remaining Text parameters go to
                // pStr, and any other type is dropped.
                if (indef1.ParameterType.Equals(ParameterType.Number))
                    pNumVoltage.Add(indef1.Name);

                else if (indef1.ParameterType.Equals(ParameterType.Integer))
                    pInt.Add(indef1.Name);

                else if (indef1.ParameterType.Equals(ParameterType.YesNo))
                    pYesNo.Add(indef1.Name);

                else if (indef1.Name.Contains("Fator de Potência"))
                    pContr.Add(indef1.Name);

                else if (indef1.ParameterType.Equals(ParameterType.Text))
                    pStr.Add(indef1.Name);
            }

            // Groups are visited in a fixed order, which decides ties in the selection below.
            for (int i = 0; i < 5; i++)
            {
                List<string> p = null;
                if (i == 0)
                    p = pNumVoltage;
                else if (i == 1)
                    p = pInt;
                else if (i == 2)
                    p = pYesNo;
                else if (i == 3)
                    p = pContr;
                else if (i == 4)
                    p = pStr;

                if (p != null)
                {
                    if (p.Count > 1)
                    {
                        // Same suffix search as in fcn_componentes_cjt.
                        string s1 = "";
                        bool b1 = true;
                        while (b1)
                        {
                            for (int j = 0; j < p.Count; j++)
                            {
                                if (s1.Length < p[j].Length)
                                {
                                    if (j == 0)
                                    {
                                        s1 = p[j].Substring(p[j].Length - s1.Length - 1, 1) + s1;
                                        continue;
                                    }
                                    if (s1.Substring(0, 1) != p[j].Substring(p[j].Length - s1.Length, 1))
                                    {
                                        s1 = s1.Substring(1);
                                        b1 = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    b1 = false;
                                    break;
                                }
                            }
                        }
                        if (s1.Length > 0)
                        {
                            List<string> p2 = new List<string>();
                            b1 = true;
                            for (int j = 0; j < p.Count; j++)
                            {
                                // If any name is no longer than the suffix, b1 becomes false and
                                // the group is rejected.
                                if (s1.Length >= p[j].Length)
                                    b1 = false;
                                else
                                    p2.Add(p[j].Substring(0, p[j].Length - s1.Length));
                            }

                            // A group qualifies only if every name kept a non-empty stem and at
                            // least two stems remain.
                            if (b1 && p2.Count > 1)
                            {
                                // The group with more names wins. At equal size, the newer group
                                // replaces the current one only if its shortest stem is shorter
                                // but not empty. Stems ["A","B"] (shortest 1) replace ["Va","Vb"]
                                // (shortest 2).
                                if (res == null || res.Count < p2.Count)
                                    res = p2;
                                else if (res.Count == p2.Count)
                                {
                                    int l1 = res[0].Length, l2 = p2[0].Length;
                                    for (int j = 0; j < p2.Count; j++)
                                    {
                                        l1 = Math.Min(l1, res[j].Length);
                                        l2 = Math.Min(l2, p2[j].Length);
                                    }
                                    if (l2 > 0 && l2 < l1)
                                        res = p2;

                                }
                                
                            }
                        }
                    }
                }
            }

            return res;
        }
        /// <summary>
        /// Lists parameter names prefixed with a storage letter (S, I, D or E), for example
        /// "DTensão", without duplicates. For the readonly and hasvalue flags, a negative value
        /// ignores the test, 0 requires false and a positive value requires true. An empty type
        /// string accepts any of the four storage types. Returns null when nothing matches.
        /// </summary>
        public static List<string> get_lparam(ElementId e1, int readonly_NegIgnora_0f_1t, string type_branco_S_I_D_E, int hasvalue_NegIgnora_0f_1t)
        {
            Document doc = PIC_V.V.Doc.Document;
            Element e = doc.GetElement(e1);
            if (e == null)
                return null;
            FamilyInstance f = e as FamilyInstance;
            List<string> res = new List<string>();
            // The FamilyInstance iterator is tried only if the element's own iterator is null.
            ParameterSetIterator psi1 = e.Parameters.ForwardIterator();
            if (f != null && psi1 == null)
                psi1 = f.Parameters.ForwardIterator();
            if (psi1 != null)
            {
                while (psi1.MoveNext())
                {
                    Parameter p = psi1.Current as Parameter;
                    if (p == null)
                        continue;
                    if (p.Definition.Name == "")
                        continue;
                    if (! (readonly_NegIgnora_0f_1t < 0 || 
                            (readonly_NegIgnora_0f_1t == 0 && !p.IsReadOnly) ||
                            (readonly_NegIgnora_0f_1t > 0 && p.IsReadOnly)))
                        continue;
                    if (!(type_branco_S_I_D_E == "" || 
                            (type_branco_S_I_D_E == "S" && p.StorageType == StorageType.String) || 
                            (type_branco_S_I_D_E == "I" && p.StorageType == StorageType.Integer) || 
                            (type_branco_S_I_D_E == "D" && p.StorageType == StorageType.Double) || 
                            (type_branco_S_I_D_E == "E" && p.StorageType == StorageType.ElementId)))
                        continue;
                    // With hasvalue 0, the "empty" set also includes parameters whose display
                    // string is blank or exactly "0". The !HasValue test comes first, so unset
                    // parameters never reach AsValueString.
                    if (!(hasvalue_NegIgnora_0f_1t < 0 || 
                            (hasvalue_NegIgnora_0f_1t == 0 && (!p.HasValue || p.AsValueString().Trim().Length == 0 || p.AsValueString() == "0")) || 
                            (hasvalue_NegIgnora_0f_1t > 0 && p.HasValue)))
                        continue;

                    string pname = "";
                    if (p.StorageType == StorageType.String)
                        pname = "S";
                    if (p.StorageType == StorageType.Integer)
                        pname = "I";
                    if (p.StorageType == StorageType.Double)
                        pname = "D";
                    if (p.StorageType == StorageType.ElementId)
                        pname = "E";
                    // Parameters with StorageType.None get no letter and are never listed.
                    if (pname == "")
                        continue;
                    pname += p.Definition.Name;
                    if (!res.Contains(pname))
                        res.Add(pname);
                }
            }
            // The ordered parameter list is scanned with the same filters only when the first pass
            // found nothing.
            if (res.Count == 0 && e.GetOrderedParameters() != null)
            {
                foreach (Parameter p in e.GetOrderedParameters())
                {
                    if (p == null)
                        continue;
                    if (p.Definition.Name == "")
                        continue;
                    if (!(readonly_NegIgnora_0f_1t < 0 ||
                            (readonly_NegIgnora_0f_1t == 0 && !p.IsReadOnly) ||
                            (readonly_NegIgnora_0f_1t > 0 && p.IsReadOnly)))
                        continue;
                    if (!(type_branco_S_I_D_E == "" ||
                            (type_branco_S_I_D_E == "S" && p.StorageType == StorageType.String) ||
                            (type_branco_S_I_D_E == "I" && p.StorageType == StorageType.Integer) ||
                            (type_branco_S_I_D_E == "D" && p.StorageType == StorageType.Double) ||
                            (type_branco_S_I_D_E == "E" && p.StorageType == StorageType.ElementId)))
                        continue;
                    if (!(hasvalue_NegIgnora_0f_1t < 0 ||
                            (hasvalue_NegIgnora_0f_1t == 0 && (!p.HasValue || p.AsValueString().Trim().Length == 0 || p.AsValueString() == "0")) ||
                            (hasvalue_NegIgnora_0f_1t > 0 && p.HasValue)))
                        continue;

                    string pname = "";
                    if (p.StorageType == StorageType.String)
                        pname = "S";
                    if (p.StorageType == StorageType.Integer)
                        pname = "I";
                    if (p.StorageType == StorageType.Double)
                        pname = "D";
                    if (p.StorageType == StorageType.ElementId)
                        pname = "E";
                    if (pname == "")
                        continue;
                    pname += p.Definition.Name;
                    if (!res.Contains(pname))
                        res.Add(pname);
                }
            }
            if (res.Count == 0)
                res = null;
            return res;
        }
        /// <summary>
        /// Finds the first parameter whose internal definition is the given built-in parameter.
        /// Returns its value in a resBuf with v_type 3 for string, 1 for integer, 2 for double and
        /// 4 for ElementId. Returns null if the element or parameter is missing, or if the
        /// parameter stores nothing.
        /// </summary>
        public static resBuf get_val_param(ElementId e1, BuiltInParameter buitin)
        {
            Document doc = PIC_V.V.Doc.Document;
            Element e = doc.GetElement(e1);
            if (e == null)
                return null;
            FamilyInstance f = e as FamilyInstance;
            Parameter p2 = null;
            ParameterSetIterator psi1 = e.Parameters.ForwardIterator();
            if (f != null && psi1 == null)
                psi1 = f.Parameters.ForwardIterator();
            if (psi1 != null)
            {
                while (psi1.MoveNext())
                {
                    Parameter p1 = psi1.Current as Parameter;
                    if (p1 == null)
                        continue;
                    InternalDefinition indef1 = p1.Definition as InternalDefinition;
                    // Shared and project parameters are not InternalDefinition and are skipped
                    // here.
                    if (indef1 == null)
                        continue;
                    if (indef1.BuiltInParameter.Equals(buitin))
                    {
                        p2 = p1;
                        break;
                    }
                }
            }
            // The ordered parameter list is the fallback when the iterator gives no match.
            if (p2 == null && e.GetOrderedParameters() != null)
            {
                foreach (Parameter p1 in e.GetOrderedParameters())
                {
                    if (p1 == null)
                        continue;
                    InternalDefinition indef1 = p1.Definition as InternalDefinition;
                    if (indef1 == null)
                        continue;
                    if (indef1.BuiltInParameter.Equals(buitin))
                    {
                        p2 = p1;
                        break;
                    }
                }
            }
            if (p2 != null)
            {
                resBuf rb1 = new resBuf();
                if (p2.StorageType == StorageType.String)
                {
                    rb1.v_type = 3;
                    rb1.v3_s = p2.AsString();
                }
                if (p2.StorageType == StorageType.Integer)
                {
                    rb1.v_type = 1;
                    rb1.v1_i = p2.AsInteger();
                }
                if (p2.StorageType == StorageType.Double)
                {
                    rb1.v_type = 2;
                    // AsDouble gives the value in Revit internal units, with no conversion.
                    rb1.v2_d = p2.AsDouble();
                }
                if (p2.StorageType == StorageType.ElementId)
                {
                    rb1.v_type = 4;
                    rb1.v4_id = p2.AsElementId();
                }
                // A parameter with no storage type yields null, just as a missing one does.
                if (p2.StorageType == StorageType.None)
                {
                    rb1 = null;
                }
                return rb1;
            }
            return null;
        }
        /// <summary>
        /// Numeric convenience form of fcn_dat_elet. It packs new_val as a double resBuf and
        /// delegates to the resBuf overload, passing every other argument through unchanged.
        /// </summary>
        public static double fcn_dat_elet(ElementId e1, bool setar, double new_val, int itip, string stip = "", string spfx = "", int ipfx = -1)
        {
            resBuf rb1 = new resBuf();
            rb1.v_type = 2;
            rb1.v2_d = new_val;
            rb1 = fcn_dat_elet(e1, setar, rb1, itip, stip, spfx, ipfx);
            double res = 0.0;
            // Reads back a double or an integer result. A null result or any other v_type returns
            // 0.0, so that case cannot be told apart from a real zero.
            if (rb1 != null && rb1.v_type == 2)
                res = rb1.v2_d;
            if (rb1 != null && rb1.v_type == 1)
                res = Convert.ToDouble(rb1.v1_i);
            return res;
        }

    }
}
