/*
 * Holds the display-mode strings for a play list view, each naming one level or a
 * backslash-separated order of levels such as genre, then artist, then album.
 */
namespace Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls
{
    internal class Constants
    {
        //Define the MaintainPlayList mode
        internal class MaintainPlayListDisplayMode
        {
            /// <summary>
            /// The doubled backslash in each literal yields one backslash, so this value reads
            /// Artist\Album.
            /// </summary>
            public const string Artist_Album = "Artist\\Album";
            public const string Genre_Album = "Genre\\Album";
            public const string Genre_Artist = "Genre\\Artist";
            public const string Genre_Artist_Album = "Genre\\Artist\\Album";
            public const string Album = "Album";
            public const string Artist = "Artist";
            public const string Genre = "Genre";
            public const string Playlist = "Playlist";
        }//end of MaintainPlayListDisplayMode
        public Constants()
        {
        }
    }
}
