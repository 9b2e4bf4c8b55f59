using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace SPDA_Risco_PIC
{
    public partial class Form1 : Form
    {
        private bool isLoading = false;
        private bool zoneDirty = false;
        private bool suppressSelectionEvents = false;
        private List<int> savedSelections1 = new List<int>();
        private List<int> savedSelections2 = new List<int>();
        private List<int> savedSelections3 = new List<int>();
        private List<int> savedSelections4 = new List<int>();
        private List<int> savedSelections5 = new List<int>();
        private List<int> savedSelections6 = new List<int>();
        private List<int> savedSelections7 = new List<int>();
        private List<int> savedSelections8 = new List<int>();
        private bool selectionsNeedReload1 = false;
        private bool selectionsNeedReload2 = false;
        private bool selectionsNeedReload3 = false;
        private bool selectionsNeedReload4 = false;
        private bool selectionsNeedReload5 = false;
        private bool selectionsNeedReload6 = false;
        private bool selectionsNeedReload7 = false;
        private bool selectionsNeedReload8 = false;
        // Index of the optionsList item under the mouse; -1 for none.
        private int pd = -1;
        private double ReferenceLength = 0.0;
        private double lastRatio = 0.0;
        private string FirstNote = Strings.StringTable.GetString4();
        private string SecondNote = Strings.StringTable.GetString4();

        /// <summary>
        /// Number from user or file text, with a comma or a point as decimal separator; 0 when the
        /// text is empty or no number.
        /// </summary>
        public static double str_to_num(string stxt)
        {
            double num;
            if (stxt == null || !double.TryParse(stxt.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out num))
            {
                return 0.0;
            }
            return num;
        }

        /// <summary>
        /// The leading number of the text, rounded; a stored list of indices gives its first one,
        /// which selects its whole option group again.
        /// </summary>
        public static int str_to_int(string stxt)
        {
            return (int)Math.Round(str_to_num(System.Text.RegularExpressions.Regex.Match(stxt ?? "", @"^\s*[-+]?(\d+([.,]\d+)?|[.,]\d+)").Value));
        }

        /// <summary>
        /// Text of num with dec decimals; fixo keeps trailing zeros, cientifico writes the tiny
        /// probabilities and risks in exponent form.
        /// </summary>
        public static string num_to_str(double num, int dec, bool fixo = true, bool cientifico = false)
        {
            string stxt = num.ToString((cientifico ? "E" : "F") + dec.ToString(), CultureInfo.InvariantCulture);
            if (!fixo && !cientifico && stxt.Contains("."))
            {
                stxt = stxt.TrimEnd('0').TrimEnd('.');
            }
            return stxt;
        }

        /// <summary>
        /// num in units of escala, then stxt and the power of ten of escala: 2.5e-6 at 1e-5 gives
        /// "0.25" + stxt + "-5".
        /// </summary>
        public static string num_to_str_ex_SPDA(double num, int dec, double escala, string stxt)
        {
            return num_to_str(num / escala, dec, true) + stxt + Math.Round(Math.Log10(escala)).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Splits at each separator and keeps empty fields, since records are positional.
        /// </summary>
        public static List<string> str_to_list(string stxt, string sep)
        {
            if (stxt == null)
            {
                return new List<string>();
            }
            return stxt.Split(new string[] { sep }, StringSplitOptions.None).ToList();
        }

        public static List<string> str_to_list(string stxt)
        {
            return str_to_list(stxt, sSepList);
        }

        public static string list_to_str(List<string> ldat, string sep)
        {
            return string.Join(sep, ldat);
        }

        public static string list_to_str(List<string> ldat)
        {
            return list_to_str(ldat, sSepList);
        }

        /// <summary>
        /// Splits a line at spaces, keeping a double-quoted group (quotes included) as one field,
        /// and pads with empty fields up to n.
        /// </summary>
        public static List<string> slsp_to_list(string linha, int n)
        {
            List<string> ldat = new List<string>();
            string campo = "";
            bool aspas = false;
            foreach (char c in linha)
            {
                if (c == '"')
                {
                    aspas = !aspas;
                }
                if (c == ' ' && !aspas)
                {
                    if (campo.Length > 0)
                    {
                        ldat.Add(campo);
                    }
                    campo = "";
                }
                else
                {
                    campo += c;
                }
            }
            if (campo.Length > 0)
            {
                ldat.Add(campo);
            }
            while (ldat.Count < n)
            {
                ldat.Add("");
            }
            return ldat;
        }

        /// <summary>
        /// Removes one pair of double quotes around the text, if there is one.
        /// </summary>
        public static string removeAspasDupla(string stxt)
        {
            string t = stxt.Trim();
            if (t.Length >= 2 && t.StartsWith("\"") && t.EndsWith("\""))
            {
                return t.Substring(1, t.Length - 2);
            }
            return stxt;
        }

        /// <summary>
        /// Writes plain lines, without the CAD header and delimiters, in UTF-8 or the default
        /// encoding.
        /// </summary>
        public static bool grava_arq_dat(string sarq, IEnumerable<string> ldat, bool append, bool save_UTF8)
        {
            try
            {
                using (System.IO.StreamWriter tw = new System.IO.StreamWriter(sarq, append, save_UTF8 ? System.Text.Encoding.UTF8 : System.Text.Encoding.Default))
                {
                    foreach (string stxt in ldat)
                    {
                        tw.WriteLine(stxt);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Starts the report lines afresh: no SPDA section kept and no entry of lb selected.
        /// </summary>
        private void int1_linhas(ListBox lb)
        {
            linhasSPDA = new List<string>();
            SelectNone(lb);
        }
    }
}
