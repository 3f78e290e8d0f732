/*
 * Holds title, artist and album for a playable object, plus every string tag read from an FMOD
 * sound, keyed by tag name. Update maps both ID3v2 frame names and plain names onto the three
 * properties. InternalList exposes the raw name/value pairs.
 */
using System;
using System.Collections.Generic;

namespace SmartPlay.Core
{
    public class AudioTagInformation
    {
        private String title = "";
        private String artist = "";
        private String album = "";

        /// <summary>
        /// Stores the last value seen for each tag name, including names that map to none of the
        /// three properties.
        /// </summary>
        private Dictionary<String, String> internTagList = new Dictionary<string, string>();

        public AudioTagInformation()
        {
        }

        public string Artist
        {
            get { return artist; }
            set { artist = value; }
        }

        public string Album
        {
            get { return album; }
            set { album = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public static AudioTagInformation CreateFromFile(String path)
        {
            return new AudioTagInformation();
        }

        /// <summary>
        /// Fügt einen Tag hinzu.
        /// </summary>
        /// <param name="sound"></param>
        /// <returns>wenn true, hat sich die Liste verändert.</returns>
        public bool Update(FMOD.Sound sound)
        {
            bool changed = false;
            FMOD.TAG tag = new FMOD.TAG();
            // The loop stops at the first call that fails or at the first tag whose data is not a
            // string. Any tags after a non-string tag are therefore not read in this call.
            while (sound.getTag(null, -1, ref tag) == FMOD.RESULT.OK && tag.datatype == FMOD.TAGDATATYPE.STRING)
            {
                String tagName = tag.name;
                // The tag data is read as a null-terminated ANSI string.
                String tagValue = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(tag.data);

                this.internTagList[tagName] = tagValue;

                // TIT2, TPE1 and TALB are the ID3v2 frames for title, lead artist and album. The
                // flag is set only when the value differs, so re-reading identical tags reports no
                // change.
                if (tagName == "TIT2" && Title != tagValue)
                {
                    Title = tagValue;
                    changed = true;
                }
                if (tagName == "TPE1" && Artist != tagValue)
                {
                    Artist = tagValue;
                    changed = true;
                }
                if (tagName == "TALB" && Album != tagValue)
                {
                    Album = tagValue;
                    changed = true;
                }

                // The plain names TITLE, ARTIST and ALBUM map onto the same three properties as
                // the ID3v2 frames.
                if (tagName == "TITLE" && Title != tagValue)
                {
                    Title = tagValue;
                    changed = true;
                }
                if (tagName == "ARTIST" && artist != tagValue)
                {
                    Artist = tagValue;
                    changed = true;
                }
                if (tagName == "ALBUM" && Album != tagValue)
                {
                    Album = tagValue;
                    changed = true;
                }
            }

            // True only if title, artist or album changed; a change that touches only other tags
            // in the internal list returns false.
            return changed;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy.
        /// </summary>
        public Dictionary<string, string> InternalList
        {
            get
            {
                return internTagList;
            }
        }
    }
}
