using System;

namespace SmartPlay.Core
{
    /// <summary>
    /// Tells which player actions make sense now; each property is computed from the player's
    /// state at the time it is read.
    /// </summary>
    public class EnableHelper
    {
        private PlayerCore player;

        public EnableHelper(PlayerCore player)
        {
            this.player = player;
        }

        /// <summary>
        /// Play starts the playlist while stopped and resumes while paused.
        /// </summary>
        public bool Play
        {
            get
            {
                return player.Playlist.Count > 0 && (player.State == PlayerCore.CoreState.Stopped || player.Paused);
            }
        }

        public bool Pause
        {
            get
            {
                return player.State == PlayerCore.CoreState.Playing;
            }
        }

        public bool Stop
        {
            get
            {
                return player.State != PlayerCore.CoreState.Stopped;
            }
        }

        /// <summary>
        /// True when the current object has an entry after it in the playlist.
        /// </summary>
        public bool Next
        {
            get
            {
                int index = player.Playlist.IndexOf(player.CurrentPlayableObject);
                return index >= 0 && index < player.Playlist.Count - 1;
            }
        }

        public bool Previous
        {
            get
            {
                return player.Playlist.IndexOf(player.CurrentPlayableObject) > 0;
            }
        }

        /// <summary>
        /// Seeking needs a playing object of known length.
        /// </summary>
        public bool Seek
        {
            get
            {
                return player.State == PlayerCore.CoreState.Playing && player.PlayLength > 0;
            }
        }
    }
}
