/*
 * Main window that mirrors and edits the settings of a USB HID audio delay unit, with all shared
 * state kept in USBClass's static report buffers. A timer polls the unit, and UpdateForm fills the
 * controls while USBClass.FormUpdating is set. Each control handler puts its value into one byte
 * of output report 3, 4 or 5 through ChangeSetting, which sets the matching update flag, sends the
 * reports and reads the unit back. The firmware menu stops the polling and drives the bootloader:
 * it loads the HEX image into Memory, switches mode, checks the device code, then erases, writes
 * and CRC-checks each flagged page, writes the signature and resets.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SLAB_HID_DEVICE;

namespace GUI
{
    public partial class Form1 : Form
    {
        // Bytes of page data that one CMD_WRITE_PAGE carries, from output report 3 byte 6.
        private const int WritePageChunk = 32;

        /// <summary>
        /// Set once in the constructor, so logging cannot be switched on after start-up.
        /// </summary>
        private readonly bool DebugEnabled;

        /// <summary>
        /// Finds the unit and shows its settings at once, then reads it again on every timer
        /// tick. The argument -debug writes the USB log to standard output.
        /// </summary>
        public Form1(string[] args)
        {
            InitializeComponent();
            // The match is exact and case-sensitive, so "-Debug" or "/debug" leave logging off.
            DebugEnabled = Array.IndexOf(args, "-debug") >= 0;
            // Sampling rate images 0 (not detected), 2 (detected) and 3 (analog mode); power
            // button images 0 (standby) and 1 (on).
            StatusImages.Images.AddRange(new Image[] { Resource1.RED_LED_OFF, Resource1.RED_LED_ON, Resource1.RED_LED_ON, new Bitmap(16, 16) });
            // The USB layer has to be set up before the direct tick below, which already polls the
            // unit.
            USBClass.USBInit(this);
            USBTimer_Tick(this, EventArgs.Empty);
            USBTimer.Start();
        }

        public void Debug(string Message)
        {
            // Console.Write adds no newline, so callers end their messages with "\n".
            if (DebugEnabled)
            {
                Console.Write(Message);
            }
        }

        // The temperature only matters for the distance delays (feet and meters).
        public void HideTempCompensation()
        {
            TemperatureGroup.Visible = false;
        }

        public void ShowTempCompensation()
        {
            TemperatureGroup.Visible = true;
        }

        // Disables the settings in standby; the power button stays usable.
        public void FormAccess(bool Enable)
        {
            // Only direct children of ControlGroup are visited.
            foreach (Control Item in ControlGroup.Controls)
            {
                if (Item != PowerButton && Item != LabelPowerStatus)
                {
                    Item.Enabled = Enable;
                }
            }
        }

        private void USBTimer_Tick(object sender, EventArgs e)
        {
            // Sampled before USBConnectionCheck so the string info is fetched only when the count
            // goes from zero to at least one, not on every tick.
            bool WasAttached = USBClass.USBDevicesAttached > 0;
            USBClass.USBConnectionCheck();
            if (USBClass.USBDevicesAttached > 0 && !WasAttached)
            {
                USBClass.USBGetStringInfo(USBClass.SelectedUSBDevice);
            }
            if (USBClass.USBDevicesAttached > 0 && USBClass.USBDeviceMode == (uint)USBClass.DEVMODE.DEVMODE_APPLICATION)
            {
                USBClass.USBGetReport(USBClass.SelectedUSBDevice);
            }
            else
            {
                // A unit that is missing or in bootloader mode leaves all settings unusable.
                ControlGroup.Enabled = false;
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops first so no tick can reach the device after USBCloseDevice.
            USBTimer.Stop();
            USBClass.USBCloseDevice();
        }

        /// <summary>
        /// Writes a changed setting into an output report that USBGetReport seeded, sets its
        /// BYTEUPDATE flag, sends the reports and reads the unit back. Does nothing while
        /// UpdateForm fills the controls.
        /// </summary>
        private void ChangeSetting(byte[] Report, int Index, int Mask, int Value, int FlagIndex, int Flag)
        {
            if (USBClass.FormUpdating)
            {
                return;
            }
            // Only the bits in Mask change. For example, DelayType 3 with mask 0x0E turns a byte
            // 0xF1 into 0xF7, and the low bit and high nibble stay as they are.
            Report[Index] = (byte)((Report[Index] & ~Mask) | (Value & Mask));
            // A Flag of 0 leaves the flag byte unchanged, which PowerButton_Click relies on.
            Report[FlagIndex] |= (byte)Flag;
            USBClass.USBSendReport(USBClass.SelectedUSBDevice);
            USBClass.USBGetReport(USBClass.SelectedUSBDevice);
        }

        // A value sent as two bytes of report 3 whose sum is the value, the first at most 255.
        private void ChangeSum(int Index, decimal Value, int Flag)
        {
            int Sum = (int)Value;
            if (!USBClass.FormUpdating)
            {
                // The value is split so the two bytes add up to it. 300 gives 255 and 45; 100
                // gives 100 and 0.
                USBClass.OutputReport03[Index + 1] = (byte)(Sum - Math.Min(Sum, 255));
            }
            ChangeSetting(USBClass.OutputReport03, Index, 0xFF, Math.Min(Sum, 255), 10, Flag);
        }

        private void AudioType_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button losing its check as well, so only the newly
            // checked one sends.
            if (((RadioButton)sender).Checked)
            {
                ChangeSetting(USBClass.OutputReport03, 1, 0x01, AudioType2.Checked ? 1 : 0, 10, (int)USBClass.BYTEUPDATE1.AUDIO_TYPE_UPDATE);
            }
        }

        private void DelayType_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                // The leading null makes DelayType1 map to 1. DelayType3 gives 2 and DelayType2
                // gives 3, which shifted left by one becomes 0x06 in bits 1-3.
                int DelayType = Array.IndexOf(new object[] { null, DelayType1, DelayType3, DelayType2, DelayType4, DelayType5 }, sender);
                ChangeSetting(USBClass.OutputReport03, 1, 0x0E, DelayType << 1, 10, (int)USBClass.BYTEUPDATE1.DELAY_TYPE_UPDATE);
            }
        }

        // In SPDIF mode the buttons only show the detected rate.
        private void SamplingRate_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked && AudioType1.Checked)
            {
                // SamplingRate2 gives 1 << 0 = 1 and ends up as 0x10; SamplingRate1 gives 1 << 3 =
                // 8 and ends up as 0x80, one bit per rate in the high nibble.
                int SamplingRate = 1 << Array.IndexOf(new object[] { SamplingRate2, SamplingRate3, SamplingRate4, SamplingRate1 }, sender);
                ChangeSetting(USBClass.OutputReport03, 1, 0xF0, SamplingRate << 4, 10, (int)USBClass.BYTEUPDATE1.AUDIO_SAMPLE_UPDATE);
            }
        }

        private void DelayMSec_ValueChanged(object sender, EventArgs e)
        {
            ChangeSum(2, DelayMSec.Value, (int)USBClass.BYTEUPDATE1.MSEC_UPDATE);
        }

        private void DelayFrames60_ValueChanged(object sender, EventArgs e)
        {
            ChangeSetting(USBClass.OutputReport03, 4, 0xFF, (int)DelayFrames60.Value, 10, (int)USBClass.BYTEUPDATE1.FR60HZ_UPDATE);
        }

        private void DelayFeet_ValueChanged(object sender, EventArgs e)
        {
            ChangeSum(5, DelayFeet.Value, (int)USBClass.BYTEUPDATE1.FEET_UPDATE);
        }

        private void DelayMeter_ValueChanged(object sender, EventArgs e)
        {
            ChangeSetting(USBClass.OutputReport03, 7, 0xFF, (int)DelayMeter.Value, 10, (int)USBClass.BYTEUPDATE1.METER_UPDATE);
        }

        // Frames 50 shares byte 11 with the BYTEUPDATE2 flags in bits 0-2.
        private void DelayFrames50_ValueChanged(object sender, EventArgs e)
        {
            // The value is shifted left by 3 under mask 0xF8, so it has five bits (0-31) and
            // cannot disturb bits 0-2.
            ChangeSetting(USBClass.OutputReport03, 11, 0xF8, (int)DelayFrames50.Value << 3, 10, (int)USBClass.BYTEUPDATE1.FR50HZ_UPDATE);
        }

        private void TemperatureF_ValueChanged(object sender, EventArgs e)
        {
            ChangeSetting(USBClass.OutputReport03, 8, 0xFF, (int)TemperatureF.Value, 11, (int)USBClass.BYTEUPDATE2.FAHREINHEIT_UPDATE);
        }

        private void TemperatureC_ValueChanged(object sender, EventArgs e)
        {
            // Mask 0x7F leaves bit 7 of byte 9, which TempCompensation owns.
            ChangeSetting(USBClass.OutputReport03, 9, 0x7F, (int)TemperatureC.Value, 11, (int)USBClass.BYTEUPDATE2.CELSIUS_UPDATE);
        }

        private void TempCompensation_CheckedChanged(object sender, EventArgs e)
        {
            ChangeSetting(USBClass.OutputReport03, 9, 0x80, TempCompensation.Checked ? 0x80 : 0, 11, (int)USBClass.BYTEUPDATE2.TEMP_COMP_UPDATE);
        }

        // Levels go to the unit in 0.5 dB steps below +24 dB (ADC) and +12 dB (DAC).
        private void ADCLevel_ValueChanged(object sender, EventArgs e)
        {
            // For example, an ADC level of 20 dB is sent as (24 - 20) * 2 = 8, and -10 dB as 68.
            ChangeSetting(USBClass.OutputReport04, 2, 0xFF, (int)((24 - ADCLevel.Value) * 2), 5, (int)USBClass.BYTEUPDATE3.VOL_ADC_UPDATE);
        }

        private void DACLevel_ValueChanged(object sender, EventArgs e)
        {
            // A DAC level of 12 dB is sent as 0; 0 dB is sent as 24.
            ChangeSetting(USBClass.OutputReport04, 3, 0xFF, (int)((12 - DACLevel.Value) * 2), 5, (int)USBClass.BYTEUPDATE3.VOL_DAC_UPDATE);
        }

        private void FixedGain_CheckedChanged(object sender, EventArgs e)
        {
            // Fixed gain clears bit 0x02; the variable mode sets it.
            ChangeSetting(USBClass.OutputReport04, 1, 0x02, FixedGain.Checked ? 0 : 0x02, 5, (int)USBClass.BYTEUPDATE3.GAIN_TYPE_UPDATE);
        }

        // SPDIFMute, DACSoftmute, LockFrontpanel and EnableAutoMute: each one's bit in report 4
        // byte 1 is also its BYTEUPDATE3 flag.
        private void Option_CheckedChanged(object sender, EventArgs e)
        {
            // The list order gives the bits: SPDIFMute 0x10, DACSoftmute 0x20, LockFrontpanel
            // 0x40, EnableAutoMute 0x80.
            int Bit = 0x10 << Array.IndexOf(new object[] { SPDIFMute, DACSoftmute, LockFrontpanel, EnableAutoMute }, sender);
            ChangeSetting(USBClass.OutputReport04, 1, Bit, ((CheckBox)sender).Checked ? Bit : 0, 5, Bit);
        }

        // Report 4 byte 4 is seeded with the unit's standby bit, so flipping it switches standby.
        private void PowerButton_Click(object sender, EventArgs e)
        {
            // XOR flips only the standby bit. A seeded 0x02 is sent as 0x00 and 0x00 as 0x02, with
            // Flag 0 adding no BYTEUPDATE4 bit.
            ChangeSetting(USBClass.OutputReport04, 4, 0x02, USBClass.OutputReport04[4] ^ 0x02, 5, 0);
        }

        private void DeviceName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter sends the name at once instead of waiting for the box to lose focus.
                DeviceName_Leave(sender, e);
            }
        }

        private void DeviceName_Leave(object sender, EventArgs e)
        {
            if (!USBClass.FormUpdating)
            {
                // PadRight(8) fills short names with spaces and the copy of 8 bytes cuts longer
                // ones; Encoding.ASCII turns non-ASCII characters into '?'.
                Array.Copy(Encoding.ASCII.GetBytes(DeviceName.Text.PadRight(8)), 0, USBClass.OutputReport05, 1, 8);
            }
            // Mask 0 leaves byte 9 alone, so this call only sets DEVICE_NAME_UPDATE and sends; the
            // name bytes were already copied.
            ChangeSetting(USBClass.OutputReport05, 9, 0, 0, 9, (int)USBClass.BYTEUPDATE4.DEVICE_NAME_UPDATE);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringBuilder Serial = new StringBuilder(261);
            // The library's device index is zero-based, hence SelectedUSBDevice - 1. String type 4
            // asks for the serial into a buffer of 260 characters.
            SLABHIDDevice_DLL.HidDevice_GetHidString(USBClass.SelectedUSBDevice - 1, USBClass.HID_VID, USBClass.HID_PID, 4, Serial, 260);
            // The firmware byte InputReport02[1] is shown as two hex digits.
            using (frmAbout About = new frmAbout(Application.ProductVersion, USBClass.InputReport02[1].ToString("X2"), Serial.ToString()))
            {
                About.ShowDialog(this);
            }
        }

        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (HexFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // The timer's reads must not interleave with the bootloader's commands.
            USBTimer.Stop();
            try
            {
                // FirmwareUpdate runs on the UI thread, so the window stays unresponsive until it
                // returns its message.
                MessageBox.Show(this, FirmwareUpdate(HexFileDialog.FileName), "Firmware Update");
            }
            finally
            {
                // The finally block restarts polling even if the update throws.
                USBTimer.Start();
            }
        }

        /// <summary>
        /// Writes the pages of an Intel HEX file through the unit's bootloader and returns the
        /// message for the user.
        /// </summary>
        internal string FirmwareUpdate(string HexFile)
        {
            for (int i = 0; i < USBClass.MEMORY_SIZE; i++)
            {
                // 0xFF is the value of erased flash, so bytes the HEX file does not cover still
                // match the unit's page after an erase, and the CRC check agrees.
                USBClass.Memory[i] = 0xFF;
            }
            // Pages whose flag stays zero after ReadHexImage are skipped below.
            Array.Clear(USBClass.PageFlags, 0, USBClass.PageFlags.Length);
            if (!USBClass.ReadHexImage(HexFile))
            {
                return "The file " + HexFile + " can't be used; nothing was sent to the unit.";
            }

            Debug("Starting the bootloader\n");
            // The flag is set directly, without ChangeSetting, because the form's FormUpdating
            // guard has no part in this step.
            USBClass.OutputReport05[9] |= (byte)USBClass.BYTEUPDATE4.BOOTLOADER;
            USBClass.USBSendReport(USBClass.SelectedUSBDevice);
            if (!WaitForMode(USBClass.DEVMODE.DEVMODE_BOOTLOADER))
            {
                return "The unit did not start its bootloader.";
            }

            if (!BootloaderCommand(USBClass.BLBYTEUPDATE.CMD_GET_DEVICE_INFO, 0))
            {
                return "The bootloader did not answer.";
            }
            // Input report 1 from CMD_GET_DEVICE_INFO carries the device code in byte 2 and the
            // firmware version's high and low parts in bytes 3 and 4.
            USBClass.DevCode = USBClass.InputReport01[2];
            USBClass.Current_FW_HB = USBClass.InputReport01[3];
            USBClass.Current_FW_LB = USBClass.InputReport01[4];
            Debug("Device code " + USBClass.DevCode + ", firmware " + USBClass.Current_FW_HB + "." + USBClass.Current_FW_LB + "\n");
            if (USBClass.DevCode != USBClass.MCU_C8051F34X_64K)
            {
                return "The unit's device code " + USBClass.DevCode + " is not supported.";
            }

            for (int Page = USBClass.APP_START_PAGE; Page <= USBClass.APP_END_PAGE; Page++)
            {
                if (USBClass.PageFlags[Page] == 0)
                {
                    continue;
                }
                Debug("Writing page " + Page + "\n");
                // Each page is erased before it is written, because a write only fills in bytes.
                if (!BootloaderCommand(USBClass.BLBYTEUPDATE.CMD_ERASE_PAGE, Page))
                {
                    return "Erasing page " + Page + " failed.";
                }
                // For a 512-byte page this sends 16 writes at offsets 0, 32, …, 480, the offset
                // split into a high byte [3] and a low byte [4].
                for (int Offset = 0; Offset < USBClass.PAGE_SIZE; Offset += WritePageChunk)
                {
                    USBClass.OutputReport03[3] = (byte)(Offset >> 8);
                    USBClass.OutputReport03[4] = (byte)Offset;
                    USBClass.OutputReport03[5] = WritePageChunk;
                    Array.Copy(USBClass.Memory, Page * USBClass.PAGE_SIZE + Offset, USBClass.OutputReport03, 6, WritePageChunk);
                    if (!BootloaderCommand(USBClass.BLBYTEUPDATE.CMD_WRITE_PAGE, Page))
                    {
                        return "Writing page " + Page + " failed.";
                    }
                }
                if (!BootloaderCommand(USBClass.BLBYTEUPDATE.CMD_CRC_PAGE, Page))
                {
                    return "Reading the CRC of page " + Page + " failed.";
                }
                USBClass.pageCRC = PageCRC(Page);
                // The unit sends its CRC high byte first in [2] and [3]. A mismatch means the
                // flash differs from the file's page.
                if (((USBClass.InputReport01[2] << 8) | USBClass.InputReport01[3]) != USBClass.pageCRC)
                {
                    return "The CRC of page " + Page + " does not match.";
                }
            }

            // The signature's low byte goes in [3]; its high byte goes as the argument in [2].
            USBClass.OutputReport03[3] = USBClass.REF_SIGNATURE & 0xFF;
            if (!BootloaderCommand(USBClass.BLBYTEUPDATE.CMD_WRITE_SIGNATURE, USBClass.REF_SIGNATURE >> 8))
            {
                return "Writing the signature failed.";
            }
            Debug("Restarting the unit\n");
            // The reset is sent without BootloaderCommand, so no answer is awaited; WaitForMode
            // looks for application mode instead.
            USBClass.OutputReport03[1] = (byte)USBClass.BLBYTEUPDATE.CMD_SW_RESET;
            USBClass.USBSendReport(USBClass.SelectedUSBDevice);
            if (!WaitForMode(USBClass.DEVMODE.DEVMODE_APPLICATION))
            {
                return "The unit did not restart.";
            }
            // Refreshes the settings from the restarted unit.
            USBClass.USBGetReport(USBClass.SelectedUSBDevice);
            return "The firmware update succeeded.";
        }

        // Sends a bootloader command in output report 3 and polls its answer in input report 1;
        // true when the unit answered CMD_OK.
        private bool BootloaderCommand(USBClass.BLBYTEUPDATE Command, int Argument)
        {
            USBClass.OutputReport03[1] = (byte)Command;
            // The argument is cast to a byte, so it must fit in 0-255.
            USBClass.OutputReport03[2] = (byte)Argument;
            USBClass.USBSendReport(USBClass.SelectedUSBDevice);
            // False when the wait for input report 1 fails, or when byte 1 holds CMD_FAILED or any
            // answer other than CMD_OK.
            return USBClass.USBWaitReport1(USBClass.SelectedUSBDevice, (int)USBClass.BLBYTEUPDATE.CMD_OK, (int)USBClass.BLBYTEUPDATE.CMD_FAILED)
                && USBClass.InputReport01[1] == (byte)USBClass.BLBYTEUPDATE.CMD_OK;
        }

        // Waits, about five seconds at most, until USBConnectionCheck finds the unit in Mode.
        private static bool WaitForMode(USBClass.DEVMODE Mode)
        {
            // The mode is checked before each 100 ms sleep, so a unit already in Mode returns at
            // once. The calling thread blocks meanwhile.
            for (int Try = 0; Try < 50; Try++)
            {
                USBClass.USBConnectionCheck();
                if (USBClass.USBDevicesAttached > 0 && USBClass.USBDeviceMode == (uint)Mode)
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        // CRC-16 with the CCITT polynomial 0x1021, starting from 0, over one page of Memory.
        private static int PageCRC(int Page)
        {
            int CRC = 0;
            for (int i = Page * USBClass.PAGE_SIZE; i < (Page + 1) * USBClass.PAGE_SIZE; i++)
            {
                // Bytes are processed high bit first: each one is XORed into the top byte, then
                // shifted out bit by bit.
                CRC ^= USBClass.Memory[i] << 8;
                for (int Bit = 0; Bit < 8; Bit++)
                {
                    // The & 0xFFFF keeps the int at 16 bits. A page of all zero bytes gives a CRC
                    // of 0.
                    CRC = ((CRC & 0x8000) != 0 ? (CRC << 1) ^ 0x1021 : CRC << 1) & 0xFFFF;
                }
            }
            return CRC;
        }
    }
}
