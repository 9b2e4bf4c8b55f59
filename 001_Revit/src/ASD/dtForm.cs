using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Revit.SDK.Samples.DALVAVAN.CS;
using PIC_V = Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace ASD
{
    /// <summary>
    /// The fill sizing dialog of B.A(ids, code). It shows the fill limits and lists the runs that the
    /// command code sizes, read as bits: 1 conduits, 2 cable trays (the commands give 1, 2, 3, 5 and
    /// 10; what the bits 4 and 8 of 5 and 10 add is known nowhere, so nothing reads them), each with its conductors and the size
    /// that holds them. OK fills m_lst and m_ldia for B.A, which writes them to the model, and
    /// stores the limits where B.A reads them the next time.
    /// Conductors: each integer parameter of a run element whose name starts with a number (the
    /// conductor's section in mm2) counts that many conductors; a run holds, per parameter, the most
    /// that one of its elements holds. A conductor's outer diameter is that of its section plus twice
    /// the insulation of the wire type (the number of its PIC_V.V.dTipFiaLog entry, in mm).
    /// Conduits: the fill limit is perc_e_1, perc_e_2 or perc_e_x of the inner area for 1, 2 or more
    /// conductors; the least nominal diameter of the type's standard, from dia_min up, that keeps
    /// within it is taken. Cable trays: the height is the least tray size from alt_fixa up; the width
    /// is the least tray size that holds the conductors within perc_l_c of its section, plus perc_l_r
    /// of reserve. Where no size is large enough, the largest is taken.
    /// </summary>
    public class dtForm : Form
    {
        private readonly dtParam m_par;
        private readonly List<TextBox> m_tbLimits = new List<TextBox>();
        private readonly ComboBox m_cbTipFio = new ComboBox();
        private readonly CheckBox m_ckExterno = new CheckBox();
        private readonly ListBox m_lbTrc = new ListBox();
        private readonly Button m_btCalc = new Button();
        private readonly Button m_btOk = new Button();
        private readonly Button m_btCancel = new Button();

        public dtForm(dtParam par)
        {
            m_par = par;
            Text = par.m_Titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(560, 420);

            string[] labels = { "% 1 condutor", "% 2 condutores", "% 3+ condutores", "% leito", "% reserva", "Diâmetro mín. (mm)", "Altura leito (mm)" };
            double[] values = { par.perc_e_1, par.perc_e_2, par.perc_e_x, par.perc_l_c, par.perc_l_r, par.dia_min, par.alt_fixa };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(10 + (i % 4) * 135, 10 + (i / 4) * 48), AutoSize = true });
                TextBox tb = new TextBox { Name = "tb_" + i, Text = PIC.num_to_str(values[i], false, 1.0, 2, true), Location = new Point(10 + (i % 4) * 135, 28 + (i / 4) * 48), Width = 120 };
                m_tbLimits.Add(tb);
                Controls.Add(tb);
            }
            m_cbTipFio.Location = new Point(10, 110);
            m_cbTipFio.Width = 255;
            m_cbTipFio.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbTipFio.Items.Add(par.sTipFio ?? PIC_V.V.sBlank);
            if (PIC_V.V.dTipFiaLog != null)
            {
                foreach (string tipo in PIC_V.V.dTipFiaLog.Keys)
                {
                    if (!m_cbTipFio.Items.Contains(tipo))
                    {
                        m_cbTipFio.Items.Add(tipo);
                    }
                }
            }
            m_cbTipFio.SelectedIndex = 0;
            m_ckExterno.Text = "Externo";
            m_ckExterno.Checked = par.externo;
            m_ckExterno.Location = new Point(280, 110);
            m_lbTrc.Location = new Point(10, 145);
            m_lbTrc.Size = new Size(540, 225);
            m_btCalc.Text = "Calcular";
            m_btCalc.Location = new Point(10, 385);
            m_btCalc.Click += (s, e) => Calcular();
            m_btOk.Text = "OK";
            m_btOk.Location = new Point(390, 385);
            m_btOk.Click += bt_ok_Click;
            m_btCancel.Text = "Cancelar";
            m_btCancel.Location = new Point(475, 385);
            m_btCancel.DialogResult = DialogResult.Cancel;
            CancelButton = m_btCancel;
            Controls.AddRange(new Control[] { m_cbTipFio, m_ckExterno, m_lbTrc, m_btCalc, m_btOk, m_btCancel });

            // Only the runs of the kinds that the command code sizes stay; B.A walks ltrc after the
            // dialog, so m_lst keeps its order.
            par.ltrc = par.ltrc.Where(trc => (par.tip_dim & (Principal(trc) is CableTray ? 2 : 1)) != 0).ToList();
            Calcular();
        }

        /// <summary>The run's main element: its last conduit or cable tray, else its first element (as B.A takes it).</summary>
        private static Element Principal(List<ElementId> trc)
        {
            Document doc = PIC_V.V.Doc.Document;
            Element main = doc.GetElement(trc[0]);
            foreach (ElementId id in trc)
            {
                Element el = doc.GetElement(id);
                if (el is Conduit || el is CableTray)
                {
                    main = el;
                }
            }
            return main;
        }

        /// <summary>Reads the limits from the boxes; a box that holds no positive number keeps the value it had.</summary>
        private void LerLimites()
        {
            double[] v = m_tbLimits.Select(tb => global::A.a.J(tb.Text)).ToArray();
            if (v[0] > 0) m_par.perc_e_1 = v[0];
            if (v[1] > 0) m_par.perc_e_2 = v[1];
            if (v[2] > 0) m_par.perc_e_x = v[2];
            if (v[3] > 0) m_par.perc_l_c = v[3];
            if (v[4] >= 0 && m_tbLimits[4].Text.Trim().Length > 0) m_par.perc_l_r = v[4];
            if (v[5] > 0) m_par.dia_min = (int)Math.Round(v[5]);
            if (v[6] > 0) m_par.alt_fixa = v[6];
            m_par.sTipFio = (string)m_cbTipFio.SelectedItem;
            m_par.externo = m_ckExterno.Checked;
        }

        /// <summary>Sizes every run with the limits shown and lists the results.</summary>
        private void Calcular()
        {
            LerLimites();
            m_par.m_lst = new List<List<string>>();
            m_par.m_ldia = new Dictionary<string, List<List<double>>>();
            m_lbTrc.Items.Clear();
            foreach (List<ElementId> trc in m_par.ltrc)
            {
                List<string> row = Dimensionar(trc);
                m_par.m_lst.Add(row);
                m_lbTrc.Items.Add(row[0] + " - " + row[1] + ": " + row[2] + " condutores, " + row[3] + " mm2 -> " + row[4] + " (" + row[5] + "% / " + row[7] + "%)");
            }
        }

        /// <summary>The row of m_lst for one run (see dtParam.m_lst).</summary>
        private List<string> Dimensionar(List<ElementId> trc)
        {
            Document doc = PIC_V.V.Doc.Document;
            Element main = Principal(trc);
            bool tray = main is CableTray;

            // Conductors: the most that one element of the run holds, per section parameter.
            Dictionary<string, int> cond = new Dictionary<string, int>();
            foreach (ElementId id in trc)
            {
                Element el = doc.GetElement(id);
                if (el == null)
                {
                    continue;
                }
                foreach (Parameter p in el.GetOrderedParameters())
                {
                    string name = p.Definition != null ? p.Definition.Name : null;
                    if (p.StorageType == StorageType.Integer && p.AsInteger() > 0 && !string.IsNullOrEmpty(name) && char.IsDigit(name[0]))
                    {
                        cond[name] = Math.Max(cond.ContainsKey(name) ? cond[name] : 0, p.AsInteger());
                    }
                }
            }
            double isol = 0;
            if (PIC_V.V.dTipFiaLog != null && m_par.sTipFio != null && PIC_V.V.dTipFiaLog.ContainsKey(m_par.sTipFio) && PIC_V.V.dTipFiaLog[m_par.sTipFio].Count > 1)
            {
                isol = global::A.a.J(PIC_V.V.dTipFiaLog[m_par.sTipFio][1]);
            }
            int n = cond.Values.Sum();
            double area = 0;
            foreach (KeyValuePair<string, int> c in cond)
            {
                double d = 2.0 * Math.Sqrt(Secao(c.Key) / Math.PI) + 2.0 * isol;
                area += c.Value * Math.PI * d * d / 4.0;
            }

            List<List<double>> sizes = Medidas(main);
            m_par.m_ldia[global::A.a.L(main)] = sizes;
            string size;
            double fill, limit, needed, least;
            if (!tray)
            {
                limit = n <= 1 ? m_par.perc_e_1 : n == 2 ? m_par.perc_e_2 : m_par.perc_e_x;
                needed = area / (limit / 100.0);
                least = m_par.dia_min;
                List<List<double>> allowed = sizes.Where(s => s[0] >= least - 0.5).ToList();
                List<double> chosen = allowed.FirstOrDefault(s => Math.PI * s[1] * s[1] / 4.0 >= needed) ?? allowed.LastOrDefault() ?? sizes.LastOrDefault();
                size = chosen != null ? Math.Round(chosen[0]).ToString() : "0";
                fill = chosen != null && chosen[1] > 0 ? 100.0 * area / (Math.PI * chosen[1] * chosen[1] / 4.0) : 0;
            }
            else
            {
                limit = m_par.perc_l_c;
                least = m_par.alt_fixa;
                List<double> height = sizes.FirstOrDefault(s => s[0] >= least - 0.5) ?? sizes.LastOrDefault();
                double h = height != null ? height[0] : 0;
                needed = h > 0 ? area / (limit / 100.0) * (1.0 + m_par.perc_l_r / 100.0) : 0;
                List<double> width = sizes.FirstOrDefault(s => s[0] * h >= needed) ?? sizes.LastOrDefault();
                double w = width != null ? width[0] : 0;
                size = Math.Round(h) + TP_MAIN.sSEPARADOR() + Math.Round(w);
                fill = h * w > 0 ? 100.0 * area / (h * w) : 0;
            }
            return new List<string>
            {
                trc[0].Value.ToString(),
                trc[trc.Count - 1].Value.ToString(),
                n.ToString(),
                PIC.num_to_str(area, false, 1.0, 2, true),
                size,
                PIC.num_to_str(fill, false, 1.0, 1, true),
                m_par.sTipFio,
                PIC.num_to_str(limit, false, 1.0, 1, true),
                tray ? "1" : "0",
                PIC.num_to_str(needed, false, 1.0, 2, true),
                PIC.num_to_str(least, false, 1.0, 0, true),
                m_par.tip_dim.ToString(),
                m_par.sTipFio
            };
        }

        /// <summary>The section (mm2) that a parameter name starts with: "2.5 ..." gives 2.5.</summary>
        private static double Secao(string name)
        {
            int k = 0;
            while (k < name.Length && (char.IsDigit(name[k]) || name[k] == '.' || name[k] == ','))
            {
                k++;
            }
            return global::A.a.J(name.Substring(0, k));
        }

        /// <summary>
        /// The sizes of the run's type, smallest first, in mm: for a conduit the nominal, inner and
        /// outer diameters of its standard's sizes used in size lists; for a cable tray the
        /// document's tray sizes.
        /// </summary>
        private static List<List<double>> Medidas(Element main)
        {
            Document doc = main.Document;
            List<List<double>> sizes = new List<List<double>>();
            if (main is CableTray)
            {
                foreach (Element e in new FilteredElementCollector(doc).OfClass(typeof(CableTraySizes)).ToElements())
                {
                    foreach (MEPSize s in (CableTraySizes)e)
                    {
                        sizes.Add(new List<double> { PIC.unit_int_to_mm(s.NominalDiameter) });
                    }
                }
            }
            else
            {
                Element type = doc.GetElement(main.GetTypeId());
                Parameter std = type != null ? type.get_Parameter(BuiltInParameter.RBS_CONDUIT_STANDARD_TYPE_PARAM) : null;
                Element stdElem = std != null && std.HasValue ? doc.GetElement(std.AsElementId()) : null;
                string stdName = stdElem != null ? stdElem.Name : null;
                foreach (KeyValuePair<string, ConduitSizes> kvp in ConduitSizeSettings.GetConduitSizeSettings(doc))
                {
                    if (stdName == null || kvp.Key.Trim() == stdName)
                    {
                        foreach (ConduitSize s in kvp.Value)
                        {
                            if (s.UsedInSizeLists)
                            {
                                sizes.Add(new List<double> { PIC.unit_int_to_mm(s.NominalDiameter), PIC.unit_int_to_mm(s.InnerDiameter), PIC.unit_int_to_mm(s.OuterDiameter) });
                            }
                        }
                        if (stdName == null)
                        {
                            break;
                        }
                    }
                }
            }
            return sizes.OrderBy(s => s[0]).ToList();
        }

        /// <summary>OK: sizes with the limits shown, stores them for the next time, and closes.</summary>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            Calcular();
            PIC.grava_arq_dat(PIC.get_path_app(true) + EX.Resource1.bd_f_dtFiap, new List<string>
            {
                PIC.num_to_str(m_par.perc_e_1, false, 1.0, 2, true),
                PIC.num_to_str(m_par.perc_e_2, false, 1.0, 2, true),
                PIC.num_to_str(m_par.perc_e_x, false, 1.0, 2, true),
                PIC.num_to_str(m_par.perc_l_c, false, 1.0, 2, true),
                PIC.num_to_str(m_par.perc_l_r, false, 1.0, 2, true),
                m_par.dia_min.ToString(),
                m_par.sTipFio,
                m_par.externo ? EX.Resource1.sExtn : PIC_V.V.sBlank,
                PIC.num_to_str(m_par.alt_fixa, false, 1.0, 2, true)
            });
            DialogResult = DialogResult.OK;
        }
    }
}
