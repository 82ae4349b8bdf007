using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FreeVoiceRecorder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FreeVoiceRecorder.Tests
{
    public class RecordFormTests
    {
        private static T Field<T>(RecordForm form, string name)
        {
            return (T)typeof(RecordForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void StartListsCaptureEndpointsAndShowsTheDefaultOnesFormatAndVolume()
        {
            using (var form = new RecordForm())
            {
                form.Show();
                var devices = Field<ComboBox>(form, "deviceComboBox");
                Assert.Equal(new[] { "Line In (Stand-in Audio)", "Microphone (Stand-in Audio)" }, devices.Items.Cast<string>());
                Assert.Equal(1, devices.SelectedIndex);
                Assert.Equal("Shared", Field<ComboBox>(form, "shareModeIndexComboBox").Text);
                Assert.Equal("IEEE Float", Field<ComboBox>(form, "sampleTypeIndexComboBox").Text);
                Assert.Equal("44100", Field<TextBox>(form, "sampleRateTextBox").Text);
                Assert.Equal("32", Field<ComboBox>(form, "bitDepthComboBox").Text);
                Assert.Equal("2", Field<TextBox>(form, "channelCountTextBox").Text);
                Assert.Equal(8, Field<TrackBar>(form, "volumeLevelTrackBar").Value);
            }
        }
    }
}
