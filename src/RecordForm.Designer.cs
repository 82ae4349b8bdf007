using System.Windows.Forms;

namespace FreeVoiceRecorder
{
    partial class RecordForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordForm));
            this.outputGroupBox = new System.Windows.Forms.GroupBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.outputTextBox = new System.Windows.Forms.TextBox();
            this.statusGroupBox = new System.Windows.Forms.GroupBox();
            this.peakProgressBar = new System.Windows.Forms.ProgressBar();
            this.recordButton = new System.Windows.Forms.Button();
            this.stopButton = new System.Windows.Forms.Button();
            this.deviceGroupBox = new System.Windows.Forms.GroupBox();
            this.deviceComboBox = new System.Windows.Forms.ComboBox();
            this.optionsGroupBox = new System.Windows.Forms.GroupBox();
            this.sampleRateTextBox = new System.Windows.Forms.TextBox();
            this.mp3BitRateComboBox = new System.Windows.Forms.ComboBox();
            this.mp3BitRateLabel = new System.Windows.Forms.Label();
            this.bitDepthComboBox = new System.Windows.Forms.ComboBox();
            this.volumeLevelLabel = new System.Windows.Forms.Label();
            this.volumeLevelTrackBar = new System.Windows.Forms.TrackBar();
            this.sampleTypeIndexComboBox = new System.Windows.Forms.ComboBox();
            this.sampleTypeIndexLabel = new System.Windows.Forms.Label();
            this.channelCountTextBox = new System.Windows.Forms.TextBox();
            this.channelCountLabel = new System.Windows.Forms.Label();
            this.bitDepthLabel = new System.Windows.Forms.Label();
            this.sampleRateLabel = new System.Windows.Forms.Label();
            this.shareModeIndexComboBox = new System.Windows.Forms.ComboBox();
            this.shareModeIndexLabel = new System.Windows.Forms.Label();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.closeButton = new System.Windows.Forms.Button();
            this.playButton = new System.Windows.Forms.Button();
            this.formatGroupBox = new System.Windows.Forms.GroupBox();
            this.mp3RadioButton = new System.Windows.Forms.RadioButton();
            this.wavRadioButton = new System.Windows.Forms.RadioButton();
            this.outputGroupBox.SuspendLayout();
            this.statusGroupBox.SuspendLayout();
            this.deviceGroupBox.SuspendLayout();
            this.optionsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volumeLevelTrackBar)).BeginInit();
            this.formatGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputGroupBox
            // 
            this.outputGroupBox.Controls.Add(this.saveButton);
            this.outputGroupBox.Controls.Add(this.outputTextBox);
            this.outputGroupBox.Location = new System.Drawing.Point(13, 331);
            this.outputGroupBox.Name = "outputGroupBox";
            this.outputGroupBox.Size = new System.Drawing.Size(380, 56);
            this.outputGroupBox.TabIndex = 3;
            this.outputGroupBox.TabStop = false;
            this.outputGroupBox.Text = "Output File";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(286, 19);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // outputTextBox
            // 
            this.outputTextBox.Location = new System.Drawing.Point(16, 20);
            this.outputTextBox.Name = "outputTextBox";
            this.outputTextBox.Size = new System.Drawing.Size(264, 21);
            this.outputTextBox.TabIndex = 0;
            // 
            // statusGroupBox
            // 
            this.statusGroupBox.Controls.Add(this.peakProgressBar);
            this.statusGroupBox.Location = new System.Drawing.Point(13, 393);
            this.statusGroupBox.Name = "statusGroupBox";
            this.statusGroupBox.Size = new System.Drawing.Size(379, 56);
            this.statusGroupBox.TabIndex = 4;
            this.statusGroupBox.TabStop = false;
            this.statusGroupBox.Text = "Status";
            // 
            // peakProgressBar
            // 
            this.peakProgressBar.Location = new System.Drawing.Point(15, 20);
            this.peakProgressBar.Name = "peakProgressBar";
            this.peakProgressBar.Size = new System.Drawing.Size(346, 21);
            this.peakProgressBar.TabIndex = 0;
            // 
            // recordButton
            // 
            this.recordButton.Location = new System.Drawing.Point(13, 459);
            this.recordButton.Name = "recordButton";
            this.recordButton.Size = new System.Drawing.Size(75, 23);
            this.recordButton.TabIndex = 5;
            this.recordButton.Text = "Record";
            this.recordButton.UseVisualStyleBackColor = true;
            this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
            // 
            // stopButton
            // 
            this.stopButton.Enabled = false;
            this.stopButton.Location = new System.Drawing.Point(95, 459);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(75, 23);
            this.stopButton.TabIndex = 6;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // deviceGroupBox
            // 
            this.deviceGroupBox.Controls.Add(this.deviceComboBox);
            this.deviceGroupBox.Location = new System.Drawing.Point(12, 12);
            this.deviceGroupBox.Name = "deviceGroupBox";
            this.deviceGroupBox.Size = new System.Drawing.Size(380, 56);
            this.deviceGroupBox.TabIndex = 0;
            this.deviceGroupBox.TabStop = false;
            this.deviceGroupBox.Text = "Capture Device";
            // 
            // deviceComboBox
            // 
            this.deviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceComboBox.FormattingEnabled = true;
            this.deviceComboBox.Location = new System.Drawing.Point(16, 20);
            this.deviceComboBox.Name = "deviceComboBox";
            this.deviceComboBox.Size = new System.Drawing.Size(346, 20);
            this.deviceComboBox.TabIndex = 0;
            this.deviceComboBox.SelectedIndexChanged += new System.EventHandler(this.deviceComboBox_SelectedIndexChanged);
            // 
            // optionsGroupBox
            // 
            this.optionsGroupBox.Controls.Add(this.sampleRateTextBox);
            this.optionsGroupBox.Controls.Add(this.mp3BitRateComboBox);
            this.optionsGroupBox.Controls.Add(this.mp3BitRateLabel);
            this.optionsGroupBox.Controls.Add(this.bitDepthComboBox);
            this.optionsGroupBox.Controls.Add(this.volumeLevelLabel);
            this.optionsGroupBox.Controls.Add(this.volumeLevelTrackBar);
            this.optionsGroupBox.Controls.Add(this.sampleTypeIndexComboBox);
            this.optionsGroupBox.Controls.Add(this.sampleTypeIndexLabel);
            this.optionsGroupBox.Controls.Add(this.channelCountTextBox);
            this.optionsGroupBox.Controls.Add(this.channelCountLabel);
            this.optionsGroupBox.Controls.Add(this.bitDepthLabel);
            this.optionsGroupBox.Controls.Add(this.sampleRateLabel);
            this.optionsGroupBox.Controls.Add(this.shareModeIndexComboBox);
            this.optionsGroupBox.Controls.Add(this.shareModeIndexLabel);
            this.optionsGroupBox.Location = new System.Drawing.Point(12, 74);
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.Size = new System.Drawing.Size(380, 190);
            this.optionsGroupBox.TabIndex = 1;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "Options";
            // 
            // sampleRateTextBox
            // 
            this.sampleRateTextBox.Location = new System.Drawing.Point(104, 49);
            this.sampleRateTextBox.Name = "sampleRateTextBox";
            this.sampleRateTextBox.Size = new System.Drawing.Size(110, 21);
            this.sampleRateTextBox.TabIndex = 3;
            // 
            // mp3BitRateComboBox
            // 
            this.mp3BitRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mp3BitRateComboBox.FormattingEnabled = true;
            this.mp3BitRateComboBox.Items.AddRange(new object[] {
            "8 kbit/s",
            "16 kbit/s",
            "24 kbit/s",
            "32 kbit/s",
            "40 kbit/s",
            "48 kbit/s",
            "56 kbit/s",
            "64 kbit/s",
            "80 kbit/s",
            "96 kbit/s",
            "112 kbit/s",
            "128 kbit/s",
            "256 kbit/s"});
            this.mp3BitRateComboBox.Location = new System.Drawing.Point(104, 154);
            this.mp3BitRateComboBox.Name = "mp3BitRateComboBox";
            this.mp3BitRateComboBox.Size = new System.Drawing.Size(110, 20);
            this.mp3BitRateComboBox.TabIndex = 11;
            // 
            // mp3BitRateLabel
            // 
            this.mp3BitRateLabel.AutoSize = true;
            this.mp3BitRateLabel.Location = new System.Drawing.Point(14, 157);
            this.mp3BitRateLabel.Name = "mp3BitRateLabel";
            this.mp3BitRateLabel.Size = new System.Drawing.Size(77, 12);
            this.mp3BitRateLabel.TabIndex = 10;
            this.mp3BitRateLabel.Text = "MP3 Bit Rate";
            // 
            // bitDepthComboBox
            // 
            this.bitDepthComboBox.FormattingEnabled = true;
            this.bitDepthComboBox.Items.AddRange(new object[] {
            "4",
            "8",
            "11",
            "16",
            "20",
            "24",
            "32",
            "48",
            "64"});
            this.bitDepthComboBox.Location = new System.Drawing.Point(104, 75);
            this.bitDepthComboBox.Name = "bitDepthComboBox";
            this.bitDepthComboBox.Size = new System.Drawing.Size(110, 20);
            this.bitDepthComboBox.TabIndex = 5;
            // 
            // volumeLevelLabel
            // 
            this.volumeLevelLabel.AutoSize = true;
            this.volumeLevelLabel.Location = new System.Drawing.Point(230, 26);
            this.volumeLevelLabel.Name = "volumeLevelLabel";
            this.volumeLevelLabel.Size = new System.Drawing.Size(77, 12);
            this.volumeLevelLabel.TabIndex = 12;
            this.volumeLevelLabel.Text = "Volume Level";
            // 
            // volumeLevelTrackBar
            // 
            this.volumeLevelTrackBar.Location = new System.Drawing.Point(313, 20);
            this.volumeLevelTrackBar.Name = "volumeLevelTrackBar";
            this.volumeLevelTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.volumeLevelTrackBar.Size = new System.Drawing.Size(45, 154);
            this.volumeLevelTrackBar.TabIndex = 13;
            this.volumeLevelTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // sampleTypeIndexComboBox
            // 
            this.sampleTypeIndexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sampleTypeIndexComboBox.FormattingEnabled = true;
            this.sampleTypeIndexComboBox.Items.AddRange(new object[] {
            "IEEE Float",
            "PCM"});
            this.sampleTypeIndexComboBox.Location = new System.Drawing.Point(104, 128);
            this.sampleTypeIndexComboBox.Name = "sampleTypeIndexComboBox";
            this.sampleTypeIndexComboBox.Size = new System.Drawing.Size(110, 20);
            this.sampleTypeIndexComboBox.TabIndex = 9;
            // 
            // sampleTypeIndexLabel
            // 
            this.sampleTypeIndexLabel.AutoSize = true;
            this.sampleTypeIndexLabel.Location = new System.Drawing.Point(14, 131);
            this.sampleTypeIndexLabel.Name = "sampleTypeIndexLabel";
            this.sampleTypeIndexLabel.Size = new System.Drawing.Size(71, 12);
            this.sampleTypeIndexLabel.TabIndex = 8;
            this.sampleTypeIndexLabel.Text = "Sample Type";
            // 
            // channelCountTextBox
            // 
            this.channelCountTextBox.Location = new System.Drawing.Point(104, 101);
            this.channelCountTextBox.Name = "channelCountTextBox";
            this.channelCountTextBox.Size = new System.Drawing.Size(110, 21);
            this.channelCountTextBox.TabIndex = 7;
            // 
            // channelCountLabel
            // 
            this.channelCountLabel.AutoSize = true;
            this.channelCountLabel.Location = new System.Drawing.Point(15, 104);
            this.channelCountLabel.Name = "channelCountLabel";
            this.channelCountLabel.Size = new System.Drawing.Size(83, 12);
            this.channelCountLabel.TabIndex = 6;
            this.channelCountLabel.Text = "Channel Count";
            // 
            // bitDepthLabel
            // 
            this.bitDepthLabel.AutoSize = true;
            this.bitDepthLabel.Location = new System.Drawing.Point(15, 78);
            this.bitDepthLabel.Name = "bitDepthLabel";
            this.bitDepthLabel.Size = new System.Drawing.Size(59, 12);
            this.bitDepthLabel.TabIndex = 4;
            this.bitDepthLabel.Text = "Bit Depth";
            // 
            // sampleRateLabel
            // 
            this.sampleRateLabel.AutoSize = true;
            this.sampleRateLabel.Location = new System.Drawing.Point(15, 52);
            this.sampleRateLabel.Name = "sampleRateLabel";
            this.sampleRateLabel.Size = new System.Drawing.Size(71, 12);
            this.sampleRateLabel.TabIndex = 2;
            this.sampleRateLabel.Text = "Sample Rate";
            // 
            // shareModeIndexComboBox
            // 
            this.shareModeIndexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.shareModeIndexComboBox.FormattingEnabled = true;
            this.shareModeIndexComboBox.Items.AddRange(new object[] {
            "Shared",
            "Exclusive"});
            this.shareModeIndexComboBox.Location = new System.Drawing.Point(104, 23);
            this.shareModeIndexComboBox.Name = "shareModeIndexComboBox";
            this.shareModeIndexComboBox.Size = new System.Drawing.Size(110, 20);
            this.shareModeIndexComboBox.TabIndex = 1;
            // 
            // shareModeIndexLabel
            // 
            this.shareModeIndexLabel.AutoSize = true;
            this.shareModeIndexLabel.Location = new System.Drawing.Point(14, 26);
            this.shareModeIndexLabel.Name = "shareModeIndexLabel";
            this.shareModeIndexLabel.Size = new System.Drawing.Size(65, 12);
            this.shareModeIndexLabel.TabIndex = 0;
            this.shareModeIndexLabel.Text = "Share Mode";
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.Location = new System.Drawing.Point(126, 490);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(155, 12);
            this.linkLabel.TabIndex = 9;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "www.soundcapture.example";
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "mp3";
            this.saveFileDialog.Filter = "MP3 Audio (*.mp3)|*.mp3";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(318, 459);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 8;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // playButton
            // 
            this.playButton.Location = new System.Drawing.Point(176, 459);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(75, 23);
            this.playButton.TabIndex = 7;
            this.playButton.Text = "Play";
            this.playButton.UseVisualStyleBackColor = true;
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // formatGroupBox
            // 
            this.formatGroupBox.Controls.Add(this.mp3RadioButton);
            this.formatGroupBox.Controls.Add(this.wavRadioButton);
            this.formatGroupBox.Location = new System.Drawing.Point(13, 269);
            this.formatGroupBox.Name = "formatGroupBox";
            this.formatGroupBox.Size = new System.Drawing.Size(379, 56);
            this.formatGroupBox.TabIndex = 2;
            this.formatGroupBox.TabStop = false;
            this.formatGroupBox.Text = "Output Format";
            // 
            // mp3RadioButton
            // 
            this.mp3RadioButton.AutoSize = true;
            this.mp3RadioButton.Checked = true;
            this.mp3RadioButton.Location = new System.Drawing.Point(15, 24);
            this.mp3RadioButton.Name = "mp3RadioButton";
            this.mp3RadioButton.Size = new System.Drawing.Size(179, 16);
            this.mp3RadioButton.TabIndex = 0;
            this.mp3RadioButton.TabStop = true;
            this.mp3RadioButton.Text = "MP3 (MPEG Audio Layer III)";
            this.mp3RadioButton.UseVisualStyleBackColor = true;
            this.mp3RadioButton.CheckedChanged += new System.EventHandler(this.mp3RadioButton_CheckedChanged);
            // 
            // wavRadioButton
            // 
            this.wavRadioButton.AutoSize = true;
            this.wavRadioButton.Location = new System.Drawing.Point(214, 24);
            this.wavRadioButton.Name = "wavRadioButton";
            this.wavRadioButton.Size = new System.Drawing.Size(143, 16);
            this.wavRadioButton.TabIndex = 1;
            this.wavRadioButton.Text = "WAV (Waveform Audio)";
            this.wavRadioButton.UseVisualStyleBackColor = true;
            this.wavRadioButton.CheckedChanged += new System.EventHandler(this.wavRadioButton_CheckedChanged);
            // 
            // RecordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 511);
            this.Controls.Add(this.formatGroupBox);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.playButton);
            this.Controls.Add(this.linkLabel);
            this.Controls.Add(this.optionsGroupBox);
            this.Controls.Add(this.deviceGroupBox);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.recordButton);
            this.Controls.Add(this.statusGroupBox);
            this.Controls.Add(this.outputGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "RecordForm";
            this.Text = "Free Voice Recorder";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RecordForm_FormClosed);
            this.outputGroupBox.ResumeLayout(false);
            this.outputGroupBox.PerformLayout();
            this.statusGroupBox.ResumeLayout(false);
            this.deviceGroupBox.ResumeLayout(false);
            this.optionsGroupBox.ResumeLayout(false);
            this.optionsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volumeLevelTrackBar)).EndInit();
            this.formatGroupBox.ResumeLayout(false);
            this.formatGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private GroupBox outputGroupBox;
        private Button saveButton;
        private TextBox outputTextBox;
        private GroupBox statusGroupBox;
        private Button recordButton;
        private Button stopButton;
        private GroupBox deviceGroupBox;
        private ComboBox deviceComboBox;
        private GroupBox optionsGroupBox;
        private ComboBox sampleTypeIndexComboBox;
        private Label sampleTypeIndexLabel;
        private TextBox channelCountTextBox;
        private Label channelCountLabel;
        private Label bitDepthLabel;
        private Label sampleRateLabel;
        private ComboBox shareModeIndexComboBox;
        private Label shareModeIndexLabel;
        private TrackBar volumeLevelTrackBar;
        private Label volumeLevelLabel;
        private ProgressBar peakProgressBar;
        private LinkLabel linkLabel;
        private SaveFileDialog saveFileDialog;
        private Button closeButton;
        private Button playButton;
        private GroupBox formatGroupBox;
        private RadioButton mp3RadioButton;
        private RadioButton wavRadioButton;
        private ComboBox bitDepthComboBox;
        private ComboBox mp3BitRateComboBox;
        private Label mp3BitRateLabel;
        private TextBox sampleRateTextBox;
    }
}
