/*
 * Checks HDMPlay's header texts and album art, and its TrackSelected and AlbumFinished events
 * through in-order and shuffled play. It also checks the progress marker over time, three layouts
 * at 544 by 496, and how a theme reaches HDMPlay and CDRecord. Player builds grids whose row codes
 * are 10 plus the row index and records each chosen track as a row index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls;
using Torrimex.Obdatra.UI;
using Xunit;

public class HDMPlayTests
{
    /// <summary>
    /// Rows 0..count-1 with the codes 10, 11, ... so that a track ID is told apart from a row index.
    /// </summary>
    static HDMPlay Player(int count, List<int> tracks)
    {
        HDMPlay play = new HDMPlay();
        for (int i = 0; i < count; i++)
            play._tracksGrid.AddRow((10 + i).ToString(), (i + 1).ToString(), "Track " + i, "3:00");
        // Subtracting 10 turns the raised TrackID back into a row index. As the shown number is i
        // + 1, a pass also shows that TrackID comes from the row code.
        play.TrackSelected += delegate(object sender, TrackSelectedEventArgs e) { tracks.Add(e.TrackID - 10); };
        return play;
    }

    static Label LabelWithText(Control control, string text)
    {
        return control.Controls.OfType<Label>().Single(l => l.Text == text);
    }

    [Fact]
    public void AlbumDetailsShowTheTextsAndTheArtOrThePlaceholder()
    {
        HDMPlay play = new HDMPlay();
        PictureBox art = play.Controls.OfType<PictureBox>().Single();
        // A 17 by 9 image is easy to tell apart from the 200 by 200 image expected when the file
        // is missing or not an image.
        string cover = Path.GetTempFileName();
        using (Bitmap bitmap = new Bitmap(17, 9))
            bitmap.Save(cover, System.Drawing.Imaging.ImageFormat.Png);

        play.DisplayHeaderInformation("The Artist", "The Album", "Jazz", cover, "", "", 180);
        Assert.NotNull(LabelWithText(play, "The Artist"));
        Assert.NotNull(LabelWithText(play, "The Album"));
        Assert.NotNull(LabelWithText(play, "Jazz"));
        Assert.Equal(new Size(17, 9), art.Image.Size);

        play.DisplayHeaderInformation("A", "B", "C", cover + ".missing", "", "", 180);
        Assert.Equal(new Size(200, 200), art.Image.Size);

        play.AlbumArt = cover;
        // Overwriting the same path with text makes the second AlbumArt assignment meet a file
        // that is not an image, and the 200 by 200 image is expected again.
        File.WriteAllText(cover, "not an image");
        play.AlbumArt = cover;
        Assert.Equal(new Size(200, 200), art.Image.Size);
    }

    [Fact]
    public void ChoosingARowRaisesItsCodeAndAClearingClickPutsItBack()
    {
        List<int> tracks = new List<int>();
        HDMPlay play = Player(3, tracks);

        Ui.ClickRow(play._tracksGrid, 1, 50);
        Assert.Equal(new[] { 1 }, tracks);

        // The second click clears row 1. Tracks keeping one entry shows that neither that click
        // nor the following SetRowSelected raised another TrackSelected, while row 1 ends
        // selected.
        Ui.ClickRow(play._tracksGrid, 1, 50);
        play._tracksGrid.SetRowSelected(1, true, true);
        Assert.Equal(1, play._tracksGrid.CurrentSelectedRowIndex);
        Assert.Equal(new[] { 1 }, tracks);
    }

    [Fact]
    public void InOrderPlayStepsAndWrapsAndFinishesTheAlbum()
    {
        List<int> tracks = new List<int>();
        HDMPlay play = Player(3, tracks);
        int finished = 0;
        play.AlbumFinished += delegate { finished++; };

        play.StartTracks();
        play.PlayNext(false);
        play.PlayNext(false);
        play.PlayNext(false);
        Assert.Equal(0, finished);
        play.PlayPrevious();
        play.PlayNext(true);
        Assert.Equal(1, finished);
        play.RepeatList();
        // Traced: start plays 0 and two steps play 1 and 2. The next step wraps to 0 without
        // AlbumFinished, and previous goes from 0 back to 2. PlayNext(true) then goes on to 0 and
        // raises AlbumFinished once, and RepeatList plays 0 again.
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 0, 0 }, tracks);
    }

    [Fact]
    public void ShufflePlaysEachRowOnceAndRetracesWhatWasPlayed()
    {
        List<int> tracks = new List<int>();
        HDMPlay play = Player(5, tracks);
        int finished = 0;
        play.AlbumFinished += delegate { finished++; };

        play.StartTracks();
        // The first StartTracks plays row 0 in order. After shuffle is turned on, the next four
        // plays cover rows 1 to 4 once each.
        play.ShuffleTracks(true, false);
        play.StartTracks();
        for (int i = 0; i < 3; i++)
            play.PlayNext(false);
        Assert.Equal(new[] { 1, 2, 3, 4 }, tracks.Skip(1).OrderBy(t => t));
        // Two steps back and one forward retrace the history: the fourth and third played rows,
        // then the fourth again.
        play.PlayPrevious();
        play.PlayPrevious();
        play.PlayNext(false);
        Assert.Equal(new[] { tracks[3], tracks[2], tracks[3] }, tracks.Skip(5));
        play.PlayNext(false);
        Assert.Equal(0, finished);
        play.PlayNext(false);
        Assert.Equal(1, finished);

        tracks.Clear();
        play.RepeatList();
        for (int i = 0; i < 5; i++)
            play.PlayNext(false);
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, tracks.OrderBy(t => t));
        Assert.Equal(2, finished);

        // With shuffle turned on after rows 0, 1 and 2 were played in order, the three steps play
        // only rows 3 and 4, and the album finishes on the third.
        play.ShuffleTracks(false, false);
        play.StartTracks();
        play.PlayNext(false);
        play.PlayNext(false);
        play.ShuffleTracks(true, true);
        tracks.Clear();
        play.PlayNext(false);
        play.PlayNext(false);
        play.PlayNext(false);
        Assert.Equal(new[] { 3, 4 }, tracks.OrderBy(t => t));
        Assert.Equal(3, finished);

        // A one-row album finishes on the first step after shuffle is turned on. Tracks and
        // finished are shared with the earlier player, hence the count of 4.
        HDMPlay single = Player(1, tracks);
        single.AlbumFinished += delegate { finished++; };
        single.StartTracks();
        single.ShuffleTracks(true, false);
        single.StartTracks();
        single.PlayNext(false);
        Assert.Equal(4, finished);
    }

    [Fact]
    public void TheMarkerFollowsTheTrackSecondBySecond()
    {
        HDMPlay play = new HDMPlay();
        play.DisplayHeaderInformation("A", "B", "C", "", "", "", 10);
        Ui.Pump(2.5);
        int value = play.trackProgressionMarker1.Value;
        // The marker holds a percentage of the length last given, 10 seconds here, so Ui.Pump(2.5)
        // is expected to bring it near 25; the range leaves room for timer slack.
        Assert.InRange(value, 10, 30);

        play.PauseTrackProgressMarker();
        Ui.Pump(1.5);
        play.SetTrackProgressionMarker(90);
        // While the marker is paused, neither the passing time nor SetTrackProgressionMarker moves
        // it.
        Assert.Equal(value, play.trackProgressionMarker1.Value);

        play.RestartTrackProgressMarker();
        Ui.Pump(1.5);
        Assert.True(play.trackProgressionMarker1.Value > value);

        play.StopTrackProgressMarker();
        Assert.Equal(0, play.trackProgressionMarker1.Value);
    }

    /// <summary>
    /// The small-screen flags are set while the control has no size, and the real size is set last;
    /// the bounds checked are those after that final size change.
    /// </summary>
    static HDMPlay LaidOut(bool smallScreenWidth, bool smallScreenHeight)
    {
        HDMPlay play = new HDMPlay();
        play.Size = Size.Empty;
        play.SmallScreenWidth = smallScreenWidth;
        play.SmallScreenHeight = smallScreenHeight;
        play.Size = new Size(544, 496);
        return play;
    }

    [Fact]
    public void TheLayoutsPlaceAndShowTheParts()
    {
        HDMPlay play = LaidOut(false, false);
        PictureBox art = play.Controls.OfType<PictureBox>().Single();
        Label artistHeader = LabelWithText(play, "Artist");
        // In the full layout the art takes the top-left 181 by 198 and the Artist header sits
        // beside it at x 181. The grid runs from 198 to 446, and the marker takes the last 50
        // pixels.
        Assert.Equal(new Rectangle(0, 0, 181, 198), art.Bounds);
        Assert.Equal(new Rectangle(181, 66, 90, 66), artistHeader.Bounds);
        Assert.Equal(new Rectangle(0, 198, 544, 248), play._tracksGrid.Bounds);
        Assert.Equal(new Rectangle(0, 446, 544, 50), play.trackProgressionMarker1.Bounds);
        Assert.True(artistHeader.Visible);

        play = LaidOut(true, false);
        art = play.Controls.OfType<PictureBox>().Single();
        // A narrow width gives the art the full width and hides the header labels. Adding a short
        // height gives the art the whole control and hides the grid and marker.
        Assert.Equal(new Rectangle(0, 0, 544, 198), art.Bounds);
        Assert.Equal(new Rectangle(0, 198, 544, 248), play._tracksGrid.Bounds);
        Assert.False(LabelWithText(play, "Artist").Visible);
        Assert.True(play._tracksGrid.Visible);

        play = LaidOut(true, true);
        art = play.Controls.OfType<PictureBox>().Single();
        Assert.Equal(new Rectangle(0, 0, 544, 496), art.Bounds);
        Assert.False(play._tracksGrid.Visible);
        Assert.False(play.trackProgressionMarker1.Visible);
    }

    [Fact]
    public void AThemeColoursHDMPlayAndReachesCDRecordsFieldsAndGrid()
    {
        Theme theme = new Theme();
        theme.SetColor("EntertainmentControlBackColor", Color.Navy);
        theme.SetColor("EntertainmentControlForeColor", Color.Yellow);
        theme.SetColor("NavTextBoxBackColor", Color.Teal);
        theme.SetColor("NavGridBackColor", Color.Maroon);

        HDMPlay play = new HDMPlay();
        play.CurrentTheme = theme;
        Assert.All(play.Controls.OfType<Label>(), l => Assert.Equal(Color.Navy, l.BackColor));
        Assert.All(play.Controls.OfType<Label>(), l => Assert.Equal(Color.Yellow, l.ForeColor));
        Assert.Equal(Color.Navy, play.Controls.OfType<PictureBox>().Single().BackColor);
        Assert.Equal(Color.Maroon, play._tracksGrid.BackColor);

        CDRecord record = new CDRecord();
        record.CurrentTheme = theme;
        // CDRecord's fields take NavTextBoxBackColor. The theme holds no NavTextBoxForeColor, so
        // they keep their own fore colour.
        Assert.All(record.Controls.OfType<Torrimex.Obdatra.Common.UI.NavTextBox>(), f => Assert.Equal(Color.Teal, f.BackColor));
        Assert.Equal(Color.Maroon, record._recordGrid.BackColor);
    }
}
