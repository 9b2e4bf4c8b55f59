/*
 * Works out and records cable data for the circuits of one electrical panel. First it finds the
 * panel from the first circuit and builds a report title from it. It then merges stored options
 * with settings saved on the panel, passes them through the ten-argument overload A, saves the
 * result back, and shows dfForm over a dfParam object. After the form closes it reads that
 * object's per-circuit value lists (ldatcir), labels, descriptions and table rows. From these it
 * may write a text report, a CSV file and a schedule view, depending on the export options.
 * Finally, in one transaction, it writes values back onto each circuit, picks a cable type, sets
 * the load current and stores the largest length on the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;
using Autodesk.Revit.Attributes;
using Revit.SDK.Samples.DALVAVAN.CS;
using System.Data;

namespace A
{
    partial class B
    {
        /// <summary>
        /// circuits and circuitElements are keyed by circuit name, and the same keys are later
        /// looked up in data.ldatcir. A circuit in ldatcir but not in circuits is skipped by both
        /// the report loop and the parameter loop. Early exits return null: empty or null input, a
        /// panel that can't be resolved, a null options result, or a cancelled form.
        /// </summary>
        public static List<List<string>> A(Dictionary<string, ElectricalSystem> circuits, Dictionary<string, List<ElementId>> circuitElements, Dictionary<ElementId, List<ElementId>> ways)
        {
            // Every GetElement call, collector, transaction and CableType query below uses this
            // one document, so all circuits and the panel must belong to it.
            Document doc = V.Doc.Document;
            List<List<string>> result = new List<List<string>>();


            // All three dictionaries must be non-null and non-empty. If any is not, the method
            // returns null before any dialog is shown or any element is read.
            if (circuits == null || circuits.Count == 0 || circuitElements == null || circuitElements.Count == 0 || ways == null || ways.Count == 0)
            {
                return null;
            }


            // data is the single object shared with dfForm: the options and input dictionaries go
            // in before ShowDialog, and the computed collections are read back from it afterwards.
            dfParam data = new dfParam();

            data.m_Titulo = asa.auj.aDf();
            // The panel name starts as the value of asa.auj.Sx(). The comparison further down uses
            // this same value to tell whether a real panel name was found.
            data.m_Nome_Quadro = asa.auj.Sx();

            Element panel = null;
            Parameter par = null;



            // Only the first entry of circuits is consulted. The panel found here is used for the
            // report title, for the settings read and written below, and for the final length
            // write, whichever circuits follow.
            panel = circuits.ElementAt(0).Value.BaseEquipment; //infos circuito base para recuperar quadro
            if (panel != null)
            {
                // The panel is fetched again by its Id from the document. If either this lookup or
                // BaseEquipment itself is null, the method returns null.
                panel = doc.GetElement(circuits.ElementAt(0).Value.BaseEquipment.Id);
                if (panel != null)
                {
                    // The panel name is taken only when the parameter exists, has a value and
                    // stores a string. Otherwise the default from Sx() stays and the title is left
                    // unchanged below.
                    par = panel.get_Parameter(BuiltInParameter.RBS_ELEC_PANEL_NAME);
                    if (par != null)
                    {
                        if (par.HasValue)
                        {
                            if (par.StorageType == StorageType.String)
                            {
                                // When a Level comes back for the panel, its name is added after
                                // the panel name between two asa.auj strings. For example, panel
                                // "P1" on level "L2" gives "P1" + aDp() + "L2" + Ce().
                                Level level = global::A.a.I(panel);
                                if (level != null)
                                {
                                    data.m_Nome_Quadro = par.AsString() + asa.auj.aDp() + level.Name + asa.auj.Ce();
                                }
                                else
                                {
                                    data.m_Nome_Quadro = par.AsString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }



            // The panel name is added to the title only when it differs from the Sx() default, so
            // a panel without a usable name parameter keeps the plain title.
            if (!data.m_Nome_Quadro.Equals(asa.auj.Sx()))
            {
                data.m_Titulo = data.m_Titulo + asa.auj.aDp() + data.m_Nome_Quadro + asa.auj.Ce();
            }



            // Each of these six values has a fixed position, 0 to 5, in every options list this
            // method reads or writes: format, dt, unit, dec, algblu and dec_meter, in that order.
            int v_format = 0;
            double v_dt = 2;
            int v_unit = 0;
            int v_dec = 1;
            int v_algblu = 0;
            double v_dec_meter = 1.0;


            // Entries are read only up to the list's length. A list with three entries updates
            // format, dt and unit and leaves dec, algblu and dec_meter at their defaults.
            List<string> options = global::A.a.g(global::A.a.B(true) + asa.auj.aDQ());
            if (options != null)
            {
                if (options.Count > 0)
                {
                    v_format = global::A.a.j(options[0]);
                }
                if (options.Count > 1)
                {
                    v_dt = global::A.a.J(options[1]);
                }
                if (options.Count > 2)
                {
                    v_unit = global::A.a.j(options[2]);
                }
                if (options.Count > 3)
                {
                    v_dec = global::A.a.j(options[3]);
                }
                if (options.Count > 4)
                {
                    v_algblu = global::A.a.j(options[4]);
                }
                if (options.Count > 5)
                {
                    v_dec_meter = global::A.a.J(options[5]);
                }
            }


            // Values saved on the panel under the six asa.auj keys override the stored list key by
            // key. So the order of precedence is the literal defaults, then the stored list, then
            // the panel dictionary.
            Dictionary<string, string> panelSettings = global::A.a.B(panel);
            if (panelSettings != null)
            {
                if (panelSettings.ContainsKey(asa.auj.BQ()))
                {
                    v_format = global::A.a.j(panelSettings[asa.auj.BQ()]);
                }
                if (panelSettings.ContainsKey(asa.auj.Bq()))
                {
                    v_dt = global::A.a.J(panelSettings[asa.auj.Bq()]);
                }
                if (panelSettings.ContainsKey(asa.auj.Br()))
                {
                    v_unit = global::A.a.j(panelSettings[asa.auj.Br()]);
                }
                if (panelSettings.ContainsKey(asa.auj.BS()))
                {
                    v_dec = global::A.a.j(panelSettings[asa.auj.BS()]);
                }
                if (panelSettings.ContainsKey(asa.auj.aR()))
                {
                    v_algblu = global::A.a.j(panelSettings[asa.auj.aR()]);
                }
                if (panelSettings.ContainsKey(asa.auj.Bs()))
                {
                    v_dec_meter = global::A.a.J(panelSettings[asa.auj.Bs()]);
                }
            }


            // A null result ends the method with null. Otherwise entries 0 to 5 of the returned
            // list are read without a count check, so it must hold at least six entries.
            options = A(v_format, v_dt, v_unit, v_dec, v_algblu, v_dec_meter, null, null, null, null);
            if (options == null)
            {
                return null;
            }
            v_format = global::A.a.j(options[0]);
            v_dt = global::A.a.J(options[1]);
            v_unit = global::A.a.j(options[2]);
            v_dec = global::A.a.j(options[3]);
            v_algblu = global::A.a.j(options[4]);
            v_dec_meter = global::A.a.J(options[5]);


            // The dictionary is rebuilt with the same six keys holding the final option strings.
            // It is written to the panel and reused later, when each circuit's values[7] is
            // compared with the Bq() entry.
            panelSettings = new Dictionary<string, string>();
            panelSettings.Add(asa.auj.BQ(), options[0]);
            panelSettings.Add(asa.auj.Bq(), options[1]);
            panelSettings.Add(asa.auj.Br(), options[2]);
            panelSettings.Add(asa.auj.BS(), options[3]);
            panelSettings.Add(asa.auj.aR(), options[4]);
            panelSettings.Add(asa.auj.Bs(), options[5]);


            if (panel != null)
            {
                global::A.a.A(panel, panelSettings, null);
            }
            // The final list is passed back to the same location expression that was read from at
            // the start, so the next run starts from these values.
            global::A.a.b(global::A.a.B(true) + asa.auj.aDQ(), options);



            // The form gets the options and the three input dictionaries through data, and the
            // report and parameter loops afterwards read only what the form leaves in data.
            data.l_opt = options;
            data.lst_cir = circuits;
            data.lent_cir = circuitElements;
            data.lway = ways;

            using (dfForm form = new dfForm(data))
            {
                // Cancel returns null before any file, schedule or parameter is written. Any other
                // dialog result continues. The using block disposes the form in both cases.
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return null;
                }
            }


            // These 24 strings are indexed by the rounded values[9] of each circuit. The position
            // of each entry matters both for the report's method line and for the cable type match
            // further down.
            List<string> installMethods = new List<string>()
            {
                asa.auj.P(),
                asa.auj.p(),
                asa.auj.Q(),
                asa.auj.q(),
                asa.auj.R(),
                asa.auj.r(),
                asa.auj.S(),
                asa.auj.s(),
                asa.auj.T(),
                asa.auj.t(),
                asa.auj.U(),
                asa.auj.u(),
                asa.auj.V(),
                asa.auj.v(),
                asa.auj.W(),
                asa.auj.w(),
                asa.auj.X(),
                asa.auj.x(),
                asa.auj.Y(),
                asa.auj.y(),
                asa.auj.Z(),
                asa.auj.z(),
                asa.auj.aA(),
                asa.auj.aa()
            };

            // All cable type ids are collected once and reused for every circuit. If there are
            // none, cable type selection is skipped.
            ICollection<ElementId> cableTypeIds = CableType.GetCableTypeIds(doc);



            // Only entries 0, 3 and 4 of the returned list are read, with no count check. Entry 0
            // selects the text report, entry 3 the schedule view and entry 4 the CSV file.
            List<string> exportOptions = global::A.a.B(asa.auj.aDj(), new List<string>() { asa.auj.Bq(), asa.auj.ab(), asa.auj.ab(), asa.auj.d(), asa.auj.d() });
            int exportFormat = global::A.a.j(exportOptions[0]);
            // Report formats 1, 2 and 3 produce a file. Format 1 and format 2 each swap in their
            // own extension, and format 3 keeps the one from Vk(). Any other value skips the
            // report.
            if ((exportFormat > 0) && (exportFormat < 4))
            {
                ProjectInfo projectInfo = doc.ProjectInformation;
                string folder = doc.PathName;
                // Characters are dropped from the end of the model path until its last character
                // equals the kg() or G() string, or only one character remains. An empty path, as
                // for an unsaved model, skips the loop and leaves the folder empty.
                while ((folder.Length > 1) && (!folder.Substring(folder.Length - 1).Equals(asa.auj.kg()) && (!folder.Substring(folder.Length - 1).Equals(asa.auj.G()))))
                {
                    folder = folder.Substring(0, folder.Length - 1);
                }
                // A blank project name, after trimming, falls back to the document title, so the
                // file name always has some text before the panel name.
                string projectName = projectInfo.Name.Trim();
                if (projectName.Length == 0)
                {
                    projectName = doc.Title;
                }

                string extension = asa.auj.Vk();
                if (exportFormat == 1)
                {
                    extension = asa.auj.aDq();
                }
                if (exportFormat == 2)
                {
                    extension = asa.auj.aDR();
                }

                // The suggested path is the folder, then the project name and panel name joined by
                // aF() and passed through A.a.A, then the extension.
                string filePath = folder + global::A.a.A(projectName + asa.auj.aF() + data.m_Nome_Quadro) + extension;


                FileSaveDialog saveDialog = new FileSaveDialog(asa.auj.aDr() + extension + asa.auj.aDS() + extension);
                saveDialog.InitialFileName = filePath;
                saveDialog.Title = asa.auj.aDs();
                saveDialog.Show();
                // When the dialog returns no selected path, no report lines are built or written.
                // The schedule and parameter steps below still run.
                if (saveDialog.GetSelectedModelPath() != null)
                {
                    filePath = ModelPathUtils.ConvertModelPathToUserVisiblePath(saveDialog.GetSelectedModelPath());


                    List<string> lines = new List<string>();
                    lines.Add(asa.auj.aDT() + projectName);
                    lines.Add(asa.auj.aDt() + data.m_Nome_Quadro);
                    lines.Add(asa.auj.E());
                    lines.Add(asa.auj.aDU());

                    // Circuits are visited in ldatcir's enumeration order. Each values list is
                    // indexed by fixed positions that the report, the CSV and the parameter loop
                    // all share.
                    for (int i = 0; i < data.ldatcir.Count; i++)
                    {
                        String circuitName = data.ldatcir.ElementAt(i).Key;

                        if (circuits.ContainsKey(circuitName))
                        {
                            List<double> values = data.ldatcir.ElementAt(i).Value;
                            List<string> texts = new List<string>();

                            List<string> labels = null;
                            // labels needs at least ten entries, because entries 7, 8 and 9 are
                            // read below. The fallback list from A.a.bdn is used when the form
                            // left no labels for this circuit.
                            if (data.lret.ContainsKey(circuitName))
                            {
                                labels = data.lret[circuitName];
                            }
                            else
                            {
                                labels = global::A.a.bdn(asa.auj.aDu(), asa.auj.m());
                            }




                            // texts holds one formatted string per value at the same index, so
                            // texts[16] is the text of values[16]. Only texts[0] is replaced, by
                            // the circuit name.
                            foreach (double value in values)
                            {
                                texts.Add(global::A.a.A(value, 1.0, 4, true));
                            }


                            texts[0] = circuitName; //nome circuito



                            // A count above 1 in values[27] turns into a prefix. For example, 2.0
                            // gives "2" + ae(), while 1.0 or less leaves the F() value.
                            String parallelPrefix = asa.auj.F();
                            if (values[27] > 1.0)
                            {
                                parallelPrefix = Convert.ToInt32(values[27]).ToString() + asa.auj.ae();
                            }

                            if (data.l_desccir.ContainsKey(circuitName))
                            {
                                texts[0] = texts[0] + asa.auj.No() + data.l_desccir[circuitName] + asa.auj.Cc();
                            }



                            lines.Add(asa.auj.E());
                            lines.Add(asa.auj.aDV() + texts[0]);

                            string voltageText = global::A.a.F(values[18]);
                            // When values[1] is 3, values[18] is divided by √3 before formatting.
                            // For example, 400 is reported as about 230.94. Any other values[1]
                            // reports values[18] as it is.
                            if (values[1] == 3)
                            {
                                voltageText = global::A.a.F((values[18] / Math.Sqrt(3)));
                            }
                            lines.Add(asa.auj.aDv() + texts[1] + asa.auj.aDW() + voltageText + asa.auj.aDw() + global::A.a.F(values[2]) + asa.auj.af());



                            lines.Add(asa.auj.aDX() + global::A.a.A(values[3], 1.0, 2) + asa.auj.aDx() + global::A.a.A(values[4], 100.0, 2, true) + asa.auj.aDY() + global::A.a.A(values[3], values[4], 2) + asa.auj.aDy());
                            // values[19] is the divisor for values[6] here. Only when values[19]
                            // is not exactly 1 is an extra line added showing it.
                            lines.Add(asa.auj.aDZ() + texts[5] + asa.auj.aDz() + global::A.a.A(values[6] / values[19], 1.0, 2, true));

                            if (values[19] != 1.0)
                            {
                                lines.Add(asa.auj.adA() + global::A.a.A(values[19], 1.0, 2, true));
                            }
                            lines.Add(asa.auj.ada() + global::A.a.A(values[22], 1.0, 2, true) + asa.auj.adB() + global::A.a.A(values[22] / values[6], 1.0, 2, true) + asa.auj.adb());


                            lines.Add(asa.auj.adC());
                            // The method line is added only when the rounded values[9] is a valid
                            // index into the 24 entries. The heading line above is added either
                            // way.
                            int index = Convert.ToInt32(Math.Round(values[9]));
                            if ((index >= 0) && (index < installMethods.Count))
                            {
                                lines.Add(asa.auj.adc() + installMethods[index]);
                            }
                            // The rounded values[1] is printed as it is, except that 1 is printed
                            // as 2. So 1 gives 2 and 3 gives 3.
                            index = Convert.ToInt32(Math.Round(values[1]));
                            if (index == 1)
                            {
                                index++;
                            }
                            lines.Add(asa.auj.adD() + index.ToString());

                            lines.Add(asa.auj.@add() + labels[8] + asa.auj.adE() + global::A.a.A(values[21], 1.0, 2, true) + asa.auj.aG());
                            lines.Add(asa.auj.ade());
                            lines.Add(asa.auj.adF() + global::A.a.A(values[7], 100.0, 2, true) + asa.auj.bT());
                            // The rounded values[12] chooses which value this line prints: 1
                            // selects values[11] and anything else selects values[10]. values[10]
                            // is printed again as the second figure.
                            index = Convert.ToInt32(Math.Round(values[12]));
                            if (index == 1)
                            {
                                index = 11;
                            }
                            else
                            {
                                index = 10;
                            }
                            lines.Add(asa.auj.adf() + global::A.a.A(values[index], 1.0, 2, true) + asa.auj.adG() + global::A.a.A(values[10], 1.0, 2, true) + asa.auj.ag());

                            lines.Add(asa.auj.@add() + labels[7] + asa.auj.Rw());

                            lines.Add(asa.auj.adg() + global::A.a.A(values[25], 1.0, 2, true) + asa.auj.Iu());
                            lines.Add(asa.auj.adH());
                            
                            if (data.l_desccir.ContainsKey(circuitName))
                            {
                                lines.Add(asa.auj.adh() + data.l_desccir[circuitName]);
                            }                           
                            lines.Add(asa.auj.adI() + labels[9] + asa.auj.Rw());


                            String sectionLine = asa.auj.adi() + parallelPrefix + texts[16];

                            // The second and third prefixes are filled only when values[27] > 1,
                            // values[29] is 1, the list has more than 39 entries and values[38] or
                            // values[39] is positive. Example: values[27]=2, values[29]=1,
                            // values[38]=3, values[39]=0 gives second "3"+ae() and third F().
                            String secondPrefix = values[27] > 1.0 && values[29] == 1.0 && values.Count > 39 && values[38] > 0.0 ? global::A.a.A(values[38], 0) + asa.auj.ae() : asa.auj.F();
                            String thirdPrefix = values[27] > 1.0 && values[29] == 1.0 && values.Count > 39 && values[39] > 0.0 ? global::A.a.A(values[39], 0) + asa.auj.ae() : asa.auj.F();


                            
                            // If only one of the two prefixes was filled, the other takes the
                            // parallel prefix. In the example above, third becomes "2"+ae(), so
                            // both extra sections carry a count.
                            if (secondPrefix == asa.auj.F() && thirdPrefix != asa.auj.F())
                            {
                                secondPrefix = parallelPrefix;
                            }
                            if (thirdPrefix == asa.auj.F() && secondPrefix != asa.auj.F())
                            {
                                thirdPrefix = parallelPrefix;
                            }
                            
                            // The sections in texts[30] and texts[31] are added, separated by G(),
                            // under the same values[27] and values[29] condition that allows the
                            // prefixes.
                            if (values[27] > 1.0 && values[29] == 1.0)
                            {
                                sectionLine = sectionLine + asa.auj.G() + secondPrefix + texts[30] + asa.auj.G() + thirdPrefix + texts[31];
                            }
                            

                            sectionLine = sectionLine + asa.auj.adJ();


                            lines.Add(sectionLine);
                            lines.Add(asa.auj.adj());
                            lines.Add(asa.auj.adK() + texts[16] + asa.auj.adk());
                            // The last figure is values[21] × values[6] × values[27]. For example,
                            // 0.5 × 10 × 2 gives 10.
                            lines.Add(asa.auj.adL() + global::A.a.A(values[22], 1.0, 2, true) + asa.auj.adl() + texts[20] + asa.auj.adl() + global::A.a.A((values[21] * values[6] * values[27]), 1.0, 2, true) + asa.auj.aG());

                            lines.Add(asa.auj.adM() + texts[20] + asa.auj.aG());
                            lines.Add(asa.auj.aDU());
                        }
                    }


                    // All lines for every matched circuit are passed in one call, after the loop.
                    // A circuit missing from circuits adds nothing.
                    global::A.a.A(filePath, extension, lines, 0, false, true);
                }
            }




            // The schedule and CSV steps depend only on export entries 3 and 4, not on the report
            // format, and run whether or not a report file was chosen.
            if ((global::A.a.j(exportOptions[3]) > 0) || (global::A.a.j(exportOptions[4]) > 0))
            {

                // scheduleFilter.bgl carries a changing name through this block: first the base of
                // the CSV file name, then the panel name, then the full schedule name. Its A
                // method is used as the FirstOrDefault predicate, so bgl must be set before each
                // search.
                atp scheduleFilter = new atp();

                ProjectInfo projectInfo = doc.ProjectInformation;
                string folder = doc.PathName;
                while ((folder.Length > 1) && (!folder.Substring(folder.Length - 1).Equals(asa.auj.kg()) && (!folder.Substring(folder.Length - 1).Equals(asa.auj.G()))))
                {
                    folder = folder.Substring(0, folder.Length - 1);
                }
                string projectName = projectInfo.Name.Trim();
                if (projectName.Length == 0)
                {
                    projectName = doc.Title;
                }

                string csvPath = null;



                scheduleFilter.bgl = global::A.a.A(projectName + asa.auj.aF() + data.m_Nome_Quadro);



                if (global::A.a.j(exportOptions[4]) > 0)
                {
                    // The CSV path uses the same folder and base name as the report. Closing the
                    // dialog without a selection sets csvPath to null, and no CSV is written.
                    csvPath = folder + scheduleFilter.bgl + asa.auj.adm();

                    FileSaveDialog csvDialog = new FileSaveDialog(asa.auj.adN());
                    csvDialog.InitialFileName = csvPath;
                    csvDialog.Title = asa.auj.adn();
                    csvDialog.Show();
                    if (csvDialog.GetSelectedModelPath() != null)
                    {
                        csvPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(csvDialog.GetSelectedModelPath());
                    }
                    else
                    {
                        csvPath = null;
                    }
                }



                // These 18 headers are the column titles for both the CSV and the schedule. Column
                // positions line up with the 18 alignment codes further down.
                List<string> headers = new List<string>()
                {
                    asa.auj.adO(),
                    asa.auj.ado(),
                    asa.auj.adP(),
                    asa.auj.aO(),
                    asa.auj.adp(),
                    asa.auj.adQ(),
                    asa.auj.aM(),
                    asa.auj.am(),
                    asa.auj.aN(),
                    asa.auj.adq(),
                    asa.auj.an(),
                    asa.auj.adR(),
                    asa.auj.adr(),
                    asa.auj.adS(),
                    asa.auj.ads(),
                    asa.auj.adT(),
                    asa.auj.adt(),
                    asa.auj.adU()
                };

                if (csvPath != null)
                {
                    List<string> csvLines = new List<string>();


                    // The first CSV line holds the cell count of the first row and the row count,
                    // joined by CP(). data.m_planilha must hold at least one row for this read.
                    csvLines.Add(data.m_planilha[0].Count.ToString() + asa.auj.CP() + data.m_planilha.Count.ToString());
                    csvLines.Add(asa.auj.adu());
                    csvLines.Add(asa.auj.adV() + scheduleFilter.bgl);
                    csvLines.Add(global::A.a.bdn(headers, asa.auj.CP()));

                    foreach (List<string> row in data.m_planilha)
                    {
                        string line = asa.auj.F();
                        foreach (string cell in row)
                        {
                            // Every ';' inside a cell becomes ':'. CP() is appended after every
                            // cell, including the last, so each line ends with it.
                            line = line + cell.Replace(';', ':') + asa.auj.CP();
                        }
                        csvLines.Add(line);
                    }


                    global::A.a.A(csvPath, asa.auj.adm(), csvLines, 0, true, false);
                    global::A.a.b(csvPath, asa.auj.adv());
                    
                }

                if (global::A.a.j(exportOptions[3]) > 0)
                {
                    // The new list copies only the row references, so the inner lists are shared
                    // with data.m_planilha. Padding rows below also changes data.m_planilha. Row 0
                    // becomes the panel-name title and row 1 the headers, so data rows start at
                    // index 2.
                    List<List<string>> table = new List<List<string>>(data.m_planilha);
                    scheduleFilter.bgl = data.m_Nome_Quadro;
                    table.Insert(0, new List<string>() { scheduleFilter.bgl });
                    table.Insert(1, headers);


                    // The schedule name is the panel name passed through A.a.A, wrapped in adW()
                    // and adw(). Any existing schedule matching it is deleted in its own committed
                    // transaction before the next step.
                    scheduleFilter.bgl = asa.auj.adW() + global::A.a.A(scheduleFilter.bgl);

                    scheduleFilter.bgl = scheduleFilter.bgl + asa.auj.adw();
                    ViewSchedule schedule = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(new Func<ViewSchedule, bool>(scheduleFilter.A));
                    if (schedule != null)
                    {
                        using (Transaction deleteTransaction = new Transaction(doc, asa.auj.adX()))
                        {
                            deleteTransaction.Start();
                            doc.Delete(schedule.Id);
                            deleteTransaction.Commit();
                        }
                    }

                    global::A.a.A(new List<string>() { asa.auj.adx() }, false, false, null, false, false);

                    // The predicate delegate is created on first use and stored in atk.bfp, then
                    // reused. If no schedule matches, a message is shown and no formatting is
                    // done.
                    schedule = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().FirstOrDefault(atk.bfp ?? (atk.bfp = new Func<ViewSchedule, bool>(atk.bfo.A)));

                    if (schedule == null)
                    {
                        TaskDialog.Show(asa.auj.Bw(), asa.auj.adY());
                    }
                    else
                    {


                        // The names are compared without regard to case, so a rename transaction
                        // is opened only when the text really differs.
                        if (!(schedule.Name.ToUpper() == scheduleFilter.bgl.ToUpper()))
                        {
                            using (Transaction renameTransaction = new Transaction(doc, asa.auj.ady()))
                            {
                                renameTransaction.Start();
                                schedule.Name = scheduleFilter.bgl;
                                renameTransaction.Commit();
                            }
                        }



                        using (Transaction formatTransaction = new Transaction(doc, asa.auj.aBg()))
                        {
                            formatTransaction.Start();


                            // All table content goes into the header section of the schedule. The
                            // body section is used only as column 0, which is widened to follow
                            // the header.
                            TableData tableData = schedule.GetTableData();
                            TableSectionData header = tableData.GetSectionData(SectionType.Header);

                            if (header.NumberOfColumns > 0)
                            {
                                // The width of header column 0 divided by the number from A.a.bdn
                                // for the first header string is the scale factor for every width
                                // set below.
                                double pixelsPerChar = header.GetColumnWidthInPixels(0) / global::A.a.bdn(asa.auj.adO(), true);
                                TableSectionData body = tableData.GetSectionData(SectionType.Body);
                                // At least one header row must exist, because row 0 receives the
                                // merged title cell below.
                                if (0 >= header.NumberOfRows)
                                {
                                    header.InsertRow(0);
                                }



                                // columnCount becomes the longest row in the table, which is at
                                // least 18 because of the header row.
                                int columnCount = 0;
                                for (int k = 0; k < table.Count; k++)
                                {
                                    columnCount = Math.Max(columnCount, table[k].Count);
                                }
                                // Extra header columns beyond the widest table row are removed.
                                // A failed removal ends the loop and leaves the remaining columns
                                // in place.
                                while (columnCount < header.NumberOfColumns)
                                {
                                    try
                                    {
                                        header.RemoveColumn(columnCount);
                                    }
                                    catch
                                    { break; }
                                }

                                // Row 0 gets adV() plus the panel name, merged across every
                                // current header column, bold and centered.
                                header.SetCellText(0, 0, asa.auj.adV() + table[0][0]);
                                header.MergeCells(new TableMergedCell(0, 0, 0, header.NumberOfColumns - 1));
                                TableCellStyle style = header.GetTableCellStyle(0, 0);
                                style.IsFontBold = true;
                                style.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
                                style.FontVerticalAlignment = VerticalAlignmentStyle.Middle;
                                header.SetCellStyle(0, 0, style);

                                // columnCount is read again from the header, because a failed
                                // removal can leave more columns than the widest row.
                                columnCount = header.NumberOfColumns;




                                // One code per header column. Code 0 gives left alignment; any
                                // other code, and any column past the 18th, is centered.
                                List<int> alignments = new List<int>() { 0, 1, 2, 1, 1, 2, 1, 1, 2, 2, 2, 1, 1, 1, 1, 1, 1, 2 };

                                // Row 0 is skipped because the title was already written. Empty or
                                // null rows are skipped entirely and leave their header row
                                // unchanged.
                                for (int rowIndex = 1; rowIndex < table.Count; rowIndex++)
                                {
                                    List<string> rowCells = table[rowIndex];
                                    if (rowCells != null)
                                    {
                                        if (rowCells.Count != 0)
                                        {
                                            // Rows are padded to at least two cells with F().
                                            while (rowCells.Count < 2)
                                            {
                                                rowCells.Add(asa.auj.F());
                                            }
                                            // A missing header row is inserted at this index. From
                                            // row 4 on, each new row copies the height of row 3
                                            // and, column by column, the style of the row above
                                            // with the alignment from the codes.
                                            if (rowIndex >= header.NumberOfRows)
                                            {
                                                header.InsertRow(rowIndex);

                                                if (rowIndex > 3)
                                                {
                                                    for (int styleCol = 0; styleCol < columnCount; styleCol++)
                                                    {


                                                        double rowHeight = header.GetRowHeight(3);
                                                        header.SetRowHeight(rowIndex, rowHeight);

                                                        TableCellStyle cellStyle = header.GetTableCellStyle(rowIndex - 1, styleCol);
                                                        if (cellStyle != null)
                                                        {
                                                            
                                                            if (styleCol < alignments.Count && alignments[styleCol] == 0)
                                                            {
                                                                cellStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Left;
                                                            }
                                                            else if (styleCol < alignments.Count && alignments[styleCol] == 2)
                                                            {
                                                                cellStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
                                                            }
                                                            else
                                                            {
                                                                cellStyle.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
                                                            }
                                                            
                                                            header.SetCellStyle(rowIndex, styleCol, cellStyle);
                                                        }
                                                    }
                                                }
                                            }

                                            // While a row has more cells than header columns, a
                                            // column five scale-units wide is added each time.
                                            // Body column 0 grows by the same amount, the style of
                                            // the column to the left is copied, and the title
                                            // merge is stretched to cover the new column.
                                            int extraWidth = Convert.ToInt32(pixelsPerChar * 5.0);
                                            while (rowCells.Count > columnCount)
                                            {


                                                int newColumn = columnCount;
                                                try
                                                {
                                                    body.SetColumnWidthInPixels(0, body.GetColumnWidthInPixels(0) + extraWidth);
                                                }
                                                catch
                                                { }

                                                header.InsertColumn(newColumn);
                                                columnCount++;
                                                header.SetColumnWidthInPixels(newColumn, extraWidth);


                                                style = header.GetTableCellStyle(rowIndex, newColumn - 1);
                                                header.SetCellStyle(rowIndex, newColumn, style);

                                                header.MergeCells(new TableMergedCell(0, 0, 0, newColumn));
                                            }


                                            for (int col = 0; col < rowCells.Count; col++)
                                            {
                                                string text = rowCells[col];
                                                // A cell starting with the DJ() string loses its
                                                // first character before display. The width
                                                // measurement below does the same, so the two agree.
                                                if (text.StartsWith(asa.auj.DJ()))
                                                {
                                                    text = text.Substring(1);
                                                }
                                                header.SetCellText(rowIndex, col, text);



                                                // Row 1, the header row, is bold and centered, but
                                                // only where the table allows the cell style to be
                                                // overridden.
                                                if (rowIndex == 1)
                                                {

                                                    style = header.GetTableCellStyle(rowIndex, col);

                                                    style.IsFontBold = true;
                                                    style.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
                                                    style.FontVerticalAlignment = VerticalAlignmentStyle.Middle;

                                                    if (header.AllowOverrideCellStyle(rowIndex, col))
                                                    {
                                                        header.SetCellStyle(rowIndex, col, style);
                                                    }
                                                }
                                                else if (rowIndex > 1)
                                                {

                                                    style = header.GetTableCellStyle(rowIndex, col);


                                                    // In data rows only column 0 is bold. The other
                                                    // cells follow the alignment codes and are
                                                    // vertically centered. A failed style set is
                                                    // ignored.
                                                    style.IsFontBold = col == 0;

                                                    
                                                    if (col < alignments.Count && alignments[col] == 0)
                                                    {
                                                        style.FontHorizontalAlignment = HorizontalAlignmentStyle.Left;
                                                    }
                                                    else if (col < alignments.Count && alignments[col] == 2)
                                                    {
                                                        style.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
                                                    }
                                                    else
                                                    {
                                                        style.FontHorizontalAlignment = HorizontalAlignmentStyle.Center;
                                                    }
                                                    
                                                    style.FontVerticalAlignment = VerticalAlignmentStyle.Middle;

                                                    try
                                                    {
                                                        header.SetCellStyle(rowIndex, col, style);
                                                    }
                                                    catch
                                                    {
                                                    }

                                                }



                                                // Column widths are computed only while row 1 is
                                                // processed, by scanning that column in every row
                                                // from 1 down. Example: the longest measure is 10,
                                                // so width = 10 + 2 = 12, or 16 in the last column.
                                                // At 7 px per unit that gives 84 or 112 px.
                                                if (rowIndex == 1)
                                                {


                                                    double width = 3.0;
                                                    int currentWidth = header.GetColumnWidthInPixels(col);
                                                    for (int other = 1; other < table.Count; other++)
                                                    {
                                                        // Rows with fewer than col + 1 cells are skipped
                                                        // before the read.
                                                        if (col >= table[other].Count)
                                                        {
                                                            continue;
                                                        }
                                                        string cellText = table[other][col];
                                                        if (cellText.StartsWith(asa.auj.DJ()))
                                                        {
                                                            cellText = cellText.Substring(1);
                                                        }
                                                        // The header text gets Rt() appended before
                                                        // measuring, so the header column is sized with that
                                                        // extra text.
                                                        if (other == 1)
                                                        {
                                                            cellText = cellText + asa.auj.Rt();
                                                        }
                                                        if (col < table[other].Count)
                                                        {
                                                            width = Math.Max(width, global::A.a.bdn(cellText, false));
                                                        }
                                                    }
                                                    width = width + 2.0;


                                                    if (col == (rowCells.Count - 1))
                                                    {
                                                        width = width + 4.0;
                                                    }

                                                    int newWidth = Convert.ToInt32(width * pixelsPerChar);
                                                    int delta = newWidth - currentWidth;
                                                    try
                                                    {
                                                        // Body column 0 is widened or narrowed by the same
                                                        // change plus 2 px. A failure here is ignored, and
                                                        // the header width is still set.
                                                        body.SetColumnWidthInPixels(0, body.GetColumnWidthInPixels(0) + delta + 2);
                                                    }
                                                    catch
                                                    { }

                                                    header.SetColumnWidthInPixels(col, newWidth);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Leftover header rows from an older layout are removed, so the
                                // header has as many rows as the table unless a removal fails.
                                while (table.Count < header.NumberOfRows)
                                {
                                    try
                                    {
                                        header.RemoveRow(table.Count);
                                    }
                                    catch
                                    { break; }
                                }
                            }
                            else
                            {
                                // A header with no columns gets only a message. The transaction is
                                // still committed, keeping the rename and deletion made before it.
                                TaskDialog.Show(asa.auj.ak(), asa.auj.adZ());
                            }

                            formatTransaction.Commit();
                        }
                    }
                }
            }



            

            // Every parameter write and every call that receives transaction runs inside this
            // single transaction, committed only at the end. The failure preprocessor from A.a.asj
            // is attached before any change is made.
            Transaction transaction = new Transaction(doc);
            transaction.Start(asa.auj.adz());

            FailureHandlingOptions failureOptions = transaction.GetFailureHandlingOptions();
            failureOptions.SetFailuresPreprocessor(new global::A.a.asj());
            transaction.SetFailureHandlingOptions(failureOptions);

            // maxLength collects the largest length over all circuits for the panel. mismatched
            // collects the names of circuits whose load current did not read back as expected.
            double maxLength = 0;
            string mismatched = asa.auj.F();
            string lengthParamName = asa.auj.J();

            for (int i = 0; i < data.ldatcir.Count; i++)
            {
                if (circuits.ContainsKey(data.ldatcir.ElementAt(i).Key))
                {
                    ElectricalSystem circuit = circuits[data.ldatcir.ElementAt(i).Key];
                    List<double> values = data.ldatcir.ElementAt(i).Value;


                    double length = 0;
                    // A circuit's length is the largest positive length parameter on its
                    // electrical-equipment members, plus values[25]. Example: members with 12 and
                    // 20, and values[25] = 5, give 25.
                    if ((circuit != null) && circuit.IsValidObject && (circuit.Elements != null) && (circuit.Elements.Size > 0))
                    {
                        foreach (Element element in circuit.Elements)
                        {
                            if (element.IsValidObject && (element.Category != null) && (element.Category.Id.Value == (long)BuiltInCategory.OST_ElectricalEquipment))
                            {
                                par = element.LookupParameter(lengthParamName);
                                if ((((par != null) && par.HasValue) && (par.StorageType == StorageType.Double)) && (par.AsDouble() > 0))
                                {
                                    length = Math.Max(length, par.AsDouble());
                                }
                            }
                        }
                    }
                    length = length + values[25];
                    maxLength = Math.Max(maxLength, length);


                    // circuitData is a positional list of formatted strings, handed to A.a.A
                    // together with the circuit. When values[24] is not 1, the first two positions
                    // hold d() in place of the figures from values[16] and values[20].
                    List<string> circuitData = new List<string>();
                    if (data.ldatcir.ElementAt(i).Value[24] == 1)
                    {
                        circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[16], 2, true));
                        circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[20], 1, true));
                    }
                    else
                    {
                        circuitData.Add(asa.auj.d());
                        circuitData.Add(asa.auj.d());
                    }


                    // Positions 2 and 3 hold a figure only when it differs from the panel-level
                    // option: values[9] against v_format, and values[7] × 100 against the stored
                    // Bq() entry. Otherwise they hold dB().
                    if (v_format != data.ldatcir.ElementAt(i).Value[9])
                    {
                        circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[9], 0));
                    }
                    else
                    {
                        circuitData.Add(asa.auj.dB());
                    }
                    if ((data.ldatcir.ElementAt(i).Value[7] * 100) != global::A.a.J(panelSettings[asa.auj.Bq()]))
                    {
                        circuitData.Add(global::A.a.A((data.ldatcir.ElementAt(i).Value[7] * 100), 3, true));
                    }
                    else
                    {
                        circuitData.Add(asa.auj.dB());
                    }
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[10], 3, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[11], 3, true));

                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[12], 3, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[26], 3, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[27], 0, true));
                    // Zero or negative values[6] and values[19] are replaced inside the shared
                    // ldatcir list, by 0.01 and 1. Every later division in this iteration uses the
                    // replaced values.
                    if (data.ldatcir.ElementAt(i).Value[6] <= 0)
                    {
                        data.ldatcir.ElementAt(i).Value[6] = 0.01;
                    }
                    if (data.ldatcir.ElementAt(i).Value[19] <= 0)
                    {
                        data.ldatcir.ElementAt(i).Value[19] = 1;
                    }
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[6] / data.ldatcir.ElementAt(i).Value[19], 2, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[19], 2, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[22] / data.ldatcir.ElementAt(i).Value[6], 2, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[25], 2, true));



                    // values[29] is set to 0 when values[16] and values[32] differ. This must
                    // happen before the reads below that test values[29], which then leave out
                    // values[38], values[39] and the values[30] and values[31] sections.
                    if (data.ldatcir.ElementAt(i).Value[16] != data.ldatcir.ElementAt(i).Value[32])
                    {
                        data.ldatcir.ElementAt(i).Value[29] = 0;
                    }
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[29], 0, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[30], 2, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[31], 2, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[32], 2, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[33], 3, true));

                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[34], 3, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[35], 3, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[36], 3, true));
                    circuitData.Add(global::A.a.A(data.ldatcir.ElementAt(i).Value[37], 3, true));

                    circuitData.Add(global::A.a.A((data.ldatcir.ElementAt(i).Value.Count > 39) && (data.ldatcir.ElementAt(i).Value[38] > 0) && (data.ldatcir.ElementAt(i).Value[29] > 0) ? data.ldatcir.ElementAt(i).Value[38] : 0, 0));
                    circuitData.Add(global::A.a.A((data.ldatcir.ElementAt(i).Value.Count > 39) && (data.ldatcir.ElementAt(i).Value[39] > 0) && (data.ldatcir.ElementAt(i).Value[29] > 0) ? data.ldatcir.ElementAt(i).Value[39] : 0, 0));
                    global::A.a.A(circuit, circuitData, transaction);



                    // The integer parameter is clamped to 1–3 from the first entry returned by
                    // A.a.b for the circuit. For example, 4 gives 3 and 0 gives 1.
                    par = circuit.LookupParameter(asa.auj.RV());
                    if ((par != null) && (par.StorageType == StorageType.Integer) && !par.IsReadOnly)
                    {
                        try
                        {
                            par.Set(Math.Max(1, Math.Min(3, global::A.a.b(circuit)[0])));
                        }
                        catch { }
                    }

                    string paramName = asa.auj.JK();
                    double paramValue = values[16];

                    // When the lookup finds nothing, the value is packed into a resBuf (v_type 2
                    // with v2_d) and passed to A.a.A with the circuit id, name, category, group
                    // and open transaction. par stays null, so the Set branch is skipped for that
                    // circuit. The same pattern repeats for the parameters below.
                    par = circuit.LookupParameter(paramName);
                    if (par == null)
                    {
                        resBuf n_dr = new resBuf();
                        n_dr.v_type = 2;
                        n_dr.v2_d = paramValue;
                        global::A.a.A(circuit.Id, paramName, n_dr, true, true, BuiltInCategory.OST_ElectricalCircuit, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                    }
                    // A double parameter gets the raw value, and a writable string parameter gets
                    // it formatted. A failed Set is ignored and the next parameter is handled.
                    if ((par != null) && (par.StorageType == StorageType.Double) && !par.IsReadOnly)
                    {
                        try
                        {
                            par.Set(paramValue);
                        }
                        catch { }
                    }
                    else if ((par != null) && (par.StorageType == StorageType.String) && !par.IsReadOnly)
                    {
                        try
                        {
                            par.Set(global::A.a.A(paramValue, false, 1.0, 2, true));
                        }
                        catch { }
                    }


                    // This parameter is never passed to A.a.A from here. If it is missing or
                    // read-only, nothing is written to the circuit for it, but the same name is
                    // still written to the member elements at the end of the loop.
                    par = circuit.LookupParameter(asa.auj.RW());
                    if ((par != null) && (par.StorageType == StorageType.Double) && !par.IsReadOnly)
                    {
                        try
                        {
                            par.Set(data.ldatcir.ElementAt(i).Value[16]);
                        }
                        catch { }
                    }
                    else if ((par != null) && (par.StorageType == StorageType.String) && !par.IsReadOnly)
                    {
                        try
                        {
                            par.Set(global::A.a.A(data.ldatcir.ElementAt(i).Value[16], false, 1.0, 2, true));
                        }
                        catch { }
                    }


                    if (data.ldatcir.ElementAt(i).Value[19] > 0)
                    {
                        paramName = asa.auj.aM();
                        // This writes values[6] / values[19]. Because of the replacements above,
                        // the divisor is at least 1 whenever the original was not positive.
                        paramValue = data.ldatcir.ElementAt(i).Value[6] / data.ldatcir.ElementAt(i).Value[19];

                        par = circuit.LookupParameter(paramName);
                        if (par == null)
                        {
                            resBuf n_dr = new resBuf();
                            n_dr.v_type = 2;
                            n_dr.v2_d = paramValue;
                            global::A.a.A(circuit.Id, paramName, n_dr, true, true, BuiltInCategory.OST_ElectricalCircuit, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                        }
                        if ((par != null) && (par.StorageType == StorageType.Double) && !par.IsReadOnly)
                        {
                            try
                            {
                                par.Set(paramValue);
                            }
                            catch { }
                        }

                        paramName = asa.auj.am();
                        paramValue = data.ldatcir.ElementAt(i).Value[19];

                        par = circuit.LookupParameter(paramName);
                        if (par == null)
                        {
                            resBuf n_dr = new resBuf();
                            n_dr.v_type = 2;
                            n_dr.v2_d = paramValue;
                            global::A.a.A(circuit.Id, paramName, n_dr, true, true, BuiltInCategory.OST_ElectricalCircuit, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                        }
                        if ((par != null) && (par.StorageType == StorageType.Double) && !par.IsReadOnly)
                        {
                            try
                            {
                                par.Set(paramValue);
                            }
                            catch { }
                        }
                    }




                    paramName = asa.auj.Jk();
                    paramValue = data.ldatcir.ElementAt(i).Value[10];
                    // values[10] is written unless the check on values[12] against 1.0 with 0.01
                    // returns true, in which case values[11] is written. This mirrors the choice
                    // made in the report.
                    if (global::A.a.A(data.ldatcir.ElementAt(i).Value[12], 1.0, 0.01))
                    {
                        paramValue = data.ldatcir.ElementAt(i).Value[11];
                    }
                    par = circuit.LookupParameter(paramName);
                    if (par == null)
                    {
                        resBuf n_dr = new resBuf();
                        n_dr.v_type = 2;
                        n_dr.v2_d = paramValue;
                        global::A.a.A(circuit.Id, paramName, n_dr, true, true, BuiltInCategory.OST_ElectricalCircuit, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                    }
                    if ((par != null) && (par.StorageType == StorageType.Double) && !par.IsReadOnly)
                    {
                        try
                        {
                            par.Set(paramValue);
                        }
                        catch { }
                    }



                    paramName = asa.auj.JL();
                    paramValue = data.ldatcir.ElementAt(i).Value[21];
                    par = circuit.LookupParameter(paramName);
                    if (par == null)
                    {
                        resBuf n_dr = new resBuf();
                        n_dr.v_type = 2;
                        n_dr.v2_d = paramValue;
                        global::A.a.A(circuit.Id, paramName, n_dr, true, true, BuiltInCategory.OST_ElectricalCircuit, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                    }
                    if ((par != null) && (par.StorageType == StorageType.Double) && !par.IsReadOnly)
                    {
                        try
                        {
                            par.Set(paramValue);
                        }
                        catch { }
                    }

                    paramName = asa.auj.aEA();
                    paramValue = data.ldatcir.ElementAt(i).Value[23];
                    par = circuit.LookupParameter(paramName);
                    if (par == null)
                    {
                        resBuf n_dr = new resBuf();
                        n_dr.v_type = 2;
                        n_dr.v2_d = paramValue;
                        global::A.a.A(circuit.Id, paramName, n_dr, true, true, BuiltInCategory.OST_ElectricalCircuit, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                    }
                    if ((par != null) && (par.StorageType == StorageType.Double) && !par.IsReadOnly)
                    {
                        try
                        {
                            par.Set(paramValue);
                        }
                        catch { }
                    }


                    // The rounded values[20] plus aG() is written into a writable string
                    // parameter. If the parameter is missing, not a writable string, or the Set
                    // throws, par becomes null and the resBuf call below runs with both the
                    // circuit and equipment categories.
                    par = circuit.LookupParameter(asa.auj.rI());
                    if (par != null && par.StorageType == StorageType.String && !par.IsReadOnly)
                    {
                        try
                        {
                            par.Set(global::A.a.A(data.ldatcir.ElementAt(i).Value[20], 0, true) + asa.auj.aG());
                        }
                        catch { par = null; }
                    }
                    else { par = null; }


                    if (par == null)
                    {
                        resBuf n_dr = new resBuf();
                        n_dr.v_type = 3;
                        n_dr.v3_s = global::A.a.A(data.ldatcir.ElementAt(i).Value[20], 0, true) + asa.auj.aG();
                        global::A.a.A(circuit.Id, asa.auj.rI(), n_dr, true, true, new List<BuiltInCategory>() { BuiltInCategory.OST_ElectricalCircuit, BuiltInCategory.OST_ElectricalEquipment }, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                    }


                    par = circuit.LookupParameter(asa.auj.g());
                    if ((par != null) && (par.StorageType == StorageType.Double) && !par.IsReadOnly)
                    {

                        // values[4] is written as it is, except that exactly 1 becomes 1.00000001
                        // when A.a.D of any member returns the electrical-equipment category
                        // number.
                        double factor = data.ldatcir.ElementAt(i).Value[4];


                        if ((factor == 1) && (circuit != null) && (circuit.Elements != null))
                        {

                            foreach (Element member in circuit.Elements)
                            {
                                if (global::A.a.D(member) == (long)BuiltInCategory.OST_ElectricalEquipment)
                                {
                                    factor = 1.00000001;
                                }
                            }
                        }

                        try
                        {
                            par.Set(factor);
                        }
                        catch { }
                    }




                    paramName = asa.auj.aEa();
                    paramValue = data.ldatcir.ElementAt(i).Value[25];
                    par = circuit.LookupParameter(paramName);
                    if (par == null)
                    {
                        resBuf n_dr = new resBuf();
                        n_dr.v_type = 2;
                        n_dr.v2_d = paramValue;
                        global::A.a.A(circuit.Id, paramName, n_dr, true, true, BuiltInCategory.OST_ElectricalCircuit, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                    }
                    if ((par != null) && (par.StorageType == StorageType.Double) && !par.IsReadOnly)
                    {
                        try
                        {
                            par.Set(paramValue);
                        }
                        catch { }
                    }


                    int methodIndex = Convert.ToInt32(Math.Round(data.ldatcir.ElementAt(i).Value[9]));
                    if ((methodIndex >= 0) && (methodIndex < installMethods.Count) && (cableTypeIds != null) && (cableTypeIds.Count > 0))
                    {
                        string method = installMethods[methodIndex].ToUpper();
                        string sectionTag = asa.auj.aEB();
                        string material = asa.auj.bj();
                        string insulation = asa.auj.aEb();



                        // The section tag is the text after the first Wf() in the upper-cased
                        // method name, cut before Cc() and wrapped in rJ() on both sides. A method
                        // without Wf(), or with Wf() as its last character, keeps the aEB()
                        // default.
                        if (method.Contains(asa.auj.Wf()) && (method.IndexOf(asa.auj.Wf()) < method.Length - 1))
                        {
                            sectionTag = method.Substring(method.IndexOf(asa.auj.Wf()) + 1);
                            if (sectionTag.Contains(asa.auj.Cc()))
                            {
                                sectionTag = sectionTag.Substring(0, sectionTag.IndexOf(asa.auj.Cc()));
                            }
                            sectionTag = asa.auj.rJ() + sectionTag + asa.auj.rJ();
                        }
                        if (method.Contains(asa.auj.aB()) || method.Contains(asa.auj.aEC()))
                        {
                            material = asa.auj.aB();
                        }
                        if (method.Contains(asa.auj.aEc()) || method.Contains(asa.auj.aED()) || method.Contains(asa.auj.aEd()) || method.Contains(asa.auj.aEE()))
                        {
                            insulation = asa.auj.aEe();
                        }


                        ElementId cableTypeId = null;
                        // Nine passes relax the match step by step. Passes 1–5 raise the character
                        // at index 1 of the tag by one each time, for example B to C. Passes 6–8
                        // stop requiring the tag. Pass 6 rejects names whose part from Ce() splits
                        // on rJ() into more than two pieces. Pass 8 drops the insulation test.
                        // Material is required in every pass.
                        for(int attempt = 0; attempt < 9; attempt++)
                        {
                            if ((attempt > 0) && (attempt < 6))
                            {
                                sectionTag = asa.auj.rJ() + (char)(sectionTag[1] + 1) + sectionTag.Substring(2);
                            }
                            foreach (ElementId typeId in cableTypeIds)
                            {
                                CableType cableType = doc.GetElement(typeId) as CableType;
                                if ((cableType != null) && cableType.IsValidObject)
                                {
                                    string typeName = cableType.Name.ToUpper();
                                    if ((attempt >= 6) || typeName.Contains(sectionTag.ToUpper()))
                                    {
                                        if ((attempt != 6) || !typeName.Contains(asa.auj.Ce()) || (global::A.a.bdn(typeName.Substring(typeName.IndexOf(asa.auj.Ce())), asa.auj.rJ()).Count <= 2))
                                        {
                                            if (typeName.Contains(material.ToUpper()))
                                            {
                                                if ((attempt >= 8) || (typeName.Contains(insulation.ToUpper()) || typeName.EndsWith(insulation.ToUpper().Substring(0, insulation.Length - 1))))
                                                {
                                                    try
                                                    {
                                                        double maxDiameter = 0;
                                                        IList<ElementId> sizeIds = cableType.GetUsableCableSizeIds();
                                                        foreach (ElementId sizeId in sizeIds)
                                                        {
                                                            CableSize cableSize = CableSize.GetCableSize(doc, sizeId);
                                                            if (cableSize != null)
                                                            {
                                                                ConductorSize conductorSize = ConductorSize.GetConductorSize(doc, cableSize.HotConductorSize);
                                                                maxDiameter = Math.Max(maxDiameter, global::A.a.b(conductorSize.Diameter));
                                                            }
                                                        }

                                                        // A type is accepted when its largest usable
                                                        // conductor area, π·d²/4, plus 1 reaches values[16],
                                                        // or when it has no usable sizes. Example: d = 4
                                                        // gives 12.57, so a requirement of 16 skips the type
                                                        // and 10 accepts it. An exception while reading
                                                        // sizes skips the type.
                                                        double area = 3.1415926535897931 * maxDiameter * maxDiameter * 0.25;
                                                        if (sizeIds.Count > 0)
                                                        {
                                                            if ((area + 1.0) < data.ldatcir.ElementAt(i).Value[16])
                                                            {
                                                                continue;
                                                            }
                                                        }
                                                        cableTypeId = typeId;
                                                        break;
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The first accepted type ends all passes. If none is accepted, the
                            // circuit keeps its current cable type. A failed assignment is
                            // ignored.
                            if (null != cableTypeId)
                            {
                                break;
                            }
                        }
                        if (null != cableTypeId)
                        {
                            try
                            {
                                circuit.CableType = cableTypeId;
                            }
                            catch { }
                        }
                    }




                    par = circuit.get_Parameter(BuiltInParameter.RBS_ELEC_CIRCUIT_LOAD_CURRENT_PARAM);
                    if ((par != null) && (par.StorageType == StorageType.Double) && !par.IsReadOnly)
                    {
                        try
                        {
                            // The current is set to 0 first and then to values[20] amperes
                            // converted to internal units. It is read back afterwards, and a
                            // missing value or a result that fails A.a.A against values[20] with
                            // 0.5 adds the circuit name to mismatched.
                            par.Set(0);
                            par.Set(UnitUtils.ConvertToInternalUnits(data.ldatcir.ElementAt(i).Value[20], UnitTypeId.Amperes));
                        }
                        catch { }
                    }
                    if ((par != null) && (par.StorageType == StorageType.Double))
                    {
                        if (!par.HasValue || (global::A.a.A(data.ldatcir.ElementAt(i).Value[20], UnitUtils.ConvertFromInternalUnits(par.AsDouble(), UnitTypeId.Amperes), 0.5) == false))
                        {
                            mismatched = mismatched + asa.auj.aEF() + data.ldatcir.ElementAt(i).Key + asa.auj.Ce();
                        }
                    }




                    paramName = asa.auj.aEf();
                    string text = asa.auj.F();
                    // The text is an optional count prefix from values[27] followed by values[16]
                    // formatted with two decimals. For example, 2 and 16 give "2" + ae() + the
                    // formatted 16.
                    if (Convert.ToInt32(data.ldatcir.ElementAt(i).Value[27]) > 1)
                    {
                        text = text + Convert.ToInt32(data.ldatcir.ElementAt(i).Value[27]).ToString() + asa.auj.ae();
                    }
                    text = text + global::A.a.A(data.ldatcir.ElementAt(i).Value[16], 2, true);
                    par = circuit.LookupParameter(paramName);
                    if (par == null)
                    {
                        resBuf n_dr = new resBuf();
                        n_dr.v_type = 3;
                        n_dr.v3_s = text;
                        global::A.a.A(circuit.Id, paramName, n_dr, true, true, BuiltInCategory.OST_ElectricalCircuit, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                    }
                    if ((par != null) && (par.StorageType == StorageType.String))
                    {
                        try
                        {
                            par.Set(text);
                        }
                        catch { }
                    }


                    paramName = asa.auj.aEG();
                    text = asa.auj.F();
                    // This text is built only when A.a.A returns true for the circuit. values[30]
                    // replaces values[16] when values[29] is at least 1 and values[30] is
                    // positive. Otherwise the parameter is written with the empty F() value.
                    if (global::A.a.A(circuit))
                    {
                        if (Convert.ToInt32(data.ldatcir.ElementAt(i).Value[27]) > 1)
                        {
                            text = text + Convert.ToInt32(data.ldatcir.ElementAt(i).Value[27]).ToString() + asa.auj.ae();
                        }
                        if (data.ldatcir.ElementAt(i).Value[29] >= 1)
                        {
                            if (data.ldatcir.ElementAt(i).Value[30] > 0)
                            {
                                text = text + global::A.a.A(data.ldatcir.ElementAt(i).Value[30], 2, true);
                            }
                            else
                            {
                                text = text + global::A.a.A(data.ldatcir.ElementAt(i).Value[16], 2, true);
                            }
                        }
                        else
                        {
                            text = text + global::A.a.A(data.ldatcir.ElementAt(i).Value[16], 2, true);
                        }
                    }
                    par = circuit.LookupParameter(paramName);
                    if (par == null)
                    {
                        resBuf n_dr = new resBuf();
                        n_dr.v_type = 3;
                        n_dr.v3_s = text;
                        global::A.a.A(circuit.Id, paramName, n_dr, true, true, BuiltInCategory.OST_ElectricalCircuit, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                    }
                    if ((par != null) && (par.StorageType == StorageType.String))
                    {
                        try
                        {
                            par.Set(text);
                        }
                        catch { }
                    }




                    paramName = asa.auj.aEg();
                    text = asa.auj.F();
                    // Same rule as above, but gated on |values[26]| ≥ 1 and using values[31] as
                    // the substitute section, so a circuit below that threshold gets the F()
                    // value.
                    if (Math.Abs(data.ldatcir.ElementAt(i).Value[26]) >= 1)
                    {
                        if (Convert.ToInt32(data.ldatcir.ElementAt(i).Value[27]) > 1)
                        {
                            text = text + Convert.ToInt32(data.ldatcir.ElementAt(i).Value[27]).ToString() + asa.auj.ae();
                        }
                        if (data.ldatcir.ElementAt(i).Value[29] >= 1)
                        {
                            if (data.ldatcir.ElementAt(i).Value[31] > 0)
                            {
                                text = text + global::A.a.A(data.ldatcir.ElementAt(i).Value[31], 2, true);
                            }
                            else
                            {
                                text = text + global::A.a.A(data.ldatcir.ElementAt(i).Value[16], 2, true);
                            }
                        }
                        else
                        {
                            text = text + global::A.a.A(data.ldatcir.ElementAt(i).Value[16], 2, true);
                        }
                    }
                    par = circuit.LookupParameter(paramName);
                    if (par == null)
                    {
                        resBuf n_dr = new resBuf();
                        n_dr.v_type = 3;
                        n_dr.v3_s = text;
                        global::A.a.A(circuit.Id, paramName, n_dr, true, true, BuiltInCategory.OST_ElectricalCircuit, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                    }
                    if ((par != null) && (par.StorageType == StorageType.String))
                    {
                        try
                        {
                            par.Set(text);
                        }
                        catch { }
                    }



                    if (circuitElements.ContainsKey(data.ldatcir.ElementAt(i).Key))
                    {
                        // Every element listed for the circuit gets values[16]: a writable string
                        // parameter gets it formatted, and a double parameter gets the raw value.
                        // When the parameter is missing, the resBuf call lists four fixture and
                        // equipment categories.
                        foreach (ElementId elementId in circuitElements[data.ldatcir.ElementAt(i).Key])
                        {
                            Element target = doc.GetElement(elementId);
                            if (target != null)
                            {
                                paramName = asa.auj.RW();
                                par = target.LookupParameter(paramName);
                                if (par == null)
                                {
                                    resBuf n_dr = new resBuf();
                                    n_dr.v_type = 3;
                                    n_dr.v3_s = global::A.a.A(data.ldatcir.ElementAt(i).Value[16], false, 1.0, 2, true);
                                    global::A.a.A(target.Id, paramName, n_dr, true, true, new List<BuiltInCategory>() { BuiltInCategory.OST_ElectricalEquipment, BuiltInCategory.OST_ElectricalFixtures, BuiltInCategory.OST_LightingFixtures, BuiltInCategory.OST_LightingDevices }, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
                                }
                                if (par != null)
                                {
                                    if ((par.StorageType == StorageType.String) && !par.IsReadOnly)
                                    {
                                        try
                                        {
                                            par.Set(global::A.a.A(data.ldatcir.ElementAt(i).Value[16], false, 1.0, 2, true));
                                        }
                                        catch { }
                                    }
                                    else if (par.StorageType == StorageType.Double)
                                    {
                                        try
                                        {
                                            par.Set(data.ldatcir.ElementAt(i).Value[16]);
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            if (mismatched != asa.auj.F())
            {
                // Substring(1) removes the first character of the collected names before they are
                // inserted into the message.
                TaskDialog.Show(asa.auj.ak(), asa.auj.aEH() + mismatched.Substring(1) + asa.auj.aEh());
            }

            // The panel's length parameter gets the largest circuit length. If it is missing,
            // read-only, not a double or fails to set, the value goes through the resBuf call
            // within the same transaction.
            par = panel.LookupParameter(lengthParamName);
            bool lengthSet = false;
            if ((par != null) && !par.IsReadOnly && (par.StorageType == StorageType.Double))
            {
                try
                {
                    par.Set(maxLength);
                    lengthSet = true;
                }
                catch { }
            }
            if (lengthSet == false)
            {
                resBuf n_dr = new resBuf();
                n_dr.v_type = 2;
                n_dr.v2_d = maxLength;
                global::A.a.A(panel.Id, lengthParamName, n_dr, true, true, BuiltInCategory.OST_ElectricalEquipment, asa.auj.F(), GroupTypeId.ElectricalCircuiting, transaction);
            }


            // Committing here applies every circuit and panel change made since the transaction
            // started, together and only at this point.
            transaction.Commit();
            return result;
        }
    }
}
