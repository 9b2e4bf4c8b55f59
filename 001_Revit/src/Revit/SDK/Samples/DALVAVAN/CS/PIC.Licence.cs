/*
 * Checks a licence once per session and caches the result in PIC_V.V.sseed_ok. It first runs
 * chk_sum_file on the add-in and on a helper executable. It then gets a seed string, either the
 * cached PIC_V.V.sseed_g or one written to s1.dat by that helper, which runs hidden and is polled
 * for through marker files. The seed's first 35 characters are summed, and the total must match
 * four digits stored in the seed. A data file is then downloaded next to the add-in, and its text,
 * read by le_arq_dat, must contain the seed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using AR = Autodesk.Revit;

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    partial class PIC
    {
        /// <summary>
        /// Returns true at once when an earlier call has succeeded; every failure path returns
        /// false without setting the cached flag, so the next call repeats the whole check.
        /// </summary>
        public static bool licenca_ok()
        {
            if (PIC_V.V.sseed_ok)
            {
                return PIC_V.V.sseed_ok;
            }

            string arquivo_app = get_full_filename_app();
            // The helper executable and its s1.dat (result), s1.err (error text) and s1.fim
            // (finished marker) files all live in a DLL subfolder of the add-in's directory.
            string dir_dll = get_path_app(true) + "DLL\\";
            string arquivo_pic = dir_dll + "g_h_i_pic.exe";
            string  Arquivo_SEM   = dir_dll + "s1.dat";
            string Arquivo_SEM_END = dir_dll + "s1.fim";
            string Arquivo_SEM_ERR = dir_dll + "s1.err";
            if (!chk_sum_file(arquivo_app)) return false;
            if (!chk_sum_file(arquivo_pic)) return false;

            int chs;

            // Obtenho sseed_g 
            
            chs = 0;
            string RES = "";
        
            // A seed whose first character is not a space was stored by an earlier run of the
            // helper, so it is reused; each of its first 35 characters adds three times its code
            // to chs.
            if (PIC_V.V.sseed_g[0] != ' ')
            {
                RES= PIC_V.V.sseed_g;
                for (int i = 0; i < RES.Length; i++)
                {
                    if (i < 35)
                        chs += (int)RES[i]*3;
                }
             }
            else
            {
                string fim;
                // Takes the two characters ten positions from the end of the full path, so the
                // path must be at least ten characters long; only the six listed pairs map to a
                // helper code, and any other pair fails the check.
                fim = arquivo_app.Substring(arquivo_app.Length - 10, 2);
                if (fim == "PE")
                    fim = "RE";
                else if (fim == "PH")
                    fim = "RH";
                else if (fim == "PA")
                    fim = "RA";
                else if (fim == "PS")
                    fim = "RS";
                else if (fim == "AE")
                    fim = "RL";
                else if (fim == "AR")
                    fim = "RF";
                else
                    return false;
                fim += "0";

                // 2do argumento Nome do Arquivo q guarda result
                fim += "000 \"" + Arquivo_SEM + "\"";

                System.IO.FileInfo finfo2;

                // Leftover result, error and marker files are deleted first, so the polling below
                // can only see files written by this run.
                finfo2 = new System.IO.FileInfo(Arquivo_SEM);
                if (finfo2.Exists)
                    finfo2.Delete();
                finfo2 = new System.IO.FileInfo(Arquivo_SEM_ERR);
                if (finfo2.Exists)
                    finfo2.Delete();

                finfo2 = new System.IO.FileInfo(Arquivo_SEM_END);
                if (finfo2.Exists)
                    finfo2.Delete();

                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                    FileName = arquivo_pic,
                    Arguments = fim,
                    WorkingDirectory = dir_dll
                });
                
                // Espera ARQUIVO "Arquivo_SEM_END"
                finfo2 = new System.IO.FileInfo(Arquivo_SEM_END);
                // Waits for s1.fim to appear, calling doevents between checks so the host keeps
                // processing messages.
                while (!finfo2.Exists)
                {
                    finfo2 = new System.IO.FileInfo(Arquivo_SEM_END);
                    doevents();
                }

                finfo2 = new System.IO.FileInfo(Arquivo_SEM);
                // A marker with no s1.dat means the helper failed; up to 60 bytes of s1.err are
                // shown, with CR, LF and byte 255 each shown as a line break.
                if (!finfo2.Exists)
                {
                    finfo2 = new System.IO.FileInfo(Arquivo_SEM_ERR);
                    if (finfo2.Exists)
                    {
                        string resultado = "";
                        var byte_array_C = System.IO.File.ReadAllBytes(Arquivo_SEM_ERR);
                        Int32 cc = 0;
                        foreach (byte b in byte_array_C)
                        {
                            System.Char cr = Convert.ToChar(b);
                            if (cr == '\r' || cr == '\n' || cr == (char)255 )
                            {
                                resultado += "\n";
                            }
                            else
                                resultado += cr;
                            cc++;
                            if (cc >= 60)
                                break;
                        }
                        TaskDialog.Show("ProElétrica", "Problema na geração da Chave, passe a imagem desta tela para o fornecedor do programa:\n\n" + resultado);
                    }
                    else
                    {
                        TaskDialog.Show("ProElétrica", "Problema na geração da Chave");
                    }

                    return false;
                }
                RES = "";
                var byte_array_q = System.IO.File.ReadAllBytes(Arquivo_SEM);
                {
                    Int32 c2 = 0;
                    // Keeps at most 40 bytes as the seed, and only the first 35 add to chs,
                    // matching the cached branch above.
                    foreach (byte b in byte_array_q)
                    {
                        System.Char q2 = Convert.ToChar(b);
                        RES += q2;

                        if (c2 < 35)
                            chs += (int)q2 *3;
                        c2++;

                        if (c2 >= 40)
                            break;
                    }

                    // Caching the seed lets later calls skip starting the helper, and the helper's
                    // files are then removed.
                    PIC_V.V.sseed_g = RES;

                    finfo2 = new System.IO.FileInfo(Arquivo_SEM);
                    if (finfo2.Exists)
                        finfo2.Delete();
                    finfo2 = new System.IO.FileInfo(Arquivo_SEM_ERR);
                    if (finfo2.Exists)
                        finfo2.Delete();
                    finfo2 = new System.IO.FileInfo(Arquivo_SEM_END);
                    if (finfo2.Exists)
                        finfo2.Delete();
                }
            }

            // Confere SUMAIZER
            RES = PIC_V.V.sseed_g;
            string chs2 = "";
            string s_chs = System.Convert.ToString(chs);
            // Pads chs with leading zeros to at least four digits: 987 gives "0987", while 12345
            // stays "12345" and only its last four digits, "2345", are compared.
            while (s_chs.Length + chs2.Length < 4)
                chs2 += "0";
            chs2 += s_chs;
            {
                chs = 35;
                // Expects a '-' at index 35 followed by those four digits at indexes 36 to 39, so
                // the seed must be at least 40 characters long.
                if (RES[chs] == '-' &&
                    RES[chs + 1] == chs2[chs2.Length - 4] &&
                    RES[chs + 2] == chs2[chs2.Length - 3] &&
                    RES[chs + 3] == chs2[chs2.Length - 2] &&
                    RES[chs + 4] == chs2[chs2.Length - 1]
                    )
                {

                    // Reverses the path, cuts from its first separator, then reverses it back:
                    // "C:\a\b.dll" becomes "lld.b\a\:C", then "\a\:C", then "C:\a\", the directory
                    // with its trailing separator.
                    string arquivo = new string((from c in arquivo_app.Reverse() select c).ToArray());
                    if (arquivo.Contains("\\"))
                        arquivo = arquivo.Substring(arquivo.IndexOf("\\"));
                    else if (arquivo.Contains("/"))
                        arquivo = arquivo.Substring(arquivo.IndexOf("/"));
                    else
                        arquivo = "";

                    if (arquivo == "")
                    {
                        return false;
                    }

                    arquivo = new string((from c in arquivo.Reverse() select c).ToArray());

                    arquivo += "datl.dat"; //arq_lic_dat
                    System.IO.FileInfo finfo = new System.IO.FileInfo(arquivo);
                    int ii = 0;
                    // Deletes any old data file, giving up after 30 attempts in which the file
                    // still exists after deletion.
                    while (finfo.Exists)
                    {
                        finfo.Delete();
                        finfo = new System.IO.FileInfo(arquivo);
                        {
                            if (finfo.Exists)
                            {
                                doevents();
                                ii++;
                                if (ii >= 30)
                                {
                                    TaskDialog.Show("Erro", "Sem privilégios de acesso aos arquivos");
                                    return false;
                                }
                            }
                        }
                    }

                    try
                    {
                        String URL =
                            "https://drive.google.com/uc?export=download&id=LICENSE_FILE_ID_PLACEHOLDER";

                        System.Net.WebClient wc = new System.Net.WebClient();
                        // A failed download shows the exception message and returns false; only
                        // WebException is caught here.
                        wc.DownloadFile(URL, arquivo);
                    }
                    catch (System.Net.WebException exce)
                    {
                        TaskDialog.Show("Erro", exce.Message + "\n\n" +
                                                "Verifique se o REVIT tem acesso a internet.");
                        return false;
                    }

                    finfo = new System.IO.FileInfo(arquivo);
                    // Waits until the downloaded file exists, then keeps reading it until it is
                    // complete.
                    while (!finfo.Exists)
                    {
                        finfo = new System.IO.FileInfo(arquivo);
                        doevents();
                    }

                    bool byte_array_okd = false;
                    byte[] byte_array_d = null;
                    ii = 0;
                    while (!byte_array_okd)
                    {
                        finfo = new System.IO.FileInfo(arquivo);
                        if (finfo.Exists)
                        {
                            byte_array_d = System.IO.File.ReadAllBytes(arquivo);
                            // A file is treated as complete when it is longer than 43 bytes and
                            // "FIM" ends within its last ten bytes; the inner loop moves the end
                            // back one byte at a time, allowing up to seven trailing bytes after
                            // the marker.
                            if (byte_array_d.Length > 43)
                            {
                                long fim = byte_array_d.Length;
                                for (int i_t = 0; i_t < 10; i_t++)
                                {
                                    System.Char t = Convert.ToChar(byte_array_d[fim - 1]);
                                    System.Char p = Convert.ToChar(byte_array_d[fim - 2]);

                                    if (Convert.ToChar(byte_array_d[fim - 3]) == 'F' &&
                                        p == 'I' &&
                                        t == 'M')
                                    {
                                        byte_array_okd = true;
                                        break;
                                    }

                                    fim = fim - 1;
                                }
                            }
                        }

                        ii++;
                        // Gives up after 300 reads that lack the marker.
                        if (ii >= 300)
                            return false;
                        if (!byte_array_okd)
                            doevents();
                    }

                    // The seed must appear in the text that le_arq_dat reads from the downloaded
                    // file.
                    if (!le_arq_dat(arquivo).Contains(RES))
                        return false;
                }
                else
                    return false;
            }

            // Set only here, after every check has passed, so later calls return straight from the
            // top.
            PIC_V.V.sseed_ok= true;
            return PIC_V.V.sseed_ok;
        }

    }
}
