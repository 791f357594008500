using System;

namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>通信管理クラス</summary>
public partial class AccessControl : IDisposable {
	/// <summary>
	/// The three buffers are allocated here and freed by m_Free and the finalizer; the AccessFormat
	/// and AccessStatus wrappers only borrow them, and hold this object while they do.
	/// </summary>
	unsafe private EACS_PARA_FORMAT* wrbuf;
	unsafe private EACS_PARA_FORMAT* rdbuf;
	unsafe private EACS_PARA_STATUS* stbuf;

	AccessFormat wrfmt;
	AccessFormat rdfmt;
	AccessStatus status;

	private int pindex=-1;
	private int brate;
	private String pname;

	/// <summary>最大ポート数</summary>
	public const int MaximumPorts=256;

	/// <summary>最大ポート名サイズ</summary>
	public const int MaximumNameSize=8;

	/// <summary>最大製造番号サイズ</summary>
	public const int MaximumSNoSize=16;

	/// <summary>管理構造体の初期化</summary>
	unsafe public AccessControl() {
		wrbuf = (EACS_PARA_FORMAT*)NativeMethods.malloc(128);
		if (wrbuf == null) {
			throw new AccessException("メモリの確保ができません。");
		}
		rdbuf = (EACS_PARA_FORMAT*)NativeMethods.malloc(128);
		if (rdbuf == null) {
			// Each failure path frees whatever was already allocated through m_Free, which clears the
			// pointers, because the finalizer of a half-built object runs m_Free again.
			m_Free();
			throw new AccessException("メモリの確保ができません。");
		}
		stbuf = (EACS_PARA_STATUS*)NativeMethods.malloc(16);
		if (stbuf == null) {
			m_Free();
			throw new AccessException("メモリの確保ができません。");
		}

		wrfmt=new AccessFormat(wrbuf);
		rdfmt=new AccessFormat(rdbuf);
		status=new AccessStatus(stbuf);
		wrfmt.owner = rdfmt.owner = status.owner = this;

		// -1 means no port has been opened yet; the native calls receive this index as it is.
		pindex=-1;
		brate=115200;
		pname="";

		// Native port setup runs only after every buffer and wrapper exists.
		NativeMethods.EacsInitPort();
	}

	/// <summary>Free用ヘルパ関数</summary>
	unsafe private void m_Free() {
		// A port left open is closed first. Each pointer is cleared once freed, so a second Dispose
		// frees nothing again.
		NativeMethods.EacsClose(pindex);
		NativeMethods.free(wrbuf);
		NativeMethods.free(rdbuf);
		NativeMethods.free(stbuf);
		wrbuf = null;
		rdbuf = null;
		stbuf = null;
	}

	/// <summary>デストラクタ</summary>
	unsafe ~AccessControl()
	{
		m_Free();
	}
//--------------------------------------------------
// プロパティ・メソッド
//--------------------------------------------------

	//--------------------------------------------------
	// 送受信フォーマット
	//--------------------------------------------------

	/// <summary>送信フォーマット</summary>
	public AccessFormat WriteFormat {
		get {
			return wrfmt;
		}
	}

	/// <summary>受信フォーマット</summary>
	public AccessFormat ReadFormat {
		get {
			return rdfmt;
		}
	}

	//--------------------------------------------------
	// ポートステータス
	//--------------------------------------------------

	/// <summary>ポートステータス</summary>
	public AccessStatus Status {
		get {
			return status;
		}
	}

	/// <summary>ポート名</summary>
	public String PortName {
		get {
			return pname;
		}
		set {
			SetPortName(value);
		}
	}

	/// <summary>ボーレート</summary>
	public int Baudrate {
		get {
			return brate;
		}
		set {
			SetBaudrate(value);
		}
	}

	/// <summary>オープン状態</summary>
	unsafe public Boolean IsOpen {
		get {
			return NativeMethods.EacsIsOpen(pindex);
		}
	}

	/// <summary>応答送信確認状態</summary>
	unsafe public Boolean IsReply {
		get {
			Boolean flg = false;
			// A frame is treated as a reply when the received command equals the reply code for
			// the last command written; stale buffer contents can match as well.
			if (rdfmt.Data.Command == CommandCodeList.ToReply(wrfmt.Data.Command)) {
				flg = true;
			}
			return flg;
		}
	}

	/// <summary>エラー通知受信確認状態</summary>
	unsafe public Boolean IsError {
		get {
			Boolean flg = false;
			// The Error command (0xFF) in the received frame means an error notice.
			if (rdfmt.Data.Command == CommandCodeList.Error) {
				flg = true;
			}
			return flg;
		}
	}


//--------------------------------------------------
// ヘルパー
//--------------------------------------------------
	unsafe private void StringToCharPointer(String src, SByte* dst)
	{
		int count = 0;
		Char[] c = null;

		// 文字列をChar配列に変換
		c = src.ToCharArray();

		// Each character is narrowed to 8 bits, so anything outside ASCII is truncated. dst needs
		// room for Length + 1 bytes, including the terminator.
		for (count = 0; count < c.Length; count++)
		{
			// 1文字ずつコピー
			*(dst + count) = (SByte)c[count];
		}
		// ヌル終端を入れる
		*(dst + c.Length) = 0;
	}

	private void SetPortName(String val) {
		// Port name and baud rate are used only by Open, so changing them while the port is open
		// is refused.
		if (IsOpen) {
			throw new AccessException("オープン中は設定できません。");
		}

		pname = val;
	}

	private void SetBaudrate(int val) {
		if (IsOpen) {
			throw new AccessException("オープン中は設定できません。");
		}
		brate = val;
	}

//--------------------------------------------------
// ポートアクセス
//--------------------------------------------------


	/// <summary>ポートを開く</summary>
	unsafe public void Open() {
		Open(pname,brate);
	}

	/// <summary>ポートを閉じる</summary>
	unsafe public void Close() {
		Int32 val = NativeMethods.EacsClose(pindex);
		if (val!=0) {
			// Any non-zero native result becomes an exception that carries the code.
			throw new AccessException(val);
		}
		// The slot may be handed to another instance's port, which this one must not reach.
		pindex=-1;
	}

	/// <summary>送信データの設定</summary>
	unsafe public void Write(Byte[] bytes) {
		Write(bytes,0,bytes.Length);
	}

	/// <summary>データ送信</summary>
	unsafe public void Write() {
		// Sends the whole wrbuf frame as currently filled through WriteFormat.
		Int32 val = NativeMethods.EacsWrite(pindex,wrbuf);
		if (val!=0) {
			throw new AccessException(val);
		}
	}

	/// <summary>データの読み込み</summary>
	unsafe public void Read(Byte[] bytes) {
		Read(bytes,0,bytes.Length);
	}

	/// <summary>データ受信</summary>
	unsafe public void Read() {
		// Overwrites rdbuf, so ReadFormat, IsReply and IsError reflect the latest frame only.
		Int32 val = NativeMethods.EacsRead(pindex,rdbuf);
		if (val!=0) {
			throw new AccessException(val);
		}
	}


	/// <summary>送信バッファのクリア</summary>
	unsafe public void PurgeTx() {
		Int32 val = NativeMethods.EacsPurgeTx(pindex);
		if (val!=0) {
			throw new AccessException(val);
		}
	}

	/// <summary>受信バッファのクリア</summary>
	unsafe public void PurgeRx() {
		Int32 val = NativeMethods.EacsPurgeRx(pindex);
		if (val!=0) {
			throw new AccessException(val);
		}
	}

	/// <summary>ポートステータスを取得する</summary>
	unsafe public void GetStatus() {
		// Fills stbuf, which the Status properties read, so call this before reading them.
		Int32 val = NativeMethods.EacsGetStatus(pindex,stbuf);
		if (val!=0) {
			throw new AccessException(val);
		}
	}


//--------------------------------------------------
// デストラクタ
//--------------------------------------------------

	/// <summary>リソースの解放</summary>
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
// end AccessControl class

}
// 名前空間Zuco.AdvancedMotorDriver.TypeE
