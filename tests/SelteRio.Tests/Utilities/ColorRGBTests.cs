/*
 * Checks ColorRGB's HSL conversion and its casts to and from System.Drawing.Color.
 */
using System.Drawing;
using SelteRio.Utilities.ColorUtilities;
using Xunit;

namespace SelteRio.Tests.Utilities;

public class ColorRGBTests
{
    /// <summary>
    /// Hue 0 and hue 1 must both give pure red, so the hue wraps at 1.
    /// </summary>
    [Theory]
    [InlineData(0.0)]
    [InlineData(1.0)]
    public void RedHueGivesRed(double hue)
    {
        Color color = ColorRGB.FromHSL(hue, 1, 0.5);

        Assert.Equal(Color.FromArgb(255, 255, 0, 0), color);
    }

    [Fact]
    public void HslRoundTripsThroughSystemDrawingColor()
    {
        var rgb = ColorRGB.FromHSL(1.0 / 3, 0.5, 0.25);
        var back = (ColorRGB)(Color)rgb;

        // Hue 1/3 is green. With S 0.5 and L 0.25 the chroma is 0.25 and the offset 0.125, giving
        // 0.125·255≈32 and 0.375·255≈96.
        Assert.Equal((32, 96, 32), (back.R, back.G, back.B));
        Assert.Equal(1.0 / 3, back.H, 2);
        Assert.Equal(0.5, back.S, 2);
        Assert.Equal(0.25, back.L, 2);
    }
}
