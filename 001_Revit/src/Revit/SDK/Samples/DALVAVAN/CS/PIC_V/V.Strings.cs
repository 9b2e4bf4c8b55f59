/*
 * Provides V's named text values as one-character strings decoded on demand, each drawn from one
 * byte of a 229-byte store and cached in the matching slot of a 229-entry array. Every accessor,
 * whether a method, a property or a property of the nested InitParam class, checks its slot first
 * and calls strLoad only while the slot is still null. Each value is therefore decoded once, and
 * the same string object is returned afterwards. Slots 0 to 221 follow the order of the accessors,
 * 222 to 226 belong to InitParam, and 227 and 228 belong to the two accessors just before it.
 */
using System.Linq;

namespace Revit.SDK.Samples.DALVAVAN.CS.PIC_V
{
    static partial class V
    {
        /// <summary>
        /// The text of V's strings is not in the source. The store is a blank placeholder, one space
        /// for each byte that the accessors below read, with one cache slot for each accessor. It is
        /// filled by initializers rather than a static constructor, as V has other parts.
        /// </summary>
        static readonly byte[] strData = Enumerable.Repeat((byte)0x20, 229).ToArray();
        /// <summary>
        /// The cache must be as long as the byte store, because each accessor uses one number both
        /// as its slot and as its byte. An index past 228 would throw IndexOutOfRangeException on
        /// the slot check before any decoding. The runtime runs both initializers before either
        /// field is first read, and the cached strings then live as long as V's static state.
        /// </summary>
        static readonly string[] strCache = new string[229];

        /// <summary>
        /// Decodes count bytes of strData from offset as UTF-8, stores the text in strCache[index]
        /// and returns it. For example, strLoad(5, 5, 1) turns byte 5 into a one-character string
        /// and fills slot 5, after which sep_nome0 returns the cached copy. The index and the
        /// offset are separate parameters, though every caller here passes the same number for
        /// both.
        /// </summary>
        static string strLoad(int index, int offset, int count)
        {
            // GetString throws ArgumentOutOfRangeException when offset plus count runs past 229.
            // Every caller passes count 1 and an offset of at most 228, so each read stays inside
            // the array. A single byte always decodes to exactly one character: bytes up to 0x7F
            // give that ASCII character, and a lone byte of 0x80 or above gives U+FFFD, because no
            // one-byte UTF-8 sequence covers it.
            string value = System.Text.Encoding.UTF8.GetString(strData, offset, count);
            // Writing the slot is what lets later calls skip decoding. GetString never returns
            // null, so a filled slot is never refilled. Two threads that both find the slot empty
            // each decode and write a string with the same characters, and either one may be the
            // one kept.
            strCache[index] = value;
            return value;
        }

        /// <summary>
        /// Each accessor reads its slot and otherwise calls strLoad with one number as both slot
        /// and offset, so accessor n always yields byte n. Giving two accessors the same number
        /// would make the second return whatever the first had cached.
        /// </summary>
        public static string decryptval() { return strCache[0] ?? strLoad(0, 0, 1); }
        public static string Mensagem() { return strCache[1] ?? strLoad(1, 1, 1); }
        public static string Mensagem0() { return strCache[2] ?? strLoad(2, 2, 1); }
        public static string Mensagem1() { return strCache[3] ?? strLoad(3, 3, 1); }
        public static string empty1() { return strCache[4] ?? strLoad(4, 4, 1); }
        public static string sep_nome() { return strCache[5] ?? strLoad(5, 5, 1); }
        public static string sep_nome0() { return strCache[6] ?? strLoad(6, 6, 1); }
        public static string TUTORIAL_BIN() { return strCache[7] ?? strLoad(7, 7, 1); }
        public static string sqlit_inp() { return strCache[8] ?? strLoad(8, 8, 1); }
        public static string sqlite3_exe() { return strCache[9] ?? strLoad(9, 9, 1); }
        public static string sqlit_inp0() { return strCache[10] ?? strLoad(10, 10, 1); }
        public static string sqlit_bin0() { return strCache[11] ?? strLoad(11, 11, 1); }
        public static string sqlit_bin() { return strCache[12] ?? strLoad(12, 12, 1); }
        public static string sqlit_err0() { return strCache[13] ?? strLoad(13, 13, 1); }
        /// <summary>
        /// Names that differ only in case are separate slots: OYY is 14 and oyy is 15, and str_UN
        /// is 113 while UN is 186. Each decodes and caches its own byte.
        /// </summary>
        public static string OYY() { return strCache[14] ?? strLoad(14, 14, 1); }
        public static string oyy() { return strCache[15] ?? strLoad(15, 15, 1); }
        public static string OYZ() { return strCache[16] ?? strLoad(16, 16, 1); }
        public static string oyz() { return strCache[17] ?? strLoad(17, 17, 1); }
        public static string OZX() { return strCache[18] ?? strLoad(18, 18, 1); }
        public static string ozx() { return strCache[19] ?? strLoad(19, 19, 1); }
        public static string OZY() { return strCache[20] ?? strLoad(20, 20, 1); }
        public static string ozy() { return strCache[21] ?? strLoad(21, 21, 1); }
        public static string OZZ() { return strCache[22] ?? strLoad(22, 22, 1); }
        public static string ozz() { return strCache[23] ?? strLoad(23, 23, 1); }
        public static string OZ() { return strCache[24] ?? strLoad(24, 24, 1); }
        public static string oz() { return strCache[25] ?? strLoad(25, 25, 1); }
        public static string Mensagem4() { return strCache[26] ?? strLoad(26, 26, 1); }
        public static string Mensagem5() { return strCache[27] ?? strLoad(27, 27, 1); }
        /// <summary>
        /// empty, empty0, empty1 and empty3 read slots 28, 29, 4 and 33 and return one-character
        /// strings, not String.Empty. A comparison with "" or a string.IsNullOrEmpty test on any of
        /// them is false.
        /// </summary>
        public static string empty() { return strCache[28] ?? strLoad(28, 28, 1); }
        public static string empty0() { return strCache[29] ?? strLoad(29, 29, 1); }
        public static string spacea() { return strCache[30] ?? strLoad(30, 30, 1); }
        public static string Mensagem6() { return strCache[31] ?? strLoad(31, 31, 1); }
        public static string prof() { return strCache[32] ?? strLoad(32, 32, 1); }
        public static string empty3() { return strCache[33] ?? strLoad(33, 33, 1); }
        /// <summary>
        /// TUTORIAL_BIN0 is slot 34 and TUTORIAL_BIN is slot 7, so a trailing 0 on these names
        /// marks a separate slot, not a form of the same one.
        /// </summary>
        public static string TUTORIAL_BIN0() { return strCache[34] ?? strLoad(34, 34, 1); }
        public static string Mensagem7() { return strCache[35] ?? strLoad(35, 35, 1); }
        public static string Mensagem8() { return strCache[36] ?? strLoad(36, 36, 1); }
        public static string Mensagem9() { return strCache[37] ?? strLoad(37, 37, 1); }
        public static string cpath() { return strCache[38] ?? strLoad(38, 38, 1); }
        /// <summary>
        /// pathsep and cpath are ordinary slots 39 and 38. Their text comes only from the store,
        /// with no link to the separator that System.IO.Path reports.
        /// </summary>
        public static string pathsep() { return strCache[39] ?? strLoad(39, 39, 1); }
        public static string sqliteyear() { return strCache[40] ?? strLoad(40, 40, 1); }
        public static string select1() { return strCache[41] ?? strLoad(41, 41, 1); }
        public static string Mensagem10() { return strCache[42] ?? strLoad(42, 42, 1); }
        public static string Mensagem11() { return strCache[43] ?? strLoad(43, 43, 1); }
        public static string cplusqlite3() { return strCache[44] ?? strLoad(44, 44, 1); }
        public static string serv00sqlx() { return strCache[45] ?? strLoad(45, 45, 1); }
        public static string serv00sqlpx() { return strCache[46] ?? strLoad(46, 46, 1); }
        public static string Mensagem12() { return strCache[47] ?? strLoad(47, 47, 1); }
        /// <summary>
        /// From here on the accessors are get-only properties rather than methods. Both kinds share
        /// the cache and load the same way, so only the call syntax differs, as in V.Mensagem12()
        /// against V.str_B0.
        /// </summary>
        public static string str_B0 { get { return strCache[48] ?? strLoad(48, 48, 1); } }
        public static string str_BDICG { get { return strCache[49] ?? strLoad(49, 49, 1); } }
        /// <summary>
        /// uint_0, uint_1 and uint_FT are strings despite the prefix. A caller wanting a number
        /// must parse the one character, and int.Parse throws on anything but a digit.
        /// </summary>
        public static string uint_0 { get { return strCache[50] ?? strLoad(50, 50, 1); } }
        public static string uint_1 { get { return strCache[51] ?? strLoad(51, 51, 1); } }
        public static string str_BDICH { get { return strCache[52] ?? strLoad(52, 52, 1); } }
        public static string str_BDICI { get { return strCache[53] ?? strLoad(53, 53, 1); } }
        public static string str_EXP { get { return strCache[54] ?? strLoad(54, 54, 1); } }
        public static string str_BDICJ { get { return strCache[55] ?? strLoad(55, 55, 1); } }
        public static string str_BDICK { get { return strCache[56] ?? strLoad(56, 56, 1); } }
        public static string str_BDICL { get { return strCache[57] ?? strLoad(57, 57, 1); } }
        public static string str_BDICM { get { return strCache[58] ?? strLoad(58, 58, 1); } }
        public static string str_BDICN { get { return strCache[59] ?? strLoad(59, 59, 1); } }
        public static string str_ECHAP { get { return strCache[60] ?? strLoad(60, 60, 1); } }
        public static string str_PICECF { get { return strCache[61] ?? strLoad(61, 61, 1); } }
        public static string str_PICERR001 { get { return strCache[62] ?? strLoad(62, 62, 1); } }
        /// <summary>
        /// The numbers in the str_ERR_ names are not slot numbers: str_ERR_093 uses slot 63 and
        /// str_ERR_099 uses slot 111. Looking a value up by the number in its name gives the wrong
        /// slot.
        /// </summary>
        public static string str_ERR_093 { get { return strCache[63] ?? strLoad(63, 63, 1); } }
        public static string str_ERR_094 { get { return strCache[64] ?? strLoad(64, 64, 1); } }
        public static string str_ERR_095 { get { return strCache[65] ?? strLoad(65, 65, 1); } }
        public static string str_ERR_096 { get { return strCache[66] ?? strLoad(66, 66, 1); } }
        public static string str_ERR_097 { get { return strCache[67] ?? strLoad(67, 67, 1); } }
        public static string str_ADRDI { get { return strCache[68] ?? strLoad(68, 68, 1); } }
        public static string str_ALM { get { return strCache[69] ?? strLoad(69, 69, 1); } }
        public static string str_ADRDF { get { return strCache[70] ?? strLoad(70, 70, 1); } }
        public static string str_FRAM { get { return strCache[71] ?? strLoad(71, 71, 1); } }
        public static string str_PICTIT_3 { get { return strCache[72] ?? strLoad(72, 72, 1); } }
        public static string str_ERR_098 { get { return strCache[73] ?? strLoad(73, 73, 1); } }
        public static string str_ADRAM { get { return strCache[74] ?? strLoad(74, 74, 1); } }
        public static string str_FAM_CLASSES { get { return strCache[75] ?? strLoad(75, 75, 1); } }
        public static string str_FAM_CFGCI { get { return strCache[76] ?? strLoad(76, 76, 1); } }
        public static string str_0 { get { return strCache[77] ?? strLoad(77, 77, 1); } }
        public static string str_FAM_PTCI { get { return strCache[78] ?? strLoad(78, 78, 1); } }
        public static string str_FAM_PTRID { get { return strCache[79] ?? strLoad(79, 79, 1); } }
        public static string str_FAM_PTID { get { return strCache[80] ?? strLoad(80, 80, 1); } }
        public static string str_FAM_PTRD { get { return strCache[81] ?? strLoad(81, 81, 1); } }
        public static string str_FAM_PTE { get { return strCache[82] ?? strLoad(82, 82, 1); } }
        public static string str_FAM_PTS { get { return strCache[83] ?? strLoad(83, 83, 1); } }
        public static string str_FAM_EXPTX { get { return strCache[84] ?? strLoad(84, 84, 1); } }
        /// <summary>
        /// The null check runs on every read, but after the first read it is only an array lookup.
        /// No setter is exposed, so callers cannot replace the cached text through these
        /// properties.
        /// </summary>
        public static string str_FAM_RFA_CHARG { get { return strCache[85] ?? strLoad(85, 85, 1); } }
        public static string str_FAM_RFA_CHARGS { get { return strCache[86] ?? strLoad(86, 86, 1); } }
        public static string str_FAM_RFA_CHARGI { get { return strCache[87] ?? strLoad(87, 87, 1); } }
        public static string str_FAM_RFA_APPE { get { return strCache[88] ?? strLoad(88, 88, 1); } }
        public static string str_FAM_RFA_APPEA { get { return strCache[89] ?? strLoad(89, 89, 1); } }
        public static string str_FAM_RFA_EQUIP { get { return strCache[90] ?? strLoad(90, 90, 1); } }
        public static string str_FAM_RFA_EQUIPA { get { return strCache[91] ?? strLoad(91, 91, 1); } }
        public static string str_FAM_RFA_CIR { get { return strCache[92] ?? strLoad(92, 92, 1); } }
        public static string str_FAM_RFA_CIRA { get { return strCache[93] ?? strLoad(93, 93, 1); } }
        public static string str_FAM_RFA_FGAC { get { return strCache[94] ?? strLoad(94, 94, 1); } }
        public static string str_FAM_RFA_CHE { get { return strCache[95] ?? strLoad(95, 95, 1); } }
        public static string str_RFA { get { return strCache[96] ?? strLoad(96, 96, 1); } }
        public static string str_FAM_RFA_CHARGT { get { return strCache[97] ?? strLoad(97, 97, 1); } }
        public static string str_FAM_RFA_CHARGTS { get { return strCache[98] ?? strLoad(98, 98, 1); } }
        public static string str_FAM_RFA_CHARGTI { get { return strCache[99] ?? strLoad(99, 99, 1); } }
        public static string str_FAM_RFA_APPET { get { return strCache[100] ?? strLoad(100, 100, 1); } }
        public static string str_FAM_RFA_APPETA { get { return strCache[101] ?? strLoad(101, 101, 1); } }
        public static string str_FAM_RFA_EQUIPT { get { return strCache[102] ?? strLoad(102, 102, 1); } }
        public static string str_FAM_RFA_EQUIPTA { get { return strCache[103] ?? strLoad(103, 103, 1); } }
        public static string str_FAM_RFA_CIRT { get { return strCache[104] ?? strLoad(104, 104, 1); } }
        public static string str_FAM_RFA_CIRTA { get { return strCache[105] ?? strLoad(105, 105, 1); } }
        public static string str_FAM_RFA_FGACT { get { return strCache[106] ?? strLoad(106, 106, 1); } }
        public static string str_FAM_RFA_CHET { get { return strCache[107] ?? strLoad(107, 107, 1); } }
        /// <summary>
        /// str_FAM_EXPTX_2, _1, _3 and _4 take slots 108, 109, 118 and 130, so the suffixes do not
        /// follow slot order.
        /// </summary>
        public static string str_FAM_EXPTX_2 { get { return strCache[108] ?? strLoad(108, 108, 1); } }
        public static string str_FAM_EXPTX_1 { get { return strCache[109] ?? strLoad(109, 109, 1); } }
        public static string str_ERR002 { get { return strCache[110] ?? strLoad(110, 110, 1); } }
        public static string str_ERR_099 { get { return strCache[111] ?? strLoad(111, 111, 1); } }
        public static string str_FAM_RFA_CHEG { get { return strCache[112] ?? strLoad(112, 112, 1); } }
        public static string str_UN { get { return strCache[113] ?? strLoad(113, 113, 1); } }
        public static string str_FAM_RFA_TUBTC { get { return strCache[114] ?? strLoad(114, 114, 1); } }
        public static string str_FAM_RFA_TUBT { get { return strCache[115] ?? strLoad(115, 115, 1); } }
        public static string str_FAM_RFA_FGATT { get { return strCache[116] ?? strLoad(116, 116, 1); } }
        public static string str_2P { get { return strCache[117] ?? strLoad(117, 117, 1); } }
        public static string str_FAM_EXPTX_3 { get { return strCache[118] ?? strLoad(118, 118, 1); } }
        public static string str_FAM_PTCT { get { return strCache[119] ?? strLoad(119, 119, 1); } }
        public static string str_FAM_RFA_CHEC { get { return strCache[120] ?? strLoad(120, 120, 1); } }
        public static string str_FAM_RFA_CHEA { get { return strCache[121] ?? strLoad(121, 121, 1); } }
        public static string str_FAM_RFA_CHETC { get { return strCache[122] ?? strLoad(122, 122, 1); } }
        public static string str_FAM_RFA_CHERD { get { return strCache[123] ?? strLoad(123, 123, 1); } }
        public static string str_FAM_RFA_CHEE { get { return strCache[124] ?? strLoad(124, 124, 1); } }
        public static string str_FAM_RFA_CHEX { get { return strCache[125] ?? strLoad(125, 125, 1); } }
        public static string str_FAM_RFA_CHEB { get { return strCache[126] ?? strLoad(126, 126, 1); } }
        public static string str_FAM_RFA_CHEV { get { return strCache[127] ?? strLoad(127, 127, 1); } }
        public static string str_FAM_RFA_CHEH { get { return strCache[128] ?? strLoad(128, 128, 1); } }
        public static string str_FAM_RFA_CHEY { get { return strCache[129] ?? strLoad(129, 129, 1); } }
        public static string str_FAM_EXPTX_4 { get { return strCache[130] ?? strLoad(130, 130, 1); } }
        public static string str_FAM_PTCE { get { return strCache[131] ?? strLoad(131, 131, 1); } }
        public static string str_FAM_NAM_CA { get { return strCache[132] ?? strLoad(132, 132, 1); } }
        public static string str_FAM_NAM_CCMG { get { return strCache[133] ?? strLoad(133, 133, 1); } }
        public static string str_FAM_NAM_CF { get { return strCache[134] ?? strLoad(134, 134, 1); } }
        public static string str_FAM_NAM_CFEXT { get { return strCache[135] ?? strLoad(135, 135, 1); } }
        public static string str_FAM_RFA_CAX { get { return strCache[136] ?? strLoad(136, 136, 1); } }
        public static string str_FAM_RFA_CV { get { return strCache[137] ?? strLoad(137, 137, 1); } }
        public static string str_FAM_RFA_CF { get { return strCache[138] ?? strLoad(138, 138, 1); } }
        public static string str_FAM_RFA_TX { get { return strCache[139] ?? strLoad(139, 139, 1); } }
        public static string str_FAM_RFA_TR { get { return strCache[140] ?? strLoad(140, 140, 1); } }
        public static string str_FAM_RFA_WIR { get { return strCache[141] ?? strLoad(141, 141, 1); } }
        public static string str_PICTIT_2 { get { return strCache[142] ?? strLoad(142, 142, 1); } }
        public static string str_ERR_100 { get { return strCache[143] ?? strLoad(143, 143, 1); } }
        public static string str_BDIC { get { return strCache[144] ?? strLoad(144, 144, 1); } }
        public static string str_FAM_CLA { get { return strCache[145] ?? strLoad(145, 145, 1); } }
        public static string str_FAM_CODTR { get { return strCache[146] ?? strLoad(146, 146, 1); } }
        public static string str_FAM_CODTF { get { return strCache[147] ?? strLoad(147, 147, 1); } }
        public static string str_RFAFT { get { return strCache[148] ?? strLoad(148, 148, 1); } }
        public static string str_FAM_PTR { get { return strCache[149] ?? strLoad(149, 149, 1); } }
        public static string str_FAM_PTC { get { return strCache[150] ?? strLoad(150, 150, 1); } }
        public static string str_FAM_PTT { get { return strCache[151] ?? strLoad(151, 151, 1); } }
        public static string str_ERR003 { get { return strCache[152] ?? strLoad(152, 152, 1); } }
        public static string str_PICTIT { get { return strCache[153] ?? strLoad(153, 153, 1); } }
        public static string str_HDT { get { return strCache[154] ?? strLoad(154, 154, 1); } }
        public static string str_PICTIT_1 { get { return strCache[155] ?? strLoad(155, 155, 1); } }
        public static string str_ERR_101 { get { return strCache[156] ?? strLoad(156, 156, 1); } }
        public static string str_ERR_102 { get { return strCache[157] ?? strLoad(157, 157, 1); } }
        public static string str_ERR_103 { get { return strCache[158] ?? strLoad(158, 158, 1); } }
        public static string Str_B01 { get { return strCache[159] ?? strLoad(159, 159, 1); } }
        public static string str_ERR_104 { get { return strCache[160] ?? strLoad(160, 160, 1); } }
        public static string Str_B03 { get { return strCache[161] ?? strLoad(161, 161, 1); } }
        public static string str_ERR_105 { get { return strCache[162] ?? strLoad(162, 162, 1); } }
        public static string str_ERR_106 { get { return strCache[163] ?? strLoad(163, 163, 1); } }
        public static string str_ERR_107 { get { return strCache[164] ?? strLoad(164, 164, 1); } }
        public static string str_ERR_108 { get { return strCache[165] ?? strLoad(165, 165, 1); } }
        public static string str_ERR_109 { get { return strCache[166] ?? strLoad(166, 166, 1); } }
        public static string str_BFAM { get { return strCache[167] ?? strLoad(167, 167, 1); } }
        public static string str_BF { get { return strCache[168] ?? strLoad(168, 168, 1); } }
        public static string str_BARF { get { return strCache[169] ?? strLoad(169, 169, 1); } }
        public static string str_BAR { get { return strCache[170] ?? strLoad(170, 170, 1); } }
        public static string str_BDICP { get { return strCache[171] ?? strLoad(171, 171, 1); } }
        public static string str_BCHAR { get { return strCache[172] ?? strLoad(172, 172, 1); } }
        public static string str_BCH { get { return strCache[173] ?? strLoad(173, 173, 1); } }
        public static string str_BPRI { get { return strCache[174] ?? strLoad(174, 174, 1); } }
        public static string str_BPR { get { return strCache[175] ?? strLoad(175, 175, 1); } }
        public static string str_BHELP { get { return strCache[176] ?? strLoad(176, 176, 1); } }
        public static string str_BHE { get { return strCache[177] ?? strLoad(177, 177, 1); } }
        public static string str_F { get { return strCache[178] ?? strLoad(178, 178, 1); } }
        public static string str_UV { get { return strCache[179] ?? strLoad(179, 179, 1); } }
        public static string str_BPIC_18 { get { return strCache[180] ?? strLoad(180, 180, 1); } }
        public static string str_ERR_080 { get { return strCache[181] ?? strLoad(181, 181, 1); } }
        public static string str_ERR_110 { get { return strCache[182] ?? strLoad(182, 182, 1); } }
        public static string str_ERR_111 { get { return strCache[183] ?? strLoad(183, 183, 1); } }
        public static string str_ERR_028 { get { return strCache[184] ?? strLoad(184, 184, 1); } }
        public static string str_ERR_112 { get { return strCache[185] ?? strLoad(185, 185, 1); } }
        public static string UN { get { return strCache[186] ?? strLoad(186, 186, 1); } }
        public static string Str_RFASIFAM { get { return strCache[187] ?? strLoad(187, 187, 1); } }
        public static string Str_TROUPD009 { get { return strCache[188] ?? strLoad(188, 188, 1); } }
        public static string uint_FT { get { return strCache[189] ?? strLoad(189, 189, 1); } }
        public static string str_ERR_113 { get { return strCache[190] ?? strLoad(190, 190, 1); } }
        public static string str_ERR111 { get { return strCache[191] ?? strLoad(191, 191, 1); } }
        public static string str_ERR_114 { get { return strCache[192] ?? strLoad(192, 192, 1); } }
        public static string str_ERR_115 { get { return strCache[193] ?? strLoad(193, 193, 1); } }
        public static string str_RTR { get { return strCache[194] ?? strLoad(194, 194, 1); } }
        public static string str_PICTIT_MAJTR { get { return strCache[195] ?? strLoad(195, 195, 1); } }
        public static string str_ERR_116 { get { return strCache[196] ?? strLoad(196, 196, 1); } }
        public static string str_ERR_117 { get { return strCache[197] ?? strLoad(197, 197, 1); } }
        public static string str_ERR_118 { get { return strCache[198] ?? strLoad(198, 198, 1); } }
        public static string str_TRTRAV { get { return strCache[199] ?? strLoad(199, 199, 1); } }
        public static string str_HP_O001 { get { return strCache[200] ?? strLoad(200, 200, 1); } }
        public static string str_PICLISTE { get { return strCache[201] ?? strLoad(201, 201, 1); } }
        public static string str_ERR119 { get { return strCache[202] ?? strLoad(202, 202, 1); } }
        public static string str_ERR120 { get { return strCache[203] ?? strLoad(203, 203, 1); } }
        public static string str_ERR121 { get { return strCache[204] ?? strLoad(204, 204, 1); } }
        public static string str_ERR122 { get { return strCache[205] ?? strLoad(205, 205, 1); } }
        public static string str_ERR123 { get { return strCache[206] ?? strLoad(206, 206, 1); } }
        public static string str_ERR_124 { get { return strCache[207] ?? strLoad(207, 207, 1); } }
        public static string str_PICECK { get { return strCache[208] ?? strLoad(208, 208, 1); } }
        public static string str_PICECP { get { return strCache[209] ?? strLoad(209, 209, 1); } }
        public static string str_ERR125 { get { return strCache[210] ?? strLoad(210, 210, 1); } }
        public static string str_NPICG { get { return strCache[211] ?? strLoad(211, 211, 1); } }
        public static string str_UPD_PIC_01 { get { return strCache[212] ?? strLoad(212, 212, 1); } }
        public static string Str_PICSERR008 { get { return strCache[213] ?? strLoad(213, 213, 1); } }
        public static string Str_PICSERR012 { get { return strCache[214] ?? strLoad(214, 214, 1); } }
        public static string Str_PICSERR001 { get { return strCache[215] ?? strLoad(215, 215, 1); } }
        public static string Str_PICFILTRES_LIBELLE { get { return strCache[216] ?? strLoad(216, 216, 1); } }
        public static string Str_PICSERR002 { get { return strCache[217] ?? strLoad(217, 217, 1); } }
        public static string Str_PICSERR007 { get { return strCache[218] ?? strLoad(218, 218, 1); } }
        public static string Str_PICSERR004 { get { return strCache[219] ?? strLoad(219, 219, 1); } }
        /// <summary>
        /// sBlank yields byte 220 as a one-character string. Its text depends only on that byte of
        /// the store, not on any fixed blank value.
        /// </summary>
        public static string sBlank { get { return strCache[220] ?? strLoad(220, 220, 1); } }
        /// <summary>
        /// Slot 221 is the last taken in plain order. The next five numbers go to InitParam below,
        /// which is why Ordering continues at 227.
        /// </summary>
        public static string str_SelFilterTextTUB_M_Konstruktion { get { return strCache[221] ?? strLoad(221, 221, 1); } }
        /// <summary>
        /// Ordering and OrderingList take 227 and 228, the last two indices the 229-entry arrays
        /// allow. A new accessor needs strData's length and strCache's size raised together, and a
        /// number no other accessor uses.
        /// </summary>
        public static string Ordering { get { return strCache[227] ?? strLoad(227, 227, 1); } }
        public static string OrderingList { get { return strCache[228] ?? strLoad(228, 228, 1); } }

        /// <summary>
        /// The widths of the dialog rows that ecpic_168 sets, kept as text like the strings above.
        /// </summary>
        public static class InitParam
        {
            /// <summary>
            /// As a nested class, InitParam can reach V's private strCache and strLoad directly, so
            /// its five values share V's store and cache. The first read of any of them runs V's
            /// static field initializers if they have not yet run.
            /// </summary>
            public static string ecpic_168_w01 { get { return strCache[222] ?? strLoad(222, 222, 1); } }
            public static string ecpic_168_w02 { get { return strCache[223] ?? strLoad(223, 223, 1); } }
            public static string ecpic_168_w04 { get { return strCache[224] ?? strLoad(224, 224, 1); } }
            public static string ecpic_168_w06 { get { return strCache[225] ?? strLoad(225, 225, 1); } }
            /// <summary>
            /// InitParam's slots run 222 to 226 in declaration order, so ecpic_168_w07 reads byte
            /// 226, the last of the five.
            /// </summary>
            public static string ecpic_168_w07 { get { return strCache[226] ?? strLoad(226, 226, 1); } }
        }
    }
}
