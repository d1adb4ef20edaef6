using System.Windows.Forms;

namespace Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls
{
	/// <summary>
	/// Video pane whose size is set by its owner.
	/// </summary>
	public class HDVPlay : System.Windows.Forms.UserControl
	{
		#region PRIVATE
        private System.ComponentModel.Container components;
        #endregion
		public HDVPlay()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

        /// <summary>
        /// Always places the pane 4 px in from the parent's top-left, whatever size is passed.
        /// </summary>
        public void SetWindowSize(int width, int height)
        {
            this.Height = height;
            this.Width = width;
            this.Location = new System.Drawing.Point(4, 4);
        }
	}
}
