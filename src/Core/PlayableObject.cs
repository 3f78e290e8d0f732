using System;

namespace SmartPlay.Core
{
    /// <summary>
    /// Something the player can open and play: a local file or an online stream.
    /// </summary>
    public abstract class PlayableObject
    {
        private PlayableObjectLoadException loadException;
        private AudioTagInformation tagInfomation;
        private string source;

        protected PlayableObject(string source, AudioTagInformation tagInfomation)
        {
            this.source = source;
            this.tagInfomation = tagInfomation;
        }

        /// <summary>
        /// The reason the last load failed, or null.
        /// </summary>
        public PlayableObjectLoadException LoadException
        {
            get
            {
                return loadException;
            }
            set
            {
                loadException = value;
            }
        }

        /// <summary>
        /// Tags read so far; they arrive while the object plays.
        /// </summary>
        public AudioTagInformation TagInfomation
        {
            get
            {
                return tagInfomation;
            }
        }

        /// <summary>
        /// Opens the object non-blocking; a failure shows later in the sound's open state.
        /// </summary>
        public FMOD.Sound CreateSound(FMOD.System system)
        {
            FMOD.Sound sound = null;
            system.createStream(this.source, FMOD.MODE.NONBLOCKING, ref sound);
            return sound;
        }

        /// <summary>
        /// The name shown while the tags hold no title.
        /// </summary>
        protected abstract string Name
        {
            get;
        }

        /// <summary>
        /// "Artist - Title" once the tags hold them, else Name; a failed load's reason follows in
        /// brackets.
        /// </summary>
        public string DisplayTitle
        {
            get
            {
                string title = this.Name;
                if (this.tagInfomation.Title != "")
                {
                    title = this.tagInfomation.Artist != "" ? this.tagInfomation.Artist + " - " + this.tagInfomation.Title : this.tagInfomation.Title;
                }
                if (this.loadException != null)
                {
                    title += " (" + this.loadException.Message + ")";
                }
                return title;
            }
        }
    }
}
