/*
 * Exercises the Form1 window against a simulated unit held in a text file of key=value lines,
 * whose path is put in the SLAB_HID_DEVICE environment variable before the window starts. xUnit
 * builds a new instance per test, so the constructor copies the sample unit.txt into a fresh temp
 * file, Start opens the window, and Dispose closes it and deletes the file. Helpers read and patch
 * report lines in that file as space-separated hex bytes, and build Intel HEX records for the
 * firmware tests. Unplugging is played by deleting the file and plugging by writing it back, with
 * WaitFor pumping messages until the window catches up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GUI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GUI.Tests
{
    // Each test starts the window as Program does, on a fresh copy of the sample unit.
    public class UnitTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName already creates an empty file, so the constructor's copy must overwrite
        /// it.
        /// </summary>
        private readonly string State = Path.GetTempFileName();
        private Form1 Form;

        public UnitTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "unit.txt"), State, true);
            // This setting is process-wide, one reason parallel test runs are turned off for the
            // assembly.
            Environment.SetEnvironmentVariable("SLAB_HID_DEVICE", State);
        }

        public void Dispose()
        {
            // Runs after every test; each test calls Start, so Form is set by then.
            Form.Close();
            Form.Dispose();
            File.Delete(State);
        }

        private void Start()
        {
            Form = new Form1(new string[0]);
            // Showing the window creates its handle, which the BeginInvoke in OpenAbout needs.
            Form.Show();
        }

        // Lets the window's timer run until the condition holds, five seconds at most.
        private static void WaitFor(Func<bool> Condition)
        {
            // Checks, then sleeps 20 ms between pumps, so at most about 250 rounds.
            for (DateTime Until = DateTime.Now.AddSeconds(5); !Condition() && DateTime.Now < Until; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            // Evaluated once more so that a timeout fails the test instead of returning quietly.
            Assert.True(Condition());
        }

        private string Get(string Key)
        {
            // Matching on the key plus "=" keeps report1 from matching a report10 line; a missing
            // key gives null.
            string Line = File.ReadAllLines(State).FirstOrDefault(l => l.StartsWith(Key + "="));
            return Line == null ? null : Line.Substring(Key.Length + 1);
        }

        private byte[] Report(int Id)
        {
            // A missing report line makes Get return null and this call throw.
            return Get("report" + Id).Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray();
        }

        private void SetReport(int Id, int Index, byte Value)
        {
            byte[] Data = Report(Id);
            Data[Index] = Value;
            // Only the matching line is rewritten, in the same uppercase, space-separated form.
            File.WriteAllLines(State, File.ReadAllLines(State).Select(l => l.StartsWith("report" + Id + "=") ? "report" + Id + "=" + BitConverter.ToString(Data).Replace('-', ' ') : l));
        }

        private static string HexRecord(int Address, byte[] Data)
        {
            // Intel HEX data record: byte count, big-endian address, record type 0, data, then a
            // checksum making all bytes sum to zero. For {1,2,3} at 0x1800 the bytes 03 18 00 00
            // 01 02 03 sum to 0x21, so the checksum is 0xDF and the line is :03180000010203DF.
            List<byte> Record = new List<byte> { (byte)Data.Length, (byte)(Address >> 8), (byte)Address, 0 };
            Record.AddRange(Data);
            Record.Add((byte)-Record.Sum(b => b));
            return ":" + BitConverter.ToString(Record.ToArray()).Replace("-", "");
        }

        [Fact]
        public void StartShowsTheUnitAndFollowsUnplugAndPlug()
        {
            Start();
            Assert.True(Form.ControlGroup.Enabled);
            Assert.True(Form.AudioType1.Checked && Form.DelayType1.Checked && Form.SamplingRate3.Checked);
            Assert.Equal(new decimal[] { 100, 4, 5, 50, 382, 15, 116, 68, 20, 0, 0 }, new[] { Form.DelayMSec.Value, Form.DelayFrames50.Value,
                Form.DelayFrames60.Value, Form.DelayFeet.Value, Form.DelayFeet.Maximum, Form.DelayMeter.Value, Form.DelayMeter.Maximum,
                Form.TemperatureF.Value, Form.TemperatureC.Value, Form.ADCLevel.Value, Form.DACLevel.Value });
            Assert.Equal("MSec (0-340)", Form.LabelMSEC.Text);
            Assert.False(Form.FixedGain.Checked || Form.SPDIFMute.Checked || Form.TempCompensation.Checked);
            Assert.Equal("STUDIO A", Form.DeviceName.Text);
            Assert.Equal("On", Form.LabelPowerStatus.Text);
            Assert.True(Form.firmwareUpdateToolStripMenuItem.Enabled);
            Assert.Equal("", Form.LabelUSBError.Text);

            // Removing the file must disable the controls, and restoring the same content must
            // enable them again.
            string Saved = File.ReadAllText(State);
            File.Delete(State);
            WaitFor(() => !Form.ControlGroup.Enabled);
            File.WriteAllText(State, Saved);
            WaitFor(() => Form.ControlGroup.Enabled);
        }

        [Fact]
        public void OutOfRangeDataShowsRedMessage()
        {
            // The delay type sits in bits 1-3 of byte 1 (see the 4 << 1 check in the next test),
            // and 0x20 leaves them zero; set before Start so the first read sees it.
            SetReport(1, 1, 0x20);      // delay type 0
            Start();
            Assert.Equal("Data Out of Range", Form.LabelUSBError.Text);
            Assert.Equal(System.Drawing.Color.Red, Form.LabelUSBError.BackColor);
        }

        [Fact]
        public void ChangedSettingReachesTheUnitAndReadsBack()
        {
            Start();
            Form.DelayType4.Checked = true;
            Assert.Equal(4 << 1, Report(1)[1] & 0x0E);
            Assert.True(Form.DelayType4.Checked && Form.DelayFeet.Enabled);
            Form.DelayFeet.Value = 300;
            // The two expected bytes add up to the distance: 255 + 45 = 300.
            Assert.Equal(new byte[] { 255, 45 }, Report(1).Skip(5).Take(2));
            Form.DelayFeet.Text = "999";
            // Typed text past the Maximum clamps to 382, which is stored as 255 + 127.
            Assert.Equal(382, Form.DelayFeet.Value);
            Assert.Equal(new byte[] { 255, 127 }, Report(1).Skip(5).Take(2));
            // After more than a second the values must still hold, so later reads of the unit must
            // not revert them.
            Thread.Sleep(1100);
            WaitFor(() => Form.DelayFeet.Value == 382 && Form.DelayType4.Checked);
        }

        [Fact]
        public void EncodingsOfSharedBytesLevelsAndStandby()
        {
            Start();
            SetReport(1, 14, 0x25);
            Form.DelayFrames50.Value = 7;
            // 0x25 holds 4 above the low three bits and 5 in them; only the upper part becomes the
            // frame count, giving 0x3D.
            Assert.Equal(7 << 3 | 0x05, Report(1)[14]);

            Form.ADCLevel.Value = -10.5m;
            Form.DACLevel.Value = 6.5m;
            Assert.Equal(new byte[] { 69, 11 }, Report(2).Skip(2).Take(2));
            Assert.Equal(new[] { -10.5m, 6.5m }, new[] { Form.ADCLevel.Value, Form.DACLevel.Value });

            Form.FixedGain.Checked = true;
            Form.LockFrontpanel.Checked = true;
            // With both boxes checked, bit 0x20 of byte 5 is expected clear and the low three bits
            // of byte 4 to hold 4.
            Assert.Equal(0x00, Report(2)[5] & 0x20);
            Assert.Equal(0x04, Report(2)[4] & 0x07);
            Assert.False(Form.ADCLevel.Enabled);

            Form.PowerButton.PerformClick();
            Assert.Equal(0x80, Report(2)[5] & 0x80);
            Assert.Equal("Standby", Form.LabelPowerStatus.Text);
            Assert.False(Form.DeviceName.Enabled);
            // In standby the other controls go disabled, but the power button stays usable to
            // switch back on.
            Assert.True(Form.PowerButton.Enabled);
            Form.PowerButton.PerformClick();
            Assert.Equal("On", Form.LabelPowerStatus.Text);
            Assert.True(Form.DeviceName.Enabled);
        }

        private string[] OpenAbout()
        {
            string[] Shown = null;
            // Queued before the click; the test relies on the click not returning until this
            // action has run on the window's thread, read both labels and closed the About form.
            // Single fails unless exactly one About form is open.
            Form.BeginInvoke((Action)(() =>
            {
                frmAbout About = Application.OpenForms.OfType<frmAbout>().Single();
                Shown = new[] { About.Controls["LabelAboutFirmware"].Text, About.Controls["LabelSerialTimeStamp"].Text };
                About.Close();
            }));
            ((ToolStripMenuItem)Form.MainMenuStrip.Items[1]).DropDownItems[0].PerformClick();
            return Shown;
        }

        [Fact]
        public void AboutShowsFirmwareAndSerialOfTheUnit()
        {
            Start();
            Assert.Equal(new[] { "12", "0000123" }, OpenAbout());
            File.Delete(State);
            WaitFor(() => !Form.ControlGroup.Enabled);
            // With no unit present, both fields show a dot.
            Assert.Equal(new[] { ".", "." }, OpenAbout());
        }

        [Fact]
        public void FirmwareUpdateWritesTheHexFileThroughTheBootloader()
        {
            Start();
            string HexFile = Path.GetTempFileName();
            byte[] Data = Enumerable.Range(0, 16).Select(i => (byte)(i * 7)).ToArray();
            // Two 16-byte data records followed by the end-of-file record.
            File.WriteAllLines(HexFile, new[] { HexRecord(0x1800, Data), HexRecord(0x1BF0, Data), ":00000001FF" });

            Assert.Equal("The firmware update succeeded.", Form.FirmwareUpdate(HexFile));
            // After the update the unit file must report application mode again.
            Assert.Equal("application", Get("mode"));
            // Expected pages are 512 bytes: 0x1BF0 is 7152 and page 13 starts at 6656, so the data
            // follows 496 FF bytes; 0x1800 is 6144, the start of page 12.
            string Page13 = string.Concat(Enumerable.Repeat("FF ", 496)) + BitConverter.ToString(Data).Replace('-', ' ');
            Assert.Equal(Page13, Get("page13"));
            Assert.StartsWith(BitConverter.ToString(Data).Replace('-', ' ') + " FF", Get("page12"));
            Assert.Equal("44 4C", Get("signature"));
            Assert.True(Form.ControlGroup.Enabled);
            File.Delete(HexFile);
        }

        [Fact]
        public void UnusableHexFilesStopBeforeTheUnitIsTouched()
        {
            Start();
            string HexFile = Path.GetTempFileName();
            string Good = HexRecord(0x1800, new byte[] { 1, 2, 3 });
            // In turn these break the checksum, the address (below 0x1800), the leading colon, the
            // length (cut to 11 characters) and the hex digits (a G in the count).
            foreach (string Line in new[] { Good.Substring(0, Good.Length - 2) + "00", HexRecord(0x17FE, new byte[] { 1, 2, 3 }), Good.Substring(1), Good.Substring(0, 11), ":0G" + Good.Substring(3) })
            {
                File.WriteAllLines(HexFile, new[] { Line });
                Assert.False(USBClass.ReadHexImage(HexFile), Line);
            }
            // The update is refused with a message and the unit file still reports application
            // mode.
            Assert.Contains("can't be used", Form.FirmwareUpdate(HexFile));
            Assert.Equal("application", Get("mode"));
            File.Delete(HexFile);
            // A file that no longer exists is rejected as well.
            Assert.False(USBClass.ReadHexImage(HexFile));
        }
    }
}
