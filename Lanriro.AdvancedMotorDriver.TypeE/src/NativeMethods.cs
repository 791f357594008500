/*
 * Declares the fixed-layout structs that the port code reads and writes through pointers. Also
 * provides helpers to reset them, sum a frame and assemble a received frame byte by byte.
 * EfmtCreateCommFormat is a small state machine over EFMT_PARA_COMM_FORMAT. Its index walks from
 * the start code through the ID and length to the data and checksum. Its state moves from Empty to
 * Incomplete and then to Complete or Error. The explicit offsets of the data format keep every
 * command's fields side by side in one 108-byte block.
 */
using System;
using System.Runtime.InteropServices;

namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>通信フォーマット構造体 (20バイト)</summary>
[StructLayout(LayoutKind.Sequential)]
unsafe public struct EFMT_PARA_COMM_FORMAT {
	public int state;
	/// <summary>
	/// Position of the next expected frame byte. It is advanced only by EfmtCreateCommFormat.
	/// </summary>
	public int index;
	public byte id;
	/// <summary>
	/// Data length. Received frames are limited to 1..8 so the data buffer cannot overflow.
	/// </summary>
	public sbyte size;
	public fixed byte data[8];
}

/// <summary>検査データ構造体 (12バイト)</summary>
[StructLayout(LayoutKind.Sequential, Size=12)]
unsafe public struct EFMT_PARA_TEST_ITEM {
	public ushort period;
	/// <summary>
	/// Number of valid echo bytes in data. The field holds at most 6.
	/// </summary>
	public byte size;
	public fixed byte data[6];
}

/// <summary>品番情報構造体 (16バイト)</summary>
[StructLayout(LayoutKind.Sequential)]
unsafe public struct EFMT_PARA_PRODUCT_INFO {
	public int hver;
	public int fver;
	public fixed sbyte type[4];
	public fixed sbyte number[4];
}

/// <summary>設定データ構造体 (52バイト，ConfigParameterがオフセットで読む)</summary>
[StructLayout(LayoutKind.Sequential, Size=52)]
public struct EFMT_PARA_CONFIG_PARAM {
	/// <summary>
	/// The only declared member. The rest of the 52 bytes is reached through the offsets in
	/// ConfigFields.
	/// </summary>
	public byte first;
}

/// <summary>制御データ構造体 (16バイト，ControlParameterがオフセットで読む)</summary>
[StructLayout(LayoutKind.Sequential, Size=16)]
public struct EFMT_PARA_CONTROL_PARAM {
	public byte first;
}

/// <summary>データフォーマット構造体 (108バイト，DataFormatのオフセットに合わせる)</summary>
[StructLayout(LayoutKind.Explicit, Size=108)]
public struct EFMT_PARA_DATA_FORMAT {
	[FieldOffset(0)] public byte command;
	[FieldOffset(1)] public byte mode;
	[FieldOffset(2)] public byte error;
	[FieldOffset(3)] public byte stop;
	[FieldOffset(4)] public int value;
	[FieldOffset(8)] public byte start;
	[FieldOffset(9)] public byte index;
	[FieldOffset(12)] public EFMT_PARA_TEST_ITEM test;
	[FieldOffset(24)] public EFMT_PARA_PRODUCT_INFO product;
	/// <summary>
	/// The offsets tile the block: test runs from 12 to 24 where product starts, product ends at
	/// 40, config spans 40 + 52 = 92 where control starts, and control ends at 108.
	/// </summary>
	[FieldOffset(40)] public EFMT_PARA_CONFIG_PARAM config;
	[FieldOffset(92)] public EFMT_PARA_CONTROL_PARAM control;
}

/// <summary>通信管理フォーマット構造体 (128バイト)</summary>
[StructLayout(LayoutKind.Sequential)]
public struct EACS_PARA_FORMAT {
	public EFMT_PARA_COMM_FORMAT comm;
	public EFMT_PARA_DATA_FORMAT data;
}

/// <summary>ポートステータス構造体 (16バイト)</summary>
[StructLayout(LayoutKind.Sequential)]
public struct EACS_PARA_STATUS {
	public sbyte brk;
	public sbyte frame;
	public sbyte rxover;
	public sbyte txfull;
	public sbyte overrun;
	public sbyte parity;
	public int rxbytes;
	public int txbytes;
}

/// <summary>メモリ・フォーマット処理</summary>
unsafe public static partial class NativeMethods {

	/// <summary>メモリの確保 (失敗時はnull)</summary>
	public static void* malloc(int size) {
		try {
			// AllocHGlobal throws OutOfMemoryException on failure, which is turned into null here.
			return (void*)Marshal.AllocHGlobal(size);
		}
		catch (OutOfMemoryException) {
			return null;
		}
	}

	/// <summary>メモリの開放</summary>
	public static void free(void* p) {
		Marshal.FreeHGlobal((IntPtr)p);
	}

	/// <summary>通信フォーマットを空の状態にする</summary>
	public static void EfmtInitCommFormat(EFMT_PARA_COMM_FORMAT* fmt) {
		*fmt = new EFMT_PARA_COMM_FORMAT();
		fmt->state = FormatState.Empty;
		fmt->index = CommunicationFormat.IndexStart;
	}

	/// <summary>データフォーマットを空の状態にする</summary>
	public static void EfmtInitDataFormat(EFMT_PARA_DATA_FORMAT* fmt) {
		*fmt = new EFMT_PARA_DATA_FORMAT();
		// Index starts as ParameterIndexNone rather than zero after the struct is cleared.
		fmt->index = (byte)DataFormat.ParameterIndexNone;
	}

	/// <summary>通信管理フォーマットを空の状態にする</summary>
	public static void EacsInitFormat(EACS_PARA_FORMAT* fmt) {
		EfmtInitCommFormat(&fmt->comm);
		EfmtInitDataFormat(&fmt->data);
	}

	/// <summary>チェックサム (ID・データ長・データの和の下位バイト)</summary>
	public static byte EfmtCheckSum(EFMT_PARA_COMM_FORMAT* fmt) {
		// The sum is truncated to its low byte. For example, id 1, size 2 and data 128 and 144 sum
		// to 275, which gives 19.
		int sum = fmt->id + fmt->size;
		for (int i = 0; i < fmt->size; i++) {
			sum += fmt->data[i];
		}
		return (byte)sum;
	}

	/// <summary>受信フレームを1バイトずつ組み立てる (戻り値はFormatExceptionのコード)</summary>
	public static int EfmtCreateCommFormat(EFMT_PARA_COMM_FORMAT* fmt, byte value) {
		// 完了・エラーの後のバイトは次のフレームの始まり
		if (fmt->state == FormatState.Complete || fmt->state == FormatState.Error) {
			EfmtInitCommFormat(fmt);
		}
		switch (fmt->index) {
		case CommunicationFormat.IndexStart:
			// A wrong start byte sets Error, and the reset at the top restarts with the next byte,
			// so stray bytes between frames are dropped one at a time.
			if (value != CommunicationFormat.CodeStart) {
				fmt->state = FormatState.Error;
				return FormatException.Invalid;
			}
			fmt->state = FormatState.Incomplete;
			break;
		case CommunicationFormat.IndexId:
			fmt->id = value;
			break;
		case CommunicationFormat.IndexLength:
			// Only a length from 1 to 8 fits the 8-byte data buffer.
			if (value < 1 || value > 8) {
				fmt->state = FormatState.Error;
				return FormatException.Length;
			}
			fmt->size = (sbyte)value;
			break;
		default:
			// A byte whose index is below the length is stored as data. The first byte at or past
			// it is taken as the checksum and ends the frame.
			if (fmt->index < fmt->size) {
				fmt->data[fmt->index] = value;
				break;
			}
			// データの次はチェックサム
			if (value != EfmtCheckSum(fmt)) {
				fmt->state = FormatState.Error;
				return FormatException.CheckSum;
			}
			fmt->state = FormatState.Complete;
			return FormatException.None;
		}
		// The index advances only for accepted bytes. The Complete and Error returns above skip
		// it.
		fmt->index++;
		return FormatException.None;
	}
}

}
// Lanriro.AdvancedMotorDriver.TypeE名前空間
