/*
 * Creates a PlayerCore, hands it to the playlist and debug controls, and drives it from the form's
 * timer, whose tick calls player.Update, repaints the spectrum and recomputes which buttons are
 * enabled. Player events set the title, the track maximum and the time label, and a change to
 * general/language in Config translates every caption again. Command-line arguments and finished
 * station searches can arrive off the UI thread, so both are moved onto it through Invoke. Closing
 * stops the timer before the player is stopped and closed and the config is saved.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SmartPlay.Core;

namespace SmartPlay
{
    /// <summary>
    /// The main window: creates the player, drives it with its timer and joins the controls to it.
    /// </summary>
    public partial class MainForm : Form
    {
        private delegate void ProcessCommandLineArgsDelegate(ReadOnlyCollection<string> args);
        private delegate void ShowStationsDelegate(OnlineStation[] stationList);

        internal PlayerCore player = new PlayerCore();
        private OnlineStationFinder finder = new OnlineStationFinder();

        /// <summary>
        /// Starts the player and plays the given files, URLs and playlists.
        /// </summary>
        public MainForm(ReadOnlyCollection<string> args)
        {
            // The controls must exist before they get the player and before their captions and
            // enabled states are set below.
            InitializeComponent();

            player.Init();
            playlistControl.Init(player);
            debugControl.Init(player);

            player.OnStartPlayableObject += new PlayerCore.StartPlayableObjectEvent(player_OnStartPlayableObject);
            // These four events share one handler because each of them only needs the title
            // refreshed.
            player.OnStopPlayableObject += new PlayerCore.StopPlayableObjectEvent(player_OnStateChanged);
            player.OnStartLoadingPlayableObject += new PlayerCore.StartLoadingPlayableObjectEvent(player_OnStateChanged);
            player.OnStopLoadingPlayableObject += new PlayerCore.StopLoadingPlayableObjectEvent(player_OnStateChanged);
            player.OnCurrentPlayableObjectTagInformationChanged += new PlayerCore.CurrentPlayableObjectTagInformationChangedEvent(player_OnStateChanged);
            player.OnPlayPositionChanged += new PlayerCore.PlayPositionChangedEvent(player_OnPlayPositionChanged);
            finder.OnStationSearchCompleted += new OnlineStationFinder.StationSearchCompletedEvent(finder_OnStationSearchCompleted);
            Config.OnConfigValueChanged += new Config.ConfigValueChangedEvent(Config_OnConfigValueChanged);

            // Each .xml file in the lang folder becomes one menu entry named after the file, so
            // lang/English.xml gives "English". The click handler stores that text as
            // general/language, which leads Language to load that same file.
            foreach (string file in Directory.GetFiles(Language.Folder, "*.xml"))
            {
                ToolStripMenuItem item = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(file));
                item.Click += new EventHandler(toolStripMenuItemLanguageFile_Click);
                toolStripMenuItemLanguage.DropDownItems.Add(item);
            }
            // Captions and enabled states are set here so they are correct before the first timer
            // tick.
            LoadLanguage();
            UpdateControls();

            // Arguments are handled last, after the player and every control are ready.
            ProcessCommandLineArgs(args);
        }

        private void Config_OnConfigValueChanged(string path)
        {
            if (path == "general/language")
            {
                LoadLanguage();
            }
        }

        /// <summary>
        /// GetCaption falls back to the path itself, so a caption missing from the language file
        /// shows as text such as mainform/buttons/play.
        /// </summary>
        private void LoadLanguage()
        {
            this.Text = Language.GetCaption("mainform");
            Language.TranslateControl(toolStripMenuItemFile, "mainform/menu/file");
            Language.TranslateControl(toolStripMenuItemOpen, "mainform/menu/file/open");
            Language.TranslateControl(toolStripMenuItemSave, "mainform/menu/file/save");
            Language.TranslateControl(toolStripMenuItemLanguage, "mainform/menu/language");
            Language.TranslateControl(tabPagePlaylist, "mainform/tab/playlist");
            Language.TranslateControl(tabPageOnline, "mainform/tab/online");
            Language.TranslateControl(tabPageDebug, "mainform/tab/debug");
            Language.TranslateControl(labelGenre, "mainform/tab/online/genre");
            Language.TranslateControl(labelKeyword, "mainform/tab/online/keyword");
            Language.TranslateControl(buttonSearch, "mainform/tab/online/search");
            // Column headers are neither Controls nor ToolStripItems, so TranslateControl cannot
            // take them and their text is set directly.
            columnHeaderName.Text = Language.GetCaption("mainform/tab/online/columns/name");
            columnHeaderGenre.Text = Language.GetCaption("mainform/tab/online/columns/genre");
            columnHeaderCurrent.Text = Language.GetCaption("mainform/tab/online/columns/current");
            Language.TranslateControl(buttonPrevious, "mainform/buttons/previous");
            Language.TranslateControl(buttonPlay, "mainform/buttons/play");
            Language.TranslateControl(buttonPause, "mainform/buttons/pause");
            Language.TranslateControl(buttonStop, "mainform/buttons/stop");
            Language.TranslateControl(buttonNext, "mainform/buttons/next");
        }

        /// <summary>
        /// Adds each argument to the playlist and plays from the first entry added. An argument
        /// that cannot be opened is logged and skipped. May be called off the UI thread.
        /// </summary>
        public void ProcessCommandLineArgs(ReadOnlyCollection<string> args)
        {
            // When called from another thread, the method runs itself again on the UI thread and
            // waits for it to finish. The return keeps the arguments from being added a second
            // time.
            if (this.InvokeRequired)
            {
                this.Invoke(new ProcessCommandLineArgsDelegate(ProcessCommandLineArgs), args);
                return;
            }

            // The count is taken before anything is added, so playback starts at the first new
            // entry. With 3 entries already present and 2 added, first is 3 and Playlist[3] plays.
            int first = player.Playlist.Count;
            foreach (string arg in args)
            {
                try
                {
                    // Lowercasing makes ".M3U" count as a playlist too. Any other argument,
                    // including a URL, is opened as a single object.
                    string extension = Path.GetExtension(arg).ToLowerInvariant();
                    if (extension == ".m3u" || extension == ".pls")
                    {
                        // The file is read into a separate Playlist, and its entries are then
                        // appended to the player's playlist.
                        Playlist list = new Playlist(player);
                        list.LoadFromFile(arg);
                        player.Playlist.AddRange(list.ToArray());
                    }
                    else
                    {
                        player.Playlist.Add(player.Playlist.GetPlayableObjectFromFilePath(arg, null));
                    }
                }
                catch (Exception ex)
                {
                    Log.Write("Cannot open " + arg + ": " + ex.Message);
                }
            }
            // If every argument failed or there were none, playback is left as it was.
            if (player.Playlist.Count > first)
            {
                player.StartPlayingFromPlaylist(player.Playlist[first]);
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            player.Update();
            // The genre list is filled on the first tick that finds the combo box empty, and this
            // is tried again on each tick while the finder's list adds nothing.
            if (comboBoxGenre.Items.Count == 0)
            {
                comboBoxGenre.Items.AddRange(finder.GenreList);
            }
            if (player.State == PlayerCore.CoreState.Playing)
            {
                panelSpectrum.Invalidate();
            }
            // Enabled states are recomputed on every tick because EnableHelper reads the player's
            // state at the moment each property is read.
            UpdateControls();
        }

        private void UpdateControls()
        {
            EnableHelper enable = player.EnableHelper;
            buttonPrevious.Enabled = enable.Previous;
            buttonPlay.Enabled = enable.Play;
            buttonPause.Enabled = enable.Pause;
            buttonStop.Enabled = enable.Stop;
            buttonNext.Enabled = enable.Next;
            trackControl.Enabled = enable.Seek;
        }

        private void player_OnStartPlayableObject(object sender, PlayableObject playableObject)
        {
            // Setting the maximum to the length in ms lets the slider take the position values
            // from OnPlayPositionChanged directly.
            trackControl.Maximum = player.PlayLength;
            player_OnStateChanged(sender, playableObject);
        }

        /// <summary>
        /// Shows the current object's title; the buttons follow on the next timer tick.
        /// </summary>
        private void player_OnStateChanged(object sender, PlayableObject playableObject)
        {
            labelTitle.Text = player.CurrentPlayableObject != null ? player.CurrentPlayableObject.DisplayTitle : "";
        }

        private void player_OnPlayPositionChanged(object sender, int playPosition)
        {
            trackControl.Value = playPosition;
            labelTime.Text = FormatTime(playPosition) + " / " + FormatTime(player.PlayLength);
        }

        /// <summary>
        /// Milliseconds as mm:ss, e.g. 125000 gives 02:05.
        /// </summary>
        private static string FormatTime(int ms)
        {
            // Minutes are not wrapped at an hour, so 3725000 gives 62:05.
            return string.Format("{0:00}:{1:00}", ms / 60000, (ms / 1000) % 60);
        }

        /// <summary>
        /// Draws the spectrum as bars and the wave data as a line across the panel.
        /// </summary>
        private void panelSpectrum_Paint(object sender, PaintEventArgs e)
        {
            if (player.State != PlayerCore.CoreState.Playing)
            {
                return;
            }
            int width = panelSpectrum.Width;
            int height = panelSpectrum.Height;
            float[] spectrum = player.Spectrum;
            for (int x = 0; x < width; x++)
            {
                // The integer index maps x onto the lower half of the spectrum array. With 512
                // values and a 436 px panel, x = 435 gives index 255. Each value is scaled by 4
                // and capped at 1, so with a 40 px panel a value of 0.1 draws a 16 px bar that
                // rises from the bottom edge.
                int bar = (int)(Math.Min(1f, spectrum[x * spectrum.Length / 2 / width] * 4) * height);
                e.Graphics.FillRectangle(Brushes.SteelBlue, x, height - bar, 1, bar);
            }
            float[] waveData = player.WaveData;
            PointF[] points = new PointF[waveData.Length];
            for (int i = 0; i < waveData.Length; i++)
            {
                // A sample of 1 lands on the top edge, 0 on the middle and -1 on the bottom edge.
                // With a 40 px panel, 0.5 gives y = 10.
                points[i] = new PointF((float)i * width / waveData.Length, height / 2f * (1 - waveData[i]));
            }
            e.Graphics.DrawLines(Pens.Orange, points);
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            // Play resumes a paused object and otherwise starts playback.
            if (player.Paused)
            {
                player.Paused = false;
            }
            else
            {
                player.StartPlaying();
            }
        }

        private void buttonPause_Click(object sender, EventArgs e)
        {
            player.Paused = !player.Paused;
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            player.StopPlaying();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // The index is in range only while EnableHelper.Next holds, and that is the condition
            // that enables this button.
            player.StartPlayingFromPlaylist(player.Playlist[player.Playlist.IndexOf(player.CurrentPlayableObject) + 1]);
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // This needs the current index to be above 0, the same condition as
            // EnableHelper.Previous.
            player.StartPlayingFromPlaylist(player.Playlist[player.Playlist.IndexOf(player.CurrentPlayableObject) - 1]);
        }

        private void trackControl_Scroll(object sender, ScrollEventArgs e)
        {
            // NewValue is in ms because the track maximum was set to PlayLength.
            player.PlayPosition = e.NewValue;
        }

        private void volumeControl_OnVolumneChange(object sender, EventArgs args)
        {
            player.Volumne = volumeControl.Value;
        }

        private void toolStripMenuItemOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Playlist (*.m3u; *.pls)|*.m3u;*.pls";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The file is loaded into the player's own playlist, and playback starts from
                    // it. An exception from either step is logged and shown in a message box.
                    player.Playlist.LoadFromFile(dialog.FileName);
                    player.StartPlaying();
                }
                catch (Exception ex)
                {
                    ShowError(ex);
                }
            }
        }

        private void toolStripMenuItemSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Playlist (*.m3u)|*.m3u";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    player.Playlist.SaveToFile(dialog.FileName);
                }
                catch (Exception ex)
                {
                    ShowError(ex);
                }
            }
        }

        /// <summary>
        /// The entry's text names the language file; the change reaches every caption through
        /// Config.OnConfigValueChanged.
        /// </summary>
        private void toolStripMenuItemLanguageFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The value is set before it is saved, so the captions change through the config
                // event even when Save throws.
                Config.SetValue("general/language", ((ToolStripMenuItem)sender).Text);
                Config.Save();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // Both criteria come from the controls' current text.
            finder.StartFindingStations(textBoxKeyword.Text, comboBoxGenre.Text);
        }

        /// <summary>
        /// Raised on the finder's worker thread.
        /// </summary>
        private void finder_OnStationSearchCompleted(object sender, OnlineStation[] stationList)
        {
            // Invoke blocks the worker thread until ShowStations has filled the list on the UI
            // thread.
            this.Invoke(new ShowStationsDelegate(ShowStations), new object[] { stationList });
        }

        private void ShowStations(OnlineStation[] stationList)
        {
            // The results of the previous search are replaced.
            listViewStations.Items.Clear();
            foreach (OnlineStation station in stationList)
            {
                ListViewItem item = new ListViewItem(new string[] { station.Name, station.Genre, station.CurPlaying });
                // The station is kept in Tag so that a double-click can load it.
                item.Tag = station;
                listViewStations.Items.Add(item);
            }
        }

        private void listViewStations_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // MultiSelect is off, so this only checks that one item is selected.
            if (listViewStations.SelectedItems.Count == 1)
            {
                try
                {
                    player.Playlist.LoadFromOnlineStation((OnlineStation)listViewStations.SelectedItems[0].Tag);
                    player.StartPlaying();
                }
                catch (Exception ex)
                {
                    ShowError(ex);
                }
            }
        }

        private void ShowError(Exception ex)
        {
            Log.Write(ex.Message);
            // The message box title is taken from the current language file.
            MessageBox.Show(this, ex.Message, Language.GetCaption("mainform/error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer first keeps any further tick from calling Update while the player
            // is being stopped and closed.
            timer.Stop();
            player.StopPlaying();
            player.Close();
            Config.Save();
        }
    }
}
