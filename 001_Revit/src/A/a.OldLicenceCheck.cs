/*
 * Decides whether the add-in is licensed and at what version level, and caches the answer in the
 * static V fields sseed_ok, versao and student, which later calls read first. BSScons decodes the
 * head of a key file by XOR against a password string and checks a marker, an optional expiry date
 * and a version digit. It returns the version, or -1. DecyD runs an external executable that
 * writes a serial, checks that serial's embedded checksum and tries the key files derived from it
 * through BSScons. Failing that, it queries the native NeoKeyCall routine and then one more key
 * file obtained through DecyDecarquivoDecyD.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    partial class a
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int SetWindowText(IntPtr hWnd, string text);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string caption);

        /// <summary>
        /// DecyD calls this with operation 1, which writes a 16-byte identity into snd. It also
        /// calls it with operation 3, passing a small field selector (4, 5, 102, 111) in snd_len
        /// rather than a buffer length and reading the field back from snd. DecyD adds the tutorial
        /// bin folder to PATH before the first call.
        /// </summary>
        [DllImport("..\\..\\ARX\\NK_PICAPI64.DLL", CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern int NeoKeyCall(int cla, Byte[] snd, int snd_len, Byte[] rcv, int rcv_len, Byte[] aux, int aux_len, ref arx0 pstGetCode);

        /// <summary>
        /// strpass must have more than 20 characters, because odd-position bytes are decoded
        /// starting at strpass[20]. Returns the version digit read from the file when the marker
        /// and date checks pass, and -1 when the file is missing or any check fails. A TaskDialog
        /// explains marker and date failures.
        /// </summary>
        static public int BSScons(string filepath, string strpass, bool student, int wver)
        {
            FileInfo fi = new System.IO.FileInfo(filepath);
            if (fi.Exists)
            {
                // A non-student call starts out treated as not expiring. It skips both the trailer
                // date after the decoded block and the expiry loop on the header date, so only the
                // marker at 0x198 can reject it.
                bool decrypted = !student;
                byte[] dados = File.ReadAllBytes(filepath);
                // Two leading 0x20 bytes precede the decoded data, which starts at index 2. So 2 +
                // 519 bytes fill the 521-byte buffer, and header offsets such as 0x10 count from
                // the buffer start, not the file start. A file shorter than the block leaves the
                // rest zero.
                byte[] decrypt_data = new byte[512 + 9];
                decrypt_data[0] = (byte)0x20;
                decrypt_data[1] = (byte)0x20;

                int bytecount = 0;
                int chavepos = 0;

                int passpos0 = 0;
                int passpos1 = 20;
                bool passinc0 = true;
                // bytecount counts decoded bytes and chavepos counts skipped 0x0D bytes, so the
                // file index is always their sum. After the loop, bytecount + chavepos points just
                // past the consumed block, which is where the trailer read starts.
                while (bytecount < 519 && bytecount + chavepos < dados.Length)
                {
                    // Even decoded positions use passpos0, which walks the first half of strpass
                    // and wraps to 0 once passpos0 * 2 reaches the length. Odd positions use
                    // passpos1, which walks from index 20 to the end and wraps back to 20. With a
                    // 40-character password, passpos0 cycles 0..19 and passpos1 cycles 20..39.
                    int passpos = passpos0;
                    if (!passinc0) passpos = passpos1;
                    // Every 0x0D in the source is skipped without consuming a password character.
                    // The bound stops at the last byte so the index stays inside dados.
                    while ((dados[bytecount + chavepos] == 0x0D)
                        && (bytecount + chavepos + 1) < dados.Length
                        )
                        chavepos++;

                    byte cr = dados[bytecount + chavepos];
                    byte pass0 = (byte)strpass[passpos];

                    byte nw = (byte)(cr ^ pass0);
                    decrypt_data[bytecount + 2] = nw;
                    // When the XOR result would be 0x1A or 0x0D, the raw file byte is kept
                    // instead. A key file therefore stores bytes that would decode to those values
                    // unencoded.
                    if ((decrypt_data[bytecount + 2] == 0x1a)
                        || (decrypt_data[bytecount + 2] == 0x0d))
                        decrypt_data[bytecount + 2] = cr;

                    bytecount++;
                    if (passinc0)
                    {
                        passpos0++;
                        if (passpos0 * 2 >= strpass.Length) passpos0 = 0;
                    }
                    else
                    {
                        passpos1++;
                        if (passpos1 >= strpass.Length) passpos1 = 20;
                    }
                    passinc0 = !passinc0;
                }
                // decrypt0 gates all header checks. It stays true for non-student calls. For
                // student calls it is set only by the trailer date below.
                bool decrypt0 = true;
                if (decrypted == false)
                {
                    decrypt0 = false;
                    string chavedecfolder = "";
                    // The trailer is read as byte pairs after the decoded block. Each pair is
                    // turned into a two-character string (second byte first) for ListReal, and the
                    // int result, as a char, is prepended. The eight characters therefore end up
                    // in reverse reading order, and at least 16 trailer bytes are needed to reach
                    // length 8.
                    while (chavedecfolder.Length < 8
                        && bytecount + chavepos + 1 < dados.Length
                        )
                    {
                        byte lx = dados[bytecount + chavepos];
                        bytecount++;
                        byte ly = dados[bytecount + chavepos];
                        bytecount++;
                        char lxc = (char)ly;
                        lxc = (char)ListReal(lxc + "" + (char)lx);
                        chavedecfolder = lxc + "" + chavedecfolder;
                    }
                    // The eight characters are read as four-digit year, two-digit month and
                    // two-digit day. The file is accepted until seven days after that date. Fewer
                    // than eight characters leaves decrypt0 false.
                    if (chavedecfolder.Length == 8)
                    {
                        int yyyy = ListReal(chavedecfolder.Substring(0, 4));
                        int mm = ListReal(chavedecfolder.Substring(4, 2));
                        int dd = ListReal(chavedecfolder.Substring(6, 2));
                        try
                        {
                            DateTime dt = new DateTime(yyyy, mm, dd);
                            decrypt0 = DateTime.Now <= dt.AddDays(7);
                        }
                        catch (Exception ex)
                        {
                            DateTime dt = new DateTime(yyyy, mm, dd - 1);
                            decrypt0 = DateTime.Now <= dt.AddDays(7);
                        }
                    }
                }

                if (decrypt0)
                {
                    int anor_ = 0, mesr_ = 0, diar_ = 0;
                    int anoa_ = DateTime.Now.Year;
                    int mesa_ = DateTime.Now.Month;
                    int diaa_ = DateTime.Now.Day;
                    bool decrypt2 = false;
                    int ver = 0;
                    int adr = 0x10;
                    // The six characters at 0x10 hold two-digit year, month and day of the expiry
                    // date. The year is taken as an offset from 2000 in the loop below.
                    string v_ = "" + (char)decrypt_data[adr + 0] + (char)decrypt_data[adr + 1];
                    anor_ = ListReal(v_);
                    v_ = "" + (char)decrypt_data[adr + 2] + (char)decrypt_data[adr + 3];
                    mesr_ = ListReal(v_);
                    v_ = "" + (char)decrypt_data[adr + 4] + (char)decrypt_data[adr + 5];
                    diar_ = ListReal(v_);

                    // 0x120 equals 48 * 6, the same total DecyD tests on the date it reads through
                    // NeoKeyCall. A header whose six date bytes sum to it is treated as not
                    // expiring.
                    if (decrypt_data[adr] + decrypt_data[adr + 1] + decrypt_data[adr + 2] + decrypt_data[adr + 3] + decrypt_data[adr + 4] + decrypt_data[adr + 5] == 0x120)
                        decrypted = true;

                    adr = 0x198;
                    v_ = "" + (char)decrypt_data[adr + 0] + (char)decrypt_data[adr + 1];
                    // The two characters at 0x198 must equal V.decryptval(). Without this marker
                    // the file is rejected even if the date passes.
                    decrypt2 = v_ == V.decryptval();

                    adr = 0x1BC;
                    // The version digit at 0x1BC + 3 is read only when passpos0 has just wrapped
                    // to 0 at the end of the decode loop. Otherwise ver stays 0. V.versao is
                    // overwritten here whether or not the file is accepted.
                    if (passpos0 == 0)
                        ver = (int)(decrypt_data[adr + 3] - 0x30);
                    Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.versao = ver;
                    if (!decrypted)
                    {
                        // Tries day, day-1, day-2 and day-3 until the date constructor succeeds,
                        // so an out-of-range day falls back to a valid one, e.g. 31 in a 30-day
                        // month becomes 30. The date is midnight, so the file stops being valid as
                        // that day begins.
                        for (int i = 0; i < 4; i++)
                        {
                            try
                            {
                                DateTime dt_ = new DateTime((anor_ + 2000), mesr_, (diar_ - i));
                                decrypted = DateTime.Now <= dt_;
                            }
                            catch
                            { continue; }
                            break;
                        }
                    }
                    // An expired date is reported ahead of a missing marker. Every failure,
                    // including a false decrypt0, ends in the -1 below.
                    if ((decrypt2 && decrypted) == true)
                    {
                        return ver;
                    }
                    else if (!decrypted)
                    {
                        TaskDialog.Show(V.Mensagem(), V.Mensagem0());
                    }
                    else if (!decrypt2)
                    {
                        TaskDialog.Show(V.Mensagem(), V.Mensagem1());
                    }
                }
            }
            return -1;
        }




        /// <summary>
        /// The version compared is wver - 1 (pass1), because stored version digits are one lower
        /// than displayed ones, and messages add 1 back. A cached success only short-circuits when
        /// the cached version is at least wver.
        /// </summary>
        static public bool DecyD(int wver)
        {
            if (Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.sseed_ok
                && Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.versao >= wver)
                return Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.sseed_ok;

            // The three seed strings are filled with V.empty1() so later code never sees null.
            if (Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.sseed_g == null)
                Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.sseed_g = V.empty1();
            if (Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.sseed_PRO0 == null)
                Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.sseed_PRO0 = V.empty1();
            if (Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.sseed_PRO1 == null)
                Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.sseed_PRO1 = V.empty1();

            string arxpath = PathArx();
            string tutorialbin = PathTutorialBin(true);
            // Drops the last character of the tutorial bin path and trims back to the previous
            // separator (either V.sep_nome or V.sep_nome0). This yields the parent folder with its
            // trailing separator, to which V.TUTORIAL_BIN() is appended.
            tutorialbin = tutorialbin.Substring(0, tutorialbin.Length - 1);
            while (tutorialbin.Length > 0 &&
                (tutorialbin.Substring(tutorialbin.Length - 1) != V.sep_nome()
                && tutorialbin.Substring(tutorialbin.Length - 1) != V.sep_nome0()))
                    tutorialbin = tutorialbin.Substring(0, tutorialbin.Length - 1);
            tutorialbin += V.TUTORIAL_BIN();

            // sqlx receives the executable's serial output and argpath its error text. The
            // appearance of argpath0 signals that the run has finished. filepath0 and errpath,
            // when errpath exists, must pass validate before anything runs.
            string sqlx = tutorialbin + V.sqlit_inp();
            string filepath = tutorialbin + V.sqlite3_exe();
            string argpath = tutorialbin + V.sqlit_inp0();
            string filepath0 = tutorialbin + V.sqlit_bin0();
            string argpath0 = tutorialbin + V.sqlit_bin();
            string errpath = tutorialbin + V.sqlit_err0();
            if (!validate(arxpath))
                return false;

            if (new FileInfo(errpath).Exists)
            {
                if (!validate(errpath))
                    return false;
            }

            if (!validate(filepath0))
                return false;

            // Two characters taken ten from the end of the arx path select the scheme and its
            // expected identity bytes. Only the first two schemes (ok0 1 and 2) continue. The
            // remaining four branches and any unknown value return false.
            string pass = arxpath.Substring(arxpath.Length - 10, 2);
            List<double> pass0 = null;
            List<double> arx = null;
            int pass1 = wver - 1;
            int ok0 = 0;
            if (pass == V.OYY())
            {
                pass = V.oyy();
                pass0 = new List<double> { 48, 48, 48, 48, 48, 48, 48, 48, 48 };
                arx = new List<double> { 75, 73, 84, 45, 49, 51, 53, 53 };
                ok0 = 1;
            }
            else if (pass == V.OYZ())
            {
                pass = V.oyz();
                pass0 = new List<double> { 48, 48, 48, 48, 48, 48, 48, 48, 48 };
                arx = new List<double> { 75, 73, 84, 45, 49, 51, 53, 52 };
                ok0 = 2;
            }
            else if (pass == V.OZX())
            {
                pass = V.ozx();
                pass0 = new List<double> { 48, 48, 48, 48, 48, 48, 48, 48, 48 };
                arx = new List<double> { 75, 73, 84, 45, 49, 51, 53, 65 };
                ok0 = 3;
                return false;
            }
            else if (pass == V.OZY())
            {
                pass = V.ozy();
                pass0 = new List<double> { 48, 48, 48, 48, 48, 48, 48, 48, 48 };
                arx = new List<double> { 75, 73, 84, 45, 49, 55, 56, 50 };
                ok0 = 4;
                return false;
            }
            else if (pass == V.OZZ())
            {
                pass = V.ozz();
                pass0 = new List<double> { 48, 48, 48, 48, 48, 48, 48, 48, 48 };
                arx = new List<double> { 75, 73, 84, 45, 49, 55, 56, 65 };
                ok0 = 5;
                return false;
            }
            else if (pass == V.OZ())
            {
                pass = V.oz();
                pass0 = new List<double> { 48, 48, 48, 48, 48, 48, 48, 48, 48 };
                arx = new List<double> { 75, 73, 84, 45, 49, 55, 56, 51 };
                ok0 = 6;
                return false;
            }
            else
            {
                return false;
            }

            if (!new FileInfo(filepath).Exists)
            {
                TaskDialog.Show("Cal SPCI", V.Mensagem4() + filepath + V.Mensagem5());
                return false;
            }
            else if (!validate(filepath))
            {
                return false;
            }

            int key0 = 0;

            string serial = V.empty();
            // The argument string is the scheme's value from V, then V.empty0(), V.spacea(), the
            // sqlx output path and a trailing space.
            pass = pass + V.empty0();
            pass = pass + V.spacea() + sqlx + " ";

            // Stale output, error and completion files are deleted first, so the existence checks
            // after the run reflect this run only.
            FileInfo aaf = new System.IO.FileInfo(sqlx);
            if (aaf.Exists)
                aaf.Delete();

            aaf = new System.IO.FileInfo(argpath);
            if (aaf.Exists)
                aaf.Delete();

            aaf = new System.IO.FileInfo(argpath0);
            if (aaf.Exists)
                aaf.Delete();

            // The process is started hidden and not awaited. Completion is detected by polling for
            // argpath0.
            Process.Start(new ProcessStartInfo()
            {
                Arguments = pass,
                FileName = filepath,
                WorkingDirectory = tutorialbin,
                WindowStyle = ProcessWindowStyle.Hidden

            });

            aaf = new System.IO.FileInfo(argpath0);
            // E() is called between checks, and the loop ends only when argpath0 appears.
            while (false == aaf.Exists)
            {
                aaf = new System.IO.FileInfo(argpath0);
                E();
            }

            aaf = new System.IO.FileInfo(sqlx);
            string mes;
            // No serial output means failure. The first 60 bytes of the error file are shown, with
            // CR, LF and 0xFF each replaced by V.Mensagem6().
            if (!aaf.Exists)
            {
                aaf = new System.IO.FileInfo(argpath);
                if (aaf.Exists)
                {
                    mes = V.empty();
                    byte[] err_dados = System.IO.File.ReadAllBytes(argpath);
                    int err_bytecount = 0;
                    foreach (byte err_db in err_dados)
                    {
                        char err_ch = System.Convert.ToChar(err_db);
                        if (err_ch == 0x0d || err_ch == 0x0A || err_ch == 0xff)
                        {
                            mes = mes + V.Mensagem6();

                        }
                        else
                        {
                            mes = mes + err_ch;
                        }
                        err_bytecount++;
                        if (err_bytecount >= 60)
                            break;

                    }
                    TaskDialog.Show("Cal SPCI", "Sqlite3 Error :" + mes);
                }
                else
                {
                    TaskDialog.Show("Cal SPCI", "Unknon error Sqlite3.exe");
                }
                return false;
            }

            int bytecount0 = 0;
            serial = V.empty();
            // The serial is the first 40 bytes of the output, taken as characters. bytecount0 is
            // three times the sum of the first 35 character codes; for 35 characters of code 48
            // that is 35 * 48 * 3 = 5040.
            byte[] dados = System.IO.File.ReadAllBytes(sqlx);
            {
                int bytecount = 0;
                foreach (byte db in dados)
                {
                    char ch = System.Convert.ToChar(db);
                    serial = serial + ch;
                    if (bytecount < 35)
                        bytecount0 = bytecount0 + ch * 3;

                    bytecount++;
                    if (bytecount >= 40)
                        break;
                }
            }
            // The serial is cached in V.sseed_g before the three temporary files are removed.
            Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.sseed_g = serial;
            aaf = new System.IO.FileInfo(sqlx);
            if (aaf.Exists)
                aaf.Delete();
            aaf = new System.IO.FileInfo(argpath);
            if (aaf.Exists)
                aaf.Delete();
            aaf = new System.IO.FileInfo(argpath0);
            if (aaf.Exists)
                aaf.Delete();

            serial = Revit.SDK.Samples.DALVAVAN.CS.PIC_V.V.sseed_g;
            // The checksum string is left-padded with V.empty0() up to four characters. A checksum
            // of four or more digits gets no padding and only its last four digits are compared.
            string st_4 = V.empty();
            string st_ = System.Convert.ToString(bytecount0);
            while (st_.Length + st_4.Length < 4)
                st_4 = st_4 + V.empty0();
            st_4 = st_4 + st_;
            key0 = 35;

            string serial_p = V.empty();
            string serial_p0 = V.empty();

            bool prof = false;
            // A serial carries its own checksum: character 35 must be '-', followed by the last
            // four characters of the padded checksum. Only then are the derived key names tried
            // and the prof fallback enabled.
            if (serial[key0] == '-'
                && serial[key0 + 1] == st_4[st_4.Length - 4]
                && serial[key0 + 2] == st_4[st_4.Length - 3]
                && serial[key0 + 3] == st_4[st_4.Length - 2]
                && serial[key0 + 4] == st_4[st_4.Length - 1]
                )
            {
                prof = true;
                // Two variants are built. They keep characters 0-24, 26-31 and 33, put V.empty0()
                // or V.empty3() at the first gap, and end with V.prof(). Each then gets a fresh
                // checksum over its first 35 characters, padded the same way and appended.
                serial_p = serial.Substring(0, 25) + V.empty0() + serial.Substring(26, 6) + V.empty0() + serial.Substring(33, 1) + V.prof();
                key0 = 0;
                for (int i_ = 0; i_ < 35; i_++)
                {
                    key0 = key0 + System.Convert.ToChar(serial_p[i_]) * 3;
                }
                st_4 = V.empty();
                st_ = System.Convert.ToString(key0);
                while (st_.Length + st_4.Length < 4)
                    st_4 = st_4 + V.empty0();
                serial_p = serial_p + st_4 + st_;


                serial_p0 = serial.Substring(0, 25) + V.empty3() + serial.Substring(26, 6) + V.empty0() + serial.Substring(33, 1) + V.prof();
                key0 = 0;
                for (int i_ = 0; i_ < 35; i_++)
                {
                    key0 = key0 + System.Convert.ToChar(serial_p0[i_]) * 3;
                }
                st_4 = V.empty();
                st_ = System.Convert.ToString(key0);
                while (st_.Length + st_4.Length < 4)
                    st_4 = st_4 + V.empty0();
                serial_p0 = serial_p0 + st_4 + st_;


                // Both variants are cached for other callers, whatever the outcome below.
                V.sseed_PRO0 = serial_p;
                V.sseed_PRO1 = serial_p0;


                // Tries the key files named after the serial, then each variant, each decoded with
                // its own name as password in student mode. The first file that decodes at all
                // ends the method. Only the third variant sets V.student, and it is accepted only
                // when pass1 <= 19.
                for (int i_ = 0; i_ < 3; i_++)
                {
                    string serial0 = serial;
                    if (i_ == 1)
                        serial0 = serial_p;
                    else if (i_ == 2)
                        serial0 = serial_p0;

                    int ext1_ = BSScons(tutorialbin + serial0 + V.TUTORIAL_BIN0(), serial0, true, pass1);

                    if (ext1_ >= 0 && ext1_ >= pass1)
                    {
                        if (i_ != 2 || pass1 <= 19)
                        {
                            V.sseed_ok = true;
                            V.student = i_ == 2;
                            return V.sseed_ok;
                        }
                    }
                    // A file decoded, but its version is below pass1, or it is the third variant
                    // above level 19. The message states the required and found versions, both
                    // plus one.
                    if (ext1_ >= 0)
                    {
                        if (i_ == 2 && pass1 > 19)
                            TaskDialog.Show(V.Mensagem(), V.Mensagem7());
                        else
                            TaskDialog.Show(V.Mensagem(), V.Mensagem8() + ((int)(pass1 + 1)) + V.Mensagem9() + (int)(ext1_ + 1));
                        V.sseed_ok = false;
                        V.student = i_ == 2;
                        return V.sseed_ok;
                    }
                }
            }




            {
                // Reached when the serial checksum fails or no derived key file decodes. sseed0 is
                // the expected 16-character identity: the scheme's arx codes padded with
                // V.empty1(). snd is the 16-byte request: pass0 codes padded with 0x20.
                arx0 arx0 = new arx0();
                {
                    string sseed0 = V.empty();
                    int errs = 0;
                    {
                        byte[] snd = new byte[16];
                        {
                            int i = 0;
                            {
                                int y = 0;
                                foreach (double z in arx)
                                {
                                    sseed0 = sseed0 + ((char)System.Convert.ToInt32(z));
                                    y++;
                                }
                                while (sseed0.Length < 16)
                                    sseed0 = sseed0 + V.empty1();

                                y = 0;
                                foreach (double z in pass0)
                                {
                                    snd[y] = (byte)System.Convert.ToInt32(z);
                                    y++;
                                }
                                while (y < 16)
                                {
                                    snd[y] = (byte)0x20;
                                    y++;
                                }
                                // id carries the scheme number chosen above (1 or 2 on this path).
                                arx0.id = (char)ok0;
                                arx0.pth = (char)0;

                                {
                                    // The tutorial bin folder is appended to this process's PATH
                                    // unless it already appears after a separator.
                                    string path = System.Environment.GetEnvironmentVariable(V.cpath());
                                    if (!path.Contains(V.pathsep() + tutorialbin))
                                        System.Environment.SetEnvironmentVariable(V.cpath(), (path + V.pathsep() + tutorialbin));

                                    // Operation 1 returns 0 on success and overwrites snd. The 16
                                    // returned bytes must match sseed0 before any field is read.
                                    i = NeoKeyCall(1, snd, snd.Length, null, 0, null, 0, ref arx0);
                                    if (i == 0)
                                    {
                                        string sseed30 = V.empty();
                                        i = 0;
                                        while (i < 16)
                                        {
                                            sseed30 = sseed30 + ((char)snd[i]);
                                            i = i + 1;
                                        }
                                        if (sseed30.Equals(sseed0))
                                        {
                                            bool validate0 = false;
                                            arx0 arx1 = new arx0();

                                            // snd1 starts as the bytes of V.sqliteyear() and needs
                                            // at least six of them. The date characters read back
                                            // overwrite them, so a failed read leaves those
                                            // original bytes in place. snd11 is re-encoded before
                                            // every call because each call writes into it.
                                            string sqxy = V.sqliteyear();
                                            byte[] snd1 = System.Text.Encoding.UTF8.GetBytes(sqxy);
                                            sqxy = V.select1();
                                            byte[] snd11 = System.Text.Encoding.UTF8.GetBytes(sqxy);
                                            int year0 = 0;
                                            int month = 0;
                                            int day = 0;
                                            bool validate1 = false;
                                            int version = 0;


                                            int anoa_ = DateTime.Now.Year;
                                            int mesa_ = DateTime.Now.Month;
                                            int diaa_ = DateTime.Now.Day;


                                            // Selector 4 returns year and month digits in bytes
                                            // 0-3, and selector 5 the day in bytes 0-1. Selector
                                            // 102 returns the two marker characters and selector
                                            // 111 the version digit at byte 3. A failed call
                                            // leaves that value at 0 or false.
                                            int sql_id = 4;
                                            i = NeoKeyCall(3, snd11, sql_id, null, 0, null, 0, ref arx1);
                                            if (i == 0)
                                            {
                                                year0 = ListReal("" + ((char)snd11[0]) + ((char)snd11[1]));
                                                month = ListReal("" + ((char)snd11[2]) + ((char)snd11[3]));

                                                snd1[0] = (byte)snd11[0];
                                                snd1[1] = (byte)snd11[1];
                                                snd1[2] = (byte)snd11[2];
                                                snd1[3] = (byte)snd11[3];
                                            }
                                            sql_id = 5;
                                            snd11 = System.Text.Encoding.UTF8.GetBytes(sqxy);
                                            i = NeoKeyCall(3, snd11, sql_id, null, 0, null, 0, ref arx1);
                                            if (i == 0)
                                            {
                                                day = ListReal("" + ((char)snd11[0]) + ((char)snd11[1]));
                                                snd1[4] = (byte)snd11[0];
                                                snd1[5] = (byte)snd11[1];
                                            }

                                            validate1 = false;
                                            // Six date characters totalling 48 * 6 count as not
                                            // expiring, matching the 0x120 rule in BSScons.
                                            if ((snd1[0] + snd1[1] + snd1[2] + snd1[3] + snd1[4] + snd1[5]) == (48 * 6))
                                                validate1 = true;

                                            sql_id = 102;
                                            snd11 = System.Text.Encoding.UTF8.GetBytes(sqxy);
                                            i = NeoKeyCall(3, snd11, sql_id, null, 0, null, 0, ref arx1);
                                            if (i == 0)
                                            {
                                                validate0 = (((char)snd11[0]) + "" + ((char)snd11[1])) == V.decryptval();
                                            }
                                            sql_id = 111;
                                            snd11 = System.Text.Encoding.UTF8.GetBytes(sqxy);
                                            i = NeoKeyCall(3, snd11, sql_id, null, 0, null, 0, ref arx1);
                                            if (i == 0)
                                            {
                                                version = snd11[3] - 0x30;
                                            }

                                            // Same day back-off as in BSScons: up to three days
                                            // earlier, stopping at the first valid date, with the
                                            // date's midnight as the limit.
                                            if (!validate1)
                                            {
                                                for (int i_ = 0; i_ < 4; i_++)
                                                {
                                                    try
                                                    {
                                                        DateTime dt_ = new DateTime((year0 + 2000), month, (day - i_));
                                                        validate1 = DateTime.Now <= dt_;
                                                    }
                                                    catch
                                                    { continue; }
                                                    break;
                                                }
                                            }
                                            // The version is cached before the decision. If the
                                            // marker is present but the version is too low and the
                                            // date has expired, no branch below matches and
                                            // control continues to the prof fallback.
                                            V.versao = version;
                                            if (validate0 && version >= pass1 && validate1)
                                            {
                                                V.sseed_ok = true;
                                                return V.sseed_ok;
                                            }
                                            else if (validate0 && version >= pass1 && !validate1)
                                            {
                                                TaskDialog.Show(V.Mensagem(), V.Mensagem10());

                                                V.sseed_ok = false;
                                                return V.sseed_ok;
                                            }
                                            else if (validate0 && version < pass1 && validate1)
                                            {
                                                TaskDialog.Show(V.Mensagem(), V.Mensagem8() + ((int)(pass1 + 1)) + V.Mensagem9() + (int)(version + 1));
                                                V.sseed_ok = false;
                                                return V.sseed_ok;
                                            }
                                            else if (!validate0 && validate1)
                                            {
                                                TaskDialog.Show(V.Mensagem(), V.Mensagem11());
                                                V.sseed_ok = false;
                                                return V.sseed_ok;
                                            }
                                            else if (!validate0 && !validate1)
                                            {
                                                TaskDialog.Show(V.Mensagem(), V.Mensagem10());
                                                V.sseed_ok = false;
                                                return V.sseed_ok;

                                            }
                                        }
                                    }
                                    // prof is true only when the serial checksum matched. The loop
                                    // body runs once, for i_ == 1. try_0 depends on the bin path's
                                    // characters 3-10 matching V.cplusqlite3() and on two files
                                    // under that path's first three characters. A null from
                                    // DecyDecarquivoDecyD ends with false.
                                    if (prof)
                                    {
                                        for (int i_ = 0; i_ < 2; i_++)
                                        {
                                            if (i_ == 0)
                                                continue;
                                            bool try_0 = false;
                                            string sqlp = PathTutorialBin(true);
                                            if (sqlp.Substring(3, 8).ToUpper().Equals(V.cplusqlite3()))
                                            {
                                                try_0 = new System.IO.FileInfo(sqlp.Substring(0, 3) + V.serv00sqlx()).Exists;
                                                if (!try_0)
                                                    try_0 = !new System.IO.FileInfo(sqlp.Substring(0, 3) + V.serv00sqlpx()).Exists;
                                            }


                                            for (bool loop = true; loop; loop = false)
                                            {
                                                if (DecyDecarquivoDecyD(serial, try_0, true) == null)
                                                    return false;

                                            }


                                            // The key file named after the original serial must
                                            // exist and hold at least 519 bytes, a full decoded
                                            // block. Otherwise the loop ends and the final message
                                            // is shown.
                                            filepath0 = tutorialbin + serial + V.TUTORIAL_BIN0();
                                            aaf = new System.IO.FileInfo(filepath0);
                                            if (false == aaf.Exists)
                                            {
                                                continue;
                                            }
                                            if (System.IO.File.ReadAllBytes(filepath0).Length < 519)
                                                continue;


                                            {
                                                // This file is decoded in student mode with the
                                                // serial as password. Any successful decode ends the
                                                // method with V.student false: true if the version
                                                // suffices, otherwise a version message and false.
                                                int ext1_ = BSScons(filepath0, serial, true, pass1);
                                                if (ext1_ >= 0)
                                                {
                                                    if (ext1_ >= pass1)
                                                    {
                                                        V.sseed_ok = true;
                                                        V.student = false;
                                                        return V.sseed_ok;
                                                    }
                                                    else
                                                    {
                                                        TaskDialog.Show(V.Mensagem(), V.Mensagem8() + ((int)(pass1 + 1)) + V.Mensagem9() + (int)(ext1_ + 1));

                                                    }

                                                    V.sseed_ok = false;
                                                    V.student = false;
                                                    return V.sseed_ok;
                                                }
                                            }
                                        }
                                    }

                                    // Every route that reaches here failed: identity mismatch,
                                    // NeoKeyCall error or no usable key file. A single generic
                                    // message is shown and the cached result is set to false.
                                    TaskDialog.Show("Cal SPCI", V.Mensagem12());

                                    V.sseed_ok = false;
                                    return V.sseed_ok;
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
