#pragma warning disable 1591

namespace SmartPlay
{
    partial class DebugControl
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
            Log.OnNewLogEntry -= new Log.NewLogEntryEvent(Log_OnNewLogEntry);
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.listBoxLog = new System.Windows.Forms.ListBox();
            this.tabTag = new System.Windows.Forms.TabPage();
            this.listViewTags = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.tabControl.SuspendLayout();
            this.tabLog.SuspendLayout();
            this.tabTag.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabLog);
            this.tabControl.Controls.Add(this.tabTag);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(373, 425);
            this.tabControl.TabIndex = 0;
            // 
            // tabLog
            // 
            this.tabLog.Controls.Add(this.listBoxLog);
            this.tabLog.Location = new System.Drawing.Point(4, 22);
            this.tabLog.Name = "tabLog";
            this.tabLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabLog.Size = new System.Drawing.Size(365, 399);
            this.tabLog.TabIndex = 0;
            this.tabLog.Text = "Log";
            this.tabLog.UseVisualStyleBackColor = true;
            // 
            // listBoxLog
            // 
            this.listBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxLog.FormattingEnabled = true;
            this.listBoxLog.Location = new System.Drawing.Point(3, 3);
            this.listBoxLog.Name = "listBoxLog";
            this.listBoxLog.Size = new System.Drawing.Size(359, 381);
            this.listBoxLog.TabIndex = 3;
            this.listBoxLog.SelectedIndexChanged += new System.EventHandler(this.listBoxLog_SelectedIndexChanged);
            // 
            // tabTag
            // 
            this.tabTag.Controls.Add(this.listViewTags);
            this.tabTag.Location = new System.Drawing.Point(4, 22);
            this.tabTag.Name = "tabTag";
            this.tabTag.Padding = new System.Windows.Forms.Padding(3);
            this.tabTag.Size = new System.Drawing.Size(365, 399);
            this.tabTag.TabIndex = 1;
            this.tabTag.Text = "Tags";
            this.tabTag.UseVisualStyleBackColor = true;
            // 
            // listViewTags
            // 
            this.listViewTags.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colValue});
            this.listViewTags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTags.FullRowSelect = true;
            this.listViewTags.Location = new System.Drawing.Point(3, 3);
            this.listViewTags.Name = "listViewTags";
            this.listViewTags.Size = new System.Drawing.Size(359, 393);
            this.listViewTags.TabIndex = 0;
            this.listViewTags.UseCompatibleStateImageBehavior = false;
            this.listViewTags.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 133;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 209;
            // 
            // DebugControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "DebugControl";
            this.Size = new System.Drawing.Size(373, 425);
            this.Load += new System.EventHandler(this.DebugControl_Load);
            this.tabControl.ResumeLayout(false);
            this.tabLog.ResumeLayout(false);
            this.tabTag.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabLog;
        private System.Windows.Forms.TabPage tabTag;
        private System.Windows.Forms.ListBox listBoxLog;
        private System.Windows.Forms.ListView listViewTags;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colValue;
    }
}
#pragma warning restore 1591
