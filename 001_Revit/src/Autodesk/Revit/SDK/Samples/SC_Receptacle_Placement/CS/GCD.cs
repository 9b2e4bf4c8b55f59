namespace Autodesk.Revit.SDK.Samples.SC_Receptacle_Placement.CS
{
    /// <summary>
    /// Hidden strings of the receptacle placement command (Receptacle_Placement.cs).
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class GCD
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static GCD()
        {
            Data = new byte[119];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[119];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string v2vML() { return Cache[0] ?? Load(0, 0, 1); }
        public static string FUue() { return Cache[1] ?? Load(1, 1, 1); }
        public static string nrqDGo() { return Cache[2] ?? Load(2, 2, 1); }
        public static string uILBBs() { return Cache[3] ?? Load(3, 3, 1); }
        public static string uoysbu() { return Cache[4] ?? Load(4, 4, 1); }
        public static string uydscw() { return Cache[5] ?? Load(5, 5, 1); }
        public static string tNeQwA() { return Cache[6] ?? Load(6, 6, 1); }
        public static string F() { return Cache[7] ?? Load(7, 7, 1); }
        public static string Msg() { return Cache[8] ?? Load(8, 8, 1); }
        public static string uOxtCv() { return Cache[9] ?? Load(9, 9, 1); }
        public static string iOqs() { return Cache[10] ?? Load(10, 10, 1); }
        public static string jDvy() { return Cache[11] ?? Load(11, 11, 1); }
        public static string XBBKuw() { return Cache[12] ?? Load(12, 12, 1); }
        public static string Xoi() { return Cache[13] ?? Load(13, 13, 1); }
        public static string tfzWYk() { return Cache[14] ?? Load(14, 14, 1); }
        public static string VClW() { return Cache[15] ?? Load(15, 15, 1); }
        public static string Jyi() { return Cache[16] ?? Load(16, 16, 1); }
        public static string ERc() { return Cache[17] ?? Load(17, 17, 1); }
        public static string qWwcG() { return Cache[18] ?? Load(18, 18, 1); }
        public static string nLI() { return Cache[19] ?? Load(19, 19, 1); }
        public static string oXN() { return Cache[20] ?? Load(20, 20, 1); }
        public static string boABN() { return Cache[21] ?? Load(21, 21, 1); }
        public static string uBQ() { return Cache[22] ?? Load(22, 22, 1); }
        public static string ECkl() { return Cache[23] ?? Load(23, 23, 1); }
        public static string mRN() { return Cache[24] ?? Load(24, 24, 1); }
        public static string CnkY() { return Cache[25] ?? Load(25, 25, 1); }
        public static string RTMa() { return Cache[26] ?? Load(26, 26, 1); }
        public static string ThrZmh() { return Cache[27] ?? Load(27, 27, 1); }
        public static string RPd() { return Cache[28] ?? Load(28, 28, 1); }
        public static string qU() { return Cache[29] ?? Load(29, 29, 1); }
        public static string CLwL() { return Cache[30] ?? Load(30, 30, 1); }
        public static string VChU() { return Cache[31] ?? Load(31, 31, 1); }
        public static string OipA() { return Cache[32] ?? Load(32, 32, 1); }
        public static string ArVjVb() { return Cache[33] ?? Load(33, 33, 1); }
        public static string oLn() { return Cache[34] ?? Load(34, 34, 1); }
        public static string m() { return Cache[35] ?? Load(35, 35, 1); }
        public static string pIlLI() { return Cache[36] ?? Load(36, 36, 1); }
        public static string r() { return Cache[37] ?? Load(37, 37, 1); }
        public static string ntng() { return Cache[38] ?? Load(38, 38, 1); }
        public static string xIxFk() { return Cache[39] ?? Load(39, 39, 1); }
        public static string dp() { return Cache[40] ?? Load(40, 40, 1); }
        public static string tEoz() { return Cache[41] ?? Load(41, 41, 1); }
        public static string tDEc() { return Cache[42] ?? Load(42, 42, 1); }
        public static string DlOR() { return Cache[43] ?? Load(43, 43, 1); }
        public static string ezRtjeZ() { return Cache[44] ?? Load(44, 44, 1); }
        public static string NYVqQ() { return Cache[45] ?? Load(45, 45, 1); }
        public static string myayEq() { return Cache[46] ?? Load(46, 46, 1); }
        public static string aCZkc() { return Cache[47] ?? Load(47, 47, 1); }
        public static string PNgihoy() { return Cache[48] ?? Load(48, 48, 1); }
        public static string VvO() { return Cache[49] ?? Load(49, 49, 1); }
        public static string xNhI() { return Cache[50] ?? Load(50, 50, 1); }
        public static string KLhUl() { return Cache[51] ?? Load(51, 51, 1); }
        public static string UYwM() { return Cache[52] ?? Load(52, 52, 1); }
        public static string WsBjoo() { return Cache[53] ?? Load(53, 53, 1); }
        public static string bsetI() { return Cache[54] ?? Load(54, 54, 1); }
        public static string aIOnt() { return Cache[55] ?? Load(55, 55, 1); }
        public static string eKKO() { return Cache[56] ?? Load(56, 56, 1); }
        public static string iRI() { return Cache[57] ?? Load(57, 57, 1); }
        public static string BMYOv() { return Cache[58] ?? Load(58, 58, 1); }
        public static string HqQH() { return Cache[59] ?? Load(59, 59, 1); }
        public static string giJwN() { return Cache[60] ?? Load(60, 60, 1); }
        public static string oxyb() { return Cache[61] ?? Load(61, 61, 1); }
        public static string veLUxo() { return Cache[62] ?? Load(62, 62, 1); }
        public static string TbG() { return Cache[63] ?? Load(63, 63, 1); }
        public static string clrjQ() { return Cache[64] ?? Load(64, 64, 1); }
        public static string kJSA() { return Cache[65] ?? Load(65, 65, 1); }
        public static string lFdwMn() { return Cache[66] ?? Load(66, 66, 1); }
        public static string NaE() { return Cache[67] ?? Load(67, 67, 1); }
        public static string sIpk() { return Cache[68] ?? Load(68, 68, 1); }
        public static string rTNF() { return Cache[69] ?? Load(69, 69, 1); }
        public static string ciVI() { return Cache[70] ?? Load(70, 70, 1); }
        public static string sMZdop() { return Cache[71] ?? Load(71, 71, 1); }
        public static string ryaJqYx() { return Cache[72] ?? Load(72, 72, 1); }
        public static string IPxCD() { return Cache[73] ?? Load(73, 73, 1); }
        public static string vnyw() { return Cache[74] ?? Load(74, 74, 1); }
        public static string xZr() { return Cache[75] ?? Load(75, 75, 1); }
        public static string ahlTuK() { return Cache[76] ?? Load(76, 76, 1); }
        public static string FSPVZW() { return Cache[77] ?? Load(77, 77, 1); }
        public static string eaN() { return Cache[78] ?? Load(78, 78, 1); }
        public static string XfsL() { return Cache[79] ?? Load(79, 79, 1); }
        public static string HjB() { return Cache[80] ?? Load(80, 80, 1); }
        public static string kahx() { return Cache[81] ?? Load(81, 81, 1); }
        public static string LWVNr() { return Cache[82] ?? Load(82, 82, 1); }
        public static string ChzUOmv() { return Cache[83] ?? Load(83, 83, 1); }
        public static string ExaDc() { return Cache[84] ?? Load(84, 84, 1); }
        public static string OKVyjj() { return Cache[85] ?? Load(85, 85, 1); }
        public static string iAxn() { return Cache[86] ?? Load(86, 86, 1); }
        public static string cnXsBMj() { return Cache[87] ?? Load(87, 87, 1); }
        public static string QuaFJLS() { return Cache[88] ?? Load(88, 88, 1); }
        public static string MFIhtO() { return Cache[89] ?? Load(89, 89, 1); }
        public static string AyeDN() { return Cache[90] ?? Load(90, 90, 1); }
        public static string KuviTYJ() { return Cache[91] ?? Load(91, 91, 1); }
        public static string ao() { return Cache[92] ?? Load(92, 92, 1); }
        public static string jQ() { return Cache[93] ?? Load(93, 93, 1); }
        public static string SgANot() { return Cache[94] ?? Load(94, 94, 1); }
        public static string Asafk() { return Cache[95] ?? Load(95, 95, 1); }
        public static string GfmJLdy() { return Cache[96] ?? Load(96, 96, 1); }
        public static string ENHiaTK() { return Cache[97] ?? Load(97, 97, 1); }
        public static string WxrHhQSr() { return Cache[98] ?? Load(98, 98, 1); }
        public static string yApJ() { return Cache[99] ?? Load(99, 99, 1); }
        public static string KRXGn() { return Cache[100] ?? Load(100, 100, 1); }
        public static string asDluG() { return Cache[101] ?? Load(101, 101, 1); }
        public static string MVmU() { return Cache[102] ?? Load(102, 102, 1); }
        public static string bKKZpg() { return Cache[103] ?? Load(103, 103, 1); }
        public static string cbmry() { return Cache[104] ?? Load(104, 104, 1); }
        public static string mFjY() { return Cache[105] ?? Load(105, 105, 1); }
        public static string Dvcl() { return Cache[106] ?? Load(106, 106, 1); }
        public static string ClWnlp() { return Cache[107] ?? Load(107, 107, 1); }
        public static string ixdUM() { return Cache[108] ?? Load(108, 108, 1); }
        public static string anDBwAo() { return Cache[109] ?? Load(109, 109, 1); }
        public static string byEqbiC() { return Cache[110] ?? Load(110, 110, 1); }
        public static string MXVKFdC() { return Cache[111] ?? Load(111, 111, 1); }
        public static string ILlnQSZ() { return Cache[112] ?? Load(112, 112, 1); }
        public static string VcnXy() { return Cache[113] ?? Load(113, 113, 1); }
        public static string AsFw() { return Cache[114] ?? Load(114, 114, 1); }
        public static string Tms() { return Cache[115] ?? Load(115, 115, 1); }
        public static string ER() { return Cache[116] ?? Load(116, 116, 1); }
        public static string IUmHlf() { return Cache[117] ?? Load(117, 117, 1); }
        public static string gzAQ() { return Cache[118] ?? Load(118, 118, 1); }
    }
}
