/*
 * Shows the current track's album art and details above a track grid and a progress marker, and
 * steps the grid's selection through the tracks in order or shuffled. StartTracks, PlayNext,
 * PlayPrevious and RepeatList select grid rows; when the grid raises RowSelected, the handler
 * turns the row's code into a TrackSelected event. DisplayHeaderInformation fills the labels,
 * zeroes the position and starts a one-second timer that advances the marker while it is enabled.
 * Shuffle keeps played and unplayed row-index lists plus a cursor into the played list, all built
 * by ShuffleTracks before shuffled navigation.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls;
using Torrimex.Obdatra.Common;
using Torrimex.Obdatra.Common.UI;
using Torrimex.Toolkit.LanguageTranslation;
using Torrimex.Obdatra.UI;

namespace Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls
{
    public class HDMPlay : System.Windows.Forms.UserControl
    {
        #region EVENTS
        /// <summary>
        /// Handlers are kept in _TrackSelectedEvents through these accessors; the grid's
        /// row-selection handler is what raises the event.
        /// </summary>
        public event TrackSelectedDelegate TrackSelected
        {
            add { _TrackSelectedEvents += value; }
            remove { _TrackSelectedEvents -= value; }
        }
        /// <summary>
        /// Does nothing when no handler is attached; being virtual, a subclass can intercept every
        /// track selection here.
        /// </summary>
        public virtual void OnTrackSelected(TrackSelectedEventArgs e)
        {
            if (_TrackSelectedEvents != null) { _TrackSelectedEvents(this, e); }
        }

        public event AlbumCompletedDelegate AlbumFinished
        {
            add { _AlbumFinishedEvents += value; }
            remove { _AlbumFinishedEvents -= value; }
        }
        /// <summary>
        /// PlayNext calls this with null arguments, so handlers must not rely on e being non-null.
        /// </summary>
        public virtual void OnAlbumFinished(EventArgs e)
        {
            if (_AlbumFinishedEvents != null) 
            {
                _AlbumFinishedEvents(this, e); 
            }
        }
        #endregion
        #region PRIVATE
        private System.ComponentModel.Container components;
        /// <summary>
        /// Row indexes in the order shuffle has played them; null until ShuffleTracks first runs
        /// with shuffle on, so it must run before any shuffled PlayNext or PlayPrevious.
        /// </summary>
        private ArrayList _playedTracks = null;
        /// <summary>
        /// Row indexes shuffle has not yet drawn; PlayNext and StartTracks move a random entry from
        /// here into _playedTracks.
        /// </summary>
        private ArrayList _unplayedTracks = null;
        /// <summary>
        /// Index into _playedTracks of the track now playing under shuffle; PlayPrevious moves it
        /// back through the history and PlayNext forward again before drawing anything new.
        /// </summary>
        private int _previous = 0;
        private Label _lblArtist = new Label();
        private Label _lblAlbum = new Label();
        private Label _lblGenre = new Label();
        private Label _labelArtistHeader = new Label();
        private Label _labelAlbumHeader = new Label();
        private Label _labelGenreHeader = new Label();
        private PictureBox _pictureBoxAlbumArt = new PictureBox();
        private string _Album = string.Empty;
        private string _Artist = string.Empty;
        private string _Genre = string.Empty;
        /// <summary>
        /// The timer adds elapsed seconds to the position, so the percentage in
        /// SetTrackProgressionMarker is right only when this duration is also in seconds.
        /// </summary>
        private double _currentTrackDuration = 0;
        private double _currentTrackPosition = 0;        
        /// <summary>
        /// Read only by OnResize, so changing either flag alters the layout at the next resize;
        /// when both are set, the small-height layout wins.
        /// </summary>
        private bool _smallScreenHeight = false;
        private bool _smallScreenWidth  = false; 
        /// <summary>
        /// Last row index this control selected or saw selected; the row-selection handler
        /// re-selects it when the grid reports that nothing is selected.
        /// </summary>
        private int _currentSelected = 0;
        private Theme _currentTheme;
        /// <summary>
        /// Resource-name prefix for the built-in default album image used when the given art file
        /// is missing or fails to load.
        /// </summary>
        private string _imagePathBase;
        private TrackSelectedDelegate _TrackSelectedEvents;
        private AlbumCompletedDelegate _AlbumFinishedEvents;
        #endregion
        #region PUBLIC
        /// <summary>
        /// Setting a theme recolours the labels, picture box and grid at once; setting null is
        /// stored but leaves the current colours in place.
        /// </summary>
        public Theme CurrentTheme
        {
            get { return _currentTheme; }
            set 
            { 
                _currentTheme = value;
                if (_currentTheme != null)
                    RefreshTheme();                
            }
        }

        public bool SmallScreenHeight
        {
            get { return _smallScreenHeight; }
            set { _smallScreenHeight = value; }
        }

        public bool SmallScreenWidth
        {
            get { return _smallScreenWidth; }
            set { _smallScreenWidth = value; }
        }

        /// <summary>
        /// Album, Artist and Genre only store text; the on-screen labels are filled by
        /// DisplayHeaderInformation, not by these properties.
        /// </summary>
        public string Album 
        {
            get {return _Album;}
            set {_Album = value;}
        }
        public string Artist 
        {
            get {return _Artist;}
            set {_Artist = value;}
        }
        public string Genre
        {
            get {return _Genre;}
            set {_Genre = value;}
        }
       
        /// <summary>
        /// Write-only: loads the file if it exists, else the built-in default image, which also
        /// replaces a file that throws while loading. The previous image is disposed only after the
        /// new one is shown, and if no image could be obtained at all the old one stays.
        /// </summary>
        public string AlbumArt
        {
            set
            {
                Image image = null;
                try
                {
                    if (System.IO.File.Exists(value))
                        image = Image.FromFile(value);
                    else
                        image = ImageLoader.IL.GetBitmap(_imagePathBase + ".Entertainment.DefaultImageLarge.jpg");
                }
                catch
                {
                    image = ImageLoader.IL.GetBitmap(_imagePathBase + ".Entertainment.DefaultImageLarge.jpg");
                }
                if (image != null)
                {
                    Image old = _pictureBoxAlbumArt.Image;
                    _pictureBoxAlbumArt.Image = image;
                    if (old != null)
                        old.Dispose();
                }
            }
        }             

        /// <summary>
        /// These colour properties map directly onto the BackColor of this control or of one child
        /// control.
        /// </summary>
        public Color PaneColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        public Color PictureBoxColor
        {
            get { return _pictureBoxAlbumArt.BackColor; }
            set { _pictureBoxAlbumArt.BackColor = value; }
        }

        public Color GenreLabelColor
        {
            get { return _lblGenre.BackColor; }
            set { _lblGenre.BackColor = value; }
        }

        public Color AlbumLabelColor
        {
            get { return _lblAlbum.BackColor; }
            set { _lblAlbum.BackColor = value; }
        }

        public Color ArtistLabelColor
        {
            get { return _lblArtist.BackColor; }
            set { _lblArtist.BackColor = value; }
        }

        public Color AlbumHeaderColor
        {
            get { return _labelAlbumHeader.BackColor; }
            set { _labelAlbumHeader.BackColor = value; }
        }

        public Color ArtistHeaderColor
        {
            get { return _labelArtistHeader.BackColor; }
            set { _labelArtistHeader.BackColor = value; }
        }

        public Color GenreHeaderColor
        {
            get { return _labelGenreHeader.BackColor; }
            set { _labelGenreHeader.BackColor = value; }
        } 
        #endregion
       
        /// <summary>
        /// The row codes of this grid must convert to integers, since the row-selection handler
        /// turns the first selected code into a track ID.
        /// </summary>
        public Torrimex.Obdatra.Common.UI.NavGrid _tracksGrid = new Torrimex.Obdatra.Common.UI.NavGrid();
        /// <summary>
        /// Set by ShuffleTracks; when true, navigation uses the played and unplayed lists instead
        /// of row order.
        /// </summary>
        public bool _shuffle = false;
        public System.Windows.Forms.Timer _trackTimer; 
        
              
        
        /// <summary>
        /// Its Enabled flag doubles as the pause state: the timer tick and both
        /// SetTrackProgressionMarker overloads change nothing while it is false.
        /// </summary>
        public TrackProgressionMarker trackProgressionMarker1 = new TrackProgressionMarker();

        /// <summary>
        /// Builds every child control in code and adds it to Controls; none is positioned here,
        /// since sizes and visibility are set in OnResize.
        /// </summary>
        public HDMPlay()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Created stopped; DisplayHeaderInformation enables it when a track's details arrive.
            _trackTimer = new Timer();
            // Ticks once a second, advancing the position while the marker runs.
            _trackTimer.Interval = 1000;
            _trackTimer.Tick += new EventHandler(_trackTimer_Tick);
            _tracksGrid.Visible = true;
            _tracksGrid.MultiSelect = false;
            _tracksGrid.RowSelected += new Torrimex.Obdatra.Common.UI.GridRowClickedEventHandler(_tracksGrid_RowSelected);
            _tracksGrid.BackColor = Color.Black;
            this.Controls.Add(_tracksGrid);
            _pictureBoxAlbumArt.Visible = true;
            _pictureBoxAlbumArt.BackColor = System.Drawing.Color.Silver;
            _pictureBoxAlbumArt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Controls.Add(_pictureBoxAlbumArt);
            _lblArtist.Visible = true;
            _lblArtist.BackColor = System.Drawing.Color.Silver;
            _lblArtist.TextAlign = ContentAlignment.MiddleLeft;
            _lblArtist.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Controls.Add(_lblArtist);
            _lblAlbum.Visible = true;
            _lblAlbum.BackColor = System.Drawing.Color.Silver;
            _lblAlbum.TextAlign = ContentAlignment.MiddleLeft;
            _lblAlbum.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Controls.Add(_lblAlbum);
            _lblGenre.Visible = true;
            _lblGenre.BackColor = System.Drawing.Color.Silver;
            _lblGenre.TextAlign = ContentAlignment.MiddleLeft;
            _lblGenre.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Controls.Add(_lblGenre);
            _labelArtistHeader.Visible = true;
            _labelArtistHeader.BackColor = System.Drawing.Color.Silver;
            // Header captions are looked up through LT.Get once, here.
            _labelArtistHeader.Text = LT.Get("Artist");
            _labelArtistHeader.TextAlign = ContentAlignment.MiddleLeft;
            _labelArtistHeader.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Controls.Add(_labelArtistHeader);
            _labelAlbumHeader.Visible = true;
            _labelAlbumHeader.BackColor = System.Drawing.Color.Silver;
            _labelAlbumHeader.Text = LT.Get("Album");
            _labelAlbumHeader.TextAlign = ContentAlignment.MiddleLeft;
            _labelAlbumHeader.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Controls.Add(_labelAlbumHeader);
            _labelGenreHeader.Visible = true;
            _labelGenreHeader.BackColor = System.Drawing.Color.Silver;
            _labelGenreHeader.Text = LT.Get("Genre");
            _labelGenreHeader.TextAlign = ContentAlignment.MiddleLeft;
            _labelGenreHeader.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Controls.Add(_labelGenreHeader);
            
            trackProgressionMarker1.Visible = true;            
            this.Controls.Add(trackProgressionMarker1);

            // AlbumArt and DisplayHeaderInformation append a resource name to this prefix to fetch
            // the default image.
            _imagePathBase = AppSettingsHelper.ImageResourceBasePath;

        }

        

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The timer is not held in components, so it is disposed here on its own.
				_trackTimer.Dispose();
			}
			base.Dispose( disposing );
		}

        #region OVERRIDES
        /// <summary>
        /// Lays out one of three arrangements from the current size and the small-screen flags;
        /// each resize also reinitialises the grid's three columns and row height.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Small height: only the album art, filling the whole control; every label, the grid
            // and the marker are hidden.
            if (_smallScreenHeight)
            {                 
                _pictureBoxAlbumArt.Location = new Point(0, 0); _pictureBoxAlbumArt.Size = new Size(this.Width, this.Height);                
                _labelAlbumHeader.Visible = false; _labelArtistHeader.Visible = false; _labelGenreHeader.Visible = false; _lblAlbum.Visible = false; _lblArtist.Visible = false;  _lblGenre.Visible = false;
                _tracksGrid.Visible = false;
                trackProgressionMarker1.Visible = false;
            }
            else if (_smallScreenWidth)
            {
                _labelAlbumHeader.Visible = false; _labelArtistHeader.Visible = false; _labelGenreHeader.Visible = false; _lblAlbum.Visible = false; _lblArtist.Visible = false; _lblGenre.Visible = false;
                _tracksGrid.Visible = true;
                trackProgressionMarker1.Visible = true;
                _pictureBoxAlbumArt.Location = new Point(0, 0); _pictureBoxAlbumArt.Size = new Size(this.Width, (this.Height / 2) - 50);
                float[] gridCol = new float[] { 0.2f, 0.6f, 0.2f };
                // Three columns at 20%, 60% and 20% of the width, in rows 50 px high.
                _tracksGrid.Initialise(3, 50, gridCol);
                _tracksGrid.Location = new Point(0, _pictureBoxAlbumArt.Bottom); _tracksGrid.Size = new Size(this.Width, this.Height / 2);
                             
                trackProgressionMarker1.Location = new Point(0, _tracksGrid.Bottom); trackProgressionMarker1.Size = new Size(this.Width, 50); 
            }
            else
            {
                // Full layout: art in the left third, headers in the next sixth and values in the
                // remaining half, stacked in three rows beside the art.
                _labelAlbumHeader.Visible = true; _labelArtistHeader.Visible = true; _labelGenreHeader.Visible = true; _lblAlbum.Visible = true; _lblArtist.Visible = true; _lblGenre.Visible = true;
                _tracksGrid.Visible = true;
                trackProgressionMarker1.Visible = true;
                // Three label rows share the art's height. For a 600 by 500 control: (250 - 50) /
                // 3 = 66, art 200 by 200, headers at x 200 width 100, values at x 300 width 300,
                // grid at y 200 height 250, marker at y 450.
                int rowHeight = ((this.Height / 2) - 50) / 3;
                _pictureBoxAlbumArt.Location = new Point(0, 0); _pictureBoxAlbumArt.Size = new Size(this.Width / 3, (this.Height / 2) - 50);
                _labelAlbumHeader.Location = new Point(_pictureBoxAlbumArt.Right, 0); _labelAlbumHeader.Size = new Size(this.Width / 6, rowHeight);
                _labelArtistHeader.Location = new Point(_labelAlbumHeader.Left, _labelAlbumHeader.Bottom); _labelArtistHeader.Size = new Size(this.Width / 6, rowHeight); 
                _labelGenreHeader.Location = new Point(_labelArtistHeader.Left, _labelArtistHeader.Bottom); _labelGenreHeader.Size = new Size(this.Width / 6, rowHeight);
                _lblAlbum.Location = new Point(_labelAlbumHeader.Right, _labelAlbumHeader.Top); _lblAlbum.Size = new Size(this.Width / 2, rowHeight);
                _lblArtist.Location = new Point(_labelArtistHeader.Right, _labelArtistHeader.Top); _lblArtist.Size = new Size(this.Width / 2, rowHeight);
                _lblGenre.Location = new Point(_labelGenreHeader.Right, _labelGenreHeader.Top); _lblGenre.Size = new Size(this.Width / 2, rowHeight);
                float[] gridCol = new float[] { 0.2f, 0.6f, 0.2f };
                _tracksGrid.Initialise(3, 50, gridCol);
                
                _tracksGrid.Location = new Point(0, _pictureBoxAlbumArt.Bottom); _tracksGrid.Size = new Size(this.Width, this.Height / 2);
                trackProgressionMarker1.Location = new Point(0, _tracksGrid.Bottom); trackProgressionMarker1.Size = new Size(this.Width, 50);
                
                
            }
        }
        #endregion

        #region EVENTHANDLERS
        /// <summary>
        /// With at least one row selected, records the index, scrolls it into view and raises
        /// TrackSelected carrying the first selected row's code as an integer. When the grid
        /// reports no selection, the last known row is selected again so a deselection does not
        /// leave the grid empty.
        /// </summary>
        private void _tracksGrid_RowSelected(object sender, Torrimex.Obdatra.Common.UI.GridRowSelectedEventArgs e)
        {
            if( e.NumRowsSelected > 0 )
            {
                _currentSelected = e.SelectedRowIndex;
                //always scoll the selected row to the correct position
                _tracksGrid.ScrollToRowIndex(_tracksGrid.CurrentSelectedRowIndex);
                
                TrackSelectedEventArgs trackSelectedEventArgs = new TrackSelectedEventArgs();
                trackSelectedEventArgs.TrackID = Convert.ToInt32(_tracksGrid.SelectedRowCodes()[0]);
                OnTrackSelected(trackSelectedEventArgs);
            }
            else
            {                
                _tracksGrid.SetRowSelected(_currentSelected, true, false);
            }
        }


        private void _trackTimer_Tick(object sender, EventArgs e)
        {
            // A paused or stopped marker holds its position.
            if (trackProgressionMarker1.Enabled)
            {
                // With the 1000 ms interval each tick adds 1.0 second, and the result is converted
                // to a percentage at once.
                _currentTrackPosition += _trackTimer.Interval / 1000.0;
                SetTrackProgressionMarker();
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Copies one back colour and one fore colour from the theme onto every header, value label
        /// and the picture box, then passes the theme to the grid. It needs a non-null
        /// _currentTheme, which the CurrentTheme setter checks before calling it.
        /// </summary>
        protected virtual void RefreshTheme()
        {
            //album label colors                                
            AlbumHeaderColor = _currentTheme.GetColor("EntertainmentControlBackColor");
            _labelAlbumHeader.ForeColor = _currentTheme.GetColor("EntertainmentControlForeColor");
            AlbumLabelColor = _currentTheme.GetColor("EntertainmentControlBackColor");
            _lblAlbum.ForeColor = _currentTheme.GetColor("EntertainmentControlForeColor");
            //artist label colors
            ArtistHeaderColor = _currentTheme.GetColor("EntertainmentControlBackColor");
            _labelArtistHeader.ForeColor = _currentTheme.GetColor("EntertainmentControlForeColor");
            ArtistLabelColor = _currentTheme.GetColor("EntertainmentControlBackColor");
            _lblArtist.ForeColor = _currentTheme.GetColor("EntertainmentControlForeColor");
            //genre label colors
            GenreHeaderColor = _currentTheme.GetColor("EntertainmentControlBackColor");
            _labelGenreHeader.ForeColor = _currentTheme.GetColor("EntertainmentControlForeColor");
            GenreLabelColor = _currentTheme.GetColor("EntertainmentControlBackColor");
            _lblGenre.ForeColor = _currentTheme.GetColor("EntertainmentControlForeColor");
            //picturebox color
            PictureBoxColor = _currentTheme.GetColor("EntertainmentControlBackColor");
            //nav grid color
            _tracksGrid.CurrentTheme = _currentTheme;
        }
        /// <summary>
        /// Builds the shuffle lists from the grid's current row. Mid-play with 10 rows and row 3
        /// current: played is 0 to 3, unplayed 4 to 9 and _previous is 3. Otherwise with row 3
        /// current: played holds only 3, unplayed the other nine rows, and _previous is left as it
        /// was. Turning shuffle off empties both lists but keeps them allocated.
        /// </summary>
        public void ShuffleTracks(bool shuffle, bool inProgress)
        {
            _shuffle = shuffle;
             if (shuffle)//if we need to shuffle
            {
                if (inProgress)                 
                {
                    //case where shuffle was selected in the middle of a list playing so set variables according to this scenario
                    _previous = _tracksGrid.CurrentSelectedRowIndex;
                    int playedTracks = _tracksGrid.CurrentSelectedRowIndex + 1;
                    int unplayedTracks = _tracksGrid.RowCount - playedTracks;
                    // Constructor arguments here are only initial capacities; the lists grow as
                    // entries are added.
                    _unplayedTracks = new ArrayList(unplayedTracks);
                    _playedTracks = new ArrayList(playedTracks);    
                    //populate played songs list with the current tracks that have been played so far
                    for (int i = 0; i < playedTracks; i++)
                    {
                        _playedTracks.Add(i);
                    }
                    //populate the unplayed tracks with the tracks to play
                    for (int i = playedTracks; i < _tracksGrid.RowCount; i++)
                    {
                        _unplayedTracks.Add(i);
                    } 
                }                
                else 
                {
                    int currentTrack = _tracksGrid.CurrentSelectedRowIndex;
                    int unplayedTracks = _tracksGrid.RowCount - currentTrack;
                    _playedTracks = new ArrayList(1);
                    _unplayedTracks = new ArrayList(unplayedTracks);
                    _playedTracks.Add(currentTrack);
                    for (int i = 0; i < _tracksGrid.RowCount; i++)
                    {
                        if (i != currentTrack)
                            _unplayedTracks.Add(i);
                    } 
                }                    
            }
            else//reset the variables
            {
                if (_unplayedTracks != null)
                    _unplayedTracks.Clear();
                if (_playedTracks != null)
                    _playedTracks.Clear();  
            }           
        }      

        public void DisplayHeaderInformation(
            string pArtist,
            string pAlbum,
            string pGenre,            
            string pImage,
            string pPublisher,
            string pReleaseDate,
            double pDuration)
        {
            _lblAlbum.Text = pAlbum;
            _lblArtist.Text = pArtist;
            _lblGenre.Text = pGenre;
            //set the track duration
            _currentTrackDuration = pDuration;
            _currentTrackPosition = 0;
            //reset the track progress
            SetTrackProgressionMarker();
            //start timer to refresh track progress
            _trackTimer.Enabled = true;
            Image image = null;
            try
            {
                if (System.IO.File.Exists(pImage))
                    image = Image.FromFile(pImage);
                else
                    image = ImageLoader.IL.GetBitmap(_imagePathBase + ".Entertainment.DefaultImageLarge.jpg");
            }
            catch
            {
                image = ImageLoader.IL.GetBitmap(_imagePathBase + ".Entertainment.DefaultImageLarge.jpg");
            }
            if (image != null)
            {
                Image old = _pictureBoxAlbumArt.Image;
                _pictureBoxAlbumArt.Image = image;
                if (old != null)
                    old.Dispose();
            }
        }

        /// <summary>
        /// Shuffled: first replays history ahead of _previous, then draws a random unplayed row,
        /// and when none is left stops the marker, rebuilds the lists from the current row and
        /// raises AlbumFinished. In order: advances one row; from the last row it wraps to the
        /// first, and only when automatic is true also stops the marker and raises AlbumFinished.
        /// </summary>
        public void PlayNext(bool automatic)
        {
            if (_shuffle)//if we're using shuffle method to play the list
            {
                // History step: with played 3, 7, 1 and _previous at 0 after going back twice,
                // this moves _previous to 1 and selects row 7.
                if (_previous < _playedTracks.Count - 1 && _previous > -1)//if there is some previous songs played already
                {
                    _previous++;
                    _tracksGrid.SetRowSelected((int)_playedTracks[_previous], true, true);

                }
                else if (_unplayedTracks.Count > 0)//otherwise pick some random track to play which has not been played yet
                {
                    // _previous is set to the count before the Add, so it ends up indexing the
                    // entry just appended; with three played, it becomes 3 and the drawn row lands
                    // at index 3.
                    _previous = _playedTracks.Count;
                    Random ranNum = new Random();
                    // Next(0, n) returns an index from 0 to n - 1, so any remaining unplayed entry
                    // can be drawn.
                    int track = ranNum.Next(0, _unplayedTracks.Count);
                    int trackSelect = (int)_unplayedTracks[track];
                    // Remove deletes by value; the row indexes in these lists are distinct, so
                    // exactly the drawn entry goes.
                    _unplayedTracks.Remove(trackSelect);
                    _playedTracks.Add(trackSelect);
                    _tracksGrid.SetRowSelected(trackSelect, true, true);
                }
                else//end of playing the list
                { 
                    StopTrackProgressMarker();
                    //reset shuffle variables
                    ShuffleTracks(true, false);
                    OnAlbumFinished(null); 
                }
            }
            else//otherwise go to next track normally
            {
                if (_tracksGrid.CurrentSelectedRowIndex < _tracksGrid.RowCount - 1)
                {
                     _tracksGrid.SetRowSelected(_tracksGrid.CurrentSelectedRowIndex + 1, true, true );                 
                }
                else if (automatic)
                {
                    // Stopping first zeroes the marker while it is still enabled, before the wrap
                    // to row 0.
                    StopTrackProgressMarker();        
                    //reached end of the list so select the first item
                    _tracksGrid.SetRowSelected(0, true, true);
                    //player is currently playing an album                    
                    OnAlbumFinished(null);
                }                
                else
                    _tracksGrid.SetRowSelected(0, true, true);
            }
            // Keeps _currentSelected in step with the grid so the row-selection handler can
            // restore it after a deselection.
            _currentSelected = _tracksGrid.CurrentSelectedRowIndex;
            //always scoll the selected row to the correct position
            _tracksGrid.ScrollToRowIndex(_tracksGrid.CurrentSelectedRowIndex);
        }

        /// <summary>
        /// Shuffled: steps _previous back one entry and selects that history row, doing nothing at
        /// the first entry; with played 3, 7, 1 and _previous 2 it selects row 7. In order: moves
        /// up one row, wrapping from the first row to the last.
        /// </summary>
        public void PlayPrevious()
        {//go to previous playable track            
            if (_shuffle == true)
            {
                if (_previous > 0)
                {
                    _previous--;
                    // When _previous lies beyond the end of _playedTracks, it still moves back but
                    // nothing is selected.
                    if (_playedTracks.Count > _previous)
                    {
                        int track = (int)_playedTracks[_previous];
                        _tracksGrid.SetRowSelected(track, true, true);
                    }
                }                
            }
            else if (_tracksGrid.CurrentSelectedRowIndex > 0)
            {
                _tracksGrid.SetRowSelected(_tracksGrid.CurrentSelectedRowIndex - 1, true, true); //get the previous track by decrementing the counter
            }
            else//restart from the end of the list
            {
                _tracksGrid.SetRowSelected(_tracksGrid.RowCount - 1, true, true);
            }
            _currentSelected = _tracksGrid.CurrentSelectedRowIndex;
            //always scoll the selected row to the correct position
            _tracksGrid.ScrollToRowIndex(_tracksGrid.CurrentSelectedRowIndex);
        }        
        /// <summary>
        /// Selects nothing if the grid has no rows.
        /// </summary>
        public void StartTracks()
        {
            if (_shuffle)//depends if we are using shuffle or not 
            {
                // Shuffling builds its lists from the grid's current row, so that row stays played
                // and is not the first track drawn unless it is the only one.
                ShuffleTracks(true, false);
                // A single track leaves nothing unplayed, so the current row is drawn again.
                if (_unplayedTracks.Count == 0)
                {
                    _unplayedTracks.AddRange(_playedTracks);
                    _playedTracks.Clear();
                }
                // Set before the Add so _previous indexes the track about to be appended, matching
                // PlayNext.
                _previous = _playedTracks.Count;
                Random ranNum = new Random();
                int track = ranNum.Next(0, _unplayedTracks.Count);
                int trackSelect = (int)_unplayedTracks[track];
                _unplayedTracks.Remove(trackSelect);
                _playedTracks.Add(trackSelect);
                _currentSelected = trackSelect;
                _tracksGrid.SetRowSelected(trackSelect, true, true);
            }
            else//otherwise go to first track in the list     
            {
                // In order, playback always starts from the first row.
                _currentSelected = 0;
                _tracksGrid.SetRowSelected(0, true, true);
            }
            //always scoll the selected row to the correct position
            _tracksGrid.ScrollToRowIndex(_tracksGrid.CurrentSelectedRowIndex);
        }
        /// <summary>
        /// Converts the position to a whole percentage of the duration, truncating: 45 s into a 180
        /// s track gives 25. A zero duration gives 0 rather than dividing by zero, and nothing is
        /// written while the marker is disabled.
        /// </summary>
        public void SetTrackProgressionMarker()
        {
            int tracksProgress = 0;
            if(_currentTrackDuration != 0)  
                tracksProgress = (int)(_currentTrackPosition * 100 / _currentTrackDuration);  
            if (trackProgressionMarker1.Enabled)
                trackProgressionMarker1.Value = tracksProgress;
        }
        /// <summary>
        /// Sets the marker to a raw value from the caller, skipped while the marker is disabled; it
        /// does not change the stored position.
        /// </summary>
        public void SetTrackProgressionMarker(int position)
        {
            if (trackProgressionMarker1.Enabled)
                trackProgressionMarker1.Value = position;
        }

        /// <summary>
        /// Pausing only disables the marker; the timer keeps ticking, but ticks add no time while
        /// it is disabled.
        /// </summary>
        public void PauseTrackProgressMarker()
        {
            trackProgressionMarker1.Enabled = false;
        }
        /// <summary>
        /// Re-enables the marker so ticks advance the position again from where it stopped; the
        /// shown value catches up on the next tick.
        /// </summary>
        public void RestartTrackProgressMarker()
        {
            trackProgressionMarker1.Enabled = true; 
        }
        /// <summary>
        /// Order matters: the zero is written while the marker is still enabled, because
        /// SetTrackProgressionMarker skips disabled markers.
        /// </summary>
        public void StopTrackProgressMarker()
        {
            _currentTrackPosition = 0;
            //reset the track progress to 0
            SetTrackProgressionMarker();
            trackProgressionMarker1.Enabled = false;             
        }
        /// <summary>
        /// Restarts the list. Shuffled: clears the current selection, selects a random row, then
        /// rebuilds the lists, which read the grid's current row after the new selection so the
        /// drawn row is the only played entry. In order: selects row 0, clearing it first when it
        /// is already current.
        /// </summary>
        public void RepeatList()
        {           
            if (_shuffle)//depends if we are using shuffle or not so mix the track and start again 
            {
                int randomTrack;
                Random ranNum = new Random();
                // Any row from 0 to RowCount - 1, the current one included.
                randomTrack = ranNum.Next(0, this._tracksGrid.RowCount);      
                _tracksGrid.SetRowSelected(_tracksGrid.CurrentSelectedRowIndex, false, false);      
                _tracksGrid.SetRowSelected(randomTrack, true, true);
                ShuffleTracks(true, false);
            }
            else//otherwise go to first track in the list 
            {
                if (_tracksGrid.CurrentSelectedRowIndex == 0)//weird but otherwise event method wont be called
                    _tracksGrid.SetRowSelected(0, false, false);   
                _tracksGrid.SetRowSelected(0, true, true);
            }
             // Synchronises _currentSelected with the grid after either branch.
             _currentSelected = _tracksGrid.CurrentSelectedRowIndex;
            //always scoll the selected row to the correct position
             _tracksGrid.ScrollToRowIndex(_tracksGrid.CurrentSelectedRowIndex);
        }
        #endregion 

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{            
            this.BackColor = System.Drawing.Color.Black;
            // 
            // HDMPlay
            // 
            this.Name = "HDMPlay";
            this.Size = new System.Drawing.Size(544, 496);            
		}        
		#endregion
    }
}
