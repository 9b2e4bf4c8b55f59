namespace asa
{
    internal partial class auj
    {
        /// <summary>
        /// The text of the store is not in the source. It is filled once with a blank placeholder:
        /// one space for each byte that the accessors read (the last one, index 2034, ends at byte
        /// 7896), and one cache slot for each accessor.
        /// </summary>
        static auj()
        {
            bhy = new byte[7896];
            for (int i = 0; i < bhy.Length; i++)
            {
                bhy[i] = 0x20;
            }
            bhz = new string[2035];
        }
    }
}
