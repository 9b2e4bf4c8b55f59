namespace BIM
{
    /// <summary>
    /// Hidden strings of the bill of materials (A.B.A(bool), BOM_Merge_Conduits_and_Cable_Trays_MF.cs), read as properties.
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class Values
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static Values()
        {
            Data = new byte[141];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[141];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string Text_PickElemTitle_ConduitsCableTrays { get { return Cache[0] ?? Load(0, 0, 1); } }
        public static string Text_PickElemTitle_ConduitsCableTrays_EXT { get { return Cache[1] ?? Load(1, 1, 1); } }
        public static string Text_PickElemMessage_ConduitsCableTrays { get { return Cache[2] ?? Load(2, 2, 1); } }
        public static string Text_PickElemMessage_ConduitsCableTrays_EXT { get { return Cache[3] ?? Load(3, 3, 1); } }
        public static string Text_Empty { get { return Cache[4] ?? Load(4, 4, 1); } }
        public static string Text_PickElems_AllInView { get { return Cache[5] ?? Load(5, 5, 1); } }
        public static string Text_PickElems_BySelection { get { return Cache[6] ?? Load(6, 6, 1); } }
        public static string Text_PickElems_Filters { get { return Cache[7] ?? Load(7, 7, 1); } }
        public static string Text_PickElems_ElecCircuit { get { return Cache[8] ?? Load(8, 8, 1); } }
        public static string Text_PickElemsPrompt_ConduitsCableTrays { get { return Cache[9] ?? Load(9, 9, 1); } }
        public static string Text_ElemIDsParam { get { return Cache[10] ?? Load(10, 10, 1); } }
        public static string Text_SelectAndPressEnter { get { return Cache[11] ?? Load(11, 11, 1); } }
        public static string Text_Error { get { return Cache[12] ?? Load(12, 12, 1); } }
        public static string Text_NoPowerSys { get { return Cache[13] ?? Load(13, 13, 1); } }
        public static string Text_ChoosePwrSys { get { return Cache[14] ?? Load(14, 14, 1); } }
        public static string Text_FilterOptions { get { return Cache[15] ?? Load(15, 15, 1); } }
        public static string Text_FilterOptions_Values { get { return Cache[16] ?? Load(16, 16, 1); } }
        public static string Text_FilterOptions_Values_Prompts { get { return Cache[17] ?? Load(17, 17, 1); } }
        public static string Text_NoElecCircsForPwrSyNae { get { return Cache[18] ?? Load(18, 18, 1); } }
        public static string Space { get { return Cache[19] ?? Load(19, 19, 1); } }
        public static string Text_ChooseElecCirc { get { return Cache[20] ?? Load(20, 20, 1); } }
        public static string Text_EC { get { return Cache[21] ?? Load(21, 21, 1); } }
        public static string OD_Parameter_ist { get { return Cache[22] ?? Load(22, 22, 1); } }
        public static string OD_Parameter_ff { get { return Cache[23] ?? Load(23, 23, 1); } }
        public static string OD_Parameter_inae { get { return Cache[24] ?? Load(24, 24, 1); } }
        public static string OD_Parameter_qv { get { return Cache[25] ?? Load(25, 25, 1); } }
        public static string OD_Parameter_uar { get { return Cache[26] ?? Load(26, 26, 1); } }
        public static string OD_Parameter_tp { get { return Cache[27] ?? Load(27, 27, 1); } }
        public static string OD_Parameter_fsc2 { get { return Cache[28] ?? Load(28, 28, 1); } }
        public static string OD_Parameter_m { get { return Cache[29] ?? Load(29, 29, 1); } }
        public static string OD_Parameter_umh { get { return Cache[30] ?? Load(30, 30, 1); } }
        public static string OD_Parameter_sga { get { return Cache[31] ?? Load(31, 31, 1); } }
        public static string OD_Parameter_bm { get { return Cache[32] ?? Load(32, 32, 1); } }
        public static string OD_Parameter_mff { get { return Cache[33] ?? Load(33, 33, 1); } }
        public static string OD_Parameter_bdb { get { return Cache[34] ?? Load(34, 34, 1); } }
        public static string OD_Parameter_gt { get { return Cache[35] ?? Load(35, 35, 1); } }
        public static string OD_Parameter_dgb { get { return Cache[36] ?? Load(36, 36, 1); } }
        public static string OD_Parameter_vh { get { return Cache[37] ?? Load(37, 37, 1); } }
        public static string OD_Parameter_ba { get { return Cache[38] ?? Load(38, 38, 1); } }
        public static string OD_Parameter_cf { get { return Cache[39] ?? Load(39, 39, 1); } }
        public static string OD_Parameter_jag { get { return Cache[40] ?? Load(40, 40, 1); } }
        public static string OD_Parameter_tud { get { return Cache[41] ?? Load(41, 41, 1); } }
        public static string OD_Parameter_kf { get { return Cache[42] ?? Load(42, 42, 1); } }
        public static string OD_Parameter_pg { get { return Cache[43] ?? Load(43, 43, 1); } }
        public static string OD_Parameter_qaw { get { return Cache[44] ?? Load(44, 44, 1); } }
        public static string Text_Separator { get { return Cache[45] ?? Load(45, 45, 1); } }
        public static string Count { get { return Cache[46] ?? Load(46, 46, 1); } }
        public static string Text_Null { get { return Cache[47] ?? Load(47, 47, 1); } }
        public static string IndexOf { get { return Cache[48] ?? Load(48, 48, 1); } }
        public static string RemoveAt { get { return Cache[49] ?? Load(49, 49, 1); } }
        public static string Text_BoxString { get { return Cache[50] ?? Load(50, 50, 1); } }
        public static string Text_OVERALL { get { return Cache[51] ?? Load(51, 51, 1); } }
        public static string Text_Empty_Sched { get { return Cache[52] ?? Load(52, 52, 1); } }
        public static string Text_ColumnIsChecked { get { return Cache[53] ?? Load(53, 53, 1); } }
        public static string Text_No_Sched { get { return Cache[54] ?? Load(54, 54, 1); } }
        public static string Text_Dash_Sched { get { return Cache[55] ?? Load(55, 55, 1); } }
        public static string Text_NOVERALL { get { return Cache[56] ?? Load(56, 56, 1); } }
        public static string Text_F_Extracted { get { return Cache[57] ?? Load(57, 57, 1); } }
        public static string Text_Unit { get { return Cache[58] ?? Load(58, 58, 1); } }
        public static string Quote_F { get { return Cache[59] ?? Load(59, 59, 1); } }
        public static string Text_NOVERALLDash { get { return Cache[60] ?? Load(60, 60, 1); } }
        public static string Text_TOVERALLDash { get { return Cache[61] ?? Load(61, 61, 1); } }
        public static string Text_ROVERALLDash { get { return Cache[62] ?? Load(62, 62, 1); } }
        public static string Developer_Parameter { get { return Cache[63] ?? Load(63, 63, 1); } }
        public static string Text_Unknown { get { return Cache[64] ?? Load(64, 64, 1); } }
        public static string Text_PwrSysList { get { return Cache[65] ?? Load(65, 65, 1); } }
        public static string MFCTitlePart { get { return Cache[66] ?? Load(66, 66, 1); } }
        public static string DashOverall { get { return Cache[67] ?? Load(67, 67, 1); } }
        public static string DashOverall2 { get { return Cache[68] ?? Load(68, 68, 1); } }
        public static string Text_Circulating_Weld_Shrink_Shut_Parameter { get { return Cache[69] ?? Load(69, 69, 1); } }
        public static string Text_Demolished_Instruction { get { return Cache[70] ?? Load(70, 70, 1); } }
        public static string Text_Demolished { get { return Cache[71] ?? Load(71, 71, 1); } }
        public static string Text_Existing_Treated { get { return Cache[72] ?? Load(72, 72, 1); } }
        public static string Hurray_Title_X_MFCsCounted { get { return Cache[73] ?? Load(73, 73, 1); } }
        public static string Sorry_ComponentsNaE_X_MFC { get { return Cache[74] ?? Load(74, 74, 1); } }
        public static string No_MFC_Found_ForViewV1 { get { return Cache[75] ?? Load(75, 75, 1); } }
        public static string MFCSchedTitle { get { return Cache[76] ?? Load(76, 76, 1); } }
        public static string Space_Dash_Sched { get { return Cache[77] ?? Load(77, 77, 1); } }
        public static string Text_Angle2 { get { return Cache[78] ?? Load(78, 78, 1); } }
        public static string MFCSchedTitleEnd { get { return Cache[79] ?? Load(79, 79, 1); } }
        public static string MFCTextFiles { get { return Cache[80] ?? Load(80, 80, 1); } }
        public static string MFCSaveDialogTitle { get { return Cache[81] ?? Load(81, 81, 1); } }
        public static string MFC_Content_Filename { get { return Cache[82] ?? Load(82, 82, 1); } }
        public static string MFCHighPressure { get { return Cache[83] ?? Load(83, 83, 1); } }
        public static string MFCLowPressure { get { return Cache[84] ?? Load(84, 84, 1); } }
        public static string MFC_Sort_ItemsFormat { get { return Cache[85] ?? Load(85, 85, 1); } }
        public static string MFC_Sort_ItemsStart { get { return Cache[86] ?? Load(86, 86, 1); } }
        public static string MFCNewSortItemCustomFormat { get { return Cache[87] ?? Load(87, 87, 1); } }
        public static string MFCStartingLetters { get { return Cache[88] ?? Load(88, 88, 1); } }
        public static string MFCSortYesNo { get { return Cache[89] ?? Load(89, 89, 1); } }
        public static string MFCSortYesNo_Prompts { get { return Cache[90] ?? Load(90, 90, 1); } }
        public static string Text_Fitting_ConduitsorCableTrays { get { return Cache[91] ?? Load(91, 91, 1); } }
        public static string Tab { get { return Cache[92] ?? Load(92, 92, 1); } }
        public static string TEXT_5Degree { get { return Cache[93] ?? Load(93, 93, 1); } }
        public static string TEXT_8Degree { get { return Cache[94] ?? Load(94, 94, 1); } }
        public static string TEXT_11Degree { get { return Cache[95] ?? Load(95, 95, 1); } }
        public static string TEXT_15Degree { get { return Cache[96] ?? Load(96, 96, 1); } }
        public static string TEXT_22Degree { get { return Cache[97] ?? Load(97, 97, 1); } }
        public static string TEXT_30Degree { get { return Cache[98] ?? Load(98, 98, 1); } }
        public static string TEXT_45Degree { get { return Cache[99] ?? Load(99, 99, 1); } }
        public static string TEXT_90Degree { get { return Cache[100] ?? Load(100, 100, 1); } }
        public static string TEXT_180Degree { get { return Cache[101] ?? Load(101, 101, 1); } }
        public static string TEXT_chains_feet { get { return Cache[102] ?? Load(102, 102, 1); } }
        public static string TEXT_FittingsChoose { get { return Cache[103] ?? Load(103, 103, 1); } }
        public static string TEXT_FittingsCote { get { return Cache[104] ?? Load(104, 104, 1); } }
        public static string TEXT_FittingsCaption { get { return Cache[105] ?? Load(105, 105, 1); } }
        public static string Text_NoFittingsValue { get { return Cache[106] ?? Load(106, 106, 1); } }
        public static string DashSpace { get { return Cache[107] ?? Load(107, 107, 1); } }
        public static string Text_Dash { get { return Cache[108] ?? Load(108, 108, 1); } }
        public static string Text_Angle1 { get { return Cache[109] ?? Load(109, 109, 1); } }
        public static string Text_New_Description_Prefix { get { return Cache[110] ?? Load(110, 110, 1); } }
        public static string Text_New_Description_Suffix { get { return Cache[111] ?? Load(111, 111, 1); } }
        public static string Text_ItemsToRename { get { return Cache[112] ?? Load(112, 112, 1); } }
        public static string Text_Enter_New_Description_For { get { return Cache[113] ?? Load(113, 113, 1); } }
        public static string Text_Left_Text_Editor_Title { get { return Cache[114] ?? Load(114, 114, 1); } }
        public static string Text_Right_Text_Editor_Title { get { return Cache[115] ?? Load(115, 115, 1); } }
        public static string Text_Confirm { get { return Cache[116] ?? Load(116, 116, 1); } }
        public static string Text_AboutToReplace { get { return Cache[117] ?? Load(117, 117, 1); } }
        public static string Text_Text_ColumnIsCheckedd { get { return Cache[118] ?? Load(118, 118, 1); } }
        public static string Text_This { get { return Cache[119] ?? Load(119, 119, 1); } }
        public static string Text_Edit_Stock_Tube_Values { get { return Cache[120] ?? Load(120, 120, 1); } }
        public static string Text_W_Extracted_for { get { return Cache[121] ?? Load(121, 121, 1); } }
        public static string Text_PressureParenth { get { return Cache[122] ?? Load(122, 122, 1); } }
        public static string Space_Dash_Sched_F { get { return Cache[123] ?? Load(123, 123, 1); } }
        public static string Text_U_Title { get { return Cache[124] ?? Load(124, 124, 1); } }
        public static string MFC_Continuation { get { return Cache[125] ?? Load(125, 125, 1); } }
        public static string MFCSchedEquals { get { return Cache[126] ?? Load(126, 126, 1); } }
        public static string MFCName_Item_Header_Footer_etc { get { return Cache[127] ?? Load(127, 127, 1); } }
        public static string MFCSchedMatch { get { return Cache[128] ?? Load(128, 128, 1); } }
        public static string MFCSchedName { get { return Cache[129] ?? Load(129, 129, 1); } }
        public static string Text_Blank { get { return Cache[130] ?? Load(130, 130, 1); } }
        public static string Text_NoValSent { get { return Cache[131] ?? Load(131, 131, 1); } }
        public static string Text_MFCMARK { get { return Cache[132] ?? Load(132, 132, 1); } }
        public static string Text_Delete_Sched { get { return Cache[133] ?? Load(133, 133, 1); } }
        public static string Text_FailDelete { get { return Cache[134] ?? Load(134, 134, 1); } }
        public static string Segment_Schedule { get { return Cache[135] ?? Load(135, 135, 1); } }
        public static string Hurray_Congrats_Title { get { return Cache[136] ?? Load(136, 136, 1); } }
        public static string Success_Message { get { return Cache[137] ?? Load(137, 137, 1); } }
        public static string Text_RenameSchedView { get { return Cache[138] ?? Load(138, 138, 1); } }
        public static string Text_AddList { get { return Cache[139] ?? Load(139, 139, 1); } }
        public static string Text_2ColsNot { get { return Cache[140] ?? Load(140, 140, 1); } }
    }
}
