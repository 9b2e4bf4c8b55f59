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
    }
}
