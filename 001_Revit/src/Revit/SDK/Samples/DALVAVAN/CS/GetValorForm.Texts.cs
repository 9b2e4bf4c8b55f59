// Hidden-string holders that the dialog's parts name and no file holds, in the pattern of
// asa.auj: their text is not in the source, so the store is a blank placeholder (one space per
// accessor) and each accessor reads one byte of it.
using System.Text;

namespace siteRev_DalvaVan
{
    /// <summary>
    /// Four one-character strings. Each is decoded from bhy on first use and then kept in bhz. Each
    /// accessor uses the same number for its slot and its byte offset, so accessor k reads byte k.
    /// </summary>
    internal static class RevitCommandId
    {
        /// <summary>
        /// Every byte is 0x20, so each accessor here returns a single space. The length must stay
        /// at least the highest offset plus count, 4 here, or GetString throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        static byte[] bhy = Blank(4);
        /// <summary>
        /// One cache slot per accessor, where null means not yet decoded. A fifth accessor needs
        /// both arrays grown to 5.
        /// </summary>
        static string[] bhz = new string[4];
        /// <summary>
        /// Fills n bytes with 0x20. An n of 0 gives an empty array, which any accessor would then
        /// overrun.
        /// </summary>
        static byte[] Blank(int n) { byte[] b = new byte[n]; for (int i = 0; i < n; i++) { b[i] = 0x20; } return b; }
        /// <summary>
        /// Decodes count bytes from offset, stores the text in slot index, and returns it.
        /// GetString never returns null, so after the first call the ?? in each accessor stops
        /// before reaching here. Two threads racing both decode and store equal text. A count that
        /// splits a multi-byte UTF-8 sequence decodes to U+FFFD rather than throwing.
        /// </summary>
        static string bia(int index, int offset, int count) { string value = Encoding.UTF8.GetString(bhy, offset, count); bhz[index] = value; return value; }
        public static string letr() { return bhz[0] ?? bia(0, 0, 1); }
        public static string LetF() { return bhz[1] ?? bia(1, 1, 1); }
        public static string Lddr() { return bhz[2] ?? bia(2, 2, 1); }
        public static string Percent() { return bhz[3] ?? bia(3, 3, 1); }
    }
}

namespace Textos
{
    /// <summary>
    /// Same scheme with a single slot and a single byte. TextoMarca is its only accessor and
    /// returns one space.
    /// </summary>
    internal static class Fixos
    {
        static byte[] bhy = Blank(1);
        static string[] bhz = new string[1];
        static byte[] Blank(int n) { byte[] b = new byte[n]; for (int i = 0; i < n; i++) { b[i] = 0x20; } return b; }
        static string bia(int index, int offset, int count) { string value = Encoding.UTF8.GetString(bhy, offset, count); bhz[index] = value; return value; }
        public static string TextoMarca() { return bhz[0] ?? bia(0, 0, 1); }
    }
}

namespace DALVAVAN.Enuns
{
    internal static class Comandos
    {
        /// <summary>
        /// Twelve bytes and twelve slots serve the accessors below, offsets 0 to 11. The array
        /// lengths and the accessor count must stay equal.
        /// </summary>
        static byte[] bhy = Blank(12);
        static string[] bhz = new string[12];
        static byte[] Blank(int n) { byte[] b = new byte[n]; for (int i = 0; i < n; i++) { b[i] = 0x20; } return b; }
        static string bia(int index, int offset, int count) { string value = Encoding.UTF8.GetString(bhy, offset, count); bhz[index] = value; return value; }
        public static string getConditionKeyElse() { return bhz[0] ?? bia(0, 0, 1); }
        public static string getConditionKeyIf() { return bhz[1] ?? bia(1, 1, 1); }
        public static string getFalseKey() { return bhz[2] ?? bia(2, 2, 1); }
        public static string getOptionEnd() { return bhz[3] ?? bia(3, 3, 1); }
        public static string getOptionName() { return bhz[4] ?? bia(4, 4, 1); }
        public static string getSplitIdentificater() { return bhz[5] ?? bia(5, 5, 1); }
        public static string getSubTokenEnableValue() { return bhz[6] ?? bia(6, 6, 1); }
        public static string getSubTokenIfCondition() { return bhz[7] ?? bia(7, 7, 1); }
        public static string getSwitchToken() { return bhz[8] ?? bia(8, 8, 1); }
        public static string getTokenPosicaoControle() { return bhz[9] ?? bia(9, 9, 1); }
        public static string getTokenVirgulaSeparador() { return bhz[10] ?? bia(10, 10, 1); }
        public static string getTrueKey() { return bhz[11] ?? bia(11, 11, 1); }
    }
}

namespace Revit.SDK.Samples.DALVAVAN.CS
{
    public partial class GetValorForm
    {
        // The rule words that CheckBeneficio reads.
        static byte[] bhy = Blank(95);
        /// <summary>
        /// 95 slots serve the accessors 0 to 94. bhy is set by a field initializer, which runs
        /// before any static member of GetValorForm is used, so no accessor sees it null.
        /// </summary>
        static string[] bhz = new string[95];
        static byte[] Blank(int n) { byte[] b = new byte[n]; for (int i = 0; i < n; i++) { b[i] = 0x20; } return b; }
        static string bia(int index, int offset, int count) { string value = Encoding.UTF8.GetString(bhy, offset, count); bhz[index] = value; return value; }
        /// <summary>
        /// Static read-only properties. Each get re-checks its slot, so only the first read
        /// decodes.
        /// </summary>
        static string ID_PECA_TEXTO_A => bhz[0] ?? bia(0, 0, 1);
        static string ID_PECA_TEXTO_ABRIR => bhz[1] ?? bia(1, 1, 1);
        static string ID_PECA_TEXTO_APAGA => bhz[2] ?? bia(2, 2, 1);
        static string ID_PECA_TEXTO_CHAVE_TODOS => bhz[3] ?? bia(3, 3, 1);
        static string ID_PECA_TEXTO_DB => bhz[4] ?? bia(4, 4, 1);
        static string ID_PECA_TEXTO_DB_PONTOS => bhz[5] ?? bia(5, 5, 1);
        static string ID_PECA_TEXTO_ENVIO => bhz[6] ?? bia(6, 6, 1);
        static string ID_PECA_TEXTO_MOSTRA => bhz[7] ?? bia(7, 7, 1);
        static string ID_PECA_TEXTO_PE01 => bhz[8] ?? bia(8, 8, 1);
        static string ID_PECA_TEXTO_PE02 => bhz[9] ?? bia(9, 9, 1);
        static string ID_PECA_TEXTO_PE03 => bhz[10] ?? bia(10, 10, 1);
        static string ID_PECA_TEXTO_PE04 => bhz[11] ?? bia(11, 11, 1);
        static string ID_PECA_TEXTO_PE05 => bhz[12] ?? bia(12, 12, 1);
        static string ID_PECA_TEXTO_PE06 => bhz[13] ?? bia(13, 13, 1);
        static string ID_PECA_TEXTO_PE07 => bhz[14] ?? bia(14, 14, 1);
        static string ID_PECA_TEXTO_PE08 => bhz[15] ?? bia(15, 15, 1);
        static string ID_PECA_TEXTO_PE09 => bhz[16] ?? bia(16, 16, 1);
        static string ID_PECA_TEXTO_PE10 => bhz[17] ?? bia(17, 17, 1);
        static string ID_PECA_TEXTO_PE11 => bhz[18] ?? bia(18, 18, 1);
        static string ID_PECA_TEXTO_PE12 => bhz[19] ?? bia(19, 19, 1);
        static string ID_PECA_TEXTO_PE13 => bhz[20] ?? bia(20, 20, 1);
        static string ID_PECA_TEXTO_PE14 => bhz[21] ?? bia(21, 21, 1);
        static string ID_PECA_TEXTO_PE15 => bhz[22] ?? bia(22, 22, 1);
        static string ID_PECA_TEXTO_PE16 => bhz[23] ?? bia(23, 23, 1);
        static string ID_PECA_TEXTO_PE17 => bhz[24] ?? bia(24, 24, 1);
        static string ID_PECA_TEXTO_PE18 => bhz[25] ?? bia(25, 25, 1);
        static string ID_PECA_TEXTO_PE19 => bhz[26] ?? bia(26, 26, 1);
        static string ID_PECA_TEXTO_PE20 => bhz[27] ?? bia(27, 27, 1);
        static string ID_PECA_TEXTO_PE21 => bhz[28] ?? bia(28, 28, 1);
        static string ID_PECA_TEXTO_PE22 => bhz[29] ?? bia(29, 29, 1);
        static string ID_PECA_TEXTO_PE23 => bhz[30] ?? bia(30, 30, 1);
        static string ID_PECA_TEXTO_PE24 => bhz[31] ?? bia(31, 31, 1);
        static string ID_PECA_TEXTO_PE25 => bhz[32] ?? bia(32, 32, 1);
        /// <summary>
        /// Slots follow declaration order here, PEnn at 33 and PTnn at 85. An appended accessor
        /// takes slot 95 and needs both arrays grown to 96.
        /// </summary>
        static string ID_PECA_TEXTO_PEnn => bhz[33] ?? bia(33, 33, 1);
        static string ID_PECA_TEXTO_PT01 => bhz[34] ?? bia(34, 34, 1);
        static string ID_PECA_TEXTO_PT02 => bhz[35] ?? bia(35, 35, 1);
        static string ID_PECA_TEXTO_PT03 => bhz[36] ?? bia(36, 36, 1);
        static string ID_PECA_TEXTO_PT04 => bhz[37] ?? bia(37, 37, 1);
        static string ID_PECA_TEXTO_PT05 => bhz[38] ?? bia(38, 38, 1);
        static string ID_PECA_TEXTO_PT06 => bhz[39] ?? bia(39, 39, 1);
        static string ID_PECA_TEXTO_PT07 => bhz[40] ?? bia(40, 40, 1);
        static string ID_PECA_TEXTO_PT08 => bhz[41] ?? bia(41, 41, 1);
        static string ID_PECA_TEXTO_PT09 => bhz[42] ?? bia(42, 42, 1);
        static string ID_PECA_TEXTO_PT10 => bhz[43] ?? bia(43, 43, 1);
        static string ID_PECA_TEXTO_PT11 => bhz[44] ?? bia(44, 44, 1);
        static string ID_PECA_TEXTO_PT12 => bhz[45] ?? bia(45, 45, 1);
        static string ID_PECA_TEXTO_PT13 => bhz[46] ?? bia(46, 46, 1);
        static string ID_PECA_TEXTO_PT14 => bhz[47] ?? bia(47, 47, 1);
        static string ID_PECA_TEXTO_PT15 => bhz[48] ?? bia(48, 48, 1);
        static string ID_PECA_TEXTO_PT16 => bhz[49] ?? bia(49, 49, 1);
        static string ID_PECA_TEXTO_PT17 => bhz[50] ?? bia(50, 50, 1);
        static string ID_PECA_TEXTO_PT18 => bhz[51] ?? bia(51, 51, 1);
        static string ID_PECA_TEXTO_PT19 => bhz[52] ?? bia(52, 52, 1);
        static string ID_PECA_TEXTO_PT20 => bhz[53] ?? bia(53, 53, 1);
        static string ID_PECA_TEXTO_PT21 => bhz[54] ?? bia(54, 54, 1);
        static string ID_PECA_TEXTO_PT22 => bhz[55] ?? bia(55, 55, 1);
        static string ID_PECA_TEXTO_PT23 => bhz[56] ?? bia(56, 56, 1);
        static string ID_PECA_TEXTO_PT24 => bhz[57] ?? bia(57, 57, 1);
        static string ID_PECA_TEXTO_PT25 => bhz[58] ?? bia(58, 58, 1);
        static string ID_PECA_TEXTO_PT26 => bhz[59] ?? bia(59, 59, 1);
        static string ID_PECA_TEXTO_PT27 => bhz[60] ?? bia(60, 60, 1);
        static string ID_PECA_TEXTO_PT28 => bhz[61] ?? bia(61, 61, 1);
        static string ID_PECA_TEXTO_PT29 => bhz[62] ?? bia(62, 62, 1);
        static string ID_PECA_TEXTO_PT30 => bhz[63] ?? bia(63, 63, 1);
        static string ID_PECA_TEXTO_PT31 => bhz[64] ?? bia(64, 64, 1);
        static string ID_PECA_TEXTO_PT32 => bhz[65] ?? bia(65, 65, 1);
        static string ID_PECA_TEXTO_PT33 => bhz[66] ?? bia(66, 66, 1);
        static string ID_PECA_TEXTO_PT34 => bhz[67] ?? bia(67, 67, 1);
        static string ID_PECA_TEXTO_PT35 => bhz[68] ?? bia(68, 68, 1);
        static string ID_PECA_TEXTO_PT36 => bhz[69] ?? bia(69, 69, 1);
        static string ID_PECA_TEXTO_PT37 => bhz[70] ?? bia(70, 70, 1);
        static string ID_PECA_TEXTO_PT38 => bhz[71] ?? bia(71, 71, 1);
        static string ID_PECA_TEXTO_PT39 => bhz[72] ?? bia(72, 72, 1);
        static string ID_PECA_TEXTO_PT40 => bhz[73] ?? bia(73, 73, 1);
        static string ID_PECA_TEXTO_PT41 => bhz[74] ?? bia(74, 74, 1);
        static string ID_PECA_TEXTO_PT42 => bhz[75] ?? bia(75, 75, 1);
        static string ID_PECA_TEXTO_PT43 => bhz[76] ?? bia(76, 76, 1);
        static string ID_PECA_TEXTO_PT44 => bhz[77] ?? bia(77, 77, 1);
        static string ID_PECA_TEXTO_PT45 => bhz[78] ?? bia(78, 78, 1);
        static string ID_PECA_TEXTO_PT46 => bhz[79] ?? bia(79, 79, 1);
        static string ID_PECA_TEXTO_PT47 => bhz[80] ?? bia(80, 80, 1);
        static string ID_PECA_TEXTO_PT48 => bhz[81] ?? bia(81, 81, 1);
        static string ID_PECA_TEXTO_PT49 => bhz[82] ?? bia(82, 82, 1);
        static string ID_PECA_TEXTO_PT50 => bhz[83] ?? bia(83, 83, 1);
        static string ID_PECA_TEXTO_PT51 => bhz[84] ?? bia(84, 84, 1);
        static string ID_PECA_TEXTO_PTnn => bhz[85] ?? bia(85, 85, 1);
        static string ID_PECA_TEXTO_QTDE => bhz[86] ?? bia(86, 86, 1);
        static string ID_PECA_TEXTO_TODOS => bhz[87] ?? bia(87, 87, 1);
        static string ID_PECA_TEXTO_VAR => bhz[88] ?? bia(88, 88, 1);
        static string ID_PECA_TEXTO_VIRG => bhz[89] ?? bia(89, 89, 1);
        static string ID_PECA_TEXTO_VIRG1 => bhz[90] ?? bia(90, 90, 1);
        static string ID_PECA_TEXTO_X => bhz[91] ?? bia(91, 91, 1);
        static string ID_PECA_TEXTO_X_PONTOS => bhz[92] ?? bia(92, 92, 1);
        /// <summary>
        /// The last two slots, 93 and 94, read the last two bytes of bhy.
        /// </summary>
        static string ID_V_PIC26 => bhz[93] ?? bia(93, 93, 1);
        static string ID_V_PIC27 => bhz[94] ?? bia(94, 94, 1);
    }
}
