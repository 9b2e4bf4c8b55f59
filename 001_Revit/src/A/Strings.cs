namespace A
{
    /// <summary>
    /// Hidden strings of the circuit tag command (B.10.cs).
    /// The text of its strings is not in the source: the store is a blank placeholder, one space
    /// for each byte that the accessors read, with one cache slot for each accessor.
    /// </summary>
    internal static class Strings
    {
        static readonly byte[] Data;
        static readonly string[] Cache;

        static Strings()
        {
            Data = new byte[75];
            for (int i = 0; i < Data.Length; i++)
            {
                Data[i] = 0x20;
            }
            Cache = new string[75];
        }

        static string Load(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(Data, offset, count);
            Cache[index] = value;
            return value;
        }

        public static string CircuitTagTitle() { return Cache[0] ?? Load(0, 0, 1); }
        public static string AppendOption() { return Cache[1] ?? Load(1, 1, 1); }
        public static string EditOption() { return Cache[2] ?? Load(2, 2, 1); }
        public static string RemoveOption() { return Cache[3] ?? Load(3, 3, 1); }
        public static string LicenseTitle() { return Cache[4] ?? Load(4, 4, 1); }
        public static string LicenseMessage() { return Cache[5] ?? Load(5, 5, 1); }
        public static string AppendTitle() { return Cache[6] ?? Load(6, 6, 1); }
        public static string EditTitle() { return Cache[7] ?? Load(7, 7, 1); }
        public static string RemoveTitle() { return Cache[8] ?? Load(8, 8, 1); }
        public static string SelectTitle() { return Cache[9] ?? Load(9, 9, 1); }
        public static string SelectIntro() { return Cache[10] ?? Load(10, 10, 1); }
        public static string SelectIntroEnd() { return Cache[11] ?? Load(11, 11, 1); }
        public static string PickPrompt() { return Cache[12] ?? Load(12, 12, 1); }
        public static string PickPromptMiddle() { return Cache[13] ?? Load(13, 13, 1); }
        public static string FinishKey() { return Cache[14] ?? Load(14, 14, 1); }
        public static string PickPromptEnd() { return Cache[15] ?? Load(15, 15, 1); }
        public static string Empty() { return Cache[16] ?? Load(16, 16, 1); }
        public static string CircuitPickPrompt() { return Cache[17] ?? Load(17, 17, 1); }
        public static string CircuitNumberParam() { return Cache[18] ?? Load(18, 18, 1); }
        public static string CircuitTagParam() { return Cache[19] ?? Load(19, 19, 1); }
        public static string Separator() { return Cache[20] ?? Load(20, 20, 1); }
        public static string NoTagsTitle() { return Cache[21] ?? Load(21, 21, 1); }
        public static string NoTagsMessage() { return Cache[22] ?? Load(22, 22, 1); }
        public static string PanelPrefix() { return Cache[23] ?? Load(23, 23, 1); }
        public static string PanelSuffix() { return Cache[24] ?? Load(24, 24, 1); }
        public static string NoPanelPrefix() { return Cache[25] ?? Load(25, 25, 1); }
        public static string AmpTagPrefix() { return Cache[26] ?? Load(26, 26, 1); }
        public static string AmpUnit() { return Cache[27] ?? Load(27, 27, 1); }
        public static string CircuitNameOpen() { return Cache[28] ?? Load(28, 28, 1); }
        public static string CircuitNameClose() { return Cache[29] ?? Load(29, 29, 1); }
        public static string TagOpen() { return Cache[30] ?? Load(30, 30, 1); }
        public static string TagClose() { return Cache[31] ?? Load(31, 31, 1); }
        public static string GroupOpen() { return Cache[32] ?? Load(32, 32, 1); }
        public static string GroupClose() { return Cache[33] ?? Load(33, 33, 1); }
        public static string MultiSelectPrompt() { return Cache[34] ?? Load(34, 34, 1); }
        public static string LoadTagPrefix() { return Cache[35] ?? Load(35, 35, 1); }
        public static string InvalidSelectionTitle() { return Cache[36] ?? Load(36, 36, 1); }
        public static string LoadTagSelectedMessage() { return Cache[37] ?? Load(37, 37, 1); }
        public static string MixedTagsMessage() { return Cache[38] ?? Load(38, 38, 1); }
        public static string DefaultCountParam() { return Cache[39] ?? Load(39, 39, 1); }
        public static string CountParamName() { return Cache[40] ?? Load(40, 40, 1); }
        public static string LoadPromptTitle() { return Cache[41] ?? Load(41, 41, 1); }
        public static string DefaultLoadText() { return Cache[42] ?? Load(42, 42, 1); }
        public static string EditLoadPromptTitle() { return Cache[43] ?? Load(43, 43, 1); }
        public static string PromptSuffix() { return Cache[44] ?? Load(44, 44, 1); }
        public static string AmpFormatSuffix() { return Cache[45] ?? Load(45, 45, 1); }
        public static string PhaseA() { return Cache[46] ?? Load(46, 46, 1); }
        public static string PhaseB() { return Cache[47] ?? Load(47, 47, 1); }
        public static string PhaseC() { return Cache[48] ?? Load(48, 48, 1); }
        public static string DefaultPhases() { return Cache[49] ?? Load(49, 49, 1); }
        public static string ConductorSuffix() { return Cache[50] ?? Load(50, 50, 1); }
        public static string SizeKeyExcluded() { return Cache[51] ?? Load(51, 51, 1); }
        public static string SizeKeyFirst() { return Cache[52] ?? Load(52, 52, 1); }
        public static string SizeKeySecond() { return Cache[53] ?? Load(53, 53, 1); }
        public static string AltConductorSuffix() { return Cache[54] ?? Load(54, 54, 1); }
        public static string PhaseWireCode() { return Cache[55] ?? Load(55, 55, 1); }
        public static string PhaseCountLabel() { return Cache[56] ?? Load(56, 56, 1); }
        public static string WireCodeB() { return Cache[57] ?? Load(57, 57, 1); }
        public static string CountLabelB() { return Cache[58] ?? Load(58, 58, 1); }
        public static string WireCodeC() { return Cache[59] ?? Load(59, 59, 1); }
        public static string CountLabelC() { return Cache[60] ?? Load(60, 60, 1); }
        public static string WireCodeD() { return Cache[61] ?? Load(61, 61, 1); }
        public static string CountLabelD() { return Cache[62] ?? Load(62, 62, 1); }
        public static string SetLoadTransaction() { return Cache[63] ?? Load(63, 63, 1); }
        public static string LoadParam() { return Cache[64] ?? Load(64, 64, 1); }
        public static string TagTransaction() { return Cache[65] ?? Load(65, 65, 1); }
        public static string ParamWarningTitle() { return Cache[66] ?? Load(66, 66, 1); }
        public static string ParamWarningMessage() { return Cache[67] ?? Load(67, 67, 1); }
        public static string ListSeparator() { return Cache[68] ?? Load(68, 68, 1); }
        public static string NoticeFileName() { return Cache[69] ?? Load(69, 69, 1); }
        public static string NoticeTitle() { return Cache[70] ?? Load(70, 70, 1); }
        public static string NoticeMessage() { return Cache[71] ?? Load(71, 71, 1); }
        public static string NoticeOption1() { return Cache[72] ?? Load(72, 72, 1); }
        public static string NoticeOption2() { return Cache[73] ?? Load(73, 73, 1); }
        public static string NoticeFileText() { return Cache[74] ?? Load(74, 74, 1); }
    }
}
