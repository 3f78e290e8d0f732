namespace SmartPlay
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPagePlaylist = new System.Windows.Forms.TabPage();
            this.playlistControl = new SmartPlay.PlaylistControl();
            this.tabPageOnline = new System.Windows.Forms.TabPage();
            this.labelGenre = new System.Windows.Forms.Label();
            this.comboBoxGenre = new System.Windows.Forms.ComboBox();
            this.labelKeyword = new System.Windows.Forms.Label();
            this.textBoxKeyword = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.listViewStations = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderGenre = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCurrent = new System.Windows.Forms.ColumnHeader();
            this.tabPageDebug = new System.Windows.Forms.TabPage();
            this.debugControl = new SmartPlay.DebugControl();
            this.panelControls = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.panelSpectrum = new System.Windows.Forms.Panel();
            this.trackControl = new SmartPlay.TrackControl();
            this.lineControl = new SmartPlay.LineControl();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.buttonPause = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.volumeControl = new SmartPlay.VolumeControl();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPagePlaylist.SuspendLayout();
            this.tabPageOnline.SuspendLayout();
            this.tabPageDebug.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemLanguage});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(460, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpen,
            this.toolStripMenuItemSave});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItemFile.Text = "File";
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemOpen.Text = "Open Playlist...";
            this.toolStripMenuItemOpen.Click += new System.EventHandler(this.toolStripMenuItemOpen_Click);
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemSave.Text = "Save Playlist...";
            this.toolStripMenuItemSave.Click += new System.EventHandler(this.toolStripMenuItemSave_Click);
            // 
            // toolStripMenuItemLanguage
            // 
            this.toolStripMenuItemLanguage.Name = "toolStripMenuItemLanguage";
            this.toolStripMenuItemLanguage.Size = new System.Drawing.Size(71, 20);
            this.toolStripMenuItemLanguage.Text = "Language";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPagePlaylist);
            this.tabControl.Controls.Add(this.tabPageOnline);
            this.tabControl.Controls.Add(this.tabPageDebug);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 24);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(460, 466);
            this.tabControl.TabIndex = 1;
            // 
            // tabPagePlaylist
            // 
            this.tabPagePlaylist.Controls.Add(this.playlistControl);
            this.tabPagePlaylist.Location = new System.Drawing.Point(4, 22);
            this.tabPagePlaylist.Name = "tabPagePlaylist";
            this.tabPagePlaylist.Size = new System.Drawing.Size(452, 440);
            this.tabPagePlaylist.TabIndex = 0;
            this.tabPagePlaylist.Text = "Playlist";
            this.tabPagePlaylist.UseVisualStyleBackColor = true;
            // 
            // playlistControl
            // 
            this.playlistControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playlistControl.Location = new System.Drawing.Point(0, 0);
            this.playlistControl.Name = "playlistControl";
            this.playlistControl.Size = new System.Drawing.Size(452, 440);
            this.playlistControl.TabIndex = 0;
            // 
            // tabPageOnline
            // 
            this.tabPageOnline.Controls.Add(this.labelGenre);
            this.tabPageOnline.Controls.Add(this.comboBoxGenre);
            this.tabPageOnline.Controls.Add(this.labelKeyword);
            this.tabPageOnline.Controls.Add(this.textBoxKeyword);
            this.tabPageOnline.Controls.Add(this.buttonSearch);
            this.tabPageOnline.Controls.Add(this.listViewStations);
            this.tabPageOnline.Location = new System.Drawing.Point(4, 22);
            this.tabPageOnline.Name = "tabPageOnline";
            this.tabPageOnline.Size = new System.Drawing.Size(452, 440);
            this.tabPageOnline.TabIndex = 1;
            this.tabPageOnline.Text = "Online Stations";
            this.tabPageOnline.UseVisualStyleBackColor = true;
            // 
            // labelGenre
            // 
            this.labelGenre.Location = new System.Drawing.Point(6, 9);
            this.labelGenre.Name = "labelGenre";
            this.labelGenre.Size = new System.Drawing.Size(50, 13);
            this.labelGenre.TabIndex = 0;
            this.labelGenre.Text = "Genre:";
            // 
            // comboBoxGenre
            // 
            this.comboBoxGenre.Location = new System.Drawing.Point(58, 6);
            this.comboBoxGenre.Name = "comboBoxGenre";
            this.comboBoxGenre.Size = new System.Drawing.Size(130, 21);
            this.comboBoxGenre.TabIndex = 1;
            // 
            // labelKeyword
            // 
            this.labelKeyword.Location = new System.Drawing.Point(194, 9);
            this.labelKeyword.Name = "labelKeyword";
            this.labelKeyword.Size = new System.Drawing.Size(64, 13);
            this.labelKeyword.TabIndex = 2;
            this.labelKeyword.Text = "Keyword:";
            // 
            // textBoxKeyword
            // 
            this.textBoxKeyword.Location = new System.Drawing.Point(260, 6);
            this.textBoxKeyword.Name = "textBoxKeyword";
            this.textBoxKeyword.Size = new System.Drawing.Size(110, 20);
            this.textBoxKeyword.TabIndex = 3;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(376, 5);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(70, 23);
            this.buttonSearch.TabIndex = 4;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // listViewStations
            // 
            this.listViewStations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewStations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderGenre,
            this.columnHeaderCurrent});
            this.listViewStations.FullRowSelect = true;
            this.listViewStations.Location = new System.Drawing.Point(6, 34);
            this.listViewStations.MultiSelect = false;
            this.listViewStations.Name = "listViewStations";
            this.listViewStations.Size = new System.Drawing.Size(440, 400);
            this.listViewStations.TabIndex = 5;
            this.listViewStations.UseCompatibleStateImageBehavior = false;
            this.listViewStations.View = System.Windows.Forms.View.Details;
            this.listViewStations.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewStations_MouseDoubleClick);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 170;
            // 
            // columnHeaderGenre
            // 
            this.columnHeaderGenre.Text = "Genre";
            this.columnHeaderGenre.Width = 90;
            // 
            // columnHeaderCurrent
            // 
            this.columnHeaderCurrent.Text = "Now Playing";
            this.columnHeaderCurrent.Width = 170;
            // 
            // tabPageDebug
            // 
            this.tabPageDebug.Controls.Add(this.debugControl);
            this.tabPageDebug.Location = new System.Drawing.Point(4, 22);
            this.tabPageDebug.Name = "tabPageDebug";
            this.tabPageDebug.Size = new System.Drawing.Size(452, 440);
            this.tabPageDebug.TabIndex = 2;
            this.tabPageDebug.Text = "Debug";
            this.tabPageDebug.UseVisualStyleBackColor = true;
            // 
            // debugControl
            // 
            this.debugControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.debugControl.Location = new System.Drawing.Point(0, 0);
            this.debugControl.Name = "debugControl";
            this.debugControl.Size = new System.Drawing.Size(452, 440);
            this.debugControl.TabIndex = 0;
            // 
            // panelControls
            // 
            this.panelControls.Controls.Add(this.labelTitle);
            this.panelControls.Controls.Add(this.labelTime);
            this.panelControls.Controls.Add(this.panelSpectrum);
            this.panelControls.Controls.Add(this.trackControl);
            this.panelControls.Controls.Add(this.lineControl);
            this.panelControls.Controls.Add(this.buttonPrevious);
            this.panelControls.Controls.Add(this.buttonPlay);
            this.panelControls.Controls.Add(this.buttonPause);
            this.panelControls.Controls.Add(this.buttonStop);
            this.panelControls.Controls.Add(this.buttonNext);
            this.panelControls.Controls.Add(this.volumeControl);
            this.panelControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControls.Location = new System.Drawing.Point(0, 490);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(460, 150);
            this.panelControls.TabIndex = 2;
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(12, 6);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(350, 16);
            this.labelTitle.TabIndex = 0;
            // 
            // labelTime
            // 
            this.labelTime.Location = new System.Drawing.Point(368, 6);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(80, 16);
            this.labelTime.TabIndex = 1;
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panelSpectrum
            // 
            this.panelSpectrum.BackColor = System.Drawing.Color.Black;
            this.panelSpectrum.Location = new System.Drawing.Point(12, 26);
            this.panelSpectrum.Name = "panelSpectrum";
            this.panelSpectrum.Size = new System.Drawing.Size(436, 40);
            this.panelSpectrum.TabIndex = 2;
            this.panelSpectrum.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSpectrum_Paint);
            // 
            // trackControl
            // 
            this.trackControl.Location = new System.Drawing.Point(5, 68);
            this.trackControl.Maximum = 10;
            this.trackControl.Name = "trackControl";
            this.trackControl.Size = new System.Drawing.Size(450, 41);
            this.trackControl.TabIndex = 3;
            this.trackControl.Value = 0;
            this.trackControl.Scroll += new System.Windows.Forms.ScrollEventHandler(this.trackControl_Scroll);
            // 
            // lineControl
            // 
            this.lineControl.Location = new System.Drawing.Point(12, 110);
            this.lineControl.Name = "lineControl";
            this.lineControl.Size = new System.Drawing.Size(436, 2);
            this.lineControl.TabIndex = 4;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Location = new System.Drawing.Point(12, 118);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(64, 23);
            this.buttonPrevious.TabIndex = 5;
            this.buttonPrevious.Text = "Previous";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.Location = new System.Drawing.Point(80, 118);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(64, 23);
            this.buttonPlay.TabIndex = 6;
            this.buttonPlay.Text = "Play";
            this.buttonPlay.UseVisualStyleBackColor = true;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.Location = new System.Drawing.Point(148, 118);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(64, 23);
            this.buttonPause.TabIndex = 7;
            this.buttonPause.Text = "Pause";
            this.buttonPause.UseVisualStyleBackColor = true;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(216, 118);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(64, 23);
            this.buttonStop.TabIndex = 8;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(284, 118);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(64, 23);
            this.buttonNext.TabIndex = 9;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // volumeControl
            // 
            this.volumeControl.Location = new System.Drawing.Point(360, 118);
            this.volumeControl.Name = "volumeControl";
            this.volumeControl.Size = new System.Drawing.Size(88, 23);
            this.volumeControl.TabIndex = 10;
            this.volumeControl.OnVolumneChange += new SmartPlay.VolumeControl.VolumneChangeEvent(this.volumeControl_OnVolumneChange);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 640);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "Audio Player";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPagePlaylist.ResumeLayout(false);
            this.tabPageOnline.ResumeLayout(false);
            this.tabPageOnline.PerformLayout();
            this.tabPageDebug.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSave;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLanguage;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPagePlaylist;
        private SmartPlay.PlaylistControl playlistControl;
        private System.Windows.Forms.TabPage tabPageOnline;
        private System.Windows.Forms.Label labelGenre;
        private System.Windows.Forms.ComboBox comboBoxGenre;
        private System.Windows.Forms.Label labelKeyword;
        private System.Windows.Forms.TextBox textBoxKeyword;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.ListView listViewStations;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderGenre;
        private System.Windows.Forms.ColumnHeader columnHeaderCurrent;
        private System.Windows.Forms.TabPage tabPageDebug;
        private SmartPlay.DebugControl debugControl;
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Panel panelSpectrum;
        private SmartPlay.TrackControl trackControl;
        private SmartPlay.LineControl lineControl;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonPlay;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonNext;
        private SmartPlay.VolumeControl volumeControl;
        private System.Windows.Forms.Timer timer;
    }
}
