using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;

namespace SmartPlay.Core
{
    public class Playlist
    {
        /// <summary>
        /// Public, so code that edits it directly raises no OnChanged.
        /// </summary>
        public List<PlayableObject> list = new List<PlayableObject>();
        public delegate void ChangeEvent(object sender);
        public event ChangeEvent OnChanged;
        private PlayerCore core;
        private OnlineStation onlineStation;
        /// <summary>
        /// While true, TriggerChangeEvent does nothing, so a batch of changes can end in a single
        /// event.
        /// </summary>
        private bool suppressChangeEvent;
        public Playlist(PlayerCore core)
        {
            this.core = core;
        }
        private void TriggerChangeEvent()
        {
            if (this.suppressChangeEvent)
            {
                return;
            }
            if (this.OnChanged != null)
            {
                this.OnChanged(this);
            }
        }
        public void Add(PlayableObject obj)
        {
            this.list.Add(obj);
            this.TriggerChangeEvent();
        }
        public void AddRange(PlayableObject[] objList)
        {
            this.list.AddRange(objList);
            this.TriggerChangeEvent();
        }
        public void Remove(PlayableObject obj)
        {
            // Nothing is raised when obj was not in the list.
            if (this.list.Remove(obj))
            {
                this.TriggerChangeEvent();
            }
        }
        public void RemoveAt(int index)
        {
            // An out-of-range index throws before any event is raised.
            this.list.RemoveAt(index);
            this.TriggerChangeEvent();
        }
        public void Clear()
        {
            // Clearing an already empty list raises no event.
            if (this.Count == 0) return;
            this.list.Clear();
            this.TriggerChangeEvent();
        }
        public PlayableObject[] ToArray()
        {
            return this.list.ToArray();
        }
        public bool Contains(PlayableObject obj)
        {
            return (this.list.Contains(obj));
        }
        public int Count
        {
            get
            {
                return (this.list.Count);
            }
        }
        public PlayableObject this[int index]
        {
            // Replacing an entry here raises no OnChanged.
            set
            {
                this.list[index] = value;
            }
            get
            {
                return (this.list[index]);
            }
        }
        public int IndexOf(PlayableObject obj)
        {
            return (this.list.IndexOf(obj));
        }
        /// <summary>
        /// Adds one entry per line whose key starts with "File" in any case. Entries get a null
        /// playlist path, so any non-http entry is taken exactly as written.
        /// </summary>
        private void LoadPLSFromString(string pls, string path)
        {
            // The text is encoded back to bytes in the system default code page and read with the
            // same code page; ReadLine splits on CR, LF or CRLF.
            StreamReader sr = new StreamReader(new MemoryStream(System.Text.Encoding.Default.GetBytes(pls)), System.Text.Encoding.Default);
            String line;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.StartsWith("File", StringComparison.CurrentCultureIgnoreCase) == true)
                {
                    // Takes the text after the first '=', e.g. "File2=song.mp3" gives "song.mp3";
                    // a line with no '=' gives IndexOf -1, so the whole line is used.
                    String f = line.Substring(line.IndexOf("=") + 1);
                    this.Add(this.GetPlayableObjectFromFilePath(f, null));
                }
            }
        }
        public PlayableObject GetPlayableObjectFromFilePath(string file, string playlistPath)
        {
            if (file.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase))
            {
                return (new OnlineStream(this.core, file));
            }
            else
            {
                bool @absolute = false;
                if (playlistPath != null)
                {
                    // Only a prefix from A:\ to Z:\ (65 is the code of 'A') counts as absolute;
                    // any other entry is joined to the playlist's folder.
                    for (int d = 0; d < 26; d++)
                    {
                        String drive = ((char)(65 + d)).ToString() + ":\\";
                        if (file.StartsWith(drive, StringComparison.CurrentCultureIgnoreCase) == true)
                        {
                            absolute = true;
                        }
                    }
                }
                else
                {
                    absolute = true;
                }
                if (absolute == true)
                {
                    return (new AudioFile(this.core, file));
                }
                else
                {
                    // Example: playlist C:\Music\list.m3u with entry song.mp3 gives
                    // C:\Music\song.mp3.
                    return (new AudioFile(this.core, (new FileInfo(playlistPath)).DirectoryName + "\\" + file));
                }
            }
        }
        private void LoadM3UFromString(string m3u, string path)
        {
            StreamReader sr = new StreamReader(new MemoryStream(System.Text.Encoding.Default.GetBytes(m3u)), System.Text.Encoding.Default);
            String line;
            while ((line = sr.ReadLine()) != null)
            {
                // Blank lines and '#' lines such as #EXTINF are skipped, leaving only paths and
                // URLs.
                line = line.Trim();
                if ((line=="")||(line.StartsWith("#")))
                    continue;
                this.Add(this.GetPlayableObjectFromFilePath(line, path));
            }
            sr.Close();
        }
        /// <summary>
        /// The list is cleared first, so an unrecognised extension leaves it empty. The extension
        /// is compared ignoring case, so ".M3U" loads like ".m3u".
        /// </summary>
        public void LoadFromFile(string path)
        {
            // Here the clear and each Add raise OnChanged separately.
            this.Clear();
            FileInfo info = new FileInfo(path);
            if (String.Equals(info.Extension, ".m3u", StringComparison.OrdinalIgnoreCase))
            {
                using (StreamReader sr = new StreamReader(path, System.Text.Encoding.Default))
                {
                    // The file's own path is passed so relative entries resolve against its
                    // folder.
                    this.LoadM3UFromString(sr.ReadToEnd(), path);
                }
            }
            if (String.Equals(info.Extension, ".pls", StringComparison.OrdinalIgnoreCase))
            {
                using (StreamReader sr = new StreamReader(path, System.Text.Encoding.Default))
                {
                    this.LoadPLSFromString(sr.ReadToEnd(), path);
                }
            }
        }
        public void LoadFromOnlineStation(OnlineStation station)
        {
            // Held back so the clear and every added entry end in one notification.
            suppressChangeEvent = true;
            try
            {
                WebClient client = new WebClient();
                // If the download throws, the list is not yet cleared and keeps its old entries.
                string pls = System.Text.Encoding.Default.GetString(client.DownloadData("http://yp.shoutcast.com/sbin/tunein-station.pls?id=" + station.Id));
                this.Clear();
                this.onlineStation = station;
                this.LoadPLSFromString(pls, null);
            }
            catch (Exception e)
            {
                // On failure, subscribers still hear of any partial change before the exception
                // propagates.
                suppressChangeEvent = false;
                this.TriggerChangeEvent();
                // A bare "throw" keeps the exception's original stack trace.
                throw;
            }
            suppressChangeEvent = false;
            TriggerChangeEvent();
        }
        /// <summary>
        /// Set only by LoadFromOnlineStation; LoadFromFile and Clear leave it unchanged.
        /// </summary>
        public OnlineStation OnlineStation
        {
            get
            {
                return (this.onlineStation);
            }
        }
        /// <summary>
        /// Only ".m3u", in any case, is written; other extensions produce no file. Files in the
        /// playlist's own folder are written by bare name so the list stays portable with that
        /// folder, others by full path.
        /// </summary>
        public void SaveToFile(string path)
        {
            FileInfo info = new FileInfo(path);
            if (String.Equals(info.Extension, ".m3u", StringComparison.OrdinalIgnoreCase))
            {
                String root = info.Directory.FullName;
                StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.Default);
                foreach (PlayableObject p in this.list)
                {
                    // Exact type checks: subclasses and any other item types are not written.
                    if (p.GetType() == typeof(AudioFile))
                    {
                        String pathPrefix = (new FileInfo(((AudioFile)p).Path)).Directory.FullName;
                        // Plain string equality, so the folders must match exactly, case included.
                        if (pathPrefix == root)
                        {
                            sw.WriteLine((new FileInfo(((AudioFile)p).Path)).Name);
                        }
                        else
                        {
                            sw.WriteLine(((AudioFile)p).Path);
                        }
                    }
                    if (p.GetType() == typeof(OnlineStream))
                    {
                        sw.WriteLine(((OnlineStream)p).URL);
                    }
                }
                sw.Flush();
                sw.Close();
            }
        }
    }
}
