using System.Runtime.InteropServices;

namespace Strings {
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class StringTable {
        internal static byte[] Data;

        internal static string[] Cache;

        private static string Load(int index, int offset, int length) {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, length);
            Cache[index] = value;
            return value;
        }

        public static string GetString0() {
            return Cache[0] ?? Load(0, 0, 2);
        }

        public static string GetString1() {
            return Cache[1] ?? Load(1, 2, 8);
        }

        public static string GetString2() {
            return Cache[2] ?? Load(2, 10, 29);
        }

        public static string GetString3() {
            return Cache[3] ?? Load(3, 39, 5);
        }

        public static string GetString4() {
            return Cache[4] ?? Load(4, 44, 0);
        }

        public static string GetString5() {
            return Cache[5] ?? Load(5, 44, 3);
        }

        public static string GetString6() {
            return Cache[6] ?? Load(6, 47, 1);
        }

        public static string GetString7() {
            return Cache[7] ?? Load(7, 48, 1);
        }

        public static string GetString8() {
            return Cache[8] ?? Load(8, 49, 1);
        }

        public static string GetString9() {
            return Cache[9] ?? Load(9, 50, 1);
        }

        public static string GetString10() {
            return Cache[10] ?? Load(10, 51, 1);
        }

        public static string GetString11() {
            return Cache[11] ?? Load(11, 52, 6);
        }

        public static string GetString12() {
            return Cache[12] ?? Load(12, 58, 6);
        }

        public static string GetString13() {
            return Cache[13] ?? Load(13, 64, 6);
        }

        public static string GetString14() {
            return Cache[14] ?? Load(14, 70, 6);
        }

        public static string GetString15() {
            return Cache[15] ?? Load(15, 76, 6);
        }

        public static string GetString16() {
            return Cache[16] ?? Load(16, 82, 6);
        }

        public static string GetString17() {
            return Cache[17] ?? Load(17, 88, 6);
        }

        public static string GetString18() {
            return Cache[18] ?? Load(18, 94, 7);
        }

        public static string GetString19() {
            return Cache[19] ?? Load(19, 101, 7);
        }

        public static string GetString20() {
            return Cache[20] ?? Load(20, 108, 7);
        }

        public static string GetString21() {
            return Cache[21] ?? Load(21, 115, 7);
        }

        public static string GetString22() {
            return Cache[22] ?? Load(22, 122, 7);
        }

        public static string GetString23() {
            return Cache[23] ?? Load(23, 129, 7);
        }

        public static string GetString24() {
            return Cache[24] ?? Load(24, 136, 7);
        }

        public static string GetString25() {
            return Cache[25] ?? Load(25, 143, 3);
        }

        public static string GetString26() {
            return Cache[26] ?? Load(26, 146, 2);
        }

        public static string GetString27() {
            return Cache[27] ?? Load(27, 148, 2);
        }

        public static string GetString28() {
            return Cache[28] ?? Load(28, 150, 2);
        }

        public static string GetString29() {
            return Cache[29] ?? Load(29, 152, 2);
        }

        public static string GetString30() {
            return Cache[30] ?? Load(30, 154, 4);
        }

        public static string GetString31() {
            return Cache[31] ?? Load(31, 158, 1);
        }

        public static string GetString32() {
            return Cache[32] ?? Load(32, 159, 1);
        }

        public static string GetString33() {
            return Cache[33] ?? Load(33, 160, 1);
        }

        public static string GetString34() {
            return Cache[34] ?? Load(34, 161, 1);
        }

        public static string GetString35() {
            return Cache[35] ?? Load(35, 162, 1);
        }

        public static string GetString36() {
            return Cache[36] ?? Load(36, 163, 1);
        }

        public static string GetString37() {
            return Cache[37] ?? Load(37, 164, 10);
        }

        public static string GetString38() {
            return Cache[38] ?? Load(38, 174, 19);
        }

        public static string GetString39() {
            return Cache[39] ?? Load(39, 193, 1);
        }

        public static string GetString40() {
            return Cache[40] ?? Load(40, 194, 38);
        }

        public static string GetString41() {
            return Cache[41] ?? Load(41, 232, 82);
        }

        public static string GetString42() {
            return Cache[42] ?? Load(42, 314, 4);
        }

        public static string GetString43() {
            return Cache[43] ?? Load(43, 318, 2);
        }

        public static string GetString44() {
            return Cache[44] ?? Load(44, 320, 14);
        }

        public static string GetString45() {
            return Cache[45] ?? Load(45, 334, 71);
        }

        public static string GetString46() {
            return Cache[46] ?? Load(46, 405, 4);
        }

        public static string GetString47() {
            return Cache[47] ?? Load(47, 409, 17);
        }

        public static string GetString48() {
            return Cache[48] ?? Load(48, 426, 10);
        }

        public static string GetString49() {
            return Cache[49] ?? Load(49, 436, 1);
        }

        public static string GetString50() {
            return Cache[50] ?? Load(50, 437, 67);
        }

        public static string GetString51() {
            return Cache[51] ?? Load(51, 504, 6);
        }

        public static string GetString52() {
            return Cache[52] ?? Load(52, 510, 7);
        }

        public static string GetString53() {
            return Cache[53] ?? Load(53, 517, 21);
        }

        public static string GetString54() {
            return Cache[54] ?? Load(54, 538, 19);
        }

        public static string GetString55() {
            return Cache[55] ?? Load(55, 557, 53);
        }

        public static string GetString56() {
            return Cache[56] ?? Load(56, 610, 53);
        }

        public static string GetString57() {
            return Cache[57] ?? Load(57, 663, 53);
        }

        public static string GetString58() {
            return Cache[58] ?? Load(58, 716, 53);
        }

        public static string GetString59() {
            return Cache[59] ?? Load(59, 769, 60);
        }

        public static string GetString60() {
            return Cache[60] ?? Load(60, 829, 60);
        }

        public static string GetString61() {
            return Cache[61] ?? Load(61, 889, 52);
        }

        public static string GetString62() {
            return Cache[62] ?? Load(62, 941, 100);
        }

        public static string GetString63() {
            return Cache[63] ?? Load(63, 1041, 98);
        }

        public static string GetString64() {
            return Cache[64] ?? Load(64, 1139, 6);
        }

        public static string GetString65() {
            return Cache[65] ?? Load(65, 1145, 5);
        }

        public static string GetString66() {
            return Cache[66] ?? Load(66, 1150, 4);
        }

        public static string GetString67() {
            return Cache[67] ?? Load(67, 1154, 4);
        }

        public static string GetString68() {
            return Cache[68] ?? Load(68, 1158, 1);
        }

        public static string GetString69() {
            return Cache[69] ?? Load(69, 1159, 2);
        }

        public static string GetString70() {
            return Cache[70] ?? Load(70, 1161, 78);
        }

        public static string GetString71() {
            return Cache[71] ?? Load(71, 1239, 1);
        }

        public static string GetString72() {
            return Cache[72] ?? Load(72, 1240, 86);
        }

        public static string GetString73() {
            return Cache[73] ?? Load(73, 1326, 85);
        }

        public static string GetString74() {
            return Cache[74] ?? Load(74, 1411, 82);
        }

        public static string GetString75() {
            return Cache[75] ?? Load(75, 1493, 572);
        }

        public static string GetString76() {
            return Cache[76] ?? Load(76, 2065, 6);
        }

        public static string GetString77() {
            return Cache[77] ?? Load(77, 2071, 20);
        }

        public static string GetString78() {
            return Cache[78] ?? Load(78, 2091, 59);
        }

        public static string GetString79() {
            return Cache[79] ?? Load(79, 2150, 22);
        }

        public static string GetString80() {
            return Cache[80] ?? Load(80, 2172, 18);
        }

        public static string GetString81() {
            return Cache[81] ?? Load(81, 2190, 9);
        }

        public static string GetString82() {
            return Cache[82] ?? Load(82, 2199, 4);
        }

        public static string GetString83() {
            return Cache[83] ?? Load(83, 2203, 33);
        }

        public static string GetString84() {
            return Cache[84] ?? Load(84, 2236, 23);
        }

        public static string GetString85() {
            return Cache[85] ?? Load(85, 2259, 14);
        }

        public static string GetString86() {
            return Cache[86] ?? Load(86, 2273, 4);
        }

        public static string GetString87() {
            return Cache[87] ?? Load(87, 2277, 14);
        }

        public static string GetString88() {
            return Cache[88] ?? Load(88, 2291, 13);
        }

        public static string GetString89() {
            return Cache[89] ?? Load(89, 2304, 35);
        }

        public static string GetString90() {
            return Cache[90] ?? Load(90, 2339, 16);
        }

        public static string GetString91() {
            return Cache[91] ?? Load(91, 2355, 3);
        }

        public static string GetString92() {
            return Cache[92] ?? Load(92, 2358, 1);
        }

        public static string GetString93() {
            return Cache[93] ?? Load(93, 2359, 7);
        }

        public static string GetString94() {
            return Cache[94] ?? Load(94, 2366, 24);
        }

        public static string GetString95() {
            return Cache[95] ?? Load(95, 2390, 22);
        }

        public static string GetString96() {
            return Cache[96] ?? Load(96, 2412, 14);
        }

        public static string GetString97() {
            return Cache[97] ?? Load(97, 2426, 49);
        }

        public static string GetString98() {
            return Cache[98] ?? Load(98, 2475, 6);
        }

        public static string GetString99() {
            return Cache[99] ?? Load(99, 2481, 23);
        }

        public static string GetString100() {
            return Cache[100] ?? Load(100, 2504, 76);
        }

        public static string GetString101() {
            return Cache[101] ?? Load(101, 2580, 24);
        }

        public static string GetString102() {
            return Cache[102] ?? Load(102, 2604, 7);
        }

        public static string GetString103() {
            return Cache[103] ?? Load(103, 2611, 19);
        }

        public static string GetString104() {
            return Cache[104] ?? Load(104, 2630, 49);
        }

        public static string GetString105() {
            return Cache[105] ?? Load(105, 2679, 23);
        }

        public static string GetString106() {
            return Cache[106] ?? Load(106, 2702, 29);
        }

        public static string GetString107() {
            return Cache[107] ?? Load(107, 2731, 11);
        }

        public static string GetString108() {
            return Cache[108] ?? Load(108, 2742, 9);
        }

        public static string GetString109() {
            return Cache[109] ?? Load(109, 2751, 5);
        }

        public static string GetString110() {
            return Cache[110] ?? Load(110, 2756, 12);
        }

        public static string GetString111() {
            return Cache[111] ?? Load(111, 2768, 57);
        }

        public static string GetString112() {
            return Cache[112] ?? Load(112, 2825, 18);
        }

        public static string GetString113() {
            return Cache[113] ?? Load(113, 2843, 4);
        }

        public static string GetString114() {
            return Cache[114] ?? Load(114, 2847, 27);
        }

        public static string GetString115() {
            return Cache[115] ?? Load(115, 2874, 2);
        }

        public static string GetString116() {
            return Cache[116] ?? Load(116, 2876, 1);
        }

        public static string GetString117() {
            return Cache[117] ?? Load(117, 2877, 2);
        }

        public static string GetString118() {
            return Cache[118] ?? Load(118, 2879, 2);
        }

        public static string GetString119() {
            return Cache[119] ?? Load(119, 2881, 3);
        }

        public static string GetString120() {
            return Cache[120] ?? Load(120, 2884, 40);
        }

        public static string GetString121() {
            return Cache[121] ?? Load(121, 2924, 53);
        }

        public static string GetString122() {
            return Cache[122] ?? Load(122, 2977, 49);
        }

        public static string GetString123() {
            return Cache[123] ?? Load(123, 3026, 49);
        }

        public static string GetString124() {
            return Cache[124] ?? Load(124, 3075, 88);
        }

        public static string GetString125() {
            return Cache[125] ?? Load(125, 3163, 77);
        }

        public static string GetString126() {
            return Cache[126] ?? Load(126, 3240, 13);
        }

        public static string GetString127() {
            return Cache[127] ?? Load(127, 3253, 59);
        }

        public static string GetString128() {
            return Cache[128] ?? Load(128, 3312, 9);
        }

        public static string GetString129() {
            return Cache[129] ?? Load(129, 3321, 53);
        }

        public static string GetString130() {
            return Cache[130] ?? Load(130, 3374, 69);
        }

        public static string GetString131() {
            return Cache[131] ?? Load(131, 3443, 11);
        }

        public static string GetString132() {
            return Cache[132] ?? Load(132, 3454, 5);
        }

        public static string GetString133() {
            return Cache[133] ?? Load(133, 3459, 23);
        }

        public static string GetString134() {
            return Cache[134] ?? Load(134, 3482, 8);
        }

        public static string GetString135() {
            return Cache[135] ?? Load(135, 3490, 22);
        }

        public static string GetString136() {
            return Cache[136] ?? Load(136, 3512, 18);
        }

        public static string GetString137() {
            return Cache[137] ?? Load(137, 3530, 2);
        }

        public static string GetString138() {
            return Cache[138] ?? Load(138, 3532, 18);
        }

        public static string GetString139() {
            return Cache[139] ?? Load(139, 3550, 18);
        }

        public static string GetString140() {
            return Cache[140] ?? Load(140, 3568, 46);
        }

        public static string GetString141() {
            return Cache[141] ?? Load(141, 3614, 5);
        }

        public static string GetString142() {
            return Cache[142] ?? Load(142, 3619, 4);
        }

        public static string GetString143() {
            return Cache[143] ?? Load(143, 3623, 51);
        }

        public static string GetString144() {
            return Cache[144] ?? Load(144, 3674, 3);
        }

        public static string GetString145() {
            return Cache[145] ?? Load(145, 3677, 3);
        }

        public static string GetString146() {
            return Cache[146] ?? Load(146, 3680, 3);
        }

        public static string GetString147() {
            return Cache[147] ?? Load(147, 3683, 4);
        }

        public static string GetString148() {
            return Cache[148] ?? Load(148, 3687, 3);
        }

        public static string GetString149() {
            return Cache[149] ?? Load(149, 3690, 42);
        }

        public static string GetString150() {
            return Cache[150] ?? Load(150, 3732, 19);
        }

        public static string GetString151() {
            return Cache[151] ?? Load(151, 3751, 19);
        }

        public static string GetString152() {
            return Cache[152] ?? Load(152, 3770, 19);
        }

        public static string GetString153() {
            return Cache[153] ?? Load(153, 3789, 47);
        }

        public static string GetString154() {
            return Cache[154] ?? Load(154, 3836, 58);
        }

        public static string GetString155() {
            return Cache[155] ?? Load(155, 3894, 4);
        }

        public static string GetString156() {
            return Cache[156] ?? Load(156, 3898, 4);
        }

        public static string GetString157() {
            return Cache[157] ?? Load(157, 3902, 4);
        }

        public static string GetString158() {
            return Cache[158] ?? Load(158, 3906, 40);
        }

        public static string GetString159() {
            return Cache[159] ?? Load(159, 3946, 20);
        }

        public static string GetString160() {
            return Cache[160] ?? Load(160, 3966, 20);
        }

        public static string GetString161() {
            return Cache[161] ?? Load(161, 3986, 20);
        }

        public static string GetString162() {
            return Cache[162] ?? Load(162, 4006, 48);
        }

        public static string GetString163() {
            return Cache[163] ?? Load(163, 4054, 65);
        }

        public static string GetString164() {
            return Cache[164] ?? Load(164, 4119, 5);
        }

        public static string GetString165() {
            return Cache[165] ?? Load(165, 4124, 5);
        }

        public static string GetString166() {
            return Cache[166] ?? Load(166, 4129, 5);
        }

        public static string GetString167() {
            return Cache[167] ?? Load(167, 4134, 5);
        }

        public static string GetString168() {
            return Cache[168] ?? Load(168, 4139, 6);
        }

        public static string GetString169() {
            return Cache[169] ?? Load(169, 4145, 7);
        }

        public static string GetString170() {
            return Cache[170] ?? Load(170, 4152, 25);
        }

        public static string GetString171() {
            return Cache[171] ?? Load(171, 4177, 5);
        }

        public static string GetString172() {
            return Cache[172] ?? Load(172, 4182, 5);
        }

        public static string GetString173() {
            return Cache[173] ?? Load(173, 4187, 5);
        }

        public static string GetString174() {
            return Cache[174] ?? Load(174, 4192, 6);
        }

        public static string GetString175() {
            return Cache[175] ?? Load(175, 4198, 6);
        }

        public static string GetString176() {
            return Cache[176] ?? Load(176, 4204, 6);
        }

        public static string GetString177() {
            return Cache[177] ?? Load(177, 4210, 31);
        }

        public static string GetString178() {
            return Cache[178] ?? Load(178, 4241, 5);
        }

        public static string GetString179() {
            return Cache[179] ?? Load(179, 4246, 4);
        }

        public static string GetString180() {
            return Cache[180] ?? Load(180, 4250, 29);
        }

        public static string GetString181() {
            return Cache[181] ?? Load(181, 4279, 6);
        }

        public static string GetString182() {
            return Cache[182] ?? Load(182, 4285, 60);
        }

        public static string GetString183() {
            return Cache[183] ?? Load(183, 4345, 25);
        }

        public static string GetString184() {
            return Cache[184] ?? Load(184, 4370, 4);
        }

        public static string GetString185() {
            return Cache[185] ?? Load(185, 4374, 4);
        }

        public static string GetString186() {
            return Cache[186] ?? Load(186, 4378, 4);
        }

        public static string GetString187() {
            return Cache[187] ?? Load(187, 4382, 79);
        }

        public static string GetString188() {
            return Cache[188] ?? Load(188, 4461, 28);
        }

        public static string GetString189() {
            return Cache[189] ?? Load(189, 4489, 5);
        }

        public static string GetString190() {
            return Cache[190] ?? Load(190, 4494, 5);
        }

        public static string GetString191() {
            return Cache[191] ?? Load(191, 4499, 78);
        }

        public static string GetString192() {
            return Cache[192] ?? Load(192, 4577, 31);
        }

        public static string GetString193() {
            return Cache[193] ?? Load(193, 4608, 6);
        }

        public static string GetString194() {
            return Cache[194] ?? Load(194, 4614, 6);
        }

        public static string GetString195() {
            return Cache[195] ?? Load(195, 4620, 108);
        }

        public static string GetString196() {
            return Cache[196] ?? Load(196, 4728, 35);
        }

        public static string GetString197() {
            return Cache[197] ?? Load(197, 4763, 20);
        }

        public static string GetString198() {
            return Cache[198] ?? Load(198, 4783, 4);
        }

        public static string GetString199() {
            return Cache[199] ?? Load(199, 4787, 109);
        }

        public static string GetString200() {
            return Cache[200] ?? Load(200, 4896, 12);
        }

        public static string GetString201() {
            return Cache[201] ?? Load(201, 4908, 4);
        }

        public static string GetString202() {
            return Cache[202] ?? Load(202, 4912, 35);
        }

        public static string GetString203() {
            return Cache[203] ?? Load(203, 4947, 4);
        }

        public static string GetString204() {
            return Cache[204] ?? Load(204, 4951, 4);
        }

        public static string GetString205() {
            return Cache[205] ?? Load(205, 4955, 4);
        }

        public static string GetString206() {
            return Cache[206] ?? Load(206, 4959, 4);
        }

        public static string GetString207() {
            return Cache[207] ?? Load(207, 4963, 115);
        }

        public static string GetString208() {
            return Cache[208] ?? Load(208, 5078, 14);
        }

        public static string GetString209() {
            return Cache[209] ?? Load(209, 5092, 35);
        }

        public static string GetString210() {
            return Cache[210] ?? Load(210, 5127, 4);
        }

        public static string GetString211() {
            return Cache[211] ?? Load(211, 5131, 108);
        }

        public static string GetString212() {
            return Cache[212] ?? Load(212, 5239, 14);
        }

        public static string GetString213() {
            return Cache[213] ?? Load(213, 5253, 5);
        }

        public static string GetString214() {
            return Cache[214] ?? Load(214, 5258, 40);
        }

        public static string GetString215() {
            return Cache[215] ?? Load(215, 5298, 5);
        }

        public static string GetString216() {
            return Cache[216] ?? Load(216, 5303, 5);
        }

        public static string GetString217() {
            return Cache[217] ?? Load(217, 5308, 5);
        }

        public static string GetString218() {
            return Cache[218] ?? Load(218, 5313, 5);
        }

        public static string GetString219() {
            return Cache[219] ?? Load(219, 5318, 114);
        }

        public static string GetString220() {
            return Cache[220] ?? Load(220, 5432, 16);
        }

        public static string GetString221() {
            return Cache[221] ?? Load(221, 5448, 40);
        }

        public static string GetString222() {
            return Cache[222] ?? Load(222, 5488, 5);
        }

        public static string GetString223() {
            return Cache[223] ?? Load(223, 5493, 5);
        }

        public static string GetString224() {
            return Cache[224] ?? Load(224, 5498, 6);
        }

        public static string GetString225() {
            return Cache[225] ?? Load(225, 5504, 6);
        }

        public static string GetString226() {
            return Cache[226] ?? Load(226, 5510, 7);
        }

        public static string GetString227() {
            return Cache[227] ?? Load(227, 5517, 7);
        }

        public static string GetString228() {
            return Cache[228] ?? Load(228, 5524, 3);
        }

        public static string GetString229() {
            return Cache[229] ?? Load(229, 5527, 124);
        }

        public static string GetString230() {
            return Cache[230] ?? Load(230, 5651, 115);
        }

        public static string GetString231() {
            return Cache[231] ?? Load(231, 5766, 108);
        }

        public static string GetString232() {
            return Cache[232] ?? Load(232, 5874, 6);
        }

        public static string GetString233() {
            return Cache[233] ?? Load(233, 5880, 10);
        }

        public static string GetString234() {
            return Cache[234] ?? Load(234, 5890, 104);
        }

        public static string GetString235() {
            return Cache[235] ?? Load(235, 5994, 5);
        }

        public static string GetString236() {
            return Cache[236] ?? Load(236, 5999, 11);
        }

        public static string GetString237() {
            return Cache[237] ?? Load(237, 6010, 101);
        }

        public static string GetString238() {
            return Cache[238] ?? Load(238, 6111, 6);
        }

        public static string GetString239() {
            return Cache[239] ?? Load(239, 6117, 9);
        }

        public static string GetString240() {
            return Cache[240] ?? Load(240, 6126, 105);
        }

        public static string GetString241() {
            return Cache[241] ?? Load(241, 6231, 6);
        }

        public static string GetString242() {
            return Cache[242] ?? Load(242, 6237, 10);
        }

        public static string GetString243() {
            return Cache[243] ?? Load(243, 6247, 104);
        }

        public static string GetString244() {
            return Cache[244] ?? Load(244, 6351, 7);
        }

        public static string GetString245() {
            return Cache[245] ?? Load(245, 6358, 6);
        }

        public static string GetString246() {
            return Cache[246] ?? Load(246, 6364, 6);
        }

        public static string GetString247() {
            return Cache[247] ?? Load(247, 6370, 7);
        }

        public static string GetString248() {
            return Cache[248] ?? Load(248, 6377, 72);
        }

        public static string GetString249() {
            return Cache[249] ?? Load(249, 6449, 20);
        }

        public static string GetString250() {
            return Cache[250] ?? Load(250, 6469, 5);
        }

        public static string GetString251() {
            return Cache[251] ?? Load(251, 6474, 5);
        }

        public static string GetString252() {
            return Cache[252] ?? Load(252, 6479, 5);
        }

        public static string GetString253() {
            return Cache[253] ?? Load(253, 6484, 71);
        }

        public static string GetString254() {
            return Cache[254] ?? Load(254, 6555, 23);
        }

        public static string GetString255() {
            return Cache[255] ?? Load(255, 6578, 6);
        }

        public static string GetString256() {
            return Cache[256] ?? Load(256, 6584, 6);
        }

        public static string GetString257() {
            return Cache[257] ?? Load(257, 6590, 23);
        }

        public static string GetString258() {
            return Cache[258] ?? Load(258, 6613, 6);
        }

        public static string GetString259() {
            return Cache[259] ?? Load(259, 6619, 26);
        }

        public static string GetString260() {
            return Cache[260] ?? Load(260, 6645, 5);
        }

        public static string GetString261() {
            return Cache[261] ?? Load(261, 6650, 37);
        }

        public static string GetString262() {
            return Cache[262] ?? Load(262, 6687, 5);
        }

        public static string GetString263() {
            return Cache[263] ?? Load(263, 6692, 46);
        }

        public static string GetString264() {
            return Cache[264] ?? Load(264, 6738, 5);
        }

        public static string GetString265() {
            return Cache[265] ?? Load(265, 6743, 76);
        }

        public static string GetString266() {
            return Cache[266] ?? Load(266, 6819, 5);
        }

        public static string GetString267() {
            return Cache[267] ?? Load(267, 6824, 56);
        }

        public static string GetString268() {
            return Cache[268] ?? Load(268, 6880, 9);
        }

        public static string GetString269() {
            return Cache[269] ?? Load(269, 6889, 10);
        }

        public static string GetString270() {
            return Cache[270] ?? Load(270, 6899, 47);
        }

        public static string GetString271() {
            return Cache[271] ?? Load(271, 6946, 47);
        }

        public static string GetString272() {
            return Cache[272] ?? Load(272, 6993, 21);
        }

        public static string GetString273() {
            return Cache[273] ?? Load(273, 7014, 30);
        }

        public static string GetString274() {
            return Cache[274] ?? Load(274, 7044, 4);
        }

        public static string GetString275() {
            return Cache[275] ?? Load(275, 7048, 3);
        }

        public static string GetString276() {
            return Cache[276] ?? Load(276, 7051, 6);
        }

        public static string GetString277() {
            return Cache[277] ?? Load(277, 7057, 3);
        }

        public static string GetString278() {
            return Cache[278] ?? Load(278, 7060, 6);
        }

        public static string GetString279() {
            return Cache[279] ?? Load(279, 7066, 8);
        }

        public static string GetString280() {
            return Cache[280] ?? Load(280, 7074, 7);
        }

        public static string GetString281() {
            return Cache[281] ?? Load(281, 7081, 6);
        }

        public static string GetString282() {
            return Cache[282] ?? Load(282, 7087, 8);
        }

        public static string GetString283() {
            return Cache[283] ?? Load(283, 7095, 7);
        }

        public static string GetString284() {
            return Cache[284] ?? Load(284, 7102, 86);
        }

        public static string GetString285() {
            return Cache[285] ?? Load(285, 7188, 16);
        }

        public static string GetString286() {
            return Cache[286] ?? Load(286, 7204, 6);
        }

        public static string GetString287() {
            return Cache[287] ?? Load(287, 7210, 84);
        }

        public static string GetString288() {
            return Cache[288] ?? Load(288, 7294, 18);
        }

        public static string GetString289() {
            return Cache[289] ?? Load(289, 7312, 7);
        }

        public static string GetString290() {
            return Cache[290] ?? Load(290, 7319, 77);
        }

        public static string GetString291() {
            return Cache[291] ?? Load(291, 7396, 30);
        }

        public static string GetString292() {
            return Cache[292] ?? Load(292, 7426, 5);
        }

        public static string GetString293() {
            return Cache[293] ?? Load(293, 7431, 5);
        }

        public static string GetString294() {
            return Cache[294] ?? Load(294, 7436, 3);
        }

        public static string GetString295() {
            return Cache[295] ?? Load(295, 7439, 31);
        }

        public static string GetString296() {
            return Cache[296] ?? Load(296, 7470, 5);
        }

        public static string GetString297() {
            return Cache[297] ?? Load(297, 7475, 5);
        }

        public static string GetString298() {
            return Cache[298] ?? Load(298, 7480, 5);
        }

        public static string GetString299() {
            return Cache[299] ?? Load(299, 7485, 5);
        }

        public static string GetString300() {
            return Cache[300] ?? Load(300, 7490, 4);
        }

        public static string GetString301() {
            return Cache[301] ?? Load(301, 7494, 34);
        }

        public static string GetString302() {
            return Cache[302] ?? Load(302, 7528, 6);
        }

        public static string GetString303() {
            return Cache[303] ?? Load(303, 7534, 6);
        }

        public static string GetString304() {
            return Cache[304] ?? Load(304, 7540, 92);
        }

        public static string GetString305() {
            return Cache[305] ?? Load(305, 7632, 16);
        }

        public static string GetString306() {
            return Cache[306] ?? Load(306, 7648, 5);
        }

        public static string GetString307() {
            return Cache[307] ?? Load(307, 7653, 90);
        }

        public static string GetString308() {
            return Cache[308] ?? Load(308, 7743, 18);
        }

        public static string GetString309() {
            return Cache[309] ?? Load(309, 7761, 6);
        }

        public static string GetString310() {
            return Cache[310] ?? Load(310, 7767, 83);
        }

        public static string GetString311() {
            return Cache[311] ?? Load(311, 7850, 30);
        }

        public static string GetString312() {
            return Cache[312] ?? Load(312, 7880, 5);
        }

        public static string GetString313() {
            return Cache[313] ?? Load(313, 7885, 5);
        }

        public static string GetString314() {
            return Cache[314] ?? Load(314, 7890, 82);
        }

        public static string GetString315() {
            return Cache[315] ?? Load(315, 7972, 26);
        }

        public static string GetString316() {
            return Cache[316] ?? Load(316, 7998, 5);
        }

        public static string GetString317() {
            return Cache[317] ?? Load(317, 8003, 89);
        }

        public static string GetString318() {
            return Cache[318] ?? Load(318, 8092, 29);
        }

        public static string GetString319() {
            return Cache[319] ?? Load(319, 8121, 73);
        }

        public static string GetString320() {
            return Cache[320] ?? Load(320, 8194, 21);
        }

        public static string GetString321() {
            return Cache[321] ?? Load(321, 8215, 80);
        }

        public static string GetString322() {
            return Cache[322] ?? Load(322, 8295, 25);
        }

        public static string GetString323() {
            return Cache[323] ?? Load(323, 8320, 3);
        }

        public static string GetString324() {
            return Cache[324] ?? Load(324, 8323, 14);
        }

        public static string GetString325() {
            return Cache[325] ?? Load(325, 8337, 3);
        }

        public static string GetString326() {
            return Cache[326] ?? Load(326, 8340, 6);
        }

        public static string GetString327() {
            return Cache[327] ?? Load(327, 8346, 4);
        }

        public static string GetString328() {
            return Cache[328] ?? Load(328, 8350, 16);
        }

        public static string GetString329() {
            return Cache[329] ?? Load(329, 8366, 7);
        }

        public static string GetString330() {
            return Cache[330] ?? Load(330, 8373, 79);
        }

        public static string GetString331() {
            return Cache[331] ?? Load(331, 8452, 21);
        }

        public static string GetString332() {
            return Cache[332] ?? Load(332, 8473, 5);
        }

        public static string GetString333() {
            return Cache[333] ?? Load(333, 8478, 5);
        }

        public static string GetString334() {
            return Cache[334] ?? Load(334, 8483, 86);
        }

        public static string GetString335() {
            return Cache[335] ?? Load(335, 8569, 25);
        }

        public static string GetString336() {
            return Cache[336] ?? Load(336, 8594, 6);
        }

        public static string GetString337() {
            return Cache[337] ?? Load(337, 8600, 6);
        }

        public static string GetString338() {
            return Cache[338] ?? Load(338, 8606, 6);
        }

        public static string GetString339() {
            return Cache[339] ?? Load(339, 8612, 5);
        }

        public static string GetString340() {
            return Cache[340] ?? Load(340, 8617, 5);
        }

        public static string GetString341() {
            return Cache[341] ?? Load(341, 8622, 5);
        }

        public static string GetString342() {
            return Cache[342] ?? Load(342, 8627, 5);
        }

        public static string GetString343() {
            return Cache[343] ?? Load(343, 8632, 86);
        }

        public static string GetString344() {
            return Cache[344] ?? Load(344, 8718, 13);
        }

        public static string GetString345() {
            return Cache[345] ?? Load(345, 8731, 5);
        }

        public static string GetString346() {
            return Cache[346] ?? Load(346, 8736, 4);
        }

        public static string GetString347() {
            return Cache[347] ?? Load(347, 8740, 5);
        }

        public static string GetString348() {
            return Cache[348] ?? Load(348, 8745, 5);
        }

        public static string GetString349() {
            return Cache[349] ?? Load(349, 8750, 2);
        }

        public static string GetString350() {
            return Cache[350] ?? Load(350, 8752, 5);
        }

        public static string GetString351() {
            return Cache[351] ?? Load(351, 8757, 2);
        }

        public static string GetString352() {
            return Cache[352] ?? Load(352, 8759, 38);
        }

        public static string GetString353() {
            return Cache[353] ?? Load(353, 8797, 4);
        }

        public static string GetString354() {
            return Cache[354] ?? Load(354, 8801, 4);
        }

        public static string GetString355() {
            return Cache[355] ?? Load(355, 8805, 4);
        }

        public static string GetString356() {
            return Cache[356] ?? Load(356, 8809, 4);
        }

        public static string GetString357() {
            return Cache[357] ?? Load(357, 8813, 4);
        }

        public static string GetString358() {
            return Cache[358] ?? Load(358, 8817, 2);
        }

        public static string GetString359() {
            return Cache[359] ?? Load(359, 8819, 10);
        }

        public static string GetString360() {
            return Cache[360] ?? Load(360, 8829, 2);
        }

        public static string GetString361() {
            return Cache[361] ?? Load(361, 8831, 22);
        }

        public static string GetString362() {
            return Cache[362] ?? Load(362, 8853, 4);
        }

        public static string GetString363() {
            return Cache[363] ?? Load(363, 8857, 2);
        }

        public static string GetString364() {
            return Cache[364] ?? Load(364, 8859, 55);
        }

        public static string GetString365() {
            return Cache[365] ?? Load(365, 8914, 4);
        }

        public static string GetString366() {
            return Cache[366] ?? Load(366, 8918, 4);
        }

        public static string GetString367() {
            return Cache[367] ?? Load(367, 8922, 4);
        }

        public static string GetString368() {
            return Cache[368] ?? Load(368, 8926, 4);
        }

        public static string GetString369() {
            return Cache[369] ?? Load(369, 8930, 4);
        }

        public static string GetString370() {
            return Cache[370] ?? Load(370, 8934, 48);
        }

        public static string GetString371() {
            return Cache[371] ?? Load(371, 8982, 2);
        }

        public static string GetString372() {
            return Cache[372] ?? Load(372, 8984, 10);
        }

        public static string GetString373() {
            return Cache[373] ?? Load(373, 8994, 2);
        }

        public static string GetString374() {
            return Cache[374] ?? Load(374, 8996, 33);
        }

        public static string GetString375() {
            return Cache[375] ?? Load(375, 9029, 1);
        }

        public static string GetString376() {
            return Cache[376] ?? Load(376, 9030, 1);
        }

        public static string GetString377() {
            return Cache[377] ?? Load(377, 9031, 1);
        }

        public static string GetString378() {
            return Cache[378] ?? Load(378, 9032, 1);
        }

        public static string GetString379() {
            return Cache[379] ?? Load(379, 9033, 1);
        }

        public static string GetString380() {
            return Cache[380] ?? Load(380, 9034, 1);
        }

        public static string GetString381() {
            return Cache[381] ?? Load(381, 9035, 1);
        }

        public static string GetString382() {
            return Cache[382] ?? Load(382, 9036, 1);
        }

        public static string GetString383() {
            return Cache[383] ?? Load(383, 9037, 1);
        }

        public static string GetString384() {
            return Cache[384] ?? Load(384, 9038, 1);
        }

        public static string GetString385() {
            return Cache[385] ?? Load(385, 9039, 1);
        }

        public static string GetString386() {
            return Cache[386] ?? Load(386, 9040, 1);
        }

        public static string GetString387() {
            return Cache[387] ?? Load(387, 9041, 1);
        }

        public static string GetString388() {
            return Cache[388] ?? Load(388, 9042, 1);
        }

        public static string GetString389() {
            return Cache[389] ?? Load(389, 9043, 1);
        }

        public static string GetString390() {
            return Cache[390] ?? Load(390, 9044, 1);
        }

        public static string GetString391() {
            return Cache[391] ?? Load(391, 9045, 1);
        }

        public static string GetString392() {
            return Cache[392] ?? Load(392, 9046, 1);
        }

        public static string GetString393() {
            return Cache[393] ?? Load(393, 9047, 1);
        }

        public static string GetString394() {
            return Cache[394] ?? Load(394, 9048, 1);
        }

        public static string GetString395() {
            return Cache[395] ?? Load(395, 9049, 1);
        }

        public static string GetString396() {
            return Cache[396] ?? Load(396, 9050, 1);
        }

        public static string GetString397() {
            return Cache[397] ?? Load(397, 9051, 1);
        }

        public static string GetString398() {
            return Cache[398] ?? Load(398, 9052, 1);
        }

        public static string GetString399() {
            return Cache[399] ?? Load(399, 9053, 1);
        }

        public static string GetString400() {
            return Cache[400] ?? Load(400, 9054, 1);
        }

        public static string GetString401() {
            return Cache[401] ?? Load(401, 9055, 1);
        }

        public static string GetString402() {
            return Cache[402] ?? Load(402, 9056, 1);
        }

        public static string GetString403() {
            return Cache[403] ?? Load(403, 9057, 1);
        }

        public static string GetString404() {
            return Cache[404] ?? Load(404, 9058, 1);
        }

        public static string GetString405() {
            return Cache[405] ?? Load(405, 9059, 1);
        }

        public static string GetString406() {
            return Cache[406] ?? Load(406, 9060, 1);
        }

        public static string GetString407() {
            return Cache[407] ?? Load(407, 9061, 1);
        }

        public static string GetString408() {
            return Cache[408] ?? Load(408, 9062, 1);
        }

        public static string GetString409() {
            return Cache[409] ?? Load(409, 9063, 1);
        }

        public static string GetString410() {
            return Cache[410] ?? Load(410, 9064, 1);
        }

        public static string GetString411() {
            return Cache[411] ?? Load(411, 9065, 1);
        }

        public static string GetString412() {
            return Cache[412] ?? Load(412, 9066, 1);
        }

        public static string GetString413() {
            return Cache[413] ?? Load(413, 9067, 1);
        }

        public static string GetString414() {
            return Cache[414] ?? Load(414, 9068, 1);
        }

        public static string GetString415() {
            return Cache[415] ?? Load(415, 9069, 1);
        }

        public static string GetString416() {
            return Cache[416] ?? Load(416, 9070, 1);
        }

        public static string GetString417() {
            return Cache[417] ?? Load(417, 9071, 1);
        }

        public static string GetString418() {
            return Cache[418] ?? Load(418, 9072, 1);
        }

        public static string GetString419() {
            return Cache[419] ?? Load(419, 9073, 1);
        }

        public static string GetString420() {
            return Cache[420] ?? Load(420, 9074, 1);
        }

        public static string GetString421() {
            return Cache[421] ?? Load(421, 9075, 1);
        }

        public static string GetString422() {
            return Cache[422] ?? Load(422, 9076, 1);
        }

        public static string GetString423() {
            return Cache[423] ?? Load(423, 9077, 1);
        }

        public static string GetString424() {
            return Cache[424] ?? Load(424, 9078, 1);
        }

        public static string GetString425() {
            return Cache[425] ?? Load(425, 9079, 1);
        }

        public static string GetString426() {
            return Cache[426] ?? Load(426, 9080, 1);
        }

        public static string GetString427() {
            return Cache[427] ?? Load(427, 9081, 1);
        }

        public static string GetString428() {
            return Cache[428] ?? Load(428, 9082, 1);
        }

        public static string GetString429() {
            return Cache[429] ?? Load(429, 9083, 1);
        }

        public static string GetString430() {
            return Cache[430] ?? Load(430, 9084, 1);
        }

        public static string GetString431() {
            return Cache[431] ?? Load(431, 9085, 1);
        }

        public static string GetString432() {
            return Cache[432] ?? Load(432, 9086, 1);
        }

        public static string GetString433() {
            return Cache[433] ?? Load(433, 9087, 1);
        }

        public static string GetString434() {
            return Cache[434] ?? Load(434, 9088, 1);
        }

        public static string GetString435() {
            return Cache[435] ?? Load(435, 9089, 1);
        }

        public static string GetString436() {
            return Cache[436] ?? Load(436, 9090, 1);
        }

        public static string GetString437() {
            return Cache[437] ?? Load(437, 9091, 1);
        }

        public static string GetString438() {
            return Cache[438] ?? Load(438, 9092, 1);
        }

        public static string GetString439() {
            return Cache[439] ?? Load(439, 9093, 1);
        }

        public static string GetString440() {
            return Cache[440] ?? Load(440, 9094, 1);
        }

        public static string GetString441() {
            return Cache[441] ?? Load(441, 9095, 1);
        }

        public static string GetString442() {
            return Cache[442] ?? Load(442, 9096, 1);
        }

        public static string GetString443() {
            return Cache[443] ?? Load(443, 9097, 1);
        }

        public static string GetString444() {
            return Cache[444] ?? Load(444, 9098, 1);
        }

        public static string GetString445() {
            return Cache[445] ?? Load(445, 9099, 1);
        }

        public static string GetString446() {
            return Cache[446] ?? Load(446, 9100, 1);
        }

        public static string GetString447() {
            return Cache[447] ?? Load(447, 9101, 1);
        }

        public static string GetString448() {
            return Cache[448] ?? Load(448, 9102, 1);
        }

        public static string GetString449() {
            return Cache[449] ?? Load(449, 9103, 1);
        }

        public static string GetString450() {
            return Cache[450] ?? Load(450, 9104, 1);
        }

        public static string GetString451() {
            return Cache[451] ?? Load(451, 9105, 1);
        }

        public static string GetString452() {
            return Cache[452] ?? Load(452, 9106, 1);
        }

        public static string GetString453() {
            return Cache[453] ?? Load(453, 9107, 1);
        }

        public static string GetString454() {
            return Cache[454] ?? Load(454, 9108, 1);
        }

        public static string GetString455() {
            return Cache[455] ?? Load(455, 9109, 1);
        }

        public static string GetString456() {
            return Cache[456] ?? Load(456, 9110, 1);
        }

        public static string GetString457() {
            return Cache[457] ?? Load(457, 9111, 1);
        }

        public static string GetString458() {
            return Cache[458] ?? Load(458, 9112, 1);
        }

        public static string GetString459() {
            return Cache[459] ?? Load(459, 9113, 1);
        }

        public static string GetString460() {
            return Cache[460] ?? Load(460, 9114, 1);
        }

        public static string GetString461() {
            return Cache[461] ?? Load(461, 9115, 1);
        }

        public static string GetString462() {
            return Cache[462] ?? Load(462, 9116, 1);
        }

        public static string GetString463() {
            return Cache[463] ?? Load(463, 9117, 1);
        }

        public static string GetString464() {
            return Cache[464] ?? Load(464, 9118, 1);
        }

        public static string GetString465() {
            return Cache[465] ?? Load(465, 9119, 1);
        }

        public static string GetString466() {
            return Cache[466] ?? Load(466, 9120, 1);
        }

        public static string GetString467() {
            return Cache[467] ?? Load(467, 9121, 1);
        }

        public static string GetString468() {
            return Cache[468] ?? Load(468, 9122, 1);
        }

        public static string GetString469() {
            return Cache[469] ?? Load(469, 9123, 1);
        }

        public static string GetString470() {
            return Cache[470] ?? Load(470, 9124, 1);
        }

        public static string GetString471() {
            return Cache[471] ?? Load(471, 9125, 1);
        }

        public static string GetString472() {
            return Cache[472] ?? Load(472, 9126, 1);
        }

        public static string GetString473() {
            return Cache[473] ?? Load(473, 9127, 1);
        }

        public static string GetString474() {
            return Cache[474] ?? Load(474, 9128, 1);
        }

        public static string GetString475() {
            return Cache[475] ?? Load(475, 9129, 1);
        }

        public static string GetString476() {
            return Cache[476] ?? Load(476, 9130, 1);
        }

        public static string GetString477() {
            return Cache[477] ?? Load(477, 9131, 1);
        }

        public static string GetString478() {
            return Cache[478] ?? Load(478, 9132, 1);
        }

        public static string GetString479() {
            return Cache[479] ?? Load(479, 9133, 1);
        }

        public static string GetString480() {
            return Cache[480] ?? Load(480, 9134, 1);
        }

        public static string GetString481() {
            return Cache[481] ?? Load(481, 9135, 1);
        }

        public static string GetString482() {
            return Cache[482] ?? Load(482, 9136, 1);
        }

        public static string GetString483() {
            return Cache[483] ?? Load(483, 9137, 1);
        }

        public static string GetString484() {
            return Cache[484] ?? Load(484, 9138, 1);
        }

        public static string GetString485() {
            return Cache[485] ?? Load(485, 9139, 1);
        }

        public static string GetString486() {
            return Cache[486] ?? Load(486, 9140, 1);
        }

        public static string GetString487() {
            return Cache[487] ?? Load(487, 9141, 1);
        }

        public static string GetString488() {
            return Cache[488] ?? Load(488, 9142, 1);
        }

        public static string GetString489() {
            return Cache[489] ?? Load(489, 9143, 1);
        }

        public static string GetString490() {
            return Cache[490] ?? Load(490, 9144, 1);
        }

        public static string GetString491() {
            return Cache[491] ?? Load(491, 9145, 1);
        }

        public static string GetString492() {
            return Cache[492] ?? Load(492, 9146, 1);
        }

        public static string GetString493() {
            return Cache[493] ?? Load(493, 9147, 1);
        }

        public static string GetString494() {
            return Cache[494] ?? Load(494, 9148, 1);
        }

        public static string GetString495() {
            return Cache[495] ?? Load(495, 9149, 1);
        }

        public static string GetString496() {
            return Cache[496] ?? Load(496, 9150, 1);
        }

        public static string GetString497() {
            return Cache[497] ?? Load(497, 9151, 1);
        }

        public static string GetString498() {
            return Cache[498] ?? Load(498, 9152, 1);
        }

        public static string GetString499() {
            return Cache[499] ?? Load(499, 9153, 1);
        }

        public static string GetString500() {
            return Cache[500] ?? Load(500, 9154, 1);
        }

        public static string GetString501() {
            return Cache[501] ?? Load(501, 9155, 1);
        }

        public static string GetString502() {
            return Cache[502] ?? Load(502, 9156, 1);
        }

        public static string GetString503() {
            return Cache[503] ?? Load(503, 9157, 1);
        }

        public static string GetString504() {
            return Cache[504] ?? Load(504, 9158, 1);
        }

        public static string GetString505() {
            return Cache[505] ?? Load(505, 9159, 1);
        }

        public static string GetString506() {
            return Cache[506] ?? Load(506, 9160, 1);
        }

        public static string GetString507() {
            return Cache[507] ?? Load(507, 9161, 1);
        }

        public static string GetString508() {
            return Cache[508] ?? Load(508, 9162, 1);
        }

        public static string GetString509() {
            return Cache[509] ?? Load(509, 9163, 1);
        }

        public static string GetString510() {
            return Cache[510] ?? Load(510, 9164, 1);
        }

        public static string GetString511() {
            return Cache[511] ?? Load(511, 9165, 1);
        }

        public static string GetString512() {
            return Cache[512] ?? Load(512, 9166, 1);
        }

        public static string GetString513() {
            return Cache[513] ?? Load(513, 9167, 1);
        }

        public static string GetString514() {
            return Cache[514] ?? Load(514, 9168, 1);
        }

        public static string GetString515() {
            return Cache[515] ?? Load(515, 9169, 1);
        }

        public static string GetString516() {
            return Cache[516] ?? Load(516, 9170, 1);
        }

        public static string GetString517() {
            return Cache[517] ?? Load(517, 9171, 1);
        }

        public static string GetString518() {
            return Cache[518] ?? Load(518, 9172, 1);
        }

        public static string GetString519() {
            return Cache[519] ?? Load(519, 9173, 1);
        }

        public static string GetString520() {
            return Cache[520] ?? Load(520, 9174, 1);
        }

        public static string GetString521() {
            return Cache[521] ?? Load(521, 9175, 1);
        }

        public static string GetString522() {
            return Cache[522] ?? Load(522, 9176, 1);
        }

        public static string GetString523() {
            return Cache[523] ?? Load(523, 9177, 1);
        }

        public static string GetString524() {
            return Cache[524] ?? Load(524, 9178, 1);
        }

        public static string GetString525() {
            return Cache[525] ?? Load(525, 9179, 1);
        }

        public static string GetString526() {
            return Cache[526] ?? Load(526, 9180, 1);
        }

        public static string GetString527() {
            return Cache[527] ?? Load(527, 9181, 1);
        }

        public static string GetString528() {
            return Cache[528] ?? Load(528, 9182, 1);
        }

        public static string GetString529() {
            return Cache[529] ?? Load(529, 9183, 1);
        }

        public static string GetString530() {
            return Cache[530] ?? Load(530, 9184, 1);
        }

        public static string GetString531() {
            return Cache[531] ?? Load(531, 9185, 1);
        }

        public static string GetString532() {
            return Cache[532] ?? Load(532, 9186, 1);
        }

        public static string GetString533() {
            return Cache[533] ?? Load(533, 9187, 1);
        }

        public static string GetString534() {
            return Cache[534] ?? Load(534, 9188, 1);
        }

        public static string GetString535() {
            return Cache[535] ?? Load(535, 9189, 1);
        }

        public static string GetString536() {
            return Cache[536] ?? Load(536, 9190, 1);
        }

        public static string GetString537() {
            return Cache[537] ?? Load(537, 9191, 1);
        }

        public static string GetString538() {
            return Cache[538] ?? Load(538, 9192, 1);
        }

        public static string GetString539() {
            return Cache[539] ?? Load(539, 9193, 1);
        }

        public static string GetString540() {
            return Cache[540] ?? Load(540, 9194, 1);
        }

        public static string GetString541() {
            return Cache[541] ?? Load(541, 9195, 1);
        }

        public static string GetString542() {
            return Cache[542] ?? Load(542, 9196, 1);
        }

        public static string GetString543() {
            return Cache[543] ?? Load(543, 9197, 1);
        }

        public static string GetString544() {
            return Cache[544] ?? Load(544, 9198, 1);
        }

        public static string GetString545() {
            return Cache[545] ?? Load(545, 9199, 1);
        }

        public static string GetString546() {
            return Cache[546] ?? Load(546, 9200, 1);
        }

        public static string GetString547() {
            return Cache[547] ?? Load(547, 9201, 1);
        }

        public static string GetString548() {
            return Cache[548] ?? Load(548, 9202, 1);
        }

        public static string GetString549() {
            return Cache[549] ?? Load(549, 9203, 1);
        }

        public static string GetString550() {
            return Cache[550] ?? Load(550, 9204, 1);
        }

        public static string GetString551() {
            return Cache[551] ?? Load(551, 9205, 1);
        }

        public static string GetString552() {
            return Cache[552] ?? Load(552, 9206, 1);
        }

        public static string GetString553() {
            return Cache[553] ?? Load(553, 9207, 1);
        }

        public static string GetString554() {
            return Cache[554] ?? Load(554, 9208, 1);
        }

        public static string GetString555() {
            return Cache[555] ?? Load(555, 9209, 1);
        }

        public static string GetString556() {
            return Cache[556] ?? Load(556, 9210, 1);
        }

        public static string GetString557() {
            return Cache[557] ?? Load(557, 9211, 1);
        }

        public static string GetString558() {
            return Cache[558] ?? Load(558, 9212, 1);
        }

        public static string GetString559() {
            return Cache[559] ?? Load(559, 9213, 1);
        }

        public static string GetString560() {
            return Cache[560] ?? Load(560, 9214, 1);
        }

        public static string GetString561() {
            return Cache[561] ?? Load(561, 9215, 1);
        }

        public static string GetString562() {
            return Cache[562] ?? Load(562, 9216, 1);
        }

        public static string GetString563() {
            return Cache[563] ?? Load(563, 9217, 1);
        }

        public static string GetString564() {
            return Cache[564] ?? Load(564, 9218, 1);
        }

        public static string GetString565() {
            return Cache[565] ?? Load(565, 9219, 1);
        }

        public static string GetString566() {
            return Cache[566] ?? Load(566, 9220, 1);
        }

        public static string GetString567() {
            return Cache[567] ?? Load(567, 9221, 1);
        }

        public static string GetString568() {
            return Cache[568] ?? Load(568, 9222, 1);
        }

        public static string GetString569() {
            return Cache[569] ?? Load(569, 9223, 1);
        }

        public static string GetString570() {
            return Cache[570] ?? Load(570, 9224, 1);
        }

        public static string GetString571() {
            return Cache[571] ?? Load(571, 9225, 1);
        }

        public static string GetString574() {
            return Cache[572] ?? Load(572, 9226, 1);
        }

        public static string GetString575() {
            return Cache[573] ?? Load(573, 9227, 1);
        }

        public static string GetString576() {
            return Cache[574] ?? Load(574, 9228, 1);
        }

        public static string GetString577() {
            return Cache[575] ?? Load(575, 9229, 1);
        }

        public static string GetString578() {
            return Cache[576] ?? Load(576, 9230, 1);
        }

        public static string GetString579() {
            return Cache[577] ?? Load(577, 9231, 1);
        }

        public static string GetString580() {
            return Cache[578] ?? Load(578, 9232, 1);
        }

        public static string GetString581() {
            return Cache[579] ?? Load(579, 9233, 1);
        }

        public static string GetString582() {
            return Cache[580] ?? Load(580, 9234, 1);
        }

        public static string GetString583() {
            return Cache[581] ?? Load(581, 9235, 1);
        }

        public static string GetString584() {
            return Cache[582] ?? Load(582, 9236, 1);
        }

        public static string GetString585() {
            return Cache[583] ?? Load(583, 9237, 1);
        }

        public static string GetString586() {
            return Cache[584] ?? Load(584, 9238, 1);
        }

        public static string GetString587() {
            return Cache[585] ?? Load(585, 9239, 1);
        }

        public static string GetString588() {
            return Cache[586] ?? Load(586, 9240, 1);
        }

        public static string GetString589() {
            return Cache[587] ?? Load(587, 9241, 1);
        }

        public static string GetString590() {
            return Cache[588] ?? Load(588, 9242, 1);
        }

        public static string GetString591() {
            return Cache[589] ?? Load(589, 9243, 1);
        }

        public static string GetString592() {
            return Cache[590] ?? Load(590, 9244, 1);
        }

        public static string GetString593() {
            return Cache[591] ?? Load(591, 9245, 1);
        }

        public static string GetString594() {
            return Cache[592] ?? Load(592, 9246, 1);
        }

        public static string GetString595() {
            return Cache[593] ?? Load(593, 9247, 1);
        }

        public static string GetString596() {
            return Cache[594] ?? Load(594, 9248, 1);
        }

        public static string GetString597() {
            return Cache[595] ?? Load(595, 9249, 1);
        }

        public static string GetString598() {
            return Cache[596] ?? Load(596, 9250, 1);
        }

        public static string GetString599() {
            return Cache[597] ?? Load(597, 9251, 1);
        }

        public static string GetString600() {
            return Cache[598] ?? Load(598, 9252, 1);
        }

        public static string GetString601() {
            return Cache[599] ?? Load(599, 9253, 1);
        }

        public static string GetString602() {
            return Cache[600] ?? Load(600, 9254, 1);
        }

        public static string GetString603() {
            return Cache[601] ?? Load(601, 9255, 1);
        }

        public static string GetString604() {
            return Cache[602] ?? Load(602, 9256, 1);
        }

        public static string GetString605() {
            return Cache[603] ?? Load(603, 9257, 1);
        }

        public static string GetString606() {
            return Cache[604] ?? Load(604, 9258, 1);
        }

        public static string GetString607() {
            return Cache[605] ?? Load(605, 9259, 1);
        }

        public static string GetString608() {
            return Cache[606] ?? Load(606, 9260, 1);
        }

        public static string GetString609() {
            return Cache[607] ?? Load(607, 9261, 1);
        }

        public static string GetString610() {
            return Cache[608] ?? Load(608, 9262, 1);
        }

        public static string GetString611() {
            return Cache[609] ?? Load(609, 9263, 1);
        }

        public static string GetString612() {
            return Cache[610] ?? Load(610, 9264, 1);
        }

        public static string GetString613() {
            return Cache[611] ?? Load(611, 9265, 1);
        }

        public static string GetString614() {
            return Cache[612] ?? Load(612, 9266, 1);
        }

        public static string GetString615() {
            return Cache[613] ?? Load(613, 9267, 1);
        }

        public static string GetString616() {
            return Cache[614] ?? Load(614, 9268, 1);
        }

        public static string GetString617() {
            return Cache[615] ?? Load(615, 9269, 1);
        }

        public static string GetString618() {
            return Cache[616] ?? Load(616, 9270, 1);
        }

        public static string GetString619() {
            return Cache[617] ?? Load(617, 9271, 1);
        }

        public static string GetString620() {
            return Cache[618] ?? Load(618, 9272, 1);
        }

        public static string GetString621() {
            return Cache[619] ?? Load(619, 9273, 1);
        }

        public static string GetString622() {
            return Cache[620] ?? Load(620, 9274, 1);
        }

        public static string GetString623() {
            return Cache[621] ?? Load(621, 9275, 1);
        }

        public static string GetString624() {
            return Cache[622] ?? Load(622, 9276, 1);
        }

        public static string GetString625() {
            return Cache[623] ?? Load(623, 9277, 1);
        }

        public static string GetString626() {
            return Cache[624] ?? Load(624, 9278, 1);
        }

        public static string GetString627() {
            return Cache[625] ?? Load(625, 9279, 1);
        }

        public static string GetString628() {
            return Cache[626] ?? Load(626, 9280, 1);
        }

        public static string GetString629() {
            return Cache[627] ?? Load(627, 9281, 1);
        }

        public static string GetString630() {
            return Cache[628] ?? Load(628, 9282, 1);
        }

        public static string GetString631() {
            return Cache[629] ?? Load(629, 9283, 1);
        }

        public static string GetString632() {
            return Cache[630] ?? Load(630, 9284, 1);
        }

        public static string GetString633() {
            return Cache[631] ?? Load(631, 9285, 1);
        }

        public static string GetString634() {
            return Cache[632] ?? Load(632, 9286, 1);
        }

        public static string GetString635() {
            return Cache[633] ?? Load(633, 9287, 1);
        }

        public static string GetString636() {
            return Cache[634] ?? Load(634, 9288, 1);
        }

        public static string GetString637() {
            return Cache[635] ?? Load(635, 9289, 1);
        }

        public static string GetString638() {
            return Cache[636] ?? Load(636, 9290, 1);
        }

        public static string GetString639() {
            return Cache[637] ?? Load(637, 9291, 1);
        }

        public static string GetString640() {
            return Cache[638] ?? Load(638, 9292, 1);
        }

        public static string GetString641() {
            return Cache[639] ?? Load(639, 9293, 1);
        }

        public static string GetString642() {
            return Cache[640] ?? Load(640, 9294, 1);
        }

        public static string GetString643() {
            return Cache[641] ?? Load(641, 9295, 1);
        }

        public static string GetString644() {
            return Cache[642] ?? Load(642, 9296, 1);
        }

        public static string GetString645() {
            return Cache[643] ?? Load(643, 9297, 1);
        }

        public static string GetString646() {
            return Cache[644] ?? Load(644, 9298, 1);
        }

        public static string GetString647() {
            return Cache[645] ?? Load(645, 9299, 1);
        }

        public static string GetString648() {
            return Cache[646] ?? Load(646, 9300, 1);
        }

        public static string GetString649() {
            return Cache[647] ?? Load(647, 9301, 1);
        }

        public static string GetString650() {
            return Cache[648] ?? Load(648, 9302, 1);
        }

        public static string GetString651() {
            return Cache[649] ?? Load(649, 9303, 1);
        }

        public static string GetString652() {
            return Cache[650] ?? Load(650, 9304, 1);
        }

        public static string GetString653() {
            return Cache[651] ?? Load(651, 9305, 1);
        }

        public static string GetString654() {
            return Cache[652] ?? Load(652, 9306, 1);
        }

        public static string GetString655() {
            return Cache[653] ?? Load(653, 9307, 1);
        }

        public static string GetString656() {
            return Cache[654] ?? Load(654, 9308, 1);
        }

        public static string GetString657() {
            return Cache[655] ?? Load(655, 9309, 1);
        }

        public static string GetString658() {
            return Cache[656] ?? Load(656, 9310, 1);
        }

        public static string GetString659() {
            return Cache[657] ?? Load(657, 9311, 1);
        }

        public static string GetString660() {
            return Cache[658] ?? Load(658, 9312, 1);
        }

        public static string GetString661() {
            return Cache[659] ?? Load(659, 9313, 1);
        }

        public static string GetString662() {
            return Cache[660] ?? Load(660, 9314, 1);
        }

        public static string GetString663() {
            return Cache[661] ?? Load(661, 9315, 1);
        }

        public static string GetString664() {
            return Cache[662] ?? Load(662, 9316, 1);
        }

        public static string GetString665() {
            return Cache[663] ?? Load(663, 9317, 1);
        }

        public static string GetString666() {
            return Cache[664] ?? Load(664, 9318, 1);
        }

        public static string GetString667() {
            return Cache[665] ?? Load(665, 9319, 1);
        }

        public static string GetString668() {
            return Cache[666] ?? Load(666, 9320, 1);
        }

        public static string GetString669() {
            return Cache[667] ?? Load(667, 9321, 1);
        }

        public static string GetString670() {
            return Cache[668] ?? Load(668, 9322, 1);
        }

        public static string GetString671() {
            return Cache[669] ?? Load(669, 9323, 1);
        }

        public static string GetString672() {
            return Cache[670] ?? Load(670, 9324, 1);
        }

        public static string GetString673() {
            return Cache[671] ?? Load(671, 9325, 1);
        }

        public static string GetString674() {
            return Cache[672] ?? Load(672, 9326, 1);
        }

        public static string GetString675() {
            return Cache[673] ?? Load(673, 9327, 1);
        }

        public static string GetString676() {
            return Cache[674] ?? Load(674, 9328, 1);
        }

        public static string GetString677() {
            return Cache[675] ?? Load(675, 9329, 1);
        }

        public static string GetString678() {
            return Cache[676] ?? Load(676, 9330, 1);
        }

        public static string GetString679() {
            return Cache[677] ?? Load(677, 9331, 1);
        }

        public static string GetString680() {
            return Cache[678] ?? Load(678, 9332, 1);
        }

        public static string GetString681() {
            return Cache[679] ?? Load(679, 9333, 1);
        }

        public static string GetString682() {
            return Cache[680] ?? Load(680, 9334, 1);
        }

        public static string GetString683() {
            return Cache[681] ?? Load(681, 9335, 1);
        }

        public static string GetString684() {
            return Cache[682] ?? Load(682, 9336, 1);
        }

        public static string GetString685() {
            return Cache[683] ?? Load(683, 9337, 1);
        }

        public static string GetString686() {
            return Cache[684] ?? Load(684, 9338, 1);
        }

        public static string GetString687() {
            return Cache[685] ?? Load(685, 9339, 1);
        }

        public static string GetString688() {
            return Cache[686] ?? Load(686, 9340, 1);
        }

        public static string GetString689() {
            return Cache[687] ?? Load(687, 9341, 1);
        }

        public static string GetString690() {
            return Cache[688] ?? Load(688, 9342, 1);
        }

        public static string GetString691() {
            return Cache[689] ?? Load(689, 9343, 1);
        }

        public static string GetString692() {
            return Cache[690] ?? Load(690, 9344, 1);
        }

        public static string GetString693() {
            return Cache[691] ?? Load(691, 9345, 1);
        }

        public static string GetString694() {
            return Cache[692] ?? Load(692, 9346, 1);
        }

        public static string GetString695() {
            return Cache[693] ?? Load(693, 9347, 1);
        }

        public static string GetString696() {
            return Cache[694] ?? Load(694, 9348, 1);
        }

        public static string GetString697() {
            return Cache[695] ?? Load(695, 9349, 1);
        }

        public static string GetString698() {
            return Cache[696] ?? Load(696, 9350, 1);
        }

        public static string GetString699() {
            return Cache[697] ?? Load(697, 9351, 1);
        }

        public static string GetString700() {
            return Cache[698] ?? Load(698, 9352, 1);
        }

        public static string GetString701() {
            return Cache[699] ?? Load(699, 9353, 1);
        }

        public static string GetString702() {
            return Cache[700] ?? Load(700, 9354, 1);
        }

        public static string GetString703() {
            return Cache[701] ?? Load(701, 9355, 1);
        }

        public static string GetString704() {
            return Cache[702] ?? Load(702, 9356, 1);
        }

        public static string GetString705() {
            return Cache[703] ?? Load(703, 9357, 1);
        }

        public static string GetString706() {
            return Cache[704] ?? Load(704, 9358, 1);
        }

        public static string GetString707() {
            return Cache[705] ?? Load(705, 9359, 1);
        }

        public static string GetString708() {
            return Cache[706] ?? Load(706, 9360, 1);
        }

        public static string GetString709() {
            return Cache[707] ?? Load(707, 9361, 1);
        }

        public static string GetString710() {
            return Cache[708] ?? Load(708, 9362, 1);
        }

        public static string GetString711() {
            return Cache[709] ?? Load(709, 9363, 1);
        }

        public static string GetString712() {
            return Cache[710] ?? Load(710, 9364, 1);
        }

        public static string GetString713() {
            return Cache[711] ?? Load(711, 9365, 1);
        }

        public static string GetString714() {
            return Cache[712] ?? Load(712, 9366, 1);
        }

        public static string GetString715() {
            return Cache[713] ?? Load(713, 9367, 1);
        }

        public static string GetString716() {
            return Cache[714] ?? Load(714, 9368, 1);
        }

        public static string GetString717() {
            return Cache[715] ?? Load(715, 9369, 1);
        }

        public static string GetString718() {
            return Cache[716] ?? Load(716, 9370, 1);
        }

        public static string GetString719() {
            return Cache[717] ?? Load(717, 9371, 1);
        }

        public static string GetString720() {
            return Cache[718] ?? Load(718, 9372, 1);
        }

        public static string GetString721() {
            return Cache[719] ?? Load(719, 9373, 1);
        }

        public static string GetString722() {
            return Cache[720] ?? Load(720, 9374, 1);
        }

        public static string GetString723() {
            return Cache[721] ?? Load(721, 9375, 1);
        }

        public static string GetString724() {
            return Cache[722] ?? Load(722, 9376, 1);
        }

        public static string GetString725() {
            return Cache[723] ?? Load(723, 9377, 1);
        }

        public static string GetString726() {
            return Cache[724] ?? Load(724, 9378, 1);
        }

        public static string GetString727() {
            return Cache[725] ?? Load(725, 9379, 1);
        }

        public static string GetString728() {
            return Cache[726] ?? Load(726, 9380, 1);
        }

        public static string GetString729() {
            return Cache[727] ?? Load(727, 9381, 1);
        }

        public static string GetString730() {
            return Cache[728] ?? Load(728, 9382, 1);
        }

        public static string GetString731() {
            return Cache[729] ?? Load(729, 9383, 1);
        }

        public static string GetString732() {
            return Cache[730] ?? Load(730, 9384, 1);
        }

        public static string GetString733() {
            return Cache[731] ?? Load(731, 9385, 1);
        }

        public static string GetString734() {
            return Cache[732] ?? Load(732, 9386, 1);
        }

        public static string GetString735() {
            return Cache[733] ?? Load(733, 9387, 1);
        }

        public static string GetString736() {
            return Cache[734] ?? Load(734, 9388, 1);
        }

        public static string GetString737() {
            return Cache[735] ?? Load(735, 9389, 1);
        }

        public static string GetString738() {
            return Cache[736] ?? Load(736, 9390, 1);
        }

        public static string GetString739() {
            return Cache[737] ?? Load(737, 9391, 1);
        }

        public static string GetString740() {
            return Cache[738] ?? Load(738, 9392, 1);
        }

        public static string GetString741() {
            return Cache[739] ?? Load(739, 9393, 1);
        }

        public static string GetString742() {
            return Cache[740] ?? Load(740, 9394, 1);
        }

        public static string GetString743() {
            return Cache[741] ?? Load(741, 9395, 1);
        }

        public static string GetString744() {
            return Cache[742] ?? Load(742, 9396, 1);
        }

        public static string GetString745() {
            return Cache[743] ?? Load(743, 9397, 1);
        }

        public static string GetString746() {
            return Cache[744] ?? Load(744, 9398, 1);
        }

        public static string GetString747() {
            return Cache[745] ?? Load(745, 9399, 1);
        }

        public static string GetString748() {
            return Cache[746] ?? Load(746, 9400, 1);
        }

        public static string GetString749() {
            return Cache[747] ?? Load(747, 9401, 1);
        }

        public static string GetString750() {
            return Cache[748] ?? Load(748, 9402, 1);
        }

        public static string GetString751() {
            return Cache[749] ?? Load(749, 9403, 1);
        }

        public static string GetString752() {
            return Cache[750] ?? Load(750, 9404, 1);
        }

        public static string GetString753() {
            return Cache[751] ?? Load(751, 9405, 1);
        }

        public static string GetString754() {
            return Cache[752] ?? Load(752, 9406, 1);
        }

        public static string GetString755() {
            return Cache[753] ?? Load(753, 9407, 1);
        }

        public static string GetString756() {
            return Cache[754] ?? Load(754, 9408, 1);
        }

        public static string GetString757() {
            return Cache[755] ?? Load(755, 9409, 1);
        }

        public static string GetString758() {
            return Cache[756] ?? Load(756, 9410, 1);
        }

        public static string GetString759() {
            return Cache[757] ?? Load(757, 9411, 1);
        }

        public static string GetString760() {
            return Cache[758] ?? Load(758, 9412, 1);
        }

        public static string GetString761() {
            return Cache[759] ?? Load(759, 9413, 1);
        }

        public static string GetString762() {
            return Cache[760] ?? Load(760, 9414, 1);
        }

        public static string GetString763() {
            return Cache[761] ?? Load(761, 9415, 1);
        }

        public static string GetString764() {
            return Cache[762] ?? Load(762, 9416, 1);
        }

        public static string GetString765() {
            return Cache[763] ?? Load(763, 9417, 1);
        }

        public static string GetString766() {
            return Cache[764] ?? Load(764, 9418, 1);
        }

        public static string GetString767() {
            return Cache[765] ?? Load(765, 9419, 1);
        }

        public static string GetString768() {
            return Cache[766] ?? Load(766, 9420, 1);
        }

        public static string GetString769() {
            return Cache[767] ?? Load(767, 9421, 1);
        }

        public static string GetString770() {
            return Cache[768] ?? Load(768, 9422, 1);
        }

        public static string GetString771() {
            return Cache[769] ?? Load(769, 9423, 1);
        }

        public static string GetString772() {
            return Cache[770] ?? Load(770, 9424, 1);
        }

        public static string GetString773() {
            return Cache[771] ?? Load(771, 9425, 1);
        }

        public static string GetString774() {
            return Cache[772] ?? Load(772, 9426, 1);
        }

        public static string GetString775() {
            return Cache[773] ?? Load(773, 9427, 1);
        }

        public static string GetString776() {
            return Cache[774] ?? Load(774, 9428, 1);
        }

        public static string GetString777() {
            return Cache[775] ?? Load(775, 9429, 1);
        }

        public static string GetString778() {
            return Cache[776] ?? Load(776, 9430, 1);
        }

        public static string GetString779() {
            return Cache[777] ?? Load(777, 9431, 1);
        }

        public static string GetString780() {
            return Cache[778] ?? Load(778, 9432, 1);
        }

        public static string GetString781() {
            return Cache[779] ?? Load(779, 9433, 1);
        }

        public static string GetString782() {
            return Cache[780] ?? Load(780, 9434, 1);
        }

        public static string GetString783() {
            return Cache[781] ?? Load(781, 9435, 1);
        }

        public static string GetString784() {
            return Cache[782] ?? Load(782, 9436, 1);
        }

        public static string GetString785() {
            return Cache[783] ?? Load(783, 9437, 1);
        }

        public static string GetString786() {
            return Cache[784] ?? Load(784, 9438, 1);
        }

        public static string GetString787() {
            return Cache[785] ?? Load(785, 9439, 1);
        }

        public static string GetString788() {
            return Cache[786] ?? Load(786, 9440, 1);
        }

        public static string GetString789() {
            return Cache[787] ?? Load(787, 9441, 1);
        }

        public static string GetString790() {
            return Cache[788] ?? Load(788, 9442, 1);
        }

        public static string GetString791() {
            return Cache[789] ?? Load(789, 9443, 1);
        }

        public static string GetString792() {
            return Cache[790] ?? Load(790, 9444, 1);
        }

        public static string GetString793() {
            return Cache[791] ?? Load(791, 9445, 1);
        }

        public static string GetString794() {
            return Cache[792] ?? Load(792, 9446, 1);
        }

        public static string GetString795() {
            return Cache[793] ?? Load(793, 9447, 1);
        }

        public static string GetString796() {
            return Cache[794] ?? Load(794, 9448, 1);
        }

        public static string GetString797() {
            return Cache[795] ?? Load(795, 9449, 1);
        }

        public static string GetString798() {
            return Cache[796] ?? Load(796, 9450, 1);
        }

        public static string GetString799() {
            return Cache[797] ?? Load(797, 9451, 1);
        }

        public static string GetString800() {
            return Cache[798] ?? Load(798, 9452, 1);
        }

        public static string GetString801() {
            return Cache[799] ?? Load(799, 9453, 1);
        }

        public static string GetString802() {
            return Cache[800] ?? Load(800, 9454, 1);
        }

        public static string GetString803() {
            return Cache[801] ?? Load(801, 9455, 1);
        }

        public static string GetString804() {
            return Cache[802] ?? Load(802, 9456, 1);
        }

        public static string GetString805() {
            return Cache[803] ?? Load(803, 9457, 1);
        }

        public static string GetString806() {
            return Cache[804] ?? Load(804, 9458, 1);
        }

        public static string GetString807() {
            return Cache[805] ?? Load(805, 9459, 1);
        }

        public static string GetString808() {
            return Cache[806] ?? Load(806, 9460, 1);
        }

        public static string GetString809() {
            return Cache[807] ?? Load(807, 9461, 1);
        }

        public static string GetString810() {
            return Cache[808] ?? Load(808, 9462, 1);
        }

        public static string GetString811() {
            return Cache[809] ?? Load(809, 9463, 1);
        }

        public static string GetString812() {
            return Cache[810] ?? Load(810, 9464, 1);
        }

        public static string GetString813() {
            return Cache[811] ?? Load(811, 9465, 1);
        }

        public static string GetString814() {
            return Cache[812] ?? Load(812, 9466, 1);
        }

        public static string GetString815() {
            return Cache[813] ?? Load(813, 9467, 1);
        }

        public static string GetString816() {
            return Cache[814] ?? Load(814, 9468, 1);
        }

        public static string GetString817() {
            return Cache[815] ?? Load(815, 9469, 1);
        }

        public static string GetString818() {
            return Cache[816] ?? Load(816, 9470, 1);
        }

        public static string GetString819() {
            return Cache[817] ?? Load(817, 9471, 1);
        }

        public static string GetString820() {
            return Cache[818] ?? Load(818, 9472, 1);
        }

        public static string GetString821() {
            return Cache[819] ?? Load(819, 9473, 1);
        }

        public static string GetString822() {
            return Cache[820] ?? Load(820, 9474, 1);
        }

        public static string GetString823() {
            return Cache[821] ?? Load(821, 9475, 1);
        }

        public static string GetString824() {
            return Cache[822] ?? Load(822, 9476, 1);
        }

        public static string GetString825() {
            return Cache[823] ?? Load(823, 9477, 1);
        }

        public static string GetString826() {
            return Cache[824] ?? Load(824, 9478, 1);
        }

        public static string GetString827() {
            return Cache[825] ?? Load(825, 9479, 1);
        }

        public static string GetString828() {
            return Cache[826] ?? Load(826, 9480, 1);
        }

        public static string GetString829() {
            return Cache[827] ?? Load(827, 9481, 1);
        }

        public static string GetString830() {
            return Cache[828] ?? Load(828, 9482, 1);
        }

        public static string GetString831() {
            return Cache[829] ?? Load(829, 9483, 1);
        }

        public static string GetString832() {
            return Cache[830] ?? Load(830, 9484, 1);
        }

        public static string GetString833() {
            return Cache[831] ?? Load(831, 9485, 1);
        }

        public static string GetString834() {
            return Cache[832] ?? Load(832, 9486, 1);
        }

        public static string GetString835() {
            return Cache[833] ?? Load(833, 9487, 1);
        }

        public static string GetString836() {
            return Cache[834] ?? Load(834, 9488, 1);
        }

        public static string GetString837() {
            return Cache[835] ?? Load(835, 9489, 1);
        }

        public static string GetString838() {
            return Cache[836] ?? Load(836, 9490, 1);
        }

        public static string GetString839() {
            return Cache[837] ?? Load(837, 9491, 1);
        }

        public static string GetString840() {
            return Cache[838] ?? Load(838, 9492, 1);
        }

        public static string GetString841() {
            return Cache[839] ?? Load(839, 9493, 1);
        }

        public static string GetString842() {
            return Cache[840] ?? Load(840, 9494, 1);
        }

        public static string GetString843() {
            return Cache[841] ?? Load(841, 9495, 1);
        }

        public static string GetString844() {
            return Cache[842] ?? Load(842, 9496, 1);
        }

        public static string GetString845() {
            return Cache[843] ?? Load(843, 9497, 1);
        }

        public static string GetString846() {
            return Cache[844] ?? Load(844, 9498, 1);
        }

        public static string GetString847() {
            return Cache[845] ?? Load(845, 9499, 1);
        }

        public static string GetString848() {
            return Cache[846] ?? Load(846, 9500, 1);
        }

        public static string GetString849() {
            return Cache[847] ?? Load(847, 9501, 1);
        }

        public static string GetString850() {
            return Cache[848] ?? Load(848, 9502, 1);
        }

        public static string GetString851() {
            return Cache[849] ?? Load(849, 9503, 1);
        }

        public static string GetString852() {
            return Cache[850] ?? Load(850, 9504, 1);
        }

        public static string GetString853() {
            return Cache[851] ?? Load(851, 9505, 1);
        }

        public static string GetString854() {
            return Cache[852] ?? Load(852, 9506, 1);
        }

        public static string GetString855() {
            return Cache[853] ?? Load(853, 9507, 1);
        }

        public static string GetString856() {
            return Cache[854] ?? Load(854, 9508, 1);
        }

        public static string GetString857() {
            return Cache[855] ?? Load(855, 9509, 1);
        }

        public static string GetString858() {
            return Cache[856] ?? Load(856, 9510, 1);
        }

        public static string GetString859() {
            return Cache[857] ?? Load(857, 9511, 1);
        }

        public static string GetString860() {
            return Cache[858] ?? Load(858, 9512, 1);
        }

        public static string GetString861() {
            return Cache[859] ?? Load(859, 9513, 1);
        }

        public static string GetString862() {
            return Cache[860] ?? Load(860, 9514, 1);
        }

        public static string GetString863() {
            return Cache[861] ?? Load(861, 9515, 1);
        }

        public static string GetString864() {
            return Cache[862] ?? Load(862, 9516, 1);
        }

        public static string GetString865() {
            return Cache[863] ?? Load(863, 9517, 1);
        }

        public static string GetString866() {
            return Cache[864] ?? Load(864, 9518, 1);
        }

        public static string GetString867() {
            return Cache[865] ?? Load(865, 9519, 1);
        }

        public static string GetString868() {
            return Cache[866] ?? Load(866, 9520, 1);
        }

        public static string GetString869() {
            return Cache[867] ?? Load(867, 9521, 1);
        }

        public static string GetString870() {
            return Cache[868] ?? Load(868, 9522, 1);
        }

        public static string GetString871() {
            return Cache[869] ?? Load(869, 9523, 1);
        }

        public static string GetString872() {
            return Cache[870] ?? Load(870, 9524, 1);
        }

        public static string GetString873() {
            return Cache[871] ?? Load(871, 9525, 1);
        }

        public static string GetString874() {
            return Cache[872] ?? Load(872, 9526, 1);
        }

        public static string GetString875() {
            return Cache[873] ?? Load(873, 9527, 1);
        }

        public static string GetString876() {
            return Cache[874] ?? Load(874, 9528, 1);
        }

        public static string GetString877() {
            return Cache[875] ?? Load(875, 9529, 1);
        }

        public static string GetString878() {
            return Cache[876] ?? Load(876, 9530, 1);
        }

        public static string GetString879() {
            return Cache[877] ?? Load(877, 9531, 1);
        }

        public static string GetString880() {
            return Cache[878] ?? Load(878, 9532, 1);
        }

        public static string GetString881() {
            return Cache[879] ?? Load(879, 9533, 1);
        }

        public static string GetString882() {
            return Cache[880] ?? Load(880, 9534, 1);
        }

        public static string GetString883() {
            return Cache[881] ?? Load(881, 9535, 1);
        }

        public static string GetString884() {
            return Cache[882] ?? Load(882, 9536, 1);
        }

        public static string GetString885() {
            return Cache[883] ?? Load(883, 9537, 1);
        }

        public static string GetString886() {
            return Cache[884] ?? Load(884, 9538, 1);
        }

        public static string GetString887() {
            return Cache[885] ?? Load(885, 9539, 1);
        }

        public static string GetString888() {
            return Cache[886] ?? Load(886, 9540, 1);
        }

        public static string GetString889() {
            return Cache[887] ?? Load(887, 9541, 1);
        }

        public static string GetString890() {
            return Cache[888] ?? Load(888, 9542, 1);
        }

        public static string GetString891() {
            return Cache[889] ?? Load(889, 9543, 1);
        }

        public static string GetString892() {
            return Cache[890] ?? Load(890, 9544, 1);
        }

        public static string GetString893() {
            return Cache[891] ?? Load(891, 9545, 1);
        }

        public static string GetString894() {
            return Cache[892] ?? Load(892, 9546, 1);
        }

        public static string GetString895() {
            return Cache[893] ?? Load(893, 9547, 1);
        }

        public static string GetString896() {
            return Cache[894] ?? Load(894, 9548, 1);
        }

        public static string GetString897() {
            return Cache[895] ?? Load(895, 9549, 1);
        }

        public static string GetString898() {
            return Cache[896] ?? Load(896, 9550, 1);
        }

        public static string GetString899() {
            return Cache[897] ?? Load(897, 9551, 1);
        }

        public static string GetString900() {
            return Cache[898] ?? Load(898, 9552, 1);
        }

        public static string GetString901() {
            return Cache[899] ?? Load(899, 9553, 1);
        }

        public static string GetString902() {
            return Cache[900] ?? Load(900, 9554, 1);
        }

        public static string GetString903() {
            return Cache[901] ?? Load(901, 9555, 1);
        }

        public static string GetString904() {
            return Cache[902] ?? Load(902, 9556, 1);
        }

        public static string GetString905() {
            return Cache[903] ?? Load(903, 9557, 1);
        }

        public static string GetString906() {
            return Cache[904] ?? Load(904, 9558, 1);
        }

        public static string GetString907() {
            return Cache[905] ?? Load(905, 9559, 1);
        }

        public static string GetString908() {
            return Cache[906] ?? Load(906, 9560, 1);
        }

        public static string GetString909() {
            return Cache[907] ?? Load(907, 9561, 1);
        }

        public static string GetString910() {
            return Cache[908] ?? Load(908, 9562, 1);
        }

        public static string GetString911() {
            return Cache[909] ?? Load(909, 9563, 1);
        }

        public static string GetString912() {
            return Cache[910] ?? Load(910, 9564, 1);
        }

        public static string GetString913() {
            return Cache[911] ?? Load(911, 9565, 1);
        }

        public static string GetString914() {
            return Cache[912] ?? Load(912, 9566, 1);
        }

        public static string GetString915() {
            return Cache[913] ?? Load(913, 9567, 1);
        }

        public static string GetString916() {
            return Cache[914] ?? Load(914, 9568, 1);
        }

        public static string GetString917() {
            return Cache[915] ?? Load(915, 9569, 1);
        }

        public static string GetString918() {
            return Cache[916] ?? Load(916, 9570, 1);
        }

        public static string Ox() {
            return Cache[917] ?? Load(917, 9571, 1);
        }

        public static string OY() {
            return Cache[918] ?? Load(918, 9572, 1);
        }

        public static string Oy() {
            return Cache[919] ?? Load(919, 9573, 1);
        }

        public static string OZ() {
            return Cache[920] ?? Load(920, 9574, 1);
        }

        public static string Oz() {
            return Cache[921] ?? Load(921, 9575, 1);
        }

        public static string ff() {
            return Cache[922] ?? Load(922, 9576, 1);
        }

        public static string fF() {
            return Cache[923] ?? Load(923, 9577, 1);
        }

        public static string hk() {
            return Cache[924] ?? Load(924, 9578, 1);
        }

        public static string hn() {
            return Cache[925] ?? Load(925, 9579, 1);
        }

        public static string oA() {
            return Cache[926] ?? Load(926, 9580, 1);
        }

        public static string oa() {
            return Cache[927] ?? Load(927, 9581, 1);
        }

        public static string oB() {
            return Cache[928] ?? Load(928, 9582, 1);
        }

        public static string ob() {
            return Cache[929] ?? Load(929, 9583, 1);
        }

        public static string oC() {
            return Cache[930] ?? Load(930, 9584, 1);
        }

        public static string oc() {
            return Cache[931] ?? Load(931, 9585, 1);
        }

        public static string oD() {
            return Cache[932] ?? Load(932, 9586, 1);
        }

        public static string GJ() {
            return Cache[933] ?? Load(933, 9587, 1);
        }

        public static string GU() {
            return Cache[934] ?? Load(934, 9588, 1);
        }

        public static string ir() {
            return Cache[935] ?? Load(935, 9589, 1);
        }

        public static string iS() {
            return Cache[936] ?? Load(936, 9590, 1);
        }

        public static string @is() {
            return Cache[937] ?? Load(937, 9591, 1);
        }

        public static string GetHeightOption9() {
            return Cache[938] ?? Load(938, 9592, 1);
        }

        public static string GetAnodizeOption5() {
            return Cache[939] ?? Load(939, 9593, 1);
        }
    }
}
