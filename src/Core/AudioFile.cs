using System;

namespace SmartPlay.Core
{
    /// <summary>
    /// A local audio file.
    /// </summary>
    public class AudioFile : PlayableObject
    {
        private string path;
        private int length;

        /// <summary>
        /// Opens the file once to read its length; throws PlayableObjectLoadException when it
        /// cannot be opened.
        /// </summary>
        public AudioFile(PlayerCore player, string path)
            : base(path, AudioTagInformation.CreateFromFile(path))
        {
            this.path = path;
            FMOD.Sound sound = null;
            FMOD.RESULT result = player.FMODSystem.createStream(path, FMOD.MODE.DEFAULT, ref sound);
            if (result != FMOD.RESULT.OK)
            {
                throw new PlayableObjectLoadException(result);
            }
            uint soundLength = 0;
            sound.getLength(ref soundLength, FMOD.TIMEUNIT.MS);
            sound.release();
            this.length = (int)soundLength;
        }

        public string Path
        {
            get
            {
                return path;
            }
        }

        /// <summary>
        /// Length in ms.
        /// </summary>
        public int Length
        {
            get
            {
                return length;
            }
        }

        protected override string Name
        {
            get
            {
                // Playlist joins relative entries with a backslash, which names a folder here too.
                return System.IO.Path.GetFileName(path.Replace('\\', '/'));
            }
        }
    }
}
