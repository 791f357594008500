/*
 * Wraps one 128-byte native frame block in two views: a CommunicationFormat over the whole block
 * and a DataFormat starting 20 bytes in, so the data part spans bytes 20 to 127 (20 + 108 = 128).
 * The block is either allocated here and freed on Dispose or finalization, or borrowed from a
 * caller who keeps ownership. is_malloc records which case holds, and m_Free acts only on owned
 * blocks.
 */
using System;

namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>通信フォーマットクラス</summary>
public class AccessFormat : IDisposable {
	unsafe private EACS_PARA_FORMAT* afmt;
	private CommunicationFormat cfmt;
	private DataFormat dfmt;
	private Boolean is_malloc;
	/// <summary>The block's owner when it is borrowed, kept alive as long as this view is.</summary>
	internal Object owner;

	unsafe public AccessFormat() {
		// フォーマット確保
		afmt = (EACS_PARA_FORMAT*)NativeMethods.malloc(128);
		if (afmt == null) {
			// The finalizer still runs after this throw, and with is_malloc false its m_Free
			// leaves the null pointer alone.
			is_malloc = false;
			throw new AccessException("メモリの確保ができません。");
		}

		NativeMethods.EacsInitFormat(afmt);

		// フォーマットデータ
		cfmt=new CommunicationFormat((EFMT_PARA_COMM_FORMAT*)afmt);
		dfmt=new DataFormat((EFMT_PARA_DATA_FORMAT*)((Byte*)afmt + 20));
		dfmt.owner = this;

		is_malloc = true;
	}

	unsafe public AccessFormat(EACS_PARA_FORMAT* para) {
		this.afmt = para;
		NativeMethods.EacsInitFormat(afmt);

		cfmt=new CommunicationFormat((EFMT_PARA_COMM_FORMAT*)afmt);
		dfmt=new DataFormat((EFMT_PARA_DATA_FORMAT*)((Byte*)afmt + 20));
		dfmt.owner = this;
		// Borrowed block: m_Free never frees it, so the lender must keep it valid for as long as
		// this view is used.
		is_malloc = false;
	}

	/// <summary>Free用ヘルパ関数</summary>
	unsafe private void m_Free() {
		if (is_malloc != false) {
			NativeMethods.free(afmt);
			// Clearing the flag makes a second Dispose, or the finalizer after Dispose, do
			// nothing.
			is_malloc = false;
		}
	}

	/// <summary>デストラクタ</summary>
	~AccessFormat()
	{
		m_Free();
	}

//--------------------------------------------------
// プロパティ・メソッド
//--------------------------------------------------

	//--------------------------------------------------
	// フォーマットステータス
	//--------------------------------------------------

	/// <summary>フォーマットステータス参照
	/// <para>EMILIB_FS_ERRORFS_COMPLETEFS_EMPTYFS_INCOMPLETE</para>
	/// </summary>
	public Int32 State {
		get {
			return cfmt.State;
		}
	}

	/// <summary>ID</summary>
	public Byte ID {
		set {
			cfmt.ID = value;
		}
		get {
			return cfmt.ID;
		}
	}

	/// <summary>データフィールド</summary>
	public DataFormat Data {
		get {
			return dfmt;
		}
	}

	/// <summary>クリア(通信・データフォーマット双方)</summary>
	public void Clear() {
		// Only the communication view is cleared here; it was given the start of the block, which
		// also holds the data part at offset 20.
		cfmt.Clear();
	}

	//--------------------------------------------------
	// デストラクタ
	//--------------------------------------------------

	/// <summary>リソースの開放</summary>
	protected virtual void Dispose( Boolean disposing ) {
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
		GC.SuppressFinalize(this);    // クリーンアップをしない
	}
}
// AccessFormatクラス

}
// Lanriro.AdvancedMotorDriver.TypeE名前空間
