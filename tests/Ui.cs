using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Torrimex.Obdatra.Common.UI;

// The controls run on the thread that made them, one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What a user does to the controls: a click on a grid row, and time passing in the message loop.
/// </summary>
static class Ui
{
    public static void ClickRow(NavGrid grid, int row, int rowHeight)
    {
        MethodInfo onMouseClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
        onMouseClick.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, row * rowHeight + rowHeight / 2, 0) });
    }

    public static void Pump(double seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }
}
