using System;

namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>サーボAmpの制御モニタ機能に関するクラス</summary>
public class ControlParameter : IDisposable {
	/// <summary>
	/// Same ownership rule as ConfigParameter: memory is freed only when this instance allocated
	/// it.
	/// </summary>
	unsafe private EFMT_PARA_CONTROL_PARAM* ctrl;
	private Boolean is_malloc;
	/// <summary>The block's owner when it is borrowed, kept alive as long as this view is.</summary>
	internal Object owner;


	//--------------------------------------------------
	// コンストラクタ・デストラクタ
	//--------------------------------------------------

	///<summary>
	///指定したポインタで初期化します。
	///</summary>
	unsafe public ControlParameter(EFMT_PARA_CONTROL_PARAM* para) {
		// Used by DataFormat to give a view onto offset 92 of its own block; DataFormat sets owner
		// so that the block lives as long as this object.
		this.ctrl = para;
		is_malloc = false;
	}

	///<summary>
	///メモリの確保を行いインスタンスを初期化します。
	///</summary>
	unsafe public ControlParameter() {
		// メモリを確保
		ctrl = (EFMT_PARA_CONTROL_PARAM*)NativeMethods.malloc(16);
		if (ctrl == null) {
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
			NativeMethods.free(ctrl);
			// Reset so that a later Dispose or finalizer does not free the block again.
			is_malloc = false;
		}
	}
	// デストラクタ
	~ControlParameter()
	{
		m_Free();
	}
	//--------------------------------------------------
	// プロパティ・メソッド・イベント
	//--------------------------------------------------

	//--------------------------------------------------
	// Controlパラメータデータ
	//--------------------------------------------------

	/// <summary>Control : 制御SW状態</summary>
	unsafe public Byte State {
		set {
			*(Byte*)ctrl = value;
		}
		get {
			return *(Byte*)ctrl;
		}
	}

	/// <summary>Control : モータ制御指令値</summary>
	unsafe public Int16 Output {
		// Offset 2 rather than 1 because the Int16 needs 2-byte alignment after the single State
		// byte.
		set {
			*(Int16*)((Byte*)ctrl + 2) = value;
		}
		get {
			return *(Int16*)((Byte*)ctrl + 2);
		}
	}

	/// <summary>Control : Amp 温度</summary>
	unsafe public UInt16 Temperature {
		set {
			*(UInt16*)((Byte*)ctrl + 4) = value;
		}
		get {
			return *(UInt16*)((Byte*)ctrl + 4);
		}
	}

	/// <summary>Control : モータ電流</summary>
	unsafe public Int16 Current {
		set {
			*(Int16*)((Byte*)ctrl + 6) = value;
		}
		get {
			return *(Int16*)((Byte*)ctrl + 6);
		}
	}

	/// <summary>Control : 絶対位置</summary>
	unsafe public Int32 Absolute {
		set {
			*(Int32*)((Byte*)ctrl + 8) = value;
		}
		get {
			return *(Int32*)((Byte*)ctrl + 8);
		}
	}

	/// <summary>Control : 相対位置</summary>
	unsafe public Int32 Relative {
		set {
			*(Int32*)((Byte*)ctrl + 12) = value;
		}
		get {
			return *(Int32*)((Byte*)ctrl + 12);
		}
	}
	//--------------------------------------------------
	// デストラクタ
	//--------------------------------------------------
	protected virtual void Dispose( Boolean disposing ) {
		if( disposing ) {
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
		GC.SuppressFinalize(this);    // クリーンアップをしない
	}
	// Dispose()
}
// ControlParameterクラス

}
// Lanriro.AdvancedMotorDriver.TypeE名前空間
