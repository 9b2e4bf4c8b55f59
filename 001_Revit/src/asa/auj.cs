using System.Runtime.InteropServices;
using System.Text;

namespace asa
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]

    internal partial class auj
    {
        /// <summary>
        /// Holds every text as UTF-8 in one buffer. Each accessor below reads its own byte range
        /// from here. The ranges are packed back to back: each offset equals the previous offset
        /// plus the previous count (A takes 0..28, so a starts at 29; 29 + 34 = 63, where B
        /// starts). Inserting, growing or shrinking one entry means shifting every offset after it.
        /// </summary>
        internal static byte[] bhy;
        /// <summary>
        /// Cache of decoded texts, one slot per accessor; slot n belongs to the accessor that
        /// passes index n. A null slot means "not decoded yet". The array needs at least 364 slots
        /// (indexes 0 to 363), and both arrays must be assigned before any accessor runs. Otherwise
        /// the first call throws a NullReferenceException, or an ArgumentNullException from the
        /// decoder.
        /// </summary>
        internal static string[] bhz;

        /// <summary>
        /// Decodes one slice of bhy and stores the result in bhz[index]. The offset and count are
        /// byte positions, not character positions, so a text with multi-byte characters has a
        /// count larger than its length. If a slice cuts a multi-byte sequence, the decoder puts
        /// replacement characters there instead of throwing. A range past the end of bhy throws
        /// ArgumentOutOfRangeException, and nothing is cached.
        /// </summary>
        static string bia(int index, int offset, int count)
        {
            // The store has no lock. If two threads miss the cache at the same time, both decode
            // the same bytes and the later write wins. Both strings are equal, so only the work is
            // duplicated.
            string value = Encoding.UTF8.GetString(bhy, offset, count); bhz[index] = value;
            return value;
        }
        /// <summary>
        /// Every accessor follows this pattern: the ?? returns the cached string once it is set, so
        /// each slice is decoded at most once per process. The index, offset and count in one line
        /// must stay consistent with each other and with the neighbouring lines.
        /// </summary>
        public static string A() { return bhz[0] ?? bia(0, 0, 29); }
        public static string a() { return bhz[1] ?? bia(1, 29, 34); }
        public static string B() { return bhz[2] ?? bia(2, 63, 15); }
        public static string b() { return bhz[3] ?? bia(3, 78, 3); }
        public static string C() { return bhz[4] ?? bia(4, 81, 13); }
        public static string c() { return bhz[5] ?? bia(5, 94, 31); }
        public static string D() { return bhz[6] ?? bia(6, 125, 7); }
        /// <summary>
        /// Single-byte entries like this one and E decode to exactly one character, provided the
        /// byte is below 0x80; a lone higher byte becomes a replacement character.
        /// </summary>
        public static string d() { return bhz[7] ?? bia(7, 132, 1); }
        public static string E() { return bhz[8] ?? bia(8, 133, 1); }
        public static string e() { return bhz[9] ?? bia(9, 134, 19); }
        /// <summary>
        /// A count of zero decodes to an empty string. That string is not null, so it is cached
        /// like any other and later calls do not decode again. The next entry starts at the same
        /// offset, 153, because this one takes no bytes.
        /// </summary>
        public static string F() { return bhz[10] ?? bia(10, 153, 0); }
        public static string f() { return bhz[11] ?? bia(11, 153, 9); }
        public static string G() { return bhz[12] ?? bia(12, 162, 1); }
        public static string g() { return bhz[13] ?? bia(13, 163, 16); }
        public static string H() { return bhz[14] ?? bia(14, 179, 38); }
        /// <summary>
        /// This is one of the longer entries: 92 bytes starting at 217, so the next entry begins at
        /// 217 + 92 = 309.
        /// </summary>
        public static string h() { return bhz[15] ?? bia(15, 217, 92); }
        public static string I() { return bhz[16] ?? bia(16, 309, 19); }
        public static string i() { return bhz[17] ?? bia(17, 328, 16); }
        public static string J() { return bhz[18] ?? bia(18, 344, 30); }
        public static string j() { return bhz[19] ?? bia(19, 374, 17); }
        public static string K() { return bhz[20] ?? bia(20, 391, 8); }
        public static string k() { return bhz[21] ?? bia(21, 399, 2); }
        public static string L() { return bhz[22] ?? bia(22, 401, 6); }
        public static string l() { return bhz[23] ?? bia(23, 407, 71); }
        public static string M() { return bhz[24] ?? bia(24, 478, 38); }
        public static string m() { return bhz[25] ?? bia(25, 516, 1); }
        public static string N() { return bhz[26] ?? bia(26, 517, 5); }
        public static string n() { return bhz[27] ?? bia(27, 522, 5); }
        public static string O() { return bhz[28] ?? bia(28, 527, 9); }
        public static string o() { return bhz[29] ?? bia(29, 536, 65); }
        public static string P() { return bhz[30] ?? bia(30, 601, 32); }
        public static string p() { return bhz[31] ?? bia(31, 633, 32); }
        public static string Q() { return bhz[32] ?? bia(32, 665, 32); }
        public static string q() { return bhz[33] ?? bia(33, 697, 32); }
        public static string R() { return bhz[34] ?? bia(34, 729, 31); }
        public static string r() { return bhz[35] ?? bia(35, 760, 31); }
        public static string S() { return bhz[36] ?? bia(36, 791, 35); }
        public static string s() { return bhz[37] ?? bia(37, 826, 35); }
        public static string T() { return bhz[38] ?? bia(38, 861, 35); }
        public static string t() { return bhz[39] ?? bia(39, 896, 35); }
        public static string U() { return bhz[40] ?? bia(40, 931, 34); }
        public static string u() { return bhz[41] ?? bia(41, 965, 34); }
        public static string V() { return bhz[42] ?? bia(42, 999, 33); }
        public static string v() { return bhz[43] ?? bia(43, 1032, 40); }
        public static string W() { return bhz[44] ?? bia(44, 1072, 46); }
        public static string w() { return bhz[45] ?? bia(45, 1118, 45); }
        public static string X() { return bhz[46] ?? bia(46, 1163, 45); }
        public static string x() { return bhz[47] ?? bia(47, 1208, 41); }
        public static string Y() { return bhz[48] ?? bia(48, 1249, 48); }
        public static string y() { return bhz[49] ?? bia(49, 1297, 54); }
        public static string Z() { return bhz[50] ?? bia(50, 1351, 53); }
        public static string z() { return bhz[51] ?? bia(51, 1404, 53); }
        public static string aA() { return bhz[52] ?? bia(52, 1457, 44); }
        public static string aa() { return bhz[53] ?? bia(53, 1501, 52); }
        public static string aB() { return bhz[54] ?? bia(54, 1553, 3); }
        public static string ab() { return bhz[55] ?? bia(55, 1556, 1); }
        public static string aC() { return bhz[56] ?? bia(56, 1557, 59); }
        public static string ac() { return bhz[57] ?? bia(57, 1616, 43); }
        public static string aD() { return bhz[58] ?? bia(58, 1659, 3); }
        public static string ad() { return bhz[59] ?? bia(59, 1662, 4); }
        public static string aE() { return bhz[60] ?? bia(60, 1666, 2); }
        public static string ae() { return bhz[61] ?? bia(61, 1668, 1); }
        public static string aF() { return bhz[62] ?? bia(62, 1669, 3); }
        public static string af() { return bhz[63] ?? bia(63, 1672, 1); }
        public static string aG() { return bhz[64] ?? bia(64, 1673, 1); }
        public static string ag() { return bhz[65] ?? bia(65, 1674, 1); }
        public static string aH() { return bhz[66] ?? bia(66, 1675, 2); }
        public static string ah() { return bhz[67] ?? bia(67, 1677, 22); }
        public static string aI() { return bhz[68] ?? bia(68, 1699, 36); }
        public static string ai() { return bhz[69] ?? bia(69, 1735, 10); }
        public static string aJ() { return bhz[70] ?? bia(70, 1745, 47); }
        public static string aj() { return bhz[71] ?? bia(71, 1792, 21); }
        public static string aK() { return bhz[72] ?? bia(72, 1813, 12); }
        public static string ak() { return bhz[73] ?? bia(73, 1825, 6); }
        public static string aL() { return bhz[74] ?? bia(74, 1831, 75); }
        public static string al() { return bhz[75] ?? bia(75, 1906, 21); }
        public static string aM() { return bhz[76] ?? bia(76, 1927, 3); }
        public static string am() { return bhz[77] ?? bia(77, 1930, 3); }
        public static string aN() { return bhz[78] ?? bia(78, 1933, 7); }
        public static string an() { return bhz[79] ?? bia(79, 1940, 5); }
        public static string aO() { return bhz[80] ?? bia(80, 1945, 6); }
        public static string ao() { return bhz[81] ?? bia(81, 1951, 1); }
        public static string aP() { return bhz[82] ?? bia(82, 1952, 7); }
        public static string ap() { return bhz[83] ?? bia(83, 1959, 11); }
        /// <summary>
        /// This entry spans 109 bytes, 1970 to 2078, and the next one starts at 2079.
        /// </summary>
        public static string aQ() { return bhz[84] ?? bia(84, 1970, 109); }
        public static string aq() { return bhz[85] ?? bia(85, 2079, 18); }
        public static string aR() { return bhz[86] ?? bia(86, 2097, 1); }
        public static string ar() { return bhz[87] ?? bia(87, 2098, 2); }
        public static string aS() { return bhz[88] ?? bia(88, 2100, 2); }
        public static string @as() { return bhz[89] ?? bia(89, 2102, 2); }
        public static string aT() { return bhz[90] ?? bia(90, 2104, 2); }
        public static string at() { return bhz[91] ?? bia(91, 2106, 2); }
        public static string aU() { return bhz[92] ?? bia(92, 2108, 2); }
        public static string au() { return bhz[93] ?? bia(93, 2110, 2); }
        public static string aV() { return bhz[94] ?? bia(94, 2112, 2); }
        public static string av() { return bhz[95] ?? bia(95, 2114, 2); }
        /// <summary>
        /// Index 96 falls in the run of 2-byte entries from 2098 to 2117. The run after it grows to
        /// 3 bytes at 2118 and to 4 bytes at 2157.
        /// </summary>
        public static string aW() { return bhz[96] ?? bia(96, 2116, 2); }
        public static string aw() { return bhz[97] ?? bia(97, 2118, 3); }
        public static string aX() { return bhz[98] ?? bia(98, 2121, 3); }
        public static string ax() { return bhz[99] ?? bia(99, 2124, 3); }
        public static string aY() { return bhz[100] ?? bia(100, 2127, 3); }
        public static string ay() { return bhz[101] ?? bia(101, 2130, 3); }
        public static string aZ() { return bhz[102] ?? bia(102, 2133, 3); }
        public static string az() { return bhz[103] ?? bia(103, 2136, 3); }
        public static string BA() { return bhz[104] ?? bia(104, 2139, 3); }
        public static string Ba() { return bhz[105] ?? bia(105, 2142, 3); }
        public static string BB() { return bhz[106] ?? bia(106, 2145, 3); }
        public static string Bb() { return bhz[107] ?? bia(107, 2148, 3); }
        public static string BC() { return bhz[108] ?? bia(108, 2151, 3); }
        public static string Bc() { return bhz[109] ?? bia(109, 2154, 3); }
        public static string BD() { return bhz[110] ?? bia(110, 2157, 4); }
        public static string Bd() { return bhz[111] ?? bia(111, 2161, 4); }
        public static string BE() { return bhz[112] ?? bia(112, 2165, 4); }
        public static string Be() { return bhz[113] ?? bia(113, 2169, 22); }
        public static string BF() { return bhz[114] ?? bia(114, 2191, 47); }
        public static string Bf() { return bhz[115] ?? bia(115, 2238, 43); }
        public static string BG() { return bhz[116] ?? bia(116, 2281, 55); }
        public static string Bg() { return bhz[117] ?? bia(117, 2336, 16); }
        public static string BH() { return bhz[118] ?? bia(118, 2352, 20); }
        public static string Bh() { return bhz[119] ?? bia(119, 2372, 22); }
        public static string BI() { return bhz[120] ?? bia(120, 2394, 19); }
        public static string Bi() { return bhz[121] ?? bia(121, 2413, 19); }
        public static string BJ() { return bhz[122] ?? bia(122, 2432, 25); }
        public static string Bj() { return bhz[123] ?? bia(123, 2457, 20); }
        public static string BK() { return bhz[124] ?? bia(124, 2477, 25); }
        public static string Bk() { return bhz[125] ?? bia(125, 2502, 27); }
        public static string BL() { return bhz[126] ?? bia(126, 2529, 20); }
        public static string Bl() { return bhz[127] ?? bia(127, 2549, 26); }
        public static string BM() { return bhz[128] ?? bia(128, 2575, 20); }
        public static string Bm() { return bhz[129] ?? bia(129, 2595, 26); }
        public static string BN() { return bhz[130] ?? bia(130, 2621, 19); }
        public static string Bn() { return bhz[131] ?? bia(131, 2640, 25); }
        public static string BO() { return bhz[132] ?? bia(132, 2665, 16); }
        public static string Bo() { return bhz[133] ?? bia(133, 2681, 33); }
        public static string BP() { return bhz[134] ?? bia(134, 2714, 17); }
        public static string Bp() { return bhz[135] ?? bia(135, 2731, 32); }
        public static string BQ() { return bhz[136] ?? bia(136, 2763, 1); }
        public static string Bq() { return bhz[137] ?? bia(137, 2764, 1); }
        public static string BR() { return bhz[138] ?? bia(138, 2765, 2); }
        public static string Br() { return bhz[139] ?? bia(139, 2767, 1); }
        public static string BS() { return bhz[140] ?? bia(140, 2768, 1); }
        public static string Bs() { return bhz[141] ?? bia(141, 2769, 1); }
        public static string BT() { return bhz[142] ?? bia(142, 2770, 1); }
        public static string Bt() { return bhz[143] ?? bia(143, 2771, 1); }
        public static string BU() { return bhz[144] ?? bia(144, 2772, 2); }
        public static string Bu() { return bhz[145] ?? bia(145, 2774, 2); }
        public static string BV() { return bhz[146] ?? bia(146, 2776, 2); }
        public static string Bv() { return bhz[147] ?? bia(147, 2778, 2); }
        public static string BW() { return bhz[148] ?? bia(148, 2780, 68); }
        public static string Bw() { return bhz[149] ?? bia(149, 2848, 12); }
        public static string BX() { return bhz[150] ?? bia(150, 2860, 28); }
        public static string Bx() { return bhz[151] ?? bia(151, 2888, 11); }
        public static string BY() { return bhz[152] ?? bia(152, 2899, 45); }
        public static string By() { return bhz[153] ?? bia(153, 2944, 22); }
        public static string BZ() { return bhz[154] ?? bia(154, 2966, 7); }
        public static string Bz() { return bhz[155] ?? bia(155, 2973, 3); }
        public static string bA() { return bhz[156] ?? bia(156, 2976, 7); }
        public static string ba() { return bhz[157] ?? bia(157, 2983, 9); }
        public static string bB() { return bhz[158] ?? bia(158, 2992, 7); }
        public static string bb() { return bhz[159] ?? bia(159, 2999, 8); }
        public static string bC() { return bhz[160] ?? bia(160, 3007, 7); }
        public static string bc() { return bhz[161] ?? bia(161, 3014, 18); }
        public static string bD() { return bhz[162] ?? bia(162, 3032, 3); }
        public static string bd() { return bhz[163] ?? bia(163, 3035, 10); }
        public static string bE() { return bhz[164] ?? bia(164, 3045, 7); }
        public static string be() { return bhz[165] ?? bia(165, 3052, 52); }
        public static string bF() { return bhz[166] ?? bia(166, 3104, 20); }
        public static string bf() { return bhz[167] ?? bia(167, 3124, 19); }
        public static string bG() { return bhz[168] ?? bia(168, 3143, 11); }
        public static string bg() { return bhz[169] ?? bia(169, 3154, 11); }
        public static string bH() { return bhz[170] ?? bia(170, 3165, 11); }
        public static string bh() { return bhz[171] ?? bia(171, 3176, 11); }
        public static string bI() { return bhz[172] ?? bia(172, 3187, 10); }
        public static string bi() { return bhz[173] ?? bia(173, 3197, 12); }
        public static string bJ() { return bhz[174] ?? bia(174, 3209, 4); }
        public static string bj() { return bhz[175] ?? bia(175, 3213, 3); }
        public static string bK() { return bhz[176] ?? bia(176, 3216, 4); }
        public static string bk() { return bhz[177] ?? bia(177, 3220, 2); }
        public static string bL() { return bhz[178] ?? bia(178, 3222, 33); }
        public static string bl() { return bhz[179] ?? bia(179, 3255, 44); }
        public static string bM() { return bhz[180] ?? bia(180, 3299, 118); }
        public static string bm() { return bhz[181] ?? bia(181, 3417, 35); }
        public static string bN() { return bhz[182] ?? bia(182, 3452, 73); }
        public static string bn() { return bhz[183] ?? bia(183, 3525, 8); }
        public static string bO() { return bhz[184] ?? bia(184, 3533, 7); }
        public static string bo() { return bhz[185] ?? bia(185, 3540, 2); }
        public static string bP() { return bhz[186] ?? bia(186, 3542, 33); }
        public static string bp() { return bhz[187] ?? bia(187, 3575, 4); }
        public static string bQ() { return bhz[188] ?? bia(188, 3579, 30); }
        public static string bq() { return bhz[189] ?? bia(189, 3609, 29); }
        public static string bR() { return bhz[190] ?? bia(190, 3638, 31); }
        public static string br() { return bhz[191] ?? bia(191, 3669, 4); }
        public static string bS() { return bhz[192] ?? bia(192, 3673, 127); }
        public static string bs() { return bhz[193] ?? bia(193, 3800, 53); }
        public static string bT() { return bhz[194] ?? bia(194, 3853, 1); }
        public static string bt() { return bhz[195] ?? bia(195, 3854, 80); }
        public static string bU() { return bhz[196] ?? bia(196, 3934, 18); }
        public static string bu() { return bhz[197] ?? bia(197, 3952, 89); }
        /// <summary>
        /// This is the largest pair in the table: 220 bytes at 4041 and then 222 bytes at 4261,
        /// which end at 4483.
        /// </summary>
        public static string bV() { return bhz[198] ?? bia(198, 4041, 220); }
        public static string bv() { return bhz[199] ?? bia(199, 4261, 222); }
        public static string bW() { return bhz[200] ?? bia(200, 4483, 20); }
        public static string bw() { return bhz[201] ?? bia(201, 4503, 157); }
        public static string bX() { return bhz[202] ?? bia(202, 4660, 15); }
        public static string bx() { return bhz[203] ?? bia(203, 4675, 171); }
        public static string bY() { return bhz[204] ?? bia(204, 4846, 16); }
        public static string by() { return bhz[205] ?? bia(205, 4862, 15); }
        public static string bZ() { return bhz[206] ?? bia(206, 4877, 16); }
        public static string bz() { return bhz[207] ?? bia(207, 4893, 69); }
        public static string CA() { return bhz[208] ?? bia(208, 4962, 19); }
        public static string Ca() { return bhz[209] ?? bia(209, 4981, 143); }
        public static string CB() { return bhz[210] ?? bia(210, 5124, 8); }
        public static string Cb() { return bhz[211] ?? bia(211, 5132, 32); }
        public static string CC() { return bhz[212] ?? bia(212, 5164, 14); }
        public static string Cc() { return bhz[213] ?? bia(213, 5178, 1); }
        public static string CD() { return bhz[214] ?? bia(214, 5179, 19); }
        public static string Cd() { return bhz[215] ?? bia(215, 5198, 18); }
        public static string CE() { return bhz[216] ?? bia(216, 5216, 30); }
        public static string Ce() { return bhz[217] ?? bia(217, 5246, 1); }
        public static string CF() { return bhz[218] ?? bia(218, 5247, 1); }
        public static string Cf() { return bhz[219] ?? bia(219, 5248, 3); }
        public static string CG() { return bhz[220] ?? bia(220, 5251, 35); }
        public static string Cg() { return bhz[221] ?? bia(221, 5286, 15); }
        public static string CH() { return bhz[222] ?? bia(222, 5301, 70); }
        public static string Ch() { return bhz[223] ?? bia(223, 5371, 69); }
        public static string CI() { return bhz[224] ?? bia(224, 5440, 15); }
        public static string Ci() { return bhz[225] ?? bia(225, 5455, 7); }
        public static string CJ() { return bhz[226] ?? bia(226, 5462, 7); }
        public static string Cj() { return bhz[227] ?? bia(227, 5469, 10); }
        public static string CK() { return bhz[228] ?? bia(228, 5479, 3); }
        public static string Ck() { return bhz[229] ?? bia(229, 5482, 3); }
        public static string CL() { return bhz[230] ?? bia(230, 5485, 3); }
        public static string Cl() { return bhz[231] ?? bia(231, 5488, 3); }
        public static string CM() { return bhz[232] ?? bia(232, 5491, 16); }
        public static string Cm() { return bhz[233] ?? bia(233, 5507, 8); }
        public static string CN() { return bhz[234] ?? bia(234, 5515, 18); }
        public static string Cn() { return bhz[235] ?? bia(235, 5533, 2); }
        public static string CO() { return bhz[236] ?? bia(236, 5535, 2); }
        public static string Co() { return bhz[237] ?? bia(237, 5537, 7); }
        public static string CP() { return bhz[238] ?? bia(238, 5544, 1); }
        public static string Cp() { return bhz[239] ?? bia(239, 5545, 36); }
        public static string CQ() { return bhz[240] ?? bia(240, 5581, 15); }
        public static string Cq() { return bhz[241] ?? bia(241, 5596, 3); }
        public static string CR() { return bhz[242] ?? bia(242, 5599, 9); }
        public static string Cr() { return bhz[243] ?? bia(243, 5608, 6); }
        public static string CS() { return bhz[244] ?? bia(244, 5614, 13); }
        public static string Cs() { return bhz[245] ?? bia(245, 5627, 1); }
        public static string CT() { return bhz[246] ?? bia(246, 5628, 1); }
        public static string Ct() { return bhz[247] ?? bia(247, 5629, 4); }
        public static string CU() { return bhz[248] ?? bia(248, 5633, 5); }
        public static string Cu() { return bhz[249] ?? bia(249, 5638, 7); }
        public static string CV() { return bhz[250] ?? bia(250, 5645, 19); }
        public static string Cv() { return bhz[251] ?? bia(251, 5664, 14); }
        public static string CW() { return bhz[252] ?? bia(252, 5678, 14); }
        public static string Cw() { return bhz[253] ?? bia(253, 5692, 1); }
        public static string CX() { return bhz[254] ?? bia(254, 5693, 1); }
        /// <summary>
        /// From here through index 329, every entry is exactly 5 bytes (5694, 5699, ... 6064). Each
        /// offset is 5694 + 5 × (index − 255); for index 300 that gives 5694 + 225 = 5919.
        /// </summary>
        public static string Cx() { return bhz[255] ?? bia(255, 5694, 5); }
        public static string CY() { return bhz[256] ?? bia(256, 5699, 5); }
        public static string Cy() { return bhz[257] ?? bia(257, 5704, 5); }
        public static string CZ() { return bhz[258] ?? bia(258, 5709, 5); }
        public static string Cz() { return bhz[259] ?? bia(259, 5714, 5); }
        public static string cA() { return bhz[260] ?? bia(260, 5719, 5); }
        public static string ca() { return bhz[261] ?? bia(261, 5724, 5); }
        public static string cB() { return bhz[262] ?? bia(262, 5729, 5); }
        public static string cb() { return bhz[263] ?? bia(263, 5734, 5); }
        public static string cC() { return bhz[264] ?? bia(264, 5739, 5); }
        public static string cc() { return bhz[265] ?? bia(265, 5744, 5); }
        public static string cD() { return bhz[266] ?? bia(266, 5749, 5); }
        public static string cd() { return bhz[267] ?? bia(267, 5754, 5); }
        public static string cE() { return bhz[268] ?? bia(268, 5759, 5); }
        public static string ce() { return bhz[269] ?? bia(269, 5764, 5); }
        public static string cF() { return bhz[270] ?? bia(270, 5769, 5); }
        public static string cf() { return bhz[271] ?? bia(271, 5774, 5); }
        public static string cG() { return bhz[272] ?? bia(272, 5779, 5); }
        public static string cg() { return bhz[273] ?? bia(273, 5784, 5); }
        public static string cH() { return bhz[274] ?? bia(274, 5789, 5); }
        public static string ch() { return bhz[275] ?? bia(275, 5794, 5); }
        public static string cI() { return bhz[276] ?? bia(276, 5799, 5); }
        public static string ci() { return bhz[277] ?? bia(277, 5804, 5); }
        public static string cJ() { return bhz[278] ?? bia(278, 5809, 5); }
        public static string cj() { return bhz[279] ?? bia(279, 5814, 5); }
        public static string cK() { return bhz[280] ?? bia(280, 5819, 5); }
        public static string ck() { return bhz[281] ?? bia(281, 5824, 5); }
        public static string cL() { return bhz[282] ?? bia(282, 5829, 5); }
        public static string cl() { return bhz[283] ?? bia(283, 5834, 5); }
        public static string cM() { return bhz[284] ?? bia(284, 5839, 5); }
        public static string cm() { return bhz[285] ?? bia(285, 5844, 5); }
        public static string cN() { return bhz[286] ?? bia(286, 5849, 5); }
        public static string cn() { return bhz[287] ?? bia(287, 5854, 5); }
        public static string cO() { return bhz[288] ?? bia(288, 5859, 5); }
        public static string co() { return bhz[289] ?? bia(289, 5864, 5); }
        public static string cP() { return bhz[290] ?? bia(290, 5869, 5); }
        public static string cp() { return bhz[291] ?? bia(291, 5874, 5); }
        public static string cQ() { return bhz[292] ?? bia(292, 5879, 5); }
        public static string cq() { return bhz[293] ?? bia(293, 5884, 5); }
        public static string cR() { return bhz[294] ?? bia(294, 5889, 5); }
        public static string cr() { return bhz[295] ?? bia(295, 5894, 5); }
        public static string cS() { return bhz[296] ?? bia(296, 5899, 5); }
        public static string cs() { return bhz[297] ?? bia(297, 5904, 5); }
        public static string cT() { return bhz[298] ?? bia(298, 5909, 5); }
        public static string ct() { return bhz[299] ?? bia(299, 5914, 5); }
        public static string cU() { return bhz[300] ?? bia(300, 5919, 5); }
        public static string cu() { return bhz[301] ?? bia(301, 5924, 5); }
        public static string cV() { return bhz[302] ?? bia(302, 5929, 5); }
        public static string cv() { return bhz[303] ?? bia(303, 5934, 5); }
        public static string cW() { return bhz[304] ?? bia(304, 5939, 5); }
        public static string cw() { return bhz[305] ?? bia(305, 5944, 5); }
        public static string cX() { return bhz[306] ?? bia(306, 5949, 5); }
        public static string cx() { return bhz[307] ?? bia(307, 5954, 5); }
        public static string cY() { return bhz[308] ?? bia(308, 5959, 5); }
        public static string cy() { return bhz[309] ?? bia(309, 5964, 5); }
        public static string cZ() { return bhz[310] ?? bia(310, 5969, 5); }
        public static string cz() { return bhz[311] ?? bia(311, 5974, 5); }
        public static string DA() { return bhz[312] ?? bia(312, 5979, 5); }
        public static string Da() { return bhz[313] ?? bia(313, 5984, 5); }
        public static string DB() { return bhz[314] ?? bia(314, 5989, 5); }
        public static string Db() { return bhz[315] ?? bia(315, 5994, 5); }
        public static string DC() { return bhz[316] ?? bia(316, 5999, 5); }
        public static string Dc() { return bhz[317] ?? bia(317, 6004, 5); }
        public static string DD() { return bhz[318] ?? bia(318, 6009, 5); }
        public static string Dd() { return bhz[319] ?? bia(319, 6014, 5); }
        public static string DE() { return bhz[320] ?? bia(320, 6019, 5); }
        public static string De() { return bhz[321] ?? bia(321, 6024, 5); }
        public static string DF() { return bhz[322] ?? bia(322, 6029, 5); }
        public static string Df() { return bhz[323] ?? bia(323, 6034, 5); }
        public static string DG() { return bhz[324] ?? bia(324, 6039, 5); }
        public static string Dg() { return bhz[325] ?? bia(325, 6044, 5); }
        public static string DH() { return bhz[326] ?? bia(326, 6049, 5); }
        public static string Dh() { return bhz[327] ?? bia(327, 6054, 5); }
        public static string DI() { return bhz[328] ?? bia(328, 6059, 5); }
        public static string Di() { return bhz[329] ?? bia(329, 6064, 5); }
        /// <summary>
        /// The fixed 5-byte run ends at 6069. Entries from 6129 to 6160 are 2 bytes each.
        /// </summary>
        public static string DJ() { return bhz[330] ?? bia(330, 6069, 1); }
        public static string Dj() { return bhz[331] ?? bia(331, 6070, 2); }
        public static string DK() { return bhz[332] ?? bia(332, 6072, 1); }
        public static string Dk() { return bhz[333] ?? bia(333, 6073, 6); }
        public static string DL() { return bhz[334] ?? bia(334, 6079, 9); }
        public static string Dl() { return bhz[335] ?? bia(335, 6088, 4); }
        public static string DM() { return bhz[336] ?? bia(336, 6092, 7); }
        public static string Dm() { return bhz[337] ?? bia(337, 6099, 13); }
        public static string DN() { return bhz[338] ?? bia(338, 6112, 17); }
        public static string Dn() { return bhz[339] ?? bia(339, 6129, 2); }
        public static string DO() { return bhz[340] ?? bia(340, 6131, 2); }
        public static string Do() { return bhz[341] ?? bia(341, 6133, 2); }
        public static string DP() { return bhz[342] ?? bia(342, 6135, 2); }
        public static string Dp() { return bhz[343] ?? bia(343, 6137, 2); }
        public static string DQ() { return bhz[344] ?? bia(344, 6139, 2); }
        public static string Dq() { return bhz[345] ?? bia(345, 6141, 2); }
        public static string DR() { return bhz[346] ?? bia(346, 6143, 2); }
        public static string Dr() { return bhz[347] ?? bia(347, 6145, 2); }
        public static string DS() { return bhz[348] ?? bia(348, 6147, 2); }
        public static string Ds() { return bhz[349] ?? bia(349, 6149, 2); }
        public static string DT() { return bhz[350] ?? bia(350, 6151, 2); }
        public static string Dt() { return bhz[351] ?? bia(351, 6153, 2); }
        public static string DU() { return bhz[352] ?? bia(352, 6155, 2); }
        public static string Du() { return bhz[353] ?? bia(353, 6157, 2); }
        public static string DV() { return bhz[354] ?? bia(354, 6159, 2); }
        public static string Dv() { return bhz[355] ?? bia(355, 6161, 1); }
        public static string DW() { return bhz[356] ?? bia(356, 6162, 8); }
        public static string Dw() { return bhz[357] ?? bia(357, 6170, 9); }
        public static string DX() { return bhz[358] ?? bia(358, 6179, 9); }
        public static string Dx() { return bhz[359] ?? bia(359, 6188, 10); }
        public static string DY() { return bhz[360] ?? bia(360, 6198, 10); }
        public static string Dy() { return bhz[361] ?? bia(361, 6208, 6); }
        public static string DZ() { return bhz[362] ?? bia(362, 6214, 6); }
        /// <summary>
        /// This is the last entry: it reads bytes 6220 to 6224, so bhy must be at least 6225 bytes
        /// long. Adding an entry means giving it index 364 and offset 6225, and growing bhz to
        /// match.
        /// </summary>
        public static string Dz() { return bhz[363] ?? bia(363, 6220, 5); }
    }
}
