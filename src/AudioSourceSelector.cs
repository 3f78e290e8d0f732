/*
 * Builds the list of objects the player should take, from one of three sources: a multi-select
 * file dialog, a URL dialog, or a chosen folder that is scanned recursively on a worker thread.
 * The file, URL and folder dialogs each clear the shared list first and fill it only when the user
 * confirms. PlayableObjectList then holds the result of the latest of these dialogs. The extension
 * table filled in the constructor drives both the file-dialog filter and the extension check
 * during the folder scan. While a folder is scanned, the UI thread pumps messages and the worker
 * appends to the list and reads the wait form's cancel flag.
 */
using System;
using System.Collections.Generic;
using SmartPlay.Core;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace SmartPlay
{
    class AudioSourceSelector
    {
        private PlayerCore player;
        private List<PlayableObject> list = new List<PlayableObject>();

        /// <summary>
        /// Keys are lowercase extensions without the dot and values are the descriptions shown in
        /// the file-dialog filter.
        /// </summary>
        private Dictionary<string, string> supportedFileFormats = new Dictionary<string, string>();

        /// <summary>
        /// Both fields are shared between the UI thread and the scanning worker, which reads the
        /// wait form's cancel flag and sets its status text.
        /// </summary>
        private Thread searchFolderThread;
        private PleaseWaitForm waitForm;

        public AudioSourceSelector(PlayerCore player)
        {
            this.player = player;

            supportedFileFormats["aiff"] = "Audio Interchange File Format";
            supportedFileFormats["flac"] = "Lossless Compression Codec";
            supportedFileFormats["mid"] = "MIDI Format";
            supportedFileFormats["mod"] = "Sequenced Mod Format";
            supportedFileFormats["mp2"] = "MPEG I/II Layer 2";
            supportedFileFormats["mp3"] = "MPEG I/II Layer 3";
            supportedFileFormats["ogg"] = "Ogg Vorbis Format";
            supportedFileFormats["wav"] = "Microsoft Wave Format";
            supportedFileFormats["wma"] = "Windows Media Audio Format";
        }

        /// <summary>
        /// Zeigt ein Fenster, wo Dateien geöffnet werden können.
        /// </summary>
        /// <returns>Zeigt ob OK oder Cancel angeklickt wurde.</returns>
        public DialogResult ShowFileOpenDialog()
        {
            list.Clear();

            OpenFileDialog file = new OpenFileDialog();
            file.Multiselect = true;

            List<String> filter = new List<string>();
            // The first filter entry covers every format, e.g. "Alle Audiodateien (*.aiff; *.flac;
            // ...)|*.aiff;*.flac;...". The display part is joined with "; " and the pattern part
            // with ";".
            filter.Add("Alle Audiodateien (" + CreateStringFromList("*.", SupportedFileFormatList, "; ") + ")|" + CreateStringFromList("*.", SupportedFileFormatList, ";"));
            foreach(string supportedFileFormat in SupportedFileFormatList)
            {
                // One entry per format, e.g. "MPEG I/II Layer 3 (*.mp3)|*.mp3".
                filter.Add(SupportedFileDescriptionList[supportedFileFormat] + " (*." + supportedFileFormat+ ")|*."+supportedFileFormat);
            }

            // Joining the pairs with "|" yields the alternating description|pattern sequence that
            // OpenFileDialog.Filter expects.
            file.Filter = CreateStringFromList("", filter.ToArray(), "|");

            DialogResult result = file.ShowDialog();
            
            if (result == DialogResult.OK)
            {
                foreach (String fileName in file.FileNames)
                {
                    list.Add(new AudioFile(player, fileName));
                }
            }
            
            return result;
        }

        /// <summary>
        /// Prefixes each item and appends the separator, then trims the trailing separator. For
        /// example "*." with {"mp3","wav"} and "; " gives "*.mp3; *.wav; ", which becomes "*.mp3;
        /// *.wav".
        /// </summary>
        private String CreateStringFromList(String listPre, String[] list, String sep)
        {
            String ret = "";
            foreach (String s in list)
            {
                ret += listPre + s + sep;
            }

            // For an empty list, ret stays "" and trimming would need a negative length, so the
            // trim is done only when there are items.
            if (list.Length > 0)
                ret = ret.Substring(0, ret.Length - sep.Length);
            return ret;
        }

        /// <summary>
        /// Zeigt ein Fenster für die Eingabe einer URL damit Online-Stations geöffnet werden können, aber auch normale Streams.
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowURLOpenDialog()
        {
            list.Clear();

            OpenURLForm url = new OpenURLForm();
            DialogResult result = url.ShowDialog();
            if (result == DialogResult.OK)
            {
                list.Add(new OnlineStream(player, url.URL));
            }

            return result;
        }

        /// <summary>
        /// Zeigt ein Fenster an wo ein Verzeichnis auf dem Computer ausgewählt werden kann.
        /// Nachher wird das gesamte Verzeichnis im Hintergrund durchsucht.
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowFolderOpenDialog()
        {
            list.Clear();

            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.ShowNewFolderButton = false;
            folder.Description = Language.GetCaption("openfolderform");

            DialogResult result = folder.ShowDialog();
            if (result == DialogResult.OK)
            {
                waitForm = new PleaseWaitForm();
                searchFolderThread = new Thread(new ParameterizedThreadStart(SearchFolderThreadProc));
                searchFolderThread.Start(folder.SelectedPath);

                waitForm.Show();
                // Pumps window messages until the worker ends, so the wait form stays responsive
                // and its cancel button can be used. The worker ends after a full scan or after a
                // cancel unwinds the recursion.
                while (searchFolderThread.IsAlive)
                {
                    Application.DoEvents();
                }

                waitForm.Close();

                // On cancel, the files found so far stay in the list, but the caller receives
                // Cancel.
                if (waitForm.WasCanceld)
                {
                    return DialogResult.Cancel;
                }
       
            }

            return result;
        }

        /// <summary>
        /// ParameterizedThreadStart passes the path as an object, so it is cast back to the folder
        /// string here.
        /// </summary>
        private void SearchFolderThreadProc(object obj)
        {
            AddFilesFromFolder((String)obj);
        }

        /// <summary>
        /// Expects the extension without its dot and compares ignoring case, so "MP3" matches
        /// "mp3".
        /// </summary>
        public bool IsSupportedExtension(String ext)
        {
            foreach (string format in this.SupportedFileFormatList) 
            {
                if (String.Equals(ext, format, StringComparison.OrdinalIgnoreCase))
                    return true;
            }	
            return false;
        }

        /// <summary>
        /// Depth-first: adds the supported files of this folder, then recurses into each subfolder.
        /// A folder whose files or subfolders cannot be listed is treated as empty, so the scan
        /// goes on.
        /// </summary>
        private void AddFilesFromFolder(string path)
        {
            waitForm.StatusText = path;

            String[] files = new String[0];
            try
            {
                files = Directory.GetFiles(path);
            }
            catch (Exception ex)
            {

            }
            foreach (String f in files)
            {
                if (waitForm.WasCanceld)
                    break;

                FileInfo f1 = new FileInfo(f);
                // Extension includes the dot, e.g. ".flac", and Substring(1) gives "flac". Files
                // without an extension have an empty Extension and are skipped by the length
                // check.
                if (f1.Extension.Length >= 1 && IsSupportedExtension(f1.Extension.Substring(1)))
                {
                    try
                    {
                        // A file whose AudioFile construction throws is left out and the scan
                        // continues.
                        list.Add(new AudioFile(player, f));
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }

            String[] folders = new String[0];
            try
            {
                folders = Directory.GetDirectories(path);
            }
            catch (Exception ex)
            {
            }

            foreach (String folder in folders)
            {
                // The cancel flag is checked before each file and each subfolder on every
                // recursion level, so a cancel stops the scan at the next check.
                if (waitForm.WasCanceld)
                    break;

                AddFilesFromFolder(folder);
            }

        }

        /// <summary>
        /// Zeigt eine Seite wo Soundkarten ausgewählt werden können.
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDeviceOpenDialog()
        {
	        return DialogResult.OK;
        }

        /// <summary>
        /// Returns the live list, not a copy, so a later dialog's Clear also empties what callers
        /// hold.
        /// </summary>
        public List<PlayableObject> PlayableObjectList
        {
            get
            {
                return list;
            }
        }

        public Dictionary<String, String> SupportedFileDescriptionList
        {
            get
            {
                return supportedFileFormats;
            }
        }

        /// <summary>
        /// Builds a new array from the dictionary keys on each call.
        /// </summary>
        public String[] SupportedFileFormatList
        {
            get
            {
                List<String> list = new List<string>();
                foreach (string s in supportedFileFormats.Keys)
                {
                    list.Add(s);
                }

                return list.ToArray();
            }
        }
    }
}
