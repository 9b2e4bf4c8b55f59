/*
 * Runs PIC's conversions between text and numbers, lists and points under a thread culture set per
 * test, so both decimal signs are checked. InCulture swaps the culture for one block and puts it
 * back.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Autodesk.Revit.DB;
using Revit.SDK.Samples.DALVAVAN.CS;
using Xunit;

namespace DALVAVAN.Tests
{
    /// <summary>PIC's text rules: numbers, lists and points to and from text, in the culture the add-in runs in.</summary>
    public class PicTextTests
    {
        private static void InCulture(string name, System.Action body)
        {
            CultureInfo was = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            // The finally block restores the culture even when an assertion throws, so later tests
            // run in the culture they expect.
            try { body(); } finally { Thread.CurrentThread.CurrentCulture = was; }
        }

        [Fact]
        public void NumbersReadWithEitherDecimalSignAndUpToTheSeparator()
        {
            InCulture("pt-BR", () =>
            {
                Assert.Equal(1.5, PIC.str_to_num("1,5"));
                // Either decimal sign reads as the decimal point, whatever the culture.
                Assert.Equal(1.5, PIC.str_to_num("1.5"));
                Assert.Equal(",", PIC.get_sDec());
            });
            InCulture("en-US", () =>
            {
                Assert.Equal(1.5, PIC.str_to_num("1,5"));
                // Reading stops at the separator, so "12.5;x" gives 12.5.
                Assert.Equal(12.5, PIC.str_to_num("12.5;x", ";"));
                Assert.Equal(0, PIC.str_to_num(null));
            });
        }

        [Fact]
        public void NumbersWriteRoundedHalfUpWithCarryPaddingAndNoNegativeZero()
        {
            InCulture("en-US", () =>
            {
                // Rounding is half up to the two places asked, and 1.999 carries up to "2.00".
                Assert.Equal("2.35", PIC.num_to_str(2.345, false, 1, 2));
                Assert.Equal("2.00", PIC.num_to_str(1.999, false, 1, 2));
                Assert.Equal("-4", PIC.num_to_str(-3.6, false, 1, 0));
                Assert.Equal("2.00", PIC.num_to_str(2, false, 1, 2));
                // Small values come out in fixed notation, never exponent form.
                Assert.Equal("0.000015", PIC.num_to_str(1.5E-05, false, 1, 6));
                // -0.001 rounds to zero and prints "0.00", with no minus sign.
                Assert.Equal("0.00", PIC.num_to_str(-0.001, false, 1, 2));
                // The true flag converts feet to millimetres: 1 ft gives 304.8, which rounds to
                // 305.
                Assert.Equal("305", PIC.num_to_str(1, true, 0, 0));
                // The last flag drops trailing zeros, so 1.5 at three places prints "1.5".
                Assert.Equal("1.5", PIC.num_to_str(1.5, false, 1, 3, true));
            });
            InCulture("pt-BR", () => Assert.Equal("2,35", PIC.num_to_str(2.345, false, 1, 2)));
        }

        [Fact]
        public void ListsSplitOnEverySeparatorAndJoinBack()
        {
            Assert.Equal(new List<string> { "a", "", "b" }, PIC.str_to_list("a,,b", ","));
            // A leading separator yields a leading empty item, and the separator may be longer
            // than one character.
            Assert.Equal(new List<string> { "", "x", "y" }, PIC.str_to_list("%%x%%y", "%%"));
            Assert.Equal(new List<string> { "a,b" }, PIC.str_to_list("a,b", ""));
            Assert.Null(PIC.str_to_list(null, ","));
            // A null separator joins the items with a space.
            Assert.Equal("a b", PIC.list_to_str(new List<string> { "a", "b" }, null));
            Assert.Equal("a|b", PIC.list_to_str(PIC.str_to_list("a|b", "|"), "|"));
        }

        [Fact]
        public void PointsWriteInParenthesesAndReadFromMillimetres()
        {
            InCulture("en-US", () =>
            {
                // Coordinates print to four places in parentheses: -0.12345 becomes -0.1235.
                Assert.Equal("(1.5 2.0000 -0.1235)", PIC.point_to_str(new XYZ(1.5, 2, -0.12345)));
                // The true flag reads millimetres, so 304.8 becomes 1 ft.
                XYZ p = PIC.str_to_point("304.8 609.6 0", true);
                Assert.True(p.IsAlmostEqualTo(new XYZ(1, 2, 0), 1e-9));
                Assert.Equal("(305 610 0)", PIC.point_to_str(new XYZ(1, 2, 0), true, 1, 0));
            });
        }
    }
}
