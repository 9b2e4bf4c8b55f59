/*
 * Loads named families into the active Revit document and draws lines, rectangles, text notes and
 * leader notes there. fcn_load_family looks each name up in the document, then in an .rfa or .dtr
 * file under get_path_app(), then in a template project. That template is opened once per call,
 * and its families are copied in one batch at the end. fcn_ins_line calls fcn_load_family for its
 * line-symbol family, and fcn_ins_rectang draws its four edges through fcn_ins_line. The loading
 * and drawing methods use the caller's Transaction, or start and commit their own when it is null;
 * fcn_ins_text and fcn_ins_leader always open their own.
 */
namespace Revit.SDK.Samples.DALVAVAN.CS
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    internal partial class PIC
    {
        /// <summary>
        /// Puts the single name in a one-item list and calls the list overload with load_elet_def
        /// false. The caller's tx is passed on unchanged.
        /// </summary>
        public static Autodesk.Revit.DB.Family fcn_load_family(string nome_fam, bool selecionar, bool alerta, Autodesk.Revit.DB.Transaction tx)
        {
            var lstr = new List<string> { nome_fam };
            var r = fcn_load_family(lstr, selecionar, alerta, tx, false);
            // Returns the first family of the result, or null when the name was found neither in
            // the document, nor in a file, nor in the template.
            if (r != null) if (r.Count > 0) return r[0];

            return null;
        }
        /// <summary>
        /// selecionar lets the user pick a missing file, and alerta shows an error for each family
        /// still not found. load_elet_def runs set_electrical_params on the template. Families
        /// found in the document or loaded from a file are added in input order, and families
        /// copied from the template are appended after the loop.
        /// </summary>
        public static List<Autodesk.Revit.DB.Family> fcn_load_family(List<string> lnome_fam, bool selecionar, bool alerta, Autodesk.Revit.DB.Transaction tx, bool load_elet_def)
        {
            var doc = PIC_V.V.Doc.Document;
            var lfam = new List<Autodesk.Revit.DB.Family>();

            // Template document, opened at most once per call and closed at the end; it stays null
            // when no name needed the template or opening it failed.
            Autodesk.Revit.DB.Document doc_fam = null;
            FileInfo finfo_template = null;
            bool update_template = false;
            bool troca_template = false;
            // Marks that opening the template was already attempted, so a failed open is not
            // retried for later names.
            bool flag_doc_open_temp = false;
            // temp_a is the template path saved at the end, and temp_b and temp_c hold a source
            // file renamed before opening so it can be renamed back after closing.
            string temp_a = "", temp_b = "", temp_c = "";
            // Ids of template families and their symbols, gathered across all names so they can be
            // copied with one CopyElements call.
            var family_ids = new List<ElementId>();
            var lsfam_from_template = new List<String>();
            Autodesk.Revit.DB.Family fam = null;

            // A null tx means each load or copy below gets its own transaction; otherwise the
            // caller's transaction must already be started and is never committed here.
            bool flag_transaction = (tx == null);
            foreach (string nome_fam in lnome_fam)
            {
                // Only the part after the last backslash is matched against family names, while
                // the full string still builds the file path; for example "Sub\\Fam" matches the
                // family "Fam" but loads from get_path_app() + "Sub\\Fam.rfa".
                var sfam = str_to_list(nome_fam, "\\").Last();
                fam = new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.Family)).FirstOrDefault(q => q.Name == sfam) as Autodesk.Revit.DB.Family;
                if (fam == null)
                {
                    var path_fam = get_path_app() + nome_fam + ".rfa";
                    var path_spl = path_fam;
                    var finfo = new FileInfo(path_spl);
                    var dtr = false;
                    var ok_template = false;
                    // Falls back to a .dtr file with the same base name when the .rfa is absent.
                    if (!finfo.Exists)
                    {
                        path_spl = get_path_app() + nome_fam + ".dtr";
                        finfo = new FileInfo(path_spl);
                    }
                    // Neither file exists, so the family is looked for in the template project
                    // instead.
                    if (!finfo.Exists)
                    {
                        temp_a = get_path_app() + "template_pe_pic.rvt";
                        if ((doc_fam == null) & (!flag_doc_open_temp))
                        {
                            flag_doc_open_temp = true;
                            var path_temp = temp_a;
                            var finfo_new_temp = new FileInfo(temp_a);
                            // When this marker file exists, the template is rebuilt even though
                            // template_pe_pic.rvt is already present.
                            finfo_template = new FileInfo(get_path_app() + "UPD_TEMPLATE.TXT");
                            // Rebuilding opens template_usr.rvt from get_path_app(true), or
                            // RVT_PE_PIC.DAT renamed to that name when it is missing. The opened
                            // document is saved over temp_a after the copy.
                            if ((!finfo_new_temp.Exists) || (finfo_template.Exists))
                            {
                                TaskDialog.Show("Aviso", "O Template será convertido para esta versão do Revit, isto pode demorar um pouco.\nEsta Conversão é feita apenas uma vez para o mesmo template.");
                                path_temp = get_path_app(true) + "template_usr.rvt";
                                temp_b = path_temp;
                                finfo_new_temp = new FileInfo(path_temp);
                                if (!finfo_new_temp.Exists)  //Tentar converter da PE/PIC
                                {
                                    path_temp = get_path_app(true) + "RVT_PE_PIC.DAT";
                                    finfo_new_temp = new FileInfo(path_temp);
                                    if (finfo_new_temp.Exists)
                                    {
                                        troca_template = true;
                                        temp_c = path_temp;
                                        path_temp = temp_b;
                                        // Renamed so it can be opened as a project; troca_template
                                        // makes the end of the method move it back to temp_c.
                                        File.Move(temp_c, temp_b);  //Mudar nome do arquivo para Rvt original
                                        finfo_new_temp = new FileInfo(path_temp);
                                    }
                                }
                                // Makes the end of the method save the opened source as temp_a and
                                // delete the marker, so later calls open temp_a directly.
                                update_template = true;
                            }
                            // Open failures are swallowed, which leaves doc_fam null; every later
                            // name then skips the template because flag_doc_open_temp is already
                            // set.
                            try/* temp try-catch-block for error suppression */ { if (finfo_new_temp.Exists) doc_fam = PIC_V.V.App.OpenDocumentFile(path_temp); }
                            catch (Exception) {; }
                        }
                        if (doc_fam != null)
                        {
                            var fam_t = new FilteredElementCollector(doc_fam).OfClass(typeof(Autodesk.Revit.DB.Family)).FirstOrDefault(q => q.Name == sfam) as Autodesk.Revit.DB.Family;
                            if (fam_t != null)
                            {
                                // The family and every symbol it owns are queued, so the copy
                                // brings all its types into the project.
                                family_ids.Add(fam_t.Id);
                                foreach (var elid in fam_t.GetFamilySymbolIds())
                                {
                                    var famsim = doc_fam.GetElement(elid) as Autodesk.Revit.DB.FamilySymbol;
                                    if (famsim != null) family_ids.Add(famsim.Id);
                                }

                                ok_template = true;  // Para não tentar carregar novamente.
                                // Names are kept so the copied families can be found again in the
                                // project, because CopyElements gives them new ids.
                                lsfam_from_template.Add(sfam);
                            }
                        }
                    }
                    // Reached when neither the document nor the template supplied the family.
                    if ((fam == null) & (!ok_template))
                    {
                        // The dialog only appears when no file was found on disk.
                        if (selecionar & (!finfo.Exists))
                        {
                            TaskDialog.Show("Selecionar", "Na próxima tela, selecione o arquivo abaixo:\n\n" + nome_fam + ".rfa");
                            var fileOpenDialog1 = new FileOpenDialog("Revit family files (*.rfa)|*.rfa|dtr files (*.dtr)|*.dtr");
                            fileOpenDialog1.Title = "Selecione o arquivo [" + nome_fam + ".rfa]";
                            fileOpenDialog1.Show();
                            if (fileOpenDialog1.GetSelectedModelPath() != null)
                            {
                                path_spl = ModelPathUtils.ConvertModelPathToUserVisiblePath(fileOpenDialog1.GetSelectedModelPath());
                                // The extension test ignores case; for example, picking "b.DTR"
                                // sets path_fam to the same path ending in ".rfa", while path_spl
                                // keeps the .dtr name.
                                if (path_spl.Substring(path_spl.Length - 4).ToUpper() == ".DTR")
                                    path_fam = path_spl.Substring(0, path_spl.Length - 4) + ".rfa";
                                else
                                    path_fam = path_spl;

                                finfo = new FileInfo(path_spl);
                            }
                        }
                        if (finfo.Exists)
                        {
                            // LoadFamily is given path_fam, so a .dtr file is renamed to .rfa for
                            // the load and moved back afterwards, on success and in the catch
                            // alike.
                            if (path_spl.Substring(path_spl.Length - 4).ToUpper() == ".DTR")
                            {
                                dtr = true;
                                File.Move(path_spl, path_fam);
                                finfo = new FileInfo(path_fam);
                            }
                            //Load the family file
                            try/* temp try-catch-block for error suppression */
                            {
                                if (flag_transaction)
                                {
                                    tx = new Transaction(doc);
                                    tx.Start("Load Family");
                                }
                                // fam stays null if the load does not give back a family, and then
                                // the alert below fires.
                                doc.LoadFamily(path_fam, out fam);
                                if (dtr) File.Move(path_fam, path_spl);
                                if (flag_transaction) tx.Commit();
                            }
                            catch (Exception) { if (dtr) File.Move(path_fam, path_spl); if (flag_transaction) tx.Commit(); }
                        }
                        // Any family still null after these steps triggers an error dialog when
                        // alerta is set.
                        if (alerta & (fam == null))
                        {
                            TaskDialog.Show("Erro", "Não foi encontrada a família [" + nome_fam + "] no projeto, nem o arquivo da família:\n" + path_fam);
                        }
                    }
                }
                // Families loaded from a file or found directly in the document are added here.
                if (fam != null) lfam.Add(fam);
            }
            //Fazendo cópia da tipologia de um template.
            if (doc_fam != null)
            {
                if (family_ids.Count > 0)
                {
                    // Default copy options are used for the batch copy of all queued template
                    // families.
                    var options = new CopyPasteOptions();
                    try  //Aqui a coisa pode dar errado, dependendo de como se faz as alterações na família original.
                    {
                        if (flag_transaction)
                        {
                            tx = new Transaction(doc);
                            tx.Start("Load Family");
                        }
                        // Identity transform, so the elements keep their coordinates in the
                        // project. If the copy throws, a transaction opened here is rolled back
                        // and nothing from the template is added.
                        ElementTransformUtils.CopyElements(doc_fam, family_ids, doc, Transform.Identity, options);
                        if (flag_transaction) tx.Commit();
                    }
                    catch (Exception) { if (flag_transaction && tx.GetStatus() == TransactionStatus.Started) tx.RollBack(); }
                    // Looks up each template family by name in the project after the copy; names
                    // the copy failed to bring in are skipped.
                    foreach (var s in lsfam_from_template)
                    {
                        fam = new FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.Family)).FirstOrDefault(q => q.Name == s) as Autodesk.Revit.DB.Family;
                        if (fam != null) lfam.Add(fam);
                    }
                }
                // Gets the template document and tx as it stands after the loads and the copy.
                if (load_elet_def) set_electrical_params(doc_fam, tx);
                if (update_template)
                {
                    // Overwrites temp_a with the opened template, so the next call finds it
                    // without rebuilding.
                    doc_fam.SaveAs(temp_a, new SaveAsOptions { OverwriteExistingFile = true });
                    if (finfo_template.Exists) finfo_template.Delete();
                }
                // Closes without saving; any save needed was already done just above.
                doc_fam.Close(false);
                // Puts RVT_PE_PIC.DAT back under its own name; a failed move is ignored.
                if (troca_template) try { File.Move(temp_b, temp_c); }
                    catch (Exception) { }
            }
            return lfam;
        }  //Antiga fcn_load_family

        /// <summary>
        /// model picks a model curve on a horizontal sketch plane, otherwise a detail curve in the
        /// active view. sTracejado holds comma-separated dash lengths in mm, esp is the line
        /// weight, and sUso is written to the line symbol. Returns the created element, or null.
        /// </summary>
        public static Autodesk.Revit.DB.Element fcn_ins_line(Autodesk.Revit.DB.Document document, bool model, Autodesk.Revit.DB.XYZ p1, Autodesk.Revit.DB.XYZ p2, int ired, int igreen, int iblue, Autodesk.Revit.DB.Transaction tx, bool can_be_symbol, string sTracejado = "", int esp = 1, String sUso = "")
        {
            // Segments shorter than 2 mm return null before any transaction is opened.
            if (p1.DistanceTo(p2) < mm_to_unit_int(2)) return null;

            var planeNormal = new XYZ(0, 0, 1);
            Autodesk.Revit.DB.Element eret = null;

            bool flag_transaction = (tx == null);

            try
            {
                if (flag_transaction)
                {
                    tx = new Transaction(document);
                    tx.Start("create line");
                }
                // Detail lines are flattened to z = 0.
                if (!model) { p1 = new XYZ(p1.X, p1.Y, 0); p2 = new XYZ(p2.X, p2.Y, 0); }

                // Clamped to the line-weight range 1 to 16; for example, 0 becomes 1 and 20
                // becomes 16.
                esp = Math.Max(esp, 1);
                esp = Math.Min(esp, 16);
                sTracejado = sTracejado.Trim();

                var is_line_symb = false;
                // The line symbol is used only for detail lines that are black (all channels 0),
                // solid and weight 1, and only when can_be_symbol is set.
                if (!model & (ired + igreen + iblue == 0) & can_be_symbol)
                    if (sTracejado == "")
                        if (esp == 1) is_line_symb = true;

                // The view's PLOTTER_SCALE integer is used as a length in mm. At scale 50, for
                // example, segments under 50 mm are drawn as plain detail lines instead of the
                // symbol.
                var dist_min = document.ActiveView.get_Parameter(BuiltInParameter.PLOTTER_SCALE).AsInteger();

                if (is_line_symb & p1.DistanceTo(p2) >= mm_to_unit_int(dist_min)) //Fazer a linha com o Símbolo Unifilar.
                {
                    var escala = document.ActiveView.get_Parameter(BuiltInParameter.PLOTTER_SCALE).AsInteger();
                    // When the angle from p1 to p2 is π or more, the endpoints are swapped. The
                    // symbol is then placed at the other end, and the angle is recomputed from the
                    // swapped points.
                    if (ang_plano_XY(p1, p2) >= Math.PI) { var temp = p1; p1 = p2; p2 = temp; }

                    // Passes tx on, so the family load joins the transaction opened above.
                    fcn_load_family("Unifilar_DES_PIC", true, true, tx);
                    eret = fcn_ins_sym("Unifilar_DES_PIC", "DESENHO", p1, 0, null, document.ActiveView, null, false, false, false, tx);
                    if (eret != null)
                    {
                        var para = eret.LookupParameter("DIST");
                        // Each parameter is set only when it exists, is writable and has the
                        // expected storage type. DIST is the length in mm divided by the scale;
                        // for example, 5000 mm at scale 50 gives 100.
                        if (para != null) if (!para.IsReadOnly) if (para.StorageType == StorageType.Double) para.Set(unit_int_to_mm(p1.DistanceTo(p2)) / escala);
                        para = eret.LookupParameter("ANG");
                        if (para != null) if (!para.IsReadOnly) if (para.StorageType == StorageType.Double) para.Set(ang_plano_XY(p1, p2));
                        para = eret.LookupParameter("DONUT");
                        if (para != null) if (!para.IsReadOnly) if (para.StorageType == StorageType.Integer) para.Set(0);
                        para = eret.LookupParameter("LINE");
                        if (para != null) if (!para.IsReadOnly) if (para.StorageType == StorageType.Integer) para.Set(1);
                        para = eret.LookupParameter("USO");
                        if (para != null) if (!para.IsReadOnly) if (para.StorageType == StorageType.String) para.Set(sUso);

                    }
                }

                // Plain curve path, taken when the symbol was not eligible or could not be placed.
                if (eret == null)  //Linha não era Unifilar mas não inseriu a linha
                {
                    // The horizontal plane through p1 is used only by the model-curve branch.
                    var plane = Plane.CreateByNormalAndOrigin(planeNormal, p1);
                    var sp = SketchPlane.Create(document, plane);
                    var line = Line.CreateBound(p1, p2);
                    if (model)
                    {
                        if (document.IsFamilyDocument) eret = document.FamilyCreate.NewModelCurve(line, sp);
                        else eret = document.Create.NewModelCurve(line, sp);
                    }
                    else
                    {
                        if (document.IsFamilyDocument) eret = document.FamilyCreate.NewDetailCurve(document.ActiveView, line);
                        else eret = document.Create.NewDetailCurve(document.ActiveView, line);

                        // The cast gives null if the created curve is not a DetailLine.
                        var detailLine = eret as DetailLine;

                        string lt_name = "";
                        // The style name encodes pattern, colour and weight; for example, "5,-2"
                        // in red at weight 3 gives "Tracejada(5,-2) Cor(255,0,0) Esp(3)", and
                        // solid black gives "Contínua Cor(0,0,0) Esp(1)".
                        if (sTracejado == "") lt_name += "Contínua"; else lt_name += "Tracejada(" + sTracejado + ")";
                        lt_name += " Cor(" + ired + "," + igreen + "," + iblue + ") Esp(" + esp + ")";

                        Category lncategory = null;
                        var lncategories = document.Settings.Categories;
                        var cat_lines = lncategories.get_Item(BuiltInCategory.OST_Lines);
                        // The subcategory name is matched ignoring case, so an existing style with
                        // the same settings is reused instead of created again.
                        foreach (Category cat in cat_lines.SubCategories)
                        {
                            if (cat.Name.ToUpper() == lt_name.ToUpper())
                            {
                                lncategory = cat;
                                break;
                            }
                        }

                        if (lncategory == null)
                        {

                            List<string> ltrait = null;
                            LinePatternElement lsimp = null;
                            // A custom pattern is built only from two or more comma-separated
                            // values; a single value or an empty string gives a solid line.
                            if (sTracejado.Contains(",")) ltrait = str_to_list(sTracejado, ",");
                            if (ltrait != null) if (ltrait.Count > 1)
                                {
                                    // The pattern name has a space after "Tracejada", unlike the
                                    // subcategory name, so the two are looked up separately.
                                    var slpn = "Tracejada (" + sTracejado + ")";
                                    var col_line = new FilteredElementCollector(document)
                                        .OfClass(typeof(LinePatternElement));

                                    // First throws when no pattern has this name; the catch leaves
                                    // lsimp null so the pattern is created below.
                                    try { lsimp = col_line.Cast<LinePatternElement>().First(lp => lp.Name == slpn); }
                                    catch (Exception) { }

                                    if (lsimp == null)
                                    {
                                        var lp1 = new LinePattern();
                                        lp1.Name = slpn;
                                        var lspts = new List<LinePatternSegment>();
                                        foreach (var strait in ltrait)
                                        {
                                            // A value's sign picks the segment type: positive is a
                                            // dash, negative a space, zero a dot, and the length
                                            // is its absolute value. For example, "5,-2,0,-2"
                                            // gives dash 5 mm, space 2 mm, dot, space 2 mm.
                                            var len = mm_to_unit_int(str_to_num(strait));
                                            var lns = new LinePatternSegment();
                                            if (len > 0) lns.Type = LinePatternSegmentType.Dash;
                                            else if (len < 0) lns.Type = LinePatternSegmentType.Space;
                                            else lns.Type = LinePatternSegmentType.Dot;
                                            lns.Length = Math.Abs(len);
                                            lspts.Add(lns);
                                        }
                                        lp1.SetSegments(lspts);
                                        lsimp = LinePatternElement.Create(document, lp1);
                                    }
                                }
                            // The document is regenerated after the new subcategory is created and
                            // before its weight, colour and pattern are set.
                            lncategory = lncategories.NewSubcategory(cat_lines, lt_name);
                            document.Regenerate();

                            lncategory.SetLineWeight(esp, GraphicsStyleType.Projection);
                            lncategory.LineColor = new Color((Byte)ired, (Byte)igreen, (Byte)iblue);

                            // With no custom pattern, the solid pattern is used.
                            if (lsimp == null) lncategory.SetLinePatternId(LinePatternElement.GetSolidPatternId(), GraphicsStyleType.Projection);
                            else lncategory.SetLinePatternId(lsimp.Id, GraphicsStyleType.Projection);
                        }

                        if (lncategory != null)
                        {
                            // The new or reused subcategory's projection style becomes the detail
                            // line's style.
                            detailLine.LineStyle = lncategory.GetGraphicsStyle(GraphicsStyleType.Projection);
                        }

                    }
                }
                // When the method opened the transaction, it is committed here, and in the catch
                // as well.
                if (flag_transaction) tx.Commit();
            }

            catch (Exception) { if (flag_transaction) tx.Commit(); }

            return eret;
        }

        /// <summary>
        /// pie and psd are opposite corners, and every edge is drawn at pie's Z. Edges go
        /// pie→pse→psd→pid→pie through fcn_ins_line, so edges under 2 mm are dropped. The method
        /// returns null when no edge was created.
        /// </summary>
        public static List<Autodesk.Revit.DB.Element> fcn_ins_rectang(Autodesk.Revit.DB.Document document, bool model, Autodesk.Revit.DB.XYZ pie, Autodesk.Revit.DB.XYZ psd, int ired, int igreen, int iblue, Autodesk.Revit.DB.Transaction tx, bool can_be_symbol, string sTracejado, int esp, String sUso)
        {
            pie = new XYZ(pie.X, pie.Y, pie.Z);
            // psd takes pie's Z, so the rectangle lies in one horizontal plane.
            psd = new XYZ(psd.X, psd.Y, pie.Z);
            XYZ pse = new XYZ(psd.X, pie.Y, pie.Z);
            XYZ pid = new XYZ(pie.X, psd.Y, pie.Z);
            List<Autodesk.Revit.DB.Element> lines_ret = new List<Autodesk.Revit.DB.Element>();
            Autodesk.Revit.DB.Element el;
            bool flag_transaction = (tx == null);
            // One transaction covers all four edges; because fcn_ins_line receives it non-null, it
            // never commits it itself.
            if (tx == null) {
                tx = new Transaction(document);
                tx.Start("create line");
            }
            el = fcn_ins_line(document, model, pie, pse, ired, igreen, iblue, tx, can_be_symbol,  sTracejado, esp, sUso);
            if (el != null) lines_ret.Add(el);
            el = fcn_ins_line(document, model, pse, psd, ired, igreen, iblue, tx, can_be_symbol, sTracejado, esp, sUso);
            if (el != null) lines_ret.Add(el);
            el = fcn_ins_line(document, model, psd, pid, ired, igreen, iblue, tx, can_be_symbol, sTracejado, esp, sUso);
            if (el != null) lines_ret.Add(el);
            el = fcn_ins_line(document, model, pid, pie, ired, igreen, iblue, tx, can_be_symbol, sTracejado, esp, sUso);
            if (el != null) lines_ret.Add(el);

            if (flag_transaction) tx.Commit();

            if (lines_ret.Count > 0) return lines_ret;
            return null;
        }


        /// <summary>
        /// Places a left-aligned note of the default text type in the active view in one
        /// transaction, and sets its colour in a second one.
        /// </summary>
        public static Autodesk.Revit.DB.Element fcn_ins_text(Document doc, string text, XYZ pti, double larg_cm, int ired, int igreen, int iblue)
        {
            var uidoc = PIC_V.V.Doc;

            var opts = new TextNoteOptions();
            opts.TypeId = doc.GetDefaultElementTypeId(ElementTypeGroup.TextNoteType);
            opts.HorizontalAlignment = Autodesk.Revit.DB.HorizontalTextAlignment.Left;

            TextNote textNote = null;

            using (Transaction transNote = new Transaction(doc))
            {
                transNote.Start("Create TextNote");
                textNote = TextNote.Create(doc, doc.ActiveView.Id, pti, text, opts);
                transNote.Commit();
            }

            if (textNote != null)
            {
                // Colour is changed only when some component is above zero; black leaves the type
                // as it is.
                if ((ired > 0) || (igreen > 0) || (iblue > 0))
                {
                    using (Transaction tg = new Transaction(doc))
                    {
                        tg.Start("Change Text Colour");
                        int value = ToColorParameterValue(ired, igreen, iblue);

                        // LINE_COLOR is set on the note's type, so every note of the default type
                        // takes this colour.
                        var pcor = doc.GetElement(textNote.GetTypeId()).get_Parameter(BuiltInParameter.LINE_COLOR);
                        if (pcor != null) pcor.Set(value);

                        tg.Commit();
                    }
                }
            }

            return textNote;
        }

        /// <summary>
        /// Places a right- and bottom-aligned note at pti with one leader to each point of lpt.
        /// stype picks or creates the text type, and colour, border and arrowhead are set on that
        /// type. Everything runs in one transaction, which is committed even when an exception is
        /// thrown.
        /// </summary>
        public static Autodesk.Revit.DB.Element fcn_ins_leader(Document doc, string text, XYZ pti, List<XYZ> lpt, double larg_cm, int ired, int igreen, int iblue, bool contorno, bool arco, string seta = "", string stype = "")
        {
            var uidoc = PIC_V.V.Doc;

            TextNote textNote = null;

            Transaction trans = new Transaction(doc);
            trans.Start("Create Leader");
            try
            {
                var opts = new TextNoteOptions();
                var currentTT = doc.GetElement(doc.GetDefaultElementTypeId(ElementTypeGroup.TextNoteType)) as TextNoteType;
                // Type names are compared trimmed and ignoring case. If none matches and stype is
                // a valid name, the default type is duplicated under stype as given.
                if (stype.Trim()!="")
                {
                    var collector = new FilteredElementCollector(doc);
                    var ltypes = collector.OfClass(typeof(TextNoteType)).ToElements();
                    ElementType et = null;
                    foreach (var elem in ltypes)
                    {
                        if (elem.Name.Trim().ToUpper()==stype.Trim().ToUpper())
                        {
                            et = elem as ElementType;
                            break;
                        }
                    }
                    if ((et==null) && NamingUtils.IsValidName(stype)) et = currentTT.Duplicate(stype);
                    if (et != null) currentTT = et as TextNoteType;
                }
                opts.TypeId = currentTT.Id;
                opts.HorizontalAlignment = Autodesk.Revit.DB.HorizontalTextAlignment.Right;
                opts.VerticalAlignment = VerticalTextAlignment.Bottom;

                textNote = TextNote.Create(doc, uidoc.ActiveView.Id, pti, text, opts);

                if (lpt != null)
                {
                    foreach (XYZ ti in lpt)
                    {
                        // arco selects the TNLT_STRAIGHT_R leader type and otherwise
                        // TNLT_STRAIGHT_L; every leader runs from its elbow at pti to its point.
                        var tipo_l = TextNoteLeaderTypes.TNLT_STRAIGHT_R;
                        if (!arco) tipo_l = TextNoteLeaderTypes.TNLT_STRAIGHT_L;
                        Leader l1 = textNote.AddLeader(tipo_l);
                        l1.Elbow = pti;
                        l1.End = ti;
                    }
                }

                if (textNote != null)
                {
                    // Unlike fcn_ins_text, the colour is always set here, black included, and it
                    // applies to the whole type.
                    int value = ToColorParameterValue(ired, igreen, iblue);

                    var textNoteType = doc.GetElement(textNote.GetTypeId());

                    var pcor = textNoteType.get_Parameter(BuiltInParameter.LINE_COLOR);
                    if (pcor != null) pcor.Set(value);

                    textNoteType = doc.GetElement(textNote.GetTypeId());
                    var p2 = textNoteType.get_Parameter(BuiltInParameter.TEXT_BOX_VISIBILITY);
                    if (p2 != null)
                    {
                        // contorno switches the text box border on (1) or off (0).
                        if (contorno) p2.Set(1);
                        else p2.Set(0);
                    }

                    if (contorno)
                    {
                        var p3 = textNoteType.get_Parameter(BuiltInParameter.TEXT_WIDTH_OFFSET_VALUE);
                        // With a border, the text-to-border offset is 1 mm.
                        if (p3 != null) p3.Set(mm_to_unit_int(1.0));
                        p3 = textNoteType.get_Parameter(BuiltInParameter.TEXT_BORDER_OFFSET_TYPE);
                        if (p3 != null) p3.Set(1);

                    }

                    var p4 = textNoteType.get_Parameter(BuiltInParameter.LEADER_ARROWHEAD);

                    // A null seta removes the arrowhead. The default empty seta takes the search
                    // branch below instead.
                    if ((p4 != null) && (lpt != null) && (seta==null))  //Sem seta definida, remover a seta.
                    {
                        p4.Set(new ElementId(BuiltInCategory.INVALID));
                    }
                    else if ((p4 != null) && (lpt != null))  //Achar um SketchType do outro idioma.
                    {
                        // Selects element types whose SYMBOL_NAME_PARAM equals
                        // fcn_string_in_lang("Arrowhead"), ignoring case; the first one whose Name
                        // equals seta exactly becomes the arrowhead.
                        var pvp = new ParameterValueProvider(new ElementId((int)BuiltInParameter.SYMBOL_NAME_PARAM));
                        var sre = new FilterStringEquals();
                        var fvr = fcn_string_in_lang("Arrowhead");
                        var pfilter = new ElementParameterFilter(new FilterStringRule(pvp, sre, fvr, false));

                        var col_fm_ar = new FilteredElementCollector(doc)
                        .OfClass(typeof(ElementType)).WherePasses(pfilter);
                        var liar = col_fm_ar.ToElementIds();
                        foreach (var ei in liar)
                        {
                            var element = doc.GetElement(ei);

                            if (element!=null) if (element.Name==seta)
                                {
                                    p4.Set(ei);
                                    break;
                                }
                        }

                    }
                }
            }
            catch (Exception) {
                // On any exception, the work done so far is committed and the note is returned,
                // which may be null.
                trans.Commit();
                return textNote;
            }
            trans.Commit();

            return textNote;
        }
    }
}
