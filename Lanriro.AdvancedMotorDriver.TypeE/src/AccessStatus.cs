/*
 * Reads a 16-byte native port status block: six one-byte flags at offsets 0 through 5, bytes 6 and
 * 7 left untouched, and two 32-bit counters at offsets 8 and 12. Both constructors zero these
 * fields, so the flags read false and the counters read 0 until something else fills the block.
 * The block is either allocated here or borrowed; is_malloc decides whether m_Free releases it,
 * and it releases the block at most once.
 */
using System;

namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>通信状態クラス</summary>
public class AccessStatus : IDisposable {
	unsafe private EACS_PARA_STATUS* status;
	private Boolean is_malloc;
	/// <summary>The block's owner when it is borrowed, kept alive as long as this view is.</summary>
	internal Object owner;

	/// <summary>通信状態構造体の初期化(独立確保)</summary>
	unsafe public AccessStatus() {
		status=(EACS_PARA_STATUS*)NativeMethods.malloc(16);

		if (status == null) {
			// Setting the flag false before throwing keeps the finalizer of this half-built object
			// from freeing a null block.
			is_malloc = false;
			throw new AccessException("メモリの確保ができません。");
		}
		else {
			is_malloc = true;
		}

		*(sbyte*)status=0;
		*(sbyte*)((Byte*)status + 1)=0;
		*(sbyte*)((Byte*)status + 2)=0;
		*(sbyte*)((Byte*)status + 3)=0;
		*(sbyte*)((Byte*)status + 4)=0;
		*(sbyte*)((Byte*)status + 5)=0;
		*(Int32*)((Byte*)status + 8)=0;
		*(Int32*)((Byte*)status + 12)=0;
	}

	/// <summary>通信状態構造体の初期化</summary>
	unsafe public AccessStatus(EACS_PARA_STATUS* para) {
		this.status = para;
		// A borrowed block is never freed here, yet the zeroing below still overwrites whatever
		// the lender had stored in these fields.
		is_malloc = false;

		*(sbyte*)status=0;
		*(sbyte*)((Byte*)status + 1)=0;
		*(sbyte*)((Byte*)status + 2)=0;
		*(sbyte*)((Byte*)status + 3)=0;
		*(sbyte*)((Byte*)status + 4)=0;
		*(sbyte*)((Byte*)status + 5)=0;
		*(Int32*)((Byte*)status + 8)=0;
		*(Int32*)((Byte*)status + 12)=0;
	}

	/// <summary>Free用ヘルパ関数</summary>
	unsafe private void m_Free() {
		// Both Dispose branches and the finalizer lead here; the flag check and reset together
		// mean the free happens once at most.
		if (is_malloc != false) {
			NativeMethods.free(status);
			is_malloc = false;
		}
	}

	/// <summary>デストラクタ</summary>
	~AccessStatus() {
		m_Free();
	}

//--------------------------------------------------
// プロパティ・メソッド・イベント
//--------------------------------------------------

	//--------------------------------------------------
	// ブレーク受信
	//--------------------------------------------------

	/// <summary>ブレーク受信の発生(0 = なし，0 != 発生した)</summary>
	unsafe public Boolean Break {
		get {
			// Any nonzero byte counts as set, not just 1; for example 0x02 reads as true.
			return  *(sbyte*)status != 0;
		}
	}

	//--------------------------------------------------
	// フレーミングエラー
	//--------------------------------------------------

	/// <summary>フレーミングエラーの発生(0 = なし，0 != 発生した)</summary>
	unsafe public Boolean Frame {
		get {
			return  *(sbyte*)((Byte*)status + 1) != 0;
		}
	}

	//--------------------------------------------------
	// キュー入力バッファフル
	//--------------------------------------------------

	/// <summary>キュー入力バッファフルの発生(0 = なし，0 != 発生した)</summary>
	unsafe public Boolean RxOver {
		get {
			return  *(sbyte*)((Byte*)status + 2) != 0;
		}
	}

	//--------------------------------------------------
	// キュー出力バッファフル
	//--------------------------------------------------

	/// <summary>キュー出力バッファフルの発生(0 = なし，0 != 発生した)</summary>
	unsafe public Boolean TxFull {
		get {
			return  *(sbyte*)((Byte*)status + 3) != 0;
		}
	}

	//--------------------------------------------------
	// オーバーランエラー
	//--------------------------------------------------

	/// <summary>オーバーランエラーの発生(0 = なし，0 != 発生した)</summary>
	unsafe public Boolean Overrun {
		get {
			return  *(sbyte*)((Byte*)status + 4) != 0;
		}
	}

	//--------------------------------------------------
	// パリティエラー
	//--------------------------------------------------

	/// <summary>パリティエラーの発生(0 = なし，0 != 発生した)</summary>
	unsafe public Boolean RxParity {
		get {
			return  *(sbyte*)((Byte*)status + 5) != 0;
		}
	}

	//--------------------------------------------------
	// 受信バイト数
	//--------------------------------------------------

	/// <summary>受信バイト数</summary>
	unsafe public UInt32 RxBytes {
		get {
			// The 32-bit value is reinterpreted, not range-checked: a stored -1 reads as
			// 4294967295.
			return (UInt32)(*(Int32*)((Byte*)status + 8));
		}
	}

	//--------------------------------------------------
	// 送信バイト数
	//--------------------------------------------------

	/// <summary>送信バイト数</summary>
	unsafe public UInt32 TxBytes {
		get {
			// Same reinterpretation as RxBytes; for example 0x80000000 stored as an Int32 reads as
			// 2147483648.
			return (UInt32)(*(Int32*)((Byte*)status + 12));
		}
	}

	//--------------------------------------------------
	// デストラクタ
	//--------------------------------------------------

	/// <summary>リソースの解放</summary>
	protected virtual void Dispose( Boolean disposing ) {
		// Both branches call m_Free, so explicit disposal and finalization release the block in
		// the same way.
		if( disposing ) {
			m_Free();
		}
		else {
			// アンマネージリソースの削除
			m_Free();
		}
	}

	/// <summary>リソースの開放</summary>
	public void Dispose() {
		Dispose(true);        // 自身は解放
		// Dispose has already freed any owned block, so the finalizer would have nothing left to
		// do.
		GC.SuppressFinalize(this);    // クリーンアップをしない
	}
}
// AccessStatusクラス

}
// 名前空間Zuco.AdvancedMotorDriver.TypeE
