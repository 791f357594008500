/*
 * Opens a serial port by name and rate and sends or receives byte ranges through NativeMethods,
 * using the stored port number. A negative number from the native open becomes an AccessException.
 * Write and Read pin the array and hand over a pointer at the offset. A nonzero code from either
 * also throws.
 */
using System;

namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>通信管理クラス (ポートを開く・バイト列の送受信)</summary>
public partial class AccessControl {

	/// <summary>ポートを開く</summary>
	unsafe public void Open(String name, int rate) {
		if (name.Length > MaximumNameSize) {
			throw new AccessException("ポート名が長すぎます。");
		}
		// The extra element leaves one byte of room past a name of the maximum length, which the
		// check above still accepts.
		SByte* cname = stackalloc SByte[MaximumNameSize + 1];
		StringToCharPointer(name, cname);

		Int32 val = NativeMethods.EacsOpen(cname, rate);
		if (val < 0) {
			throw new AccessException(val);
		}
		// The fields are set only after a non-negative result, so a failed Open keeps the previous
		// port number.
		pindex = val;
		pname = name;
		brate = rate;
	}

	/// <summary>バイト列の送信</summary>
	unsafe public void Write(Byte[] bytes, int offset, int count) {
		Int32 val;
		fixed (Byte* p = bytes) {
			val = NativeMethods.EacsWriteData(pindex, p + offset, count);
		}
		if (val!=0) {
			throw new AccessException(val);
		}
	}

	/// <summary>バイト列の受信 (count バイト揃うまで待つ)</summary>
	unsafe public void Read(Byte[] bytes, int offset, int count) {
		Int32 val;
		fixed (Byte* p = bytes) {
			val = NativeMethods.EacsReadData(pindex, p + offset, count);
		}
		if (val!=0) {
			throw new AccessException(val);
		}
	}
}

}
// Lanriro.AdvancedMotorDriver.TypeE名前空間
