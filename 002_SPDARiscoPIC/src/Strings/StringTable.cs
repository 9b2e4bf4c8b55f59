namespace Strings {
    internal partial class StringTable {
        // The strings' text is not part of this source: a blank store of the accessors' full length.
        static StringTable() {
            Data = new byte[9594];
            for (int i = 0; i < Data.Length; i++) {
                Data[i] = 0x20;
            }
            Cache = new string[940];
        }
    }
}
