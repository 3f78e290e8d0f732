/*
 * Shows the player's playlist as a three-column list (number, title, length) and lets the user
 * add, remove, play and inspect entries. Init must run once after construction: it stores the
 * PlayerCore and subscribes to playlist, player and config events, most of which lead into
 * RebuildList. RebuildList makes the row count match the playlist, then writes only the cells,
 * tags and colors that differ, so existing rows are reused rather than recreated. Each row's Tag
 * holds its PlayableObject, and the double-click, menu and clipboard handlers read that Tag to act
 * on the player. The remove handlers set disableOnChangeEvent so per-item change events are
 * ignored, then rebuild once at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SmartPlay.Core;

namespace SmartPlay
{
    public class PlaylistControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip;
        private ToolStripSplitButton toolStripSplitButtonAdd;
        private ListView listView;
        private ColumnHeader columnHeaderNumber;
        private ColumnHeader columnHeaderTitle;
        private ColumnHeader columnHeaderLength;
        private ToolStripMenuItem toolStripMenuItemAddFile;
        private ToolStripMenuItem toolStripMenuItemAddURL;
        private ToolStripMenuItem toolStripMenuItemAddDevice;
        private ToolStripSplitButton toolStripSplitButtonRemove;
        private ToolStripMenuItem toolStripMenuItemRemoveSelected;
        private ToolStripMenuItem toolStripMenuItemRemoveUnselected;
        private ToolStripMenuItem toolStripMenuItemRemoveAll;
        private ToolStripMenuItem toolStripMenuItemAddFolder;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem contextMenuRemoveSelected;
        private ToolStripMenuItem contextMenuRemoveUnselected;
        private ToolStripSeparator contextMenuSep1;
        private ToolStripMenuItem contextMenuCopyURL;
        private ToolStripMenuItem contextMenuCopyPath;
        private ToolStripMenuItem contextMenuOpenDir;

        /// <summary>
        /// Null until Init runs; every handler that touches the playlist dereferences it, so Init
        /// must come before any user interaction.
        /// </summary>
        private PlayerCore player;
        /// <summary>
        /// While true, CurrentPlaylist_OnChanged skips its rebuild; only the two remove handlers
        /// set it, around their removal loops.
        /// </summary>
        private bool disableOnChangeEvent;

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu strip, so disposing it also disposes that menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar docked at the bottom and the list filling the rest, and wires every
        /// event handler; the context menu's Opening event decides which of its items are visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaylistControl));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitButtonAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItemAddFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddURL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSplitButtonRemove = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItemRemoveSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRemoveUnselected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeaderNumber = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLength = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuRemoveSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuRemoveUnselected = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuCopyURL = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuCopyPath = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuOpenDir = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButtonAdd,
            this.toolStripSplitButtonRemove});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip.Location = new System.Drawing.Point(0, 451);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(441, 23);
            this.toolStrip.TabIndex = 4;
            this.toolStrip.Text = "toolStrip1";
            this.toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip_ItemClicked);
            // 
            // toolStripSplitButtonAdd
            // 
            this.toolStripSplitButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButtonAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddFile,
            this.toolStripMenuItemAddFolder,
            this.toolStripMenuItemAddURL,
            this.toolStripMenuItemAddDevice});
            this.toolStripSplitButtonAdd.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButtonAdd.Image")));
            this.toolStripSplitButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonAdd.Name = "toolStripSplitButtonAdd";
            this.toolStripSplitButtonAdd.Size = new System.Drawing.Size(32, 20);
            this.toolStripSplitButtonAdd.Text = "Add";
            this.toolStripSplitButtonAdd.ButtonClick += new System.EventHandler(this.toolStripSplitButtonAdd_ButtonClick);
            // 
            // toolStripMenuItemAddFile
            // 
            this.toolStripMenuItemAddFile.Name = "toolStripMenuItemAddFile";
            this.toolStripMenuItemAddFile.Size = new System.Drawing.Size(151, 22);
            this.toolStripMenuItemAddFile.Text = "Add File...";
            this.toolStripMenuItemAddFile.Click += new System.EventHandler(this.toolStripMenuItemAddFile_Click);
            // 
            // toolStripMenuItemAddFolder
            // 
            this.toolStripMenuItemAddFolder.Name = "toolStripMenuItemAddFolder";
            this.toolStripMenuItemAddFolder.Size = new System.Drawing.Size(151, 22);
            this.toolStripMenuItemAddFolder.Text = "Add Folder..";
            this.toolStripMenuItemAddFolder.Click += new System.EventHandler(this.toolStripMenuItemAddFolder_Click);
            // 
            // toolStripMenuItemAddURL
            // 
            this.toolStripMenuItemAddURL.Name = "toolStripMenuItemAddURL";
            this.toolStripMenuItemAddURL.Size = new System.Drawing.Size(151, 22);
            this.toolStripMenuItemAddURL.Text = "Add URL...";
            this.toolStripMenuItemAddURL.Click += new System.EventHandler(this.toolStripMenuItemAddURL_Click);
            // 
            // toolStripMenuItemAddDevice
            // 
            this.toolStripMenuItemAddDevice.Name = "toolStripMenuItemAddDevice";
            this.toolStripMenuItemAddDevice.Size = new System.Drawing.Size(151, 22);
            this.toolStripMenuItemAddDevice.Text = "Add Device...";
            // 
            // toolStripSplitButtonRemove
            // 
            this.toolStripSplitButtonRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButtonRemove.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRemoveSelected,
            this.toolStripMenuItemRemoveUnselected,
            this.toolStripMenuItemRemoveAll});
            this.toolStripSplitButtonRemove.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButtonRemove.Image")));
            this.toolStripSplitButtonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonRemove.Name = "toolStripSplitButtonRemove";
            this.toolStripSplitButtonRemove.Size = new System.Drawing.Size(32, 20);
            this.toolStripSplitButtonRemove.Text = "Remove";
            this.toolStripSplitButtonRemove.ButtonClick += new System.EventHandler(this.toolStripSplitButtonRemove_ButtonClick);
            // 
            // toolStripMenuItemRemoveSelected
            // 
            this.toolStripMenuItemRemoveSelected.Name = "toolStripMenuItemRemoveSelected";
            this.toolStripMenuItemRemoveSelected.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemRemoveSelected.Text = "Remove Selected";
            this.toolStripMenuItemRemoveSelected.Click += new System.EventHandler(this.toolStripMenuItemRemoveSelected_Click);
            // 
            // toolStripMenuItemRemoveUnselected
            // 
            this.toolStripMenuItemRemoveUnselected.Name = "toolStripMenuItemRemoveUnselected";
            this.toolStripMenuItemRemoveUnselected.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemRemoveUnselected.Text = "Remove Unselected";
            this.toolStripMenuItemRemoveUnselected.Click += new System.EventHandler(this.toolStripMenuItemRemoveUnselected_Click);
            // 
            // toolStripMenuItemRemoveAll
            // 
            this.toolStripMenuItemRemoveAll.Name = "toolStripMenuItemRemoveAll";
            this.toolStripMenuItemRemoveAll.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemRemoveAll.Text = "Clear Playlist";
            this.toolStripMenuItemRemoveAll.Click += new System.EventHandler(this.toolStripMenuItemRemoveAll_Click);
            // 
            // listView
            // 
            this.listView.AllowDrop = true;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNumber,
            this.columnHeaderTitle,
            this.columnHeaderLength});
            this.listView.ContextMenuStrip = this.contextMenuStrip;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(441, 451);
            this.listView.TabIndex = 5;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDoubleClick);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
            this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            // 
            // columnHeaderNumber
            // 
            this.columnHeaderNumber.Text = "#";
            this.columnHeaderNumber.Width = 32;
            // 
            // columnHeaderTitle
            // 
            this.columnHeaderTitle.Text = "Title";
            this.columnHeaderTitle.Width = 284;
            // 
            // columnHeaderLength
            // 
            this.columnHeaderLength.Text = "Length";
            this.columnHeaderLength.Width = 77;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuRemoveSelected,
            this.contextMenuRemoveUnselected,
            this.contextMenuSep1,
            this.contextMenuCopyURL,
            this.contextMenuCopyPath,
            this.contextMenuOpenDir});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(197, 120);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // contextMenuRemoveSelected
            // 
            this.contextMenuRemoveSelected.Name = "contextMenuRemoveSelected";
            this.contextMenuRemoveSelected.Size = new System.Drawing.Size(196, 22);
            this.contextMenuRemoveSelected.Text = "Remove Selected";
            this.contextMenuRemoveSelected.Click += new System.EventHandler(this.contextMenuRemoveSelected_Click);
            // 
            // contextMenuRemoveUnselected
            // 
            this.contextMenuRemoveUnselected.Name = "contextMenuRemoveUnselected";
            this.contextMenuRemoveUnselected.Size = new System.Drawing.Size(196, 22);
            this.contextMenuRemoveUnselected.Text = "Remove Unselected";
            this.contextMenuRemoveUnselected.Click += new System.EventHandler(this.contextMenuRemoveUnselected_Click);
            // 
            // contextMenuSep1
            // 
            this.contextMenuSep1.Name = "contextMenuSep1";
            this.contextMenuSep1.Size = new System.Drawing.Size(193, 6);
            // 
            // contextMenuCopyURL
            // 
            this.contextMenuCopyURL.Name = "contextMenuCopyURL";
            this.contextMenuCopyURL.Size = new System.Drawing.Size(196, 22);
            this.contextMenuCopyURL.Text = "Copy URL to Clipboard";
            this.contextMenuCopyURL.Click += new System.EventHandler(this.contextMenuCopyURL_Click);
            // 
            // contextMenuCopyPath
            // 
            this.contextMenuCopyPath.Name = "contextMenuCopyPath";
            this.contextMenuCopyPath.Size = new System.Drawing.Size(196, 22);
            this.contextMenuCopyPath.Text = "Copy Path to Clipboard";
            this.contextMenuCopyPath.Click += new System.EventHandler(this.contextMenuCopyPath_Click);
            // 
            // contextMenuOpenDir
            // 
            this.contextMenuOpenDir.Name = "contextMenuOpenDir";
            this.contextMenuOpenDir.Size = new System.Drawing.Size(196, 22);
            this.contextMenuOpenDir.Text = "Open File Directory";
            this.contextMenuOpenDir.Click += new System.EventHandler(this.contextMenuOpenDir_Click);
            // 
            // PlaylistControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Controls.Add(this.toolStrip);
            this.Name = "PlaylistControl";
            this.Size = new System.Drawing.Size(441, 474);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public PlaylistControl()
        {
            // Only builds the controls; nothing is bound to a player until Init is called.
            InitializeComponent();
        }

        public void Init(PlayerCore player)
        {
            this.player = player;
            // Playlist changes go through CurrentPlaylist_OnChanged so that batch removals can
            // suppress them.
            player.Playlist.OnChanged += CurrentPlaylist_OnChanged;
            player.OnStartPlayableObject += player_OnStartPlayableObject;
            player.OnStopPlayableObject += player_OnStopPlayableObject;
            player.OnStartLoadingPlayableObject += player_OnStartLoadingPlayableObject;
            player.OnStopLoadingPlayableObject += player_OnStopLoadingPlayableObject;
            player.OnCurrentPlayableObjectTagInformationChanged += player_OnCurrentPlayableObjectTagInformationChanged;
            Config.OnConfigValueChanged += new Config.ConfigValueChangedEvent(Config_OnConfigValueChanged);
            // Captions are applied now rather than only when the language setting later changes.
            LoadLanguage();
        }

        void Config_OnConfigValueChanged(string path)
        {
            // Every other config key is ignored.
            if (path == "general/language")
            {
                LoadLanguage();
            }
        }

        void player_OnCurrentPlayableObjectTagInformationChanged(object sender, PlayableObject playableObject)
        {
            // A full rebuild picks up a changed DisplayTitle or Length; the Set helpers leave
            // untouched cells as they are.
            RebuildList();
        }

        void player_OnStartLoadingPlayableObject(object sender, PlayableObject playableObject)
        {
            RebuildList();
        }

        void player_OnStopLoadingPlayableObject(object sender, PlayableObject playableObject)
        {
            RebuildList();
        }

        private void LoadLanguage()
        {
            // Column headers take their caption text directly; the menu items and buttons go
            // through TranslateControl with their key path.
            columnHeaderNumber.Text = Language.GetCaption("mainform/tab/playlist/columns/nr");
            columnHeaderTitle.Text = Language.GetCaption("mainform/tab/playlist/columns/title");
            columnHeaderLength.Text = Language.GetCaption("mainform/tab/playlist/columns/length");
            Language.TranslateControl(toolStripSplitButtonAdd, "mainform/tab/playlist/add");
            Language.TranslateControl(toolStripSplitButtonRemove, "mainform/tab/playlist/remove");
            Language.TranslateControl(toolStripMenuItemAddFile, "mainform/tab/playlist/add/file");
            Language.TranslateControl(toolStripMenuItemAddFolder, "mainform/tab/playlist/add/folder");
            Language.TranslateControl(toolStripMenuItemAddURL, "mainform/tab/playlist/add/url");
            Language.TranslateControl(toolStripMenuItemAddDevice, "mainform/tab/playlist/add/device");
            Language.TranslateControl(toolStripMenuItemRemoveSelected, "mainform/tab/playlist/remove/selected");
            Language.TranslateControl(toolStripMenuItemRemoveUnselected, "mainform/tab/playlist/remove/unselected");
            Language.TranslateControl(toolStripMenuItemRemoveAll, "mainform/tab/playlist/remove/clear");
            Language.TranslateControl(contextMenuRemoveSelected, "mainform/tab/playlist/contextmenu/removeselected");
            Language.TranslateControl(contextMenuRemoveUnselected, "mainform/tab/playlist/contextmenu/removeunselected");
            Language.TranslateControl(contextMenuCopyURL, "mainform/tab/playlist/contextmenu/copyurl");
            Language.TranslateControl(contextMenuCopyPath, "mainform/tab/playlist/contextmenu/copypath");
            Language.TranslateControl(contextMenuOpenDir, "mainform/tab/playlist/contextmenu/opendir");
        }

        private void player_OnStopPlayableObject(object sender, PlayableObject playableObject)
        {
            // Matching is by reference to the row's Tag, so only rows holding this exact object go
            // back to black; background colors are left alone.
            foreach (ListViewItem item in listView.Items)
            {
                if (item.Tag == playableObject)
                {
                    item.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        void player_OnStartPlayableObject(object sender, PlayableObject playableObject)
        {
            // Each row holding the started object turns orange and is scrolled into view; if the
            // object appears twice, the later row is the one left in view.
            foreach (ListViewItem item in listView.Items)
            {
                if (item.Tag == playableObject)
                {
                    item.ForeColor = Color.DarkOrange;
                    listView.EnsureVisible(item.Index);
                }
            }
        }


        private void SetLineBackColor(int lineIndex, Color color)
        {
            // Like the other Set helpers, it writes only when the value differs, so rebuilding an
            // unchanged playlist writes no properties.
            if (listView.Items[lineIndex].BackColor != color)
            {
                listView.Items[lineIndex].BackColor = color;
            }
        }



        private void SetLineFrontColor(int lineIndex, Color color)
        {
            if (listView.Items[lineIndex].ForeColor != color)
            {
                listView.Items[lineIndex].ForeColor = color;
            }
        }

        /// <summary>
        /// rowIndex picks the sub-item, i.e. the column: (2, 1, text) sets the title of the third
        /// row.
        /// </summary>
        private void SetItemText(int lineIndex, int rowIndex, string text)
        {
            if (listView.Items[lineIndex].SubItems[rowIndex].Text != text)
            {
                listView.Items[lineIndex].SubItems[rowIndex].Text = text;
            }
        }



        private void SetItemTag(int lineIndex, object tag)
        {
            // Tags are compared by reference, not by Equals.
            if (listView.Items[lineIndex].Tag != tag)
            {
                listView.Items[lineIndex].Tag = tag;
            }
        }

        /// <summary>
        /// Grows by appending blank rows in one AddRange, or shrinks by removing from the end;
        /// surviving rows keep stale content until RebuildList overwrites them. Example: 3 rows and
        /// count 5 adds 2; count 1 removes the last 2.
        /// </summary>
        private void SetLineCount(int count)
        {
            if (listView.Items.Count == count)
            {
                return;
            }

            if (listView.Items.Count < count)
            {
                ListViewItem[] itemList = new ListViewItem[count - listView.Items.Count];
                for (int i = 0; i < itemList.Length; i++)
                {
                    itemList[i] = new ListViewItem();
                    // Adding one sub-item per column guarantees that sub-item indices 0 to 2 exist
                    // for SetItemText.
                    for (int j = 0; j < listView.Columns.Count; j++)
                    {
                        itemList[i].SubItems.Add("");
                    }
                }
                listView.Items.AddRange(itemList);
            }

            if (listView.Items.Count > count)
            {
                while (listView.Items.Count > count)
                {
                    listView.Items.RemoveAt(listView.Items.Count - 1);
                }
            }
        }





        private void CurrentPlaylist_OnChanged(object sender)
        {
            // Suppressed while the remove handlers loop, because a rebuild then would remove rows
            // from the list being enumerated.
            if (!this.disableOnChangeEvent)
            {
                RebuildList();
            }
        }

        public void RebuildList()
        {
            // Afterwards row i mirrors Playlist[i] one to one.
            SetLineCount(player.Playlist.Count);
            for (int i = 0; i < player.Playlist.Count; i++)
            {
                // The test is exact type equality, so only an object whose runtime type is
                // AudioFile or OnlineStream fills its row.
                if (player.Playlist[i].GetType() == typeof(AudioFile))
                {
                    AudioFile file = (AudioFile)player.Playlist[i];
                    SetItemText(i, 0, (i + 1).ToString());
                    SetItemText(i, 1, file.DisplayTitle);
                    // Length is split by millisecond divisors into hours, minutes and seconds:
                    // 3725000 gives 1, 2 and 5, shown as 01:02:05.
                    SetItemText(i, 2, string.Format("{0:00}:{1:00}:{2:00}", file.Length / 3600000, (file.Length / 60000) % 60, (file.Length / 1000) % 60));
                    SetItemTag(i, file);
                }
                if (player.Playlist[i].GetType() == typeof(OnlineStream))
                {
                    OnlineStream file = (OnlineStream)player.Playlist[i];
                    SetItemText(i, 0, (i + 1).ToString());
                    SetItemText(i, 1, file.DisplayTitle);
                    // Streams have no length; blanking the cell clears any text left by the row's
                    // previous occupant.
                    SetItemText(i, 2, "");
                    SetItemTag(i, file);
                }
            }
            // Runs after all tags are set, because the highlight depends on each row's current
            // Tag.
            SetColors();
        }

        public void SetColors()
        {

            // Rows alternate backgrounds starting with light gray: row 0 is (240, 240, 240), row 1
            // white, row 2 gray again.
            for (int i = 0; i < listView.Items.Count; i++)
            {
                if (i % 2 != 0)
                {
                    SetLineBackColor(i, Color.White);
                }
                else
                {
                    SetLineBackColor(i, Color.FromArgb(240, 240, 240));
                }

                // The row whose Tag is the player's current object by reference is drawn orange;
                // every other row is black.
                if (listView.Items[i].Tag == player.CurrentPlayableObject)
                {
                    SetLineFrontColor(i, Color.DarkOrange);
                }
                else
                {
                    SetLineFrontColor(i, Color.Black);
                }
            }
        }

        private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Acts only when exactly one row is selected; playback starts from that row's object.
            if (listView.SelectedItems.Count == 1)
            {
                player.StartPlayingFromPlaylist((PlayableObject)listView.SelectedItems[0].Tag);
            }
        }

        private void toolStripSplitButtonAdd_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button half opens the same drop-down as the arrow, so the button has no
            // action of its own.
            toolStripSplitButtonAdd.ShowDropDown();
        }

        private void toolStripSplitButtonRemove_ButtonClick(object sender, EventArgs e)
        {
            toolStripSplitButtonRemove.ShowDropDown();
        }

        private void listView_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; any other data leaves Effect unset, so the drop is
            // refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Adds each dropped file; a file that AudioFile rejects is skipped, as the folder scan
        /// skips it.
        /// </summary>
        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            // FileDrop data is cast to a string array of paths, in the order they were dropped.
            foreach (string path in (string[])e.Data.GetData(DataFormats.FileDrop))
            {
                try
                {
                    // Each Add is separate and not suppressed, so the list can rebuild once per
                    // dropped file. Only PlayableObjectLoadException is caught; any other
                    // exception ends the loop.
                    player.Playlist.Add(player.Playlist.GetPlayableObjectFromFilePath(path, null));
                }
                catch (PlayableObjectLoadException ex)
                {
                }
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }



        private void toolStripMenuItemAddFile_Click(object sender, EventArgs e)
        {
            // The selector collects the chosen objects; only an OK result adds them, all in one
            // AddRange call.
            AudioSourceSelector selector = new AudioSourceSelector(player);
            if (selector.ShowFileOpenDialog() == DialogResult.OK)
            {
                player.Playlist.AddRange(selector.PlayableObjectList.ToArray());
            }
        }

        private void toolStripMenuItemAddFolder_Click(object sender, EventArgs e)
        {
            AudioSourceSelector selector = new AudioSourceSelector(player);
            if (selector.ShowFolderOpenDialog() == DialogResult.OK)
            {
                player.Playlist.AddRange(selector.PlayableObjectList.ToArray());
            }
        }

        private void toolStripMenuItemAddURL_Click(object sender, EventArgs e)
        {
            AudioSourceSelector selector = new AudioSourceSelector(player);
            if (selector.ShowURLOpenDialog() == DialogResult.OK)
            {
                player.Playlist.AddRange(selector.PlayableObjectList.ToArray());
            }

        }

        private void toolStripMenuItemRemoveSelected_Click(object sender, EventArgs e)
        {
            // Without the flag, each Remove would trigger a rebuild that shrinks listView.Items
            // while SelectedItems is being enumerated; one rebuild follows the loop instead.
            disableOnChangeEvent = true;
            foreach (ListViewItem item in listView.SelectedItems)
            {
                player.Playlist.Remove((PlayableObject)item.Tag);
            }
            disableOnChangeEvent = false;
            RebuildList();
        }

        private void toolStripMenuItemRemoveUnselected_Click(object sender, EventArgs e)
        {
            disableOnChangeEvent = true;
            // Walks every row and removes the objects of those not selected, under the same
            // suppression as Remove Selected.
            foreach (ListViewItem item in listView.Items)
            {
                if (!item.Selected)
                {
                    player.Playlist.Remove((PlayableObject)item.Tag);
                }
            }
            disableOnChangeEvent = false;
            RebuildList();
        }

        private void toolStripMenuItemRemoveAll_Click(object sender, EventArgs e)
        {
            // No explicit rebuild here; the view updates only through CurrentPlaylist_OnChanged.
            player.Playlist.Clear();
        }

        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With nothing selected the menu does not open at all.
            if (listView.SelectedItems.Count == 0)
            {
                e.Cancel = true;
                return;
            }
            // With several rows selected, only the two remove items stay visible.
            if (listView.SelectedItems.Count > 1)
            {
                contextMenuCopyPath.Visible = false;
                contextMenuCopyURL.Visible = false;
                contextMenuOpenDir.Visible = false;
                contextMenuSep1.Visible = false;
                return;
            }
            // For one selected row every optional item's visibility is set again, so a hidden
            // state left by a multi-selection does not carry over.
            contextMenuSep1.Visible = true;
            // Copy URL appears only for an OnlineStream; Open Directory and Copy Path appear only
            // for an AudioFile.
            if (listView.SelectedItems[0].Tag.GetType() == typeof(OnlineStream))
            {
                contextMenuCopyURL.Visible = true;
            }
            else
            {
                contextMenuCopyURL.Visible = false;
            }
            if (listView.SelectedItems[0].Tag.GetType() == typeof(AudioFile))
            {
                contextMenuOpenDir.Visible = true;
            }
            else
            {
                contextMenuOpenDir.Visible = false;
            }
            if (listView.SelectedItems[0].Tag.GetType() == typeof(AudioFile))
            {
                contextMenuCopyPath.Visible = true;
            }
            else
            {
                contextMenuCopyPath.Visible = false;
            }
        }

        private void contextMenuRemoveSelected_Click(object sender, EventArgs e)
        {
            // The toolbar handler ignores its arguments, so passing nulls is enough to reuse it.
            this.toolStripMenuItemRemoveSelected_Click(null, null);
        }

        private void contextMenuRemoveUnselected_Click(object sender, EventArgs e)
        {
            this.toolStripMenuItemRemoveUnselected_Click(null, null);
        }

        private void contextMenuCopyURL_Click(object sender, EventArgs e)
        {
            // The cast holds because Opening shows this item only when exactly one OnlineStream
            // row is selected.
            Clipboard.SetText(((OnlineStream)listView.SelectedItems[0].Tag).URL);
        }

        private void contextMenuCopyPath_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(((AudioFile)listView.SelectedItems[0].Tag).Path);
        }

        private void contextMenuOpenDir_Click(object sender, EventArgs e)
        {
            // Starts Explorer with /e,/select and the quoted path, which opens the file's folder
            // with the file highlighted; quoting keeps paths containing spaces intact.
            System.Diagnostics.Process.Start("explorer", "/e,/select,\"" + ((AudioFile)listView.SelectedItems[0].Tag).Path + "\"");

        }

    }
}
