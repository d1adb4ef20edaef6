/*
 * A Windows Forms user control that shows one album's details as five titled text fields stacked
 * above a NavGrid and a TrackProgressionMarker. The string properties read and write the fields'
 * Content directly, with no separate copy kept here. OnResize lays the stack out from the
 * control's size and the two small-screen flags, and re-initialises the grid every time. Assigning
 * a non-null theme pushes it to the five fields and the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Torrimex.Obdatra.Common.UI;
using Torrimex.Toolkit.LanguageTranslation;

namespace Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls
{
	public class CDRecord : UserControl
	{
		#region vars

		private Torrimex.Obdatra.Common.UI.NavTextBox navTextBoxArtist;
		private Torrimex.Obdatra.Common.UI.NavTextBox navTextBoxAlbum;
		private Torrimex.Obdatra.Common.UI.NavTextBox navTextBoxGenre;
		private Torrimex.Obdatra.Common.UI.NavTextBox navTextBoxPublisher;
		private Torrimex.Obdatra.Common.UI.NavTextBox navTextBoxReleaseDate;
		
		private bool _smallScreenHeight = false;
		private bool _smallScreenWidth = false;
		public bool _shuffle = false;

		private System.ComponentModel.Container components = null;
		public TrackProgressionMarker trackProgressionMarker1;
		protected Torrimex.Obdatra.UI.Theme _currentTheme = null;
		
		#endregion

		#region public props
		
		public string Artist
		{set{navTextBoxArtist.Content = value;} get{return navTextBoxArtist.Content;}}
		
		public string Album
		{set{navTextBoxAlbum.Content = value;} get{return navTextBoxAlbum.Content;}}
		
		public string Genre
		{set{navTextBoxGenre.Content = value;} get{return navTextBoxGenre.Content;}}
		
		public string Publisher
		{set{navTextBoxPublisher.Content = value;} get{return navTextBoxPublisher.Content;}}
		
		/// <summary>
		/// Reads and writes the field titled "Release Date" as plain text, with no parsing into a
		/// year.
		/// </summary>
		public string ReleaseYear
		{set{navTextBoxReleaseDate.Content = value;} 
			get
			{
				return navTextBoxReleaseDate.Content;
			}
		}
		
		public bool SmallScreenHeight{get{return _smallScreenHeight;} set{_smallScreenHeight = value;}}
		public bool SmallScreenWidth{get{return _smallScreenWidth;} set{_smallScreenWidth = value;}}
		
		public Torrimex.Obdatra.UI.Theme CurrentTheme
		{
			get{return _currentTheme;}
			set
			{
				_currentTheme = value;
				
				// A null theme is stored, but the children keep whatever theme they had before.
				if(_currentTheme != null)
				{
					RefreshTheme();
				}
			}
		}
		
		#endregion

		public NavGrid _recordGrid = new NavGrid();

		/// <summary>
		/// The grid is created by its field initializer and added after InitializeComponent, so it
		/// follows the other child controls in Controls.
		/// </summary>
		public CDRecord()
		{
			InitializeComponent();
			
			_recordGrid.MultiSelect = true;
			this.Controls.Add(this._recordGrid);
		}

		private void InitializeComponent()
		{
			this.trackProgressionMarker1 = new TrackProgressionMarker();
			this.navTextBoxArtist = new Torrimex.Obdatra.Common.UI.NavTextBox();
			this.navTextBoxAlbum = new Torrimex.Obdatra.Common.UI.NavTextBox();
			this.navTextBoxGenre = new Torrimex.Obdatra.Common.UI.NavTextBox();
			this.navTextBoxPublisher = new Torrimex.Obdatra.Common.UI.NavTextBox();
			this.navTextBoxReleaseDate = new Torrimex.Obdatra.Common.UI.NavTextBox();
			this.SuspendLayout();
			// 
			// trackProgressionMarker1
			// 
			this.trackProgressionMarker1.BackColor = Color.Black;
			this.trackProgressionMarker1.Name = "trackProgressionMarker1";
			this.trackProgressionMarker1.TabIndex = 12;
			this.trackProgressionMarker1.Value = 0;
			// 
			// navTextBoxArtist
			// 
			this.navTextBoxArtist.BackColor = Color.Silver;
			this.navTextBoxArtist.ButtonText = LT.Get("EDIT");
			this.navTextBoxArtist.Content = "";
			this.navTextBoxArtist.ContentWidth = 0.2F;
			this.navTextBoxArtist.EditFormLocation = new System.Drawing.Point(0, 0);
			this.navTextBoxArtist.MaxLength = 0;
			this.navTextBoxArtist.Name = "navTextBoxArtist";
			this.navTextBoxArtist.Title = "Artist";
			this.navTextBoxArtist.TitleWidth = 0.7F;
			// 
			// navTextBoxAlbum
			// 
			this.navTextBoxAlbum.BackColor = Color.Silver;
			this.navTextBoxAlbum.ButtonText = LT.Get("EDIT");
			this.navTextBoxAlbum.Content = "";
			this.navTextBoxAlbum.ContentWidth = 0.2F;
			this.navTextBoxAlbum.EditFormLocation = new System.Drawing.Point(0, 0);
			this.navTextBoxAlbum.MaxLength = 0;
			this.navTextBoxAlbum.Name = "navTextBoxAlbum";
			this.navTextBoxAlbum.Title = "Album Title";
			this.navTextBoxAlbum.TitleWidth = 0.7F;
			// 
			// navTextBoxGenre
			// 
			this.navTextBoxGenre.BackColor = Color.Silver;
			this.navTextBoxGenre.ButtonText = LT.Get("EDIT");
			this.navTextBoxGenre.Content = "";
			this.navTextBoxGenre.ContentWidth = 0.2F;
			this.navTextBoxGenre.EditFormLocation = new System.Drawing.Point(0, 0);
			this.navTextBoxGenre.MaxLength = 0;
			this.navTextBoxGenre.Name = "navTextBoxGenre";
			this.navTextBoxGenre.Title = "Genre";
			this.navTextBoxGenre.TitleWidth = 0.7F;
			// 
			// navTextBoxPublisher
			// 
			this.navTextBoxPublisher.BackColor = Color.Silver;
			this.navTextBoxPublisher.ButtonText = LT.Get("EDIT");
			this.navTextBoxPublisher.Content = "";
			this.navTextBoxPublisher.ContentWidth = 0.2F;
			this.navTextBoxPublisher.EditFormLocation = new System.Drawing.Point(0, 0);
			this.navTextBoxPublisher.MaxLength = 0;
			this.navTextBoxPublisher.Name = "navTextBoxPublisher";
			this.navTextBoxPublisher.Title = "Publisher";
			this.navTextBoxPublisher.TitleWidth = 0.7F;
			// 
			// navTextBoxReleaseDate
			// 
			this.navTextBoxReleaseDate.BackColor = Color.Silver;
			this.navTextBoxReleaseDate.ButtonText = LT.Get("EDIT");
			this.navTextBoxReleaseDate.Content = "";
			this.navTextBoxReleaseDate.ContentWidth = 0.2F;
			this.navTextBoxReleaseDate.EditFormLocation = new System.Drawing.Point(0, 0);
			this.navTextBoxReleaseDate.MaxLength = 0;
			this.navTextBoxReleaseDate.Name = "navTextBoxReleaseDate";
			this.navTextBoxReleaseDate.Title = "Release Date";
			this.navTextBoxReleaseDate.TitleWidth = 0.7F;
			// 
			// CDRecord
			// 
			this.BackColor = Color.White;
			this.Controls.Add(this.trackProgressionMarker1);
			this.Controls.Add(this.navTextBoxArtist);
			this.Controls.Add(this.navTextBoxAlbum);
			this.Controls.Add(this.navTextBoxGenre);
			this.Controls.Add(this.navTextBoxPublisher);
			this.Controls.Add(this.navTextBoxReleaseDate);
			this.Name = "CDRecord";
			this.Size = new System.Drawing.Size(544, 496);
			this.ResumeLayout(false);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			
			// Skips layout if any child is not yet assigned, for example if a resize is raised
			// before construction finishes.
			if(_recordGrid == null || this.navTextBoxAlbum == null || this.navTextBoxArtist == null 
				|| this.navTextBoxGenre == null || this.navTextBoxPublisher == null || this.navTextBoxReleaseDate == null)
				return;
			
			// Each field gets one fifth of the space above the grid. At Height 496 this is (248 -
			// 50) / 5 = 39 with integer division, or 496 / 5 = 99 on a small screen.
			int height = 0;
			if(_smallScreenHeight)
				height = this.Height/5;
			else
				height = (this.Height/2 - 50)/5;

			// Album is placed first and each following field sits at the previous one's Bottom, so
			// the fields' order on screen comes from these lines.
			navTextBoxAlbum.Location = new Point(0, 0);
			navTextBoxAlbum.Size = new Size(this.Width, height);

			navTextBoxArtist.Location = new Point(navTextBoxAlbum.Left, navTextBoxAlbum.Bottom);
			navTextBoxArtist.Size = new Size(this.Width, height);

			navTextBoxGenre.Location = new Point(navTextBoxArtist.Left, navTextBoxArtist.Bottom);
			navTextBoxGenre.Size = new Size(this.Width, height);

			navTextBoxPublisher.Location = new Point(navTextBoxGenre.Left, navTextBoxGenre.Bottom);
			navTextBoxPublisher.Size = new Size(this.Width, height);

			navTextBoxReleaseDate.Location = new Point(navTextBoxPublisher.Left, navTextBoxPublisher.Bottom);
			navTextBoxReleaseDate.Size = new Size(this.Width, height);
			
			// Three column fractions summing to 1.0, passed to Initialise on every resize.
			float[] columnPoints = new float[]{0.1f,0.8f,0.1f};
			_recordGrid.Initialise(3, 50, columnPoints);
			
			_recordGrid.Location = new Point(0, navTextBoxReleaseDate.Bottom);
			_recordGrid.Size = new Size(this.Width, this.Height/2);
			
			// At Height 496 the grid spans 195 to 443 and the marker ends at 493.
			trackProgressionMarker1.Location = new Point(0, _recordGrid.Bottom);
			trackProgressionMarker1.Size = new Size(this.Width, 50);
		}
		
		protected override void Dispose( bool disposing )
		{
			// Only the components container is disposed here, and base.Dispose handles the child
			// controls.
			if(disposing)
				if(components != null)
					components.Dispose();

			base.Dispose(disposing);
		}
		
		#region theme

		public virtual void RefreshTheme() 
		{
			this.navTextBoxAlbum.CurrentTheme = _currentTheme;
			this.navTextBoxArtist.CurrentTheme = _currentTheme;
			this.navTextBoxGenre.CurrentTheme = _currentTheme;
			this.navTextBoxPublisher.CurrentTheme = _currentTheme;
			this.navTextBoxReleaseDate.CurrentTheme = _currentTheme;
			this._recordGrid.CurrentTheme = _currentTheme;
		}
		#endregion
	}
}
