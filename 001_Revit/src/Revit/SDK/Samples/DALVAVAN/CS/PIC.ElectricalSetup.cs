/*
 * Adds Brazilian-standard electrical setup to the document held by PIC_V.V: a marker shared
 * parameter, voltage types, distribution systems and copper wire types with their temperature
 * ratings, insulation and sizes. If the marker parameter is missing, it first copies parameters,
 * distribution systems, voltage types, legend and schedule views and wire tick mark families from
 * a template document, which it opens itself and saves back after conversion when none is passed
 * in. Only when that copy did not happen does it build the voltages and distribution systems by
 * hand from fixed string tables. Wire types are always checked against a packed string table and
 * any that are missing are created. When the caller passes no transaction, the method opens and
 * commits its own, one for the template copy and one for the rest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class PIC
    {
        #region set instance params
        /// <summary>
        /// Edits PIC_V.V.Doc.Document, not docTemplateOpened, which is only used as a copy source.
        /// With a null tx the method starts and commits its own transactions. With a non-null tx
        /// every edit, including the element copy, goes into the caller's transaction, which must
        /// already be started and which the caller commits.
        /// </summary>
        public static void set_electrical_params(Document docTemplateOpened, Transaction tx)
        {
            Document doc = PIC_V.V.Doc.Document;
            // The named parameter acts as a marker. When it already exists, the whole
            // template-copy block is skipped.
            ParameterElement param = (from e in new FilteredElementCollector(doc).OfClass(typeof(ParameterElement)).Cast<ParameterElement>()
                                      where e.Name.Equals("Seção do Condutor Adotado") select e).FirstOrDefault();
            // Set only after CopyElements returns without throwing. It decides whether voltages
            // and distribution systems are later built by hand.
            bool transfered = false;
            bool ownTransaction = tx == null;
            List<string> namesFamiliasTemplate = new List<string>();
            bool param_wires_type_added = param != null;

            if (!param_wires_type_added)
            {
                // Starts as the caller's template. It stays null when none was passed and no
                // template file could be opened, in which case nothing is copied.
                Document docTemplate = docTemplateOpened;
                bool tempTemplate = false;
                string templateFile = "";
                bool movedTemplate = false;
                string sourceFile = "";
                string userTemplate = "";
                FileInfo fU = null;
                if (docTemplateOpened == null)
                {
                    templateFile = get_path_app() + "template_pe_pic.rvt";
                    FileInfo f = new FileInfo(templateFile);
                    string openTemplateFile = templateFile;
                    fU = new FileInfo(get_path_app() + "UPD_TEMPLATE.TXT");
                    // Conversion is needed when the shared template is absent or the
                    // UPD_TEMPLATE.TXT flag file exists. The user-folder template is tried first,
                    // then the .DAT file.
                    if (!f.Exists || fU.Exists)
                    {
                        TaskDialog.Show("Aviso", "O Template será convertido para esta versão do Revit, isto pode demorar um pouco.\nEsta Conversão é feita apenas uma vez para o mesmo template.");
                        openTemplateFile = get_path_app(true) + "template_usr.rvt";
                        userTemplate = openTemplateFile;
                        f = new FileInfo(openTemplateFile);
                        if (!f.Exists)
                        {
                            // em rede - alterar o template nao esta dando certo, portanto cria template temporario
                            openTemplateFile = get_path_app(true) + "RVT_PE_PIC.DAT";
                            f = new FileInfo(openTemplateFile);
                            if (f.Exists)
                            {
                                // The .DAT file is renamed to the user template path so it can be
                                // opened as an .rvt, and it is moved back after the document is
                                // closed.
                                movedTemplate = true;
                                sourceFile = openTemplateFile;
                                openTemplateFile = userTemplate;
                                File.Move(sourceFile, userTemplate);
                                f = new FileInfo(openTemplateFile);
                            }
                        }
                        // Marks that the opened template must be saved over templateFile
                        // afterwards, so later runs skip the conversion.
                        tempTemplate = true;
                    }
                    // Any failure to open leaves docTemplate null, so the copy is skipped and the
                    // hand-built setup further down runs instead.
                    try
                    {
                        if (f.Exists)
                        {
                            docTemplate = PIC_V.V.App.OpenDocumentFile(openTemplateFile);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                if (docTemplate != null)
                {
                    IList<Element> paramsDocTemplateOpened = new FilteredElementCollector(docTemplate).OfClass(typeof(ParameterElement)).ToElements();
                    List<ElementId> elementsCopy = new List<ElementId>();
                    // Collects every template ParameterElement whose name is not yet used by a
                    // ParameterElement in the target document. The target is queried again for
                    // each one.
                    foreach (Element e in paramsDocTemplateOpened)
                    {
                        ParameterElement parametro = e as ParameterElement;
                        param = null;
                        if (parametro != null)
                        {
                            param = (from p in new FilteredElementCollector(doc).OfClass(typeof(ParameterElement)).Cast<ParameterElement>()
                                     where p.Name.Equals(parametro.Name) select p).FirstOrDefault();
                        }
                        if (param == null)
                        {
                            elementsCopy.Add(e.Id);
                        }
                    }
                    // All distribution system and voltage types of the template are queued without
                    // checking for name clashes in the target.
                    DistributionSysTypeSet distriTypes = docTemplate.Settings.ElectricalSetting.DistributionSysTypes;
                    if (distriTypes != null)
                    {
                        foreach (DistributionSysType distriType in distriTypes)
                        {
                            elementsCopy.Add(distriType.Id);
                        }
                    }
                    VoltageTypeSet voltageTypes = docTemplate.Settings.ElectricalSetting.VoltageTypes;
                    if (voltageTypes != null)
                    {
                        foreach (VoltageType voltageType in voltageTypes)
                        {
                            elementsCopy.Add(voltageType.Id);
                        }
                    }

                    List<View> viewsOpenedutils = new FilteredElementCollector(docTemplate).OfClass(typeof(View)).Cast<View>().ToList();
                    List<View> viewsutils = new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>().ToList();
                    foreach (View viewOpenedutils in viewsOpenedutils)
                    {
                        // Only legends and schedules are copied, and only when the target has no
                        // view with the same view type and name.
                        if (viewOpenedutils.ViewType == ViewType.Legend || viewOpenedutils.ViewType == ViewType.Schedule)
                        {
                            bool contin = false;
                            foreach (View viewutils in viewsutils)
                            {
                                if (viewOpenedutils.ViewType == viewutils.ViewType && viewOpenedutils.Name == viewutils.Name)
                                {
                                    contin = true;
                                    break;
                                }
                            }
                            if (!contin)
                            {
                                elementsCopy.Add(viewOpenedutils.Id);
                            }
                        }
                    }
                    // These wire tick mark family names are compared in upper case. Each one found
                    // in the target is removed, so only the missing ones are copied.
                    namesFamiliasTemplate = new List<string>();
                    namesFamiliasTemplate.Add("FASE");
                    namesFamiliasTemplate.Add("NEUTRO");
                    namesFamiliasTemplate.Add("TERRA");

                    // The OR filter wraps a single category filter, so it matches exactly the wire
                    // tick mark category.
                    IList<ElementFilter> filterList = new List<ElementFilter>();
                    filterList.Add(new ElementCategoryFilter(BuiltInCategory.OST_WireTickMarks));
                    LogicalOrFilter categoryFilter = new LogicalOrFilter(filterList);

                    foreach (Element e in new FilteredElementCollector(doc).WherePasses(categoryFilter))
                    {
                        FamilySymbol familySymbol = e as FamilySymbol;
                        Family family = null;
                        if (familySymbol != null)
                        {
                            family = familySymbol.Family;
                        }
                        if (family != null && namesFamiliasTemplate.Contains(family.Name.ToUpper()))
                        {
                            namesFamiliasTemplate.Remove(family.Name.ToUpper());
                        }
                    }
                    if (namesFamiliasTemplate.Count > 0)
                    {
                        categoryFilter = new LogicalOrFilter(filterList);
                        foreach (Element e in new FilteredElementCollector(docTemplate).WherePasses(categoryFilter))
                        {
                            FamilySymbol familySymbol = e as FamilySymbol;
                            Family family = null;
                            if (familySymbol != null)
                            {
                                family = familySymbol.Family;
                            }
                            if (family != null && namesFamiliasTemplate.Contains(family.Name.ToUpper()))
                            {
                                // A family may have several symbols, so its id is added only once
                                // while each matching symbol id is added.
                                if (!elementsCopy.Contains(family.Id))
                                {
                                    elementsCopy.Add(family.Id);
                                }
                                elementsCopy.Add(familySymbol.Id);
                            }
                        }
                    }
                    CopyPasteOptions options = new CopyPasteOptions();
                    try
                    {
                        if (ownTransaction)
                        {
                            tx = new Transaction(doc);
                            tx.Start("insert parameter");
                        }
                        // Every queued id is copied in one call with an identity transform. If it
                        // throws, an own transaction is rolled back and transfered stays false.
                        ElementTransformUtils.CopyElements(
                           docTemplate, elementsCopy, doc, Transform.Identity, options);
                        transfered = true;
                        if (ownTransaction)
                        {
                            tx.Commit();
                        }
                    }
                    catch (Exception)
                    {
                        if (ownTransaction && tx != null && tx.GetStatus() == TransactionStatus.Started)
                        {
                            tx.RollBack();
                        }
                    }
                    // Cleanup applies only to a template opened here. A caller-supplied template
                    // is left open.
                    if (docTemplateOpened == null)
                    {
                        if (tempTemplate)
                        {
                            SaveAsOptions saveOptions = new SaveAsOptions();
                            saveOptions.OverwriteExistingFile = true;
                            // Overwrites the shared template path with the converted document and
                            // removes the flag file, so the conversion dialog does not appear
                            // again.
                            docTemplate.SaveAs(templateFile, saveOptions);
                            if (fU.Exists)
                            {
                                fU.Delete();
                            }
                        }
                        // Closed without saving. Any save already happened through SaveAs above.
                        docTemplate.Close(false);
                        if (movedTemplate)
                        {
                            try
                            {
                                // Restores the .DAT file. A failure here is ignored.
                                File.Move(userTemplate, sourceFile);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            // A fresh own transaction covers everything from here down, including the wire types,
            // which are checked even when the template copy succeeded.
            if (ownTransaction)
            {
                tx = new Transaction(doc);
                tx.Start("insert parameter");
            }
            ICollection<Element> elementsutils = null;
            // The hand-built setup runs only when no template elements were copied, whether
            // because the marker existed, the template could not be opened or the copy failed.
            if (!transfered)
            {
                // Standard voltages still to be provided. Each one already present in the document
                // is removed below.
                List<string> voltages = new List<string>(new string[] { "127", "220", "380" });
                List<string> distributions = new List<string>(new string[] {
                    "S N 2 000 127 127/220V Mofásico (F+N+T)", "S N 3 220 127 127/220V Bifásico (2F+N+T)", "S N 3 220 127 127/220V Bifásico (2F+T)",
                    "T W 4 220 127 127/220V Trifásico (3F+N+T)", "S N 2 000 220 220/380V Monofásico (F+N+T)", "S N 3 380 220 220/380V Bifásico (2F+N+T)",
                    "T W 4 380 220 220/380V Trifásico (3F+N+T)"
                });
                FilteredElementCollector collector1 = new FilteredElementCollector(doc);
                elementsutils = collector1.OfClass(typeof(VoltageType)).ToElements();
                foreach (Element e in elementsutils)
                {
                    VoltageType voltageType = e as VoltageType;
                    if (voltageType != null)
                    {
                        // Voltages are compared as text formatted by num_to_str, so a type whose
                        // ActualValue formats as "220" counts as present.
                        string voltageStr = num_to_str(voltageType.ActualValue, false, 1, 0);
                        if (voltages.Contains(voltageStr))
                        {
                            voltages.Remove(voltageStr);
                        }
                    }
                }
                // Existing voltage types are reassigned in collection order, one missing voltage
                // each, until the list is empty. Types already holding one of the standard values
                // are skipped.
                if (voltages.Count > 0)
                {
                    foreach (Element e in elementsutils)
                    {
                        VoltageType voltageType = e as VoltageType;
                        if (voltageType != null && !new string[] { "127", "220", "380" }.Contains(num_to_str(voltageType.ActualValue, false, 1, 0)))
                        {
                            // Limits are truncated-to-int percentages of the nominal value. If
                            // str_to_num("220") yields 220, then min = Convert.ToInt32(201.08) =
                            // 201 and max = Convert.ToInt32(229.9) = 230.
                            var voltageValue = str_to_num(voltages[0]);
                            var minVoltage = Convert.ToInt32((str_to_num(voltages[0]) * 0.914));
                            var maxVoltage = Convert.ToInt32((str_to_num(voltages[0]) * 1.045));
                            voltageType.SetVoltageValue(voltageValue, minVoltage, maxVoltage);
                            voltageType.Name = voltages[0] + "V";
                            voltages.RemoveAt(0);
                        }
                        if (voltages.Count == 0)
                        {
                            break;
                        }
                    }
                    while (voltages.Count > 0)
                    {
                        // Voltages still missing are created by duplicating the first collected
                        // voltage type, so at least one voltage type must exist in the document
                        // here.
                        VoltageType tipoTemp = elementsutils.ElementAt(0) as VoltageType;
                        VoltageType voltageTypeNew = tipoTemp.Duplicate(voltages[0] + "V") as VoltageType;
                        var voltageValue = str_to_num(voltages[0]);
                        var minVoltage = Convert.ToInt32((str_to_num(voltages[0]) * 0.914));
                        var maxVoltage = Convert.ToInt32((str_to_num(voltages[0]) * 1.045));
                        voltageTypeNew.SetVoltageValue(voltageValue, minVoltage, maxVoltage);
                        voltages.RemoveAt(0);
                    }
                }

                FilteredElementCollector collector;
                collector = new FilteredElementCollector(doc);
                // Collected again so that it includes the types renamed or duplicated above, which
                // are matched by value further down.
                IList<Element> voltageTypes = collector.OfClass(typeof(VoltageType)).ToElements();

                collector = new FilteredElementCollector(doc);
                elementsutils = collector.OfClass(typeof(DistributionSysType)).ToElements();
                // Without any distribution system there is nothing to duplicate, so only an error
                // dialog is shown.
                if (elementsutils.Count <= 0)
                {
                    TaskDialog.Show("Erro", "Não existe nenhum sistema de distribuição, é necessário criar ao menos 1 sistema de distribuição nas configurações de energia.");
                }
                else
                {
                    DistributionSysType distributionTemp = null;
                    foreach (Element e in elementsutils)
                    {
                        DistributionSysType distributionType = e as DistributionSysType;
                        if (distributionType != null)
                        {
                            List<string> strDatas = new List<string>();
                            foreach (string distribution in distributions)
                            {
                                // Each table entry carries six fixed-width code fields in its
                                // first 14 characters. The display name starts at index 14 and is
                                // what gets compared with existing names.
                                if (distributionType.Name == (distribution).Substring(14))
                                {
                                    strDatas.Add(distribution);
                                }
                            }
                            while (strDatas.Count > 0)
                            {
                                distributions.Remove(strDatas[0]);
                                strDatas.RemoveAt(0);
                            }
                            // A type with neither voltage set is reused as the working copy. If
                            // several qualify, the last one collected wins.
                            if (distributionType.VoltageLineToGround == null && distributionType.VoltageLineToLine == null)
                            {
                                distributionTemp = distributionType;
                            }
                        }
                    }
                    // Without a reusable type, the first distribution system is duplicated with a
                    // "_TEMP-DUP" suffix to act as the working copy.
                    if (distributionTemp == null && distributions.Count > 0)
                    {
                        distributionTemp = elementsutils.ElementAt(0) as DistributionSysType;
                        distributionTemp = distributionTemp.Duplicate(distributionTemp.Name + "_TEMP-DUP") as DistributionSysType;
                    }

                    if (distributionTemp != null && distributions.Count > 0)
                    {
                        DistributionSysType distribution = distributionTemp;
                        // Every entry except the last gets a fresh duplicate of the working copy.
                        // The last entry renames and reconfigures the working copy itself, so no
                        // "_TEMP-DUP" type is left behind.
                        while (distributions.Count > 0)
                        {
                            if (distributions.Count > 1)
                            {
                                distributionTemp = distribution.Duplicate(distribution.Name + "_TEMP-DUP") as DistributionSysType;
                            }
                            else
                            {
                                distributionTemp = distribution;
                            }
                            distributionTemp.Name = distributions[0].Substring(14);
                            // Field layout of an entry: index 0 is the phase ("T" for
                            // three-phase), index 2 the configuration ("W" for wye), index 4 the
                            // wire count, 6–8 line-to-line and 10–12 line-to-ground volts. "T W 4
                            // 380 220 …" gives three-phase, wye, 4 wires, LL 380 and LG 220.
                            if (distributions[0].Substring(0, 1) == "T")
                            {
                                distributionTemp.ElectricalPhase = ElectricalPhase.ThreePhase;
                            }
                            else
                            {
                                distributionTemp.ElectricalPhase = ElectricalPhase.SinglePhase;
                            }
                            // Single-phase entries get an undefined configuration. A three-phase
                            // entry whose field is not "W" becomes delta.
                            if (distributions[0].Substring(0, 1) != "T")
                            {
                                distributionTemp.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Undefined;
                            }
                            else if (distributions[0].Substring(2, 1) == "W")
                            {
                                distributionTemp.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Wye;
                            }
                            else
                            {
                                distributionTemp.ElectricalPhaseConfiguration = ElectricalPhaseConfiguration.Delta;
                            }
                            distributionTemp.NumWires = Convert.ToInt32(distributions[0].Substring(4, 1));
                            VoltageType voltageTemp = null;
                            foreach (Element e in voltageTypes)
                            {
                                VoltageType voltageType = e as VoltageType;
                                // The line-to-ground voltage type is the first whose ActualValue
                                // equal_num matches with tolerance 0.1. If none matches, the
                                // existing value is kept.
                                if (voltageType != null && equal_num(voltageType.ActualValue, str_to_num(distributions[0].Substring(10, 3)), 0.1))
                                {
                                    voltageTemp = voltageType;
                                    break;
                                }
                            }
                            // A field of "000" means no line-to-ground voltage. For example, "S N
                            // 2 000 127 …" leaves LL unset and sets LG to the 127 V type.
                            if (Convert.ToInt32(distributions[0].Substring(10, 3)) == 0)
                            {
                                voltageTemp = null;
                            }
                            if (voltageTemp != null)
                            {
                                distributionTemp.VoltageLineToGround = voltageTemp;
                            }
                            voltageTemp = null;
                            foreach (Element e in voltageTypes)
                            {
                                VoltageType voltageType = e as VoltageType;
                                if (voltageType != null && equal_num(voltageType.ActualValue, str_to_num(distributions[0].Substring(6, 3)), 0.1))
                                {
                                    voltageTemp = voltageType;
                                    break;
                                }
                            }
                            // A zero line-to-line field, or no matching type, clears any
                            // line-to-line voltage the duplicated type inherited. Line-to-ground
                            // is not cleared in the same way.
                            if (Convert.ToInt32(distributions[0].Substring(6, 3)) == 0)
                            {
                                voltageTemp = null;
                            }
                            if (voltageTemp != null)
                            {
                                distributionTemp.VoltageLineToLine = voltageTemp;
                            }
                            else if (distributionTemp.VoltageLineToLine != null)
                            {
                                distributionTemp.VoltageLineToLine = null;
                            }
                            distributions.RemoveAt(0);
                        }
                    }
                    else if (distributions.Count > 0)
                    {
                        TaskDialog.Show("Erro", "Não foi possível criar o sistema de distribuição.");
                    }
                }
            }

            // Each wire entry has three "$"-separated parts: material specs, sizes and display
            // name. The specs split on "%" into conductor, insulation, a third field and the
            // temperature rating name. Each "%"-separated size splits on "|" into size label,
            // ampacity and diameter in mm, as in "16(76A)|76|17".
            namesFamiliasTemplate = new List<string>();
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$16(76A)|76|17%4,0(32A)|32|5%25,0(101A)|101|26%35,0(125A)|125|36%6,0(41A)|41|7%50,0(151A)|151|50%10,0(57A)|57|11%2,5(24A)|24|3%70,0(192A)|192|70$[Cu/PVC/750V/70°]-Un-B1-2Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$10,0(57A)|57|10%16,0(76A)|76|16%4,0(32A)|32|4%2,5(24A)|24|2%1,5(17,5A)|17|2%25,0(101A)|101|25%6,0(41A)|41|6%35,0(125A)|125|35$[Cu/PVC/750V/70°]-Un-B1-2Cc (Ilum.)");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$10,0(50A)|50|11%50,0(134A)|134|50%25,0(89A)|89|26%35,0(110A)|110|36%4,0(28A)|28|5%16,0(68A)|68|17%2,5(21A)|21|3%70,0(171A)|171|70%6,0(36A)|36|7$[Cu/PVC/750V/70°]-Un-B1-3Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$4,0(30A)|30|5%6,0(38A)|38|7%35,0(111A)|111|36%2,5(23A)|23|3%25,0(90A)|90|26%16,0(69A)|69|17%10,0(52A)|52|11$[Cu/PVC/750V/70°]-Mp-B2-2Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$35,0(99A)|99|36%6,0(34A)|34|7%16,0(62A)|62|18%25,0(80A)|80|26%4,0(27A)|27|5%10,0(46A)|46|12%2,5(20A)|20|4$[Cu/PVC/750V/70°]-Mp-B2-3Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$16,0(61A)|61|17%2,5(19,5A)|19|3%6,0(34A)|34|7%35,0(99A)|99|36%25,0(80A)|80|26%4,0(26A)|26|5%10,0(46A)|46|11$[Cu/PVC/750V/70°]-Un-A1-2Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$35,0(89A)|89|36%4,0(24A)|24|5%2,5(18A)|18|3%25,0(73A)|73|26%16,0(56A)|56|17%10,0(42A)|42|11%6,0(31A)|31|7$[Cu/PVC/750V/70°]-Un-A1-3Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$10,0(43A)|43|12%4,0(25A)|25|6%25,0(75A)|75|27%6,0(32A)|32|8%16,0(57A)|57|18%35,0(92A)|92|37%2,5(18,5A)|18|4$[Cu/PVC/750V/70°]-Mp-A2-2Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$4,0(23A)|23|6%6,0(29A)|29|8%2,5(17,5A)|17|4%25,0(68A)|68|27%35,0(83A)|83|37%16,0(52A)|52|18%10,0(39A)|39|12$[Cu/PVC/750V/70°]-Mp-A2-3Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$2,5(27A)|27|4%4,0(36A)|36|6%10,0(63A)|63|12%16,0(85A)|85|18%35,0(138A)|138|37%6,0(46A)|46|8%25,0(112A)|112|27$[Cu/PVC/750V/70°]-Un-C-2Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$2,5(24A)|24|4%6,0(41A)|41|8%4,0(32A)|32|6%10,0(57A)|57|12%16,0(76A)|76|18%35,0(119A)|119|37%25,0(96A)|96|27$[Cu/PVC/750V/70°]-Un-C-3Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$35,0(125A)|125|35%25,0(104A)|104|25%2,5(29A)|29|3%4,0(38A)|38|5%16,0(81A)|81|17%6,0(47A)|47|7%10,0(63A)|63|10$[Cu/PVC/750V/70°]-Un-D-2Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$16,0(67A)|67|18%2,5(24A)|24|3%35,0(103A)|103|36%10,0(52A)|52|11%6,0(39A)|39|6%4,0(31A)|31|4%25,0(86A)|86|26$[Cu/PVC/750V/70°]-Un-D-3Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$6,0(51A)|51|7%10,0(70A)|70|11%4,0(40A)|40|5%35,0(148A)|148|36%25,0(119A)|119|26%2,5(30A)|30|3%16,0(94A)|94|17$[Cu/PVC/750V/70°]-Mp-E-2Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$10,0(60A)|60|11%2,5(25A)|25|3%16,0(80A)|80|17%4,0(34A)|34|5%25,0(101A)|101|26%6,0(43A)|43|7%35,0(126A)|126|36$[Cu/PVC/750V/70°]-Mp-E-3Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$4,0(41A)|41|5%2,5(31A)|31|3%6,0(53A)|53|7%16,0(99A)|99|17%35,0(162A)|162|36%10,0(73A)|73|11%25,0(131A)|131|26$[Cu/PVC/750V/70°]-Un-F-2Cc");
            namesFamiliasTemplate.Add("Cu%PVC%750V%70$25(110A)|110|26%2,5(24A)|24|3%10,0(60A)|60|11%35,0(137A)|137|36%16,0(82A)|82|17%6,0(43A)|43|7%4,0(33A)|33|5$[Cu/PVC/750V/70°]-Un-F-3Cc");
            namesFamiliasTemplate.Add("Cu%EPR-XLP%/0,6-1k%90$25,0(101A)|101|27%16,0(79A)|79|18%35,0(122A)|122|37%10,0(61A)|61|13$[Cu/EPR-XLPE/0,6-1kV/90°]-Un-D-3Cc");
            namesFamiliasTemplate.Add("Cu%EPR-XLP%/0,6-1k%90$35,0(146A)|146|38%16,0(95A)|95|18%25,0(121A)|121|28%10,0(73A)|73|12$[Cu/EPR-XLPE/0,6-1kV/90°]-Un-D-2Cc");

            FilteredElementCollector collector2 = new FilteredElementCollector(doc);
            elementsutils = collector2.OfClass(typeof(WireType)).ToElements();
            foreach (Element e in elementsutils)
            {
                WireType m_WireType = e as WireType;
                if (m_WireType != null)
                {
                    var wiretype = "";
                    foreach (string wiretypetest in namesFamiliasTemplate)
                    {
                        // An entry counts as existing when a WireType has its display name either
                        // with or without the square brackets. Matched entries are removed, so
                        // only missing wire types are built below.
                        var nametest = str_to_list(wiretypetest, "$").Last();
                        var nametesttemp = nametest;
                        while (nametesttemp.IndexOf("[") >= 0)
                        {
                            nametesttemp = nametesttemp.Remove(nametesttemp.IndexOf("["), 1);
                        }
                        while (nametesttemp.IndexOf("]") >= 0)
                        {
                            nametesttemp = nametesttemp.Remove(nametesttemp.IndexOf("]"), 1);
                        }
                        if (nametesttemp.Equals(m_WireType.Name) || nametest.Equals(m_WireType.Name))
                        {
                            wiretype = wiretypetest;
                            break;
                        }
                    }
                    if (wiretype != "" && namesFamiliasTemplate.Contains(wiretype))
                    {
                        namesFamiliasTemplate.Remove(wiretype);
                    }
                }
            }

            WireConduitType emconduit = null;
            Dictionary<string, WireConduitType> conduitTypes = new Dictionary<string, WireConduitType>();
            // Keyed by name. When two conduit types share a name, the first one seen is kept.
            foreach (WireConduitType conduit in doc.Settings.ElectricalSetting.WireConduitTypes)
            {
                if (!conduitTypes.ContainsKey(conduit.Name))
                {
                    conduitTypes.Add(conduit.Name, conduit);
                }
            }
            // The English name is preferred, then the Portuguese one. Otherwise whatever conduit
            // type is first in the dictionary is used.
            if (conduitTypes.ContainsKey("Non-Magnetic"))
            {
                emconduit = conduitTypes["Non-Magnetic"];
            }
            else if (conduitTypes.ContainsKey("Não Magnetico"))
            {
                emconduit = conduitTypes["Não Magnetico"];
            }
            else
            {
                KeyValuePair<string, WireConduitType> key = conduitTypes.ElementAt(0);
                emconduit = key.Value;
            }

            WireMaterialType wiremerial = null;
            // The first non-null wire material serves as the base that every new wire material is
            // derived from.
            foreach (Element e in doc.Settings.ElectricalSetting.WireMaterialTypes)
            {
                if (e != null && wiremerial == null)
                {
                    wiremerial = e as WireMaterialType;
                    break;
                }
            }
            // Without a base material no wire material can be added, so the list is emptied and no
            // wire types are created.
            if (wiremerial == null)
            {
                namesFamiliasTemplate.Clear();
            }

            // Entries are consumed from the front. Every path through the body, including the skip
            // on a failed removal, must RemoveAt(0), or the loop never ends.
            while (namesFamiliasTemplate.Count > 0)
            {
                var wire_str = namesFamiliasTemplate[0];
                List<string> wire_data = str_to_list(wire_str, "$");
                var name = wire_data.Last();
                var strics = wire_data[1];
                wire_data = str_to_list(wire_data[0], "%");
                var conductorMaterial = wire_data[0];
                var isolationMaterial = wire_data[1];
                var conductorMaxOperatingTemperature = wire_data[2];
                var isolationMaxOperatingTemperature = wire_data[3];

                // Brackets are stripped, so "[Cu/PVC/750V/70°]-Un-B1-2Cc" becomes
                // "Cu/PVC/750V/70°-Un-B1-2Cc". This same name is used for the new material and the
                // new wire type.
                while (name.IndexOf("[") >= 0)
                {
                    name = name.Remove(name.IndexOf("["), 1);
                }
                while (name.IndexOf("]") >= 0)
                {
                    name = name.Remove(name.IndexOf("]"), 1);
                }
                wire_data = str_to_list(strics, "%");
                WireMaterialType wireMaterialType = doc.Settings.ElectricalSetting.AddWireMaterialType(name, wiremerial);
                TemperatureRatingType temps = null;
                TemperatureRatingType tempProject = null;
                // temps ends as the last in-use rating of the new material, and tempProject as the
                // rating whose name equals the entry's temperature field, for example "70".
                foreach (Element temptemp in wireMaterialType.TemperatureRatings)
                {
                    if (temptemp != null)
                    {
                        TemperatureRatingType tempiInuse = temptemp as TemperatureRatingType;
                        if (tempiInuse != null)
                        {
                            if (tempiInuse.IsInUse)
                            {
                                temps = tempiInuse;
                            }
                            if (tempiInuse.Name.Equals(isolationMaxOperatingTemperature))
                            {
                                tempProject = tempiInuse;
                            }
                        }
                    }

                }
                // When both exist and differ, the named rating is removed and the in-use one is
                // kept, to be renamed below. If removal throws, the whole entry is skipped.
                if (temps != null || tempProject != null)
                {
                    if (tempProject == null)
                    {
                        tempProject = temps;
                    }
                    else if (temps != null && !temps.Equals(tempProject))
                    {
                        try
                        {
                            wireMaterialType.RemoveTemperatureRatingType(tempProject);
                            tempProject = temps;
                        }
                        catch (Exception)
                        {
                            namesFamiliasTemplate.RemoveAt(0);
                            continue;
                        }
                    }
                }
                if (tempProject != null)
                {
                    // AddTemperatureRatingType is called with tempProject as the second argument,
                    // so a rating with the entry's temperature name is created from it and used
                    // from here on.
                    if (!tempProject.Name.Equals(isolationMaxOperatingTemperature))
                    {
                        tempProject = wireMaterialType.AddTemperatureRatingType(isolationMaxOperatingTemperature, tempProject);
                    }
                    InsulationType isolationType = null;
                    // Reuses an insulation type with the entry's material name if the rating
                    // already has one. Otherwise a new one is added.
                    foreach (Element type in tempProject.InsulationTypes)
                    {
                        InsulationType type_ = type as InsulationType;
                        if (type_ != null && type.Name.Equals(isolationMaterial))
                        {
                            isolationType = type_;
                        }
                    }
                    if (isolationType == null)
                    {
                        isolationType = tempProject.AddInsulationType(isolationMaterial);
                    }
                    // Adds one correction factor, 1.0 at 30, to the rating used for the new wire
                    // type.
                    tempProject.AddCorrectionFactor(30, 1.0);
                    List<string> strics_temp = new List<string>();
                    foreach (string wire_data_item in wire_data)
                    {
                        strics_temp.Add(str_to_list(wire_data_item, "|")[0]);
                    }
                    // Sizes whose label is not in the entry are removed before the new ones are
                    // added. Removal failures are ignored.
                    List<WireSize> wiresizesTodel = new List<WireSize>();
                    foreach (WireSize wire in tempProject.WireSizes)
                    {
                        if (wire != null && !strics_temp.Contains(wire.Size))
                        {
                            wiresizesTodel.Add(wire);
                        }
                    }
                    foreach (WireSize wireTodel in wiresizesTodel)
                    {
                        try
                        {
                            tempProject.RemoveWireSize(wireTodel);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    WireSize Wiresize = null;
                    foreach (string strings_wires in wire_data)
                    {
                        List<string> strings_wire = str_to_list(strings_wires, "|");
                        if (strings_wire.Count == 3)
                        {
                            try
                            {
                                // The diameter field is converted from mm with mm_to_unit_int.
                                // Sizes that throw on parsing or on adding, for example a
                                // duplicate label, are skipped silently.
                                WireSize wire = tempProject.AddWireSize(strings_wire[0], Convert.ToInt64(strings_wire[1]), mm_to_unit_int(str_to_num(strings_wire[2])));
                                if (wire != null)
                                {
                                    // The added size with the largest diameter becomes the size
                                    // passed to AddWireType. If no size was added, null is passed.
                                    if (Wiresize == null || wire.Diameter > Wiresize.Diameter)
                                    {
                                        Wiresize = wire;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    // The wire type combines the new material, the chosen rating and insulation,
                    // the largest size, the conduit type chosen above, 1.0, false and the default
                    // NeutralMode.
                    WireType wireType = doc.Settings.ElectricalSetting.AddWireType(name, wireMaterialType, tempProject, isolationType, Wiresize, 1.0, false, default(NeutralMode), emconduit);
                    if (wireType != null)
                    {
                        foreach (Parameter p in wireType.GetOrderedParameters())
                        {
                            // The built-in enclosure-type parameter of the new wire type is set to
                            // 0.
                            if (p != null && p.Definition != null && ((p.Definition as InternalDefinition).BuiltInParameter).Equals(BuiltInParameter.ELEC_ENCLOSURE_TYPE))
                            {
                                p.Set(0);
                            }
                        }
                        // Every rating other than the entry's own is removed from the new
                        // material, and tempProject is pointed at the surviving rating with that
                        // name. Failures are ignored.
                        foreach (Element tempRemoval in wireMaterialType.TemperatureRatings)
                        {
                            if (tempRemoval != null)
                            {
                                TemperatureRatingType TemperatureRatingRemove = tempRemoval as TemperatureRatingType;
                                if (TemperatureRatingRemove != null)
                                {
                                    if (TemperatureRatingRemove.Name.Equals(isolationMaxOperatingTemperature))
                                    {
                                        tempProject = TemperatureRatingRemove;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            wireMaterialType.RemoveTemperatureRatingType(TemperatureRatingRemove);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        // Removes every insulation type except the entry's own from the kept
                        // rating.
                        List<Element> typesTodel = new List<Element>();
                        foreach (Element type in tempProject.InsulationTypes)
                        {
                            InsulationType type_ = type as InsulationType;
                            if (type_ != null && !type.Name.Equals(isolationMaterial))
                            {
                                typesTodel.Add(type);
                            }
                        }

                        foreach (Element typeTodel in typesTodel)
                        {
                            try
                            {
                                tempProject.RemoveInsulationType(typeTodel as InsulationType);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // Sizes not in the entry are marked not in use before removal. Labels that
                        // survive are recorded so the re-add pass below skips them.
                        wiresizesTodel = new List<WireSize>();
                        List<string> namesUsed = new List<string>();
                        foreach (WireSize wire in tempProject.WireSizes)
                        {
                            if (wire != null)
                            {
                                if (!strics_temp.Contains(wire.Size))
                                {
                                    wire.InUse = false;
                                    wiresizesTodel.Add(wire);
                                }
                                else
                                {
                                    namesUsed.Add(wire.Size);
                                }
                            }
                        }
                        foreach (WireSize wireTodel in wiresizesTodel)
                        {
                            try
                            {
                                tempProject.RemoveWireSize(wireTodel);
                            }
                            catch (Exception)
                            {
                            }
                        }

                        // Second add pass. Only labels not already on the rating are added, which
                        // fills in sizes that did not exist after the first pass or were lost in
                        // the cleanup above.
                        foreach (string strings_wires in wire_data)
                        {
                            List<string> strings_wire = str_to_list(strings_wires, "|");
                            if (strings_wire.Count == 3 && !namesUsed.Contains(strings_wire[0]))
                            {
                                try
                                {
                                    WireSize wire = tempProject.AddWireSize(strings_wire[0], Convert.ToInt64(strings_wire[1]), mm_to_unit_int(str_to_num(strings_wire[2])));
                                    if (wire != null)
                                    {
                                        if (Wiresize == null || wire.Diameter > Wiresize.Diameter)
                                        {
                                            Wiresize = wire;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
                // Consumes the entry whether or not a wire type was created.
                namesFamiliasTemplate.RemoveAt(0);
            }
            // Commits only an own transaction. A caller-supplied transaction stays open for the
            // caller to commit.
            if (ownTransaction)
            {
                tx.Commit();
            }
        }
        #endregion
    }
}
