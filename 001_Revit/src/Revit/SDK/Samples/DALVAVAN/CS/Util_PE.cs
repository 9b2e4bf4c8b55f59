/*
 * Runs a Revit external command that offers a small menu of utilities: creating a level,
 * configuring a plan view, exporting electrical family data to a tagged text file, and filtering a
 * family document's elements by visibility parameter and subcategory. Execute stores the command's
 * UI document and applications on PIC_V.V before any option runs, and exp_fam reads the document
 * back from there, so the export only works when reached through Execute. exp_fam loads saved
 * option flags, lets get_valor show them in a dialog, then walks load classifications, a temporary
 * circuit, electrical families, conduit and cable tray types, and tag and tick-mark families. It
 * collects parameter lines in one list and family/type lines in another, and learns some
 * parameters by placing temporary elements in short transactions and deleting them again. It
 * finally writes everything to one text file, optionally merging with and backing up an existing
 * file.
 */
#region Namespaces
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq; 
using Autodesk.Revit.ApplicationServices; 
using Autodesk.Revit.Attributes; 
using Autodesk.Revit.DB; 
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI; 
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using System.Runtime.InteropServices;
#endregion



namespace Revit.SDK.Samples.DALVAVAN.CS
{ 
	/// <summary>
	/// TransactionMode.Manual leaves transactions to the command itself, which is why every model
	/// change below, including each temporary element and its deletion, is wrapped in its own
	/// explicitly started and committed Transaction.
	/// </summary>
	[Transaction(TransactionMode.Manual)]
	[Regeneration(RegenerationOption.Manual)]
	[Journaling(JournalingMode.UsingCommandData)]
    public class Util_PE : IExternalCommand
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int SetWindowText(IntPtr hWnd, string lpString);

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr hwndParent,
        IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// Shows the export options as seven checkboxes, pre-set from the seven flags, and returns
        /// their values as "0"/"1" strings in the same order as the parameters, or null when the
        /// dialog is cancelled.
        /// </summary>
        public List<string> get_valor(bool e_utz, bool e_cir, bool e_cnx, bool e_rfa, bool e_tub, bool e_tag, bool e_wir) 
        {
            // fic comes from PIC and is filled slot by slot below; each numbered slot gets the
            // "CHK" type, a caption, a width from PIC.strlen_real and a value that starts at "0"
            // and becomes "1" only when its flag is true.
            GetValorParam fic = PIC.Get_l_Dat_Zerar_Variaveis();
            
            fic.m_tip01 = "CHK";
            fic.m_tit01 = "Tipos de Utilização";
            // The width is measured on the caption with four trailing spaces, which gives that
            // checkbox more room than its text; slots 3 and 5 measure the bare caption.
            fic.m_w01 = PIC.strlen_real("Tipos de Utilização    ");
            fic.m_val01 = "0";
            if (e_utz)
            {
                fic.m_val01 = "1";
            }

            fic.m_tip02 = "CHK";
            fic.m_tit02 = "Configuração de Circuitos";
            fic.m_w02 = PIC.strlen_real("Configuração de Circuitos    ");
            fic.m_val02 = "0";
            if (e_cir)
            {
                fic.m_val02 = "1";
            }

            fic.m_tip03 = "CHK";
            fic.m_tit03 = "Famílias de Símbolos";
            fic.m_w03 = PIC.strlen_real("Famílias de Símbolos");
            fic.m_val03 = "0";
            if (e_cnx)
            {
                fic.m_val03 = "1";
            }
            // m_act03 links the state of checkbox 3 to checkbox 4 through this rule string, which
            // GetValorForm reads; it pairs with m_dis04 below, which sets the initial state.
            fic.m_act03 = "true:enable 4,false:disable 4";

            fic.m_tip04 = "CHK";
            fic.m_tit04 = "Gravar Família Externamente";
            fic.m_w04 = PIC.strlen_real("Gravar Família Externamente    ");
            fic.m_val04 = "0";
            if (e_rfa)
            {
                fic.m_val04 = "1";
            }
            // Slot 4 starts with m_dis04 set only when the symbol-families flag is off, matching
            // the rule in m_act03; in exp_fam the family .rfa saving happens only inside the
            // family loop that that flag enables.
            if (!e_cnx)
            {
                fic.m_dis04=true;
            }

            fic.m_tip05 = "CHK";
            fic.m_tit05 = "Eletrodutos";
            fic.m_w05 = PIC.strlen_real("Eletrodutos");
            fic.m_val05 = "0";
            if (e_tub)
            {
                fic.m_val05 = "1";
            }
            
            fic.m_tip06 = "CHK";
            fic.m_tit06 = "Tags / Identificadores";
            fic.m_w06 = PIC.strlen_real("Tags / Identificadores    ");
            fic.m_val06 = "0";
            if (e_tag)
            {
                fic.m_val06 = "1";
            }

            fic.m_tip07 = "CHK";
            fic.m_tit07 = "Wire / Fiação";
            fic.m_w07 = PIC.strlen_real("Wire / Fiação    ");
            fic.m_val07 = "0";
            if (e_wir)
            {
                fic.m_val07 = "1";
            }

            // Dialog title and the captions of its two buttons.
            fic.m_Titulo = "Exportar";
            fic.m_tit_ok = "Continuar";
            fic.m_tit_cancel = "Cancelar";

            // The using block disposes the form after ShowDialog returns; a Cancel result returns
            // null before any values are read, and exp_fam treats null as an abort.
            using (GetValorForm gv = new GetValorForm(fic))
            {
                if (gv.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return null;
                }
            }
            
            // Values are read back from fic after the dialog closes, so they reflect whatever the
            // form stored there; exp_fam reads indexes 0 to 6 in this exact order and also saves
            // the list in this order to the .DEF file.
            return new List<string>() { fic.m_val01, fic.m_val02, fic.m_val03, fic.m_val04, fic.m_val05, fic.m_val06, fic.m_val07 };
        }

        /// <summary>
        /// Builds the export: needs PIC_V.V.Doc set by Execute, a plan view tied to a level for the
        /// data options, and a writable target path. It returns early on every cancel or failed
        /// check, and writes the text file only when at least one of the load-class, circuit,
        /// family or conduit/tray options is on.
        /// </summary>
        public void exp_fam()
        {
            // v can be any kind of view; the checks below only accept it when its level parameter
            // names an existing Level.
            Document doc = PIC_V.V.Doc.Document;
            View v = doc.ActiveView;
                                       
            // When this path is empty the saved option file is not read and all options default to
            // on.
            string path = PIC.get_path_app(true);

            // All seven flags default to true, so a missing file, a null result or a short file
            // leaves the remaining options switched on.
            bool e_utz = true;
            bool e_cir = true;
            bool e_cnx = true;
            bool e_rfa = true;

            bool e_tub = true;
            bool e_tag = true;
            bool e_wir = true;

            if ((path.Length) > 0)
            { 
                // Line i of RVT_EXP_FAM.DEF holds flag i as "1" or "0"; any other text counts as
                // off. For example a file with the two lines "1" and "0" gives e_utz true, e_cir
                // false and the other five still true.
                List<string> lin = PIC.le_arq_dat(path + "RVT_EXP_FAM.DEF");
                if (lin != null)
                {
                    if (lin.Count > 0)
                    { e_utz = ((lin[0]) == "1"); }
                    if (lin.Count > 1)
                    { e_cir = ((lin[1]) == "1"); }
                    if (lin.Count > 2)
                    { e_cnx = ((lin[2]) == "1"); }
                    if (lin.Count > 3)
                    { e_rfa = ((lin[3]) == "1"); }
                    if (lin.Count > 4)
                    { e_tub = ((lin[4]) == "1"); }
                    if (lin.Count > 5)
                    { e_tag = ((lin[5]) == "1"); }
                    if (lin.Count > 6)
                    { e_wir = ((lin[6]) == "1"); }
                }
            }

            List<string> opt=null;

            // A null result means the dialog was cancelled, so the method returns before saving
            // options or touching the model.
            opt = get_valor(e_utz, e_cir, e_cnx, e_rfa, e_tub, e_tag, e_wir);
            if (opt == null){ return; }
            if (opt != null)
            {
                e_utz = (opt[0] == "1");
                e_cir = (opt[1] == "1");
                e_cnx = (opt[2] == "1");
                e_rfa = (opt[3] == "1");

                e_tub = (opt[4] == "1");
                e_tag = (opt[5] == "1");
                e_wir = (opt[6] == "1");

                // The chosen options are saved before any checks, so the next run pre-fills them
                // even if this run stops at a later warning.
                PIC.grava_arq_dat(path + "RVT_EXP_FAM.DEF", opt);
            }

            // VersionBuild is compared on its first four characters only; a match shows a warning
            // and the export still continues.
            if (PIC_V.V.App.VersionBuild.Substring(0, 4) == "20.0")
            {
                Autodesk.Revit.UI.TaskDialog.Show("Alerta", "É necessário atualizar esta versão do Revit de 2020.0 para 2020.2 (ou superior), para evitar problemas com alguns símbolos elétricos!");
            }

            // Load classes, the circuit, family symbols and conduits need a level to place
            // temporary elements on; tags and tick marks alone do not, so this check and the next
            // one only stop the export when one of those four options is on.
            if ((v == null) && (e_utz || e_cir || e_cnx || e_tub) )
            {
                Autodesk.Revit.UI.TaskDialog.Show("Alerta", "Abra uma vista da planta baixa de um nível para exportar as famílias!");
                return;
            }

            // PLAN_VIEW_LEVEL holds the level name as a string; the Level is found by comparing
            // that text with each Level name and taking the first match, so two levels with the
            // same name resolve to whichever the collector returns first.
            Autodesk.Revit.DB.Parameter plv = v.get_Parameter(BuiltInParameter.PLAN_VIEW_LEVEL);
            Level lvl = null;
            if (plv != null && plv.AsString().Trim().Length>0)
            {
                lvl = new FilteredElementCollector(doc).OfClass(typeof(Level)).Where(q => q.Name == plv.AsString()).FirstOrDefault() as Level;         
            }

            // A view with no level parameter, a blank value or a name that matches no Level leaves
            // lvl null, which blocks the four data options but lets a tags-only or wire-only
            // export go on.
            if (plv == null || lvl == null)
            {
                if (e_utz || e_cir || e_cnx || e_tub)
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Alerta", "É necessário estar na vista da planta baixa de um nível para exportar as famílias!");
                    return;
                }
            }

            // Looks for any family instance on the chosen level that has a category and geometry,
            // stopping at the first one found; e_f records whether the level is already populated.
            ElementClassFilter familyInstanceFilter = new ElementClassFilter(typeof(FamilyInstance));
            FilteredElementCollector ifc = new FilteredElementCollector(doc);
            IList<Element> lifc = ifc.WherePasses(familyInstanceFilter).ToElements();
            bool e_f = false;            
            foreach (Element eo in lifc)       
            { 
                if(eo.Category != null)
                    if (null != eo.LevelId)
                        if (lvl != null && eo.LevelId == lvl.Id)
                            if (null != eo.get_Geometry(new Options()))
                            {
                                e_f = true;
                                break;
                            }
            }

            // Walls are checked only when no family instance was found, and a wall also needs a
            // Location to count.
            if (!e_f)
            {                
                FilteredElementCollector ielw = new FilteredElementCollector(doc);
                ielw.OfClass(typeof(Wall));
                foreach (Wall ew in ielw)
                { 
                    if(ew.Category != null)
                        if (null != ew.LevelId)
                            if (lvl != null && ew.LevelId == lvl.Id)
                                if (null != ew.Location)
                                    if (null != ew.get_Geometry(new Options()))
                                    {
                                        e_f = true;
                                        break;
                                    }
                }
            }

            // The question is asked only when something was found and a data option is on;
            // answering Yes ends the command so the user can clear the level and run it again,
            // while No exports with the elements in place.
            if (e_f && (e_utz || e_cir || e_cnx || e_tub) && (TaskDialogResult.Yes==Autodesk.Revit.UI.TaskDialog.Show("Alerta","Existem elementos inseridos, é recomendável exportar as famílias sem elementos inseridos?\n\nDeseja Sair e apagar os objetos?",TaskDialogCommonButtons.Yes|TaskDialogCommonButtons.No)) )
            {
                Autodesk.Revit.UI.TaskDialog.Show("Aviso","Após apagar o elementos, execute este comando novamente!");
                return;
            }

            // Default name offered in the save dialog: the application folder from PIC followed by
            // familias.pervt.
            string arq = PIC.get_path_app(true) + "familias.pervt";
            FileInfo pi = null;
            for (int i = 67; i <= 90; i++)
            {
                if (arq.Length > 0)
                {
                    break;
                }
                arq = Convert.ToChar(i).ToString() + ":\\Pro_Elet\\Revit\\2021\\DALVAVAN.dll";
                pi = new FileInfo(arq);
                if (pi.Exists)
                {
                    arq = Convert.ToChar(i).ToString() + ":\\Pro_Elet\\Revit\\familias.pervt";
                    break;
                }
            }

            // Only the data options produce the text file, so only they ask for a target;
            // cancelling the dialog or answering No to the long-running warning ends the command,
            // otherwise the chosen path replaces the default.
            if (e_utz || e_cir || e_cnx || e_tub)
            {
                FileSaveDialog fd = new FileSaveDialog("Exportar Dados das Famílias para ProElétrica (*.pervt)|*.pervt");
                fd.InitialFileName = arq;
                fd.Title = "Exportar Dados das Famílias para o ProElétrica";
                fd.Show();
                if (null == fd.GetSelectedModelPath() || TaskDialogResult.No == Autodesk.Revit.UI.TaskDialog.Show("Aviso", "Este processo pode demorar alguns minutos dependendo da quantidade de famílias, aguarde o término da exportação, mesmo que o Revit pareça não responder.\n\nDeseja iniciar a exportação?", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No))
                {
                    return;
                }
                arq = ModelPathUtils.ConvertModelPathToUserVisiblePath(fd.GetSelectedModelPath());
            }

            // pi is checked near the end to decide whether an existing file should be merged and
            // backed up.
            pi = new FileInfo(arq);
            bool e_manter = false;
            // l collects parameter lines for the #PARAM# section and is kept free of duplicates
            // with Contains; lp collects family, type and size lines in the order they are found
            // and is not de-duplicated.
            List<string> l = new List<string>();
            List<string> lp = new List<string>();

            PIC.SetStatusText("Exportando famílias, aguarde...");
            
            if (e_utz)
            {
                // Each electrical load classification becomes one string parameter line, for
                // example a class named Lighting gives "\t%L_UTZ% S=Lighting".
                IEnumerable<Element> ielcp = new FilteredElementCollector(doc).OfClass(typeof(ElectricalLoadClassification)).ToElements();
                if (ielcp != null)
                {
                    foreach (Element eo in ielcp)
                    {
                        l.Add("\t%L_UTZ% S=" + eo.Name);
                    }
                }
            }

            //                           Insere o circuito temporario para buscar os parâmetros do circuito

            ElectricalSystem pc = null;
            // A temporary circuit named "tmp" is created on the chosen level only to read which
            // parameters a circuit carries; it is removed again below.
            if (e_cir)
            {
                    pc = PIC.fcn_create_cir(doc, null, null, -1, 1, 1, lvl, false, "tmp", null);
            }
            
            if (pc != null)
            {
                // Circuit parameters are turned into "\t%P_CIR% " lines in l, using the same
                // prefix-and-storage encoding as the family and conduit sections.
                ParameterSetIterator p_iterator = pc.Parameters.ForwardIterator();
                    while (p_iterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter p = p_iterator.Current as Autodesk.Revit.DB.Parameter;
                        if (p != null)
                        {
                            InternalDefinition d = p.Definition as InternalDefinition;                            
                            // A parameter is kept when its group is one of the five electrical or
                            // identity groups; otherwise it is kept only when its type is Number,
                            // Length or Integer, and everything else hits continue. For example a
                            // Length parameter in another group is kept, a Text parameter there is
                            // skipped.
                            if (!d.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL))                             
                            {
                                    if (!d.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING))                            
                                    {
                                        if (!d.ParameterGroup.Equals(BuiltInParameterGroup.PG_IDENTITY_DATA))                            
                                        {
                                            if (!d.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LOADS))                            
                                            {
                                                if (!d.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LIGHTING))                            
                                                {
                                                        if (!d.ParameterType.Equals(ParameterType.Number))                            
                                                        {
                                                            if (!d.ParameterType.Equals(ParameterType.Length))                            
                                                            {
                                                                if (!d.ParameterType.Equals(ParameterType.Integer))                            
                                                                {
                                                                    continue;
                                                                }
                                                            }
                                                        }
                                                }
                                            }
                                        }
                                    }
                            }
                            // Parameters with a blank name are skipped; the storage type picks the
                            // code letter after the prefix.
                            if (d.Name != null && d.Name.Trim() != "")
                            {
                                        string nf = "";
                                        string ip = "\t%P_CIR% ";
                                        // Doubles and integers produce two lines, the first with
                                        // D= or I= and then an N= line, so a double named Voltage
                                        // yields "\t%P_CIR% D=Voltage" and "\t%P_CIR% N=Voltage";
                                        // strings give S= and element ids give E=, and any other
                                        // storage leaves nf empty so nothing is added.
                                        if (p.StorageType == StorageType.Double)
                                        {
                                            nf = ip + "D=" + d.Name;
                                            if (!l.Contains(nf) && nf != "")
                                            {
                                                l.Add(nf);
                                            }
                                            nf = ip + "N=" + d.Name;
                                        }
                                        else if (p.StorageType == StorageType.Integer)
                                        {
                                            nf = ip + "I=" + d.Name;
                                            if (!l.Contains(nf) && nf != "")
                                            {
                                                l.Add(nf);
                                            }
                                            nf = ip + "N=" + d.Name;
                                        }
                                        else if (p.StorageType == StorageType.String)
                                        {
                                            nf = ip + "S=" + d.Name;
                                        }
                                        else if (p.StorageType == StorageType.ElementId)
                                        {
                                            nf = ip + "E=" + d.Name;
                                        }

                                        if (!l.Contains(nf) && nf != "")
                                        {
                                            l.Add(nf);
                                        }
                            }
                        }
                    }

                    // The circuit is deleted together with the first of its members that is still
                    // valid, each in its own transaction; the loop stops after that member whether
                    // its deletion succeeded or threw.
                    foreach (Element ele in pc.Elements)
                    {
                        Element e = doc.GetElement(ele.Id);
                        if (e != null) 
                        { 
                           if(e.IsValidObject)
                           {
                                using (Transaction trans3 = new Transaction(doc))
                                {
                                    trans3.Start("delete symbol"); doc.Delete(pc.Id); trans3.Commit();
                                }

                                try
                                {
                                        using (Transaction trans3 = new Transaction(doc))
                                        {
                                            trans3.Start("delete symbol"); doc.Delete(e.Id); trans3.Commit();
                                        }

                                        break;
                                }
                                catch (Exception)
                                {
                                    break;
                                }
                            }
                        }
                    }
            }

            //                           Loop nas famílias exportando as que interessam
            FilteredElementCollector fc2 = new FilteredElementCollector(doc);
            // Every Family in the document is listed; when the symbol-families option is off the
            // list is emptied, so neither the type lines nor the .rfa saving below run.
            IList<Element> aux = fc2.OfClass(typeof(Family)).ToElements();
            if (e_cnx)
            { 
                PIC.SetStatusText("Exportando famílias, aguarde...");
            }
            else
            { 
                aux.Clear();
            }

            // pp is the folder where .rfa copies are written, with tag and tick-mark families
            // going into subfolders of it.
            string pp = PIC.get_path_app();
            // e_c ensures the template-compatibility question is asked at most once per export.
            bool e_c = false;
            foreach (Element e in aux)
            {
                if (e != null)
                {
                    Family uf = e as Family;
                    string nf = "";                                        
                    // Each family category maps to one "#XXXXX# " header tag; conduit fittings and
                    // cable tray fittings share "#C_TUB# ", and a family in any other category
                    // leaves nf empty.
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_CommunicationDevices)
                        nf = "#C_DEV# ";
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_ConduitFitting)
                        nf = "#C_TUB# ";
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_CableTrayFitting)
                        nf = "#C_TUB# ";
                     if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_DataDevices) 
                        nf = "#D_DEV# ";
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_ElectricalEquipment) 
                        nf = "#C_QDR# ";
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures) 
                        nf = "#C_TOM# ";
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_FireAlarmDevices)
                        nf = "#F_DEV# ";
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_LightingDevices)
                        nf = "#C_INT# ";
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures) 
                        nf = "#C_LUM# ";
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_NurseCallDevices) 
                        nf = "#N_DEV# "; 
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_SecurityDevices) 
                        nf = "#S_DEV# ";
                    if (uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_TelephoneDevices) 
                        nf = "#T_DEV# ";

                    // With the save option on, families of the mapped categories plus conduit and
                    // cable tray families are opened as family documents, saved as pp plus the
                    // family name plus ".rfa" overwriting any existing copy, and closed without
                    // saving again.
                    if (e_rfa)
                    { 
                        if (nf.Length>0 || uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_Conduit || uf.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_CableTray) 
                        {
                            Autodesk.Revit.DB.Document editedDoc = doc.EditFamily(uf);
                            string name = uf.Name;

                            SaveAsOptions so = new SaveAsOptions();
                            so.OverwriteExistingFile = true;
                            editedDoc.SaveAs(pp + name + ".rfa", so);
                            editedDoc.Close(false);
                        }
                    }

                    // A mapped family adds its header line, then each of its types below it as an
                    // indented line, which is the block shape the merge step later recognizes.
                    if (nf.Length > 0) 
                    { 
                        lp.Add(nf + uf.Name);                        
                        foreach (ElementId id in uf.GetFamilySymbolIds())
                        {
                            FamilySymbol fs = doc.GetElement(id) as FamilySymbol;
                            if (fs != null)
                            {
                                if (fs.IsValidObject)
                                {
                                    string nl = "";
                                    int r = -1;

                                    // The type's tag comes from its own category and mirrors the
                                    // family tags; r = 3 marks a cable tray fitting, which later
                                    // keeps every writable parameter instead of only the
                                    // electrical and identity groups.
                                    if (fs.Category == null)
                                    {
                                        nl = "";
                                    }
                                    else 
                                    { 
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_CommunicationDevices) 
                                            nl = "\t%C_DEV% ";
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ConduitFitting) 
                                            nl = "\t%C_TUB% ";
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_CableTrayFitting)
                                        {
                                            nl = "\t%C_TUB% ";
                                            r = 3;
                                        }
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_DataDevices) 
                                            nl = "\t%D_DEV% ";
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalEquipment) 
                                            nl = "\t%C_QDR% ";
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtures) 
                                            nl = "\t%C_TOM% ";
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_FireAlarmDevices) 
                                            nl = "\t%F_DEV% ";
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingDevices)
                                            nl = "\t%C_INT% ";
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_LightingFixtures) 
                                            nl = "\t%C_LUM% ";
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_NurseCallDevices) 
                                            nl = "\t%N_DEV% "; 
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_SecurityDevices) 
                                            nl = "\t%S_DEV% "; 
                                        if (fs.Category.Id.IntegerValue == (int)BuiltInCategory.OST_TelephoneDevices) 
                                            nl = "\t%T_DEV% ";
                                    }

                                    // Types whose category is null or unmapped add nothing.
                                    if (nl.Length > 0)
                                    {
                                        lp.Add(nl + fs.Name);
                                            // Only fixtures, luminaires, equipment, lighting
                                            // devices and cable tray fittings get a temporary
                                            // instance for reading their instance parameters; the
                                            // other categories contribute only their name line.
                                            if (nl== "\t%C_TOM% " || nl == "\t%C_LUM% " || nl == "\t%C_QDR% " || nl == "\t%C_INT% " || r==3)
                                            {
                                                FamilyInstance fi = null;

                                                try
                                                {
                                                    // A family symbol has to be active before an
                                                    // instance of it can be placed, so inactive types
                                                    // are activated and the document regenerated in a
                                                    // separate transaction first.
                                                    if (!fs.IsActive && fs != null)
                                                    {
                                                        using (Transaction trans3 = new Transaction(doc))
                                                        {
                                                            trans3.Start("Regenerate");
                                                            fs.Activate(); 
                                                            doc.Regenerate(); 
                                                            trans3.Commit();
                                                        }
                                                    }
                                                    // The instance goes at the origin on the chosen
                                                    // level; if placement throws, the exception is
                                                    // swallowed, fi stays null and this type contributes
                                                    // no parameter lines.
                                                    using (Transaction trans3 = new Transaction(doc))
                                                    {
                                                        trans3.Start("insert symbol");
                                                        XYZ xyz = new XYZ(0, 0, 0);
                                                        fi = doc.Create.NewFamilyInstance(xyz, fs, lvl, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
                                                        trans3.Commit();
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                }

                                                if (fi != null)
                                                {
                                                    Element ex = doc.GetElement(fi.Id);
                                                    List<string> cis = null;
                                                    if (nl == "\t%C_TOM% " || nl == "\t%C_LUM% ")
                                                    {
                                                        // Component prefixes are fetched only for fixtures
                                                        // and luminaires; other placed types skip straight
                                                        // to the parameter scan.
                                                        cis = PIC.fcn_componentes_cjt(ex.Id);
                                                    }

                                                    if (cis != null && cis.Count > 0)
                                                    {
                                                        // A trailing "*" in the list returned by
                                                        // PIC.fcn_componentes_cjt triggers the compatibility
                                                        // question; answering No ends the whole export
                                                        // without writing the text file, though .rfa files
                                                        // already saved stay on disk.
                                                        if (cis[cis.Count - 1] == "*")
                                                        {
                                                            cis.Remove("*");
                                                            if (!e_c && Autodesk.Revit.UI.TaskDialog.Show("Template Incompatível", "Este template tem problemas de compatibilidade com o ProElétrica.\nA importação do Projeto no Revit pode ser incompleta ou incorreta.\n\nDeseja Continuar?", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.No)
                                                            {
                                                                return;
                                                            }
                                                            e_c = true;
                                                        }
                                                    }
                                                    
                                                    // Prefix lines are written only when more than one
                                                    // entry remains after the marker is removed, each as
                                                    // a doubly indented "\t\t%C-PREFX% " line under the
                                                    // type.
                                                    if (cis != null && cis.Count > 1)
                                                    {
                                                        foreach (string s in cis)
                                                        {
                                                            lp.Add("\t\t%C-PREFX% " + s);
                                                        }
                                                    }

                                                    // Only writable instance parameters are recorded,
                                                    // under the type's own tag prefix, e.g. a writable
                                                    // double named Load on a luminaire gives "\t%C_LUM%
                                                    // D=Load" and "\t%C_LUM% N=Load".
                                                    ParameterSetIterator p_iterator = ex.Parameters.ForwardIterator();
                                                    while (p_iterator.MoveNext())
                                                    {
                                                        Autodesk.Revit.DB.Parameter p = p_iterator.Current as Autodesk.Revit.DB.Parameter;
                                                        if (p != null)                                                         
                                                        { 
                                                            if(!p.IsReadOnly)
                                                            {
                                                                InternalDefinition d = p.Definition as InternalDefinition;
                                                                // Parameters must be in one of the electrical or
                                                                // identity groups, except for cable tray fittings
                                                                // where r == 3 accepts every writable one.
                                                                if (d.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_IDENTITY_DATA) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LOADS) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_ELECTRICAL_LIGHTING) || r == 3)                                                                
                                                                { 
                                                                    if (d.Name != null && d.Name.Trim() != "")
                                                                    {
                                                                        string nfp = "";
                                                                        // Same encoding as the circuit section: D= or I=
                                                                        // plus N= for numbers, S= for strings, E= for
                                                                        // element ids, and nothing for other storage types.
                                                                        if (p.StorageType == StorageType.Double)
                                                                        {
                                                                            nfp = nl + "D=" + d.Name;
                                                                            if (!l.Contains(nfp) && nfp != "")
                                                                            {
                                                                                l.Add(nfp);
                                                                            }
                                                                            nfp = nl + "N=" + d.Name;
                                                                        }
                                                                        else if (p.StorageType == StorageType.Integer)
                                                                        {
                                                                            nfp = nl + "I=" + d.Name;
                                                                            if (!l.Contains(nfp) && nfp != "")
                                                                            {
                                                                                l.Add(nfp);
                                                                            }
                                                                            nfp = nl + "N=" + d.Name;
                                                                        }
                                                                        else if (p.StorageType == StorageType.String)
                                                                        {
                                                                            nfp = nl + "S=" + d.Name;
                                                                        }                                          
                                                                        else if (p.StorageType == StorageType.ElementId)
                                                                        {
                                                                            nfp = nl + "E=" + d.Name;
                                                                        }

                                                                        if (!l.Contains(nfp) && nfp != "")
                                                                        {
                                                                            l.Add(nfp);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The temporary instance is deleted in its own
                                                    // transaction once its parameters are read, and the
                                                    // status text is set again.
                                                    using (Transaction trans3 = new Transaction(doc))
                                                    {
                                                        trans3.Start("delete symbol");
                                                        doc.Delete(ex.Id);
                                                        trans3.Commit();
                                                    }
                                                    PIC.SetStatusText("Exportando famílias, aguarde...");
                                                }
                                            }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //                           Loop nos tipos de eletroduto exportando os que interessam
            FilteredElementCollector fc3 = new FilteredElementCollector(doc);
            // Conduit types are processed only when the conduit option is on; otherwise the list
            // is emptied and the loop is skipped.
            aux = fc3.OfClass(typeof(ConduitType)).ToElements();
            if (!e_tub)
            {                
                aux.Clear();
            }
            // css holds the conduit size sets of the document, keyed by standard name, and is
            // searched once for each conduit type.
            ConduitSizeSettings css = ConduitSizeSettings.GetConduitSizeSettings(doc);
            foreach (Element e in aux)
            {
                ConduitType ctp = null;
                if (e != null)
                {
                    ctp = e as ConduitType;
                }

                if (e != null && ctp != null)
                {
                    Element el = null;
                    FamilySymbol fs = null;
                    // The type's parameters are scanned for its standard (an element whose name is
                    // the size-set key) and its default bend family symbol; the scan stops as soon
                    // as both are found.
                    ParameterSetIterator p_iterator = ctp.Parameters.ForwardIterator();
                    while (p_iterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter p = p_iterator.Current as Autodesk.Revit.DB.Parameter;
                        if (p != null)
                        {
                            if (p.HasValue)
                            {
                                InternalDefinition d = p.Definition as InternalDefinition;
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CONDUIT_STANDARD_TYPE_PARAM))
                                {
                                    el = p.Element.Document.GetElement(p.AsElementId());
                                }
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_BEND_PARAM))
                                {
                                    Element e2 = p.Element.Document.GetElement(p.AsElementId());
                                    if (e2 != null)
                                    {
                                        FamilySymbol fsx = e2 as FamilySymbol;
                                        if (fsx != null)
                                        {
                                            fs = fsx;
                                        }
                                    }
                                }
                            }
                        }

                        if (fs != null && el != null)
                        {
                            break;
                        }
                    }

                    string n = "";
                    if (el != null)
                    {
                        n = el.Name;
                    }

                    // The size set is matched by comparing the trimmed key with the standard's
                    // name; with no standard n stays empty and only a key that trims to empty can
                    // match.
                    ConduitSizes ccs = null;
                    foreach (KeyValuePair<string, ConduitSizes> cizw in css)
                    {
                        if (cizw.Key.Trim() == n)
                        {
                            ccs = cizw.Value;
                            break;
                        }
                    }

                    string lcz = "";
                    if (ccs != null)
                    {
                        foreach (ConduitSize cz in ccs)
                        {
                            if (cz.UsedInSizeLists)
                            {
                                // Each nominal diameter used in size lists is appended after a
                                // space, so two used sizes give " a b" with a leading space that
                                // becomes the separator after %FI_MM%.
                                lcz = lcz + " " + PIC.num_to_str(cz.NominalDiameter, true, 1, 0);
                            }
                        }
                    }
                    // A conduit type is listed only when it has at least one used size; the header
                    // tag records whether the type is set up with fittings (#TBE_R#) or not
                    // (#TBE_F#), followed by its bend and size lines.
                    if (lcz.Length > 0)
                    { 
                        if (ctp.IsWithFitting)
                        {
                           lp.Add("#TBE_R# " + ctp.Name);
                        }
                        else
                        {
                            lp.Add("#TBE_F# " + ctp.Name);
                        }
                        if (fs != null)
                            lp.Add("\t%CURVA%" + fs.FamilyName + ":" + fs.Name);                        
                        lp.Add("\t%FI_MM%" + lcz);
                    }

                    // A sample conduit is drawn from (0,10,0) to (5,10,0), which in Revit's
                    // internal feet is a 5-foot run, on the chosen level, only to read its
                    // writable parameters; any failure, including in creation itself, is swallowed
                    // and the loop goes on to the next type.
                    try
                    {
                        Conduit nd = null;
                        using (Transaction tf = new Transaction(doc))
                        {
                            tf.Start("createConduit");
                            XYZ sp = new XYZ(0, 10, 0), ep = new XYZ(5, 10, 0);

                            nd = Conduit.Create(doc, ctp.Id, sp, ep, lvl.Id);

                            tf.Commit();
                        }

                        if (nd != null)
                        {
                            ParameterSetIterator p_it2 = nd.Parameters.ForwardIterator();
                            while (p_it2.MoveNext())
                            {
                                Autodesk.Revit.DB.Parameter p = p_it2.Current as Autodesk.Revit.DB.Parameter;
                                if (p != null)
                                {
                                    if(!p.IsReadOnly)
                                    {
                                        InternalDefinition d = p.Definition as InternalDefinition;
                                        // Writable conduit parameters are kept only from the
                                        // identity, geometry, constraints, text and phasing
                                        // groups.
                                        if (d.ParameterGroup.Equals(BuiltInParameterGroup.PG_IDENTITY_DATA) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_GEOMETRY) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_CONSTRAINTS) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_TEXT) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_PHASING))
                                        { 
                                            if (d.Name != null && d.Name.Trim() != "")
                                            {
                                                string nf = "";
                                                string ip = "\t%E_TUB% ";
                                                // Element-id parameters are not handled here, so for
                                                // them nf stays empty and the final check adds
                                                // nothing.
                                                if (p.StorageType == StorageType.Double)
                                                {
                                                    nf = ip + "D=" + d.Name;
                                                    if (!l.Contains(nf) && nf != "")
                                                    {
                                                        l.Add(nf);
                                                    }
                                                    nf = ip + "N=" + d.Name;
                                                }
                                                else if (p.StorageType == StorageType.Integer)
                                                {
                                                    nf = ip + "I=" + d.Name;
                                                    if (!l.Contains(nf) && nf != "")
                                                    {
                                                        l.Add(nf);
                                                    }
                                                    nf = ip + "N=" + d.Name;
                                                }
                                                else if (p.StorageType == StorageType.String)
                                                {
                                                    nf = ip + "S=" + d.Name;
                                                }
                                                if (!l.Contains(nf) && nf != "")
                                                {
                                                    l.Add(nf);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The sample conduit is deleted in a separate transaction after its
                            // parameters are read.
                            using (Transaction tf = new Transaction(doc))
                            {
                                tf.Start("delete symbol");
                                doc.Delete(nd.Id);
                                tf.Commit();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        
                    }
                }
            }

            // s2 gathers the used sizes of every cable tray size set into one list, which is then
            // written as the size line of every exported tray type.
            string s2 = "";
            aux.Clear();
            //                           Loop nos tamanhos de bandeja exportando os que interessam
            if (e_tub)
            {
                FilteredElementCollector fc4 = new FilteredElementCollector(doc);
                // Tray sizes are read only when the conduit option is on; otherwise aux stays
                // cleared and s2 stays empty.
                aux = fc4.OfClass(typeof(CableTraySizes)).ToElements();
            }
            foreach (Element e in aux)
            {
                CableTraySizes cs = null;
                if (e != null)
                {
                    cs = e as CableTraySizes;
                }

                if (e != null && cs != null)
                {
                    foreach (MEPSize cz in cs)
                    {
                        if (cz.UsedInSizeLists)
                        {
                            s2 = s2 + " " + PIC.num_to_str(cz.NominalDiameter, true, 1, 0);
                        }
                    }
                }
            }

            // The list is cleared again so that with the conduit option off the tray-type loop
            // below does not run.
            aux.Clear();
            //                           Loop nos tipos de Eletrocalha exportando os que interessam
            if (e_tub)
            {
                FilteredElementCollector fc4 = new FilteredElementCollector(doc);
                aux = fc4.OfClass(typeof(CableTrayType)).ToElements();
            }
            foreach (Element e in aux)
            {
                // Without any used tray size no tray type is exported; the loop stops on its first
                // pass.
                if (s2 == "")
                {
                    break;
                }

                CableTrayType cs = null;
                if (e != null) 
                {
                    cs = e as CableTrayType;
                }

                // Only tray types set up with fittings are exported.
                if (e != null && cs != null && cs.IsWithFitting == true)
                {
                    FamilySymbol fs = null;
                    FamilySymbol fs2 = null;
                    FamilySymbol fs3 = null;
                    FamilySymbol fs4 = null;
                    FamilySymbol fs5 = null;
                    FamilySymbol fs6 = null;
                    FamilySymbol fs7 = null;
                    FamilySymbol fs8 = null;
                    FamilySymbol fs9 = null;
                    // The type's default fitting symbols are read from nine built-in parameters,
                    // one variable per fitting kind, and each stays null when its parameter has no
                    // family symbol.
                    ParameterSetIterator p_iterator = cs.Parameters.ForwardIterator();
                    while (p_iterator.MoveNext())
                    {
                        Autodesk.Revit.DB.Parameter p = p_iterator.Current as Autodesk.Revit.DB.Parameter;
                        if (p != null)
                        {
                            if (p.HasValue)
                            {
                                InternalDefinition d = p.Definition as InternalDefinition;
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_HORIZONTAL_BEND_PARAM))
                                {
                                    Element e2 = p.Element.Document.GetElement(p.AsElementId());
                                    if (e2 != null)
                                    {
                                        FamilySymbol fsx = e2 as FamilySymbol;
                                        if (fsx != null)
                                        {
                                            fs = fsx;
                                        }
                                    }
                                }
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_VERTICAL_INNER_BEND_PARAM))
                                {
                                    Element e2 = p.Element.Document.GetElement(p.AsElementId());
                                    if (e2 != null)
                                    {
                                        FamilySymbol fsx = e2 as FamilySymbol;
                                        if (fsx != null)
                                        {
                                            fs2 = fsx;
                                        }
                                    }
                                }
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_VERTICAL_OUTER_BEND_PARAM))
                                {
                                    Element e2 = p.Element.Document.GetElement(p.AsElementId());
                                    if (e2 != null)
                                    {
                                        FamilySymbol fsx = e2 as FamilySymbol;
                                        if (fsx != null)
                                        {
                                            fs3 = fsx;
                                        }
                                    }
                                }
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_TEE_PARAM))
                                {
                                    Element e2 = p.Element.Document.GetElement(p.AsElementId());
                                    if (e2 != null)
                                    {
                                        FamilySymbol fsx = e2 as FamilySymbol;
                                        if (fsx != null)
                                        {
                                            fs4 = fsx;
                                        }
                                    }
                                }
                                // The up and down tees' symbols feed the %TE__U% and %TE__D% lines.
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLE_TRAY_UP_TEE_TYPE_PARAM))
                                {
                                    Element e2 = p.Element.Document.GetElement(p.AsElementId());
                                    if (e2 != null)
                                    {
                                        FamilySymbol fsx = e2 as FamilySymbol;
                                        if (fsx != null)
                                        {
                                            fs5 = fsx;
                                        }
                                    }
                                }
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CABLE_TRAY_DOWN_TEE_TYPE_PARAM))
                                {
                                    Element e2 = p.Element.Document.GetElement(p.AsElementId());
                                    if (e2 != null)
                                    {
                                        FamilySymbol fsx = e2 as FamilySymbol;
                                        if (fsx != null)
                                        {
                                            fs6 = fsx;
                                        }
                                    }
                                }
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_CROSS_PARAM))
                                {
                                    Element e2 = p.Element.Document.GetElement(p.AsElementId());
                                    if (e2 != null)
                                    {
                                        FamilySymbol fsx = e2 as FamilySymbol;
                                        if (fsx != null)
                                        {
                                            fs7 = fsx;
                                        }
                                    }
                                }
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_TRANSITION_PARAM))
                                {
                                    Element e2 = p.Element.Document.GetElement(p.AsElementId());
                                    if (e2 != null)
                                    {
                                        FamilySymbol fsx = e2 as FamilySymbol;
                                        if (fsx != null)
                                        {
                                            fs8 = fsx;
                                        }
                                    }
                                }
                                if (d.BuiltInParameter.Equals(BuiltInParameter.RBS_CURVETYPE_DEFAULT_UNION_PARAM))
                                {
                                    Element e2 = p.Element.Document.GetElement(p.AsElementId());
                                    if (e2 != null)
                                    {
                                        FamilySymbol fsx = e2 as FamilySymbol;
                                        if (fsx != null)
                                        {
                                            fs9 = fsx;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Only trough and ladder trays produce header lines; other shapes still get
                    // the sample tray below but no type block.
                    string r = "";
                    if (cs.ShapeType.Equals(CableTrayShape.Trough))
                    {
                        r = "CALHA";
                    }
                    else if (cs.ShapeType.Equals(CableTrayShape.Ladder))
                    {
                        r = "LEITO";
                    }
                    
                    // Each tray block has a "#CTE_R# " header, one indented line per fitting
                    // found, written as family name and type name joined by ":", and finally the
                    // shared size line.
                    if (r!="")
                    { 
                        lp.Add("#CTE_R# " + cs.Name);
                        if (fs != null)
                            lp.Add("\t%C_HOR%" + fs.FamilyName + ":" + fs.Name);                        
                        if (fs2 != null)
                            lp.Add("\t%C_V_I%" + fs2.FamilyName + ":" + fs2.Name);                        
                        if (fs3 != null)
                            lp.Add("\t%C_V_E%" + fs3.FamilyName + ":" + fs3.Name);                        
                        if (fs4 != null)
                            lp.Add("\t%TE__H%" + fs4.FamilyName + ":" + fs4.Name);                        
                        if (fs5 != null)
                            lp.Add("\t%TE__U%" + fs5.FamilyName + ":" + fs5.Name);                        
                        if (fs6 != null)
                            lp.Add("\t%TE__D%" + fs6.FamilyName + ":" + fs6.Name);                        
                        if (fs7 != null)
                            lp.Add("\t%CRUZE%" + fs7.FamilyName + ":" + fs7.Name);                        
                        if (fs8 != null)
                            lp.Add("\t%TRANS%" + fs8.FamilyName + ":" + fs8.Name);                        
                        if (fs9 != null)
                            lp.Add("\t%UNION%" + fs9.FamilyName + ":" + fs9.Name);                        
                        lp.Add("\t%FI_MM%" + s2);
                    }

                    // A sample cable tray is drawn like the sample conduit, and its writable
                    // parameters in the same five groups are recorded under "\t%E_CTE% "; failures
                    // are swallowed and the tray is deleted afterwards.
                    try
                    {
                        CableTray nd = null;
                        using (Transaction tf = new Transaction(doc))
                        {
                            tf.Start("createCableTray");
                            XYZ sp = new XYZ(0, 10, 0), ep = new XYZ(5, 10, 0);

                            nd = CableTray.Create(doc, cs.Id, sp, ep, lvl.Id);

                            tf.Commit();
                        }

                        if (nd != null)
                        {
                            ParameterSetIterator p_it2 = nd.Parameters.ForwardIterator();
                            while (p_it2.MoveNext())
                            {
                                Autodesk.Revit.DB.Parameter p = p_it2.Current as Autodesk.Revit.DB.Parameter;
                                if (p != null)
                                {
                                    if (!p.IsReadOnly)
                                    {
                                        InternalDefinition d = p.Definition as InternalDefinition;
                                        if (d.ParameterGroup.Equals(BuiltInParameterGroup.PG_IDENTITY_DATA) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_GEOMETRY) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_CONSTRAINTS) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_TEXT) || d.ParameterGroup.Equals(BuiltInParameterGroup.PG_PHASING))
                                        {
                                            if (d.Name != null && d.Name.Trim() != "")
                                            {
                                                string nf = "";
                                                string ip = "\t%E_CTE% ";
                                                if (p.StorageType == StorageType.Double)
                                                {
                                                    nf = ip + "D=" + d.Name;
                                                    if (!l.Contains(nf) && nf != "")
                                                    {
                                                        l.Add(nf);
                                                    }
                                                    nf = ip + "N=" + d.Name;
                                                }
                                                else if (p.StorageType == StorageType.Integer)
                                                {
                                                    nf = ip + "I=" + d.Name;
                                                    if (!l.Contains(nf) && nf != "")
                                                    {
                                                        l.Add(nf);
                                                    }
                                                    nf = ip + "N=" + d.Name;
                                                }
                                                else if (p.StorageType == StorageType.String)
                                                {
                                                    nf = ip + "S=" + d.Name;
                                                }
                                                if (!l.Contains(nf) && nf != "")
                                                {
                                                    l.Add(nf);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            using (Transaction tf = new Transaction(doc))
                            {
                                tf.Start("delete symbol");
                                doc.Delete(nd.Id);
                                tf.Commit();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            //                           Loop nos símbolos das anotações exportando os que interessam
            if (e_tag)
            {
                // fam holds the family names already handled, so each tag family is saved only
                // once even though it has several types.
                List<string> fam = new List<string>();
                List<ElementFilter> fl = new List<ElementFilter>();
                fl.Add(new ElementCategoryFilter(BuiltInCategory.OST_ElectricalFixtureTags));
                fl.Add(new ElementCategoryFilter(BuiltInCategory.OST_LightingFixtureTags));
                fl.Add(new ElementCategoryFilter(BuiltInCategory.OST_LightingDeviceTags));
                fl.Add(new ElementCategoryFilter(BuiltInCategory.OST_GenericAnnotation));
                fl.Add(new ElementCategoryFilter(BuiltInCategory.OST_WireTags));

                LogicalOrFilter lor = new LogicalOrFilter(fl);
                FilteredElementCollector cl = new FilteredElementCollector(doc);
                // The category filters match both types and placed tags; only elements that cast
                // to FamilySymbol yield a family, so placed tags are passed over.
                foreach (Element x in cl.WherePasses(lor))
                {
                    FamilySymbol fs = x as FamilySymbol;
                    Family fi = null;
                    if (fs != null)
                    {
                        fi = fs.Family;
                    }
                    try
                    {
                        if (fi != null && !fam.Contains(fi.Name))
                        {
                            fam.Add(fi.Name);

                            string n2 = fi.Name;
                            // Families named UNIFILAR_..._PIC, or starting with FIAÇÃO_PIC in any
                            // case or Fiação_PIC, are skipped; n2.ToUpper() is culture-sensitive,
                            // so the second check also compares the raw name.
                            if (n2.ToUpper().StartsWith("UNIFILAR_") && n2.ToUpper().EndsWith("_PIC"))
                            {
                                continue;
                            }
                            if (n2.ToUpper().StartsWith("FIAÇÃO_PIC") || n2.StartsWith("Fiação_PIC"))
                            {
                                continue;
                            }


                            // The category decides the subfolder of pp the .rfa goes into;
                            // families in none of the five categories are skipped.
                            string r = "";
                            if (fi.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_ElectricalFixtureTags) 
                                r = "TAGS_EF"; 
                            if (fi.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_LightingFixtureTags) 
                                r = "TAGS_LF";
                            if (fi.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_LightingDeviceTags) 
                                r = "TAGS_LD";
                            if (fi.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_GenericAnnotation) 
                                r = "TAGS_GA";
                            if (fi.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_WireTags) 
                                r = "TAGS_W";

                            if (r == "")
                            {
                                continue;
                            }

                            // Each family is opened, saved as subfolder\name.rfa overwriting any
                            // existing file and closed unsaved; any exception while opening or
                            // saving is swallowed so one failing family does not stop the rest.
                            Autodesk.Revit.DB.Document editedDoc = doc.EditFamily(fi);

                            SaveAsOptions so = new SaveAsOptions();
                            so.OverwriteExistingFile = true;
                            editedDoc.SaveAs(pp + r + "\\" + n2 + ".rfa", so);
                            editedDoc.Close(false);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            //                           Loop nos símbolos de marcas de fiação exportando os que interessam
            if (e_wir)
            {
                // Same pattern as the tag loop, for wire tick mark families only, saved into the
                // WIRE_TM subfolder.
                List<string> fam = new List<string>();
                List<ElementFilter> fl = new List<ElementFilter>();
                fl.Add(new ElementCategoryFilter(BuiltInCategory.OST_WireTickMarks));

                LogicalOrFilter lor = new LogicalOrFilter(fl);
                FilteredElementCollector cl = new FilteredElementCollector(doc);
                foreach (Element x in cl.WherePasses(lor))
                {
                    FamilySymbol fs = x as FamilySymbol;
                    Family fi = null;
                    if (fs != null)
                    {
                        fi = fs.Family;
                    }
                    try
                    {
                        if (fi != null && !fam.Contains(fi.Name))
                        {
                            fam.Add(fi.Name);

                            string n2 = fi.Name;

                            string r = "";
                           if (fi.FamilyCategoryId.IntegerValue == (int)BuiltInCategory.OST_WireTickMarks)  r = "WIRE_TM";
                            
                            if (r == "")
                            {
                                continue;
                            }
                            
                            Autodesk.Revit.DB.Document editedDoc = doc.EditFamily(fi);

                            SaveAsOptions so = new SaveAsOptions();
                            so.OverwriteExistingFile = true;
                            editedDoc.SaveAs(pp + r + "\\" + n2 + ".rfa", so);
                            editedDoc.Close(false);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            //                           Grava os dados das famílias de diferentes categorias

            if (e_utz || e_cir || e_cnx || e_tub)
            {

                // ln keeps the lines of an existing file that the new export does not regenerate;
                // they are written before the new family lines.
                List<string> ln = new List<string>();

                TextWriter wf;
                // Answering No overwrites the existing file completely; Yes merges it and first
                // copies it line by line into arq + ".BAK".
                if (pi.Exists)
                {
                    if (TaskDialogResult.Yes == Autodesk.Revit.UI.TaskDialog.Show("Arquivo Existente","Manter o conteúdo atual do arquivo?",TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) )
                    {
                        e_manter = true;
                        // Every line read is also written to the backup, so once the loop reaches
                        // the end the .BAK holds a full copy of the old file.
                        TextWriter wa = new StreamWriter(arq + ".BAK");
                        StreamReader rf = File.OpenText(arq);
                        string a = null;
                        if (!rf.EndOfStream)
                        { 
                            a = rf.ReadLine();
                            wa.WriteLine(a);
                        }

                        while (a != null)
                        {
                            // A header is a line of at least 9 characters, not #PARAM#, shaped
                            // like "#XXXXX# " or "%XXXXX% ", e.g. "#C_LUM# Downlight" has "#" at
                            // index 0 and "# " at index 6.
                            if (a.Length >= 9 && a.Substring(0,7)!="#PARAM#")
                            {                                    
                                if ((a.Substring(0, 1).Equals("#") && a.Substring(6, 2).Equals("# ")) || (a.Substring(0, 1).Equals("%") && a.Substring(6, 2).Equals("% ")))
                                {
                                    // A header that this run also produced in lp is dropped
                                    // together with the indented lines under it, since the new
                                    // export writes that block again; headers not produced now
                                    // fall through and are kept in ln with their children.
                                    if (lp.Contains(a))
                                    {
                                        if (!rf.EndOfStream)
                                        {
                                            a = rf.ReadLine();
                                            wa.WriteLine(a);
                                        }
                                        else
                                        {
                                            a = null;
                                        }

                                        while (a != null && a.Length >= 9)
                                        {
                                            // Lines under a header are "\t#XXXXX# ", "\t%XXXXX%"
                                            // (the fitting and size lines have no space after the
                                            // closing %), or any line starting with two tabs; the
                                            // first line of another shape, or shorter than 9
                                            // characters, ends the block and is then handled by
                                            // the outer loop.
                                            if ((a.Substring(0, 2).Equals("\t#") && a.Substring(7, 2).Equals("# ")) || (a.Substring(0, 2).Equals("\t%") && a.Substring(7, 1).Equals("%")) || a.Substring(0, 3).Equals("\t\t%") || a.Substring(0, 3).Equals("\t\t#"))
                                            {
                                                if (!rf.EndOfStream)
                                                {
                                                    a = rf.ReadLine();
                                                    wa.WriteLine(a);
                                                }
                                                else
                                                {
                                                    a = null;
                                                }
                                                continue;
                                            }

                                            break;
                                        }

                                        continue;
                                    }
                                }
                            }

                            // Lines of the old #PARAM# section that look like "\t%XXXXX% ..." are
                            // merged into l unless already present, so parameters exported earlier
                            // survive a run that no longer finds them.
                            if (a.Length >= 7 && a.Substring(0, 7) == "#PARAM#")
                            {
                                if (!rf.EndOfStream)
                                {
                                    a = rf.ReadLine();
                                    wa.WriteLine(a);
                                }
                                else
                                {
                                    a = null;
                                }

                                while (a != null && a.Length >= 9 && a.Substring(0, 2).Equals("\t%") && a.Substring(7, 2).Equals("% "))
                                {
                                    if (!l.Contains(a))
                                    {
                                        l.Add(a);
                                    }

                                    if (!rf.EndOfStream)
                                    {
                                        a = rf.ReadLine();
                                        wa.WriteLine(a);
                                    }
                                    else
                                    {
                                        a = null;
                                    }
                                }

                                continue;
                            }

                            // Every other non-blank line except the old end marker is kept in ln.
                            if (a != "%FIM%" && a.Trim()!="")
                            {
                                ln.Add(a);
                            } 

                            if (!rf.EndOfStream)
                            {
                                a = rf.ReadLine();
                                wa.WriteLine(a);
                            }
                            else
                            {
                                a = null;
                            }
                        }

                        rf.Close();
                        wa.Close();
                    }
                }

                // The file is rewritten in a fixed order: language line, kept old lines, family
                // and type lines, the #PARAM# header, parameter lines and the %FIM% end marker,
                // which the merge step above relies on.
                wf = new StreamWriter(arq);
                wf.WriteLine("#LANG#=" + PIC.fcn_string_in_lang("ENU"));
                
                foreach (string s in ln)
                {
                    wf.WriteLine(s);
                }
                foreach (string s in lp)
                {
                    wf.WriteLine(s);
                }
                wf.WriteLine("#PARAM# ");
                foreach (string s in l)
                {
                    wf.WriteLine(s);
                }

                wf.WriteLine("%FIM%");
                wf.Close();

                PIC.SetStatusText("");

                // The final message names the backup only when the old content was kept.
                if (e_manter)
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Exportação Concluída", "Exportado o arquivo:\n" + arq + "\n\nCriado o Backup:\n" + arq + ".BAK");
                }
                else
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Exportação Concluída", "Exportado o arquivo:\n" + arq);
                }
            }
            else
            {
                // With only tags or wire selected there is no text file, just the saved .rfa
                // copies.
                PIC.SetStatusText("");
                Autodesk.Revit.UI.TaskDialog.Show("Exportação Concluída", "Exportação Concluída");
            }
        }
        
        /// <summary>
        /// Entry point of the command: stores the Revit objects for later use, shows a menu and
        /// runs the chosen utility; every branch returns Succeeded, including cancels and rejected
        /// views.
        /// </summary>
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData,ref string message,Autodesk.Revit.DB.ElementSet elements)
        {
            // These three assignments must come first, since exp_fam reads the active document
            // through PIC_V.V.Doc.
            PIC_V.V.Doc = commandData.Application.ActiveUIDocument;
            PIC_V.V.App = commandData.Application.Application;
            PIC_V.V.UiApp = commandData.Application;

            // The fourth menu entry is offered only when this specific family file exists on the
            // machine.
            FileInfo di = new FileInfo(@"C:\Users\dev_user\Desktop\REVIT SDK DEV\Family\Fiação_PIC.rfa");            
            List<string> l = new List<string>();
            l.Add("Criar ou Editar Nível/Pavimento");
            l.Add("Configurar Visualização da Prancha");
            l.Add("Exportar Famílias para o ProElétrica");
            if (di.Exists)
            {
                l.Add("Filtrar Visibilidade");
            }
            // et is compared with 1 to 4 in the order the labels are added; any other value, such
            // as from a cancelled menu, reaches the final return with nothing done.
            int et = PIC.get_option("Utilitários",l);
            if(et==1)
            {
                // Creates a level named "Piso" with the values passed to PIC.fcn_create_level.
                PIC.fcn_create_level(PIC_V.V.Doc.Document, "Piso", 0, 2800, 0, 50, true, null);

                return Result.Succeeded;
            }
            else if (et == 2)
            {
                // The view-sheet setup needs a plan view, so any other active view only gets a
                // notice.
                ViewPlan vp = PIC_V.V.Doc.Document.ActiveView as ViewPlan;
                if (vp == null)
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Aviso", "Esta vista não é uma planta baixa.\n\nClique em uma planta baixa antes de executar este comando.");
                }
                else
                {
                    PIC.fcn_cfg_viewplan(vp, 2800.0, 0.0, 50, true, null);
                }
            }
            else if (et == 3)
            {
                // The return value of get_open_view is not checked, so exp_fam works with whatever
                // view is active afterwards and runs its own level checks.
                PIC.get_open_view(ViewType.FloorPlan, 1, 2, true, 3, "Utilizar a Vista para exportar as famílias:");
                exp_fam();
                return Result.Succeeded;
            }
            else if (et == 4)
            { 
                
                Document d = PIC_V.V.Doc.Document;
                Selection s = PIC_V.V.Doc.Selection;
                
                
                // This option works on a family document only, since it uses the FamilyManager's
                // parameters.
                if (!d.IsFamilyDocument)
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Aviso","Este arquivo não é uma família.");
                    return Result.Succeeded;
                }

                // Every family parameter with a non-empty name becomes a choice in the visibility
                // list.
                IList<FamilyParameter> e = d.FamilyManager.GetParameters();
                List<string> l2 = new List<string>();
                foreach(FamilyParameter f in e)
                {
                    if (f != null && f.Definition.Name != null && f.Definition.Name != "")
                    {
                        l2.Add(f.Definition.Name);
                    }
                }
                // Sorting happens before the "all" entry is appended, so that entry is always last
                // and t can detect it by index.
                l2.Sort();
                l2.Add("***TODOS***");

                if (l2.Count == 0)
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Aviso", "Nenhum objeto atende ao critério");
                    return Result.Succeeded;
                }

                bool t = false;
                string nm = "FNT";
                bool h = true;
                // The loop repeats while the last pass found no subcategory names, asking for a
                // parameter again each time.
                while (h)
                {
                    h = false;
                    // A negative index means the list was cancelled, which ends the command.
                    et = PIC.get_list("Visível em:", l2);
                    if (et < 0)
                    {
                        return Result.Succeeded;
                    }

                    nm = l2[et];
                    t = (et == l2.Count - 1);

                    IList<ElementId> def2 = null;

                    // The current selection is searched when there is one, otherwise every element
                    // of the active view; since each pass ends by selecting its result, a later
                    // pass searches the previous result, or the whole view again when that result
                    // was empty.
                    if (s.GetElementIds().Count > 0) 
                    {
                        def2 = s.GetElementIds().ToList<ElementId>(); 
                    }
                    else 
                    { 
                        def2 = new FilteredElementCollector(d, d.ActiveView.Id).ToElementIds().ToList<ElementId>(); 
                    }

                    IList<ElementId> ir = new List<ElementId>();
                    List<string> ln = new List<string>();

                    foreach (ElementId id2 in def2) 
                    { 
                        Element ex = d.GetElement(id2);
                        if (ex != null)
                        {
                            // An element qualifies when its visibility parameter is tied to a
                            // family parameter with the chosen name, or to any named one when the
                            // last "all" entry was picked.
                            Parameter p2 = ex.get_Parameter(BuiltInParameter.IS_VISIBLE_PARAM);
                            if (p2 != null)
                            {
                                FamilyParameter pf2 = d.FamilyManager.GetAssociatedFamilyParameter(p2);
                                if (pf2 != null)
                                {
                                    if (pf2.Definition.Name != null && "" != pf2.Definition.Name.Trim() && (pf2.Definition.Name == nm || t))
                                    {
                                        ir.Add(ex.Id);


                                        ParameterSetIterator parmeters = ex.Parameters.ForwardIterator();
                                        while (parmeters.MoveNext())
                                        {
                                            Autodesk.Revit.DB.Parameter param = parmeters.Current as Autodesk.Revit.DB.Parameter;
                                            if (param != null)
                                            {
                                                InternalDefinition d2 = param.Definition as InternalDefinition;
                                                // These four built-in parameters can point to a
                                                // graphics style; the category names of those styles
                                                // become the subcategory choices.
                                                if (d2.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_PLUS_INVISIBLE || d2.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_PLUS_INVISIBLE_MINUS_ANALYTICAL || d2.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_FORSYMBOLS || d2.BuiltInParameter == BuiltInParameter.FAMILY_ELEM_SUBCATEGORY)
                                                {
                                                    if (param.StorageType == StorageType.ElementId)
                                                    {
                                                        Element e2 = d.GetElement(param.AsElementId());
                                                            if (e2 != null)
                                                            {
                                                                if (e2.GetType() == typeof(GraphicsStyle))
                                                                {
                                                                    GraphicsStyle g = e2 as GraphicsStyle;
                                                                    if (g != null)
                                                                    {
                                                                        if (g.GraphicsStyleCategory.Name != null)
                                                                        {
                                                                            if (!ln.Contains(g.GraphicsStyleCategory.Name))
                                                                            {
                                                                                ln.Add(g.GraphicsStyleCategory.Name);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            } 
                        
                        }                    
                    }

                    // Finding no subcategory names makes the outer loop ask for a parameter again,
                    // after the current result has been selected below.
                    h = (ln.Count==0);

                    if (ln.Count > 0)
                    {
                        ln.Sort();
                        et = -1;
                        // Picking a subcategory narrows the result to elements whose styles belong
                        // to it; cancelling this list keeps the unnarrowed result.
                        et = PIC.get_list("Subcategoria:", ln);
                        if (et >= 0)
                        {
                            string sl = ln[et];
                            // Elements are filtered by the same four parameters, and an element is
                            // added once for each of its parameters that matches.
                            IList<ElementId> ir2 = new List<ElementId>();
                            foreach (ElementId id2 in ir)
                            {
                                Element ex = d.GetElement(id2);
                                if (ex != null)
                                {
                                    ParameterSetIterator parmeters = ex.Parameters.ForwardIterator();
                                    while (parmeters.MoveNext())
                                    {
                                        Autodesk.Revit.DB.Parameter param = parmeters.Current as Autodesk.Revit.DB.Parameter;
                                        if (param != null)
                                        {
                                            InternalDefinition d2 = param.Definition as InternalDefinition;
                                            if (d2.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_PLUS_INVISIBLE || d2.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_PLUS_INVISIBLE_MINUS_ANALYTICAL || d2.BuiltInParameter == BuiltInParameter.FAMILY_CURVE_GSTYLE_FORSYMBOLS || d2.BuiltInParameter == BuiltInParameter.FAMILY_ELEM_SUBCATEGORY)
                                            {
                                                if (param.StorageType == StorageType.ElementId)
                                                {
                                                    Element e2 = d.GetElement(param.AsElementId());
                                                    if (e2 != null)
                                                    {
                                                        if (e2.GetType() == typeof(GraphicsStyle)) 
                                                        {
                                                            GraphicsStyle g = e2 as GraphicsStyle;
                                                            if(g != null)
                                                            {
                                                                if (g.GraphicsStyleCategory.Name != null)
                                                                {
                                                                    if (sl == g.GraphicsStyleCategory.Name)
                                                                    {
                                                                        ir2.Add(id2);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }  
                            }
                            ir = ir2;
                        }
                    }
                    // The selection is cleared first, so an empty result leaves nothing selected
                    // before the notice is shown.
                    IList<ElementId> ialx = new List<ElementId>();
                    s.SetElementIds(ialx);

                    if (ir.Count == 0)
                    {
                        Autodesk.Revit.UI.TaskDialog.Show("Aviso", "Nenhum objeto atende ao critério");
                    }
                    else
                    {                    
                        s.SetElementIds(ir);
                    }
                }
                return Result.Succeeded; 
            }

            // Reached for option 2 and for any menu value outside 1 to 4.
            return Result.Succeeded;
        }
    }
}
