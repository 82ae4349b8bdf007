using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FreeVoiceRecorder.Tests
{
    public class RecordFormTests : IDisposable
    {
        private readonly RecordForm form = new RecordForm();
        /// <summary>
        /// A random name, so each test writes into its own new folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// At a 50 ms interval, a message box waits about 50 ms before it is answered.
        /// </summary>
        private readonly System.Windows.Forms.Timer messageTimer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly List<string> shown = new List<string>();
        /// <summary>
        /// Tests set this before the action that shows a box, for example No to keep an existing
        /// file.
        /// </summary>
        private DialogResult answer = DialogResult.OK;

        public RecordFormTests()
        {
            Directory.CreateDirectory(folder);
            messageTimer.Tick += AnswerMessages;
            // The timer starts before anything can show a box, so no modal box is left waiting.
            messageTimer.Start();
            // Showing the form makes its buttons visible, and Button.PerformClick does nothing for
            // a button that cannot be selected.
            form.Show();
        }

        public void Dispose()
        {
            // The timer is stopped before the form goes, so no tick reads controls of a disposed
            // form.
            messageTimer.Dispose();
            form.Dispose();
            Directory.Delete(folder, true);
        }

        private T Get<T>(string name)
        {
            // This reads a private instance field by name. A misspelt name makes GetField return
            // null and the call throw a NullReferenceException, and a wrong T throws an
            // InvalidCastException.
            return (T)typeof(RecordForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// This returns when done is true or the time runs out, and it never fails on a timeout:
        /// the caller's next assertion shows it.
        /// </summary>
        private static void Until(Func<bool> done, int milliseconds = 10000)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private void Pump(int milliseconds)
        {
            // The condition is never true, so this always pumps for the full time.
            Until(() => false, milliseconds);
        }

        /// <summary>
        /// Answers every message box with <see cref="answer"/>, as a person would, and keeps what it
        /// said along with the status shown at the time.
        /// </summary>
        private void AnswerMessages(object sender, EventArgs e)
        {
            // The type name picks out message boxes, and only those not yet answered. ToArray
            // copies the list first, because answering a box closes it and removes it from
            // OpenForms while the loop runs.
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None).ToArray())
            {
                // The group box's caption is kept as a prefix, so tests can tell the state the box
                // was shown in, as in "Status (Recording Error): ...".
                shown.Add(Get<GroupBox>("statusGroupBox").Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                // Setting DialogResult ends the box's modal loop, and MessageBox.Show then returns
                // this answer.
                box.DialogResult = answer;
            }
        }

        private void SetOptions(int sampleType, string sampleRate, string bitDepth, string channels)
        {
            // Index 0 is IEEE float and index 1 is PCM, as the later tests expect.
            Get<ComboBox>("sampleTypeIndexComboBox").SelectedIndex = sampleType;
            Get<TextBox>("sampleRateTextBox").Text = sampleRate;
            Get<ComboBox>("bitDepthComboBox").Text = bitDepth;
            Get<TextBox>("channelCountTextBox").Text = channels;
        }

        private void Record(string path, int milliseconds = 500)
        {
            Get<TextBox>("outputTextBox").Text = path;
            Get<Button>("recordButton").PerformClick();
            Pump(milliseconds);
            Get<Button>("stopButton").PerformClick();
            // The record button comes back only once the stop has finished, so the file is
            // complete before it is read.
            Until(() => Get<Button>("recordButton").Enabled);
        }

        /// <summary>Starts playing five seconds of silence from a WAV file, and returns its path.</summary>
        private string PlaySilence()
        {
            string path = Path.Combine(folder, "silence.wav");
            // 8000 Hz × 16-bit × 1 channel is 16000 bytes a second, so 80000 bytes is five
            // seconds.
            using (var writer = new WaveFileWriter(path, new WaveFormat(8000, 16, 1)))
            {
                writer.Write(new byte[80000], 0, 80000);
            }
            // Play takes its file from the output box.
            Get<TextBox>("outputTextBox").Text = path;
            Get<Button>("playButton").PerformClick();
            return path;
        }

        [Fact]
        public void StartListsCaptureEndpointsAndShowsTheDefaultOnesFormatAndVolume()
        {
            var devices = Get<ComboBox>("deviceComboBox");
            Assert.Equal(new[] { "Line In (Stand-in Audio)", "Microphone (Stand-in Audio)" }, devices.Items.Cast<string>());
            Assert.Equal(1, devices.SelectedIndex);
            Assert.Equal("Shared", Get<ComboBox>("shareModeIndexComboBox").Text);
            Assert.Equal("IEEE Float", Get<ComboBox>("sampleTypeIndexComboBox").Text);
            Assert.Equal("44100", Get<TextBox>("sampleRateTextBox").Text);
            Assert.Equal("32", Get<ComboBox>("bitDepthComboBox").Text);
            Assert.Equal("2", Get<TextBox>("channelCountTextBox").Text);
            // The volume 0.8 shows as 8, so the track bar counts tenths.
            Assert.Equal(8, Get<TrackBar>("volumeLevelTrackBar").Value);
        }

        [Fact]
        public void PickingAnotherDeviceLoadsItsFormatAndVolume()
        {
            // Index 0 is the line-in endpoint, at 48000 Hz, mono and volume 0.5 (shown as 5).
            Get<ComboBox>("deviceComboBox").SelectedIndex = 0;
            Assert.Equal("48000", Get<TextBox>("sampleRateTextBox").Text);
            Assert.Equal("1", Get<TextBox>("channelCountTextBox").Text);
            Assert.Equal(5, Get<TrackBar>("volumeLevelTrackBar").Value);
        }

        [Fact]
        public void OutputFormatSwitchesTheExtensionAndTheSaveFilter()
        {
            Get<TextBox>("outputTextBox").Text = Path.Combine(folder, "voice.mp3");
            // Switching the format replaces only the file's extension and swaps the save filter to
            // match.
            Get<RadioButton>("wavRadioButton").Checked = true;
            Assert.Equal(Path.Combine(folder, "voice.wav"), Get<TextBox>("outputTextBox").Text);
            Assert.Equal("WAV Audio (*.wav)|*.wav", Get<SaveFileDialog>("saveFileDialog").Filter);
            Get<RadioButton>("mp3RadioButton").Checked = true;
            Assert.Equal(Path.Combine(folder, "voice.mp3"), Get<TextBox>("outputTextBox").Text);
            Assert.Equal("MP3 Audio (*.mp3)|*.mp3", Get<SaveFileDialog>("saveFileDialog").Filter);
        }

        [Fact]
        public void RecordToWavCapturesInTheOptionsFormatAndVolume()
        {
            string path = Path.Combine(folder, "voice.wav");
            Get<RadioButton>("wavRadioButton").Checked = true;
            // PCM, 22050 Hz, 16-bit, mono. The track bar at 5 sets the endpoint volume to 0.5,
            // which becomes the tone's amplitude.
            SetOptions(1, "22050", "16", "1");
            Get<TrackBar>("volumeLevelTrackBar").Value = 5;
            Get<TextBox>("outputTextBox").Text = path;

            Get<Button>("recordButton").PerformClick();
            // This is checked before any pumping, so the status must change synchronously within
            // the click.
            Assert.Equal("Status (Recording...)", Get<GroupBox>("statusGroupBox").Text);
            Until(() => Get<ProgressBar>("peakProgressBar").Value > 0);
            // An amplitude of 0.5 gives a meter near 50. Samples of a 440 Hz tone can fall just
            // short of the crest, hence the lower bound.
            Assert.InRange(Get<ProgressBar>("peakProgressBar").Value, 45, 50);
            Get<Button>("stopButton").PerformClick();
            Until(() => Get<Button>("recordButton").Enabled);

            // Exactly one box, shown after the stop, with the full path.
            Assert.Equal(new[] { "Status (Recording Stopped): Successfully completed, the recorded voice is saved to \"" + path + "\"." }, shown);
            Assert.True(Get<GroupBox>("optionsGroupBox").Enabled && Get<Button>("playButton").Enabled);
            Assert.False(Get<Button>("stopButton").Enabled);
            using (var reader = new WaveFileReader(path))
            {
                Assert.Equal(new WaveFormat(22050, 16, 1), reader.WaveFormat);
                Assert.True(reader.SampleCount >= 2205);
                var samples = new byte[reader.Length];
                reader.Read(samples, 0, samples.Length);
                // 0.5 × 32767 = 16383.5, which truncates to 16383, so the top of the range is
                // 16384.
                short peak = Enumerable.Range(0, samples.Length / 2).Max(i => BitConverter.ToInt16(samples, i * 2));
                Assert.InRange(peak, 16000, 16384);
            }
        }

        [Fact]
        public void IeeeFloatSampleTypeIgnoresTheBitDepthBox()
        {
            Get<RadioButton>("wavRadioButton").Checked = true;
            // Bit depth "16" is entered with IEEE float, but the file is still 32-bit float.
            SetOptions(0, "8000", "16", "2");
            Record(Path.Combine(folder, "voice.wav"));
            using (var reader = new WaveFileReader(Path.Combine(folder, "voice.wav")))
            {
                Assert.Equal(WaveFormat.CreateIeeeFloatWaveFormat(8000, 2), reader.WaveFormat);
            }
        }

        [Fact]
        public void RecordToMp3EncodesAtTheChosenBitRate()
        {
            string path = Path.Combine(folder, "voice.mp3");
            Get<ComboBox>("mp3BitRateComboBox").SelectedIndex = 7;
            Record(path, 1000);

            Assert.StartsWith("Status (Recording Stopped): Successfully completed", shown.Single());
            using (var file = File.OpenRead(path))
            {
                Assert.Equal(64000, Mp3Frame.LoadFromStream(file).BitRate);
            }
            using (var reader = new Mp3FileReader(path))
            {
                Assert.Equal(2, reader.WaveFormat.Channels);
                // The wide range covers the start and stop timing of a 1000 ms recording.
                Assert.InRange(reader.TotalTime.TotalSeconds, 0.5, 1.5);
            }
        }

        [Fact]
        public void Mp3EncoderRefusesA24BitFormatWithARecordingError()
        {
            SetOptions(1, "44100", "24", "2");
            Record(Path.Combine(folder, "voice.mp3"));
            Assert.StartsWith("Status (Recording Error): Only 16-bit PCM or 32-bit IEEE float", shown.Single());
            // Once the error box is closed, the caption goes back to plain "Status".
            Assert.Equal("Status", Get<GroupBox>("statusGroupBox").Text);
        }

        [Theory]
        [InlineData("", "44100", "32", "2", 0, "Please enter an output file")]
        [InlineData("missing/voice.mp3", "44100", "32", "2", 0, "The folder \"{0}missing\" cann't be writable.")]
        [InlineData("voice.mp3", "44.1k", "32", "2", 0, "Please enter a valid \"Sample Rate\" value.")]
        [InlineData("voice.mp3", "44100", "x", "2", 1, "Please enter a valid \"Bit Depth\" value.")]
        [InlineData("voice.mp3", "44100", "32", "", 0, "Please enter a valid \"Channel Count\" value.")]
        [InlineData("voice.mp3", "44100", "12", "2", 1, "The device does not support the format 12 bit PCM: 44100Hz 2 channels")]
        public void RecordRefusesWhatItChecks(string file, string sampleRate, string bitDepth, string channels, int sampleType, string message)
        {
            SetOptions(sampleType, sampleRate, bitDepth, channels);
            // An empty name stays empty rather than becoming the folder path.
            Get<TextBox>("outputTextBox").Text = file == "" ? "" : Path.Combine(folder, file);
            Get<Button>("recordButton").PerformClick();
            // 200 ms is several timer intervals, long enough for the box to be answered.
            Pump(200);
            Assert.Equal(new[] { "Status: " + string.Format(message, folder + Path.DirectorySeparatorChar) }, shown);
            Assert.True(Get<Button>("recordButton").Enabled);
            // No refused case may leave an output file behind.
            Assert.False(File.Exists(Path.Combine(folder, "voice.mp3")));
        }

        [Fact]
        public void RecordOverwritesAnExistingFileOnlyOnYes()
        {
            string path = Path.Combine(folder, "voice.mp3");
            File.WriteAllText(path, "kept");
            answer = DialogResult.No;
            Get<TextBox>("outputTextBox").Text = path;
            // PerformClick returns only after the question box is answered, because the timer
            // answers it inside the modal loop. That is why no pump is needed here.
            Get<Button>("recordButton").PerformClick();
            Assert.Equal(new[] { "Status: Output file \"" + path + "\" already exists. Do you want to overwrite it?" }, shown);
            // Answering No leaves the existing file as it was.
            Assert.Equal("kept", File.ReadAllText(path));

            answer = DialogResult.Yes;
            // This time the question is answered Yes and the recording replaces the file. The
            // question is added to shown again but not checked.
            Record(path);
            Assert.NotEqual("kept", File.ReadAllText(path));
        }

        [Fact]
        public void PlayShowsStopUntilTheFileEnds()
        {
            string path = Path.Combine(folder, "voice.mp3");
            // The MP3 file comes from the default options, at the microphone's format.
            Record(path, 300);
            Get<Button>("playButton").PerformClick();
            Assert.Equal("Stop", Get<Button>("playButton").Text);
            Until(() => Get<Button>("playButton").Text == "Play");
            Assert.Equal("Play", Get<Button>("playButton").Text);
        }

        [Fact]
        public void PlayStopsWhenPressedAgainAndReportsAMissingFile()
        {
            string path = PlaySilence();
            // Five seconds of silence is still playing after 200 ms.
            Pump(200);
            Get<Button>("playButton").PerformClick();
            Assert.Equal("Play", Get<Button>("playButton").Text);

            File.Delete(path);
            Get<Button>("playButton").PerformClick();
            Pump(200);
            // The missing file is reported in a box while idle, so the caption is plain "Status".
            Assert.Equal(new[] { "Status: Output file does not exist." }, shown);
        }

        [Fact]
        public void ClosingStopsAnActiveRecording()
        {
            string path = Path.Combine(folder, "voice.wav");
            Get<RadioButton>("wavRadioButton").Checked = true;
            Get<TextBox>("outputTextBox").Text = path;
            Get<Button>("recordButton").PerformClick();
            Pump(300);
            form.Close();
            // Nothing is pumped before the checks: the program's message loop ends with the form.
            Assert.StartsWith("Status (Recording Stopped): Successfully completed", shown.Single());
            using (var reader = new WaveFileReader(path))
            {
                // About 300 ms of 100 ms buffers, within a range that allows for thread timing.
                Assert.InRange(reader.TotalTime.TotalSeconds, 0.1, 0.5);
            }
            Pump(200);
            // Further pumping brings no second box, such as one from a posted stopped event.
            Assert.Single(shown);
        }

        [Fact]
        public void ClosingStopsPlayback()
        {
            PlaySilence();
            form.Close();
            // Closing stops playback before Close returns, with no pumping.
            Assert.Equal("Play", Get<Button>("playButton").Text);
            // Lets the posted PlaybackStopped through, so that nothing is left pending.
            Pump(200);
        }
    }
}
