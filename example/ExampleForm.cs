/*
 * Builds a window that puts an HDMPlay, a CDRecord and an HDVPlay on three tabs, above a strip of
 * buttons that drive the player. The constructor fills both grids from the Tracks table, giving
 * each row its 1-based position as code, and hooks two player events. When a track is chosen,
 * _player_TrackSelected turns that code back into a table row and passes the player the header
 * texts and the track's length in seconds. The player and the record share one Theme.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls;
using Torrimex.Obdatra.UI;

/// <summary>
/// Hosts the three controls, one to a tab, as the larger program does.
/// </summary>
public class ExampleForm : Form
{
    /// <summary>
    /// Each row holds a title and a length in seconds as text; row i gets the code i + 1, which
    /// _player_TrackSelected undoes.
    /// </summary>
    private static readonly string[,] Tracks = { { "Opening", "95" }, { "Second Thoughts", "130" }, { "Interlude", "62" }, { "Closing", "184" } };
    private HDMPlay _player = new HDMPlay();

    [STAThread]
    public static void Main()
    {
        Application.Run(new ExampleForm());
    }

    public ExampleForm()
    {
        Text = "Entertainment controls";
        ClientSize = new Size(560, 580);
        CDRecord record = new CDRecord();
        for (int i = 0; i < Tracks.GetLength(0); i++)
        {
            string code = (i + 1).ToString();
            // For example "95" becomes 95 seconds and prints as "1:35". The colon must be escaped
            // in a TimeSpan custom format, and "m" shows only the minutes part, so the lengths
            // here stay under an hour.
            string length = TimeSpan.FromSeconds(int.Parse(Tracks[i, 1])).ToString(@"m\:ss");
            _player._tracksGrid.AddRow(code, code, Tracks[i, 0], length);
            record._recordGrid.AddRow(code, code, Tracks[i, 0], length);
        }
        _player.TrackSelected += new TrackSelectedDelegate(_player_TrackSelected);
        _player.AlbumFinished += new AlbumCompletedDelegate(_player_AlbumFinished);
        record.Artist = "The Example Band";
        record.Album = "Four Tracks";
        record.Genre = "Jazz";
        record.Publisher = "In House";
        record.ReleaseYear = "2026";

        // The theme holds no NavGrid or NavTextBox names, so grids and fields keep their own
        // colours.
        Theme theme = new Theme();
        theme.SetColor("EntertainmentControlBackColor", Color.DimGray);
        theme.SetColor("EntertainmentControlForeColor", Color.White);
        _player.CurrentTheme = theme;
        record.CurrentTheme = theme;

        HDVPlay video = new HDVPlay();
        video.BackColor = Color.Black;
        video.SetWindowSize(536, 488);

        FlowLayoutPanel buttons = new FlowLayoutPanel();
        buttons.Dock = DockStyle.Bottom;
        buttons.Height = 34;
        AddButton(buttons, "Start", delegate { _player.StartTracks(); });
        AddButton(buttons, "Previous", delegate { _player.PlayPrevious(); });
        AddButton(buttons, "Next", delegate { _player.PlayNext(false); });
        AddButton(buttons, "Repeat", delegate { _player.RepeatList(); });
        AddButton(buttons, "Shuffle on", delegate { _player.ShuffleTracks(true, true); });
        AddButton(buttons, "Shuffle off", delegate { _player.ShuffleTracks(false, false); });

        TabControl tabs = new TabControl();
        tabs.Dock = DockStyle.Fill;
        AddTab(tabs, "Music", _player);
        AddTab(tabs, "CD record", record);
        AddTab(tabs, "Video", video);
        // The Fill tabs are added before the Bottom panel, so the panel is docked first and the
        // tabs take only the space left above it.
        Controls.Add(tabs);
        Controls.Add(buttons);
    }

    private static void AddButton(Control parent, string text, EventHandler click)
    {
        Button button = new Button();
        button.Text = text;
        button.Click += click;
        parent.Controls.Add(button);
    }

    private static void AddTab(TabControl tabs, string text, Control control)
    {
        TabPage page = new TabPage(text);
        page.Controls.Add(control);
        tabs.TabPages.Add(page);
    }

    private void _player_TrackSelected(object sender, TrackSelectedEventArgs e)
    {
        // The codes run from 1 to 4, so TrackID 2, for instance, gives row 1 and its length of 130
        // seconds.
        int row = e.TrackID - 1;
        _player.DisplayHeaderInformation("The Example Band", "Four Tracks", "Jazz", "", "In House", "2026", int.Parse(Tracks[row, 1]));
        _player.RestartTrackProgressMarker();
    }

    private void _player_AlbumFinished(object sender, EventArgs e)
    {
        Text = "Entertainment controls - album finished";
    }
}
