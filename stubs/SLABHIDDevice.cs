// Stand-in for Silicon Labs' HID library (SLABHIDDevice.dll and its C# wrapper) and for the
// audio delay unit behind it, neither of which can be had here. It holds only the members that
// USBClass calls, and simulates one unit whose state lives in the text file named by the
// environment variable SLAB_HID_DEVICE (stubs/unit.txt is a sample). No variable or no file
// means no unit is attached, so deleting and restoring the file unplugs and plugs it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SLAB_HID_DEVICE
{
	public static class HID_DEVICE
	{
		public const byte HID_DEVICE_SUCCESS = 0x00;
		public const byte HID_DEVICE_NOT_FOUND = 0x01;
		public const byte HID_DEVICE_NOT_OPENED = 0x02;
		public const byte HID_DEVICE_ALREADY_OPENED = 0x03;
		public const byte HID_DEVICE_TRANSFER_TIMEOUT = 0x04;
		public const byte HID_DEVICE_TRANSFER_FAILED = 0x05;
		public const byte HID_DEVICE_CANNOT_GET_HID_INFO = 0x06;
		public const byte HID_DEVICE_HANDLE_ERROR = 0x07;
		public const byte HID_DEVICE_INVALID_BUFFER_SIZE = 0x08;
		public const byte HID_DEVICE_SYSTEM_CODE = 0x09;
		public const byte HID_DEVICE_UNSUPPORTED_FUNCTION = 0x0A;
		public const byte HID_DEVICE_UNKNOWN_ERROR = 0xFF;
	}

	public static class SLABHIDDevice_DLL
	{
		/// <summary>
		/// Replaces the content of Str with the unit's string of the given type: 1 vendor id,
		/// 2 product id, 3 path (the state file), 4 serial, 5 manufacturer, 6 product.
		/// </summary>
		public static byte HidDevice_GetHidString(uint DeviceIndex, ushort Vid, ushort Pid, byte HidStringType, StringBuilder Str, uint Len)
		{
			List<string> State = Hid.Find(DeviceIndex, Vid, Pid);
			if (State == null)
			{
				return HID_DEVICE.HID_DEVICE_NOT_FOUND;
			}
			string[] Keys = { null, null, null, null, "serial", "manufacturer", "product" };
			string Value = HidStringType == 1 ? Vid.ToString("X4") : HidStringType == 2 ? Pid.ToString("X4") :
				HidStringType == 3 ? Hid.StatePath : HidStringType < Keys.Length ? Hid.Get(State, Keys[HidStringType]) : null;
			if (Value == null)
			{
				return HID_DEVICE.HID_DEVICE_CANNOT_GET_HID_INFO;
			}
			Str.Length = 0;
			Str.Append(Value.Length < Len ? Value : Value.Substring(0, (int)Len - 1));
			return HID_DEVICE.HID_DEVICE_SUCCESS;
		}
	}

	public static class Hid
	{
		// The unit's own ids, in application and in bootloader mode.
		private const ushort UnitVid = 0x10C4, ApplicationPid = 0x86BC, BootloaderPid = 0x8863;
		// Bootloader commands and answers (output report 3 byte 1, input report 1 byte 1).
		private const byte GetDeviceInfo = 1, ErasePage = 2, WritePage = 3, CrcPage = 4, Reset = 5, WriteSignature = 6;
		private const byte Ok = 7, Failed = 8, Unknown = 9, DeviceCode = 132;
		private const int PageSize = 512, FlashSize = 64512;

		private static ushort OpenedPid;			// 0 while closed
		private static byte[] Flash;				// the bootloader's flash image, from entering it until reset
		private static byte[] Answer = new byte[63];	// the bootloader's input report 1

		internal static string StatePath
		{
			get { return Environment.GetEnvironmentVariable("SLAB_HID_DEVICE"); }
		}

		// The state file as its lines of key=value; null when no unit is attached.
		private static List<string> Load()
		{
			string Path = StatePath;
			return (Path != null && File.Exists(Path)) ? new List<string>(File.ReadAllLines(Path)) : null;
		}

		internal static string Get(List<string> State, string Key)
		{
			string Line = State.Find(l => l.StartsWith(Key + "="));
			return Line == null ? null : Line.Substring(Key.Length + 1);
		}

		private static void Set(List<string> State, string Key, string Value)
		{
			int Index = State.FindIndex(l => l.StartsWith(Key + "="));
			if (Index < 0)
			{
				State.Add(Key + "=" + Value);
			}
			else
			{
				State[Index] = Key + "=" + Value;
			}
		}

		private static byte[] Bytes(string Hex)
		{
			return Array.ConvertAll(Hex.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), b => Convert.ToByte(b, 16));
		}

		private static string Hex(byte[] Data, int Start, int Count)
		{
			return BitConverter.ToString(Data, Start, Count).Replace('-', ' ');
		}

		private static ushort ModePid(List<string> State)
		{
			return Get(State, "mode") == "bootloader" ? BootloaderPid : ApplicationPid;
		}

		// The unit's state when it answers to this index and these ids, else null.
		internal static List<string> Find(uint DeviceIndex, ushort Vid, ushort Pid)
		{
			List<string> State = Load();
			return (State != null && DeviceIndex == 0 && Vid == UnitVid && Pid == ModePid(State)) ? State : null;
		}

		public static uint GetNumHidDevices(ushort Vid, ushort Pid)
		{
			return Find(0, Vid, Pid) == null ? 0u : 1u;
		}

		public static byte GetHidLibraryVersion(ref byte Major, ref byte Minor, ref int Release)
		{
			Major = 1;
			Minor = 0;
			Release = 1;
			return HID_DEVICE.HID_DEVICE_SUCCESS;
		}

		public static byte GetHidAttributes(uint DeviceIndex, ushort Vid, ushort Pid, ref ushort UsagePage, ref ushort VersionNumber, ref ushort Usage)
		{
			List<string> State = Find(DeviceIndex, Vid, Pid);
			if (State == null)
			{
				return HID_DEVICE.HID_DEVICE_NOT_FOUND;
			}
			UsagePage = 0xFF00;		// vendor defined
			Usage = 1;
			VersionNumber = Bytes(Get(State, "report2"))[1];
			return HID_DEVICE.HID_DEVICE_SUCCESS;
		}

		public static byte Open(uint DeviceIndex, ushort Vid, ushort Pid, uint NumInputBuffers)
		{
			if (OpenedPid != 0)
			{
				return HID_DEVICE.HID_DEVICE_ALREADY_OPENED;
			}
			if (Find(DeviceIndex, Vid, Pid) == null)
			{
				return HID_DEVICE.HID_DEVICE_NOT_FOUND;
			}
			OpenedPid = Pid;
			return HID_DEVICE.HID_DEVICE_SUCCESS;
		}

		public static int IsOpened()
		{
			return OpenedPid != 0 ? 1 : 0;
		}

		public static byte Close()
		{
			byte Status = OpenedPid != 0 ? HID_DEVICE.HID_DEVICE_SUCCESS : HID_DEVICE.HID_DEVICE_NOT_OPENED;
			OpenedPid = 0;
			return Status;
		}

		public static byte FlushBuffers()
		{
			return OpenedPid != 0 ? HID_DEVICE.HID_DEVICE_SUCCESS : HID_DEVICE.HID_DEVICE_NOT_OPENED;
		}

		public static byte CancelIo()
		{
			return FlushBuffers();
		}

		public static void SetTimeouts(uint GetReportTimeout, uint SetReportTimeout)
		{
		}

		// The longest report of the opened mode, id byte included.
		public static uint GetInputReportBufferLength()
		{
			return OpenedPid == 0 ? 0u : OpenedPid == BootloaderPid ? 63u : 15u;
		}

		public static uint GetOutputReportBufferLength()
		{
			return GetInputReportBufferLength();
		}

		public static uint GetFeatureReportBufferLength()
		{
			return 0;
		}

		// The unit's state while the opened handle still reaches it: a unit that was unplugged
		// or has switched mode since the handle was opened is gone for that handle.
		private static byte Opened(out List<string> State)
		{
			State = Load();
			if (OpenedPid == 0)
			{
				return HID_DEVICE.HID_DEVICE_NOT_OPENED;
			}
			return (State != null && ModePid(State) == OpenedPid) ? HID_DEVICE.HID_DEVICE_SUCCESS : HID_DEVICE.HID_DEVICE_HANDLE_ERROR;
		}

		public static byte GetInputReport_Control(byte[] Buffer, uint BufferSize)
		{
			List<string> State;
			byte Status = Opened(out State);
			if (Status != HID_DEVICE.HID_DEVICE_SUCCESS)
			{
				return Status;
			}
			string Report = Get(State, "report" + Buffer[0]);
			byte[] Data = OpenedPid == BootloaderPid ? (Buffer[0] == 1 ? Answer : null) : (Report == null ? null : Bytes(Report));
			if (Data == null)
			{
				return HID_DEVICE.HID_DEVICE_TRANSFER_FAILED;
			}
			if (BufferSize > Buffer.Length)
			{
				return HID_DEVICE.HID_DEVICE_INVALID_BUFFER_SIZE;
			}
			Array.Copy(Data, 1, Buffer, 1, Math.Min((int)BufferSize, Data.Length) - 1);
			return HID_DEVICE.HID_DEVICE_SUCCESS;
		}

		public static byte SetOutputReport_Control(byte[] Buffer, uint BufferSize)
		{
			List<string> State;
			byte Status = Opened(out State);
			if (Status != HID_DEVICE.HID_DEVICE_SUCCESS)
			{
				return Status;
			}
			if (BufferSize > Buffer.Length)
			{
				return HID_DEVICE.HID_DEVICE_INVALID_BUFFER_SIZE;
			}
			if (OpenedPid == BootloaderPid)
			{
				if (Buffer[0] == 3)
				{
					Command(State, Buffer);
				}
				return HID_DEVICE.HID_DEVICE_SUCCESS;
			}
			// The application keeps what it receives in the input reports it is read from.
			byte[] Report1 = Bytes(Get(State, "report1")), Report2 = Bytes(Get(State, "report2"));
			switch (Buffer[0])
			{
				case 3:		// audio and delay type, sampling rate, delays, temperatures
					Array.Copy(Buffer, 1, Report1, 1, 6);
					Report1[9] = Buffer[7];
					Report1[11] = Buffer[8];
					Report1[12] = Buffer[9];
					Report1[14] = (byte)((Buffer[11] & 0xF8) | (Report1[14] & 0x07));
					break;
				case 4:		// mutes, front panel lock, automute, gain mode, levels, standby
					Report2[2] = Buffer[2];
					Report2[3] = Buffer[3];
					Report2[4] = (byte)((Report2[4] & 0x78) | ((Buffer[1] >> 4) & 0x07) | (Buffer[1] & 0x80));
					Report2[5] = (byte)((Report2[5] & 0x5F) | ((Buffer[1] & 0x02) << 4) | ((Buffer[4] & 0x02) << 6));
					break;
				case 5:		// device name; flag 0x08 starts the bootloader
					Array.Copy(Buffer, 1, Report2, 7, 8);
					if ((Buffer[9] & 0x08) != 0)
					{
						Set(State, "mode", "bootloader");
					}
					break;
				default:
					return HID_DEVICE.HID_DEVICE_TRANSFER_FAILED;
			}
			Set(State, "report1", Hex(Report1, 0, Report1.Length));
			Set(State, "report2", Hex(Report2, 0, Report2.Length));
			File.WriteAllLines(StatePath, State);
			return HID_DEVICE.HID_DEVICE_SUCCESS;
		}

		// Carries out one bootloader command from output report 3: [1] the command, [2] the page
		// (or the signature's high byte), then for a write [3] and [4] the offset in the page,
		// [5] the byte count and the bytes from [6].
		private static void Command(List<string> State, byte[] Report)
		{
			if (Flash == null)
			{
				Flash = new byte[FlashSize];
				for (int i = 0; i < FlashSize; i++)
				{
					Flash[i] = 0xFF;
				}
				foreach (string Line in State.FindAll(l => l.StartsWith("page")))
				{
					Bytes(Line.Substring(Line.IndexOf('=') + 1)).CopyTo(Flash, int.Parse(Line.Substring(4, Line.IndexOf('=') - 4)) * PageSize);
				}
			}
			Answer = new byte[63];
			Answer[0] = 1;
			Answer[1] = Ok;
			int Page = Report[2] * PageSize, Offset = (Report[3] << 8) | Report[4], Count = Report[5];
			switch (Report[1])
			{
				case GetDeviceInfo:
					byte Firmware = Bytes(Get(State, "report2"))[1];
					Answer[2] = DeviceCode;
					Answer[3] = (byte)(Firmware >> 4);
					Answer[4] = (byte)(Firmware & 0x0F);
					break;
				case ErasePage:
				case WritePage:
				case CrcPage:
					if (Page + PageSize > FlashSize || (Report[1] == WritePage && (Offset + Count > PageSize || 6 + Count > Report.Length)))
					{
						Answer[1] = Failed;
					}
					else if (Report[1] == ErasePage)
					{
						for (int i = 0; i < PageSize; i++)
						{
							Flash[Page + i] = 0xFF;
						}
					}
					else if (Report[1] == WritePage)
					{
						Array.Copy(Report, 6, Flash, Page + Offset, Count);
					}
					else
					{
						int Crc = 0;
						for (int i = Page; i < Page + PageSize; i++)
						{
							Crc ^= Flash[i] << 8;
							for (int Bit = 0; Bit < 8; Bit++)
							{
								Crc = ((Crc & 0x8000) != 0 ? (Crc << 1) ^ 0x1021 : Crc << 1) & 0xFFFF;
							}
						}
						Answer[2] = (byte)(Crc >> 8);
						Answer[3] = (byte)Crc;
					}
					break;
				case WriteSignature:
					Set(State, "signature", Hex(Report, 2, 2));
					File.WriteAllLines(StatePath, State);
					break;
				case Reset:
					// The flash is saved, its blank pages left out, and the unit comes back in
					// application mode.
					State.RemoveAll(l => l.StartsWith("page"));
					for (int p = 0; p < FlashSize / PageSize; p++)
					{
						if (Array.FindIndex(Flash, p * PageSize, PageSize, b => b != 0xFF) >= 0)
						{
							State.Add("page" + p + "=" + Hex(Flash, p * PageSize, PageSize));
						}
					}
					Set(State, "mode", "application");
					File.WriteAllLines(StatePath, State);
					Flash = null;
					break;
				default:
					Answer[1] = Unknown;
					break;
			}
		}
	}
}
