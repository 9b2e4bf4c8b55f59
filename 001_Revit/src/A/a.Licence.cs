using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.UI;
using Revit.SDK.Samples.DALVAVAN.CS;
using Revit.SDK.Samples.DALVAVAN.CS.PIC_V;

namespace A
{
    /// <summary>
    /// The members of a that the licence check bdn(int) (a.LicenceCheck.cs) calls and no other part of a
    /// holds. Where class PIC does the work under its readable name, the member hands on to it;
    /// the licence file reader is the older check's BSScons (a.OldLicenceCheck.cs, out of the build) on the names of a.LicenceCheck.cs.
    /// </summary>
    internal partial class a
    {
        /// <summary>The file's checksum against its .csf file: PIC.chk_sum_file.</summary>
        public static bool M(string path) { return PIC.chk_sum_file(path); }

        /// <summary>A short wait while the helper program or a download writes its file: PIC.doevents.</summary>
        public static void E() { PIC.doevents(); }

        /// <summary>A list to choose one item from, under a description: PIC.get_list.</summary>
        public static int A(string title, string description, List<string> items, int width, int index)
        {
            return PIC.get_list(title, description, items, width, index);
        }

        /// <summary>
        /// Asks the user for the licence key of this machine's seed, which the dialog shows; the key
        /// typed, or null on cancel. (What localInstall and the last flag change stands nowhere.)
        /// </summary>
        public static string A(string seed, bool localInstall, bool retry)
        {
            List<string> values = A(asa.auj.YT(), new List<string> { seed }, new List<string> { asa.auj.F() }, new List<int> { 40 });
            return values != null && values.Count > 0 ? values[0] : null;
        }

        /// <summary>
        /// Reads the licence file at path with the seed: its version (0 based), or -1 when the file
        /// is missing, out of date or not for this seed. A student file also carries the date it was
        /// issued and holds for seven days after it.
        /// </summary>
        public static int A(string path, string seed, bool student, int version)
        {
            if (!new FileInfo(path).Exists)
            {
                return -1;
            }
            bool dateValid = !student;
            byte[] data = File.ReadAllBytes(path);
            byte[] plain = new byte[512 + 9];
            plain[0] = 0x20;
            plain[1] = 0x20;
            int count = 0;
            int skipped = 0;
            int position0 = 0;
            int position1 = 20;
            bool first = true;
            while (count < 519 && count + skipped < data.Length)
            {
                int position = first ? position0 : position1;
                while (data[count + skipped] == 0x0D && count + skipped + 1 < data.Length)
                {
                    skipped++;
                }
                byte cipher = data[count + skipped];
                plain[count + 2] = (byte)(cipher ^ (byte)seed[position]);
                if (plain[count + 2] == 0x1a || plain[count + 2] == 0x0d)
                {
                    plain[count + 2] = cipher;
                }
                count++;
                if (first)
                {
                    position0++;
                    if (position0 * 2 >= seed.Length)
                    {
                        position0 = 0;
                    }
                }
                else
                {
                    position1++;
                    if (position1 >= seed.Length)
                    {
                        position1 = 20;
                    }
                }
                first = !first;
            }
            bool inTime = true;
            if (!dateValid)
            {
                inTime = false;
                string issued = asa.auj.F();
                while (issued.Length < 8 && count + skipped + 1 < data.Length)
                {
                    byte low = data[count + skipped];
                    count++;
                    byte high = data[count + skipped];
                    count++;
                    issued = (char)j((char)high + "" + (char)low) + issued;
                }
                if (issued.Length == 8)
                {
                    int year = j(issued.Substring(0, 4));
                    int month = j(issued.Substring(4, 2));
                    int day = j(issued.Substring(6, 2));
                    try
                    {
                        inTime = DateTime.Now <= new DateTime(year, month, day).AddDays(7);
                    }
                    catch (Exception)
                    {
                        inTime = DateTime.Now <= new DateTime(year, month, day - 1).AddDays(7);
                    }
                }
            }
            if (!inTime)
            {
                return -1;
            }
            int address = 0x10;
            int expiryYear = j((char)plain[address] + "" + (char)plain[address + 1]);
            int expiryMonth = j((char)plain[address + 2] + "" + (char)plain[address + 3]);
            int expiryDay = j((char)plain[address + 4] + "" + (char)plain[address + 5]);
            if (plain[address] + plain[address + 1] + plain[address + 2] + plain[address + 3] + plain[address + 4] + plain[address + 5] == 0x120)
            {
                dateValid = true;
            }
            address = 0x198;
            bool keyMatches = (char)plain[address] + "" + (char)plain[address + 1] == asa.auj.xu();
            address = 0x1BC;
            int fileVersion = 0;
            if (position0 == 0)
            {
                fileVersion = plain[address + 3] - 0x30;
            }
            V.versao = fileVersion;
            if (!dateValid)
            {
                for (int back = 0; back < 4; back++)
                {
                    try
                    {
                        dateValid = DateTime.Now <= new DateTime(expiryYear + 2000, expiryMonth, expiryDay - back);
                    }
                    catch
                    {
                        continue;
                    }
                    break;
                }
            }
            if (keyMatches && dateValid)
            {
                return fileVersion;
            }
            TaskDialog.Show(asa.auj.xV(), dateValid ? asa.auj.YN() : asa.auj.Ym());
            return -1;
        }
    }
}
