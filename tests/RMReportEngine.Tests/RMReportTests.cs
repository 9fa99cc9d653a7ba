/*
 * Checks that ToBorlandColor puts red in the low byte and blue in the high byte, giving 0x332211
 * for red 0x11, green 0x22, blue 0x33.
 */
using System.Drawing;
using Xunit;

namespace RMReportEngine.Tests
{
    public class RMReportTests
    {
        [Fact]
        public void ToBorlandColorPacksBlueGreenRed()
        {
            Assert.Equal(0x33 * 65536 + 0x22 * 256 + 0x11, new RMReport().ToBorlandColor(Color.FromArgb(0x11, 0x22, 0x33)));
        }
    }
}
