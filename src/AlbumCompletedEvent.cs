/*
 * Declares the handler signature that HDMPlay uses for its AlbumFinished event.
 */
namespace Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls
{
    public delegate void AlbumCompletedDelegate(object sender, System.EventArgs e);
}
