/*
 * Exposes a 52-byte native configuration block as typed properties, each reading or writing a
 * fixed byte offset with no range checks. Fields are 1, 2 or 4 bytes wide and occupy offsets 0 to
 * 49. The accessors never touch bytes 5-7, 21-23, 31, 37, 47 and 50-51, so every 2-byte field
 * starts on an even offset and every 4-byte field on a multiple of four. The block is either
 * allocated here or borrowed, as DataFormat does at its offset 40; is_malloc decides whether
 * m_Free releases it.
 */
using System;


namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>サーボAmpの設定機能に関するクラス</summary>
public class ConfigParameter : IDisposable {
	unsafe private EFMT_PARA_CONFIG_PARAM* cfg;
	private Boolean is_malloc;
	/// <summary>The block's owner when it is borrowed, kept alive as long as this view is.</summary>
	internal Object owner;


	//--------------------------------------------------
	// コンストラクタ・デストラクタ
	//--------------------------------------------------

	///<summary>
	///指定したポインタで初期化します。
	///</summary>
	unsafe public ConfigParameter(EFMT_PARA_CONFIG_PARAM* para) {
		this.cfg = para;
		// Borrowed block, never freed by this object. The 52 bytes from the given pointer must be
		// valid; inside DataFormat they end exactly at offset 92 (40 + 52), where ControlParameter
		// begins.
		is_malloc = false;
	}

	///<summary>
	///メモリの確保を行いインスタンスを初期化します。
	///</summary>
	unsafe public ConfigParameter() {
		// Nothing here initialises the new block, so getters return whatever bytes it holds until
		// each field is set.
		cfg = (EFMT_PARA_CONFIG_PARAM*)NativeMethods.malloc(52);
		if (cfg == null) {
			// Keeps the finalizer, which still runs after the throw, from freeing a null block.
			is_malloc = false;
			throw new FormatException("メモリの確保ができません。");
		}
		else {
			is_malloc = true;
		}
	}

	// 開放ヘルパ
	unsafe private void m_Free() {
		if (is_malloc != false) {
			NativeMethods.free(cfg);
			// The reset means a later Dispose or the finalizer never frees the block twice.
			is_malloc = false;
		}
	}

	// デストラクタ
	~ConfigParameter()
	{
		m_Free();
	}

	//--------------------------------------------------
	// プロパティ・メソッド・イベント
	//--------------------------------------------------

	//--------------------------------------------------
	// Configパラメータデータ
	//--------------------------------------------------

	/// <summary>Config : システムクロック時間</summary>
	unsafe public Byte SystemClock {
		set {
			*(Byte*)cfg = value;
		}
		get {
			return *(Byte*)cfg;
		}
	}

	/// <summary>Config : エラー時のモータ動作</summary>
	unsafe public Byte ErrorMode {
		set {
			*((Byte*)cfg + 1) = value;
		}
		get {
			return *((Byte*)cfg + 1);
		}
	}

	/// <summary>Config : エラー確認周期[ms]</summary>
	unsafe public UInt16 ErrorPeriod {
		set {
			*(UInt16*)((Byte*)cfg + 2) = value;
		}
		get {
			return *(UInt16*)((Byte*)cfg + 2);
		}
	}

	/// <summary>Config : マスタインターフェース</summary>
	unsafe public Byte MasterInterface {
		set {
			*((Byte*)cfg + 4) = value;
		}
		get {
			return *((Byte*)cfg + 4);
		}
	}

	/// <summary>Config : マスタID（CAN用）</summary>
	unsafe public UInt32 MasterID {
		set {
			*(UInt32*)((Byte*)cfg + 8) = value;
		}
		get {
			// Bytes 5 to 7 lie between MasterInterface and this field and are read by no property.
			return *(UInt32*)((Byte*)cfg + 8);
		}
	}

	/// <summary>Config : マスタボーレート値（RS232用)</summary>
	unsafe public UInt32 MasterBaudRate {
		set {
			*(UInt32*)((Byte*)cfg + 12) = value;
		}
		get {
			return *(UInt32*)((Byte*)cfg + 12);
		}
	}

	/// <summary>Config : 通信タイムアウト[ms]</summary>
	unsafe public UInt16 Timeout {
		set {
			*(UInt16*)((Byte*)cfg + 16) = value;
		}
		get {
			return *(UInt16*)((Byte*)cfg + 16);
		}
	}

	/// <summary>Config : バスオフリトライ回数(0:無限リトライ)</summary>
	unsafe public UInt16 BusOffCount {
		set {
			*(UInt16*)((Byte*)cfg + 18) = value;
		}
		get {
			return *(UInt16*)((Byte*)cfg + 18);
		}
	}

	/// <summary>Config : スレーブインターフェース</summary>
	unsafe public Byte SlaveInterface {
		set {
			*((Byte*)cfg + 20) = value;
		}
		get {
			return *((Byte*)cfg + 20);
		}
	}

	/// <summary>Config : スレーブボーレート値（RS485用)</summary>
	unsafe public UInt32 SlaveBaudRate {
		set {
			*(UInt32*)((Byte*)cfg + 24) = value;
		}
		get {
			return *(UInt32*)((Byte*)cfg + 24);
		}
	}

	/// <summary>Config : 制御周期[100us]</summary>
	unsafe public UInt16 Frequency {
		set {
			*(UInt16*)((Byte*)cfg + 28) = value;
		}
		get {
			// The count is stored raw; in the summary's 100 us units a stored 10 means 1 ms.
			return *(UInt16*)((Byte*)cfg + 28);
		}
	}

	/// <summary>Config : PWM出力ゼロ時のState指令</summary>
	unsafe public Byte ZeroState {
		set {
			*((Byte*)cfg + 30) = value;
		}
		get {
			return *((Byte*)cfg + 30);
		}
	}

	/// <summary>Config : PWM出力正負最大値</summary>
	unsafe public Int16 PositiveMax {
		set {
			*(Int16*)((Byte*)cfg + 32) = value;
		}
		get {
			// Signed 16-bit: a stored 0xFFFF reads as -1, unlike the unsigned UInt16 fields.
			return *(Int16*)((Byte*)cfg + 32);
		}
	}

	/// <summary>Config : PWM出力正負最大値</summary>
	unsafe public Int16 NegativeMax {
		set {
			*(Int16*)((Byte*)cfg + 34) = value;
		}
		get {
			// Shares its summary with PositiveMax but is a separate field two bytes later, at
			// offset 34.
			return *(Int16*)((Byte*)cfg + 34);
		}
	}

	/// <summary>Config : 位置制御方法</summary>
	unsafe public Byte ControlMethod {
		set {
			*((Byte*)cfg + 36) = value;
		}
		get {
			return *((Byte*)cfg + 36);
		}
	}

	/// <summary>Config : 位置制御演算周期[100us]</summary>
	unsafe public UInt16 ControlPeriod {
		set {
			*(UInt16*)((Byte*)cfg + 38) = value;
		}
		get {
			return *(UInt16*)((Byte*)cfg + 38);
		}
	}

	/// <summary>Config : Pゲイン[0.000001]</summary>
	unsafe public UInt16 ProportionalGain {
		set {
			*(UInt16*)((Byte*)cfg + 40) = value;
		}
		get {
			// The stored integer is returned raw; in the summary's unit of 0.000001, a stored 1500
			// stands for 0.0015.
			return *(UInt16*)((Byte*)cfg + 40);
		}
	}

	/// <summary>Config : Iゲイン[0.000001]</summary>
	unsafe public UInt16 IntegralGain {
		set {
			*(UInt16*)((Byte*)cfg + 42) = value;
		}
		get {
			return *(UInt16*)((Byte*)cfg + 42);
		}
	}

	/// <summary>Config : Dゲイン[0.000001]</summary>
	unsafe public UInt16 DerivativeGain {
		set {
			*(UInt16*)((Byte*)cfg + 44) = value;
		}
		get {
			return *(UInt16*)((Byte*)cfg + 44);
		}
	}

	/// <summary>Config : 周期送信モード</summary>
	unsafe public Byte ReplyMode {
		set {
			*((Byte*)cfg + 46) = value;
		}
		get {
			return *((Byte*)cfg + 46);
		}
	}

	/// <summary>Config : 周期送信確認周期[ms]</summary>
	unsafe public UInt16 ReplyPeriod {
		set {
			*(UInt16*)((Byte*)cfg + 48) = value;
		}
		get {
			return *(UInt16*)((Byte*)cfg + 48);
		}
	}
	//--------------------------------------------------
	// デストラクタ
	//--------------------------------------------------
	protected virtual void Dispose( Boolean disposing ) {
		if( disposing ) {
			// Both branches free in the same way, and a borrowed block is left alone in either
			// case.
			m_Free();
		}
		else {
			// アンマネージリソースの削除
			m_Free();
		}
	}
	// Dispose(bool)
	//--------------------------------------------------
	// IDisposableインターフェース
	//--------------------------------------------------
	// Dispose を実装するには，Dispose(Boolean)は必ず実装すること

	/// <summary>リソースの開放</summary>
	public void Dispose() {
		Dispose(true);        // 自身は解放
		// Any owned block is already freed at this point, so the finalizer is skipped.
		GC.SuppressFinalize(this);    // クリーンアップをしない
	}
	// Dispose()
}
// ConfigParameterクラス

}
// Lanriro.AdvancedMotorDriver.TypeE名前空間
