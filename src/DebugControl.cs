/*
 * User control with two tabs, one listing log messages and one showing the tags of the current
 * playable object. Init must be called once with the player. It copies the log history, subscribes
 * to new log entries, and subscribes to the player's start, stop and tag-changed events, each of
 * which rebuilds the tag table. Log entries can arrive from any thread and are marshalled to the
 * UI thread with Invoke. The designer's Dispose removes the log subscription.
 */
using System;
using System.Windows.Forms;
using SmartPlay.Core;

namespace SmartPlay
{
    /// <summary>
    /// Anzeigen von Debug Informationen für erweiterte Benutzer
    /// </summary>
    public partial class DebugControl : UserControl
    {
        private delegate void ShowLogEventDelegate(string msg);
        private PlayerCore player;

        public DebugControl()
        {
            InitializeComponent();
        }

        private void DebugControl_Load(object sender, EventArgs e)
        {
            
        }

        public void Init(PlayerCore player)
        {
            this.player = player;

            //Log-History anzeigen
            foreach (String s in Log.History)
            {
                this.listBoxLog.Items.Add(s);
            }
            // Selecting the last item scrolls to the newest entry. With an empty history the index
            // becomes -1, meaning no selection.
            this.listBoxLog.SelectedIndex = this.listBoxLog.Items.Count - 1;

            Log.OnNewLogEntry += new Log.NewLogEntryEvent(Log_OnNewLogEntry);

            player.OnStartPlayableObject += new PlayerCore.StartPlayableObjectEvent(player_OnStartPlayableObject);
            player.OnStopPlayableObject += new PlayerCore.StopPlayableObjectEvent(player_OnStopPlayableObject);
            player.OnCurrentPlayableObjectTagInformationChanged += new PlayerCore.CurrentPlayableObjectTagInformationChangedEvent(player_OnCurrentPlayableObjectTagInformationChanged);
        }

        private void player_OnCurrentPlayableObjectTagInformationChanged(object sender, PlayableObject playableObject)
        {
            ShowTags();
        }

        /// <summary>
        /// Rebuilds the table from scratch with one row per raw tag (name, value). It stays empty
        /// when nothing is current.
        /// </summary>
        private void ShowTags()
        {
            this.listViewTags.Items.Clear();
            if (player.CurrentPlayableObject != null)
            {
                foreach (String s in player.CurrentPlayableObject.TagInfomation.InternalList.Keys)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = s;
                    item.SubItems.Add(player.CurrentPlayableObject.TagInfomation.InternalList[s]);
                    this.listViewTags.Items.Add(item);
                }
            }
        }

        private void player_OnStopPlayableObject(object sender, PlayableObject playableObject)
        {
            ShowTags();
        }

        private void player_OnStartPlayableObject(object sender, PlayableObject playableObject)
        {
            ShowTags();
        }

        void Log_OnNewLogEntry(string msg)
        {
            // Invoke needs a window handle, so entries written before the control is created do
            // not appear here. They remain in Log.History. Invoke is synchronous, so the writing
            // thread waits until the row is added.
            if (this.Created)
            {
                this.Invoke(new ShowLogEventDelegate(ShowLogEntry), msg);
            }
        }

        private void ShowLogEntry(String msg)
        {
            this.listBoxLog.Items.Add(msg);
            this.listBoxLog.SelectedIndex = this.listBoxLog.Items.Count - 1;
        }

        private void listBoxLog_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
    }
}
