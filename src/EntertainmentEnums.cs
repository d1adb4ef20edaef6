namespace Torrimex.Obdatra.Applications.Entertainment.EntertainmentControls
{
    /*The following enumeration defines if there are multiple empty fields in 
 * the music entry field.Or if the user wants to maintain the music comment 
    field/publisher.*/
    [System.Reflection.Obfuscation(Feature = "renaming")]
    public enum EntryField
    {
        /// <summary>
        /// Values are explicit from 0, so adding a member in the middle shifts every value after
        /// it.
        /// </summary>
        Artist = 0,
        Album,
        Genre,
        Publisher,
        ReleaseYear
    };
    /// <summary>
    /// An enumeration containing the 4 valid modes for the Maintain Music Form
    /// this is used to indicate what viewmodel to load.
    /// </summary>
    [System.Reflection.Obfuscation(Feature = "renaming")]
    public enum MaintainMusicModes
    {
        /// <summary>
        /// Numbered from 0, with one mode for each view model the maintenance form can load.
        /// </summary>
        MaintainPortableDrive = 0,
        MaintainMusicPlaylist,
        MaintainVideoPlaylist,
        MaintainMusicFileProperties
    }
}
