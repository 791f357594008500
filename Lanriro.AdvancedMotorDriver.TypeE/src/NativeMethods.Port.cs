/*
 * Provides the port library over System.IO.Ports.SerialPort. A static table of ports is indexed by
 * the number EacsOpen returns. There are raw byte send and receive calls. A data format is framed
 * as start code, ID, length, data bytes and checksum. EacsWrite packs the data format into frame
 * bytes with EfmtTransferData and sends them. EacsRead feeds buffered bytes one at a time to
 * EfmtCreateCommFormat; on a complete frame, it unpacks the data bytes back with the same routine.
 * EacsInitPort has to run first, since the other calls index the ports table. Failures come back
 * as AccessException codes, not as thrown exceptions.
 */
using System;
using System.IO.Ports;

namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>ポート処理 (戻り値は0で成功，それ以外はAccessExceptionのコード)</summary>
unsafe public static partial class NativeMethods {
	/// <summary>
	/// One slot per port number. EacsOpen reuses a slot that is null or holds a closed port.
	/// </summary>
	private static SerialPort[] ports;

	// Config・Controlのインデックスと構造体内のオフセット・幅の組
	private static readonly int[] ConfigFields = {
		ConfigParameterIndexList.SystemClock, 0, 1,   ConfigParameterIndexList.ErrorMode, 1, 1,
		ConfigParameterIndexList.ErrorPeriod, 2, 2,   ConfigParameterIndexList.MasterInterface, 4, 1,
		ConfigParameterIndexList.MasterID, 8, 4,      ConfigParameterIndexList.MasterBaudRate, 12, 4,
		ConfigParameterIndexList.Timeout, 16, 2,      ConfigParameterIndexList.BusOffCount, 18, 2,
		ConfigParameterIndexList.SlaveInterface, 20, 1, ConfigParameterIndexList.SlaveBaudRate, 24, 4,
		ConfigParameterIndexList.Frequency, 28, 2,    ConfigParameterIndexList.ZeroState, 30, 1,
		ConfigParameterIndexList.PositiveMax, 32, 2,  ConfigParameterIndexList.NegativeMax, 34, 2,
		ConfigParameterIndexList.ControlMethod, 36, 1, ConfigParameterIndexList.ControlPeriod, 38, 2,
		ConfigParameterIndexList.ProportionalGain, 40, 2, ConfigParameterIndexList.IntegralGain, 42, 2,
		ConfigParameterIndexList.DerivativeGain, 44, 2, ConfigParameterIndexList.ReplyMode, 46, 1,
		ConfigParameterIndexList.ReplyPeriod, 48, 2 };
	/// <summary>
	/// MoveParameter reads these as triples. For example, Absolute moves 4 bytes from offset 8 of
	/// the 16-byte control struct, and Current moves 2 bytes from offset 6.
	/// </summary>
	private static readonly int[] ControlFields = {
		ControlParameterIndexList.State, 0, 1,        ControlParameterIndexList.Output, 2, 2,
		ControlParameterIndexList.Temperature, 4, 2,  ControlParameterIndexList.Current, 6, 2,
		ControlParameterIndexList.Absolute, 8, 4,     ControlParameterIndexList.Relative, 12, 4 };

	/// <summary>ポート表の初期化</summary>
	public static void EacsInitPort() {
		// The table is allocated only once, so a second call keeps ports that are already open.
		if (ports == null) {
			ports = new SerialPort[AccessControl.MaximumPorts];
		}
	}

	/// <summary>ポートを開く (戻り値はポート番号，負の値はAccessExceptionのコード)</summary>
	public static int EacsOpen(sbyte* name, int rate) {
		// Takes the lowest free slot. A closed SerialPort left in a slot is replaced, not
		// reopened.
		int index = Array.FindIndex(ports, p => p == null || !p.IsOpen);
		if (index < 0) {
			return AccessException.Ports;
		}
		try {
			// The name is read from the unmanaged bytes up to their null terminator.
			SerialPort port = new SerialPort(new String(name), rate);
			// With one-second timeouts, ReadByte and Write throw a TimeoutException instead of
			// blocking forever. The catch blocks below and in EacsReadData and EacsWriteData turn
			// that into the Open, Read or Write code.
			port.ReadTimeout = 1000;
			port.WriteTimeout = 1000;
			port.Open();
			// The slot is filled only after Open succeeds, so a failed open leaves it free.
			ports[index] = port;
		}
		catch (Exception) {
			return AccessException.Open;
		}
		return index;
	}

	public static Boolean EacsIsOpen(int port) {
		// The range is checked first, so a negative or too large number gives false rather than an
		// index exception.
		return port >= 0 && port < ports.Length && ports[port] != null && ports[port].IsOpen;
	}

	public static int EacsClose(int port) {
		if (!EacsIsOpen(port)) {
			return AccessException.NotOpen;
		}
		ports[port].Close();
		// Nulling the slot frees it for the next EacsOpen.
		ports[port] = null;
		return 0;
	}

	public static int EacsPurgeTx(int port) {
		if (!EacsIsOpen(port)) {
			return AccessException.NotOpen;
		}
		ports[port].DiscardOutBuffer();
		return 0;
	}

	public static int EacsPurgeRx(int port) {
		if (!EacsIsOpen(port)) {
			return AccessException.NotOpen;
		}
		ports[port].DiscardInBuffer();
		return 0;
	}

	/// <summary>ポートステータス (Monoが報告しないフラグは0のまま)</summary>
	public static int EacsGetStatus(int port, EACS_PARA_STATUS* status) {
		if (!EacsIsOpen(port)) {
			return AccessException.NotOpen;
		}
		*status = new EACS_PARA_STATUS();
		status->rxbytes = ports[port].BytesToRead;
		status->txbytes = ports[port].BytesToWrite;
		return 0;
	}

	/// <summary>バイト列の送信</summary>
	public static int EacsWriteData(int port, byte* data, int count) {
		if (!EacsIsOpen(port)) {
			return AccessException.NotOpen;
		}
		byte[] bytes = new byte[count];
		// The unmanaged bytes are copied into a managed array because SerialPort.Write takes an
		// array.
		System.Runtime.InteropServices.Marshal.Copy((IntPtr)data, bytes, 0, count);
		try {
			ports[port].Write(bytes, 0, count);
		}
		catch (Exception) {
			return AccessException.Write;
		}
		return 0;
	}

	/// <summary>バイト列の受信 (countバイト揃うまでReadTimeoutの間待つ)</summary>
	public static int EacsReadData(int port, byte* data, int count) {
		if (!EacsIsOpen(port)) {
			return AccessException.NotOpen;
		}
		try {
			// Reads one byte at a time. A timeout after some bytes returns the Read code with data
			// only partly filled.
			for (int i = 0; i < count; i++) {
				data[i] = (byte)ports[port].ReadByte();
			}
		}
		catch (Exception) {
			return AccessException.Read;
		}
		return 0;
	}

	/// <summary>データフォーマットをフレームにして送信する</summary>
	public static int EacsWrite(int port, EACS_PARA_FORMAT* fmt) {
		EFMT_PARA_COMM_FORMAT* comm = &fmt->comm;
		// 12 bytes fit the largest frame: start code, ID, length, up to 8 data bytes and the
		// checksum.
		byte* frame = stackalloc byte[12];

		// The data bytes are packed straight into comm->data, so the checksum below sums the same
		// bytes that go out.
		comm->size = (sbyte)EfmtTransferData(&fmt->data, comm->data, 0, true);
		frame[0] = CommunicationFormat.CodeStart;
		frame[1] = comm->id;
		frame[2] = (byte)comm->size;
		for (int i = 0; i < comm->size; i++) {
			frame[3 + i] = comm->data[i];
		}
		// The checksum follows the last data byte, so a frame of size 5 sends 5 + 4 = 9 bytes.
		frame[3 + comm->size] = EfmtCheckSum(comm);
		return EacsWriteData(port, frame, comm->size + 4);
	}

	/// <summary>届いている分だけフレームを組み立てる (待たない，1フレームの終わりで止まる)</summary>
	public static int EacsRead(int port, EACS_PARA_FORMAT* fmt) {
		EFMT_PARA_COMM_FORMAT* comm = &fmt->comm;

		if (!EacsIsOpen(port)) {
			return AccessException.NotOpen;
		}
		// 前回の完了・エラーのフレームは読み終えたものとし，Stateは今回届いたフレームを示す
		if (comm->state == FormatState.Complete || comm->state == FormatState.Error) {
			EfmtInitCommFormat(comm);
		}
		try {
			// BytesToRead is checked before each byte, so the loop never blocks. If a frame is
			// only partly in, comm stays Incomplete with its index kept, and the next call
			// continues from there.
			while (ports[port].BytesToRead > 0) {
				EfmtCreateCommFormat(comm, (byte)ports[port].ReadByte());
				if (comm->state == FormatState.Complete) {
					// Unpacking uses the received length, which decides how many echo bytes a Test
					// frame gives.
					EfmtTransferData(&fmt->data, comm->data, comm->size, false);
					// Stopping here leaves any following bytes in the port buffer for the next
					// call.
					break;
				}
				if (comm->state == FormatState.Error) {
					break;
				}
			}
		}
		catch (Exception) {
			return AccessException.Read;
		}
		return 0;
	}

	/// <summary>データフォーマットとフレームのデータバイトの変換 (戻り値はデータ長)</summary>
	private static int EfmtTransferData(EFMT_PARA_DATA_FORMAT* fmt, byte* data, int size, bool toFrame) {
		// Each Move advances n by the bytes it moves, so the n returned at the end is the data
		// length that EacsWrite puts in the frame.
		int n = DataFormat.IndexCommand;
		Move(&fmt->command, 1, data, ref n, toFrame);
		byte cmd = fmt->command;
		// The reply bit separates the board's answers from requests. For several commands, only
		// the answer or only the set request carries the value.
		bool reply = (cmd & CommandCodeList.ReplyMask) != 0;

		// A reply is matched through its request code, so a request and its reply share a case.
		// Error is matched as itself.
		switch (cmd == CommandCodeList.Error ? cmd : CommandCodeList.ToRequest(cmd)) {
		case CommandCodeList.Test:
			Move(&fmt->index, 1, data, ref n, toFrame);
			if (fmt->index == TestItemIndexList.EchoData) {
				if (!toFrame) {
					// When unpacking, the echo length is whatever data bytes remain after n.
					// Math.Max keeps it at zero for a frame that ends early. When packing, the
					// caller's test.size is used as it is.
					fmt->test.size = (byte)Math.Max(size - n, 0);
				}
				Move(fmt->test.data, fmt->test.size, data, ref n, toFrame);
			}
			else {
				Move((byte*)&fmt->test.period, 2, data, ref n, toFrame);
			}
			break;
		case CommandCodeList.ProductGet:
			Move(&fmt->index, 1, data, ref n, toFrame);
			// The product fields are 4 bytes each, in order, so index picks offset 4 × index: for
			// example, index 2 moves the type bytes at offset 8. An index above SerialNumber moves
			// nothing.
			if (reply && fmt->index <= ProductInfomationIndexList.SerialNumber) {
				Move((byte*)&fmt->product + 4 * fmt->index, 4, data, ref n, toFrame);
			}
			break;
		case CommandCodeList.ErrorGet:
		case CommandCodeList.Error:
			if (reply) {
				Move(&fmt->error, 1, data, ref n, toFrame);
			}
			break;
		case CommandCodeList.ModeGet:
		case CommandCodeList.ModeSet:
			// A ModeGet request carries only the command. A ModeSet request and both replies carry
			// the mode byte.
			if (reply || cmd == CommandCodeList.ModeSet) {
				Move(&fmt->mode, 1, data, ref n, toFrame);
			}
			break;
		case CommandCodeList.ConfigGet:
		case CommandCodeList.ConfigSet:
			Move(&fmt->index, 1, data, ref n, toFrame);
			// A ConfigGet request carries only the index. A ConfigSet request and the replies also
			// carry the parameter value.
			if (reply || cmd == CommandCodeList.ConfigSet) {
				MoveParameter(ConfigFields, (byte*)&fmt->config, fmt->index, data, ref n, toFrame);
			}
			break;
		case CommandCodeList.ControlGet:
			Move(&fmt->index, 1, data, ref n, toFrame);
			// Only the reply carries the control value. The request names just the index.
			if (reply) {
				MoveParameter(ControlFields, (byte*)&fmt->control, fmt->index, data, ref n, toFrame);
			}
			break;
		case CommandCodeList.MotorStop:
			Move(&fmt->stop, 1, data, ref n, toFrame);
			break;
		case CommandCodeList.MotorControl:
			Move((byte*)&fmt->value, 4, data, ref n, toFrame);
			break;
		case CommandCodeList.ReplyStart:
			Move(&fmt->index, 1, data, ref n, toFrame);
			Move(&fmt->start, 1, data, ref n, toFrame);
			break;
		}
		return n;
	}

	/// <summary>インデックスの項目を表のオフセット・幅で移す (表に無いインデックスは何もしない)</summary>
	private static void MoveParameter(int[] fields, byte* para, byte index, byte* data, ref int n, bool toFrame) {
		// All triples are scanned. An index not in the table moves nothing and leaves n unchanged,
		// so the frame ends after the index byte.
		for (int i = 0; i < fields.Length; i += 3) {
			if (fields[i] == index) {
				Move(para + fields[i + 1], fields[i + 2], data, ref n, toFrame);
			}
		}
	}

	/// <summary>項目とフレームのn番目以降の間でwidthバイトを移す (リトルエンディアン)</summary>
	private static void Move(byte* field, int width, byte* data, ref int n, bool toFrame) {
		// Bytes go in memory order, and toFrame picks the direction, so one routine serves both
		// packing and unpacking.
		for (int i = 0; i < width; i++, n++) {
			if (toFrame) {
				data[n] = field[i];
			}
			else {
				field[i] = data[n];
			}
		}
	}
}

}
// Lanriro.AdvancedMotorDriver.TypeE名前空間
