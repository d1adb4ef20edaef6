/*
 * Carries the track ID that HDMPlay puts into each TrackSelected event, converted to an integer
 * from the code of the grid row just selected.
 */
namespace Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls
{
    public class TrackSelectedEventArgs : System.EventArgs 
    {
        #region PRIVATE
        private int _trackID;
        #endregion

        #region PUBLIC
        public int TrackID
        {
            get{return _trackID;}
            set{_trackID = value;}
        }
        #endregion 
        public TrackSelectedEventArgs(){}
    }
    public delegate void TrackSelectedDelegate(object sender, TrackSelectedEventArgs e);
}
