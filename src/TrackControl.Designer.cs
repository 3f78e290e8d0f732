namespace SmartPlay
{
    partial class TrackControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TrackControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrackControl";
            this.Size = new System.Drawing.Size(350, 41);
            this.Load += new System.EventHandler(this.TrackControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TrackControl_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TrackControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TrackControl_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrackControl_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
