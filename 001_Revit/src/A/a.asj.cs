namespace A
{
    internal partial class a
    {
        /// <summary>
        /// The failure preprocessor the import (a.FamilyLoading.cs) and the B commands install on their
        /// transactions: the one that drops warnings, a.deleteEFailPrepro, under its other name.
        /// </summary>
        internal class asj : deleteEFailPrepro
        {
        }
    }
}
