/*
 * Places electrical fixture instances in the host model at the positions of elements inside linked
 * Revit models, then groups the placed elements into an electrical system fed by one chosen piece
 * of equipment. Work runs strictly in order: precondition checks, equipment choice, circuit naming
 * scheme check, fixture type and settings dialogs, mapping of each record to a level and a
 * sortable key, record selection and label editing, choice of a load mode, and finally the
 * placement loop with its reports. The lists listGes, dbgc and cacGes are rebuilt so that they
 * stay parallel by index. Keys of the form index + CT() + label link the per-record values in
 * cacCs and lgMap back to that index.
 */
#region Using Directives
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
#endregion

namespace A
{

    internal partial class B
    {
        /// <summary>
        /// Runs the whole command in one pass. It returns early, usually after a TaskDialog,
        /// whenever a precondition fails or the user cancels. Its only results are changes to the
        /// document and the dialogs it shows.
        /// </summary>
        public static void L()
        {
            // This is the host document. Every transaction this method opens edits it.
            Document doc = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Document;
            Selection selection = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.Doc.Selection;

            // A false result ends the command before anything is read from the model.
            if (!global::A.a.bdn(23))
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.lu());
                return;
            }

            // Each string in listGes is one source record. Later code splits a record with
            // a.bdn(record, null): field [0] resolves to a link instance, [1] locates the element
            // in that link's document, and [2] holds further fields split by RQ(). Fields [3], [8]
            // and [10] are read only in certain load modes.
            List<string> listGes = D(true);
            if (listGes == null || listGes.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aRD());
                return;
            }

            // Maps a display name to an equipment element. This map is used when the current
            // selection does not yield exactly one panel.
            Dictionary<string, Element> listLV = global::A.a.bdn();
            if (listLV == null || listLV.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aRd());
                return;
            }

            Element sltb = null;
            // With a selection, the selected elements in the Electrical Equipment category are
            // counted. Exactly one is required. For example, two selected panels give soLuong 2,
            // which clears sltb and falls through to the list.
            if (selection.GetElementIds().Count > 0)
            {
                int soLuong = 0;
                foreach (ElementId ids in selection.GetElementIds())
                {
                    Element element = doc.GetElement(ids);
                    if (element != null && element.IsValidObject && element.Category != null && element.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment)
                    {
                        sltb = element;
                        soLuong++;
                    }
                }
                // Because of short-circuit evaluation, the confirmation dialog appears only when
                // soLuong is 1. Answering No also clears sltb.
                if (soLuong != 1 || TaskDialog.Show(asa.auj.Bw(), asa.auj.aRE(), TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.No)
                {
                    sltb = null;
                }
            }

            if (sltb == null)
            {
                // Keys are copied in dictionary order and then passed through a.A. The list that
                // comes back defines the indices used against the value returned at the next step.
                List<string> cacLv = new List<string>();
                for (int i = 0; i < listLV.Count; i++)
                {
                    KeyValuePair<string, Element> v = listLV.ElementAt(i);
                    cacLv.Add(v.Key);
                }
                cacLv = global::A.a.A(cacLv);

                // The returned value is treated as an index into cacLv. Any value outside
                // 0..Count-1 ends the command without a message.
                int viTri = global::A.a.A(asa.auj.aRe(), asa.auj.aRF(), cacLv, 0, 0);
                if (viTri < 0 || viTri >= cacLv.Count)
                {
                    return;
                }
                sltb = listLV[cacLv[viTri]];
            }
            if (sltb == null)
            {
                return;
            }

            DistributionSysType thietBiDienCat = null;
            // The equipment must carry a distribution system parameter stored as an ElementId that
            // resolves to a DistributionSysType. Without one the command stops.
            Parameter thongSo = sltb.get_Parameter(BuiltInParameter.RBS_FAMILY_CONTENT_DISTRIBUTION_SYSTEM);
            if (thongSo != null && thongSo.HasValue && thongSo.StorageType == StorageType.ElementId)
            {
                Element loaiDayDien = doc.GetElement(thongSo.AsElementId());
                if (loaiDayDien is DistributionSysType)
                {
                    thietBiDienCat = loaiDayDien as DistributionSysType;
                }
            }
            if (thietBiDienCat == null)
            {
                TaskDialog.Show(asa.auj.ak(), asa.auj.aRf());
                return;
            }

            // A FilteredElementCollector is narrowed by every OfClass or OfCategory call on it.
            // That is why a fresh collector is created before each new query below.
            FilteredElementCollector collector = null;

            // Collects any failure in the naming-scheme step. A failure does not stop the command
            // by itself; the user is asked at the end of the step whether to stop.
            bool saiSo = false;
            try
            {
                if (sltb is FamilyInstance)
                {
                    FamilyInstance fi = sltb as FamilyInstance;
                    ElectricalEquipment thongSoDien = fi.MEPModel as ElectricalEquipment;
                    if (thongSoDien != null)
                    {
                        Element vhCt = doc.GetElement(thongSoDien.CircuitNamingSchemeId);
                        // The block runs only when the equipment's current circuit naming scheme
                        // is missing or its name differs from OS(). A matching scheme leaves the
                        // equipment untouched.
                        if (vhCt == null || vhCt.Name == null || !vhCt.Name.Equals(asa.auj.OS()))
                        {
                            List<string> CogLi = new List<string>();
                            collector = new FilteredElementCollector(doc);
                            // When no scheme named OS() exists yet, Os() is queued and handed to
                            // a.A. The document is then searched again, and the scheme is assigned
                            // only if it is found on that second search.
                            Element circuitNamingScheme = collector.OfClass(typeof(CircuitNamingScheme)).FirstOrDefault(element => element.Name.Equals(asa.auj.OS()));
                            if (circuitNamingScheme == null || circuitNamingScheme.Name == null || !circuitNamingScheme.Name.Equals(asa.auj.OS()))
                            {
                                CogLi.Add(asa.auj.Os());
                            }
                            if (CogLi.Count > 0)
                            {
                                global::A.a.A(CogLi, false, false, (Transaction)null, false, false);
                            }
                            var vhCtHieu = asa.auj.OS();
                            collector = new FilteredElementCollector(doc);
                            Element circuitNamingScheme1 = collector.OfClass(typeof(CircuitNamingScheme)).FirstOrDefault(element => element.Name.Equals(vhCtHieu));
                            if (circuitNamingScheme1 != null && circuitNamingScheme1.Name != null && circuitNamingScheme1.Name.Equals(vhCtHieu))
                            {
                                // The assignment runs in its own transaction. If the setter
                                // throws, saiSo is set but the transaction is still committed, so
                                // no transaction is left open.
                                var giaoDich = new Transaction(doc);
                                giaoDich.Start(asa.auj.iP());
                                try
                                {
                                    thongSoDien.CircuitNamingSchemeId = circuitNamingScheme1.Id;
                                }
                                catch
                                {
                                    saiSo = true;
                                }
                                giaoDich.Commit();
                            }
                            else
                            {
                                saiSo = true;
                            }
                        }
                    }
                }
            }
            catch
            {
                saiSo = true;
            }
            if (saiSo == true)
            {
                // Yes ends the command. No continues with whatever scheme the equipment now has.
                if (TaskDialog.Show(asa.auj.ak(), asa.auj.aRG(), TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes)
                {
                    return;
                }
            }

            Dictionary<string, FamilySymbol> cacBoPhanLC = new Dictionary<string, FamilySymbol>();
            List<string> cacLCList = new List<string>();

            collector = new FilteredElementCollector(doc);
            // All family types in the Electrical Fixtures category are candidates for the type to
            // place.
            ICollection<Element> cacLoc = collector.OfClass(typeof(FamilySymbol)).OfCategory(BuiltInCategory.OST_ElectricalFixtures).ToElements();

            bool BaoVeMoi = false;
            // When a file exists at a.C() + aRg() and no fixture family named aRH() is present
            // (names compared upper-cased), a.A is called with that name. The type list is then
            // rebuilt so it reflects the document after that call.
            if (File.Exists(global::A.a.C() + asa.auj.aRg()))
            {
                foreach (Element loc in cacLoc)
                {
                    if ((loc as FamilySymbol).FamilyName.ToUpper().Equals(asa.auj.aRH().ToUpper()))
                    {
                        BaoVeMoi = true;
                        break;
                    }
                }
                if (BaoVeMoi == false)
                {
                    global::A.a.A(asa.auj.aRH(), false, false, (Transaction)null);
                    cacLoc = collector.OfClass(typeof(FamilySymbol)).OfCategory(BuiltInCategory.OST_ElectricalFixtures).ToElements();
                }
            }

            foreach (FamilySymbol loai in cacLoc)
            {
                // A type is dropped when its upper-cased family or type name contains, or for
                // aRi() starts with, any of the listed strings. The strings are compared exactly
                // as returned, so only their upper-case forms can match.
                if (!loai.FamilyName.ToUpper().Contains(asa.auj.aqd()) && !loai.Name.ToUpper().Contains(asa.auj.aqd()) && !loai.Name.ToUpper().Contains(asa.auj.aRh()) && !loai.Name.ToUpper().Contains(asa.auj.aRI()) && !loai.FamilyName.ToUpper().StartsWith(asa.auj.aRi()) && !loai.FamilyName.ToUpper().Contains(asa.auj.acB()) && !loai.FamilyName.ToUpper().Contains(asa.auj.aqE()) && !loai.FamilyName.ToUpper().Contains(asa.auj.aqe()) && !loai.FamilyName.ToUpper().Contains(asa.auj.aqF()) && !loai.FamilyName.ToUpper().Contains(asa.auj.aqf()))
                {
                    // The display key is the family name, a separator and the type name. If two
                    // types give the same key, E() is appended until the key is unique. For
                    // example, a second "F"+pW()+"T" becomes "F"+pW()+"T"+E(). This keeps the
                    // dictionary Add from throwing.
                    var cod = loai.FamilyName + asa.auj.pW() + loai.Name;
                    while (cacBoPhanLC.ContainsKey(cod))
                    {
                        cod += asa.auj.E();
                    }
                    cacLCList.Add(cod);
                    cacBoPhanLC.Add(cod, loai);
                }
            }

            // After sorting, every index into cacLCList refers to alphabetical order, including
            // the one saved in settings.
            cacLCList.Sort();
            if (cacLCList.Count == 0)
            {
                TaskDialog.Show(asa.auj.ak(), asa.auj.aRJ());
                return;
            }

            // The column width starts at 15 and grows to the widest key as measured by a.e. It is
            // used below as kch + 5.
            int kch = 15;
            for (int i = 0; i < cacLCList.Count; i++)
            {
                kch = Math.Max(kch, global::A.a.e(cacLCList[i]));
            }

            // Stored settings are read under the key aRj(), with a default list of four entries.
            // Entry [0] is a fixture key, [1] and [2] are compared with ab() as flags, and [3] is
            // a number that a.c converts into an angle.
            var hienThiBangDuLieu0 = asa.auj.aRj();
            var hienThiBangDuLieu1 = new List<string> {asa.auj.F(), asa.auj.ab(), asa.auj.d(), asa.auj.d()};
            List<string> ataAcrx22 = global::A.a.B(hienThiBangDuLieu0, hienThiBangDuLieu1);

            // The stored fixture key is replaced by its index in the current sorted list. If it is
            // blank or no longer offered, it is reset to d().
            if (!ataAcrx22[0].Trim().Equals(asa.auj.F()) && cacLCList.Contains(ataAcrx22[0]))
            {
                ataAcrx22[0] = cacLCList.IndexOf(ataAcrx22[0]).ToString();
            }
            else
            {
                ataAcrx22[0] = asa.auj.d();
            }
            List<Boolean> thietLapss1a2 = new List<bool> {true, true, true, true};
            // When flag [1] equals ab(), the four-entry flag list passed to the dialog becomes
            // true, true, false, false instead of all true.
            if (ataAcrx22[1] == asa.auj.ab())
            {
                thietLapss1a2 = new List<bool> {true, true, false, false};
            }

            // The dialog must return at least four entries, or the command ends. Entry [0] comes
            // back as index text and is turned back into a fixture key before the whole list is
            // stored under aRj(), so the next run starts from these values.
            ataAcrx22 = global::A.a.A(asa.auj.aRK(), new List<string> {asa.auj.aof(), asa.auj.aRk(), asa.auj.aRL(), asa.auj.aRl()}, ataAcrx22, new List<int> {kch + 5, global::A.a.e(asa.auj.aRM()) + 5, global::A.a.e(asa.auj.aRm()) + 5, 5}, new List<string> {asa.auj.F(), asa.auj.aRN(), asa.auj.F(), asa.auj.DW()}, new List<List<string>> {cacLCList, null, null, null}, null, new List<int> {1, 2, 2, 2}, thietLapss1a2);
            if (ataAcrx22 == null || ataAcrx22.Count < 4)
            {
                return;
            }

            ataAcrx22[0] = cacLCList[global::A.a.j(ataAcrx22[0])];
            FamilySymbol thietBiLoc = cacBoPhanLC[ataAcrx22[0]];
            global::A.a.b(asa.auj.aRj(), ataAcrx22);

            // Levels are read in ascending elevation. cacTangSo and TangThap receive the same keys
            // in the same order, so ElementAt(i) on either one gives the same level. Both level
            // searches below depend on this. Duplicate level names get E() suffixes.
            Dictionary<string, double> cacTangSo = new Dictionary<string, double>();
            Dictionary<string, Level> TangThap = new Dictionary<string, Level>();
			// Maps a record string to the level chosen for it in the first pass. The placement
			// loop reads it back.
			Dictionary<string, Level> TangCao = new Dictionary<string, Level>();
            foreach (Level tang in new FilteredElementCollector(doc).OfClass(typeof(Level)).Cast<Level>().OrderBy(hoa => hoa.Elevation))
            {
                var kh = tang.Name;
                while (cacTangSo.ContainsKey(kh))
                {
                    kh += asa.auj.E();
                }
                cacTangSo.Add(kh, tang.Elevation);
                TangThap.Add(kh, tang);
            }

	        List<string> cacGes = new List<string>();
            var cacGesMap = new Dictionary<string, string>();
            List<string> cacGes1 = new List<string>();
            // First pass: resolve each record to a host-space point, a level and a sort key.
            // Records whose link instance, linked element or point cannot be resolved are skipped
            // and never reach the selection list.
            foreach (string ges in listGes)
            {
                List<string> dpv = global::A.a.bdn(ges, null);
                RevitLinkInstance link = global::A.a.k(dpv[0]) as RevitLinkInstance;
                if (link == null) continue;
                Element banVe = global::A.a.A(dpv[1], link.GetLinkDocument());
                // The point from a.J is in the link's coordinates. The link instance transform
                // maps it into host coordinates.
                Transform chuyenDoi = link.GetTransform();
                if (banVe == null || !banVe.IsValidObject) continue;
                XYZ viTri = global::A.a.J(banVe);
				if (viTri == null) continue;
                viTri = chuyenDoi.OfPoint(viTri);

                // Level pick: levels are searched from the highest down and the first one with
                // pt >= elevation is taken. If the point is under every level, the lowest is the
                // result.
                KeyValuePair<string, Level> v = TangThap.ElementAt(0);
                Level tang = v.Value;
                for (int i = cacTangSo.Count - 1; i >= 0; i--)
                {
                    // This test adds a.C(5.00) to Z before comparing with each level elevation.
                    // The fallback test in the placement loop uses raw Z.
                    double pt = viTri.Z + global::A.a.C(5.00);
		            KeyValuePair<string, double> vs = cacTangSo.ElementAt(i);
                if (pt >= vs.Value)
                {
                    v = TangThap.ElementAt(i);
                    tang = v.Value;
                    break;
                }
                }
                // Each record string must be distinct at this point, because Dictionary.Add throws
                // on a repeated key.
                TangCao.Add(ges, tang);
                List<string> pcList = global::A.a.bdn(dpv[2], asa.auj.RQ());

                // Each coordinate is converted by a.b, made absolute and formatted by a.A(...,0),
                // then left-padded with d() to 8 characters. A negative value gets E() in front,
                // dropping one leading '0' if there is one so the width stays 8. For example, a
                // 5-character value gains 3 padding characters.
                bool nghichx = viTri.X < 0;
                bool nghichy = viTri.Y < 0;
                bool nghichz = viTri.Z < 0;
                var xdau = global::A.a.A(Math.Abs(global::A.a.b(viTri.X)), 0);
                var ydau = global::A.a.A(Math.Abs(global::A.a.b(viTri.Y)), 0);
                var zdau = global::A.a.A(Math.Abs(global::A.a.b(viTri.Z)), 0);
                while (xdau.Length < 8) xdau = asa.auj.d() + xdau;
                while (ydau.Length < 8) ydau = asa.auj.d() + ydau;
                while (zdau.Length < 8) zdau = asa.auj.d() + zdau;
                if (nghichx) xdau = asa.auj.E() + (xdau[0] == '0' ? xdau.Substring(1) : xdau);
                if (nghichy) ydau = asa.auj.E() + (ydau[0] == '0' ? ydau.Substring(1) : ydau);
                if (nghichz) zdau = asa.auj.E() + (zdau[0] == '0' ? zdau.Substring(1) : zdau);
                // The key is Z, X and Y joined by E(), then RQ(), then pcList[5], aDp() and the
                // level name. Sorting these strings orders records by elevation text first, then
                // X, then Y. Splitting on RQ() later gives back the coordinates as [0] and the
                // label as [1].
                var vhKhoa = zdau + asa.auj.E() + xdau + asa.auj.E() + ydau + asa.auj.RQ() + pcList[5] + asa.auj.aDp() + tang.Name + asa.auj.Ce();
                while (cacGesMap.ContainsKey(vhKhoa)) vhKhoa += asa.auj.E();
                cacGesMap.Add(vhKhoa, ges);
                cacGes1.Add(vhKhoa);
            }
            // cacGes1 is sorted, and cacGesMap still leads from each key back to its original
            // record. The user's choices are indices into this sorted order.
            cacGes1.Sort();
            List<string> dbgc = new List<string>();
            for (int i = 0; i < cacGes1.Count; i++)
            {
                var kcIndex = cacGes1[i];
                // Builds one display row per key. The coordinate part has aAY() and aRO() replaced
                // by aRn() and is split by E(). Fields [1], [2] and [0] (X, Y, Z) are each divided
                // by 1000 and formatted with 2 by a.A. The label follows VP().
                List<string> vhPc = global::A.a.bdn(kcIndex, asa.auj.RQ());
                kcIndex = vhPc[0];
                while (kcIndex.Contains(asa.auj.aAY())) kcIndex = kcIndex.Replace(asa.auj.aAY(), asa.auj.aRn());
                while (kcIndex.Contains(asa.auj.aRO())) kcIndex = kcIndex.Replace(asa.auj.aRO(), asa.auj.aRn());
                List<string> cotbl = global::A.a.bdn(kcIndex, asa.auj.E());
                kcIndex = global::A.a.A(global::A.a.J(cotbl[1]) / 1000.00, 2) + asa.auj.aRo() + global::A.a.A(global::A.a.J(cotbl[2]) / 1000.00, 2) + asa.auj.aRP() + global::A.a.A(global::A.a.J(cotbl[0]) / 1000.00, 2);
                dbgc.Add(asa.auj.aRp() + kcIndex + asa.auj.VP() + vhPc[1]);
            }
            // An empty list means no record could be resolved in the first pass.
            if (dbgc.Count == 0)
            {
                TaskDialog.Show(asa.auj.Bw(), asa.auj.aRD());
                return;
            }
            while (dbgc[0].Length < 40) dbgc[0] += asa.auj.E();
            while (global::A.a.e(dbgc[0]) < 40) dbgc[0] += asa.auj.E();
            // A null result cancels without a message, and an empty result shows a notice.
            // Otherwise each entry is parsed by a.j as an index into the sorted lists dbgc and
            // cacGes1.
            List<string> kq = global::A.a.A(asa.auj.aRQ(), asa.auj.aRq(), dbgc, true, true, true);
            if (kq == null)
            {
                return;
            }
            if (kq.Count == 0)
            {
                TaskDialog.Show(asa.auj.ja(), asa.auj.aRR());
                return;
            }

            // listGes is rebuilt to hold only the chosen records, in the returned order. dbgc is
            // rebuilt to match, so from here on index i means the same record in both lists and
            // later in cacGes.
            listGes.Clear();
            {
                List<string> dbgc1 = new List<string>(dbgc);
                dbgc = new List<string>();
                foreach (string matr3s in kq)
                {
                    listGes.Add(cacGesMap[cacGes1[global::A.a.j(matr3s)]]);
                    dbgc.Add(dbgc1[global::A.a.j(matr3s)]);
                }
                {
                    // Editing loop. tt starts at -2 and each call receives the previous result.
                    // The loop ends when the returned index is out of range. The row's text after
                    // Cc() is offered for editing, and rows that receive non-blank text are
                    // recorded in errList.
                    int tt = -2;
                    var errList = new List<int>();
                    while (true)
                    {
                        tt = global::A.a.A(asa.auj.aRr(), dbgc, tt, 0, true, asa.auj.aRS(), asa.auj.aRs());
                        if (tt < 0 || tt >= dbgc.Count) break;
                        var ataAcrx44 = dbgc[tt].Substring(dbgc[tt].IndexOf(asa.auj.Cc()) + 1).Trim();
                        if (ataAcrx44.Contains(asa.auj.WY()) && ataAcrx44.EndsWith(asa.auj.Ce()))
                        {
                            // For a one-character WY(), taking IndexOf on the reversed text and
                            // reversing back drops everything from the last WY() to the end. For
                            // example, "A"+WY()+"B"+WY()+"C"+Ce() becomes "A"+WY()+"B".
                            ataAcrx44 = new string(ataAcrx44.Reverse().ToArray());
                            ataAcrx44 = ataAcrx44.Substring(ataAcrx44.IndexOf(asa.auj.WY()) + 1).Trim();
                            ataAcrx44 = new string(ataAcrx44.Reverse().ToArray());
                        }
                        // A null result or text equal to F() after trimming leaves the row
                        // unchanged and unmarked.
                        ataAcrx44 = global::A.a.A(asa.auj.aOv(), dbgc[tt], asa.auj.aRT(), ataAcrx44, 20);
                        if (ataAcrx44 != null)
                        {
                            if (!ataAcrx44.Trim().Equals(asa.auj.F()))
                            {
                                dbgc[tt] = dbgc[tt].Substring(0, dbgc[tt].IndexOf(asa.auj.Cc())) + asa.auj.VP() + ataAcrx44.Trim();
                                if (!errList.Contains(tt)) errList.Add(tt);
                            }
                        }
                    }
                    // Rows the user did not edit get the same trailing trim, so every row ends as
                    // its prefix, VP() and a bare label. Edited rows keep exactly what was typed.
                    for (int i = 0; i < dbgc.Count; i++)
                    {
                        tt = i;
                        if (!errList.Contains(tt))
                        {
                            var matr5s = dbgc[tt].Substring(dbgc[tt].IndexOf(asa.auj.Cc()) + 1).Trim();
                            if (matr5s.Contains(asa.auj.WY()) && matr5s.EndsWith(asa.auj.Ce()))
                            {
                                matr5s = new string(matr5s.Reverse().ToArray());
                                matr5s = matr5s.Substring(matr5s.IndexOf(asa.auj.WY()) + 1).Trim();
                                matr5s = new string(matr5s.Reverse().ToArray());
                            }
                            dbgc[tt] = dbgc[tt].Substring(0, dbgc[tt].IndexOf(asa.auj.Cc())) + asa.auj.VP() + matr5s.Trim();
                        }
                    }
                    // cacGes gets each row's text after the first Cc(), in listGes order. This
                    // text is the record label cd used in keys, reports and the system parameter.
                    foreach (string matr6s in dbgc)
                    {
                        cacGes.Add(matr6s.Substring(matr6s.IndexOf(asa.auj.Cc()) + 1).Trim());
                    }
                }
            }

            // Selects load mode lx. Mode 1 reads record field [8], 2 reads field [3], 3 takes
            // user-entered values, and 4 splits loads per load classification from field [10]. Any
            // result outside 1..4 ends the command.
            int luaChon = global::A.a.A(asa.auj.aRt(), null, asa.auj.aRU(), asa.auj.aRu(), asa.auj.aRV(), asa.auj.aRv(), asa.auj.aRW());
            if (luaChon < 1 || luaChon > 4)
            {
                return;
            }
            var lx = luaChon;

            // All load classification elements in the host. Mode 4 looks them up by name, and the
            // default classification danhSo is chosen from them.
            var chonGes = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_ElectricalLoadClassifications).ToElements().ToList();
            // The keys are i + CT() + label. The index prefix keeps them unique when labels
            // repeat. For example, records 0 and 3 both labelled X give "0"+CT()+"X" and
            // "3"+CT()+"X".
            Dictionary<string, double> cacCs = new Dictionary<string, double>();
            var lgMap = new Dictionary<string, List<List<string>>>();
            Dictionary<string, Element> Ges = new Dictionary<string, Element>();

            if (lx == 3)
            {
                // Mode 3 sub-choice: 1 applies one value to all records, and 2 edits a value per
                // record. Any other result ends the command.
                luaChon = global::A.a.A(asa.auj.aRt(), null, null, asa.auj.aRw(), asa.auj.aRX(), null, null);
                if (luaChon < 1 || luaChon > 2)
                {
                    return;
                }

                List<string> ges1 = new List<string>();
                for (int i = 0; i < listGes.Count; i++)
                {
                    cacCs.Add(i + asa.auj.CT() + cacGes[i], 0);
                    ges1.Add(cacGes[i]);
                }

                if (luaChon == 1)
                {
                    string ges2 = global::A.a.A(asa.auj.aRx(), null, asa.auj.aRY(), asa.auj.F(), 6);
                    if (ges2 == null)
                    {
                        return;
                    }
                    // The single value is parsed by a.J. A cancelled dialog or a value of 0 or
                    // less ends the command before anything is placed.
                    double kbcheese = global::A.a.J(ges2);
                    if (kbcheese <= 0)
                    {
                        return;
                    }
                    for (int i = 0; i < listGes.Count; i++)
                    {
                        cacCs[i + asa.auj.CT() + cacGes[i]] = kbcheese;
                    }
                }
                else
                {
                    // Per-record loop over ges1. A row shows its label, optionally followed by
                    // m(), the current value and ara(). A picked row is edited, and only positive
                    // values are written back; other values leave the row unchanged.
                    var viTri = -2;
                    while (true)
                    {
                        // Pads the first row to 50 characters. After the first pass this does
                        // nothing.
                        while (ges1[0].Length < 50)
                        {
                        ges1[0] += asa.auj.E();
                    }
                        viTri = global::A.a.A(asa.auj.aRy(), ges1, viTri, 0, true, asa.auj.aRZ(), asa.auj.aRs());
                        if (viTri < 0 || viTri >= ges1.Count)
                        {
                            break;
                        }
                        var ges3 = ges1[viTri].Trim();
                        if (ges3.Contains(asa.auj.m()))
                        {
                            ges3 = ges3.Substring(0, ges3.IndexOf(asa.auj.m())).Trim();
                        }

                    var km = asa.auj.F();
                        if (ges1[viTri].Contains(asa.auj.m()))
                        {
                            km = global::A.a.A(global::A.a.J(ges1[viTri].Substring(ges1[viTri].IndexOf(asa.auj.m()) + 1).Trim()), 2, true);
                        }
                        km = global::A.a.A(asa.auj.aRz(), asa.auj.abc() + ges3, asa.auj.arA(), km, 6);
                        if (km != null)
                        {
                            var cs = global::A.a.J(km);
                            if (cs <= 0)
                            {
                                continue;
                            }
                            if (ges1[viTri].Contains(asa.auj.m()))
                            {
                                ges1[viTri] = ges1[viTri].Substring(0, ges1[viTri].IndexOf(asa.auj.m())) + asa.auj.m() + global::A.a.A(cs, 2, true) + asa.auj.ara();
                            }
                            else
                            {
                                ges1[viTri] = ges1[viTri].Trim() + asa.auj.m() + global::A.a.A(cs, 2, true) + asa.auj.ara();
                            }
                        }
                    }
                    // Reads back each row's value as the text after the first m(). Rows never
                    // edited have no m(), so a.J receives F().
                    for (int i = 0; i < ges1.Count; i++)
                    {
                        var cs = asa.auj.F();
                        if (ges1[i].Contains(asa.auj.m()))
                        {
                            cs = ges1[i].Substring(ges1[i].IndexOf(asa.auj.m()) + 1).Trim();
                        }
                        cacCs[i + asa.auj.CT() + cacGes[i]] = global::A.a.J(cs);
                    }
                }
            } else if (lx == 4)
            {
                // Mode 4: build a name-to-element map of load classifications, where the first
                // element with a given name wins. Each record's field [10] is split by RQ(), and
                // each entry by CT(). An entry needs at least 3 parts: [0] is a classification
                // name and [1] a load value.
                List<string> listGes2 = new List<string>();

                if (chonGes != null)
                {
                    foreach (Element element in chonGes)
                    {
                        if (element.IsValidObject && element.Name != null && element.Name.Trim() != asa.auj.F())
                        {
                            if (!Ges.ContainsKey(element.Name))
                            {
                                Ges.Add(element.Name, element);
                            }
                        }
                    }
                }

                for (int i = 0; i < listGes.Count; i++)
                {
                    try
                    {
                        var cd = cacGes[i];
                        var dpv = global::A.a.bdn(listGes[i], null);
                        if (dpv == null || dpv.Count < 11)
                        {
                            continue;
                        }
                        dpv = global::A.a.bdn(dpv[10], asa.auj.RQ());
                        List<List<string>> ges2 = new List<List<string>>();
                        foreach (string ges in dpv)
                        {
                            var ges3 = global::A.a.bdn(ges, asa.auj.CT());
                            // Entries with unknown classification names are collected in listGes2.
                            // Known ones are kept per record. A record with no known entry, or one
                            // that throws while parsing, is simply not added to lgMap.
                            if (ges3 != null && ges3.Count >= 3)
                            {
                                if (!Ges.ContainsKey(ges3[0]))
                                {
                                    if (!listGes2.Contains(ges3[0]))
                                    {
                                        listGes2.Add(ges3[0]);
                                    }
                                }
                                else
                                {
                                    ges2.Add(ges3);
                                }
                            }
                        }
                        if (ges2.Count == 0)
                        {
                            continue;
                        }
                        lgMap.Add(i + asa.auj.CT() + cd, ges2);
                    }
                    catch
                    {
                    }
                }

                // Any unknown classification name stops the whole command before placement,
                // listing the names joined by CF(). The message prefix is chosen by whether there
                // are one or several names.
                if (listGes2.Count > 0)
                {
                    TaskDialog.Show(asa.auj.ak(), (listGes2.Count > 1 ? asa.auj.arb() : asa.auj.arB()) + asa.auj.arC() + global::A.a.bdn(listGes2, asa.auj.CF()));
                    return;
                }
            }

            // danhSo becomes the first classification whose name equals one of five fixed names.
            // It can stay null, and then the main fixture's load classification parameter is not
            // set at j == 0.
            Element danhSo = null;
            if (chonGes != null)
            {
                foreach (Element element in chonGes)
                {
                    if (element.IsValidObject && element.Name != null && element.Name.Trim() != asa.auj.F())
                    {
                    if ((element.Name.Equals(asa.auj.aLx()) || element.Name.Equals(asa.auj.aLY()) || element.Name.Equals(asa.auj.arc()) || element.Name.Equals(asa.auj.arD()) || element.Name.Equals(asa.auj.ard())))
                    {
                        danhSo = element;
                        break;
                    }
                    }
                }
            }

            // ds collects report lines, ats2323 collects the host points of fixtures that are
            // kept, and matr10s is passed to both placement and system creation.
            List<string> ds = new List<string>();
            List<XYZ> ats2323 = new List<XYZ>();
            List<string> matr10s = new List<string>();
            for (int i = 0; i < listGes.Count; i++)
            {
                var dcs = listGes[i];
                var cd = cacGes[i];
                double cs2 = 0;
                // In mode 3 the value is taken from cacCs. The mode checks after placement replace
                // it for modes 1, 2 and 4.
                if (cacCs.ContainsKey(i + asa.auj.CT() + cd))
                {
                    cs2 = cacCs[i + asa.auj.CT() + cd];
                }
                List<string> ban = global::A.a.bdn(dcs, null);
                RevitLinkInstance link = global::A.a.k(ban[0]) as RevitLinkInstance;
                if (link == null) continue;
                Element banVe = global::A.a.A(ban[1], link.GetLinkDocument());
                Transform chuyenDoi = link.GetTransform();
                double goc = 0;
                // The link's plan rotation comes from its X basis vector. A link turned 90° has
                // BasisX (0,1,0), which gives Atan2(1,0) = π/2.
                double gocly = Math.Atan2(chuyenDoi.BasisX.Y, chuyenDoi.BasisX.X);

                if (banVe == null || !banVe.IsValidObject) continue;
                XYZ viTri = global::A.a.J(banVe);
                if (viTri == null) continue;
                viTri = chuyenDoi.OfPoint(viTri);

                // Field [2] of the record is split by RQ(): [0] is the pole count, [1] the phase
                // count, and [3] the voltage. Field [4] is used instead when there is more than
                // one pole, so a 3-pole record takes its voltage from [4].
                var dpv = global::A.a.bdn(ban[2], asa.auj.RQ());
                int cuc = global::A.a.j(dpv[0]);
                int pha = global::A.a.j(dpv[1]);
                double dien = global::A.a.J(dpv[3]);
                if (cuc > 1)
                {
                    dien = global::A.a.J(dpv[4]);
                }

                // The angle is the element's rotation inside the link plus the link's rotation. It
                // is kept only when setting [1] equals ab(). When [2] equals ab(), the fixed angle
                // from [3] converted by a.c replaces it.
                LocationPoint lpv = banVe.Location as LocationPoint;
                if (lpv != null)
                {
                    goc = (lpv.Rotation) + gocly;
                }
                if (ataAcrx22[1] != asa.auj.ab())
                {
                    goc = 0;
                }
                if (ataAcrx22[2] == asa.auj.ab())
                {
                    goc = global::A.a.c(global::A.a.J(ataAcrx22[3]));
                }

                Level banVeTang = null;
                if (TangCao.ContainsKey(dcs))
                {
                    banVeTang = TangCao[dcs];
                }
                
                // Fallback level for records without a stored level, using the same
                // highest-first test on raw Z with no offset.
                if (banVeTang == null)
                {
                    KeyValuePair<string, Level> vs = TangThap.ElementAt(0);
                    banVeTang = vs.Value;
                    for (int i2 = cacTangSo.Count - 1; i2 >= 0; i2--)
                    {
                        double ptt = viTri.Z;
		                KeyValuePair<string, double> vs22 = cacTangSo.ElementAt(i2);
                        if (ptt >= vs22.Value)
                        {
                            vs = TangThap.ElementAt(i2);
                            banVeTang = vs.Value;
                            break;
                        }
                    }
                }

                // A null result shows a message and skips the record, so no system and no marker
                // point are produced for it.
                Element banve1 = global::A.a.A(thietBiLoc.FamilyName, thietBiLoc.Name, viTri, goc, banVeTang, (View)null, matr10s, false, false, false, (Transaction)null);
                if (banve1 == null)
                {
                    TaskDialog.Show(asa.auj.ak(), asa.auj.arE());
                    continue;
                }

                // Element ids handed to system creation. Outside mode 4 this holds only the placed
                // fixture.
                var cacIdsSltb = new List<ElementId> {banve1.Id};

                if (lx == 1)
                {
                    cs2 = global::A.a.J(ban[8]);
                }
                else if (lx == 2)
                {
                    cs2 = global::A.a.J(ban[3]);
                }
                else if (lx == 4)
                {
                    cs2 = 0;
                }

                // danhSos and dss are parallel. Entry 0 is the placed fixture with the default
                // classification and cs2. Mode 4 appends one entry per known classification of the
                // record.
                var danhSos = new List<List<Element>> {new List<Element> {banve1, danhSo}};
                var dss = new List<double> {cs2};
                // This transaction is committed at the mode-4 delete path, inside the j loop where
                // it is then set to null, or at the null check after the loop. The null check
                // prevents a second Commit.
                Transaction giaoDichBamSo = new Transaction(doc);
                giaoDichBamSo.Start(asa.auj.are());
                // Mode 4 clears cacIdsSltb so the main fixture itself is not put in the system.
                // Its sub-elements come from a.b(banve1, true), filtered to the Electrical
                // Fixtures category. If none remain, the fixture itself stands in for them.
                if (lx == 4)
                {
                    cs2 = 0;
                    cacIdsSltb.Clear();
                    if (lgMap.ContainsKey(i + asa.auj.CT() + cd))
                    {
                        List<List<string>> cacGesMapList = lgMap[i + asa.auj.CT() + cd];
                        List<Element> cacSltbDoc = global::A.a.b(banve1, true);
                        if (cacSltbDoc != null)
                        {
                            for (int k = cacSltbDoc.Count - 1; k >= 0; k--)
                            {
                                if (!cacSltbDoc[k].IsValidObject || cacSltbDoc[k].Category == null || cacSltbDoc[k].Category.Id.Value != (long)BuiltInCategory.OST_ElectricalFixtures)
                                {
                                    cacSltbDoc.RemoveAt(k);
                                }
                            }
                        }
                        if (cacSltbDoc == null || cacSltbDoc.Count == 0)
                        {
                            cacSltbDoc = new List<Element> { banve1 };
                        }

                        // Entries are added only when there are at least as many sub-elements as
                        // classifications. Otherwise a report line records both counts and the
                        // names, and nothing is added.
                        if (cacSltbDoc.Count >= cacGesMapList.Count)
                        {
                            for (int k = 0; k < cacGesMapList.Count; k++)
                            {
                                List<string> phanVien = cacGesMapList[k];

                                Element danhSo1 = null;
                                foreach (Element element in chonGes)
                                {
                                    if (element.IsValidObject && element.Name != null && element.Name.Trim() == phanVien[0])
                                    {
                                        danhSo1 = element;
                                        break;
                                    }
                                }
                                if (danhSo1 == null)
                                {
                                    danhSo1 = danhSo;
                                }

                                danhSos.Add(new List<Element> { banve1, danhSo1 });
                                dss.Add(global::A.a.J(phanVien[1]));
                            }
                        }
                        else
                        {
                            var maDc = asa.auj.F();
                            foreach (var cacGesMap2 in cacGesMapList)
                            {
                                maDc = maDc + asa.auj.arF() + cacGesMap2[0] + asa.auj.CF();
                            }
                            bool hieuChil = false;
                            // A report line is skipped when an existing line already ends with the
                            // same name list, so records with identical classification sets are
                            // reported once.
                            foreach (var khId in ds) if (khId.EndsWith(maDc)) hieuChil = true;
                            if (!hieuChil) ds.Add(asa.auj.rG() + cd + asa.auj.aft() + cacGesMapList.Count + asa.auj.arf() + cacSltbDoc.Count + asa.auj.arG() + cacGesMapList.Count + asa.auj.arg() + maDc);
                        }
                    }
                    else
                    {
                        ds.Add(asa.auj.rG() + cd + asa.auj.arH());
                    }
                    // When no entry was added, the new fixture is deleted inside the open
                    // transaction and the record is skipped, so no fixture is left behind for it.
                    if (danhSos.Count == 1)
                    {
                        try
                        {
                            doc.Delete(banve1.Id);
                        }
                        catch
                        {
                        }
                        giaoDichBamSo.Commit();
                        continue;
                    }
                }

                // The point is recorded only for fixtures that survive to this step.
                ats2323.Add(viTri);

                // At j == 0 the main fixture's own parameters are set. The else branch runs once,
                // at j == 1: it handles every remaining entry through its own inner loop and then
                // breaks out.
                for (int j = 0; j < danhSos.Count; j++)
                {
                    banve1 = danhSos[j][0];
                    danhSo = danhSos[j][1];
                    cs2 = dss[j];

                    if (j == 0)
                    {
                        bool duocDat = false;
                        foreach (Parameter p in banve1.Parameters)
                        {
                            // Every writable parameter of apparent-power type is set to cs2
                            // converted from VA. If none accepts the value, a.A is called with the
                            // fixture id and cs2 instead.
                            if (p != null && !p.IsReadOnly && (((p.Definition as InternalDefinition)).GetDataType().Equals(SpecTypeId.ApparentPower)))
                            {
                                try
                                {
                                    p.Set(UnitUtils.ConvertToInternalUnits(cs2, UnitTypeId.VoltAmperes));
                                    duocDat = true;
                                }
                                catch
                                {
                                }
                            }
                            // Writable ElementId parameters of load-classification type receive
                            // the default classification. Failures are swallowed one parameter at
                            // a time.
                            if (danhSo != null && p != null && !p.IsReadOnly && p.StorageType == StorageType.ElementId)
                            {
                                InternalDefinition internalDefinition = p.Definition as InternalDefinition;
                                var loaiTai = false;
                                try
                                {
                                    loaiTai = internalDefinition.GetDataType() != null && internalDefinition.GetDataType().IsValidObject == true && (internalDefinition.GetDataType()).Equals(SpecTypeId.Reference.LoadClassification);
                                }
                                catch
                                {
                                }
                                if (loaiTai == true)
                                {
                                    try
                                    {
                                        p.Set(danhSo.Id);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        if (!duocDat)
                        {
                            global::A.a.A(banve1.Id, true, cs2, 2, asa.auj.F(), asa.auj.F(), -1);
                        }
                        // Sets the VQ() number parameter to 1. The pole count goes to the integer
                        // parameter arh(), or arI() if arh() is unusable. The voltage, converted
                        // from volts, goes to the number parameter adp(), or ari() if adp() is
                        // unusable.
                        Parameter thamSo = banve1.LookupParameter(asa.auj.VQ());
                        if (thamSo != null && !thamSo.IsReadOnly && thamSo.StorageType == StorageType.Double)
                        {
                            try
                            {
                                thamSo.Set(1);
                            }
                            catch
                            {
                            }
                        }
                        thamSo = banve1.LookupParameter(asa.auj.arh());
                        if (thamSo == null || thamSo.IsReadOnly || thamSo.StorageType != StorageType.Integer)
                        {
                            thamSo = banve1.LookupParameter(asa.auj.arI());
                        }
                        if (thamSo != null && !thamSo.IsReadOnly && thamSo.StorageType == StorageType.Integer)
                        {
                            try
                            {
                                thamSo.Set(cuc);
                            }
                            catch
                            {
                            }
                        }
                        thamSo = banve1.LookupParameter(asa.auj.adp());
                        if (thamSo == null || thamSo.IsReadOnly || thamSo.StorageType != StorageType.Double)
                        {
                            thamSo = banve1.LookupParameter(asa.auj.ari());
                        }
                        if (thamSo != null && !thamSo.IsReadOnly && thamSo.StorageType == StorageType.Double)
                        {
                            try
                            {
                                thamSo.Set(UnitUtils.ConvertToInternalUnits(dien, UnitTypeId.Volts));
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // Mode 4 path on the main fixture. Every writable apparent-power parameter
                        // is zeroed and its name recorded in dsDatDuoc. Voltage and pole
                        // parameters are set. Load-classification parameters are set and their
                        // names recorded in dsDaXong. Parameters whose upper-cased name ends with
                        // arJ() or VR() are set to 1.
                        var dsDatDuoc = new List<string>();
                        var dsNghi = new List<string>();
                        var dsDaXong = new List<string>();
                        foreach (Parameter p in banve1.Parameters)
                        {
                            InternalDefinition internalDefinition = p.Definition as InternalDefinition;
                            if (p != null && !p.IsReadOnly)
                            {
                                if (((internalDefinition.GetDataType()).Equals(SpecTypeId.ApparentPower)))
                                {
                                    try
                                    {
                                        p.Set(0);
                                        dsDatDuoc.Add(internalDefinition.Name);
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (((internalDefinition.GetDataType()).Equals(SpecTypeId.ElectricalPotential)))
                                {
                                    try
                                    {
                                        p.Set(UnitUtils.ConvertToInternalUnits(dien, UnitTypeId.Volts));
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (((internalDefinition.GetDataType()).Equals(SpecTypeId.Int.NumberOfPoles)))
                                {
                                    try
                                    {
                                        p.Set(cuc);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            if (p != null && !p.IsReadOnly && p.StorageType == StorageType.ElementId)
                            {
                                var loaiTai = false;
                                try
                                {
                                    loaiTai = internalDefinition.GetDataType() != null && internalDefinition.GetDataType().IsValidObject == true && (internalDefinition.GetDataType()).Equals(SpecTypeId.Reference.LoadClassification);
                                }
                                catch
                                {
                                }
                                if (loaiTai == true)
                                {
                                    try
                                    {
                                        p.Set(danhSo.Id);
                                        dsDaXong.Add(internalDefinition.Name);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            if (internalDefinition.Name.ToUpper().EndsWith(asa.auj.arJ()) || internalDefinition.Name.ToUpper().EndsWith(asa.auj.VR()))
                            {
                                try
                                {
                                    p.Set(1);
                                }
                                catch
                                {
                                }
                            }
                        }
                        // Committing here lets each inner step below open its own transaction.
                        // Setting the field to null keeps the Commit after the loop from running a
                        // second time.
                        giaoDichBamSo.Commit();
                        giaoDichBamSo = null;

                        // Sorting fixes the order in which power parameters and classification
                        // parameters are paired with entries: alphabetical by parameter name.
                        dsDatDuoc.Sort();
                        dsDaXong.Sort();
                        // When there are fewer power parameters than entries, the record gets a
                        // report line and distribution stops. The fixture stays with zeroed loads,
                        // and the break leaves the j loop.
                        if (danhSos.Count - 1 > dsDatDuoc.Count)
                        {
                            if (!ds.Contains(asa.auj.rG() + cd + asa.auj.arH()))
                            {
                                ds.Add(asa.auj.rG() + cd + asa.auj.arH());
                            }
                            break;
                        }

                        // Sub-elements are read once, after the commit. For entry j2, the power
                        // parameter dsDatDuoc[j2] is set to the entry's value in internal units.
                        var sltbCon = global::A.a.b(banve1, true);
                        for (int j2 = 0; j2 < dsDatDuoc.Count; j2++)
                        {
                            if (j2 + 1 >= danhSos.Count)
                            {
                                break;
                            }
                            banve1 = danhSos[j2 + 1][0];
                            danhSo = danhSos[j2 + 1][1];

                            cs2 = UnitUtils.ConvertToInternalUnits(dss[j2 + 1], UnitTypeId.VoltAmperes);

                            giaoDichBamSo = new Transaction(doc);
                            giaoDichBamSo.Start(asa.auj.are());
                            try
                            {
                                banve1.LookupParameter(dsDatDuoc[j2]).Set(cs2);
                            }
                            catch
                            {
                            }
                            giaoDichBamSo.Commit();
                            giaoDichBamSo = null;

                            Element sltb1 = null;
                            // Searches for an unclaimed sub-element with a positive apparent-power
                            // value. a.A receives that value, the entry's value and a tolerance of
                            // 0.01 VA. For entries of 100 and 200 VA, the sub-element reporting
                            // 100 VA is claimed for the first entry. Claimed ids join cacIdsSltb,
                            // so an element cannot match twice.
                            foreach (Element element in sltbCon)
                            {
                                if (!cacIdsSltb.Contains(element.Id))
                                {
                                    foreach (Parameter p in element.Parameters)
                                    {
                                        if (p != null && (p.Definition.GetDataType()).Equals(SpecTypeId.ApparentPower) && p.HasValue && p.AsDouble() > 0 && global::A.a.A(cs2, p.AsDouble(), UnitUtils.ConvertToInternalUnits(0.01, UnitTypeId.VoltAmperes)))
                                        {
                                            sltb1 = element;
                                            cacIdsSltb.Add(sltb1.Id);
                                            break;
                                        }
                                    }
                                }
                            }
            
                            // With a matched sub-element and a classification, the main fixture's
                            // classification parameters are tried in sorted order, skipping those
                            // already used. Each parameter is set to the entry's classification in
                            // its own transaction. The old id is restored unless the sub-element's
                            // own classification parameter then equals it.
                            if (sltb1 != null && danhSo != null)
                            {
                                Parameter thamSo = null;
                                foreach (Parameter p in sltb1.Parameters)
                                {
                                    InternalDefinition internalDefinition = p.Definition as InternalDefinition;
                                    if (p != null && p.StorageType == StorageType.ElementId && internalDefinition.GetDataType() != null && internalDefinition.GetDataType().IsValidObject == true && (internalDefinition.GetDataType()).Equals(SpecTypeId.Reference.LoadClassification))
                                    {
                                        thamSo = p;
                                        break;
                                    }
                                }
                                if (thamSo != null)
                                {
                                    foreach (string dsDatDuocXong in dsDaXong)
                                    {
                                        if (!dsNghi.Contains(dsDatDuocXong))
                                        {
                                            try
                                            {
                                                Parameter p = banve1.LookupParameter(dsDatDuocXong);
                                                var vhId = p.AsElementId();
                                                giaoDichBamSo = new Transaction(doc);
                                                giaoDichBamSo.Start(asa.auj.arj());
                                                try
                                                {
                                                    p.Set(danhSo.Id);
                                                }
                                                catch
                                                {
                                                }
                                                if (!(thamSo.AsElementId()).Equals(danhSo.Id))
                                                {
                                                    try
                                                    {
                                                        p.Set(vhId);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                giaoDichBamSo.Commit();
                                                giaoDichBamSo = null;
                                                // The first parameter that makes the sub-element
                                                // report the wanted classification is added to
                                                // dsNghi. It is not tried again for later entries.
                                                if ((thamSo.AsElementId()).Equals(danhSo.Id))
                                                {
                                                    dsNghi.Add(dsDatDuocXong);
                                                    break;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        break;
                    }
                }

                if (giaoDichBamSo != null)
                {
                    giaoDichBamSo.Commit();
                }

                // No system is created when cs2 is not positive. In mode 4, cs2 by now holds the
                // value of the last entry processed. In the other modes it holds the record's
                // value, so a zero load leaves the fixture placed but unconnected.
                if (cs2 <= 0)
                {
                    continue;
                }

                // The system is built from the chosen equipment, the collected element ids, the
                // voltage, poles, phase, level and label. When the result is valid and has a
                // writable string parameter oB(), the label is written there in a separate
                // transaction.
                ElectricalSystem hethong = global::A.a.A(doc, sltb, cacIdsSltb, dien, cuc, pha, banVeTang, true, cd, matr10s);
                if (hethong != null && hethong.IsValidObject)
                {
                    Parameter thamSo = hethong.LookupParameter(asa.auj.oB());
                    if (thamSo != null && !thamSo.IsReadOnly && thamSo.StorageType == StorageType.String)
                    {
                        giaoDichBamSo = new Transaction(doc);
                        giaoDichBamSo.Start(asa.auj.aMt());
                        try
                        {
                            thamSo.Set(cd);
                        }
                        catch
                        {
                        }
                        giaoDichBamSo.Commit();
                    }
                }
            }

            // Report lines gathered across all records are shown together once, joined by CF().
            if (ds.Count > 0)
            {
                TaskDialog.Show(asa.auj.arK(), global::A.a.bdn(ds, asa.auj.CF()));
            }

            // Points of the kept fixtures are passed to a.A with their count, a color of 255, 0, 0
            // and the document. If no fixture was kept, a notice is shown instead.
            if (ats2323.Count > 0)
            {
                global::A.a.A(doc, ats2323.Count + asa.auj.ark(), XYZ.Zero, ats2323, 0.0, 255, 0, 0, true, true, asa.auj.F(), asa.auj.F());
            }
            else
            {
                TaskDialog.Show(asa.auj.ja(), asa.auj.arL());
            }
        }
    }
}
