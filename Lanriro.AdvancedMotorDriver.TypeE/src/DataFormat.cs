/*
 * Lays out a 108-byte native data frame: six header fields in bytes 0 to 9 and four sub-views at
 * fixed offsets, with TestItem at 12, ProductInfomation at 24, ConfigParameter at 40 and
 * ControlParameter at 92. These offsets leave 12 bytes for TestItem and 16 for ProductInfomation.
 * The last two sub-views fill 52 and 16 bytes, so ControlParameter ends exactly at 108 (92 + 16).
 * Either constructor runs the native initialiser and then builds the sub-views once over this same
 * block, so a write through any view lands in this memory. is_malloc records whether the block is
 * owned or borrowed.
 */
using System;

namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>データフォーマットクラス</summary>
public class DataFormat : IDisposable {
	unsafe private EFMT_PARA_DATA_FORMAT* dfmt;
	private TestItem test;
	private ProductInfomation pdt;
	private ConfigParameter cfg;
	private ControlParameter ctrl;
	private Boolean is_malloc;
	/// <summary>The block's owner when it is borrowed, kept alive as long as this view is.</summary>
	internal Object owner;

	/// <summary>
	/// The sub-objects only take pointers into this block; they never free memory, and each holds
	/// this object so that the block stays alive while they are used.
	/// </summary>
	unsafe public DataFormat(EFMT_PARA_DATA_FORMAT* para) {
		this.dfmt = para;
		is_malloc = false;
		// The same native initialiser is applied to borrowed and owned blocks alike, before any
		// sub-view is created.
		NativeMethods.EfmtInitDataFormat(dfmt);

		test=new TestItem((EFMT_PARA_TEST_ITEM*)((Byte*)dfmt + 12));
		pdt=new ProductInfomation((EFMT_PARA_PRODUCT_INFO*)((Byte*)dfmt + 24));
		cfg=new ConfigParameter((EFMT_PARA_CONFIG_PARAM*)((Byte*)dfmt + 40));
		ctrl=new ControlParameter((EFMT_PARA_CONTROL_PARAM*)((Byte*)dfmt + 92));
		test.owner = pdt.owner = cfg.owner = ctrl.owner = this;

	}

	/// <summary>
	/// データフォーマットの初期化
	/// </summary>
	unsafe public DataFormat() {
		dfmt = (EFMT_PARA_DATA_FORMAT*)NativeMethods.malloc(108);
		if (dfmt == null) {
			// The finalizer still runs for this half-built object; is_malloc false keeps m_Free
			// from freeing the null block.
			is_malloc = false;
			throw new FormatException("メモリの確保ができません。");
		}
		else {
			is_malloc = true;
		}
		
		// This runs only after the null check, so the initialiser never receives a failed
		// allocation.
		NativeMethods.EfmtInitDataFormat(dfmt);

		test=new TestItem((EFMT_PARA_TEST_ITEM*)((Byte*)dfmt + 12));
		pdt=new ProductInfomation((EFMT_PARA_PRODUCT_INFO*)((Byte*)dfmt + 24));
		cfg=new ConfigParameter((EFMT_PARA_CONFIG_PARAM*)((Byte*)dfmt + 40));
		ctrl=new ControlParameter((EFMT_PARA_CONTROL_PARAM*)((Byte*)dfmt + 92));
		test.owner = pdt.owner = cfg.owner = ctrl.owner = this;
	}

	// 開放ヘルパ
	unsafe private void m_Free() {
		if (is_malloc != false) {
			NativeMethods.free(dfmt);
			// After this the four sub-views point into released memory, so none of them may be
			// used once the block is freed.
			is_malloc = false;
		}
	}

	/// <summary>デストラクタ</summary>
	~DataFormat() 
	{
		m_Free();
	}

//--------------------------------------------------
// プロパティ・メソッド
//--------------------------------------------------
	public const Int32 IndexCommand = 0;
	/// <summary>
	/// IndexCommandData1 and IndexParameterIndex both name position 1.
	/// </summary>
	public const Int32 IndexCommandData1 = 1;
	public const Int32 IndexParameterIndex = 1;
	public const Int32 IndexParameterValue = 2;

	public const Int32 ParameterIndexNone = 0xFF;

	//--------------------------------------------------
	// コマンド
	//--------------------------------------------------

	/// <summary>コマンド</summary>
	unsafe public Byte Command {
		get {
			// This is byte 0, the position IndexCommand names; AccessControl's IsReply and IsError
			// compare this byte in the received frame.
			return *(Byte*)dfmt;
		}
		set {
			*(Byte*)dfmt = value;
		}
	}

	//--------------------------------------------------
	// 制御採択モード
	//--------------------------------------------------

	/// <summary>制御採択モード</summary>
	unsafe public Byte Mode {
		get {
			return *((Byte*)dfmt + 1);
		}
		set {
			*((Byte*)dfmt + 1) = value;
		}
	}

	//--------------------------------------------------
	// エラーモード
	//--------------------------------------------------

	/// <summary>エラーモード</summary>
	unsafe public Byte Error {
		get {
			return *((Byte*)dfmt + 2);
		}
		set {
			*((Byte*)dfmt + 2) = value;
		}
	}

	//--------------------------------------------------
	// モータ励磁
	//--------------------------------------------------

	/// <summary>モータ励磁</summary>
	unsafe public Byte MotorStop {
		get {
			return *((Byte*)dfmt + 3);
		}
		set {
			*((Byte*)dfmt + 3) = value;
		}
	}

	//--------------------------------------------------
	// 制御指令値
	//--------------------------------------------------

	/// <summary>モータ制御指令値</summary>
	unsafe public Int32 ControlValue {
		get {
			// These four bytes at offset 4 follow the four one-byte fields at 0 to 3, which keeps
			// this Int32 on a 4-byte boundary.
			return *(Int32*)((Byte*)dfmt + 4);
		}
		set {
			*(Int32*)((Byte*)dfmt + 4) = value; 
		}
	}

	//--------------------------------------------------
	// 送信発動
	//--------------------------------------------------

	/// <summary>送信起動</summary>
	unsafe public Byte ReplyStart {
		get {
			return *((Byte*)dfmt + 8);
		}
		set {
			*((Byte*)dfmt + 8) = value; 
		}
	}

	//--------------------------------------------------
	// 単体値指定用拡張インデックス
	//--------------------------------------------------

	/// <summary>拡張用インデックス</summary>
	unsafe public Byte Index {
		get {
			// This is the last header byte, at offset 9; bytes 10 and 11 are read by no property
			// before TestItem starts at 12.
			return *((Byte*)dfmt + 9);
		}
		set {
			*((Byte*)dfmt + 9) = value; 
		}
	}

	//--------------------------------------------------
	// TESTパラメータデータ
	//--------------------------------------------------
	/// <summary>検査データ(参照のみ)</summary>
	public TestItem Test {
		get {
			return test;
		}
	}

	//--------------------------------------------------
	// 品番情報・ID番号
	//--------------------------------------------------
	/// <summary>品番情報(参照のみ)</summary>
	public ProductInfomation Product {
		get {
			return pdt;
		}
	}

	//--------------------------------------------------
	// Configパラメータデータ
	//--------------------------------------------------
	/// <summary>設定データ</summary>
	public ConfigParameter Config {
		get {
			// Returns the same instance each time; its properties write straight into bytes 40 to
			// 91 of this block.
			return cfg;
		}
	}

	//--------------------------------------------------
	// Controlパラメータデータ
	//--------------------------------------------------
	/// <summary>制御データ(参照のみ)</summary>
	public ControlParameter Control {
		get {
			// Returns the same instance every time; its setters write bytes 92 to 107 of this
			// block.
			return ctrl;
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
		// Any owned block is already freed here, so the finalizer is skipped.
		GC.SuppressFinalize(this);    // クリーンアップをしない
	}
	// Dispose()
}
// DataFormatクラス

}
// Lanriro.AdvancedMotorDriver.TypeE名前空間
