/*
 * Checks that sizing an HDVPlay pane places it at (4, 4) with the given width and height.
 */
using System.Drawing;
using Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls;
using Xunit;

public class HDVPlayTests
{
    [Fact]
    public void SetWindowSizeSizesThePaneAtFourFour()
    {
        HDVPlay pane = new HDVPlay();
        pane.SetWindowSize(320, 240);
        // So 320 by 240 must give x 4, y 4, width 320, height 240.
        Assert.Equal(new Rectangle(4, 4, 320, 240), pane.Bounds);
    }
}
