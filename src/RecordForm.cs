/*
 * Records audio from a WASAPI capture device into an MP3 or WAV file and plays the saved file
 * back. The constructor lists the active capture devices and fills the option controls from the
 * chosen device's default format. Record reads those controls, starts a WasapiCapture, and locks
 * the form. Each captured buffer goes to a writer that is created on first use. When capture
 * stops, the writers and capture are disposed and the controls are unlocked. A playback reader and
 * WaveOut are kept in fields and are released before each new recording or playback, and when the
 * form closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NAudio.CoreAudioApi;
using NAudio.Lame;
using NAudio.Wave;

namespace FreeVoiceRecorder
{
    public partial class RecordForm : Form
    {
        /// <summary>
        /// Position in deviceComboBox of the device whose format is loaded. -1 until one is picked,
        /// so picking the same entry again does not reload the format.
        /// </summary>
        private int selectedIndex = -1;
        private MMDevice selectedDevice;
        private WaveOut waveOut;
        private Mp3FileReader mp3FileReader;
        private WaveFileReader waveFileReader;
        /// <summary>
        /// MP3 bit rate in kbit/s passed to the LAME writer. It is set again from
        /// mp3BitRateComboBox on each Record click, and 32 matches the entry the constructor
        /// selects.
        /// </summary>
        private int mp3BitRate = 32;
        private WasapiCapture capture;
        private WaveFileWriter waveFileWriter;
        /// <summary>
        /// Of the two file writers, at most one is created per recording, chosen by the checked
        /// format radio button. Both are null between recordings.
        /// </summary>
        private LameMP3FileWriter lameMP3FileWriter;
        private string currentFileName;
        /// <summary>
        /// Captured in the constructor after InitializeComponent has created controls, so posts
        /// made through it from the capture thread run on the UI thread.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;
        /// <summary>
        /// Peak level as text, stored by a callback posted to the UI thread and parsed later by
        /// UpdatePeakMeter.
        /// </summary>
        private string masterPeakValue;
        /// <summary>
        /// True only while the constructor runs. Setting deviceComboBox.SelectedIndex there raises
        /// SelectedIndexChanged, and this flag keeps that handler from loading the format a second
        /// time.
        /// </summary>
        private bool bInitFlag;

        /// <summary>
        /// Materialized with ToArray so that ElementAt(i) returns the device added as combo item i.
        /// </summary>
        private IEnumerable<MMDevice> CaptureDevices;

        public RecordForm()
    	{
    		InitializeComponent();

            bInitFlag = true;

            // Index 3 is "32 kbit/s", matching the mp3BitRate default.
            mp3BitRateComboBox.SelectedIndex = 3;

            try
            {
                synchronizationContext = SynchronizationContext.Current;

                var enumerator = new MMDeviceEnumerator();
                // Only active capture endpoints are listed, in the order the enumerator returns
                // them. The combo items are added in the same order.
                CaptureDevices = enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active).ToArray();
                 MMDevice defaultDevice = enumerator.GetDefaultAudioEndpoint(DataFlow.Capture, Role.Console);
                 // Matched by ID against the enumerated list, so selectedDevice is an element of
                 // CaptureDevices. It is null if the default is not among them.
                 selectedDevice = CaptureDevices.FirstOrDefault(c => c.ID == defaultDevice.ID);

                foreach (MMDevice device in CaptureDevices)
                {
                    deviceComboBox.Items.Add(device.FriendlyName);
                    if (device == selectedDevice)
                    {
                        // The new item is the last one, so its index is Count - 1.
                        deviceComboBox.SelectedIndex = deviceComboBox.Items.Count - 1;
                        selectedIndex = deviceComboBox.SelectedIndex;
                    }
                }

                GetDefaultRecordingFormat();
            }
            catch (Exception ex)
            {
                // Any failure here, such as having no default capture endpoint, is reported. The
                // form still opens, and finally still clears bInitFlag.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                bInitFlag = false;
            }
        }

        /// <summary>
        /// Opens a temporary WasapiCapture only to read its default share mode and format into the
        /// option controls. It is disposed at the end of the using block.
        /// </summary>
        private void GetDefaultRecordingFormat()
        {
            using (var capture = new WasapiCapture(selectedDevice))
            {
                // Combo indexes follow the designer item order: 0 is Shared and 1 is Exclusive.
                // For the sample type, 0 is IEEE Float and 1 is PCM, so any other encoding shows
                // as PCM.
                shareModeIndexComboBox.SelectedIndex = (capture.ShareMode == AudioClientShareMode.Shared) ? 0 : 1;
                sampleTypeIndexComboBox.SelectedIndex = (capture.WaveFormat.Encoding == WaveFormatEncoding.IeeeFloat) ? 0 : 1;
                sampleRateTextBox.Text = capture.WaveFormat.SampleRate.ToString();
                // bitDepthComboBox is not a drop-down list, so Text can hold a value that is not
                // one of its items.
                bitDepthComboBox.Text = capture.WaveFormat.BitsPerSample.ToString();
                channelCountTextBox.Text = capture.WaveFormat.Channels.ToString();

                // The 0..1 scalar becomes 0..10 by truncation, the default TrackBar range. For
                // example, 0.75 gives 7. A value outside the track bar's range leaves the bar
                // unchanged.
                int iVolume = (int)(selectedDevice.AudioEndpointVolume.MasterVolumeLevelScalar * 10);
                if (iVolume >= volumeLevelTrackBar.Minimum && iVolume <= volumeLevelTrackBar.Maximum)
                {
                    volumeLevelTrackBar.Value=iVolume;
                }
            }
        }

        private void stopButton_Click(object sender, EventArgs e)
    	{
            if (capture != null)
            {
                // Only asks the capture to stop. The file writers are closed in
                // OnRecordingStopped.
                capture.StopRecording();
            }
    	}

        /// <summary>
        /// Tests writability by creating a randomly named file with a 1-byte buffer and
        /// DeleteOnClose, so it is removed when disposed. Any exception means not writable, and it
        /// is rethrown only when throwIfFails is true.
        /// </summary>
        private bool IsDirectoryWritable(string dirPath, bool throwIfFails = false)
        {
            try
            {
                using (File.Create(Path.Combine(dirPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch
            {
                if (throwIfFails)
                    throw;
                return false;
            }
        }

        private void recordButton_Click(object sender, EventArgs e)
    	{
            outputTextBox.Text = outputTextBox.Text.Trim();
            if (outputTextBox.Text == "")
            {
                MessageBox.Show("Please enter an output file", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (File.Exists(outputTextBox.Text))
            {
                // Only an explicit Yes continues. No and Cancel both abort.
                if (MessageBox.Show(string.Format("Output file \"{0}\" already exists. Do you want to overwrite it?", outputTextBox.Text), "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            try
            {
                // GetDirectoryName can throw for a malformed path. The catch below reports that
                // instead of starting a recording.
                string strDirectory = Path.GetDirectoryName(outputTextBox.Text);
                if (!IsDirectoryWritable(strDirectory))
                {
                    MessageBox.Show(string.Format("The folder \"{0}\" cann't be writable.", strDirectory), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Stops any playback and disposes its reader, so the file being overwritten is not
            // held open.
            releasePlay();

            try
            {
                sampleRateTextBox.Text = sampleRateTextBox.Text.Trim();
                bitDepthComboBox.Text = bitDepthComboBox.Text.Trim();
                channelCountTextBox.Text = channelCountTextBox.Text.Trim();

                int iSampleRate;
                if (!int.TryParse(sampleRateTextBox.Text, out iSampleRate))
                {
                    MessageBox.Show("Please enter a valid \"Sample Rate\" value.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                int iBitsPerSample;
                if (!int.TryParse(bitDepthComboBox.Text, out iBitsPerSample))
                {
                    MessageBox.Show("Please enter a valid \"Bit Depth\" value.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                int iChannelCount;
                if (!int.TryParse(channelCountTextBox.Text, out iChannelCount))
                {
                    MessageBox.Show("Please enter a valid \"Channel Count\" value.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string sMp3BitRate = mp3BitRateComboBox.Text;
                // Drops the last six characters of the item text. For "32 kbit/s", that leaves "32
                // ", and int.Parse accepts the trailing space and gives 32.
                mp3BitRate = int.Parse(sMp3BitRate.Substring(0, sMp3BitRate.Length - 6));

                // Disposes a capture left from an earlier recording before replacing it.
                if (capture != null)
                {
                    capture.Dispose();
                    capture = null;
                }

                currentFileName = outputTextBox.Text;
                capture = new WasapiCapture(selectedDevice);
                capture.ShareMode = (shareModeIndexComboBox.SelectedIndex == 0) ? AudioClientShareMode.Shared : AudioClientShareMode.Exclusive;
                // For IEEE Float, the entered bit depth is not used, because
                // CreateIeeeFloatWaveFormat fixes the sample size. Only PCM takes iBitsPerSample.
                capture.WaveFormat = (sampleTypeIndexComboBox.SelectedIndex == 0) ? WaveFormat.CreateIeeeFloatWaveFormat(iSampleRate, iChannelCount) : new WaveFormat(iSampleRate, iBitsPerSample, iChannelCount);
                // Reverse of the mapping in GetDefaultRecordingFormat. Track value 7 sets the
                // device master volume to 0.7.
                selectedDevice.AudioEndpointVolume.MasterVolumeLevelScalar = (float)volumeLevelTrackBar.Value / 10;
                capture.StartRecording();
                capture.RecordingStopped += OnRecordingStopped;
                capture.DataAvailable += CaptureOnDataAvailable;

                // Locks the device, options, format and output groups for the whole recording, so
                // the format choice read in CaptureOnDataAvailable cannot change mid-file.
                enableControls(false);

                statusGroupBox.Text = "Status (Recording...)";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
    	}

        /// <summary>
        /// Switches the form between idle (true) and recording (false). Stop is always the opposite
        /// of Record.
        /// </summary>
        private void enableControls(bool enable)
        {
            deviceGroupBox.Enabled = enable;
            optionsGroupBox.Enabled = enable;
            formatGroupBox.Enabled = enable;
            outputGroupBox.Enabled = enable;

            stopButton.Enabled = !enable;
            recordButton.Enabled = enable;
            // Play is offered only when idle and the output file already exists.
            playButton.Enabled = (enable && File.Exists(outputTextBox.Text.Trim()));

            if (statusGroupBox.Text != "Status")
            {
                // This also clears the "Recording Stopped" or "Recording Error" text set in
                // OnRecordingStopped, so that text shows only while its message box is open.
                statusGroupBox.Text = "Status";
            }
     
            // Resets the meter so no level from the last buffer remains.
            peakProgressBar.Value = peakProgressBar.Minimum;
        }

        private void OnPlaybackStopped(object sender, StoppedEventArgs e)
        {
            if (e.Exception == null)
            {
                // After a normal end of playback, the button returns to "Play". After an error,
                // the label stays as it is and only the message is shown.
                playButton.Text = "Play";
            }
            else
            {
                MessageBox.Show(e.Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when capture stops. Disposing each writer finishes its file before the result is
        /// reported, and nulling them lets the next recording create new writers.
        /// </summary>
        private void OnRecordingStopped(object sender, StoppedEventArgs e)
        {
            if (waveFileWriter != null)
            {
                waveFileWriter.Flush();
                waveFileWriter.Dispose();
                waveFileWriter = null;
            }

            if (lameMP3FileWriter != null)
            {
                lameMP3FileWriter.Flush();
                lameMP3FileWriter.Dispose();
                lameMP3FileWriter = null;
            }

            if (e.Exception == null)
            {
                statusGroupBox.Text = "Status (Recording Stopped)";
                MessageBox.Show(string.Format("Successfully completed, the recorded voice is saved to \"{0}\".", currentFileName), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                statusGroupBox.Text = "Status (Recording Error)";
                MessageBox.Show(e.Exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The capture object is not reused. recordButton_Click builds a new one each time.
            capture.Dispose();
            capture = null;

            enableControls(true);
        }

        /// <summary>
        /// Receives each captured buffer. Only the first e.BytesRecorded bytes of e.Buffer are
        /// valid, and the writer for the checked format is created on the first buffer using the
        /// capture's actual WaveFormat.
        /// </summary>
        private void CaptureOnDataAvailable(object sender, WaveInEventArgs e)
        {
            if (wavRadioButton.Checked)
            {
                if (waveFileWriter == null)
                {
                    waveFileWriter = new WaveFileWriter(currentFileName, capture.WaveFormat);
                }
                waveFileWriter.Write(e.Buffer, 0, e.BytesRecorded);
            }

            if (mp3RadioButton.Checked)
            {
                if (lameMP3FileWriter == null)
                {
                    lameMP3FileWriter = new LameMP3FileWriter(currentFileName, capture.WaveFormat, mp3BitRate, null);
                }
                lameMP3FileWriter.Write(e.Buffer, 0, e.BytesRecorded);
            }

            UpdatePeakMeter();
        }

        /// <summary>
        /// Called from the capture callback, so every touch of the device meter and the progress
        /// bar is posted to the UI thread.
        /// </summary>
        private void UpdatePeakMeter()
        {
            if (selectedDevice == null)
            {
                return;
            }

            // The posted lambda runs later. The parse below uses whatever string an earlier post
            // stored, and while masterPeakValue is still null, TryParse fails and the method
            // returns.
            synchronizationContext.Post(s => { masterPeakValue = selectedDevice.AudioMeterInformation.MasterPeakValue.ToString(); }, null);

            float fPeakValue = 0.0f;
            if (!float.TryParse(masterPeakValue, out fPeakValue))
            {
                return;
            }

            // Scales the 0..1 peak to the progress bar's 0..100 range. For example, 0.426 gives 42
            // after truncation.
            fPeakValue = fPeakValue * 100;
            int iLevel = (int)fPeakValue;

            // Make sure the iLevel value is within the correct range 
            if (iLevel >= peakProgressBar.Minimum && iLevel <= peakProgressBar.Maximum && iLevel != peakProgressBar.Value)
            {
                synchronizationContext.Post(s => { peakProgressBar.Value = iLevel; }, null);
            }
        }

        private void deviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the event during construction, and when the same entry is picked again.
            if (!bInitFlag && selectedIndex != deviceComboBox.SelectedIndex)
            {
                selectedDevice = CaptureDevices.ElementAt(deviceComboBox.SelectedIndex);
                GetDefaultRecordingFormat();
                selectedIndex = deviceComboBox.SelectedIndex;
            }
        }

        /// <summary>
        /// Releases playback in order: it stops output, disposes whichever reader is open, then
        /// disposes the WaveOut. Each field is nulled, so calling it again does nothing.
        /// </summary>
        private void releasePlay()
        {
            if (waveOut != null)
            {
                waveOut.Stop();
            }

            if (mp3FileReader != null)
            {
                mp3FileReader.Dispose();
                mp3FileReader = null;
            }

            if (waveFileReader != null)
            {
                waveFileReader.Dispose();
                waveFileReader = null;
            }

            if (waveOut != null)
            {
                waveOut.Dispose();
                waveOut = null;
            }


            if (playButton.Text == "Stop")
            {
                playButton.Text = "Play";
            }
        }

        private void playButton_Click(object sender, EventArgs e)
        {
            // The button label holds the play state: "Stop" means something is playing, so a click
            // here only ends playback.
            if (playButton.Text == "Stop")
            {
                releasePlay();
                playButton.Text = "Play";

                return;
            }

            outputTextBox.Text = outputTextBox.Text.Trim();
            if (!File.Exists(outputTextBox.Text))
            {
                MessageBox.Show("Output file does not exist.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            releasePlay();
            try
            {
                // The reader is chosen by file extension, compared in lower case. Only .mp3 and
                // .wav create a WaveOut.
                if (Path.GetExtension(outputTextBox.Text).ToLower()==".mp3")
                {
                    mp3FileReader= new Mp3FileReader(outputTextBox.Text);
                    waveOut = new WaveOut();
                    waveOut.Init(mp3FileReader);
                    waveOut.Play(); 
                }

                if (Path.GetExtension(outputTextBox.Text).ToLower() == ".wav")
                {
                    waveFileReader = new WaveFileReader(outputTextBox.Text);
                    waveOut = new WaveOut();
                    waveOut.Init(waveFileReader);
                    waveOut.Play(); 
                }

                waveOut.PlaybackStopped += OnPlaybackStopped;
                // The label changes only after playback has started. OnPlaybackStopped or
                // releasePlay sets it back.
                playButton.Text = "Stop";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Opens the dialog at the current path, and Play is re-enabled only if the chosen file
            // already exists.
            saveFileDialog.FileName = outputTextBox.Text;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                outputTextBox.Text = saveFileDialog.FileName;
                playButton.Enabled = (File.Exists(outputTextBox.Text.Trim()));
            }
        }

        /// <summary>
        /// Each radio button raises CheckedChanged on both check and uncheck, so only the newly
        /// checked one acts. It switches the dialog filter and swaps the extension in the output
        /// path, for example take.mp3 to take.wav.
        /// </summary>
        private void wavRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (wavRadioButton.Checked)
            {
                saveFileDialog.DefaultExt = "wav";
                saveFileDialog.Filter = "WAV Audio (*.wav)|*.wav";
                outputTextBox.Text = Path.ChangeExtension(outputTextBox.Text.Trim(), saveFileDialog.DefaultExt);
            }
        }

    	private void mp3RadioButton_CheckedChanged(object sender, EventArgs e)
    	{
            if (mp3RadioButton.Checked)
            {
                saveFileDialog.DefaultExt = "mp3";
                saveFileDialog.Filter = "MP3 Audio (*.mp3)|*.mp3";
                outputTextBox.Text = Path.ChangeExtension(outputTextBox.Text.Trim(), saveFileDialog.DefaultExt);
            }
    	}

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the label's address through the shell's default handler.
            Process.Start("http://www.soundcapture.example");
        }

        private void RecordForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Frees the playback device and reader before the form goes away.
            releasePlay();

            // The Stop button is enabled only while recording, so this ends an active capture
            // before the form goes away. The stopped callback would be posted to a message loop
            // that ends with this form, so it is run here once the capture thread has ended.
            if (stopButton.Enabled)
            {
                capture.RecordingStopped -= OnRecordingStopped;
                stopButton_Click(null, null);
                capture.Dispose();
                // The StoppedEventArgs carries no exception, so OnRecordingStopped takes its
                // success branch. It closes the file writers and shows the saved-file message.
                OnRecordingStopped(capture, new StoppedEventArgs());
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which ends playback and any active recording.
            Close();
        }
    }
}
