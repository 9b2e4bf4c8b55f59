/*
 * Turns the values entered on the form into a numbered risk report. BuildReport checks the
 * building dimensions, derives collection areas and yearly event figures from them, and reads
 * factor choices from project-level lists. It then visits every zone in zoneList to derive
 * probabilities, loss values and per-loss-type risk components, and adds each zone's risks into
 * four totals that are compared with fixed limits to produce verdict lines. The text builds up in
 * the linhas field, with top-level numbering kept in the idxRelat field, and ends in ReportText,
 * while a short summary goes to zoneNotesBox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Strings;

namespace SPDA_Risco_PIC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the whole report in one pass. Nearly every block follows one pattern: read
        /// inputs, compute a figure, put a title and formula lines into subOrd, increment the
        /// counter for its nesting level, then append the BuildReportLines output to linhas. The
        /// numbering list passed to BuildReportLines grows with depth: idxRelat alone, then
        /// {idxCart}, {idxCart, idxItem} and {idxCart, idxItem, idxSub}. Each counter is
        /// incremented just before its call and restarted when its parent level advances.
        /// </summary>
        private void BuildReport()
        {
            // Runs before StoreCurrentZone and before any value is read, so anything it prepares
            // is in place for the reads below.
            BuildProjectData(false);
            // Called before the zone loop further down changes zoneList.SelectedIndex, which
            // changes the zone whose values the zoneSetting, zoneCheck and zone list controls are
            // read from.
            StoreCurrentZone();
            // The report box is emptied before validation, so a rejected input leaves ReportText
            // empty instead of showing the previous report.
            ReportText.Clear();
            // area multiplies every frequency computed below, and hA, hB and distPara feed the
            // main collection area and the proximity area.
            double area = ReadNumber(projectSetting3);
            double hA = ReadNumber(LengthBox);
            double hB = ReadNumber(WidthBox);
            double distPara = ReadNumber(HeightBox);
            // Each of the four required inputs must be strictly positive, and zero or negative
            // stops the build with that input's message. The checks run in this order, so only the
            // first failing input is reported. These returns come before the tabs and menu are
            // disabled, so the form stays usable after a rejection.
            if (area <= 0)
            {
                MessageBox.Show(StringTable.GetString120());
                return;
            }
            if (hA <= 0)
            {
                MessageBox.Show(StringTable.GetString121());
                return;
            }
            if (hB <= 0)
            {
                MessageBox.Show(StringTable.GetString122());
                return;
            }
            if (distPara <= 0)
            {
                MessageBox.Show(StringTable.GetString123());
                return;
            }
            // Tabs and menu stay disabled until the end of the method, which re-enables them
            // together with the project file buttons.
            mainTabs.Enabled = false;
            mainMenu.Enabled = false;
            // linhas is a field that gets a fresh list on every build. Each section below appends
            // to it, and it is copied into ReportText at the end.
            linhas = new List<string>();
            // lado1..lado3 describe an optional second structure and hD..hF an optional third one.
            // Each is a triple measured like hA, hB and distPara, and a triple left at zero turns
            // its sections off.
            double lado1 = ReadNumber(projectSetting7);
            double lado2 = ReadNumber(projectSetting8);
            double lado3 = ReadNumber(projectSetting9);
            double hD = ReadNumber(projectSetting10);
            double hE = ReadNumber(projectSetting11);
            double hF = ReadNumber(projectSetting12);
            // dA takes the larger of the two zone fields; for example, 30 and 45 give 45.
            double dA = Math.Max(ReadNumber(zoneSetting25), ReadNumber(zoneSetting31));
            // All-or-nothing rule for the optional triple. If the three add up to more than zero
            // but any one of them is zero or negative, all three are cleared and a message is
            // shown, so the triple's collection area stays 0 and its report sections are skipped.
            // Example: 10, 20 and 0 add up to 30, the third check fails and all become 0. Three
            // zeros add up to 0 and pass without a message.
            if (lado1 + lado2 + lado3 > 0)
            {
                if (lado1 <= 0 || lado2 <= 0 || lado3 <= 0)
                {
                    lado1 = 0;
                    lado2 = 0;
                    lado3 = 0;
                    MessageBox.Show(StringTable.GetString124());
                }
            }
            // Same all-or-nothing rule for hD, hE and hF. The two triples are checked
            // independently, so one can be cleared while the other is kept.
            if (hD + hE + hF > 0)
            {
                if (hD <= 0 || hE <= 0 || hF <= 0)
                {
                    hD = 0;
                    hE = 0;
                    hF = 0;
                    MessageBox.Show(StringTable.GetString125());
                }
            }
            // areaParaioA and areaParaioR start at 0 and become positive only when their triple
            // produces a positive area. Later sections test them with > 0 to decide whether to
            // print.
            double qual_area_instalacao,
                   areaParaioA = 0,
                   areaParaioR = 0;

            // Collection area of an hA by hB rectangle with height distPara: the footprint, plus a
            // band 3*distPara wide along every side (6*distPara*(hA+hB)), plus a circle of radius
            // 3*distPara for the corners. Example: hA 10, hB 20 and distPara 5 give 200 + 900 +
            // π*225 ≈ 1806.86.
            qual_area_instalacao = hA * hB + 6 * distPara * (hA + hB) + Math.PI * Math.Pow(3 * distPara, 2);
            if (lado1 > 0)
            {
                // Same formula with lado1 and lado2 as the footprint and lado3 as the height. For
                // example, 4, 6 and 2 give 24 + 120 + π*36 ≈ 257.10.
                areaParaioA = lado1 * lado2 + 6 * lado3 * (lado1 + lado2) + Math.PI * Math.Pow(3 * lado3, 2);
            }
            if (hD > 0)
            {
                // Same formula for the third structure, with hD and hE as the footprint and hF as
                // the height.
                areaParaioR = hD * hE + 6 * hF * (hD + hE) + Math.PI * Math.Pow(3 * hF, 2);
            }

            // idxRelat is a field. It restarts at 0 here and is incremented before every top-level
            // section, so the first numbered section gets 1.
            idxRelat = 0;
            // The header lines go straight into linhas without numbering. GetString4 is the entry
            // the method also appends between top-level sections.
            linhas.Add(StringTable.GetString126());
            linhas.Add(StringTable.GetString127());
            linhas.Add(StringTable.GetString4());
            linhas.Add(StringTable.GetString128() + ProjectNameBox.Text);
            linhas.Add(StringTable.GetString4());
            linhas.Add(StringTable.GetString4());

            // subOrd is the reusable line buffer for one numbered block. Its first entry is the
            // block's title and the rest are its body, and it is cleared or replaced before each
            // block.
            List<string> subOrd = new List<string>();
            subOrd.Add(StringTable.GetString129());
            // The last entry of projectCombo is handled differently. When it is selected, two
            // extra lines, one carrying projectSetting2's text, come before the area line. Any
            // other selection adds projectCombo's own text after the area line instead.
            if (projectCombo.SelectedIndex == (projectCombo.Items.Count - 1))
            {
                subOrd.Add(StringTable.GetString130());
                subOrd.Add(StringTable.GetString131() +
                           projectSetting2.Text);
            }
            subOrd.Add(StringTable.GetString132() +
                       num_to_str(area, 2, true) + StringTable.GetString133());
            if (projectCombo.SelectedIndex != (projectCombo.Items.Count - 1))
            {
                subOrd.Add(StringTable.GetString134() +
                          projectCombo.Text);
            }
            // Section for the project description; with the counter just reset, it is numbered 1.
            idxRelat++;
            linhas.AddRange(BuildReportLines(idxRelat, null, subOrd));

            // usesEquivalent is true only when the three dimension boxes parse to exactly the
            // values stored in AdEquiv. Because this is an exact double comparison, any edit that
            // changes a parsed value switches the dimension and area sections back to the computed
            // form.
            bool usesEquivalent = AdEquiv[0] == str_to_num(LengthBox.Text) && AdEquiv[1] == str_to_num(WidthBox.Text) && AdEquiv[2] == str_to_num(HeightBox.Text);
            // With usesEquivalent set and non-empty stored text in sAdEquiv[0], that text replaces
            // the three dimension lines; otherwise hA, hB and distPara are listed. An entry that
            // is empty after trimming counts as absent.
            if (usesEquivalent && sAdEquiv[0].Trim().Length > 0)
            {
                subOrd = new List<string>() { StringTable.GetString135(), sAdEquiv[0] };
            }
            else
            {
                subOrd = new List<string>()
                { StringTable.GetString135(),
                  StringTable.GetString136() + num_to_str(hA, 2, true) + StringTable.GetString137(),
                  StringTable.GetString138() + num_to_str(hB, 2, true) + StringTable.GetString137(),
                  StringTable.GetString139() + num_to_str(distPara, 2, true) + StringTable.GetString137() };
            }
            // Dimensions section, numbered right after the project description.
            idxRelat++;
            linhas.AddRange(BuildReportLines(idxRelat, null, subOrd));

            // Clearing subOrd leaves the previous block intact, because linhas received its own
            // entries through AddRange.
            subOrd.Clear();
            subOrd.Add(StringTable.GetString140());
            // Same usesEquivalent switch for the area section. The stored sAdEquiv[1] text
            // replaces the worked formula, but qual_area_instalacao computed above is still
            // printed after it, so the figure shown comes from the formula either way.
            if (usesEquivalent && sAdEquiv[1].Trim().Length > 0)
            {
                subOrd.AddRange(new List<string>()
                {
                    sAdEquiv[1],
                    StringTable.GetString141() + num_to_str(qual_area_instalacao, 2, true) + StringTable.GetString142()
                });
            }
            else
            {
                // ExpandAliases takes a formula template and a list of labelled values, and its
                // lines become the block body. The same shape repeats for every computed figure
                // below, with the result line labelled by GetString148.
                subOrd.AddRange(ExpandAliases(StringTable.GetString143(), new List<string>()
                {
                    StringTable.GetString144() + num_to_str(hA, 2, true),
                    StringTable.GetString145() + num_to_str(hB, 2, true),
                    StringTable.GetString146() + num_to_str(distPara, 2, true),
                    StringTable.GetString147() + num_to_str(Math.PI, 5, true),
                    StringTable.GetString148() + num_to_str(qual_area_instalacao, 2, true) + StringTable.GetString142()
                }));
            }
            // Section for the main collection area.
            idxRelat++;
            linhas.AddRange(BuildReportLines(idxRelat, null, subOrd));

            // Sections for the second structure appear only when its area is positive. The
            // structure adds two sections, dimensions and then area, so section numbers after this
            // point shift by 0, 2 or 4 depending on the two extra structures.
            if (areaParaioA > 0)
            {
                subOrd = new List<string>()
                { StringTable.GetString149(),
                  StringTable.GetString150() + num_to_str(lado1, 2, true) + StringTable.GetString137(),
                  StringTable.GetString151() + num_to_str(lado2, 2, true) + StringTable.GetString137(),
                  StringTable.GetString152() + num_to_str(lado3, 2, true) + StringTable.GetString137() };
                // The dimensions section for the second structure comes before its area section,
                // using the same counter.
                idxRelat++;
                linhas.AddRange(BuildReportLines(idxRelat, null, subOrd));
                subOrd.Clear();
                subOrd.Add(StringTable.GetString153());
                subOrd.AddRange(ExpandAliases(StringTable.GetString154(), new List<string>()
                {
                    StringTable.GetString155() + num_to_str(lado1, 2, true),
                    StringTable.GetString156() + num_to_str(lado2, 2, true),
                    StringTable.GetString157() + num_to_str(lado3, 2, true),
                    StringTable.GetString147() + num_to_str(Math.PI, 5, true),
                    StringTable.GetString148() + num_to_str(areaParaioA, 2, true) + StringTable.GetString142()
                }));
                idxRelat++;
                linhas.AddRange(BuildReportLines(idxRelat, null, subOrd));
            }
            // Same pair of sections for the third structure, shown only when areaParaioR is
            // positive.
            if (areaParaioR > 0)
            {
                subOrd = new List<string>()
                { StringTable.GetString158(),
                  StringTable.GetString159() + num_to_str(hD, 2, true) + StringTable.GetString137(),
                  StringTable.GetString160() + num_to_str(hE, 2, true) + StringTable.GetString137(),
                  StringTable.GetString161() + num_to_str(hF, 2, true) + StringTable.GetString137() };
                idxRelat++;
                linhas.AddRange(BuildReportLines(idxRelat, null, subOrd));
                subOrd.Clear();
                subOrd.Add(StringTable.GetString162());
                subOrd.AddRange(ExpandAliases(StringTable.GetString163(), new List<string>()
                {
                    StringTable.GetString164() + num_to_str(hD, 2, true),
                    StringTable.GetString165() + num_to_str(hE, 2, true),
                    StringTable.GetString166() + num_to_str(hF, 2, true),
                    StringTable.GetString147() + num_to_str(Math.PI, 5, true),
                    StringTable.GetString148() + num_to_str(areaParaioR, 2, true) + StringTable.GetString142()
                }));
                idxRelat++;
                linhas.AddRange(BuildReportLines(idxRelat, null, subOrd));
            }

            // CollectSelectedValues returns description lines whose last entry, or last two
            // entries when the count argument is 2, holds the numeric value. The code parses that
            // entry, keeps its raw text for formula lines, and then prefixes a label to it for the
            // printed block. Every list is indexed at Count - 1, so each call must return at least
            // one entry.
            List<string> arrRegiao = CollectSelectedValues(projectListA13, projectGroupA13, 1);
            List<string> arrDc = CollectSelectedValues(projectListA14, projectGroupA14, 1);
            List<string> arrNe = CollectSelectedValues(projectListA15, projectGroupA15, 1);
            // The numbers are parsed before the labels are prefixed a few lines below. Reversing
            // that order would hand the labelled text to str_to_num.
            double fregiao = str_to_num(arrRegiao[arrRegiao.Count - 1]);
            double fdc = str_to_num(arrDc[arrDc.Count - 1]);
            double fne = str_to_num(arrNe[arrNe.Count - 1]);
            // The raw strings are kept so formula lines show each factor exactly as listed instead
            // of reformatted.
            string sregiao = arrRegiao[arrRegiao.Count - 1];
            string sdc = arrDc[arrDc.Count - 1];
            string sne = arrNe[arrNe.Count - 1];
            // The prefixed label changes only the printed list. fregiao, fdc and fne already hold
            // the parsed numbers.
            arrRegiao[arrRegiao.Count - 1] = StringTable.GetString167() + arrRegiao[arrRegiao.Count - 1];
            arrDc[arrDc.Count - 1] = StringTable.GetString168() + arrDc[arrDc.Count - 1];
            arrNe[arrNe.Count - 1] = StringTable.GetString169() + arrNe[arrNe.Count - 1];

            // idxCart numbers the subsections inside the factor section. Optional blocks increment
            // it only when they print, so skipped blocks leave no gap.
            int idxCart = 0;
            linhas.Add(StringTable.GetString4());
            idxRelat++;
            // This section header is written directly, not through BuildReportLines, and the
            // subsections that follow carry {idxCart} numbers under it.
            linhas.Add(idxRelat.ToString() + StringTable.GetString170());
            idxCart++;
            // The fregiao block always prints. The fdc and fne blocks print only when the matching
            // extra structure has a positive area, mirroring which ground-frequency blocks appear
            // later.
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrRegiao));
            if (areaParaioA > 0)
            {
                idxCart++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrDc));
            }
            if (areaParaioR > 0)
            {
                idxCart++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrNe));
            }

            // Six more factor lists, plus two typed inputs from projectSetting16 and
            // projectSetting20, feed the two frequency pairs computed further down: nMin and nMax
            // with fct, and nMinA and nMaxA with distDesc.
            List<string> arrFn = CollectSelectedValues(projectListB17, projectGroupB17, 1);
            List<string> arrFer = CollectSelectedValues(projectListB18, projectGroupB18, 1);
            List<string> arrFbs = CollectSelectedValues(projectListB19, projectGroupB19, 1);
            List<string> arrXn = CollectSelectedValues(projectListC21, projectGroupC21, 1);
            List<string> arrXns = CollectSelectedValues(projectListC22, projectGroupC22, 1);
            List<string> arrXnt = CollectSelectedValues(projectListC23, projectGroupC23, 1);
            // fct and distDesc come straight from text boxes, and their strings sfct and sDistDesc
            // are shown in the formulas as typed.
            double fct = str_to_num(projectSetting16.Text);
            double fn = str_to_num(arrFn[arrFn.Count - 1]);
            double fer = str_to_num(arrFer[arrFer.Count - 1]);
            double fbs = str_to_num(arrFbs[arrFbs.Count - 1]);
            double distDesc = str_to_num(projectSetting20.Text);
            double xn = str_to_num(arrXn[arrXn.Count - 1]);
            double xns = str_to_num(arrXns[arrXns.Count - 1]);
            double xnt = str_to_num(arrXnt[arrXnt.Count - 1]);
            string sfct = projectSetting16.Text;
            string sfn = arrFn[arrFn.Count - 1];
            string sfer = arrFer[arrFer.Count - 1];
            string sfbs = arrFbs[arrFbs.Count - 1];
            string sDistDesc = projectSetting20.Text;
            string sxn = arrXn[arrXn.Count - 1];
            string sxns = arrXns[arrXns.Count - 1];
            string sxnt = arrXnt[arrXnt.Count - 1];
            // The labels are added after every value above has been parsed and its raw text
            // stored.
            arrFn[arrFn.Count - 1] = StringTable.GetString171() + arrFn[arrFn.Count - 1];
            arrFer[arrFer.Count - 1] = StringTable.GetString172() + arrFer[arrFer.Count - 1];
            arrFbs[arrFbs.Count - 1] = StringTable.GetString173() + arrFbs[arrFbs.Count - 1];
            arrXn[arrXn.Count - 1] = StringTable.GetString174() + arrXn[arrXn.Count - 1];
            arrXns[arrXns.Count - 1] = StringTable.GetString175() + arrXns[arrXns.Count - 1];
            arrXnt[arrXnt.Count - 1] = StringTable.GetString176() + arrXnt[arrXnt.Count - 1];
            // Eight subsections follow in a fixed order: fct, fn, fer, fbs, distDesc, xn, xns and
            // xnt.
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart },
                new List<string>() { StringTable.GetString177(), StringTable.GetString178() + sfct + StringTable.GetString179() }));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrFn));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrFer));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrFbs));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart },
                new List<string>() { StringTable.GetString180(), StringTable.GetString181() + sDistDesc + StringTable.GetString179() }));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrXn));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrXns));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrXnt));

            // lpTerra = area * collection area * fregiao * 1e-6. Example: area 4, collection area
            // 1806.86 and fregiao 1 give 4 * 1806.86 * 1e-6 ≈ 0.00723. It is the frequency behind
            // risk components rA, rB and rC in every zone.
            double lpTerra = area * qual_area_instalacao * fregiao * 0.000001;
            subOrd.Clear();
            subOrd.Add(StringTable.GetString182());
            subOrd.AddRange(ExpandAliases(StringTable.GetString183(), new List<string>()
            {
                StringTable.GetString184() + num_to_str(area, 2, true),
                StringTable.GetString185() + num_to_str(qual_area_instalacao, 2, true),
                StringTable.GetString186() + sregiao,
                StringTable.GetString148() + num_to_str(lpTerra, 5, true, true)
            }));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            // lpTerraA is computed even when areaParaioA is 0, in which case it is 0 and the sums
            // (probDanoFisico + lpTerraA) behind rE, rF and rG reduce to probDanoFisico.
            double lpTerraA = area * areaParaioA * fdc * 0.000001;
            if (areaParaioA > 0)
            {
                subOrd.Clear();
                subOrd.Add(StringTable.GetString187());
                subOrd.AddRange(ExpandAliases(StringTable.GetString188(), new List<string>()
                {
                    StringTable.GetString184() + num_to_str(area, 2, true),
                    StringTable.GetString189() + num_to_str(areaParaioA, 2, true),
                    StringTable.GetString190() + sdc,
                    StringTable.GetString148() + num_to_str(lpTerraA, 5, true, true)
                }));
                idxCart++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));
            }
            // Likewise, lpTerraR is 0 without the third structure, leaving probDanoFisicoA alone
            // in the sums behind rI, rJ and rK.
            double lpTerraR = area * areaParaioR * fne * 0.000001;
            if (areaParaioR > 0)
            {
                subOrd.Clear();
                subOrd.Add(StringTable.GetString191());
                subOrd.AddRange(ExpandAliases(StringTable.GetString192(), new List<string>()
                {
                    StringTable.GetString184() + num_to_str(area, 2, true),
                    StringTable.GetString193() + num_to_str(areaParaioR, 2, true),
                    StringTable.GetString194() + sne,
                    StringTable.GetString148() + num_to_str(lpTerraR, 5, true, true)
                }));
                idxCart++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));
            }

            // areaProx uses a fixed distance of 500. 1000*(hA+hB) is a band 500 wide along all
            // four sides, and π*500² covers the corners. Example: hA 10 and hB 20 give 30000 +
            // 785398.16 ≈ 815398.16.
            double areaProx = 1000 * (hA + hB) + Math.PI * Math.Pow(500, 2);
            // Unlike lpTerra, lpProx takes no location factor, only area and the 1e-6 scale. With
            // area 4 and the example above it is about 3.26, and it feeds only rD.
            double lpProx = area * areaProx * 0.000001;
            // Two frequency pairs: nMin = 40*fct and nMax = 4000*fct for the first path, and nMinA
            // and nMaxA the same way with distDesc. The 40-based products feed rE, rF and rG, and
            // rI, rJ and rK, together with lpTerraA or lpTerraR. The 4000-based ones feed only rH
            // and rL. Example: fct 1, area 4 and fn, fbs, fer all 1 give probDanoFisico 0.00016
            // and probDanoFisico2 0.016.
            double nMin = 40 * fct;
            double probDanoFisico = area * nMin * fn * fbs * fer * 0.000001;
            // These formatted strings are built once and reused in the formula lines below and in
            // the per-zone component blocks.
            string sprobDanoFisico = num_to_str(probDanoFisico, 4, true, true);
            double nMax = 4000 * fct;
            double probDanoFisico2 = area * nMax * fn * fbs * fer * 0.000001;
            double nMinA = 40 * distDesc;
            double probDanoFisicoA = area * nMinA * xn * xnt * xns * 0.000001;
            string sprobDanoFisicoA = num_to_str(probDanoFisicoA, 4, true, true);
            double nMaxA = 4000 * distDesc;
            double probDanoFisicoA2 = area * nMaxA * xn * xnt * xns * 0.000001;

            // One block covers both areaProx and lpProx: two templates are expanded into the same
            // subOrd, and the second reuses the area just computed.
            subOrd.Clear();
            subOrd.Add(StringTable.GetString195());
            subOrd.AddRange(ExpandAliases(StringTable.GetString196(), new List<string>()
            {
                StringTable.GetString144() + num_to_str(hA, 2, true),
                StringTable.GetString145() + num_to_str(hB, 2, true),
                StringTable.GetString147() + num_to_str(Math.PI, 5, true),
                StringTable.GetString148() + num_to_str(areaProx, 2, true)
            }));
            subOrd.AddRange(ExpandAliases(StringTable.GetString197(), new List<string>()
            {
                StringTable.GetString184() + num_to_str(area, 2, true),
                StringTable.GetString198() + num_to_str(areaProx, 2, true),
                StringTable.GetString148() + num_to_str(lpProx, 4, true, true)
            }));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            // Four frequency subsections follow, each showing the N value and then the product it
            // feeds. The order is minimum and maximum for the first path, then minimum and maximum
            // for the second.
            subOrd.Clear();
            subOrd.Add(StringTable.GetString199());
            subOrd.AddRange(ExpandAliases(StringTable.GetString200(), new List<string>()
            {
                StringTable.GetString201() + sfct,
                StringTable.GetString148() + num_to_str(nMin, 2, true)
            }));
            subOrd.AddRange(ExpandAliases(StringTable.GetString202(), new List<string>()
            {
                StringTable.GetString184() + num_to_str(area, 2, true),
                StringTable.GetString203() + num_to_str(nMin, 2, true),
                StringTable.GetString204() + sfn,
                StringTable.GetString205() + sfbs,
                StringTable.GetString206() + sfer,
                StringTable.GetString148() + sprobDanoFisico
            }));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            // Maximum-frequency block for the first path. Its product probDanoFisico2 is used
            // later only in rH.
            subOrd.Clear();
            subOrd.Add(StringTable.GetString207());
            subOrd.AddRange(ExpandAliases(StringTable.GetString208(), new List<string>()
            {
                StringTable.GetString201() + sfct,
                StringTable.GetString148() + num_to_str(nMax, 2, true)
            }));
            subOrd.AddRange(ExpandAliases(StringTable.GetString209(), new List<string>()
            {
                StringTable.GetString184() + num_to_str(area, 2, true),
                StringTable.GetString210() + num_to_str(nMax, 2, true),
                StringTable.GetString204() + sfn,
                StringTable.GetString205() + sfbs,
                StringTable.GetString206() + sfer,
                StringTable.GetString148() + num_to_str(probDanoFisico2, 4, true, true)
            }));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            // The second-path blocks use distDesc and the xn, xnt and xns factors in place of fct
            // and fn, fbs and fer.
            subOrd.Clear();
            subOrd.Add(StringTable.GetString211());
            subOrd.AddRange(ExpandAliases(StringTable.GetString212(), new List<string>()
            {
                StringTable.GetString213() + sDistDesc,
                StringTable.GetString148() + num_to_str(nMinA, 2, true)
            }));
            subOrd.AddRange(ExpandAliases(StringTable.GetString214(), new List<string>()
            {
                StringTable.GetString184() + num_to_str(area, 2, true),
                StringTable.GetString215() + num_to_str(nMinA, 2, true),
                StringTable.GetString216() + sxn,
                StringTable.GetString217() + sxnt,
                StringTable.GetString218() + sxns,
                StringTable.GetString148() + sprobDanoFisicoA
            }));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            subOrd.Clear();
            subOrd.Add(StringTable.GetString219());
            subOrd.AddRange(ExpandAliases(StringTable.GetString220(), new List<string>()
            {
                StringTable.GetString213() + sDistDesc,
                StringTable.GetString148() + num_to_str(nMaxA, 2, true)
            }));
            subOrd.AddRange(ExpandAliases(StringTable.GetString221(), new List<string>()
            {
                StringTable.GetString184() + num_to_str(area, 2, true),
                StringTable.GetString222() + num_to_str(nMaxA, 2, true),
                StringTable.GetString216() + sxn,
                StringTable.GetString217() + sxnt,
                StringTable.GetString218() + sxns,
                StringTable.GetString148() + num_to_str(probDanoFisicoA2, 4, true, true)
            }));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            // pta is a single project-wide value. It multiplies valD15 into pH in every zone,
            // enters rB directly, and, when it equals 1, changes the recommendation line picked in
            // the final verdicts.
            List<string> arrPta = CollectSelectedValues(projectCheckList24, projectGroup24, 1);
            double pta = str_to_num(arrPta[arrPta.Count - 1]);
            string spta = arrPta[arrPta.Count - 1];
            arrPta[arrPta.Count - 1] = StringTable.GetString223() + arrPta[arrPta.Count - 1];
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrPta));

            // The count argument 2 makes the last two entries numeric: pdA is the second-to-last
            // and pdB the last, and both are parsed before labels are added. pdA feeds pTouchA,
            // pA, pEA and pGA, and pdB feeds only pFA.
            List<string> arrPd = CollectSelectedValues(projectCheckList25, projectGroup25, 2);
            double pdA = str_to_num(arrPd[arrPd.Count - 2]);
            double pdB = str_to_num(arrPd[arrPd.Count - 1]);
            string spdA = arrPd[arrPd.Count - 2];
            string spdB = arrPd[arrPd.Count - 1];
            arrPd[arrPd.Count - 2] = StringTable.GetString224() + arrPd[arrPd.Count - 2];
            arrPd[arrPd.Count - 1] = StringTable.GetString225() + arrPd[arrPd.Count - 1];
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrPd));

            // Same two-value read for pfA and pfB, the second-path counterparts. pfA feeds pB,
            // pEB, pGB and pTouchB, and pfB feeds only pFB.
            List<string> arrPf = CollectSelectedValues(projectCheckList26, projectGroup26, 2);
            double pfA = str_to_num(arrPf[arrPf.Count - 2]);
            double pfB = str_to_num(arrPf[arrPf.Count - 1]);
            string spfA = arrPf[arrPf.Count - 2];
            string spfB = arrPf[arrPf.Count - 1];
            arrPf[arrPf.Count - 2] = StringTable.GetString226() + arrPf[arrPf.Count - 2];
            arrPf[arrPf.Count - 1] = StringTable.GetString227() + arrPf[arrPf.Count - 1];
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrPf));

            // Five typed inputs. iteracao and largCond become keys into factor tables in the zone
            // loop, and tv, alt2 and larg2 enter the squared terms.
            double tv = str_to_num(projectSetting27.Text);
            double iteracao = str_to_num(projectSetting28.Text);
            double alt2 = str_to_num(projectSetting29.Text);
            double largCond = str_to_num(projectSetting30.Text);
            double larg2 = str_to_num(projectSetting31.Text);

            // A value below 1 is replaced by the reciprocal of the matching input. For example,
            // iteracao 0 with alt2 0.5 becomes 2, and an alt2 of 0 gives infinity under double
            // division. The same rule ties largCond to larg2.
            if (iteracao < 1)
            {
                iteracao = 1 / alt2;
            }
            if (largCond < 1)
            {
                largCond = 1 / larg2;
            }

            // Five explanatory subsections list tv, iteracao, alt2, largCond and larg2. iteracao
            // and largCond are printed after the reciprocal rule above has applied.
            subOrd.Clear();
            subOrd.Add(StringTable.GetString228());
            subOrd.Add(StringTable.GetString229());
            subOrd.Add(StringTable.GetString230());
            subOrd.Add(StringTable.GetString231());
            subOrd.Add(StringTable.GetString232() + num_to_str(tv, 4, true, true));
            idxCart++;
            // The only call in this method that passes false as the fourth argument.
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd, false));

            subOrd.Clear();
            subOrd.Add(StringTable.GetString233());
            subOrd.Add(StringTable.GetString234());
            subOrd.Add(StringTable.GetString235() + num_to_str(iteracao, 4, true, true));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            subOrd.Clear();
            subOrd.Add(StringTable.GetString236());
            subOrd.Add(StringTable.GetString237());
            subOrd.Add(StringTable.GetString238() + num_to_str(alt2, 4, true, true));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            subOrd.Clear();
            subOrd.Add(StringTable.GetString239());
            subOrd.Add(StringTable.GetString240());
            subOrd.Add(StringTable.GetString241() + num_to_str(largCond, 4, true, true));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            subOrd.Clear();
            subOrd.Add(StringTable.GetString242());
            subOrd.Add(StringTable.GetString243());
            subOrd.Add(StringTable.GetString244() + num_to_str(larg2, 4, true, true));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            // vtp, vtc and vmr are project-wide. vtp enters both touch figures and, through them,
            // both pG values. vtc enters pTouchA, pEA and pGA, and vmr the matching B-side
            // figures.
            List<string> arrVtp = CollectSelectedValues(projectListD32, projectGroupD32, 1);
            double vtp = str_to_num(arrVtp[arrVtp.Count - 1]);
            string svtp = arrVtp[arrVtp.Count - 1];
            arrVtp[arrVtp.Count - 1] = StringTable.GetString245() + arrVtp[arrVtp.Count - 1];
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrVtp));
            List<string> arrVtc = CollectSelectedValues(projectCheckList33, projectGroup33, 1);
            double vtc = str_to_num(arrVtc[arrVtc.Count - 1]);
            string svtc = arrVtc[arrVtc.Count - 1];
            arrVtc[arrVtc.Count - 1] = StringTable.GetString246() + arrVtc[arrVtc.Count - 1];
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrVtc));
            List<string> arrVmr = CollectSelectedValues(projectCheckList34, projectGroup34, 1);
            double vmr = str_to_num(arrVmr[arrVmr.Count - 1]);
            string svmr = arrVmr[arrVmr.Count - 1];
            arrVmr[arrVmr.Count - 1] = StringTable.GetString247() + arrVmr[arrVmr.Count - 1];
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, arrVmr));

            // pTouchA = vtp * vtc * pdA and pTouchB = vtp * vmr * pfA; for example, 1 * 0.01 * 0.5
            // = 0.005. They are computed once and feed rF and rJ in every zone.
            double pTouchA = vtp * vtc * pdA;
            double pTouchB = vtp * vmr * pfA;
            subOrd.Clear();
            subOrd.Add(StringTable.GetString248());
            subOrd.AddRange(ExpandAliases(StringTable.GetString249(), new List<string>()
            {
                StringTable.GetString250() + svtp,
                StringTable.GetString251() + svtc,
                StringTable.GetString252() + spdA,
                StringTable.GetString148() + num_to_str(pTouchA, 4, true, true)
            }));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));
            subOrd.Clear();
            subOrd.Add(StringTable.GetString253());
            subOrd.AddRange(ExpandAliases(StringTable.GetString254(), new List<string>()
            {
                StringTable.GetString250() + svtp,
                StringTable.GetString255() + svmr,
                StringTable.GetString256() + spfA,
                StringTable.GetString148() + num_to_str(pTouchB, 4, true, true)
            }));
            idxCart++;
            linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));

            // Opens the per-zone section. idxCart restarts below, so each zone becomes one
            // numbered subsection.
            linhas.Add(StringTable.GetString4());
            idxRelat++;
            linhas.Add(idxRelat.ToString() + StringTable.GetString257());

            // riskR1..riskR4 add up every zone's risk for lossTypes 0-3. partialR1..partialR4 add
            // up only rA + rB for lossTypes 0 and 3 and only rB for lossTypes 1 and 2.
            // hasLossL2..hasLossL4 record whether any zone selected lossTypes 1-3 and control
            // whether their final sections appear; lossType 0's section always prints.
            double riskR1 = 0, riskR2 = 0, riskR3 = 0, riskR4 = 0;
            double partialR1 = 0, partialR2 = 0, partialR3 = 0, partialR4 = 0;
            bool hasLossL2 = false, hasLossL3 = false, hasLossL4 = false;
            idxCart = 0;
            int idxItem = 0;
            // The loop moves zoneList's selection itself, and every zone value below is read from
            // the zoneSetting, zoneCheck and zone list controls after that change. After the loop
            // the last zone remains selected.
            for (int zoneIndex = 0; zoneIndex < zoneList.Items.Count; zoneIndex++)
            {
                zoneList.SelectedIndex = zoneIndex;
                string zoneName = zoneList.Text;
                // Read with str_to_int but held as double, so ratios such as zoneNz / zoneNt
                // divide in floating point: 3 / 4 gives 0.75, not 0.
                double zoneNz = str_to_int(zoneSetting0.Text);
                double zoneNt = str_to_int(zoneSetting1.Text);
                double zoneTz = str_to_int(zoneSetting2.Text);
                double zoneTx = str_to_int(zoneSetting3.Text);
                // zoneLosses[0..3] turn the four loss types on for this zone. fullLosses widens
                // the lossType 0 sum from six components to twelve.
                List<bool> zoneLosses = new List<bool>() { zoneCheck4.Checked, zoneCheck5.Checked, zoneCheck6.Checked, zoneCheck7.Checked };
                bool fullLosses = zoneCheck8.Checked;

                idxCart++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart },
                    new List<string>() { StringTable.GetString258() + zoneName }));
                // If the zone header block ended with a line that equals GetString4 after
                // trimming, that line is removed before the zone's items are appended.
                if (linhas[linhas.Count - 1].Trim().Equals(StringTable.GetString4()))
                {
                    linhas.RemoveAt(linhas.Count - 1);
                }
                // idxItem restarts for each zone; each input, probability, loss and risk block in
                // the zone takes the next number.
                idxItem = 0;
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                    new List<string>() { StringTable.GetString259(), StringTable.GetString260() + num_to_str(zoneNz, 5, true) }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                    new List<string>() { StringTable.GetString261(), StringTable.GetString262() + num_to_str(zoneNt, 5, true) }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                    new List<string>() { StringTable.GetString263(), StringTable.GetString264() + num_to_str(zoneTz, 5, true) }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                    new List<string>() { StringTable.GetString265(), StringTable.GetString266() + num_to_str(zoneTx, 5, true) }));
                idxItem++;
                // Four lines report the loss-type checkboxes, with true giving GetString269 and
                // false GetString268. The fullLosses line uses GetString275 and GetString274 the
                // same way.
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                    new List<string>() { StringTable.GetString267(), zoneLosses[0] ? StringTable.GetString269() : StringTable.GetString268() }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                    new List<string>() { StringTable.GetString270(), zoneLosses[1] ? StringTable.GetString269() : StringTable.GetString268() }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                    new List<string>() { StringTable.GetString271(), zoneLosses[2] ? StringTable.GetString269() : StringTable.GetString268() }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                    new List<string>() { StringTable.GetString272(), zoneLosses[3] ? StringTable.GetString269() : StringTable.GetString268() }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                    new List<string>() { StringTable.GetString273(), fullLosses ? StringTable.GetString275() : StringTable.GetString274() }));
                // These flags only ever turn on, so a single zone selecting a loss type is enough
                // to add that type's totals section at the end.
                if (zoneLosses[1])
                {
                    hasLossL2 = true;
                }
                if (zoneLosses[2])
                {
                    hasLossL3 = true;
                }
                if (zoneLosses[3])
                {
                    hasLossL4 = true;
                }

                // factorValue is this zone's factor, parsed from the last entry that
                // CollectSelectedFactors returns. It scales pGA and pGB.
                List<string> arrFactors = CollectSelectedFactors();
                double factorValue = str_to_num(arrFactors[arrFactors.Count - 1]);
                string sFactor = arrFactors[arrFactors.Count - 1];
                arrFactors[arrFactors.Count - 1] = StringTable.GetString276() + arrFactors[arrFactors.Count - 1];
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, arrFactors));
                // zoneFactor is typed into zoneSetting10 and enters both squared terms, pC2 and
                // pD2.
                double zoneFactor = str_to_num(zoneSetting10.Text);
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                    new List<string>() { StringTable.GetString277(), StringTable.GetString278() + num_to_str(zoneFactor, 4, true, true) }));
                // Special case: a non-positive factor, a three-entry list and a second entry that,
                // upper-cased, contains GetString279 together reset the four lists read next to
                // their first entries. This changes the zone's on-screen selection as well as the
                // values used below.
                if (factorValue <= 0 && arrFactors.Count == 3 && arrFactors[1].ToUpper().Contains(StringTable.GetString279()))
                {
                    zoneListB11.SelectedIndex = 0;
                    zoneCheckList12.SelectedIndex = 0;
                    zoneListC13.SelectedIndex = 0;
                    zoneCheckList14.SelectedIndex = 0;
                }

                // valB11 and valC13 scale the A-side and B-side probabilities, while val12 and
                // val14 enter the squared terms pC2 and pD2.
                List<string> arrB11 = CollectSelectedValues(zoneListB11, zoneGroup11, 1);
                double valB11 = str_to_num(arrB11[arrB11.Count - 1]);
                string strB11 = arrB11[arrB11.Count - 1];
                arrB11[arrB11.Count - 1] = StringTable.GetString280() + arrB11[arrB11.Count - 1];
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, arrB11));
                List<string> arr12 = CollectSelectedValues(zoneCheckList12, zoneGroup12, 1);
                double val12 = str_to_num(arr12[arr12.Count - 1]);
                string str12 = arr12[arr12.Count - 1];
                arr12[arr12.Count - 1] = StringTable.GetString281() + arr12[arr12.Count - 1];
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, arr12));
                List<string> arrC13 = CollectSelectedValues(zoneListC13, zoneGroup13, 1);
                double valC13 = str_to_num(arrC13[arrC13.Count - 1]);
                string strC13 = arrC13[arrC13.Count - 1];
                arrC13[arrC13.Count - 1] = StringTable.GetString282() + arrC13[arrC13.Count - 1];
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, arrC13));
                List<string> arr14 = CollectSelectedValues(zoneCheckList14, zoneGroup14, 1);
                double val14 = str_to_num(arr14[arr14.Count - 1]);
                string str14 = arr14[arr14.Count - 1];
                arr14[arr14.Count - 1] = StringTable.GetString283() + arr14[arr14.Count - 1];
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, arr14));

                // Zone probabilities: the A side uses pdA and pdB, the B side pfA and pfB. pAB
                // combines pA and pB as 1 - (1 - pA)(1 - pB); for example, 0.1 and 0.2 give 1 -
                // 0.9 * 0.8 = 0.28. pCD combines pCA and pDB the same way.
                double pA = valB11 * pdA;
                double pB = valC13 * pfA;
                double pAB = 1 - (1 - pA) * (1 - pB);
                // pC2 = (tv * zoneFactor * val12 * alt2)². For example, 0.1 * 1 * 1 * 2 = 0.2,
                // which squares to 0.04. pD2 is built the same way from val14 and larg2, and each
                // is then scaled by valB11 or valC13.
                double pC2 = Math.Pow(tv * zoneFactor * val12 * alt2, 2);
                double pCA = valB11 * pC2;
                double pD2 = Math.Pow(tv * zoneFactor * val14 * larg2, 2);
                double pDB = valC13 * pD2;
                double pCD = 1 - (1 - pCA) * (1 - pDB);
                // pEA and pEB repeat the touch products with the zone's valB11 or valC13 in place
                // of vtp.
                double pEA = valB11 * vtc * pdA;
                double pEB = valC13 * vmr * pfA;
                // The value getIdxLstUw returns indexes this five-entry table, so it must lie
                // between 0 and 4. Index 0 gives the factor 1, and higher indexes give smaller
                // factors down to 0.1. largCond uses its own table, which ends at 0.04.
                double factorIter = new List<double>() { 1, 0.6, 0.3, 0.16, 0.1 }[getIdxLstUw(iteracao)];
                // pFA and pFB are the only probabilities built from pdB and pfB.
                double pFA = valB11 * factorIter * pdB;
                double factorLarg = new List<double>() { 1, 0.5, 0.2, 0.08, 0.04 }[getIdxLstUw(largCond)];
                double pFB = valC13 * factorLarg * pfB;
                // pGA and pGB equal factorValue times pTouchA and pTouchB, written out in full.
                double pGA = factorValue * vtp * vtc * pdA;
                double pGB = factorValue * vtp * vmr * pfA;

                // Each probability gets its own item, in this order: pA, pB, pAB, pC2, pD2, pCA,
                // pDB, pCD, pGA, pGB, pEA, pEB, the two table factors, then pFA and pFB.
                subOrd.Clear();
                subOrd.Add(StringTable.GetString284());
                subOrd.AddRange(ExpandAliases(StringTable.GetString285(), new List<string>()
                {
                    StringTable.GetString286() + strB11,
                    StringTable.GetString252() + spdA,
                    StringTable.GetString148() + num_to_str(pA, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString287());
                subOrd.AddRange(ExpandAliases(StringTable.GetString288(), new List<string>()
                {
                    StringTable.GetString289() + strC13,
                    StringTable.GetString256() + spfA,
                    StringTable.GetString148() + num_to_str(pB, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString290());
                subOrd.AddRange(ExpandAliases(StringTable.GetString291(), new List<string>()
                {
                    StringTable.GetString292() + num_to_str(pA, 4, true, true),
                    StringTable.GetString293() + num_to_str(pB, 4, true, true),
                    StringTable.GetString148() + num_to_str(pAB, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString294());
                subOrd.AddRange(ExpandAliases(StringTable.GetString295(), new List<string>()
                {
                    StringTable.GetString296() + num_to_str(tv, 4, true, true),
                    StringTable.GetString297() + num_to_str(zoneFactor, 4, true, true),
                    StringTable.GetString298() + str12,
                    StringTable.GetString299() + num_to_str(alt2, 4, true, true),
                    StringTable.GetString148() + num_to_str(pC2, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString300());
                subOrd.AddRange(ExpandAliases(StringTable.GetString301(), new List<string>()
                {
                    StringTable.GetString296() + num_to_str(tv, 4, true, true),
                    StringTable.GetString297() + num_to_str(zoneFactor, 4, true, true),
                    StringTable.GetString302() + str14,
                    StringTable.GetString303() + num_to_str(larg2, 4, true, true),
                    StringTable.GetString148() + num_to_str(pD2, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString304());
                subOrd.AddRange(ExpandAliases(StringTable.GetString305(), new List<string>()
                {
                    StringTable.GetString286() + strB11,
                    StringTable.GetString306() + num_to_str(pC2, 4, true, true),
                    StringTable.GetString148() + num_to_str(pCA, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString307());
                subOrd.AddRange(ExpandAliases(StringTable.GetString308(), new List<string>()
                {
                    StringTable.GetString289() + strC13,
                    StringTable.GetString309() + num_to_str(pD2, 4, true, true),
                    StringTable.GetString148() + num_to_str(pDB, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString310());
                subOrd.AddRange(ExpandAliases(StringTable.GetString311(), new List<string>()
                {
                    StringTable.GetString312() + num_to_str(pCA, 4, true, true),
                    StringTable.GetString313() + num_to_str(pDB, 4, true, true),
                    StringTable.GetString148() + num_to_str(pCD, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString314());
                subOrd.AddRange(ExpandAliases(StringTable.GetString315(), new List<string>()
                {
                    StringTable.GetString316() + sFactor,
                    StringTable.GetString250() + svtp,
                    StringTable.GetString251() + svtc,
                    StringTable.GetString252() + spdA,
                    StringTable.GetString148() + num_to_str(pGA, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString317());
                subOrd.AddRange(ExpandAliases(StringTable.GetString318(), new List<string>()
                {
                    StringTable.GetString316() + sFactor,
                    StringTable.GetString250() + svtp,
                    StringTable.GetString255() + svmr,
                    StringTable.GetString256() + spfA,
                    StringTable.GetString148() + num_to_str(pGB, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString319());
                subOrd.AddRange(ExpandAliases(StringTable.GetString320(), new List<string>()
                {
                    StringTable.GetString286() + strB11,
                    StringTable.GetString251() + svtc,
                    StringTable.GetString252() + spdA,
                    StringTable.GetString148() + num_to_str(pEA, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString321());
                subOrd.AddRange(ExpandAliases(StringTable.GetString322(), new List<string>()
                {
                    StringTable.GetString289() + strC13,
                    StringTable.GetString255() + svmr,
                    StringTable.GetString256() + spfA,
                    StringTable.GetString148() + num_to_str(pEB, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                // These two items show the table inputs iteracao and largCond and the factors
                // picked from them.
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, new List<string>()
                {
                    StringTable.GetString323(),
                    StringTable.GetString324() + num_to_str(iteracao, 5, true) + StringTable.GetString325(),
                    StringTable.GetString326() + num_to_str(factorIter, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, new List<string>()
                {
                    StringTable.GetString327(),
                    StringTable.GetString328() + num_to_str(largCond, 5, true) + StringTable.GetString325(),
                    StringTable.GetString329() + num_to_str(factorLarg, 4, true, true)
                }));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString330());
                subOrd.AddRange(ExpandAliases(StringTable.GetString331(), new List<string>()
                {
                    StringTable.GetString286() + strB11,
                    StringTable.GetString332() + num_to_str(factorIter, 4, true, true),
                    StringTable.GetString333() + spdB,
                    StringTable.GetString148() + num_to_str(pFA, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                subOrd.Clear();
                subOrd.Add(StringTable.GetString334());
                subOrd.AddRange(ExpandAliases(StringTable.GetString335(), new List<string>()
                {
                    StringTable.GetString289() + strC13,
                    StringTable.GetString336() + num_to_str(factorLarg, 4, true, true),
                    StringTable.GetString337() + spfB,
                    StringTable.GetString148() + num_to_str(pFB, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                // Five more zone lists: valE16 enters lossA, val17, valG18 and valF19 enter the B
                // losses, and valD15 enters the probability pH.
                List<string> arrD15 = CollectSelectedValues(zoneListD15, zoneGroup15, 1);
                double valD15 = str_to_num(arrD15[arrD15.Count - 1]);
                string strD15 = arrD15[arrD15.Count - 1];
                arrD15[arrD15.Count - 1] = StringTable.GetString338() + arrD15[arrD15.Count - 1];
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, arrD15));
                List<string> arrE16 = CollectSelectedValues(zoneListE16, zoneGroup16, 1);
                double valE16 = str_to_num(arrE16[arrE16.Count - 1]);
                string strE16 = arrE16[arrE16.Count - 1];
                arrE16[arrE16.Count - 1] = StringTable.GetString339() + arrE16[arrE16.Count - 1];
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, arrE16));
                List<string> arr17 = CollectSelectedValues(zoneCheckList17, zoneGroup17, 1);
                double val17 = str_to_num(arr17[arr17.Count - 1]);
                string str17 = arr17[arr17.Count - 1];
                arr17[arr17.Count - 1] = StringTable.GetString340() + arr17[arr17.Count - 1];
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, arr17));
                List<string> arrG18 = CollectSelectedValues(zoneListG18, zoneGroup18, 1);
                double valG18 = str_to_num(arrG18[arrG18.Count - 1]);
                string strG18 = arrG18[arrG18.Count - 1];
                arrG18[arrG18.Count - 1] = StringTable.GetString341() + arrG18[arrG18.Count - 1];
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, arrG18));
                List<string> arrF19 = CollectSelectedValues(zoneListF19, zoneGroup19, 1);
                double valF19 = str_to_num(arrF19[arrF19.Count - 1]);
                string strF19 = arrF19[arrF19.Count - 1];
                arrF19[arrF19.Count - 1] = StringTable.GetString342() + arrF19[arrF19.Count - 1];
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, arrF19));

                // pH = valD15 * pta; for example, 0.5 * 1 = 0.5. Only rA uses it.
                double pH = valD15 * pta;
                subOrd.Clear();
                subOrd.Add(StringTable.GetString343());
                subOrd.AddRange(ExpandAliases(StringTable.GetString344(), new List<string>()
                {
                    StringTable.GetString345() + strD15,
                    StringTable.GetString346() + spta,
                    StringTable.GetString148() + num_to_str(pH, 4, true, true)
                }));
                idxItem++;
                linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, subOrd));

                // Every loss value and per-type variant starts at 0 for each zone. A loss type the
                // zone does not select therefore contributes nothing, and lossA..lossH stay 0 when
                // zoneLosses[0] is off, even though later types fall back to them.
                double lossA = 0, lossB = 0, lossC = 0, lossD = 0, lossE = 0, lossF = 0, lossG = 0, lossH = 0;
                double factorS = 0, factorT = 0, factorU = 0;
                double l2FactorT = 0, l2FactorU = 0, l2LossB = 0, l2LossF = 0, l2LossC = 0, l2LossD = 0, l2LossG = 0, l2LossH = 0;
                double l3Setting = 0, l3FactorT = 0, l3LossB = 0, l3LossF = 0;
                double l4Setting27 = 0, l4Setting28 = 0, l4Setting29 = 0, l4Setting30 = 0, l4Setting32 = 0;
                double l4FactorS = 0, l4FactorT = 0, l4FactorU = 0;
                double l4LossA = 0, l4LossE = 0, l4LossB = 0, l4LossF = 0, l4LossC = 0, l4LossD = 0, l4LossG = 0, l4LossH = 0;
                double l4LossExtra = 0, l4FactorTotal = 0;
                // The text forms start as GetString4 and are filled only by the branch that reads
                // the matching list.
                string sFactorT = StringTable.GetString4();
                string sFactorU = StringTable.GetString4();
                string sL2FactorT = StringTable.GetString4();
                string sL2FactorU = StringTable.GetString4();
                string sL3FactorT = StringTable.GetString4();
                string sL4FactorT = StringTable.GetString4();
                string sL4FactorU = StringTable.GetString4();
                string sL4FactorV = StringTable.GetString4();

                // lossType 0 losses are a factor times the zone share zoneNz / zoneNt times zoneTz
                // / 8760. Example: Nz 10, Nt 100, Tz 8760 and valE16 1 give lossA = 1 * 0.01 * 0.1
                // * 1 = 0.001.
                if (zoneLosses[0])
                {
                    List<string> arrI20 = CollectSelectedValues(zoneListI20, zoneGroup20, 1);
                    factorT = str_to_num(arrI20[arrI20.Count - 1]);
                    sFactorT = arrI20[arrI20.Count - 1];
                    arrI20[arrI20.Count - 1] = StringTable.GetString347() + arrI20[arrI20.Count - 1];
                    List<string> arrH21 = CollectSelectedValues(zoneListH21, zoneGroup21, 1);
                    factorU = str_to_num(arrH21[arrH21.Count - 1]);
                    sFactorU = arrH21[arrH21.Count - 1];
                    arrH21[arrH21.Count - 1] = StringTable.GetString348() + arrH21[arrH21.Count - 1];
                    // factorS is fixed at 0.01, not read from a list.
                    factorS = 0.01;
                    // The zoneTx / 8760 term is added after sFactorT was captured, so the printed
                    // factor text excludes it, and the zoneTx > 0 formula below shows that term
                    // separately.
                    factorT += 1 * (zoneTx / 8760);
                    lossA = valE16 * factorS * (zoneNz / zoneNt) * (zoneTz / 8760);
                    // Paired losses share one value: lossE equals lossA, lossF equals lossB, and
                    // lossD, lossG and lossH all equal lossC.
                    lossE = lossA;
                    lossB = val17 * valG18 * valF19 * factorT * (zoneNz / zoneNt) * (zoneTz / 8760);
                    lossF = lossB;
                    lossC = factorU * (zoneNz / zoneNt) * (zoneTz / 8760);
                    lossD = lossC;
                    lossG = lossC;
                    lossH = lossC;

                    // idxSub restarts for each loss-type item and numbers the sub-blocks under it.
                    int idxSub = 0;
                    idxItem++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                        new List<string>() { StringTable.GetString267() }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString349(), StringTable.GetString350() + num_to_str(factorS, 4, true, true) }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, arrI20));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, arrH21));

                    subOrd.Clear();
                    subOrd.Add(StringTable.GetString351());
                    subOrd.AddRange(ExpandAliases(StringTable.GetString352(), new List<string>()
                    {
                        StringTable.GetString353() + strE16,
                        StringTable.GetString354() + num_to_str(factorS, 2, true),
                        StringTable.GetString355() + num_to_str(zoneNz, 2, true),
                        StringTable.GetString356() + num_to_str(zoneNt, 2, true),
                        StringTable.GetString357() + num_to_str(zoneTz, 2, true),
                        StringTable.GetString148() + num_to_str(lossA, 4, true, true)
                    }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString358(), StringTable.GetString359() + num_to_str(lossE, 4, true, true) }));
                    // Two templates for lossB. When zoneTx is positive, an extra block shows
                    // zoneTx / 8760 and the lossB formula includes that term. When zoneTx is 0,
                    // the shorter template leaves the term out, which matches lossB because the
                    // added term is then 0.
                    if (zoneTx > 0)
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString360());
                        subOrd.AddRange(ExpandAliases(StringTable.GetString361(), new List<string>()
                        {
                            StringTable.GetString362() + num_to_str(zoneTx, 2, true),
                            StringTable.GetString148() + num_to_str(zoneTx / 8760, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString363());
                        subOrd.AddRange(ExpandAliases(StringTable.GetString364(), new List<string>()
                        {
                            StringTable.GetString365() + str17,
                            StringTable.GetString366() + strG18,
                            StringTable.GetString367() + strF19,
                            StringTable.GetString368() + sFactorT,
                            StringTable.GetString369() + num_to_str(zoneTx / 8760, 4, true, true),
                            StringTable.GetString355() + num_to_str(zoneNz, 2, true),
                            StringTable.GetString356() + num_to_str(zoneNt, 2, true),
                            StringTable.GetString357() + num_to_str(zoneTz, 2, true),
                            StringTable.GetString148() + num_to_str(lossB, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    else
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString363());
                        subOrd.AddRange(ExpandAliases(StringTable.GetString370(), new List<string>()
                        {
                            StringTable.GetString365() + str17,
                            StringTable.GetString366() + strG18,
                            StringTable.GetString367() + strF19,
                            StringTable.GetString368() + sFactorT,
                            StringTable.GetString355() + num_to_str(zoneNz, 2, true),
                            StringTable.GetString356() + num_to_str(zoneNt, 2, true),
                            StringTable.GetString357() + num_to_str(zoneTz, 2, true),
                            StringTable.GetString148() + num_to_str(lossB, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // The copies lossF and lossD get one-line sub-blocks of their own, each
                    // reusing the value computed above.
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString371(), StringTable.GetString372() + num_to_str(lossF, 4, true, true) }));
                    subOrd.Clear();
                    subOrd.Add(StringTable.GetString373());
                    subOrd.AddRange(ExpandAliases(StringTable.GetString374(), new List<string>()
                    {
                        StringTable.GetString375() + sFactorU,
                        StringTable.GetString355() + num_to_str(zoneNz, 2, true),
                        StringTable.GetString356() + num_to_str(zoneNt, 2, true),
                        StringTable.GetString357() + num_to_str(zoneTz, 2, true),
                        StringTable.GetString148() + num_to_str(lossC, 4, true, true)
                    }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString376(), StringTable.GetString377() + num_to_str(lossD, 4, true, true) }));
                }
                // lossType 1 losses drop the time ratio and use only zoneNz / zoneNt, with factors
                // from zoneListN22 and zoneListM23. Example: val17 1, valG18 1, l2FactorT 0.1 and
                // Nz/Nt 0.1 give l2LossB = 0.01. There is no counterpart for lossA or lossE.
                if (zoneLosses[1])
                {
                    List<string> arrN22 = CollectSelectedValues(zoneListN22, zoneGroup22, 1);
                    l2FactorT = str_to_num(arrN22[arrN22.Count - 1]);
                    sL2FactorT = arrN22[arrN22.Count - 1];
                    arrN22[arrN22.Count - 1] = StringTable.GetString378() + arrN22[arrN22.Count - 1];
                    List<string> arrM23 = CollectSelectedValues(zoneListM23, zoneGroup23, 1);
                    l2FactorU = str_to_num(arrM23[arrM23.Count - 1]);
                    sL2FactorU = arrM23[arrM23.Count - 1];
                    arrM23[arrM23.Count - 1] = StringTable.GetString379() + arrM23[arrM23.Count - 1];
                    l2LossB = val17 * valG18 * l2FactorT * (zoneNz / zoneNt);
                    l2LossF = l2LossB;
                    l2LossC = l2FactorU * (zoneNz / zoneNt);
                    l2LossD = l2LossC;
                    l2LossG = l2LossC;
                    l2LossH = l2LossC;

                    int idxSub = 0;
                    idxItem++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                        new List<string>() { StringTable.GetString270() }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, arrN22));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, arrM23));
                    subOrd.Clear();
                    subOrd.Add(StringTable.GetString380());
                    subOrd.AddRange(ExpandAliases(StringTable.GetString381(), new List<string>()
                    {
                        StringTable.GetString365() + str17,
                        StringTable.GetString366() + strG18,
                        StringTable.GetString382() + sL2FactorT,
                        StringTable.GetString355() + num_to_str(zoneNz, 2, true),
                        StringTable.GetString356() + num_to_str(zoneNt, 2, true),
                        StringTable.GetString148() + num_to_str(l2LossB, 4, true, true)
                    }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString383(), StringTable.GetString384() + num_to_str(l2LossF, 4, true, true) }));
                    subOrd.Clear();
                    subOrd.Add(StringTable.GetString385());
                    subOrd.AddRange(ExpandAliases(StringTable.GetString386(), new List<string>()
                    {
                        StringTable.GetString387() + sL2FactorU,
                        StringTable.GetString355() + num_to_str(zoneNz, 2, true),
                        StringTable.GetString356() + num_to_str(zoneNt, 2, true),
                        StringTable.GetString148() + num_to_str(l2LossC, 4, true, true)
                    }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString388(), StringTable.GetString389() + num_to_str(l2LossD, 4, true, true) }));
                }
                // lossType 2 computes only lossB and its copy lossF, scaled by zoneSetting24 over
                // dA instead of a person ratio. Example: val17 1, valG18 1, factor 0.1,
                // zoneSetting24 15 and dA 30 give 0.1 * 0.5 = 0.05.
                if (zoneLosses[2])
                {
                    l3Setting = str_to_num(zoneSetting24.Text);
                    // dA is read again here, so this branch uses the current zone's fields.
                    dA = Math.Max(str_to_num(zoneSetting25.Text), str_to_num(zoneSetting31.Text));
                    List<string> arrL3 = CollectSelectedValues(zoneListL26, zoneGroup26, 1);
                    l3FactorT = str_to_num(arrL3[arrL3.Count - 1]);
                    sL3FactorT = arrL3[arrL3.Count - 1];
                    arrL3[arrL3.Count - 1] = StringTable.GetString390() + arrL3[arrL3.Count - 1];
                    l3LossB = val17 * valG18 * l3FactorT * (l3Setting / dA);
                    l3LossF = l3LossB;

                    int idxSub = 0;
                    idxItem++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                        new List<string>() { StringTable.GetString271() }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, arrL3));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString391(), StringTable.GetString392() + num_to_str(l3Setting, 4, true, true) }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString393(), StringTable.GetString394() + num_to_str(dA, 2, true) }));
                    subOrd.Clear();
                    subOrd.Add(StringTable.GetString395());
                    subOrd.AddRange(ExpandAliases(StringTable.GetString396(), new List<string>()
                    {
                        StringTable.GetString365() + str17,
                        StringTable.GetString366() + strG18,
                        StringTable.GetString397() + sL3FactorT,
                        StringTable.GetString398() + num_to_str(l3Setting, 2, true),
                        StringTable.GetString399() + num_to_str(dA, 2, true),
                        StringTable.GetString148() + num_to_str(l3LossB, 4, true, true)
                    }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString400(), StringTable.GetString401() + num_to_str(l3LossF, 4, true, true) }));
                }
                // lossType 3 losses divide zone amounts by dA: lossA uses zoneSetting27, lossB the
                // sum of zoneSetting27..30, and lossC zoneSetting30 alone. Example: settings 10,
                // 5, 5, 10 and dA 60 give lossB = 30 / 60 = 0.5 times val17, valG18 and l4FactorT.
                if (zoneLosses[3])
                {
                    l4Setting27 = str_to_num(zoneSetting27.Text);
                    l4Setting28 = str_to_num(zoneSetting28.Text);
                    l4Setting29 = str_to_num(zoneSetting29.Text);
                    l4Setting30 = str_to_num(zoneSetting30.Text);
                    dA = Math.Max(str_to_num(zoneSetting25.Text), str_to_num(zoneSetting31.Text));
                    l4Setting32 = str_to_num(zoneSetting32.Text);
                    // As in the lossType 0 branch, the factor behind lossA is fixed at 0.01.
                    l4FactorS = 0.01;
                    List<string> arrK33 = CollectSelectedValues(zoneListK33, zoneGroup33, 1);
                    l4FactorT = str_to_num(arrK33[arrK33.Count - 1]);
                    sL4FactorT = arrK33[arrK33.Count - 1];
                    arrK33[arrK33.Count - 1] = StringTable.GetString402() + arrK33[arrK33.Count - 1];
                    List<string> arrO34 = CollectSelectedValues(zoneListO34, zoneGroup34, 1);
                    l4FactorU = str_to_num(arrO34[arrO34.Count - 1]);
                    sL4FactorU = arrO34[arrO34.Count - 1];
                    arrO34[arrO34.Count - 1] = StringTable.GetString403() + arrO34[arrO34.Count - 1];
                    List<string> arrJ35 = CollectSelectedValues(zoneListJ35, zoneGroup35, 1);
                    double l4FactorV = str_to_num(arrJ35[arrJ35.Count - 1]);
                    sL4FactorV = arrJ35[arrJ35.Count - 1];
                    arrJ35[arrJ35.Count - 1] = StringTable.GetString404() + arrJ35[arrJ35.Count - 1];
                    l4LossA = valE16 * l4FactorS * (l4Setting27 / dA);
                    l4LossE = l4LossA;
                    l4LossB = val17 * valG18 * l4FactorT * ((l4Setting27 + l4Setting28 + l4Setting29 + l4Setting30) / dA);
                    l4LossF = l4LossB;
                    l4LossC = l4FactorU * (l4Setting30 / dA);
                    l4LossD = l4LossC;
                    l4LossG = l4LossC;
                    l4LossH = l4LossC;
                    // l4LossExtra = l4FactorV * zoneSetting32 / dA, and l4FactorTotal adds it to
                    // l4FactorT for display. l4LossB above is computed with l4FactorT alone.
                    l4LossExtra = l4FactorV * (l4Setting32 / dA);
                    l4FactorTotal = l4FactorT + l4LossExtra;

                    int idxSub = 0;
                    idxItem++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem },
                        new List<string>() { StringTable.GetString272() }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, arrK33));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, arrO34));
                    // The zoneListJ35 list and the zoneSetting32 line appear only when
                    // zoneSetting32 is positive, while the l4LossExtra and l4FactorTotal blocks
                    // further down print either way.
                    if (l4Setting32 > 0)
                    {
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, arrJ35));
                    }
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString405(), StringTable.GetString406() + num_to_str(l4Setting27, 5, true) + StringTable.GetString407() }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString408(), StringTable.GetString409() + num_to_str(l4Setting28, 5, true) + StringTable.GetString407() }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString410(), StringTable.GetString411() + num_to_str(l4Setting29, 5, true) + StringTable.GetString407() }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString412(), StringTable.GetString413() + num_to_str(l4Setting30, 5, true) + StringTable.GetString407() }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString414(), StringTable.GetString394() + num_to_str(dA, 5, true) + StringTable.GetString407() }));
                    if (l4Setting32 > 0)
                    {
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                            new List<string>() { StringTable.GetString415(), StringTable.GetString416() + num_to_str(l4Setting32, 5, true) + StringTable.GetString407() }));
                    }
                    subOrd.Clear();
                    subOrd.Add(StringTable.GetString417());
                    subOrd.AddRange(ExpandAliases(StringTable.GetString418(), new List<string>()
                    {
                        StringTable.GetString353() + strE16,
                        StringTable.GetString419() + num_to_str(l4FactorS, 4, true, true),
                        StringTable.GetString420() + num_to_str(l4Setting27, 4, true, true),
                        StringTable.GetString399() + num_to_str(dA, 2, true),
                        StringTable.GetString148() + num_to_str(l4LossA, 4, true, true)
                    }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString421(), StringTable.GetString422() + num_to_str(l4LossE, 4, true, true) }));
                    subOrd.Clear();
                    subOrd.Add(StringTable.GetString423());
                    subOrd.AddRange(ExpandAliases(StringTable.GetString424(), new List<string>()
                    {
                        StringTable.GetString365() + str17,
                        StringTable.GetString366() + strG18,
                        StringTable.GetString425() + sL4FactorT,
                        StringTable.GetString420() + num_to_str(l4Setting27, 4, true, true),
                        StringTable.GetString426() + num_to_str(l4Setting28, 4, true, true),
                        StringTable.GetString427() + num_to_str(l4Setting29, 4, true, true),
                        StringTable.GetString428() + num_to_str(l4Setting30, 4, true, true),
                        StringTable.GetString399() + num_to_str(dA, 2, true),
                        StringTable.GetString148() + num_to_str(l4LossB, 4, true, true)
                    }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString429(), StringTable.GetString430() + num_to_str(l4LossF, 4, true, true) }));
                    subOrd.Clear();
                    subOrd.Add(StringTable.GetString431());
                    subOrd.AddRange(ExpandAliases(StringTable.GetString432(), new List<string>()
                    {
                        StringTable.GetString433() + sL4FactorU,
                        StringTable.GetString428() + num_to_str(l4Setting30, 4, true, true),
                        StringTable.GetString399() + num_to_str(dA, 2, true),
                        StringTable.GetString148() + num_to_str(l4LossC, 4, true, true)
                    }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub },
                        new List<string>() { StringTable.GetString434(), StringTable.GetString435() + num_to_str(l4LossD, 4, true, true) }));
                    subOrd.Clear();
                    subOrd.Add(StringTable.GetString436());
                    subOrd.AddRange(ExpandAliases(StringTable.GetString437(), new List<string>()
                    {
                        StringTable.GetString438() + sL4FactorV,
                        StringTable.GetString439() + num_to_str(l4Setting32, 4, true, true),
                        StringTable.GetString399() + num_to_str(dA, 2, true),
                        StringTable.GetString148() + num_to_str(l4LossExtra, 4, true, true)
                    }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    subOrd.Clear();
                    subOrd.Add(StringTable.GetString440());
                    subOrd.AddRange(ExpandAliases(StringTable.GetString441(), new List<string>()
                    {
                        StringTable.GetString425() + sL4FactorT,
                        StringTable.GetString442() + num_to_str(l4LossExtra, 4, true, true),
                        StringTable.GetString148() + num_to_str(l4FactorTotal, 4, true, true)
                    }));
                    idxSub++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                }

                // Snapshot of the zone's lossType 0 figures. The loop below reads only slots 12-19
                // (lossA, lossB, lossC, lossD, lossE, lossF, lossG, lossH in that order) and slots
                // 40-42 (factorS, factorT, factorU). It restores them at the start of each pass
                // because the passes for later types overwrite the loss variables.
                List<double> snapshot = new List<double>()
                {
                    0, pH, pAB, pB, pCD, pDB, pGA, pGB, pEA, pEB, pFA, pFB,
                    lossA, lossB, lossC, lossD, lossE, lossF, lossG, lossH,
                    zoneNz, zoneNt, zoneTz, zoneTx, 0, factorValue, zoneFactor,
                    valB11, val12, valC13, val14, pC2, pD2, factorIter, factorLarg,
                    valE16, val17, valG18, valF19, valD15, factorS, factorT, factorU
                };
                // One pass per selected loss type. lossTypes 1 and 3 overwrite the losses they
                // computed. lossType 2 overwrites only lossB and lossF and keeps the others from
                // the snapshot, which its sum does not use.
                for (int lossType = 0; lossType < 4; lossType++)
                {
                    if (!zoneLosses[lossType])
                    {
                        continue;
                    }
                    lossA = snapshot[12];
                    lossB = snapshot[13];
                    lossE = snapshot[16];
                    lossC = snapshot[14];
                    lossD = snapshot[15];
                    lossF = snapshot[17];
                    lossG = snapshot[18];
                    lossH = snapshot[19];
                    factorS = snapshot[40];
                    factorT = snapshot[41];
                    factorU = snapshot[42];
                    if (lossType == 1)
                    {
                        factorT = l2FactorT;
                        factorU = l2FactorU;
                        lossB = l2LossB;
                        lossF = l2LossF;
                        lossC = l2LossC;
                        lossD = l2LossD;
                        lossG = l2LossG;
                        lossH = l2LossH;
                    }
                    else if (lossType == 2)
                    {
                        factorT = l3FactorT;
                        lossB = l3LossB;
                        lossF = l3LossF;
                    }
                    else if (lossType == 3)
                    {
                        factorS = l4FactorS;
                        factorT = l4FactorT;
                        factorU = l4FactorU;
                        lossA = l4LossA;
                        lossE = l4LossE;
                        lossB = l4LossB;
                        lossF = l4LossF;
                        lossC = l4LossC;
                        lossD = l4LossD;
                        lossG = l4LossG;
                        lossH = l4LossH;
                    }
                    // Twelve components, each a frequency times a probability times a loss. rA-rC
                    // use lpTerra (rB takes pta directly), rD uses lpProx, rE-rG use the first
                    // path (probDanoFisico + lpTerraA), rH uses probDanoFisico2, rI-rK use the
                    // second path (probDanoFisicoA + lpTerraR) and rL uses probDanoFisicoA2.
                    // Example: lpTerra 0.00723, pH 0.5 and lossA 0.001 give rA ≈ 3.6e-6.
                    double rA = lpTerra * pH * lossA;
                    double rB = lpTerra * pta * lossB;
                    double rC = lpTerra * pAB * lossC;
                    double rD = lpProx * pCD * lossD;
                    double rE = (probDanoFisico + lpTerraA) * pGA * lossE;
                    double rF = (probDanoFisico + lpTerraA) * pTouchA * lossF;
                    double rG = (probDanoFisico + lpTerraA) * pEA * lossG;
                    double rH = probDanoFisico2 * pFA * lossH;
                    double rI = (probDanoFisicoA + lpTerraR) * pGB * lossE;
                    double rJ = (probDanoFisicoA + lpTerraR) * pTouchB * lossF;
                    double rK = (probDanoFisicoA + lpTerraR) * pEB * lossG;
                    double rL = probDanoFisicoA2 * pFB * lossH;
                    double riskL1 = 0, riskL2 = 0, riskL3 = 0, riskL4 = 0;
                    // Per-type sums. lossType 0 takes rA, rB, rE, rF, rI and rJ, plus rC, rD, rG,
                    // rK, rH and rL with fullLosses. lossTypes 1 and 3 take the nine components
                    // rB-rD, rF-rH and rJ-rL, with lossType 3 adding rA, rE and rI when
                    // zoneSetting27 is positive. lossType 2 takes rB, rF and rJ.
                    if (lossType == 0)
                    {
                        riskL1 = rA + rB + rE + rF + rI + rJ;
                        if (fullLosses)
                        {
                            riskL1 += rC + rD + rG + rK + rH + rL;
                        }
                        partialR1 += rA + rB;
                    }
                    else if (lossType == 1)
                    {
                        riskL2 = rB + rC + rD + rF + rG + rH + rJ + rK + rL;
                        partialR2 += rB;
                    }
                    else if (lossType == 2)
                    {
                        riskL3 = rB + rF + rJ;
                        partialR3 += rB;
                    }
                    else if (lossType == 3)
                    {
                        riskL4 = rB + rC + rD + rF + rG + rH + rJ + rK + rL;
                        // zoneSetting27 as read for this zone decides both this addition and which
                        // component list and total template are used below.
                        if (l4Setting27 > 0)
                        {
                            riskL4 += rA + rE + rI;
                        }
                        partialR4 += rA + rB;
                    }

                    // idxSub restarts for the component blocks of this loss type.
                    int idxSub = 0;
                    string shortName = zoneName;
                    // Names longer than 100 characters are cut to 100, with GetString443 appended,
                    // for the item title.
                    if (shortName.Length > 100)
                    {
                        shortName = shortName.Substring(0, 100) + StringTable.GetString443();
                    }
                    idxItem++;
                    linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem }, new List<string>()
                    {
                        StringTable.GetString444() + (1 + lossType).ToString() + StringTable.GetString445() + shortName + StringTable.GetString92()
                    }));
                    // suffix tags the component labels: GetString4 for lossType 0 and the loss
                    // number otherwise, for example 2 for lossType 1.
                    string suffix = StringTable.GetString4();
                    if (lossType > 0)
                    {
                        suffix = (1 + lossType).ToString();
                    }
                    // components lists the labels of the parts the current sum uses, matching the
                    // cases above. The blocks below test membership with Contains, so their
                    // printing order is set by the blocks, not by this list.
                    List<string> components = null;
                    if (lossType == 0 && fullLosses)
                    {
                        components = new List<string>()
                        {
                            StringTable.GetString446(), StringTable.GetString447(), StringTable.GetString448(), StringTable.GetString449(),
                            StringTable.GetString450(), StringTable.GetString451(), StringTable.GetString452(), StringTable.GetString453(),
                            StringTable.GetString454(), StringTable.GetString455(), StringTable.GetString456(), StringTable.GetString457()
                        };
                    }
                    else if (lossType == 0)
                    {
                        components = new List<string>()
                        {
                            StringTable.GetString446(), StringTable.GetString447(), StringTable.GetString448(),
                            StringTable.GetString449(), StringTable.GetString450(), StringTable.GetString451()
                        };
                    }
                    else if (lossType == 1)
                    {
                        components = new List<string>()
                        {
                            StringTable.GetString447(), StringTable.GetString452(), StringTable.GetString453(),
                            StringTable.GetString449(), StringTable.GetString454(), StringTable.GetString456(),
                            StringTable.GetString451(), StringTable.GetString455(), StringTable.GetString457()
                        };
                    }
                    else if (lossType == 2)
                    {
                        components = new List<string>()
                        {
                            StringTable.GetString447(), StringTable.GetString449(), StringTable.GetString451()
                        };
                    }
                    else if (lossType == 3 && l4Setting27 > 0)
                    {
                        components = new List<string>()
                        {
                            StringTable.GetString446(), StringTable.GetString447(), StringTable.GetString452(), StringTable.GetString453(),
                            StringTable.GetString449(), StringTable.GetString454(), StringTable.GetString456(), StringTable.GetString451(),
                            StringTable.GetString455(), StringTable.GetString457(), StringTable.GetString448(), StringTable.GetString450()
                        };
                    }
                    else if (lossType == 3)
                    {
                        components = new List<string>()
                        {
                            StringTable.GetString447(), StringTable.GetString452(), StringTable.GetString453(),
                            StringTable.GetString449(), StringTable.GetString454(), StringTable.GetString456(),
                            StringTable.GetString451(), StringTable.GetString455(), StringTable.GetString457()
                        };
                    }

                    // Component block pattern: the title is the label plus suffix, and the
                    // template joins label, suffix, a per-component string and the suffix again.
                    // The lines show frequency, probability, suffixed loss and result. This block
                    // covers rA from lpTerra, pH and lossA.
                    if (components.Contains(StringTable.GetString446()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString446() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString446() + suffix + StringTable.GetString458() + suffix, new List<string>()
                        {
                            StringTable.GetString459() + num_to_str(lpTerra, 5, true, true),
                            StringTable.GetString460() + num_to_str(pH, 4, true, true),
                            StringTable.GetString351() + suffix + StringTable.GetString115() + num_to_str(lossA, 4, true, true),
                            StringTable.GetString148() + num_to_str(rA, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // Block for rB, showing lpTerra, pta as typed and lossB.
                    if (components.Contains(StringTable.GetString447()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString447() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString447() + suffix + StringTable.GetString461() + suffix, new List<string>()
                        {
                            StringTable.GetString459() + num_to_str(lpTerra, 5, true, true),
                            StringTable.GetString346() + spta,
                            StringTable.GetString363() + suffix + StringTable.GetString115() + num_to_str(lossB, 4, true, true),
                            StringTable.GetString148() + num_to_str(rB, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // Block for rC, from lpTerra, pAB and lossC.
                    if (components.Contains(StringTable.GetString452()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString452() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString452() + suffix + StringTable.GetString462() + suffix, new List<string>()
                        {
                            StringTable.GetString459() + num_to_str(lpTerra, 5, true, true),
                            StringTable.GetString463() + num_to_str(pAB, 4, true, true),
                            StringTable.GetString373() + suffix + StringTable.GetString115() + num_to_str(lossC, 4, true, true),
                            StringTable.GetString148() + num_to_str(rC, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // Block for rD, the only component built on lpProx, shown with pCD and lossD.
                    if (components.Contains(StringTable.GetString453()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString453() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString453() + suffix + StringTable.GetString464() + suffix, new List<string>()
                        {
                            StringTable.GetString465() + num_to_str(lpProx, 4, true, true),
                            StringTable.GetString466() + num_to_str(pCD, 4, true, true),
                            StringTable.GetString467() + suffix + StringTable.GetString115() + num_to_str(lossD, 4, true, true),
                            StringTable.GetString148() + num_to_str(rD, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // Block for rE, which shows the two parts of the first-path frequency
                    // separately, then pGA and lossE.
                    if (components.Contains(StringTable.GetString448()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString448() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString448() + suffix + StringTable.GetString468() + suffix, new List<string>()
                        {
                            StringTable.GetString469() + sprobDanoFisico,
                            StringTable.GetString470() + num_to_str(lpTerraA, 5, true, true),
                            StringTable.GetString471() + num_to_str(pGA, 4, true, true),
                            StringTable.GetString358() + suffix + StringTable.GetString115() + num_to_str(lossE, 4, true, true),
                            StringTable.GetString148() + num_to_str(rE, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // Block for rI, the second-path counterpart of rE, using lpTerraR and pGB.
                    if (components.Contains(StringTable.GetString450()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString450() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString450() + suffix + StringTable.GetString472() + suffix, new List<string>()
                        {
                            StringTable.GetString473() + sprobDanoFisicoA,
                            StringTable.GetString474() + num_to_str(lpTerraR, 5, true, true),
                            StringTable.GetString475() + num_to_str(pGB, 4, true, true),
                            StringTable.GetString358() + suffix + StringTable.GetString115() + num_to_str(lossE, 4, true, true),
                            StringTable.GetString148() + num_to_str(rI, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // Block for rF, which uses the project-wide pTouchA together with the
                    // first-path frequency and lossF.
                    if (components.Contains(StringTable.GetString449()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString449() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString449() + suffix + StringTable.GetString476() + suffix, new List<string>()
                        {
                            StringTable.GetString469() + sprobDanoFisico,
                            StringTable.GetString470() + num_to_str(lpTerraA, 5, true, true),
                            StringTable.GetString477() + num_to_str(pTouchA, 4, true, true),
                            StringTable.GetString371() + suffix + StringTable.GetString115() + num_to_str(lossF, 4, true, true),
                            StringTable.GetString148() + num_to_str(rF, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // Block for rJ, the second-path counterpart of rF, using pTouchB.
                    if (components.Contains(StringTable.GetString451()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString451() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString451() + suffix + StringTable.GetString478() + suffix, new List<string>()
                        {
                            StringTable.GetString473() + sprobDanoFisicoA,
                            StringTable.GetString474() + num_to_str(lpTerraR, 5, true, true),
                            StringTable.GetString479() + num_to_str(pTouchB, 4, true, true),
                            StringTable.GetString371() + suffix + StringTable.GetString115() + num_to_str(lossF, 4, true, true),
                            StringTable.GetString148() + num_to_str(rJ, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // Block for rG, from the first-path frequency, pEA and lossG.
                    if (components.Contains(StringTable.GetString454()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString454() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString454() + suffix + StringTable.GetString480() + suffix, new List<string>()
                        {
                            StringTable.GetString469() + sprobDanoFisico,
                            StringTable.GetString470() + num_to_str(lpTerraA, 5, true, true),
                            StringTable.GetString481() + num_to_str(pEA, 4, true, true),
                            StringTable.GetString482() + suffix + StringTable.GetString115() + num_to_str(lossG, 4, true, true),
                            StringTable.GetString148() + num_to_str(rG, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // Block for rK, from the second-path frequency, pEB and lossG.
                    if (components.Contains(StringTable.GetString455()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString455() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString455() + suffix + StringTable.GetString483() + suffix, new List<string>()
                        {
                            StringTable.GetString473() + sprobDanoFisicoA,
                            StringTable.GetString474() + num_to_str(lpTerraR, 5, true, true),
                            StringTable.GetString484() + num_to_str(pEB, 4, true, true),
                            StringTable.GetString482() + suffix + StringTable.GetString115() + num_to_str(lossG, 4, true, true),
                            StringTable.GetString148() + num_to_str(rK, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }
                    // Block for rH, which uses only probDanoFisico2 with pFA and lossH.
                    if (components.Contains(StringTable.GetString456()))
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString456() + suffix);
                        subOrd.AddRange(ExpandAliases(StringTable.GetString456() + suffix + StringTable.GetString485() + suffix, new List<string>()
                        {
                            StringTable.GetString486() + num_to_str(probDanoFisico2, 4, true, true),
                            StringTable.GetString487() + num_to_str(pFA, 4, true, true),
                            StringTable.GetString488() + suffix + StringTable.GetString115() + num_to_str(lossH, 4, true, true),
                            StringTable.GetString148() + num_to_str(rH, 4, true, true)
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                    }

                    // Total block for this type, printed through num_to_str_ex_SPDA with the same
                    // limit the final comparison uses for that type: 1e-05, 0.001, 0.0001 and
                    // 0.001 for lossTypes 0-3. The sum is added to the overall total here, once
                    // per zone and type.
                    if (lossType == 0 && fullLosses)
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString489());
                        subOrd.AddRange(ExpandAliases(StringTable.GetString490(), new List<string>()
                        {
                            StringTable.GetString491() + num_to_str(rA, 4, true, true),
                            StringTable.GetString492() + num_to_str(rB, 4, true, true),
                            StringTable.GetString493() + num_to_str(rE, 4, true, true),
                            StringTable.GetString494() + num_to_str(rF, 4, true, true),
                            StringTable.GetString495() + num_to_str(rI, 4, true, true),
                            StringTable.GetString496() + num_to_str(rJ, 4, true, true),
                            StringTable.GetString497() + num_to_str(rC, 4, true, true),
                            StringTable.GetString498() + num_to_str(rD, 4, true, true),
                            StringTable.GetString499() + num_to_str(rG, 4, true, true),
                            StringTable.GetString500() + num_to_str(rK, 4, true, true),
                            StringTable.GetString501() + num_to_str(rH, 4, true, true),
                            StringTable.GetString502() + num_to_str(rL, 4, true, true),
                            StringTable.GetString148() + num_to_str_ex_SPDA(riskL1, 2, 1e-05, StringTable.GetString503())
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                        // riskR1 collects lossType 0 totals across all zones; the other types
                        // below do the same with their own totals.
                        riskR1 += riskL1;
                    }
                    else if (lossType == 0)
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString489());
                        subOrd.AddRange(ExpandAliases(StringTable.GetString504(), new List<string>()
                        {
                            StringTable.GetString491() + num_to_str(rA, 4, true, true),
                            StringTable.GetString492() + num_to_str(rB, 4, true, true),
                            StringTable.GetString493() + num_to_str(rE, 4, true, true),
                            StringTable.GetString494() + num_to_str(rF, 4, true, true),
                            StringTable.GetString495() + num_to_str(rI, 4, true, true),
                            StringTable.GetString496() + num_to_str(rJ, 4, true, true),
                            StringTable.GetString148() + num_to_str_ex_SPDA(riskL1, 2, 1e-05, StringTable.GetString503())
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                        riskR1 += riskL1;
                    }
                    else if (lossType == 1)
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString505());
                        subOrd.AddRange(ExpandAliases(StringTable.GetString506(), new List<string>()
                        {
                            StringTable.GetString507() + num_to_str(rB, 4, true, true),
                            StringTable.GetString508() + num_to_str(rC, 4, true, true),
                            StringTable.GetString509() + num_to_str(rD, 4, true, true),
                            StringTable.GetString510() + num_to_str(rF, 4, true, true),
                            StringTable.GetString511() + num_to_str(rG, 4, true, true),
                            StringTable.GetString512() + num_to_str(rH, 4, true, true),
                            StringTable.GetString513() + num_to_str(rJ, 4, true, true),
                            StringTable.GetString514() + num_to_str(rK, 4, true, true),
                            StringTable.GetString515() + num_to_str(rL, 4, true, true),
                            StringTable.GetString148() + num_to_str_ex_SPDA(riskL2, 2, 0.001, StringTable.GetString503())
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                        riskR2 += riskL2;
                    }
                    else if (lossType == 2)
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString516());
                        subOrd.AddRange(ExpandAliases(StringTable.GetString517(), new List<string>()
                        {
                            StringTable.GetString518() + num_to_str(rB, 4, true, true),
                            StringTable.GetString519() + num_to_str(rF, 4, true, true),
                            StringTable.GetString520() + num_to_str(rJ, 4, true, true),
                            StringTable.GetString148() + num_to_str_ex_SPDA(riskL3, 2, 0.0001, StringTable.GetString503())
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                        riskR3 += riskL3;
                    }
                    else if (lossType == 3 && l4Setting27 > 0)
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString521());
                        subOrd.AddRange(ExpandAliases(StringTable.GetString522(), new List<string>()
                        {
                            StringTable.GetString523() + num_to_str(rA, 4, true, true),
                            StringTable.GetString524() + num_to_str(rB, 4, true, true),
                            StringTable.GetString525() + num_to_str(rC, 4, true, true),
                            StringTable.GetString526() + num_to_str(rD, 4, true, true),
                            StringTable.GetString527() + num_to_str(rF, 4, true, true),
                            StringTable.GetString528() + num_to_str(rG, 4, true, true),
                            StringTable.GetString529() + num_to_str(rH, 4, true, true),
                            StringTable.GetString530() + num_to_str(rJ, 4, true, true),
                            StringTable.GetString531() + num_to_str(rK, 4, true, true),
                            StringTable.GetString532() + num_to_str(rL, 4, true, true),
                            StringTable.GetString533() + num_to_str(rE, 4, true, true),
                            StringTable.GetString534() + num_to_str(rI, 4, true, true),
                            StringTable.GetString148() + num_to_str_ex_SPDA(riskL4, 2, 0.001, StringTable.GetString503())
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                        riskR4 += riskL4;
                    }
                    else if (lossType == 3)
                    {
                        subOrd.Clear();
                        subOrd.Add(StringTable.GetString521());
                        subOrd.AddRange(ExpandAliases(StringTable.GetString535(), new List<string>()
                        {
                            StringTable.GetString524() + num_to_str(rB, 4, true, true),
                            StringTable.GetString525() + num_to_str(rC, 4, true, true),
                            StringTable.GetString526() + num_to_str(rD, 4, true, true),
                            StringTable.GetString527() + num_to_str(rF, 4, true, true),
                            StringTable.GetString528() + num_to_str(rG, 4, true, true),
                            StringTable.GetString529() + num_to_str(rH, 4, true, true),
                            StringTable.GetString530() + num_to_str(rJ, 4, true, true),
                            StringTable.GetString531() + num_to_str(rK, 4, true, true),
                            StringTable.GetString532() + num_to_str(rL, 4, true, true),
                            StringTable.GetString148() + num_to_str_ex_SPDA(riskL4, 2, 0.001, StringTable.GetString503())
                        }));
                        idxSub++;
                        linhas.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart, idxItem, idxSub }, subOrd));
                        riskR4 += riskL4;
                    }
                }
            }

            // Final section: overall risk per loss type against its limit.
            linhas.Add(StringTable.GetString4());
            idxRelat++;
            linhas.Add(idxRelat.ToString() + StringTable.GetString536());
            idxCart = 0;
            // Tolerable limits. Every comparison below uses <=, so a total equal to its limit
            // still passes.
            double limitR1 = 1e-05;
            double limitR2 = 0.001;
            double limitR3 = 0.0001;
            double limitR4 = 0.001;
            List<string> riskLines = new List<string>();
            idxCart++;
            // Each totals block lists the partial and the full sum, then the limit divided by
            // itself, which prints as 1. Three verdict lines follow: the full sum against the
            // limit, the partial sum against the limit, and a recommendation. The recommendation
            // is GetString548 when the total passes, and otherwise depends on whether pta equals
            // 1.
            riskLines.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, new List<string>()
            {
                StringTable.GetString537(),
                StringTable.GetString538() + num_to_str_ex_SPDA(partialR1, 2, 1e-05, StringTable.GetString503()),
                StringTable.GetString539() + num_to_str_ex_SPDA(riskR1, 2, 1e-05, StringTable.GetString503()),
                StringTable.GetString540() + num_to_str(limitR1 / 1e-05, 5, true) + StringTable.GetString541(),
                riskR1 <= limitR1 ? StringTable.GetString543() : StringTable.GetString542(),
                partialR1 <= limitR1 ? StringTable.GetString545() : StringTable.GetString544(),
                riskR1 <= limitR1 ? StringTable.GetString548() : (pta != 1 ? StringTable.GetString546() : StringTable.GetString547())
            }));
            // Totals blocks for the other types appear only when some zone selected them.
            if (hasLossL2)
            {
                idxCart++;
                riskLines.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, new List<string>()
                {
                    StringTable.GetString549(),
                    StringTable.GetString538() + num_to_str_ex_SPDA(partialR2, 2, 0.001, StringTable.GetString503()),
                    StringTable.GetString550() + num_to_str_ex_SPDA(riskR2, 2, 0.001, StringTable.GetString503()),
                    StringTable.GetString551() + num_to_str(limitR2 / 0.001, 5, true) + StringTable.GetString552(),
                    riskR2 <= limitR2 ? StringTable.GetString554() : StringTable.GetString553(),
                    partialR2 <= limitR2 ? StringTable.GetString556() : StringTable.GetString555(),
                    riskR2 <= limitR2 ? StringTable.GetString548() : (pta != 1 ? StringTable.GetString546() : StringTable.GetString547())
                }));
            }
            if (hasLossL3)
            {
                idxCart++;
                riskLines.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, new List<string>()
                {
                    StringTable.GetString557(),
                    StringTable.GetString538() + num_to_str_ex_SPDA(partialR3, 2, 0.0001, StringTable.GetString503()),
                    StringTable.GetString558() + num_to_str_ex_SPDA(riskR3, 2, 0.0001, StringTable.GetString503()),
                    StringTable.GetString559() + num_to_str(limitR3 / 0.0001, 5, true) + StringTable.GetString560(),
                    riskR3 <= limitR3 ? StringTable.GetString562() : StringTable.GetString561(),
                    partialR3 <= limitR3 ? StringTable.GetString564() : StringTable.GetString563(),
                    riskR3 <= limitR3 ? StringTable.GetString548() : (pta != 1 ? StringTable.GetString546() : StringTable.GetString547())
                }));
            }
            if (hasLossL4)
            {
                idxCart++;
                riskLines.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, new List<string>()
                {
                    StringTable.GetString565(),
                    StringTable.GetString538() + num_to_str_ex_SPDA(partialR4, 2, 0.001, StringTable.GetString503()),
                    StringTable.GetString566() + num_to_str_ex_SPDA(riskR4, 2, 0.001, StringTable.GetString503()),
                    StringTable.GetString567() + num_to_str(limitR4 / 0.001, 5, true) + StringTable.GetString552(),
                    riskR4 <= limitR4 ? StringTable.GetString569() : StringTable.GetString568(),
                    partialR4 <= limitR4 ? StringTable.GetString571() : StringTable.GetString570(),
                    riskR4 <= limitR4 ? StringTable.GetString548() : (pta != 1 ? StringTable.GetString546() : StringTable.GetString547())
                }));
            }
            // The totals blocks were collected in riskLines and are appended together after the
            // zone section.
            linhas.AddRange(riskLines);

            List<string> conclusionLines = new List<string>();
            List<string> summaryLines = new List<string>();
            // Totals for types that no zone selected stay 0 and pass, so allTolerable depends only
            // on the types actually used.
            bool allTolerable = riskR1 <= limitR1 && riskR2 <= limitR2 && riskR3 <= limitR3 && riskR4 <= limitR4;
            // When everything passes, one block lists the passing line for lossType 0 and for each
            // other type in use.
            if (allTolerable)
            {
                subOrd.Clear();
                subOrd.AddRange(new List<string>() { StringTable.GetString574(), StringTable.GetString543() });
                if (hasLossL2)
                {
                    subOrd.Add(StringTable.GetString554());
                }
                if (hasLossL3)
                {
                    subOrd.Add(StringTable.GetString562());
                }
                if (hasLossL4)
                {
                    subOrd.Add(StringTable.GetString569());
                }
                idxCart++;
                conclusionLines.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));
            }
            else
            {
                // Otherwise summaryLines starts with the full totals of the types in use, followed
                // by GetString4. The conclusion block names only the failing types, each followed
                // by one of two lines chosen by whether its partial sum alone would pass.
                summaryLines.Add(StringTable.GetString539() + num_to_str_ex_SPDA(riskR1, 2, 1e-05, StringTable.GetString503()));
                if (hasLossL2)
                {
                    summaryLines.Add(StringTable.GetString550() + num_to_str_ex_SPDA(riskR2, 2, 0.001, StringTable.GetString503()));
                }
                if (hasLossL3)
                {
                    summaryLines.Add(StringTable.GetString558() + num_to_str_ex_SPDA(riskR3, 2, 0.0001, StringTable.GetString503()));
                }
                if (hasLossL4)
                {
                    summaryLines.Add(StringTable.GetString566() + num_to_str_ex_SPDA(riskR4, 2, 0.001, StringTable.GetString503()));
                }
                summaryLines.Add(StringTable.GetString4());
                subOrd.Clear();
                subOrd.Add(StringTable.GetString575());
                if (riskR1 > limitR1)
                {
                    subOrd.Add(StringTable.GetString542());
                    subOrd.Add(partialR1 <= limitR1 ? StringTable.GetString576() : StringTable.GetString544());
                }
                if (hasLossL2 && riskR2 > limitR2)
                {
                    subOrd.Add(StringTable.GetString553());
                    subOrd.Add(partialR2 <= limitR2 ? StringTable.GetString577() : StringTable.GetString555());
                }
                if (hasLossL3 && riskR3 > limitR3)
                {
                    subOrd.Add(StringTable.GetString561());
                    subOrd.Add(partialR3 <= limitR3 ? StringTable.GetString578() : StringTable.GetString563());
                }
                if (hasLossL4 && riskR4 > limitR4)
                {
                    subOrd.Add(StringTable.GetString568());
                    subOrd.Add(partialR4 <= limitR4 ? StringTable.GetString579() : StringTable.GetString570());
                }
                idxCart++;
                conclusionLines.AddRange(BuildReportLines(idxRelat, new List<int>() { idxCart }, subOrd));
            }
            // linhas gets its own entries from conclusionLines here, so the trimming below changes
            // only the copy used for the summary.
            linhas.AddRange(conclusionLines);
            // Leading lines that equal GetString4 after trimming are removed. If the first
            // remaining line contains GetString34, only the text after its first occurrence is
            // kept, trimmed. The block built above is expected to leave at least one line for this
            // indexing.
            while (conclusionLines.Count > 0 && conclusionLines[0].Trim().Equals(StringTable.GetString4()))
            {
                conclusionLines.RemoveAt(0);
            }
            if (conclusionLines[0].Contains(StringTable.GetString34()))
            {
                conclusionLines[0] = conclusionLines[0].Substring(conclusionLines[0].IndexOf(StringTable.GetString34()) + 1).Trim();
            }
            summaryLines.AddRange(conclusionLines);
            // zoneNotesBox gets the short summary: the totals, in the failing case only, followed
            // by the conclusion.
            zoneNotesBox.Lines = summaryLines.ToArray();

            // ReportText receives the whole report at once. The caret then moves to the end and
            // scrolls there, so the conclusions are visible first.
            ReportText.Lines = linhas.ToArray();

            ReportText.SelectionStart = ReportText.Text.Length;
            ReportText.SelectionLength = 0;
            ReportText.ScrollToCaret();

            // Re-enabling happens only on this path; the early returns above never disabled
            // anything. The file buttons are enabled here too, and saveProjectButton gets the
            // focus.
            mainMenu.Enabled = true;
            mainTabs.Enabled = true;
            saveProjectButton.Enabled = true;
            saveAsButton.Enabled = true;
            openProjectButton.Enabled = true;
            newProjectButton.Enabled = true;
            saveProjectButton.Focus();
        }
    }
}
