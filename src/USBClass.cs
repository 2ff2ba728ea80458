/*
 * Talks to one HID audio-delay device, in either its application mode or its bootloader mode,
 * through the SLAB_HID_DEVICE wrapper, and mirrors the device state on the main form. USBInit
 * stores the form and USBConnectionCheck picks the mode and the device index before any transfer.
 * USBGetReport reads input reports 1 and 2 into shared static buffers, copies their fields into
 * output reports 3, 4 and 5, then calls UpdateForm to decode them onto the controls. USBSendReport
 * writes those output buffers back and zeroes them. ReadHexImage fills the shared Memory and
 * PageFlags arrays from a firmware file for the bootloader path.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SLAB_HID_DEVICE;
using System.Drawing;

namespace GUI
{
	/// <summary>
	/// Derives from Form, but every member shown is static, so all callers share one device state
	/// and one set of report buffers.
	/// </summary>
	public class USBClass : Form
	{
		#region Public Constants

		//USB Vendor Id and Product Ids
		public const int HID_VID = 0x10C4;
		/// <summary>
		/// The application and bootloader modes enumerate under different product ids. Every open,
		/// attribute and string call picks one of the two from USBDeviceMode.
		/// </summary>
		public const int HID_PID = 0x86BC;
		public const int HID_BLPID = 0x8863;

		/// <summary>
		/// Not read by any method in this class.
		/// </summary>
		public const int MCU_C8051F34X_64K = 132;

		/// <summary>
		/// With 512-byte pages, the application image starts at 12 * 512 = 6144 (0x1800).
		/// ReadHexImage rejects any data byte below that address.
		/// </summary>
		public const int APP_START_PAGE = 12;
		public const int APP_END_PAGE = 122;
		/// <summary>
		/// Also passed to Hid.Open as its last argument on every open.
		/// </summary>
		public const int PAGE_SIZE = 512;
		public const int APP_START_ADDR = APP_START_PAGE * PAGE_SIZE;
		/// <summary>
		/// 64512 = 126 * 512, so the flash image spans page indices 0 to 125, which matches the
		/// length of PageFlags.
		/// </summary>
		public const int MEMORY_SIZE = 64512;

		/// <summary>
		/// Not read by any method in this class.
		/// </summary>
		public const int REF_SIGNATURE		= 0x444C;		// reference signature for bootloader, ASCII 'D' 'L'

		// Input Report
		public const int InputReport01Len = 15;
		/// <summary>
		/// The bootloader uses 63-byte reports where the application uses 15. The 129-byte report
		/// buffers below can hold either size.
		/// </summary>
		public const int BLInputReport01Len = 63;
		public const int InputReport02Len = 15;
		public const int BLInputReport02Len = 63;

		// Output Reports
		public const int OutputReport03Len = 12;
		/// <summary>
		/// The length used for report 3 depends on USBDeviceMode, both when sending it and when
		/// dumping it.
		/// </summary>
		public const int BLOutputReport03Len = 63;
		public const int OutputReport04Len = 6;
		public const int OutputReport05Len = 15;

		// Used to signal a device mode update - FALSE = Bootloader, TRUE = Application
		public enum DEVMODE
		{
			/// <summary>
			/// Holds the numeric value stored in USBDeviceMode. Bootloader is 0 and application is
			/// 1.
			/// </summary>
			DEVMODE_BOOTLOADER = 0,
			DEVMODE_APPLICATION
		}
	#endregion


	#region Public Enumerations

		// Flags used to determine what items of report #3 are changed and need updating, application load only
		public enum BYTEUPDATE1
		{
			/// <summary>
			/// Bit flags within a single byte, so several items can be marked for update at once by
			/// OR-ing them.
			/// </summary>
			AUDIO_TYPE_UPDATE = 0x1,
			AUDIO_SAMPLE_UPDATE = 0x2,
			DELAY_TYPE_UPDATE = 0x4,
			MSEC_UPDATE = 0x8,
			FR60HZ_UPDATE = 0x10,
			FR50HZ_UPDATE = 0x20,
			FEET_UPDATE = 0x40,
			METER_UPDATE = 0x80
		}

		// Flags used to determine what items of report #3 are changed and need updating, application load only
		public enum BYTEUPDATE2
		{
			/// <summary>
			/// Only the low three bits are defined.
			/// </summary>
			CELSIUS_UPDATE = 0x1,
			FAHREINHEIT_UPDATE = 0x2,
			TEMP_COMP_UPDATE = 0x4,
		}

		// Flags used to determine what items of report #3 are changed and need updating
		public enum BYTEUPDATE3
		{
			/// <summary>
			/// Another single-byte flag set. Each value is a distinct bit.
			/// </summary>
			GAIN_TYPE_UPDATE = 0x1,
			FACTORY_DEFAULTS_UPDATE = 0x02,
			VOL_ADC_UPDATE = 0x4,
			VOL_DAC_UPDATE = 0x8,
			SPDIF_MUTE_UPDATE = 0x10,
			DAC_MUTE_UPDATE = 0x20,
			LOCK_FP_UPDATE = 0x40,
			DIAGNOSTIC_UPDATE = 0x80,
		}

		// Flags used to determine what items of report #3 are changed and need updating
		public enum BYTEUPDATE4
		{
			/// <summary>
			/// Like the other BYTEUPDATE sets, these are bit flags.
			/// </summary>
			DEVICE_NAME_UPDATE = 0x1,
			SERIAL_NUMBER_UPDATE = 0x2,
			YYY_UPDATE = 0x4,
			BOOTLOADER = 0x8,
		}

		/// <summary>
		/// Plain sequential codes, not bit flags. USBWaitReport1 compares byte 1 of input report 1
		/// against two of these values.
		/// </summary>
		public enum BLBYTEUPDATE
		{
			CMD_NONE				= 0,
			CMD_GET_DEVICE_INFO		= 1,
			CMD_ERASE_PAGE			= 2,
			CMD_WRITE_PAGE			= 3,
			CMD_CRC_PAGE			= 4,
			CMD_SW_RESET			= 5,
			CMD_WRITE_SIGNATURE		= 6,
			CMD_OK					= 7,
			CMD_FAILED				= 8,
			CMD_UNKNOWN				= 9,
			CMD_SIGNATURE_UN_ERASED = 10,
			CMD_CRC					= 11,
			CMD_LOCK				= 12,
			CMD_BL					= 0x0d
		}

	#endregion


	#region Public Forms

		/// <summary>
		/// UpdateForm sets this flag while it writes to controls and clears it in its finally
		/// block. While it is true, USBSendReport returns without opening the device.
		/// </summary>
		public static bool FormUpdating = false;
		/// <summary>
		/// Set only after a fully successful read, and cleared by USBConnectionCheck at the start
		/// of every check.
		/// </summary>
		public static bool USBGetSuccess;
		public static uint USBDevicesAttached;
		public static uint LastUSBDevicesFound;
		/// <summary>
		/// This is a 1-based device index. Every open, attribute and string call passes it as
		/// DevIdx - 1.
		/// </summary>
		public static uint SelectedUSBDevice;
		public static uint USBDeviceMode;
		/// <summary>
		/// The flash image filled by ReadHexImage is addressed directly by absolute address.
		/// Nothing here clears it, so bytes from an earlier file stay unless they are overwritten.
		/// </summary>
		public static byte[] Memory = new byte[MEMORY_SIZE];
		/// <summary>
		/// One byte per 512-byte page. ReadHexImage sets an entry to 1 when any data byte falls in
		/// that page, and never resets it.
		/// </summary>
		public static byte[] PageFlags = new byte[126];
		public static int pageCRC;
		public static int New_FW_HB;
		public static int New_FW_LB;
		public static int Current_FW_HB;
		public static int Current_FW_LB;
		public static int DevCode;
		public static int FileSig;
		#endregion

	#region Public Variables

		// Input Report 1 content
		public static byte[] InputReport01 = new byte[129];

		// Input Report 2 content
		public static byte[] InputReport02 = new byte[129];
		
		// Output Report 3 content
		public static byte[] OutputReport03 = new byte[129];

		// Output Report 4 content		
		public static byte[] OutputReport04 = new byte[OutputReport04Len] { 0x04, 0x00, 0x00, 0x00, 0x00, 0x00 };
		// Output Report 5 content
		public static byte[] OutputReport05 = new byte[OutputReport05Len] { 0x05, 
			0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00 
		};

		// Parent form
		private static Form1 _mainForm;

	#endregion

		// Set the report ids
		static USBClass()
		{
			// Byte 0 of each buffer is the HID report id. USBSendReport zeroes whole buffers after
			// sending, so the send and get methods write these ids again before every transfer.
			InputReport01[0] = 0x01;
			InputReport02[0] = 0x02;
			OutputReport03[0] = 0x03;
		}

		// Structures to give arrays .NET access to fields
		#region Structures

		[StructLayout(LayoutKind.Explicit, Pack = 1)]
		private struct INREPORT1
		{
			/// <summary>
			/// Each field offset matches the byte index of the raw InputReport01 array. UpdateForm
			/// reads the struct, while USBGetReport indexes the array directly by these same
			/// numbers.
			/// </summary>
			[FieldOffset(0)]
			public byte Id;					// ID byte value 1
			[FieldOffset(1)]
			public byte AudioDelayType;
			[FieldOffset(2)]
			public byte DelayMsec1;
			[FieldOffset(3)]
			public byte DelayMsec2;
			[FieldOffset(4)]
			public byte DelayFrames;
			[FieldOffset(5)]
			public byte DelayFeet1;
			[FieldOffset(6)]
			public byte DelayFeet2;
			[FieldOffset(7)]
			public byte DelayMaxFeet1;
			[FieldOffset(8)]
			public byte DelayMaxFeet2;
			[FieldOffset(9)]
			public byte DelayMeter;
			[FieldOffset(10)]
			public byte DelayMeterMax;
			[FieldOffset(11)]
			public byte TemperatureF;
			[FieldOffset(12)]
			public byte TemperatureC;
			[FieldOffset(13)]
			public byte Changed7to0;
			[FieldOffset(14)]
			public byte Changed15to8;
		}

		/// <summary>
		/// Only the first name byte has a field here. UpdateForm reads the full 8-byte name
		/// straight from InputReport02 indices 7 to 14.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack = 1)]
		private struct INREPORT2
		{
			[FieldOffset(0)]
			public byte Id;					// ID byte value 2
			[FieldOffset(1)]
			public byte FWVersion;
			[FieldOffset(2)]
			public byte ADCLevel;
			[FieldOffset(3)]
			public byte DACLevel;
			[FieldOffset(4)]
			public byte Settings;
			[FieldOffset(5)]
			public byte AudioFormat;
			[FieldOffset(6)]
			public byte Changed7to0;
			[FieldOffset(7)]
			public byte DevName;
		}
		#endregion

		// Enable access to all data on form
		private static void UpdateForm()
		{
			// Only ArgumentOutOfRangeException is caught, and it stops decoding at the first bad
			// field. Controls set before that point keep their new values, and those after it keep
			// their old ones.
			try
			{
				FormUpdating = true;
				// In bootloader mode nothing is decoded, and the method only toggles FormUpdating.
				if (USBDeviceMode != (uint)DEVMODE.DEVMODE_BOOTLOADER)	// only update on application not bootloader
				{
					// Marshal.PtrToStructure copies the bytes, so the buffer only needs to be
					// pinned for that single call. Freeing the handle right after the copy is
					// therefore correct.
					INREPORT1 InputReport01Struct;
					GCHandle InputReport01_handle = GCHandle.Alloc(InputReport01, GCHandleType.Pinned);
					InputReport01Struct = (INREPORT1)Marshal.PtrToStructure(InputReport01_handle.AddrOfPinnedObject(), typeof(INREPORT1));
					InputReport01_handle.Free();


// **************************
// Input Report 1

					// Audio Type
					switch (InputReport01Struct.AudioDelayType & 0x01)
					{
						// Bit 0 of AudioDelayType selects the input type. For example, 0x23 has
						// bit 0 set, so it is SPDIF. In SPDIF mode all four rate buttons are drawn
						// flat and shown as buttons, apparently as status indicators, while analog
						// mode keeps rate buttons 2 and 4 hidden.
						case 1:		// SPDIF
							_mainForm.AudioType1.Checked = false;
							_mainForm.AudioType2.Checked = true;
							_mainForm.SamplingRate2.Visible = true;
							_mainForm.LabelSamplingRate2.Visible = true;
							_mainForm.SamplingRate1.Enabled = true;
							_mainForm.SamplingRate1.FlatStyle = FlatStyle.Flat;
							_mainForm.SamplingRate1.FlatAppearance.BorderSize = 0;
							_mainForm.SamplingRate1.Appearance = System.Windows.Forms.Appearance.Button;
							_mainForm.SamplingRate2.Enabled = true;
							_mainForm.SamplingRate2.FlatStyle = FlatStyle.Flat;
							_mainForm.SamplingRate2.FlatAppearance.BorderSize = 0;
							_mainForm.SamplingRate2.Appearance = System.Windows.Forms.Appearance.Button;
							_mainForm.SamplingRate3.Enabled = true;
							_mainForm.SamplingRate3.FlatStyle = FlatStyle.Flat;
							_mainForm.SamplingRate3.FlatAppearance.BorderSize = 0;
							_mainForm.SamplingRate3.Appearance = System.Windows.Forms.Appearance.Button;
							_mainForm.SamplingRate4.Enabled = true;
							_mainForm.SamplingRate4.FlatStyle = FlatStyle.Flat;
							_mainForm.SamplingRate4.FlatAppearance.BorderSize = 0;
							_mainForm.SamplingRate4.Appearance = System.Windows.Forms.Appearance.Button;
							_mainForm.SamplingRate4.Visible = true;
							_mainForm.LabelSamplingRate4.Visible = true;
							break;
						default:	// Analog Audio
							_mainForm.AudioType1.Checked = true;
							_mainForm.AudioType2.Checked = false;
							_mainForm.SamplingRate2.Visible = false;
							_mainForm.LabelSamplingRate2.Visible = false;
							_mainForm.SamplingRate1.Enabled = true;
							_mainForm.SamplingRate1.FlatStyle = FlatStyle.Standard;
							_mainForm.SamplingRate1.FlatAppearance.BorderSize = 1;
							_mainForm.SamplingRate1.Appearance = System.Windows.Forms.Appearance.Normal;
							_mainForm.SamplingRate2.Enabled = true;
							_mainForm.SamplingRate2.FlatStyle = FlatStyle.Standard;
							_mainForm.SamplingRate2.FlatAppearance.BorderSize = 1;
							_mainForm.SamplingRate2.Appearance = System.Windows.Forms.Appearance.Normal;
							_mainForm.SamplingRate3.Enabled = true;
							_mainForm.SamplingRate3.FlatStyle = FlatStyle.Standard;
							_mainForm.SamplingRate3.FlatAppearance.BorderSize = 1;
							_mainForm.SamplingRate3.Appearance = System.Windows.Forms.Appearance.Normal;
							_mainForm.SamplingRate4.Enabled = true;
							_mainForm.SamplingRate4.FlatStyle = FlatStyle.Standard;
							_mainForm.SamplingRate4.FlatAppearance.BorderSize = 1;
							_mainForm.SamplingRate4.Appearance = System.Windows.Forms.Appearance.Normal;
							_mainForm.SamplingRate4.Visible = false;
							_mainForm.LabelSamplingRate4.Visible = false;
							break;
					}

					// Ensure item selection
					if (_mainForm.AudioType1.Checked == _mainForm.AudioType2.Checked)
					{
						throw new System.ArgumentOutOfRangeException("Data Invalid");
					}

					// Delay Type
					switch ((InputReport01Struct.AudioDelayType & 0x0E) >> 1)
					{
						// Bits 1 to 3 select the delay unit. For 0x23, (0x23 & 0x0E) >> 1 = 1,
						// which is milliseconds. Any value outside 1 to 5 throws, so the rest of
						// the form is not updated.
						case 1:			// MSEC
							_mainForm.DelayType1.Checked = true;
							_mainForm.DelayType2.Checked = false;
							_mainForm.DelayType3.Checked = false;
							_mainForm.DelayType4.Checked = false;
							_mainForm.DelayType5.Checked = false;
							_mainForm.DelayMSec.Enabled = true;
							_mainForm.DelayFrames50.Enabled = false;
							_mainForm.DelayFrames60.Enabled = false;
							_mainForm.DelayFeet.Enabled = false;
							_mainForm.DelayMeter.Enabled = false;
							_mainForm.HideTempCompensation();
							break;
						case 2:		// FRAMES60
							_mainForm.DelayType1.Checked = false;
							_mainForm.DelayType2.Checked = false;
							_mainForm.DelayType3.Checked = true;
							_mainForm.DelayType4.Checked = false;
							_mainForm.DelayType5.Checked = false;
							_mainForm.DelayMSec.Enabled = false;
							_mainForm.DelayFrames50.Enabled = false;
							_mainForm.DelayFrames60.Enabled = true;
							_mainForm.DelayFeet.Enabled = false;
							_mainForm.DelayMeter.Enabled = false;
							_mainForm.HideTempCompensation();
							break;
						case 3:		// FRAMES50
							_mainForm.DelayType1.Checked = false;
							_mainForm.DelayType2.Checked = true;
							_mainForm.DelayType3.Checked = false;
							_mainForm.DelayType4.Checked = false;
							_mainForm.DelayType5.Checked = false;
							_mainForm.DelayMSec.Enabled = false;
							_mainForm.DelayFrames50.Enabled = true;
							_mainForm.DelayFrames60.Enabled = false;
							_mainForm.DelayFeet.Enabled = false;
							_mainForm.DelayMeter.Enabled = false;
							_mainForm.HideTempCompensation();
							break;
						case 4:		// FEET
							_mainForm.DelayType1.Checked = false;
							_mainForm.DelayType2.Checked = false;
							_mainForm.DelayType3.Checked = false;
							_mainForm.DelayType4.Checked = true;
							_mainForm.DelayType5.Checked = false;
							_mainForm.DelayMSec.Enabled = false;
							_mainForm.DelayFrames50.Enabled = false;
							_mainForm.DelayFrames60.Enabled = false;
							_mainForm.DelayFeet.Enabled = true;
							_mainForm.DelayMeter.Enabled = false;
							_mainForm.ShowTempCompensation();
							break;
						case 5:		// METERS
							_mainForm.DelayType1.Checked = false;
							_mainForm.DelayType2.Checked = false;
							_mainForm.DelayType3.Checked = false;
							_mainForm.DelayType4.Checked = false;
							_mainForm.DelayType5.Checked = true;
							_mainForm.DelayMSec.Enabled = false;
							_mainForm.DelayFrames50.Enabled = false;
							_mainForm.DelayFrames60.Enabled = false;
							_mainForm.DelayFeet.Enabled = false;
							_mainForm.DelayMeter.Enabled = true;
							_mainForm.ShowTempCompensation();
							break;
						default:	// Unknown
							_mainForm.Debug("DelayType Out of Range\n");
							throw new System.ArgumentOutOfRangeException("Data Out of Range");
					}


					// Sampling Rate
					switch ((InputReport01Struct.AudioDelayType & 0xF0) >> 4)
					{
						// The upper nibble holds a one-hot rate code. For 0x23, (0x23 & 0xF0) >> 4
						// = 2, which is 48 kHz. The rate also sets the maximum accepted
						// millisecond delay.
						case 1:		// 44.1KHz
							if (_mainForm.AudioType2.Checked)		// SPDIF mode
							{	// Update displayed icons
								// In SPDIF mode the rate is only shown through the image indices:
								// 2 marks the active rate and 0 the others. The Checked state is
								// left alone in that branch.
								_mainForm.SamplingRate1.ImageIndex = 0;
								_mainForm.SamplingRate2.ImageIndex = 2;
								_mainForm.SamplingRate3.ImageIndex = 0;
								_mainForm.SamplingRate4.ImageIndex = 0;

							}
							else
							{
								// In analog mode image 3 is set on every button and the matching
								// button is checked instead.
								_mainForm.SamplingRate1.ImageIndex = 3;
								_mainForm.SamplingRate2.ImageIndex = 3;
								_mainForm.SamplingRate3.ImageIndex = 3;
								_mainForm.SamplingRate4.ImageIndex = 3;

								_mainForm.SamplingRate1.Checked = false;
								_mainForm.SamplingRate2.Checked = true;
								_mainForm.SamplingRate3.Checked = false;
								_mainForm.SamplingRate4.Checked = false;
							}

							// Update data fields as necessary
							_mainForm.LabelMSEC.Text = "MSec (0-370)";
							// This maximum must be set before the millisecond value is checked
							// below. A stored delay above the new limit then throws instead of
							// being clamped.
							_mainForm.DelayMSec.Maximum = 370;
							break;
						case 2:		// 48KHz
							if (_mainForm.AudioType2.Checked)		// SPDIF mode
							{	// Update displayed icons
								_mainForm.SamplingRate1.ImageIndex = 0;
								_mainForm.SamplingRate2.ImageIndex = 0;
								_mainForm.SamplingRate3.ImageIndex = 2;
								_mainForm.SamplingRate4.ImageIndex = 0;
							}
							else
							{
								_mainForm.SamplingRate1.ImageIndex = 3;
								_mainForm.SamplingRate2.ImageIndex = 3;
								_mainForm.SamplingRate3.ImageIndex = 3;
								_mainForm.SamplingRate4.ImageIndex = 3;

								_mainForm.SamplingRate1.Checked = false;
								_mainForm.SamplingRate2.Checked = false;
								_mainForm.SamplingRate3.Checked = true;
								_mainForm.SamplingRate4.Checked = false;
							}

							// Update data fields as necessary
							_mainForm.LabelMSEC.Text = "MSec (0-340)";
							_mainForm.DelayMSec.Maximum = 340;
							break;
						case 4:		// 96KHz
							if (_mainForm.AudioType2.Checked)		// SPDIF mode
							{	// Update displayed icons
								_mainForm.SamplingRate1.ImageIndex = 0;
								_mainForm.SamplingRate2.ImageIndex = 0;
								_mainForm.SamplingRate3.ImageIndex = 0;
								_mainForm.SamplingRate4.ImageIndex = 2;
							}
							else
							{
								_mainForm.SamplingRate1.ImageIndex = 3;
								_mainForm.SamplingRate2.ImageIndex = 3;
								_mainForm.SamplingRate3.ImageIndex = 3;
								_mainForm.SamplingRate4.ImageIndex = 3;

								_mainForm.SamplingRate1.Checked = false;
								_mainForm.SamplingRate2.Checked = false;
								_mainForm.SamplingRate3.Checked = false;
								_mainForm.SamplingRate4.Checked = true;
							}

							// Update data fields as necessary
							_mainForm.LabelMSEC.Text = "MSec (0-170)";
							_mainForm.DelayMSec.Maximum = 170;
							break;
						case 8:		// 192KHz
							if (_mainForm.AudioType2.Checked)		// SPDIF mode
							{	// Update displayed icons
								_mainForm.SamplingRate1.ImageIndex = 2;
								_mainForm.SamplingRate2.ImageIndex = 0;
								_mainForm.SamplingRate3.ImageIndex = 0;
								_mainForm.SamplingRate4.ImageIndex = 0;
							}
							else
							{
								_mainForm.SamplingRate1.ImageIndex = 3;
								_mainForm.SamplingRate2.ImageIndex = 3;
								_mainForm.SamplingRate3.ImageIndex = 3;
								_mainForm.SamplingRate4.ImageIndex = 3;

								_mainForm.SamplingRate1.Checked = true;
								_mainForm.SamplingRate2.Checked = false;
								_mainForm.SamplingRate3.Checked = false;
								_mainForm.SamplingRate4.Checked = false;
							}

							// Update data fields as necessary
							_mainForm.LabelMSEC.Text = "MSec (0-510)";
							_mainForm.DelayMSec.Maximum = 510;
							break;
						// Code 15 is the only rate that marks no button in either mode, yet it
						// still sets a 340 ms limit.
						case 15:		// 32KHz (Not available in SPDIF mode)
							if (_mainForm.AudioType2.Checked)		// SPDIF mode
							{	// Update displayed icons
								_mainForm.SamplingRate1.ImageIndex = 0;
								_mainForm.SamplingRate2.ImageIndex = 0;
								_mainForm.SamplingRate3.ImageIndex = 0;
								_mainForm.SamplingRate4.ImageIndex = 0;
							}
							else
							{
								_mainForm.SamplingRate1.ImageIndex = 3;
								_mainForm.SamplingRate2.ImageIndex = 3;
								_mainForm.SamplingRate3.ImageIndex = 3;
								_mainForm.SamplingRate4.ImageIndex = 3;
								
								_mainForm.SamplingRate1.Checked = false;
								_mainForm.SamplingRate2.Checked = false;
								_mainForm.SamplingRate3.Checked = false;
								_mainForm.SamplingRate4.Checked = false;
							}

							// Update data fields as necessary
							_mainForm.LabelMSEC.Text = "MSec (0-340)";

							_mainForm.DelayMSec.Maximum = 340;
							break;
						default:
							_mainForm.Debug("SampleRate Out of Range\n");
							throw new System.ArgumentOutOfRangeException("Data Out of Range");
					}


					// MSec value
					int InputReport01DelayMSec = (InputReport01Struct.DelayMsec1 + InputReport01Struct.DelayMsec2);
					// The delay arrives split across two bytes that are added, not combined as
					// high and low bytes. For example, 255 + 115 = 370, the largest value accepted
					// at 44.1 kHz.
					if (InputReport01DelayMSec <= _mainForm.DelayMSec.Maximum)
					{
						_mainForm.DelayMSec.Value = InputReport01DelayMSec;
					}
					else
					{
						throw new System.ArgumentOutOfRangeException("Delay Msec Out of Range - " + InputReport01DelayMSec.ToString() + " > " + _mainForm.DelayMSec.Maximum.ToString());
					}


					// Frames50 value
					if ((InputReport01Struct.Changed15to8 >> 3) <= _mainForm.DelayFrames50.Maximum)
					{
						// The 50-frame delay sits in the top five bits of byte 14. For example,
						// 0x50 >> 3 = 10. USBGetReport copies the same bits back with the mask
						// 0xF8.
						_mainForm.DelayFrames50.Value = InputReport01Struct.Changed15to8 >> 3;
					}
					else
					{
						throw new System.ArgumentOutOfRangeException("Delay Frames Out of Range - " + (InputReport01Struct.Changed15to8 >> 3).ToString() + " > " + _mainForm.DelayFrames50.Maximum.ToString() + "\n");
					}

					// Frames60 value
					if (InputReport01Struct.DelayFrames <= _mainForm.DelayFrames60.Maximum)
					{
						_mainForm.DelayFrames60.Value = InputReport01Struct.DelayFrames;
					}
					else
					{
						throw new System.ArgumentOutOfRangeException("Delay Frames Out of Range - " + (InputReport01Struct.DelayFrames).ToString() + " > " + _mainForm.DelayFrames60.Maximum.ToString());
					}

					// DelayFeet maximum value
					_mainForm.DelayFeet.Maximum = (InputReport01Struct.DelayMaxFeet1 + InputReport01Struct.DelayMaxFeet2);
					// The feet maximum is built from two added bytes, like the millisecond value.
					// It is set here before the feet value is range-checked against it.
					_mainForm.LabelFEET.Text = "Feet (0-" + (InputReport01Struct.DelayMaxFeet1 + InputReport01Struct.DelayMaxFeet2).ToString() + ")";

					// DelayFeet value
					int InputReport01DelayFeet = (InputReport01Struct.DelayFeet1 + InputReport01Struct.DelayFeet2);
					// Compared against the maximum the device just sent, so out-of-range data
					// throws rather than being clipped by the control.
					if (InputReport01DelayFeet <= _mainForm.DelayFeet.Maximum)
					{
						_mainForm.DelayFeet.Value = InputReport01DelayFeet;
					}
					else
					{
						throw new System.ArgumentOutOfRangeException("Delay Feet Out of Range - " + InputReport01DelayFeet.ToString() + " > " + _mainForm.DelayFeet.Maximum.ToString());
					}

					// DelayMeter maximum value
					_mainForm.DelayMeter.Maximum = InputReport01Struct.DelayMeterMax;
					// The meter limit comes from a single byte, so it is at most 255.
					_mainForm.LabelMETERS.Text = "Meters (0-" + InputReport01Struct.DelayMeterMax.ToString() + ")";

					// DelayMeter value
					if (InputReport01Struct.DelayMeter <= _mainForm.DelayMeter.Maximum)
					{
						// Reaching this assignment means the value is already known to be within
						// the control's maximum.
						_mainForm.DelayMeter.Value = InputReport01Struct.DelayMeter;
					}
					else
					{
						throw new System.ArgumentOutOfRangeException("Delay Meters Out of Range - " + InputReport01Struct.DelayMeter.ToString() + " > " + _mainForm.DelayMeter.Maximum.ToString());
					}

					// Update TemperatureF Numericupdown
					if (InputReport01Struct.TemperatureF <= _mainForm.TemperatureF.Maximum)
					{
						// Only the maximum is checked here. The value is an unsigned byte and
						// cannot be negative.
						_mainForm.TemperatureF.Value = InputReport01Struct.TemperatureF;
					}
					else
					{
						throw new System.ArgumentOutOfRangeException("Temp F Out of Range - " + InputReport01Struct.TemperatureF.ToString() + " > " + _mainForm.TemperatureF.Maximum.ToString());
					}

					// Update Temperature C Numericupdown
					if ((InputReport01Struct.TemperatureC & 0x7F) <= _mainForm.TemperatureC.Maximum)
					{
						// Byte 12 packs two things: the Celsius value in bits 0 to 6 and the
						// compensation flag in bit 7. For example, 0x99 gives 25 °C with
						// compensation on.
						_mainForm.TemperatureC.Value = InputReport01Struct.TemperatureC & 0x7F;
					}
					else
					{
						throw new System.ArgumentOutOfRangeException("Temp C Out of Range - " + (InputReport01Struct.TemperatureC & 0x7F) + " > " + _mainForm.TemperatureC.Maximum.ToString());
					}

					// Temp compensation checkbox
					if ((InputReport01Struct.TemperatureC & 0x80) != 0)
					{
						// Bit 7 of the Celsius byte drives this checkbox independently of the
						// temperature value.
						_mainForm.TempCompensation.Checked = true;
					}
					else
					{
						_mainForm.TempCompensation.Checked = false;
					}
// **************************
// Input Report 2

					INREPORT2 InputReport02Struct;
					// Same pin, copy and free pattern as for report 1. Report 2 is only read in
					// application mode, which is the only mode in which this code runs.
					GCHandle InputReport02_handle = GCHandle.Alloc(InputReport02, GCHandleType.Pinned);
					InputReport02Struct = (INREPORT2)Marshal.PtrToStructure(InputReport02_handle.AddrOfPinnedObject(), typeof(INREPORT2));
					InputReport02_handle.Free();

					// Need at least firmware version 0x11
					if(InputReport02Struct.FWVersion < 0x11) {
						// The firmware update menu item is enabled only when FWVersion is 0x11 or
						// higher.
						_mainForm.firmwareUpdateToolStripMenuItem.Enabled = false;
					}
					else
					{
						_mainForm.firmwareUpdateToolStripMenuItem.Enabled = true;
					}


					// Calculate and update ADC level - hard data size so can check against limits
					Decimal InputReport02ADCLevel = (Decimal)((-0.5 * InputReport02Struct.ADCLevel) + 24);
					// The ADC level is in half steps counting down from 24, so ADC = 24 - 0.5 *
					// raw. Raw 0 gives 24, raw 48 gives 0 and raw 60 gives -6. Values outside the
					// control's range throw, with the bound in the message.
					if (InputReport02ADCLevel >= _mainForm.ADCLevel.Minimum && 
						InputReport02ADCLevel <= _mainForm.ADCLevel.Maximum)
					{
						_mainForm.ADCLevel.Value = InputReport02ADCLevel;
					}
					else
					{
						if (InputReport02ADCLevel > _mainForm.ADCLevel.Maximum)
						{
							throw new System.ArgumentOutOfRangeException("ADC Level Out of Range - " + InputReport02ADCLevel.ToString() + " > " + _mainForm.ADCLevel.Maximum.ToString());
						}
						else
						{
							throw new System.ArgumentOutOfRangeException("ADC Level Out of Range - " + InputReport02ADCLevel.ToString() + " < " + _mainForm.ADCLevel.Minimum.ToString());
						}
					}

					// Calculate and update DAC level - hard data size so can check against limits
					Decimal InputReport02DACLevel = (Decimal)((-0.5 * InputReport02Struct.DACLevel) + 12);
					// The DAC level uses the same half-step scale counting down from 12. For
					// example, raw 30 gives 12 - 15 = -3.
					if (InputReport02DACLevel >= _mainForm.DACLevel.Minimum && 
						InputReport02DACLevel <= _mainForm.DACLevel.Maximum)
					{
						_mainForm.DACLevel.Value = InputReport02DACLevel;
					}
					else
					{
						if (InputReport02DACLevel > _mainForm.DACLevel.Maximum)
						{
							throw new System.ArgumentOutOfRangeException("DAC Level Out of Range - " + InputReport02DACLevel.ToString() + " > " + _mainForm.DACLevel.Maximum.ToString());
						}
						else
						{
							throw new System.ArgumentOutOfRangeException("DAC Level Out of Range - " + InputReport02DACLevel.ToString() + " < " + _mainForm.DACLevel.Minimum.ToString());
						}
					}

					// SPDIF Output Mute checkbox
					_mainForm.SPDIFMute.Checked = (InputReport02Struct.Settings & 0x01) != 0;

					// DAC Softmute checkbox
					_mainForm.DACSoftmute.Checked = (InputReport02Struct.Settings & 0x02) != 0;

					// Lock Frontpanel checkbox
					_mainForm.LockFrontpanel.Checked = (InputReport02Struct.Settings & 0x04) != 0;

					// Automute enabled checkbox
					_mainForm.EnableAutoMute.Checked = (InputReport02Struct.Settings & 0x80) != 0;


					// SPDIF Error Flag
					if ((InputReport02Struct.Settings & 0x10) == 0)
					{
						// Settings bits 4, 5, 6 and 3 each drive one LED image. A set bit switches
						// the LED on.
						_mainForm.SPDIFError.Image = Resource1.RED_LED_OFF;
					}
					else
					{
						_mainForm.SPDIFError.Image = Resource1.RED_LED_ON;
					}

					// SPDIF NonPCM Flag
					if ((InputReport02Struct.Settings & 0x20) == 0)
					{
						_mainForm.SPDIFNonPCM.Image = Resource1.RED_LED_OFF;
					}
					else
					{
						_mainForm.SPDIFNonPCM.Image = Resource1.RED_LED_ON;
					}


					// AnalogAudioOverflow Flag
					if ((InputReport02Struct.Settings & 0x40) == 0)
					{
						_mainForm.AnalogAudioOverflow.Image = Resource1.RED_LED_OFF;
					}
					else
					{
						_mainForm.AnalogAudioOverflow.Image = Resource1.RED_LED_ON;
					}

					// SPDIF PLL Unlocked Flag
					if ((InputReport02Struct.Settings & 0x08) == 0)
					{
						_mainForm.SPDIFPLLUnlocked.Image = Resource1.RED_LED_OFF;
					}
					else
					{
						_mainForm.SPDIFPLLUnlocked.Image = Resource1.RED_LED_ON;
					}


					// Audio Format
					if ((InputReport02Struct.Settings & 0x08) == 0)					// Check the PLL is locked
					{
						// Bit 3 of Settings marks an unlocked PLL. The stream type in AudioFormat
						// bits 0 to 4 is decoded only while the PLL is locked. Codes are one-hot,
						// with 0 meaning no type, and any other code throws.
						switch (InputReport02Struct.AudioFormat & 0x1F)		// Display Type (SPDIF only)
						{
							case 0:
								_mainForm.LabelBitStreamType.Text = "";
								break;
							case 1:
								_mainForm.LabelBitStreamType.Text = "Linear PCM";
								break;
							case 2:
								_mainForm.LabelBitStreamType.Text = "DTS";
								break;
							case 4:
								_mainForm.LabelBitStreamType.Text = "Dolby Digital";
								break;
							case 8:
								_mainForm.LabelBitStreamType.Text = "MPEG";
								break;
							case 16:
								_mainForm.LabelBitStreamType.Text = "DTS-CD";
								break;
							default:
								_mainForm.LabelBitStreamType.Text = "";
								throw new System.ArgumentOutOfRangeException("BitStream (" + (InputReport02Struct.AudioFormat & 0x1F) + ") - Data Out of Range");
						}
					}
					else
					{
						_mainForm.LabelBitStreamType.Text = "";
					}

					
					// Power Status
					if ((InputReport02Struct.AudioFormat & 0x80) != 0)
					{
						// Bit 7 of AudioFormat set means standby, and FormAccess(false) is called.
						// Clear means on, and FormAccess(true) is called.
						_mainForm.PowerButton.ImageIndex = 0;
						_mainForm.LabelPowerStatus.Text = "Standby";
						_mainForm.FormAccess(false);
					}
					else
					{
						_mainForm.PowerButton.ImageIndex = 1;
						_mainForm.LabelPowerStatus.Text = "On";
						_mainForm.FormAccess(true);
					}

					// Fixed Gain flag
					_mainForm.FixedGain.Checked = (InputReport02Struct.AudioFormat & 0x20) == 0;

					// ADC and DAC level inputs in an analog hardware gain application
					if (!_mainForm.FixedGain.Checked)
					{
						// The FixedGain checkbox is checked when AudioFormat bit 5 is clear. Only
						// when that bit is set, and the checkbox is unchecked, can the ADC and DAC
						// levels be edited.
						_mainForm.ADCLevel.Enabled = true;
						_mainForm.DACLevel.Enabled = true;
					}
					else
					{
						_mainForm.ADCLevel.Enabled = false;
						_mainForm.DACLevel.Enabled = false;
					}

					// Update device name
					if (!_mainForm.DeviceName.Focused)
					{
						// The name is rebuilt from 8 raw bytes, indices 7 to 14, with one char per
						// byte. The rebuild is skipped while the textbox has focus, so a name
						// being typed is not overwritten.
						_mainForm.DeviceName.Text = "";
						char[] charArray = new char[8];
						for (int loopIndex = 7, j = 0; loopIndex < 15; loopIndex++)
						{
							charArray[j] = Convert.ToChar(InputReport02[loopIndex]);
							j++;
						}
						_mainForm.DeviceName.Text = new string(charArray);
					}

					// Reached only when every field was decoded, so a complete pass also clears
					// any earlier error banner.
					_mainForm.LabelUSBError.Text = "";
					_mainForm.LabelUSBError.BackColor = SystemColors.Control;
				}
			}
			catch (ArgumentOutOfRangeException e)
			{
				// The single-string ArgumentOutOfRangeException constructor stores its text as
				// ParamName, so ParamName is what carries the messages thrown above.
				_mainForm.LabelUSBError.BackColor = Color.Red;
				_mainForm.LabelUSBError.Text = e.ParamName;
			}
			finally
			{
				// Runs even when an exception escapes, so USBSendReport is never left blocked.
				FormUpdating = false;
			}
		}

		/// <summary>
		/// Must be called before any other method here, because they all write debug text and
		/// status to this form.
		/// </summary>
		public static void USBInit(Form1 mainForm)
		{
			_mainForm = mainForm;
		}

		/// <summary>
		/// Does nothing unless the wrapper reports an open handle. The other methods close their
		/// own handles after each transfer.
		/// </summary>
		public static void USBCloseDevice()
		{
			// Flush, cancel and close run in order, and each step runs even when the one before
			// it fails, so the handle is always closed.
			if (SLAB_HID_DEVICE.Hid.IsOpened() > 0)
			{
				if (USBStatusCheck(SLAB_HID_DEVICE.Hid.FlushBuffers()) == 0)
				{
					_mainForm.Debug("Flushing Buffers\n");
				}
				if (USBStatusCheck(SLAB_HID_DEVICE.Hid.CancelIo()) == 0)
				{
					_mainForm.Debug("Canceling I/O\n");
				}
				if (USBStatusCheck(SLAB_HID_DEVICE.Hid.Close()) == 0)
				{
					_mainForm.Debug("Connection Closed\n");
				}
			}
		}

		public static void USBSendReport(uint DevIdx)
		{
			// While UpdateForm is writing controls, the call returns at once and sends nothing.
			if (!FormUpdating)
			{
				_mainForm.Debug("USB Send Report Open - ");
				// The open status is routed through USBStatusCheck, which logs any failure and
				// returns the raw code. Only a zero result, which is success, proceeds to send.
				if (USBStatusCheck(SLAB_HID_DEVICE.Hid.Open(DevIdx - 1, HID_VID, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? HID_PID : HID_BLPID), PAGE_SIZE)) == 0)
				{
					// Both timeouts are 1000 ms. This is the same setting used by every open in
					// the class.
					SLAB_HID_DEVICE.Hid.SetTimeouts(1000, 1000);	// 1s

					// Output Report 3 - ALWAYS
					_mainForm.Debug("Output Report #3 - \n");
					OutputReport03[0] = 0x03;

					// The results of the three sends are only logged. A failed send does not stop
					// the later reports from being sent.
					USBStatusCheck(SLAB_HID_DEVICE.Hid.SetOutputReport_Control(OutputReport03, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? OutputReport03Len : BLOutputReport03Len)));	// Set the version 3 report

					// Output Report 4
					_mainForm.Debug("Output Report #4 - \n");
					OutputReport04[0] = 0x04;

					USBStatusCheck(SLAB_HID_DEVICE.Hid.SetOutputReport_Control(OutputReport04, OutputReport04Len));	// Set the version 4 report

					// Output Report 5
					_mainForm.Debug("Output Report #5 - \n");
					OutputReport05[0] = 0x05;

					USBStatusCheck(SLAB_HID_DEVICE.Hid.SetOutputReport_Control(OutputReport05, OutputReport05Len));	// Set the version 5 report

					// The handle is closed before the buffers are dumped, so the dump below is
					// only for the log.
					SLAB_HID_DEVICE.Hid.Close();

					_mainForm.Debug("Output Report #3 - \n");
					// Each byte is logged and then zeroed. The next send therefore carries zeros
					// unless USBGetReport has rebuilt the buffers, and the report id is restored
					// at send time.
					for (int k = 0; k < ((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? OutputReport03Len : BLOutputReport03Len); k++)
					{
						_mainForm.Debug(OutputReport03[k].ToString("X2") + " ");
						OutputReport03[k] = 0;
					}
					_mainForm.Debug("\n");
					
					_mainForm.Debug("Output Report #4 - \n");
					for (int k = 0; k < OutputReport04Len; k++)
					{
						_mainForm.Debug(OutputReport04[k].ToString("X2") + " ");
						OutputReport04[k] = 0;
					}
					_mainForm.Debug("\n");
					
					_mainForm.Debug("Output Report #5 - \n");
					for (int k = 0; k < OutputReport05Len; k++)
					{
						_mainForm.Debug(OutputReport05[k].ToString("X2") + " ");
						OutputReport05[k] = 0;
					}
					_mainForm.Debug("\n");
				}
			}
		}

		/// <summary>
		/// Takes the 1-based device index. In application mode, a successful read refreshes the
		/// output buffers and then the form, in that order.
		/// </summary>
		public static void USBGetReport(uint DevIdx)
		{
			_mainForm.Debug("USB Get Report Open - ");
			// Same open as USBSendReport. On failure the method ends after USBStatusCheck has
			// logged the error.
			if (USBStatusCheck(SLAB_HID_DEVICE.Hid.Open(DevIdx - 1, HID_VID, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? HID_PID : HID_BLPID), PAGE_SIZE)) == 0)
			{
				SLAB_HID_DEVICE.Hid.SetTimeouts(1000, 1000);	// 1s
				
				// These three lengths are only written to the debug log.
				uint Result = SLAB_HID_DEVICE.Hid.GetInputReportBufferLength();
				_mainForm.Debug("\nInput Report Length " + Result + "\n");
				Result = SLAB_HID_DEVICE.Hid.GetOutputReportBufferLength();
				_mainForm.Debug("Output Report Length " + Result + "\n");
				Result = SLAB_HID_DEVICE.Hid.GetFeatureReportBufferLength();
				_mainForm.Debug("Feature Report Length " + Result + "\n\n");

				// Input Report 1
				_mainForm.Debug("Input Report #1 - \n");
				// The report id must be written before each read, because a send zeroes the
				// buffer.
				InputReport01[0] = 0x01;

				// The requested length follows the mode: 15 bytes in application mode and 63 in
				// bootloader mode.
				uint ReportStatus = USBStatusCheck(SLAB_HID_DEVICE.Hid.GetInputReport_Control(InputReport01, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? InputReport01Len : BLInputReport01Len)));
				// Report 2 is only read in application mode.
				if (USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION)
				{
					// Input Report 2
					_mainForm.Debug("Input Report #2 - \n");
					InputReport02[0] = 0x02;

					// Statuses are OR-ed together, so any non-zero status from either read makes
					// the total non-zero.
					ReportStatus |= USBStatusCheck(SLAB_HID_DEVICE.Hid.GetInputReport_Control(InputReport02, InputReport02Len));
				}

				SLAB_HID_DEVICE.Hid.Close();
				// A failed read leaves the output reports, the success flag and the form as they
				// were, and its error stays shown.
				if (ReportStatus != 0)
				{
					return;
				}

				// Setup Output Report 3 content
				if (USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION)
				{
					// Report 3 takes bytes 1 to 6, 9, 11 and 12 of input report 1 in order. That
					// gives type, delay, frames, feet, meter and temperatures. Byte 10 of report 3
					// is not written here.
					OutputReport03[1] = InputReport01[1];
					OutputReport03[2] = InputReport01[2];
					OutputReport03[3] = InputReport01[3];
					OutputReport03[4] = InputReport01[4];
					OutputReport03[5] = InputReport01[5];
					OutputReport03[6] = InputReport01[6];
					OutputReport03[7] = InputReport01[9];
					OutputReport03[8] = InputReport01[11];
					OutputReport03[9] = InputReport01[12];
					// Only the top five bits of byte 14 are copied, the same bits UpdateForm reads
					// as the 50-frame delay.
					OutputReport03[11] = (byte)(InputReport01[14] & 0xF8);		// Command update flags

					// Setup Output Report 4 and 5 content
					OutputReport04[1] = 0x00;									// Init data
					// Settings bits are moved to new positions. For example, Settings 0x85 sets
					// bits 0, 2 and 7, giving 0x10 | 0x40 | 0x80 = 0xD0. AudioFormat bit 5 then
					// adds 0x02.
					OutputReport04[1] |= (byte)((InputReport02[4] & 0x01) != 0 ? 0x10 : 0x00);	// Master_ON
					OutputReport04[1] |= (byte)((InputReport02[4] & 0x02) != 0 ? 0x20 : 0x00);	// DACMUTE_ON
					OutputReport04[1] |= (byte)((InputReport02[4] & 0x04) != 0 ? 0x40 : 0x00);	// LOCK_FRP_ON
					OutputReport04[1] |= (byte)((InputReport02[4] & 0x80) != 0 ? 0x80 : 0x00);	// EEPROMFIXGAIN_ON
					OutputReport04[1] |= (byte)((InputReport02[5] & 0x20) != 0 ? 0x02 : 0x00);	// GAINMODE_ON
				
					// The raw level bytes are copied unchanged. The half-step decoding is done
					// only in UpdateForm.
					OutputReport04[2] = InputReport02[2];		// EEVOLADC_DSP
					OutputReport04[3] = InputReport02[3];		// EEVOLDAC_DSP

					// Bit 7 of AudioFormat, which UpdateForm shows as standby, ends up as bit 1 of
					// this byte.
					OutputReport04[4] = 0x00;									// Init data
					OutputReport04[4] |= (byte)((InputReport02[5] & 0x80) != 0 ? 0x02 : 0x00);	// Lock_ON

					// Name bytes 7 to 14 of report 2 become bytes 1 to 8 of report 5, so the name
					// is sent back unchanged unless it is edited.
					for (int k = 0; k < 8; ++k)
					{
						OutputReport05[k + 1] = InputReport02[k + 7];			// device name
					}
				}
				// This dump runs for both modes, and in bootloader mode it shows all 63 bytes.
				_mainForm.Debug("Input Report #1 - ");
				for (int k = 0; k < ((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? InputReport01Len : BLInputReport01Len); k++)
				{
					_mainForm.Debug(InputReport01[k].ToString("X2") + " ");
				}
				_mainForm.Debug("\n");

				if (USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION)
				{
					_mainForm.Debug("Input Report #2 - ");
					for (int k = 0; k < InputReport02Len; k++)
					{
						_mainForm.Debug(InputReport02[k].ToString("X2") + " ");
					}
				}
				_mainForm.Debug("\n\n");
				// Set only after both reads succeeded.
				USBGetSuccess = true;
				// The form refresh happens only after a successful open and read; a failure leaves
				// the last shown values in place.
				UpdateForm();
			}
		}


		/// <summary>
		/// Reads only input report 1, with no output buffer changes and no form update. The Ver
		/// argument is not read.
		/// </summary>
		public static void USBGetReport1(uint DevIdx, int Ver)
		{
			_mainForm.Debug("USB Get Report Open - ");
			if (USBStatusCheck(SLAB_HID_DEVICE.Hid.Open(DevIdx - 1, HID_VID, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? HID_PID : HID_BLPID), PAGE_SIZE)) == 0)
			{
				SLAB_HID_DEVICE.Hid.SetTimeouts(1000, 1000);	// 1s

				// Input Report 1
				_mainForm.Debug("Input Report #1 - \n");
				InputReport01[0] = 0x01;

				uint ReportStatus = USBStatusCheck(SLAB_HID_DEVICE.Hid.GetInputReport_Control(InputReport01, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? InputReport01Len : BLInputReport01Len)));

				SLAB_HID_DEVICE.Hid.Close();
				if (ReportStatus != 0)
				{
					return;
				}

				_mainForm.Debug("Input Report #1 - ");
				for (int k = 0; k < ((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? InputReport01Len : BLInputReport01Len); k++)
				{
					_mainForm.Debug(InputReport01[k].ToString("X2") + " ");
				}
				_mainForm.Debug("\n\n");
				USBGetSuccess = true;
			}
		}

		/// <summary>
		/// Returns true as soon as byte 1 of report 1 equals either command code. It returns false
		/// only after 5000 polls without a match.
		/// </summary>
		public static bool USBWaitReport1(uint DevIdx, int Command1, int Command2)
		{
			bool CommandSeen = false;
			int Timeout = 0;
			// Each poll sleeps 1 ms and also opens, reads and closes the device, so the real wait
			// is longer than 5 s.
			while (!CommandSeen && Timeout < 5000)		// 5s watchdog count. 
			{
				// Each pass of the loop pauses for 1 ms before polling again.
				System.Threading.Thread.Sleep(1);
				Timeout++;
				// Polls SelectedUSBDevice, not the DevIdx passed in.
				USBGetReport1(SelectedUSBDevice, 0x11);		// wait until USB is initialized (command not pending)
				// A failed read leaves the buffer as it was, so a match can also come from data
				// left by an earlier read.
				if (InputReport01[1] == Command1 || InputReport01[1] == Command2)	// Command Set so will now be cleared. Firmware timing can be unstable so allow for both completion cases
				{
					CommandSeen = true;
				}
			}

			// If no command is seen, the loop only ends when Timeout reaches 5000, so this returns
			// exactly whether a command was seen.
			if (CommandSeen || Timeout < 5000)
			{
				// Succesful execution
				return true;
			}
			return false;
		}


		/// <summary>
		/// Turns a wrapper status code into a message on the error label and in the debug log, then
		/// always returns the code unchanged. Callers treat 0 as success. The exceptions are thrown
		/// and caught here only to pick the message.
		/// </summary>
		public static uint USBStatusCheck(uint Status)
		{
			try
			{
				// Success is only logged and does not clear the error label. A code not listed
				// below passes through silently.
				switch (Status)
				{
					case HID_DEVICE.HID_DEVICE_SUCCESS:
						// Only flag result to debug screen
						_mainForm.Debug("HID DEVICE_SUCCESS\n");
						break;
					case HID_DEVICE.HID_DEVICE_NOT_FOUND:
						throw new System.ArgumentException("HID Device NOT_FOUND");
					case HID_DEVICE.HID_DEVICE_NOT_OPENED:
						throw new System.ArgumentException("HID Device NOT_OPENED");
					case HID_DEVICE.HID_DEVICE_ALREADY_OPENED:
						throw new System.ArgumentException("HID Device ALREADY_OPENED");
					case HID_DEVICE.HID_DEVICE_TRANSFER_TIMEOUT:
						throw new System.ArgumentException("HID Device TRANSFER_TIMEOUT");
					case HID_DEVICE.HID_DEVICE_TRANSFER_FAILED:
						throw new System.ArgumentException("HID Device TRANSFER_FAILED");
					case HID_DEVICE.HID_DEVICE_CANNOT_GET_HID_INFO:
						throw new System.ArgumentException("HID Device CANNOT_GET_HID_INFO");
					case HID_DEVICE.HID_DEVICE_HANDLE_ERROR:
						throw new System.ArgumentException("HID Device HANDLE_ERROR");
					case HID_DEVICE.HID_DEVICE_INVALID_BUFFER_SIZE:
						throw new System.ArgumentException("HID Device INVALID_BUFFER_SIZE");
					case HID_DEVICE.HID_DEVICE_SYSTEM_CODE:
						throw new System.ArgumentException("HID Device SYSTEM_CODE");
					case HID_DEVICE.HID_DEVICE_UNSUPPORTED_FUNCTION:
						throw new System.ArgumentException("HID Device UNSUPPORTED_FUNCTION");
					case HID_DEVICE.HID_DEVICE_UNKNOWN_ERROR:
						throw new System.ArgumentException("HID Device UNKNOWN_ERROR");
				}
			}
			catch (Exception e)
			{
				// Only the message text is kept. The exception itself never leaves this method.
				_mainForm.LabelUSBError.Text = e.Message;
				_mainForm.Debug(_mainForm.LabelUSBError.Text + "\n");
			}
			// The same code comes back whether or not it was an error.
			return Status;
		}

		/// <summary>
		/// Sets the device mode, the selected index and the success flag. Other methods read these
		/// on every transfer, so this check must run before them.
		/// </summary>
		public static void USBConnectionCheck()
		{
			// The bootloader product id is checked first. If any bootloader device is found, the
			// mode is bootloader even when an application device is also attached.
			USBDevicesAttached = Hid.GetNumHidDevices(HID_VID, HID_BLPID);
			if (USBDevicesAttached == 0)		// not in bootloader - check if in application
			{
				USBDevicesAttached = Hid.GetNumHidDevices(HID_VID, HID_PID);
				USBDeviceMode = (uint)DEVMODE.DEVMODE_APPLICATION;//device is in application
			}
			else								// device is in bootloader
			{
				USBDeviceMode = (uint)DEVMODE.DEVMODE_BOOTLOADER;//device is in bootloader
			}
			// Reset on every call.
			LastUSBDevicesFound = 0;//ie looking for new devices
			byte major = 0, minor = 0;
			int release = 0;
			// The library version is logged with release 0 shown as Debug and anything else as
			// Release.
			Hid.GetHidLibraryVersion(ref major, ref minor, ref release);
			_mainForm.Debug("DLL Version -  " + major.ToString() + "." + minor.ToString() + ((release == 0) ? " - Debug\n" : " - Release\n"));
			// If no device is found in application mode either, the mode stays application and the
			// else branch clears the selection.
			if (USBDevicesAttached > 0)
			{
				ushort VersionNumber = 0;
				ushort UsagePage = 0;
				ushort Usage = 0;

				// Cleared here so that only a later successful USBGetReport can set it again.
				USBGetSuccess = false;
				// Either branch leaves the selection at 1. A count of 1 gives 1, and more than one
				// device is forced to 1.
				SelectedUSBDevice = USBDevicesAttached;
				if (USBDevicesAttached > 1)
				{
					SelectedUSBDevice = 1; // AD-340 - Always use first device
				}

				// The attributes are fetched but not used. They serve only as a reachability test.
				byte Status = Hid.GetHidAttributes(SelectedUSBDevice - 1, HID_VID,
													(ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? HID_PID : HID_BLPID),
													ref UsagePage, ref VersionNumber, ref Usage);
				// On failure the method returns before enabling the controls.
				if (Status != HID_DEVICE.HID_DEVICE_SUCCESS)
				{
					return;
				}

				// The control group is only enabled in application mode. In bootloader mode it is
				// left as it was.
				if (USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION)
				{
					// Report 1
					_mainForm.ControlGroup.Enabled = true;				// Switch all button / switch use on
				}
			}
			else
			{
				// Clears the selection state when no device of either id is attached.
				USBGetSuccess = false;
				LastUSBDevicesFound = 0;
				SelectedUSBDevice = 0;
			}
		}

		/// <summary>
		/// Logs six HID strings for a 1-based device index. Each string is queried by type number,
		/// 1 to 6, through the same StringBuilder.
		/// </summary>
		public static void USBGetStringInfo(uint DevIdx)
		{
			// Capacity 261, with a size of 260 passed to the call, one below the capacity.
			StringBuilder HidString = new StringBuilder(261);
			// AppendLine adds the line break to the builder itself before it is printed. A failed
			// query only logs that the string was not found.
			if (SLABHIDDevice_DLL.HidDevice_GetHidString(DevIdx - 1, HID_VID, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? HID_PID : HID_BLPID), 1, HidString, 260) == HID_DEVICE.HID_DEVICE_SUCCESS)
			{
				_mainForm.Debug("String VID - " + HidString.AppendLine());
			}
			else
			{
				_mainForm.Debug("No VID String Found\n");
			}

			if (SLABHIDDevice_DLL.HidDevice_GetHidString(DevIdx - 1, HID_VID, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? HID_PID : HID_BLPID), 2, HidString, 260) == HID_DEVICE.HID_DEVICE_SUCCESS)
			{
				_mainForm.Debug("String PID - " + HidString.AppendLine());
			}
			else
			{
				_mainForm.Debug("No PID String Found\n");
			}

			if (SLABHIDDevice_DLL.HidDevice_GetHidString(DevIdx - 1, HID_VID, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? HID_PID : HID_BLPID), 3, HidString, 260) == HID_DEVICE.HID_DEVICE_SUCCESS)
			{
				_mainForm.Debug("String PATH - " + HidString.AppendLine());
			}
			else
			{
				_mainForm.Debug("No PATH String Found\n");
			}

			if (SLABHIDDevice_DLL.HidDevice_GetHidString(DevIdx - 1, HID_VID, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? HID_PID : HID_BLPID), 4, HidString, 260) == HID_DEVICE.HID_DEVICE_SUCCESS)
			{
				_mainForm.Debug("String SERIAL - " + HidString.AppendLine());
			}
			else
			{
				_mainForm.Debug("No SERIAL String Found\n");
			}

			if (SLABHIDDevice_DLL.HidDevice_GetHidString(DevIdx - 1, HID_VID, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? HID_PID : HID_BLPID), 5, HidString, 260) == HID_DEVICE.HID_DEVICE_SUCCESS)
			{
				_mainForm.Debug("String MANUFACTURER - " + HidString.AppendLine());
			}
			else
			{
				_mainForm.Debug("No MANUFACTURER String Found\n");
			}

			if (SLABHIDDevice_DLL.HidDevice_GetHidString(DevIdx - 1, HID_VID, (ushort)((USBDeviceMode == (uint)DEVMODE.DEVMODE_APPLICATION) ? HID_PID : HID_BLPID), 6, HidString, 260) == HID_DEVICE.HID_DEVICE_SUCCESS)
			{
				_mainForm.Debug("PRODUCT String - " + HidString.AppendLine());
			}
			else
			{
				_mainForm.Debug("No PRODUCT String Found\n");
			}
		}

		/// <summary>
		/// Parses an Intel HEX file into Memory and PageFlags. Returns false when the file is
		/// missing, a line lacks ':', is short or holds a digit that is not hex, a record type is
		/// not 0 or 1, a byte lies outside the application range, or a checksum fails.
		/// </summary>
		public static bool ReadHexImage(string HexFile)
		{
			// Stays true until a record fails. The read loop checks it before each line and stops
			// at the first failure.
			bool res;
			// Open failures that happen after this check are handled by the FileNotFoundException
			// catch below.
			if (File.Exists(HexFile))
			{
				res = true;

				try
				{
					using (StreamReader reader = new StreamReader(HexFile))
					{
						string line;
						byte ReadByte = 0, RecordLen = 0, RecordType = 0;
						UInt16 ReadAddr = 0;
						byte Checksum = 0;

						// Records after a type 1 end record are still parsed and checked.
						while ((line = reader.ReadLine()) != null && res)
						{
							// Every line must start with a colon, so a blank line also fails the
							// read.
							if (line.StartsWith(":"))
							{
								// The checksum is reset for each record. All bytes of a record,
								// including its final checksum byte, must add to 0 modulo 256.
								Checksum = 0;
								// The layout is a colon, then a 2-digit length, a 4-digit address
								// and a 2-digit type, followed by the data and the checksum.
								// Substring throws ArgumentOutOfRangeException on a short line,
								// and Convert throws FormatException on a non-hex digit. Both are
								// caught below.
								RecordLen = Convert.ToByte(line.Substring(1, 2), 16);
								Checksum += RecordLen;
								// Both address bytes count toward the checksum.
								ReadAddr = Convert.ToUInt16(line.Substring(3, 4), 16);
								Checksum += (byte)(ReadAddr & 0xff);
								Checksum += (byte)((ReadAddr >> 8) & 0xff);
								// The type byte also counts toward the checksum.
								RecordType = Convert.ToByte(line.Substring(7, 2), 16);
								Checksum += RecordType;

								// Only 16-bit addressing is handled. Extended address records fall
								// into the default case and fail the read.
								switch (RecordType)
								{
									case 0x00:	// Data
										byte Offset;
										// Offset is a byte, and RecordLen is at most 255, so the
										// loop always ends. When it completes, Offset equals
										// RecordLen and points at the checksum.
										for (Offset = 0; Offset < RecordLen; Offset++)
										{
											// Each data byte is at index 9 + 2 * Offset. For
											// example, ":02180000AABB81" holds the bytes AA and BB
											// at address 0x1800.
											ReadByte = Convert.ToByte(line.Substring(Offset * 2 + 9, 2), 16);

											// The range is checked before the write, so no
											// out-of-range byte is ever stored. Bytes from earlier
											// in the same record are already written by then.
											if (ReadAddr + Offset < APP_START_ADDR || ReadAddr + Offset >= MEMORY_SIZE)
											{
												res = false;
												break;
											}
											// Data is written before the checksum is verified. A
											// record that then fails its checksum still leaves its
											// bytes in Memory.
											Memory[ReadAddr + Offset] = ReadByte;
											// Shifting right by 9 divides by 512 to get the page.
											// For example, 0x1800 >> 9 = 12, the first application
											// page, and the top address 64511 gives page 125.
											PageFlags[(ReadAddr + Offset) >> 9] = 1;
											Checksum += ReadByte;
										}
										if (!res)
										{
											_mainForm.Debug("Data Out of Range in record...\n");
										}
										else
										{
											// For ":02180000AABB81", 02 + 18 + 00 + 00 + AA + BB =
											// 0x17F, which is 0x7F in a byte. Adding the checksum
											// 0x81 gives 0x100, which wraps to 0, so the record
											// passes.
											Checksum += Convert.ToByte(line.Substring(Offset * 2 + 9, 2), 16);
											if (Checksum != 0)
											{
												_mainForm.Debug("Invalid Checksum in record...\n");
												res = false;
											}
										}
										break;
									// An end record has no effect, and reading continues with the
									// next line.
									case 0x01:	// Terminating record
										break;
									default:	// Invalid record
										res = false;
										break;
								}
							}
							else
							{
								// The break ends the read at once. The result is false either way.
								_mainForm.Debug("No ':' found in record...\n");
								res = false;
								break;
							}
						}
					}
				}
				catch (FileNotFoundException)
				{
					// This path is reached if the file disappears between the existence check and
					// the open.
					_mainForm.Debug("Unable to open file...\n");
					res = false;
				}
				catch (Exception e) when (e is FormatException || e is ArgumentException)
				{
					// Catches malformed hex, bad lengths and short lines alike.
					// ArgumentOutOfRangeException from Substring is a subtype of
					// ArgumentException.
					_mainForm.Debug("Invalid record...\n");
					res = false;
				}
			}
			else
			{
				_mainForm.Debug("File doesn't exist...\n");
				res = false;
			}
			return res;
		}
	}
}
