/*
 * Pins down which property types GridViewFilterRow.IsNumeric accepts. int, int?, decimal and char
 * pass, while string, bool, DateTime and the Position enum, plain or nullable, fail.
 */
using System;
using Xunit;

namespace Ticket226810_CustomFilterRow.Tests
{
    public class GridViewFilterRowTests
    {
        [Fact]
        public void IsNumericTellsWhichColumnsGetTheDigitsOnlyBox()
        {
            Assert.True(GridViewFilterRow.IsNumeric(typeof(int)));
            Assert.True(GridViewFilterRow.IsNumeric(typeof(int?)));
            Assert.True(GridViewFilterRow.IsNumeric(typeof(decimal)));
            Assert.True(GridViewFilterRow.IsNumeric(typeof(char)));
            Assert.False(GridViewFilterRow.IsNumeric(typeof(string)));
            Assert.False(GridViewFilterRow.IsNumeric(typeof(bool)));
            Assert.False(GridViewFilterRow.IsNumeric(typeof(DateTime)));
            Assert.False(GridViewFilterRow.IsNumeric(typeof(Position)));
            // Position? fails although int? passes, so being nullable doesn't decide the answer by
            // itself.
            Assert.False(GridViewFilterRow.IsNumeric(typeof(Position?)));
        }
    }
}
