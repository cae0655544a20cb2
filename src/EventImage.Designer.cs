namespace SelvoVan.RetrievalControls
{
	partial class EventImage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private EventImageAlarmLabel eventImageAlarmLabel;
        private System.Windows.Forms.PictureBox pictureBox;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.eventImageAlarmLabel = new SelvoVan.RetrievalControls.EventImageAlarmLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Location = new System.Drawing.Point(0, 19);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(150, 131);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            this.pictureBox.SizeChanged += new System.EventHandler(this.pictureBox_SizeChanged);
            // 
            // eventImageAlarmLabel
            // 
            this.eventImageAlarmLabel.BackColor = System.Drawing.Color.Red;
            this.eventImageAlarmLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.eventImageAlarmLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.eventImageAlarmLabel.ForeColor = System.Drawing.Color.Black;
            this.eventImageAlarmLabel.Location = new System.Drawing.Point(0, 0);
            this.eventImageAlarmLabel.Name = "eventImageAlarmLabel";
            this.eventImageAlarmLabel.Size = new System.Drawing.Size(150, 19);
            this.eventImageAlarmLabel.TabIndex = 0;
            this.eventImageAlarmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EventImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.eventImageAlarmLabel);
            this.Name = "EventImage";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EventImage_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

	}
}
