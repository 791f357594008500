/*
 * Maps the one-byte codes of the motor driver's protocol to Japanese display texts, with one
 * lookup table per code family. ByteCodeList keeps parallel code and text arrays and finds one
 * from the other by position. Each ...CodeList struct declares its codes as byte constants, fills
 * a private static ByteCodeList in its static constructor, and forwards FindCode, FindText,
 * GetCodes and GetTexts to it. That constructor runs before any static member other than a
 * constant is first used, so the list and Count are ready on the first call. CommandCodeList also
 * converts between request and reply command bytes through bit 7, and SystemClockCodeList converts
 * its codes to frequencies.
 */
using System;

namespace Lanriro.AdvancedMotorDriver.TypeE
{

using CommandCode = System.Byte;
using ModeCode = System.Byte;
using SystemClockCode = System.Byte;
using ErrorReplyCode = System.Byte;
using CommInterfaceCode = System.Byte;
using ZeroStateCode = System.Byte;
using ControlMethodCode = System.Byte;
using ControlStateCode = System.Byte;
using ControlReplyCode = System.Byte;
using ReplyStartCode = System.Byte;
using ErrorCode = System.Byte;
using TestItemIndex = System.Byte;
using ProductInfomationIndex = System.Byte;
using ConfigParameterIndex = System.Byte;
using ControlParameterIndex = System.Byte;

////////////////////////////////////////////////////////////////

public class ByteCodeList
{
	/// <summary>
	/// cnt is the number of entries and equals the length of both arrays once they exist; codes and
	/// texts stay null until the first Add, and an entry's code and text always share one position.
	/// </summary>
	private int cnt = 0;
	private byte[] codes = null;
	private string[] texts = null;

	public ByteCodeList()
	{
		cnt = 0; codes = null; texts = null;
	}

	public int Count {
		get {
			return cnt;
		}
	}

	/// <summary>
	/// Grows both arrays by exactly one element per call, so n additions copy on the order of n²
	/// elements in total. Duplicate codes or texts are accepted, and lookups then return whichever
	/// was added first.
	/// </summary>
	public void Add (byte code, string text)
	{
		// The first entry allocates fresh one-element arrays. Later entries go through
		// Array.Resize, which copies into a new array, so an array returned earlier by GetCodes or
		// GetTexts stops following the list after the next Add.
		if (cnt == 0)
		{
			codes = new byte[1];
			texts = new string[1];
		}
		else
		{
			Array.Resize(ref codes, cnt+1);
			Array.Resize(ref texts, cnt+1);
		}
		codes[cnt] = code;
		texts[cnt] = text;
		++cnt;
	}

	/// <summary>
	/// Finds the text with Array.IndexOf, which compares strings by ordinal equality, and returns
	/// the code at the same position. A text not in the list gives -1 and the indexing throws
	/// IndexOutOfRangeException. On an empty list texts is null, so Array.IndexOf throws
	/// ArgumentNullException.
	/// </summary>
	public byte FindCode (string text)
	{
		int n;
		n = Array.IndexOf(texts, text);
		return codes[n];
	}

	/// <summary>
	/// Does the same lookup in the other direction: with duplicate codes the first one added wins,
	/// and a code not in the list throws IndexOutOfRangeException.
	/// </summary>
	public string FindText (byte code)
	{
		int n;
		n = Array.IndexOf(codes, code);
		return texts[n];
	}
	
	/// <summary>
	/// Returns the list's own array rather than a copy, so writing into it changes later lookups;
	/// it is null while the list is empty.
	/// </summary>
	public byte[] GetCodes ()
	{
		return codes;
	}
	
	/// <summary>
	/// Like GetCodes, returns the live text array, aligned with it so that GetTexts()[i] labels
	/// GetCodes()[i].
	/// </summary>
	public string[] GetTexts ()
	{
		return texts;
	}
}

//////////////////////////////////////////////////////////////////////

public struct CommandCodeList
{
	/// <summary>
	/// Command codes are not contiguous (0–7, 16–21, 32–35, then 255), so a code cannot be used as
	/// a position in GetCodes or GetTexts; find its position with Array.IndexOf instead.
	/// </summary>
	public const CommandCode None            = 0;
	public const CommandCode Test            = 1;
	public const CommandCode Reserve1        = 2;
	public const CommandCode ProductGet      = 3;
	public const CommandCode Reserve2        = 4;
	public const CommandCode ErrorGet        = 5;
	public const CommandCode ModeGet         = 6;
	public const CommandCode ModeSet         = 7;
	public const CommandCode DefaultLoad     = 16;
	public const CommandCode ConfigGet       = 17;
	public const CommandCode ConfigSet       = 18;
	public const CommandCode UserConfigLoad  = 19;
	public const CommandCode UserConfigSave  = 20;
	public const CommandCode EncorderClear   = 21;
	public const CommandCode MotorStop       = 32;
	public const CommandCode MotorControl    = 33;
	public const CommandCode ControlGet      = 34;
	public const CommandCode ReplyStart      = 35;
	/// <summary>
	/// 255 has bit 7 set, so masking with RequestMask would turn it into 127; FindText therefore
	/// looks Error up as it is.
	/// </summary>
	public const CommandCode Error           = 255;
	/// <summary>
	/// ReplyMask is bit 7 alone and RequestMask the other seven bits. ToReply sets the bit and
	/// ToRequest clears it, which is why every listed code except Error is below 128.
	/// </summary>
	public const CommandCode ReplyMask       = 128;
	public const CommandCode RequestMask     = 127;
	/// <summary>
	/// Set from the list after the last Add in the static constructor, so it counts exactly the
	/// entries added there; the other lists follow the same pattern.
	/// </summary>
	public static readonly int Count;
	
	private static readonly ByteCodeList list;
	
	/// <summary>
	/// The texts must stay unique because FindCode returns the first match.
	/// </summary>
	static CommandCodeList ()
	{
		list = new ByteCodeList();
		list.Add(None, "コマンド無し");
		list.Add(Test, "テスト");
		list.Add(Reserve1, "予約コマンド１");
		list.Add(ProductGet, "製品情報の取得");
		list.Add(Reserve2, "予約コマンド２");
		list.Add(ErrorGet, "エラーの取得");
		list.Add(ModeGet, "モードの取得");
		list.Add(ModeSet, "モードの変更");
		list.Add(DefaultLoad, "初期設定の読込み");
		list.Add(ConfigGet, "設定の取得");
		list.Add(ConfigSet, "設定の変更");
		list.Add(UserConfigLoad, "ユーザー設定の読込");
		list.Add(UserConfigSave, "ユーザー設定の保存");
		list.Add(EncorderClear, "エンコーダカウンタ値のクリア");
		list.Add(MotorStop, "モータの停止");
		list.Add(MotorControl, "モータの制御");
		list.Add(ControlGet, "制御パラメータの取得");
		list.Add(ReplyStart, "定期応答の開始・終了");
		list.Add(Error, "エラー");
		Count = list.Count;
	}
	
	public static CommandCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	/// <summary>
	/// A reply byte is first reduced to its request. For example, 0x83 (131) &amp; 127 gives 3, so
	/// ProductGet's text is returned for both 3 and 131; any other unlisted byte still throws as in
	/// ByteCodeList.FindText.
	/// </summary>
	public static string FindText (CommandCode code)
	{
		return list.FindText(code == Error ? code : (CommandCode)(code & RequestMask));
	}

	/// <summary>
	/// Example: MotorControl 33 | 128 = 161. Applying this to a byte that already has bit 7 set
	/// leaves the byte unchanged.
	/// </summary>
	public static CommandCode ToReply (CommandCode request)
	{
		return (CommandCode)(request | ReplyMask);
	}
	
	/// <summary>
	/// Example: 161 &amp; 127 = 33. Error (255) becomes 127, a value that is not in the list.
	/// </summary>
	public static CommandCode ToRequest (CommandCode reply)
	{
		return (CommandCode)(reply & RequestMask);
	}
	
	public static CommandCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct ModeCodeList
{
	/// <summary>
	/// Mode codes run from 0 to 4 without gaps and are added in that order, so here a code also
	/// equals its position in GetCodes and GetTexts.
	/// </summary>
	public const ModeCode Initialize = 0;
	public const ModeCode Reset      = 1;
	public const ModeCode Config     = 2;
	public const ModeCode Control    = 3;
	public const ModeCode BusOff     = 4;
	public static readonly int Count;
	
	private static readonly ByteCodeList list;

	static ModeCodeList ()
	{
		list = new ByteCodeList();
		list.Add(Initialize, "初期化モード");
		list.Add(Reset, "リセットモード");
		list.Add(Config, "設定モード");
		list.Add(Control, "制御モード");
		list.Add(BusOff, "バスオフモード");
		Count = list.Count;
	}
	
	public static ModeCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ModeCode code)
	{
		return list.FindText(code);
	}
	
	public static ModeCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct SystemClockCodeList
{
	public const SystemClockCode F64_0000MHz = 0;
	public const SystemClockCode F58_9824MHz = 1;
	public static readonly int Count;
	
	private static readonly ByteCodeList list;

	static SystemClockCodeList ()
	{
		list = new ByteCodeList();
		// The (byte) casts have no effect because SystemClockCode, like the other code aliases in
		// this file, is System.Byte.
		list.Add((byte)F64_0000MHz, "64.0000MHz");
		list.Add((byte)F58_9824MHz, "58.9824MHz");
		Count = list.Count;
	}
	
	public static SystemClockCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (SystemClockCode code)
	{
		return list.FindText(code);
	}
	
	public static SystemClockCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
	
	/// <summary>
	/// Returns the frequency in hertz for a known code and 0 for any other byte, whereas FindText
	/// throws for an unknown code. Example: F58_9824MHz gives 58982400.
	/// </summary>
	public static int ToHz (SystemClockCode code)
	{
		switch (code)
		{
		case F64_0000MHz: return 64000000;
		case F58_9824MHz: return 58982400;
		default: break;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Gives the same mapping in megahertz, with 0.0 for an unknown code. ToHz, ToMHz and the texts
	/// in the static constructor have to be kept in step whenever a clock code is added.
	/// </summary>
	public static double ToMHz (SystemClockCode code)
	{
		switch (code)
		{
		case F64_0000MHz: return 64.0000;
		case F58_9824MHz: return 58.9824;
		default: break;
		}
		
		return 0.0;
	}
}

//////////////////////////////////////////////////////////////////////

public struct ErrorReplyCodeList
{
	/// <summary>
	/// None and Periodic have the same texts as ControlReplyCodeList's None and Periodic. Texts
	/// only need to be unique within one list, because each struct has its own ByteCodeList.
	/// </summary>
	public const ErrorReplyCode None     = 0;
	public const ErrorReplyCode Periodic = 1;
	public static readonly int Count;
	
	private static readonly ByteCodeList list;

	static ErrorReplyCodeList ()
	{
		list = new ByteCodeList();
		list.Add((byte)None, "応答無し");
		list.Add((byte)Periodic, "定期応答");
		Count = list.Count;
	}
	
	public static ErrorReplyCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ErrorReplyCode code)
	{
		return list.FindText(code);
	}
	
	public static ErrorReplyCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct CommInterfaceCodeList
{
	/// <summary>
	/// The codes are contiguous from 0 to 4; FindCode needs the exact texts added below, including
	/// "RS422/485F4" and "RS422/485H2", to return FullFourWire and HalfTwoWire.
	/// </summary>
	public const CommInterfaceCode None        = 0;
	public const CommInterfaceCode USB         = 1;
	public const CommInterfaceCode FullFourWire = 2;
	public const CommInterfaceCode HalfTwoWire = 3;
	public const CommInterfaceCode CAN         = 4;
	public static readonly int Count;
	
	private static readonly ByteCodeList list;

	static CommInterfaceCodeList ()
	{
		list = new ByteCodeList();
		list.Add((byte)None, "なし");
		list.Add((byte)USB,  "USB");
		list.Add((byte)FullFourWire, "RS422/485F4");
		list.Add((byte)HalfTwoWire,  "RS422/485H2");
		list.Add((byte)CAN,  "CAN");
		Count = list.Count;
	}
	
	public static CommInterfaceCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (CommInterfaceCode code)
	{
		return list.FindText(code);
	}
	
	public static CommInterfaceCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct ZeroStateCodeList
{
	/// <summary>
	/// MotorFree and MotorBrake are 0 and 1 here, while ControlStateCodeList uses 1 and 2 for the
	/// same names, so the two sets of constants cannot be exchanged.
	/// </summary>
	public const ZeroStateCode MotorFree  = 0;
	public const ZeroStateCode MotorBrake = 1;
	public static readonly int Count;

	private static readonly ByteCodeList list;

	static ZeroStateCodeList ()
	{
		list = new ByteCodeList();
		list.Add((byte)MotorFree,  "モータフリー");
		list.Add((byte)MotorBrake, "モータブレーキ");
		Count = list.Count;
	}
	
	public static ZeroStateCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ZeroStateCode code)
	{
		return list.FindText(code);
	}
	
	public static ZeroStateCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct ControlMethodCodeList
{
	/// <summary>
	/// The codes are contiguous from 0 to 3 and are added in order, so each code is also its
	/// position in GetCodes.
	/// </summary>
	public const ControlMethodCode OpenLoop = 0;
	public const ControlMethodCode Current = 1;
	public const ControlMethodCode Velocity = 2;
	public const ControlMethodCode Position = 3;
	public static readonly int Count;
	
	private static readonly ByteCodeList list;
	
	static ControlMethodCodeList ()
	{
		list = new ByteCodeList();
		list.Add((byte)OpenLoop,  "オープンループ");
		list.Add((byte)Current,   "電流制御");
		list.Add((byte)Velocity,  "速度制御");
		list.Add((byte)Position,  "位置制御");
		Count = list.Count;
	}
	
	public static ControlMethodCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ControlMethodCode code)
	{
		return list.FindText(code);
	}
	
	public static ControlMethodCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct ControlStateCodeList
{
	/// <summary>
	/// TempOver is a state code here. ErrorCodeList separately has ControlTempOver (0xB3), and the
	/// two values are not interchangeable.
	/// </summary>
	public const ControlStateCode MotorDisable = 0;
	public const ControlStateCode MotorFree    = 1;
	public const ControlStateCode MotorBrake   = 2;
	public const ControlStateCode MotorControl = 3;
	public const ControlStateCode TempOver     = 4;
	public static readonly int Count;

	private static readonly ByteCodeList list;

	static ControlStateCodeList ()
	{
		list = new ByteCodeList();
		list.Add((byte)MotorDisable, "モータディセーブル");
		list.Add((byte)MotorFree,    "モータフリー");
		list.Add((byte)MotorBrake,   "モータブレーキ");
		list.Add((byte)MotorControl, "モータ制御");
		list.Add((byte)TempOver,     "温度保護");
		Count = list.Count;
	}
	
	public static ControlStateCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ControlStateCode code)
	{
		return list.FindText(code);
	}
	
	public static ControlStateCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct ControlReplyCodeList
{
	/// <summary>
	/// GetOnly and Periodic are 2 and 3 here, while ErrorReplyCodeList numbers its Periodic 1, so
	/// replies of the two kinds need their own list for lookup.
	/// </summary>
	public const ControlReplyCode None    = 0;
	public const ControlReplyCode Echo    = 1;
	public const ControlReplyCode GetOnly = 2;
	public const ControlReplyCode Periodic = 3;
	public static readonly int Count;

	private static readonly ByteCodeList list;

	static ControlReplyCodeList ()
	{
		list = new ByteCodeList();
		list.Add((byte)None, "応答無し");
		list.Add((byte)Echo, "エコー応答");
		list.Add((byte)GetOnly, "取得応答");
		list.Add((byte)Periodic, "定期応答");
		Count = list.Count;
	}
	
	public static ControlReplyCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ControlReplyCode code)
	{
		return list.FindText(code);
	}
	
	public static ControlReplyCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct ReplyStartCodeList
{
	/// <summary>
	/// Reply starting uses only these two codes; any other byte throws in FindText.
	/// </summary>
	public const ReplyStartCode Stop = 0;
	public const ReplyStartCode Start = 1;
	public static readonly int Count;

	private static readonly ByteCodeList list;

	static ReplyStartCodeList ()
	{
		list = new ByteCodeList();
		list.Add((byte)Stop, "定期応答停止");
		list.Add((byte)Start, "定期応答開始");
		Count = list.Count;
	}
	
	public static ReplyStartCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ReplyStartCode code)
	{
		return list.FindText(code);
	}
	
	public static ReplyStartCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct ErrorCodeList
{
	/// <summary>
	/// Codes are grouped by their high four bits: 0x1_ flash, 0x2_ USART, 0x3_ CAN, 0x8_ system
	/// commands, 0x9_ configuration, 0xA0 communication, 0xB_ control and 0xC_ mode. Null (0) means
	/// no error, and Unknown (0xFF) is the catch-all entry.
	/// </summary>
	public const ErrorCode Null = 0;
	public const ErrorCode FlashOverflow = 0x10;
	public const ErrorCode FlashVerify = 0x11;
	public const ErrorCode FlashBusy = 0x12;
	public const ErrorCode FlashProgram = 0x13;
	public const ErrorCode FlashWRProtected = 0x14;
	public const ErrorCode FlashTimeout = 0x15;
	public const ErrorCode UsartOverrun = 0x20;
	public const ErrorCode UsartNoise = 0x21;
	public const ErrorCode UsartFraming = 0x22;
	public const ErrorCode UsartParity = 0x23;
	public const ErrorCode UsartDma = 0x24;
	public const ErrorCode UsartTimeout = 0x25;
	public const ErrorCode UsartSum = 0x26;
	public const ErrorCode CanPassive = 0x30;
	public const ErrorCode CanBusOff = 0x31;
	public const ErrorCode SystemCommand = 0x80;
	public const ErrorCode SystemSize = 0x81;
	public const ErrorCode SystemIndex = 0x82;
	public const ErrorCode ConfigCommand = 0x90;
	public const ErrorCode ConfigSize = 0x91;
	public const ErrorCode ConfigIndex = 0x92;
	public const ErrorCode ConfigProduct = 0x93;
	public const ErrorCode ConfigUser = 0x94;
	public const ErrorCode CommBusOff = 0xA0;
	public const ErrorCode ControlCommand = 0xB0;
	public const ErrorCode ControlSize = 0xB1;
	public const ErrorCode ControlIndex = 0xB2;
	public const ErrorCode ControlTempOver = 0xB3;
	public const ErrorCode ControlCountOver = 0xB4;
	public const ErrorCode ControlReplyMode = 0xB5;
	public const ErrorCode ControlReplyStart = 0xB6;
	public const ErrorCode ModeNone = 0xC0;
	public const ErrorCode ModeInit = 0xC1;
	public const ErrorCode ModeRun = 0xC2;
	public const ErrorCode Unknown = 0xFF;
	public static readonly int Count;
	
	private static readonly ByteCodeList list;

	/// <summary>
	/// Every constant above is added exactly once, so FindText returns a message for each declared
	/// code and throws IndexOutOfRangeException for any other byte.
	/// </summary>
	static ErrorCodeList ()
	{
		list = new ByteCodeList();
		list.Add(Null, "エラー無し");
		list.Add(FlashOverflow, "Flashにアクセスできる領域を超えました。");
		list.Add(FlashVerify, "Flashに書込みしたデータと読込んだデータが違います。");
		list.Add(FlashBusy, "Flashは現在ビジー状態です。");
		list.Add(FlashProgram, "Flashの書込みに問題がありました。");
		list.Add(FlashWRProtected, "Flashの指定領域は保護されています。");
		list.Add(FlashTimeout, "Flashの書込み待ち時間を過ぎました。");
		list.Add(UsartOverrun, "USARTの受信処理が終わる前に次のデータを受信しました。");
		list.Add(UsartNoise, "USARTの受信データにノイズを検出しました。");
		list.Add(UsartFraming, "USARTのストップビットを検出できませんでした。");
		list.Add(UsartParity, "USARTのパリティエラーを検出しました。");
		list.Add(UsartDma, "USARTのDMA転送に問題がありました。");
		list.Add(UsartTimeout, "USARTフォーマットの受信待ち時間を過ぎました。");
		list.Add(UsartSum, "USARTフォーマットのチェックサムがあっていません。");
		list.Add(CanPassive, "CANがパッシブ状態にあります。");
		list.Add(CanBusOff, "CANがバスオフ状態にあります。");
		list.Add(SystemCommand, "システムコマンドに問題があります。");
		list.Add(SystemSize, "システムコマンドのデータサイズに問題があります。");
		list.Add(SystemIndex, "システムコマンドのインデックスに問題があります。");
		list.Add(ConfigCommand, "設定コマンドに問題があります。");
		list.Add(ConfigSize, "設定コマンドのデータサイズに問題があります。");
		list.Add(ConfigIndex, "設定コマンドのインデックスに問題があります。");
		list.Add(ConfigProduct, "製品情報の設定データが保存されていません。");
		list.Add(ConfigUser, "ユーザーの設定データが保存されていません。");
		list.Add(CommBusOff, "通信がバスオフ状態にあります。");
		list.Add(ControlCommand, "制御コマンドに問題があります。");
		list.Add(ControlSize, "制御コマンドのデータサイズに問題があります。");
		list.Add(ControlIndex, "制御コマンドのインデックスに問題があります。");
		list.Add(ControlTempOver, "ドライバの温度が保護温度を超えています。");
		list.Add(ControlCountOver, "エンコーダカウントの値がオーバーフローしました。");
		list.Add(ControlReplyMode, "応答モードに問題があります。");
		list.Add(ControlReplyStart, "応答開始に問題があります。");
		list.Add(ModeNone, "指定したモードが存在しません。");
		list.Add(ModeInit, "初期化モード中です。");
		list.Add(ModeRun, "指定したモードは動作中です。");
		list.Add(Unknown, "不明なエラー");
		Count = list.Count;
	}
	
	public static ErrorCode FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ErrorCode code)
	{
		return list.FindText(code);
	}
	
	public static ErrorCode[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct TestItemIndexList
{
	/// <summary>
	/// Only indices 0 and 1 exist, and they are added in order.
	/// </summary>
	public const TestItemIndex EchoData  = 0;
	public const TestItemIndex BlinkPeriod  = 1;
	public static readonly int Count;
	
	private static readonly ByteCodeList list;

	static TestItemIndexList ()
	{
		list = new ByteCodeList();
		list.Add((byte)EchoData, "エコーデータ");
		list.Add((byte)BlinkPeriod, "点滅周期");
		Count = list.Count;
	}
	
	public static TestItemIndex FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (TestItemIndex code)
	{
		return list.FindText(code);
	}
	
	public static TestItemIndex[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct ProductInfomationIndexList
{
	/// <summary>
	/// Indices 0 to 3 line up with the four fields that ProductInfomation exposes, in the same
	/// order.
	/// </summary>
	public const ProductInfomationIndex HardwareVersion = 0;
	public const ProductInfomationIndex FirmwareVersion = 1;
	public const ProductInfomationIndex TypeName = 2;
	public const ProductInfomationIndex SerialNumber = 3;
	public static readonly int Count;
	
	private static readonly ByteCodeList list;

	static ProductInfomationIndexList ()
	{
		list = new ByteCodeList();
		list.Add((byte)HardwareVersion, "ハードウェアバージョン");
		list.Add((byte)FirmwareVersion, "ファームウェアバージョン");
		list.Add((byte)TypeName, "型名末尾４文字");
		list.Add((byte)SerialNumber, "シリアル番号");
		Count = list.Count;
	}
	
	public static ProductInfomationIndex FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ProductInfomationIndex code)
	{
		return list.FindText(code);
	}
	
	public static ProductInfomationIndex[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct ConfigParameterIndexList
{
	/// <summary>
	/// Indices come in blocks that start at multiples of 16 (0–2, 16–22, 32–35, 48–54). As with the
	/// command codes, an index is not a position in GetCodes or GetTexts.
	/// </summary>
	public const ConfigParameterIndex SystemClock = 0;
	public const ConfigParameterIndex ErrorMode = 1;
	public const ConfigParameterIndex ErrorPeriod = 2;
	public const ConfigParameterIndex MasterInterface = 16;
	public const ConfigParameterIndex MasterID = 17;
	public const ConfigParameterIndex MasterBaudRate = 18;
	public const ConfigParameterIndex Timeout = 19;
	public const ConfigParameterIndex BusOffCount = 20;
	public const ConfigParameterIndex SlaveInterface = 21;
	public const ConfigParameterIndex SlaveBaudRate = 22;
	public const ConfigParameterIndex Frequency = 32;
	public const ConfigParameterIndex ZeroState = 33;
	public const ConfigParameterIndex PositiveMax = 34;
	public const ConfigParameterIndex NegativeMax = 35;
	public const ConfigParameterIndex ControlMethod = 48;
	public const ConfigParameterIndex ControlPeriod = 49;
	public const ConfigParameterIndex ProportionalGain = 50;
	public const ConfigParameterIndex IntegralGain = 51;
	public const ConfigParameterIndex DerivativeGain = 52;
	public const ConfigParameterIndex ReplyMode = 53;
	public const ConfigParameterIndex ReplyPeriod = 54;
	public static readonly int Count;
	
	private static readonly ByteCodeList list;

	static ConfigParameterIndexList ()
	{
		list = new ByteCodeList();
		list.Add((byte)SystemClock, "システムクロック周波数");
		list.Add((byte)ErrorMode, "エラー応答方法");
		list.Add((byte)ErrorPeriod, "エラー応答周期");
		list.Add((byte)MasterInterface, "通信インターフェース");
		list.Add((byte)MasterID, "通信ID");
		list.Add((byte)MasterBaudRate, "通信速度");
		list.Add((byte)Timeout, "通信タイムアウト時間");
		list.Add((byte)BusOffCount, "通信バスオフになるまでのエラー回数");
		list.Add((byte)SlaveInterface, "スレーブ通信インターフェース");
		list.Add((byte)SlaveBaudRate, "スレーブ通信速度");
		list.Add((byte)Frequency, "モータ出力PWM周波数");
		list.Add((byte)ZeroState, "デューティ比０の状態");
		list.Add((byte)PositiveMax, "デューティ比＋側の最大値");
		list.Add((byte)NegativeMax, "デューティ比－側の最大値");
		list.Add((byte)ControlMethod, "制御方法");
		list.Add((byte)ControlPeriod, "制御周期");
		list.Add((byte)ProportionalGain, "PID比例ゲイン");
		list.Add((byte)IntegralGain, "PID積分ゲイン");
		list.Add((byte)DerivativeGain, "PID微分ゲイン");
		list.Add((byte)ReplyMode, "制御モード応答方法");
		list.Add((byte)ReplyPeriod, "制御モード応答周期");
		Count = list.Count;
	}
	
	public static ConfigParameterIndex FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ConfigParameterIndex code)
	{
		return list.FindText(code);
	}
	
	public static ConfigParameterIndex[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

//////////////////////////////////////////////////////////////////////

public struct ControlParameterIndexList
{
	/// <summary>
	/// The indices are contiguous from 0 to 5 and are added in order, so each one is also its
	/// position in GetCodes.
	/// </summary>
	public const ControlParameterIndex State = 0;
	public const ControlParameterIndex Output = 1;
	public const ControlParameterIndex Temperature = 2;
	public const ControlParameterIndex Current = 3;
	public const ControlParameterIndex Absolute = 4;
	public const ControlParameterIndex Relative = 5;
	public static readonly int Count;
	
	private static readonly ByteCodeList list;
	
	static ControlParameterIndexList ()
	{
		list = new ByteCodeList();
		list.Add((byte)State, "制御状態");
		list.Add((byte)Output, "出力値");
		list.Add((byte)Temperature, "温度");
		list.Add((byte)Current, "電流値");
		list.Add((byte)Absolute, "エンコーダの絶対値カウント");
		list.Add((byte)Relative, "エンコーダの相対値カウント");
		Count = list.Count;
	}
	
	public static ControlParameterIndex FindCode (string text)
	{
		return list.FindCode(text);
	}

	public static string FindText (ControlParameterIndex code)
	{
		return list.FindText(code);
	}
	
	public static ControlParameterIndex[] GetCodes ()
	{
		return list.GetCodes();
	}
	
	public static string[] GetTexts ()
	{
		return list.GetTexts();
	}
}

}
