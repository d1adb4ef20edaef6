/*
 * Checks CDRecord at 544 by 496 in several ways. Its field properties mirror the NavTextBox
 * contents and follow edits made through their buttons. The fields, grid and marker sit at fixed
 * bounds in both height modes, and the record grid keeps several rows selected. Edit drives the
 * modal edit form from a timer, since the button's click does not return while that form is open.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls;
using Torrimex.Obdatra.Common.UI;
using Xunit;

public class CDRecordTests
{
    static NavTextBox Field(CDRecord record, string name)
    {
        return (NavTextBox)record.Controls["navTextBox" + name];
    }

    /// <summary>
    /// Clicks the field's EDIT button and, once the edit form is up, types the text and presses
    /// OK, or closes the form where text is null.
    /// </summary>
    static void Edit(NavTextBox field, string text)
    {
        // A Windows Forms timer ticks on the UI thread, so it keeps firing inside ShowDialog's
        // modal loop and can reach the form there.
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            // The edit form takes the field's Title as its caption, which is how it is found among
            // the open forms.
            Form editForm = Application.OpenForms.OfType<Form>().SingleOrDefault(f => f.Text == field.Title);
            if (editForm == null)
                return;
            // Stopped before acting, so a later tick cannot act a second time or touch another
            // form.
            timer.Stop();
            if (text == null)
                editForm.Close();
            else
            {
                editForm.Controls.OfType<TextBox>().Single().Text = text;
                editForm.Controls.OfType<Button>().Single().PerformClick();
            }
        };
        timer.Start();
        field.Controls.OfType<Button>().Single().PerformClick();
        timer.Dispose();
    }

    static CDRecord Shown(bool smallScreenHeight)
    {
        Form form = new Form();
        CDRecord record = new CDRecord();
        record.Size = Size.Empty;
        record.SmallScreenHeight = smallScreenHeight;
        form.Controls.Add(record);
        form.Show();
        record.Size = new Size(544, 496);
        return record;
    }

    [Fact]
    public void TheFieldsCarryTheRecordAndAreEditedThroughTheirButtons()
    {
        CDRecord record = Shown(false);
        record.Artist = "ar";
        record.Album = "al";
        record.Genre = "ge";
        record.Publisher = "pu";
        record.ReleaseYear = "1999";
        Assert.Equal(new[] { "ar", "al", "ge", "pu", "1999" },
            new[] { "Artist", "Album", "Genre", "Publisher", "ReleaseDate" }.Select(n => Field(record, n).Content));

        Edit(Field(record, "Artist"), "New Artist");
        Assert.Equal("New Artist", record.Artist);
        Edit(Field(record, "Genre"), null);
        Assert.Equal("ge", record.Genre);

        // The fields step down by 39 pixels, Album first. The five of them end at 195, where the
        // grid starts, and the grid's 248 pixels end at 443, where the 50-pixel marker begins.
        Assert.Equal(new[] { 0, 39, 78, 117, 156 },
            new[] { "Album", "Artist", "Genre", "Publisher", "ReleaseDate" }.Select(n => Field(record, n).Top));
        Assert.Equal(new Rectangle(0, 195, 544, 248), record._recordGrid.Bounds);
        Assert.Equal(new Rectangle(0, 443, 544, 50), record.trackProgressionMarker1.Bounds);
        record.FindForm().Close();

        record = Shown(true);
        Assert.Equal(new Rectangle(0, 396, 544, 99), Field(record, "ReleaseDate").Bounds);
        record.FindForm().Close();
    }

    [Fact]
    public void TheRecordGridKeepsSeveralRowsSelected()
    {
        CDRecord record = new CDRecord();
        record._recordGrid.AddRow("1", "1", "One", "3:00");
        record._recordGrid.AddRow("2", "2", "Two", "3:00");
        record._recordGrid.AddRow("3", "3", "Three", "3:00");
        // Both rows stay selected only if the grid allows multiple selection, since NavGrid
        // otherwise clears the other rows when one is selected.
        Ui.ClickRow(record._recordGrid, 0, 50);
        Ui.ClickRow(record._recordGrid, 2, 50);
        Assert.Equal(new[] { "1", "3" }, record._recordGrid.SelectedRowCodes());
    }
}
