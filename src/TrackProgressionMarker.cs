using System;
using System.Drawing;
using System.Windows.Forms;

namespace Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls
{
    /// <summary>
    /// Bar that fills the played part of its width in its ForeColor from Value, a percentage.
    /// </summary>
    public class TrackProgressionMarker : System.Windows.Forms.Control
    {
        #region PRIVATE
        private int _value = 0;
        #endregion

        #region PUBLIC
        /// <summary>
        /// A value past 100 paints the bar full, as a track's timer can run past its end.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Invalidate();
            }
        }
        #endregion

        public TrackProgressionMarker()
        {
            this.ForeColor = Color.Silver;
            this.ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = this.ClientSize.Width * Math.Min(_value, 100) / 100;
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
                e.Graphics.FillRectangle(brush, 0, 0, width, this.ClientSize.Height);
        }
    }
}
