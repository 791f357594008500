/*
 * Defines two exception types that pair small negative error codes with Japanese messages, and
 * three disposable wrappers that read and write native parameter structures through unsafe
 * pointers. Each wrapper either borrows a pointer given to it or allocates its own block through
 * NativeMethods.malloc. Only an owned block is freed, once, by Dispose or by the finalizer, with
 * is_malloc as the guard. CommunicationFormat resets its structure through the native init routine
 * and turns a nonzero result from the native create routine into a FormatException. TestItem and
 * ProductInfomation expose their fields with size clamping, sign-changing casts and byte reversal.
 */
namespace Lanriro.AdvancedMotorDriver.TypeE {

	using System;

	////////////////////////////////////////////////////////////////

	public class FormatException : Exception
	{
		/// <summary>
		/// Holds the numeric code. Constructors without an int argument leave it 0, the same value
		/// as None. Inside this namespace the name FormatException resolves to this class, not to
		/// System.FormatException.
		/// </summary>
		private int error = 0;
		
		/// <summary>
		/// ToString maps each of these values to its own message and any other value to a generic
		/// one. Create throws with whatever nonzero value the native create routine returned.
		/// </summary>
		public const int Value   = -6;
		public const int Command = -5;
		public const int Index   = -4;
		public const int CheckSum= -3;
		public const int Length  = -2;
		public const int Invalid = -1;
		public const int None    = 0;
		
		/// <summary>
		/// Used for failures that have no numeric code, such as the allocation failures below;
		/// ErrorCode then reads 0.
		/// </summary>
		public FormatException(string message) : base (message)
		{
		this.error = 0;
		}
		/// <summary>
		/// The message comes from ToString(error): for example, -3 gives the checksum message and 7
		/// gives the generic unknown-error message.
		/// </summary>
		public FormatException(int error) : base (ToString(error))
		{
			this.error = error;
		}
		public FormatException()
		{
		this.error = 0;
		}
		
		public int ErrorCode {
			get {
				return this.error;
			}
			set {
				this.error = value;
			}
		}

		/// <summary>
		/// Because this method is static and takes an int, it overloads object.ToString() rather
		/// than overriding it; the instance ToString() still comes from Exception.
		/// </summary>
		public static string ToString (int error)
		{
			string s = null;
			
			s = ""; /*初期化*/
			switch (error)
			{
			case Value:   s = "パラメータの値に問題があります。"; break;
			case Command: s = "コマンドに問題があります。"; break;
			case Index:   s = "パラメータのインデックスに問題があります。"; break;
			case CheckSum:s = "チェックサムが違います。"; break;
			case Length:  s = "データ長に問題があります。"; break;
			case Invalid: s = "無効な値です。"; break;
			case None:    s = "エラーなし"; break;
			default: s = "不明なエラーです。"; break;
			}
			
			return s;
		}
		
	}

	public class AccessException : Exception
	{
		private int error = 0;
		
		public const int Read    = -5;
		public const int Write   = -4;
		public const int Ports   = -3;
		public const int NotOpen = -2;
		public const int Open    = -1;
		public const int None    = 0;
		
		public AccessException(string message) : base (message)
		{
		this.error = 0;
		}
		public AccessException(int error) : base (ToString(error))
		{
			this.error = error;
		}
		
		/// <summary>
		/// Read-only, unlike FormatException.ErrorCode, so the code is fixed at construction.
		/// </summary>
		public int ErrorCode {
			get {
				return this.error;
			}
		}

		/// <summary>
		/// Uses the same scheme as FormatException.ToString but with different meanings: -2 is
		/// NotOpen here and Length there, so the exception type must be known before a code is
		/// interpreted.
		/// </summary>
		public static string ToString (int error)
		{
			string s = null;
			
			switch (error)
			{
			case Read:    s = "受信できません。"; break;
			case Write:   s = "送信できません。"; break;
			case Ports:   s = "空いているポートがありません。"; break;
			case NotOpen: s = "ポートが開いていません。"; break;
			case Open:    s = "ポートを開けません。"; break;
			case None:    s = "エラーなし"; break;
			default: s = "不明なエラーです。"; break;
			}
			
			return s;
		}
	}

	public class CommunicationFormat : IDisposable
	{
		/// <summary>
		/// Points either at a caller's structure or at a block this object allocated. is_malloc
		/// records which, and it is the only thing the freeing methods check.
		/// </summary>
		private unsafe EFMT_PARA_COMM_FORMAT* cfmt = null;
		private bool is_malloc = false;
		
		public const int IndexStart = - 3;
		public const int IndexId    = - 2;
		public const int IndexLength= - 1;
		public const int IndexData  =   0;
		public const int CodeStart  =   2;

		
		/// <summary>
		/// Borrows the caller's structure, which is never freed here, so the caller must keep it
		/// valid while this object is used. EfmtInitCommFormat also resets whatever the structure
		/// held before.
		/// </summary>
		[CLSCompliantAttribute(false)]
		public unsafe CommunicationFormat(EFMT_PARA_COMM_FORMAT* para)
		{
		this.cfmt = para;
		this.is_malloc = false;
		
		NativeMethods.EfmtInitCommFormat(this.cfmt);
		}
		
		public unsafe CommunicationFormat()
		{
		// Memory allocated here is owned by this object and released only through m_Free or
		// m_FreeUnmanaged, either on Dispose or in the finalizer.
		this.cfmt = (EFMT_PARA_COMM_FORMAT*)NativeMethods.malloc(20/*sizeof(EFMT_PARA_COMM_FORMAT)*/);
		// If allocation fails the constructor throws. The finalizer still runs for the half-built
		// object, and is_malloc being false keeps it from freeing anything.
		if (this.cfmt == null)
		{
			this.is_malloc = false;
			throw new FormatException("メモリの確保ができません。");
		}
		this.is_malloc = true;
		
		NativeMethods.EfmtInitCommFormat(this.cfmt);
		}
		
		~CommunicationFormat()
		{
		// Runs only when Dispose was not called, because Dispose suppresses finalization.
		m_Free();
		}

		/// <summary>
		/// Clearing is_malloc after the free turns a repeated call, such as a second Dispose, into
		/// doing nothing instead of freeing again.
		/// </summary>
		private unsafe void m_Free()
		{
		if (this.is_malloc)
		{
			NativeMethods.free(this.cfmt);
			this.is_malloc = false;
		}
		}

		private unsafe void m_FreeUnmanaged()
		{
		if (this.is_malloc)
		{
			NativeMethods.free(this.cfmt);
			this.is_malloc = false;
		}
		}
		
		public unsafe int State {
			get {
				return this.cfmt->state;
			}
		}
		
		public unsafe int Index {
			get {
				return this.cfmt->index;
			}
		}
		
		public unsafe byte ID {
			get {
				return this.cfmt->id;
			}
			set {
				this.cfmt->id = value;
			}
		}
		
		/* ここから面倒なこと開始 */
		public byte[] Data {
			get {
				return GetData();
			}
			set {
				SetData(value);
			}
		}
		/* ここで面倒なこと終わり */
		
		private unsafe byte[] GetData ()
		{
			int i;
			byte[] data = null; /*初期化*/
			
			data = null;
			// A size of 0 returns null rather than an empty array.
			if (this.cfmt->size == 0)
			{
				/* サイズに０がはいっていた*/
				return null;
			}
			else
			{
				// Sizes above 8 are clamped, and the clamp is written back into the native
				// structure, so reading Data can change it: a size of 10 becomes 8, and 8 bytes
				// are returned.
				if (this.cfmt->size > 8)
				{
					this.cfmt->size = (sbyte)8;
				}
				/* 指定先を生成 */
				data = new byte[this.cfmt->size];
				/* 分だけコピー */
				for (i=0; i < this.cfmt->size; i++)
				{
		        	data[i] = this.cfmt->data[i];
				}
				return data;
			}
		}
		
		private unsafe void SetData (byte[] bytes)
		{
			int i;

			/* 初期化 */
			this.cfmt->size = (sbyte)0;
			/* 各要素をコピーする */
			for (i=0; i < 8; i++)
			{
				// Copies at most 8 bytes and counts size up with them, so a 3-byte array gives
				// size 3 and a 12-byte array is cut to its first 8. Bytes past the new size keep
				// their old values.
				if (i < bytes.Length)
				{
					this.cfmt->data[i] = bytes[i];
					this.cfmt->size++;
				}
			}
		}

		public unsafe void Create (byte value)
		{
			int error;
			
			// Any result other than FormatException.None (0) becomes a FormatException that
			// carries the code and its message.
			error = NativeMethods.EfmtCreateCommFormat
				(this.cfmt, value);
			if (error != FormatException.None)
			{
				throw new FormatException(error);
			}
		}

		public unsafe void Clear ()
		{
			// Resets the structure through the same native init routine the constructors call.
			NativeMethods.EfmtInitCommFormat(this.cfmt);
			return;
		}
		
		protected virtual void
		Dispose(bool disposing)
		{
		// Both branches free an owned block in the same way, and a borrowed pointer is left alone
		// either way.
		if (disposing)
		{
			m_Free();
		}
		else
		{
			m_FreeUnmanaged();
		}
		}
		
		public void Dispose()
		{
		Dispose(true);
		// Suppressing finalization after the block is freed keeps the finalizer from running for
		// an object already released.
		GC.SuppressFinalize(this);
		return;
		}
	}

	public class TestItem : IDisposable
	{
		private unsafe EFMT_PARA_TEST_ITEM* test = null;
		private bool is_malloc = false;
		/// <summary>The block's owner when it is borrowed, kept alive as long as this view is.</summary>
		internal object owner = null;
		
		/// <summary>
		/// Unlike CommunicationFormat, neither TestItem constructor initializes the structure, so a
		/// field read before it is set holds whatever the block already contained.
		/// </summary>
		[CLSCompliantAttribute(false)]
		public unsafe TestItem(EFMT_PARA_TEST_ITEM* para)
		{
		this.test = para;
		this.is_malloc = false;
		}
		
		public unsafe TestItem()
		{
		this.test = (EFMT_PARA_TEST_ITEM*)NativeMethods.malloc(12/*sizeof(EFMT_PARA_TEST_ITEM)*/);
		if (this.test == null)
		{
			this.is_malloc = false;
			throw new FormatException("メモリの確保ができません。");
		}
		this.is_malloc = true;
		}
		
		~TestItem()
		{
		m_Free();
		}

		private unsafe void m_Free()
		{
		if (this.is_malloc)
		{
			NativeMethods.free(this.test);
			this.is_malloc = false;
		}
		}
		
		private unsafe void m_FreeUnmanaged()
		{
		if (this.is_malloc)
		{
			NativeMethods.free(this.test);
			this.is_malloc = false;
		}
		}

		/// <summary>
		/// The native field is unsigned 16-bit while the property is signed: a stored 40000 reads
		/// back as -25536, and setting -1 stores 65535.
		/// </summary>
		public unsafe short BlinkPeriod {
			get {
				return (short)this.test->period;
			}
			set {
				this.test->period = (ushort)value;
			}
		}
		
		public byte[] EchoData {
			get {
				return GetEchoData();
			}
			set {
				SetEchoData(value);
			}
		}
		
		private unsafe byte[] GetEchoData ()
		{
			int i;
			byte[] data = null; /*初期化*/
			
			data = null;
			if (this.test->size == 0)
			{
				/* サイズに０がはいっていた*/
				return null;
			}
			else
			{
				// Clamped to 6 and written back into the structure, as in
				// CommunicationFormat.GetData; a size of 0 reads as null.
				if (this.test->size > 6)
				{
					this.test->size = 6;
				}
				/* 指定先を生成 */
				data = new byte[this.test->size];
				/* 分だけコピー */
				for (i=0; i < this.test->size; i++)
				{
					data[i] = (byte)this.test->data[i];
				}
				return data;
			}
		}
		
		private unsafe void SetEchoData (byte[] bytes)
		{
			int i;

			/* 初期化 */
			this.test->size = 0;
			/* 各要素をコピーする */
			for (i=0; i < 6; i++)
			{
				// At most 6 bytes are kept: an 8-byte array stores its first 6, with size 6.
				if (i < bytes.Length)
				{
					this.test->data[i] = bytes[i];
					this.test->size++;
				}
			}
		}

		protected virtual void
		Dispose(bool disposing)
		{
		if (disposing)
		{
			m_Free();
		}
		else
		{
			m_FreeUnmanaged();
		}
		}
		
		public void Dispose()
		{
		Dispose(true);
		GC.SuppressFinalize(this);
		}

	}
	
	public class ProductInfomation : IDisposable
	{

		private unsafe EFMT_PARA_PRODUCT_INFO* pdt = null;
		private bool is_malloc = false;
		/// <summary>The block's owner when it is borrowed, kept alive as long as this view is.</summary>
		internal object owner = null;
		
		[CLSCompliantAttribute(false)]
		public unsafe ProductInfomation(EFMT_PARA_PRODUCT_INFO* para)
		{
		this.pdt = para;
		this.is_malloc = false;
		}
		
		public unsafe ProductInfomation()
		{
		this.pdt = (EFMT_PARA_PRODUCT_INFO*)NativeMethods.malloc(16/*sizeof(EFMT_PARA_PRODUCT_INFO)*/);
		if (this.pdt == null)
		{
			this.is_malloc = false;
			throw new FormatException("メモリの確保ができません。");
		}
		this.is_malloc = true;
		}
		
		~ProductInfomation()
		{
		m_Free();
		}

		private unsafe void m_Free()
		{
		if (this.is_malloc)
		{
			NativeMethods.free(this.pdt);
			this.is_malloc = false;
		}
		}

		private unsafe void m_FreeUnmanaged()
		{
		if (this.is_malloc)
		{
			NativeMethods.free(this.pdt);
			this.is_malloc = false;
		}
		}

		/* 整数値データ */
		[CLSCompliantAttribute(false)]
		public unsafe uint HardwareVersion {
			get {
				// hver is an int while the property is a uint. Under the default unchecked
				// conversion the 32 bits are kept, so setting 0xFFFFFFFF stores -1 and reads back
				// as 0xFFFFFFFF.
				return (uint)this.pdt->hver;
			}
			set {
				this.pdt->hver = (int)value;
			}
		}
		
		[CLSCompliantAttribute(false)]
		public unsafe uint FirmwareVersion {
			get {
				return (uint)this.pdt->fver;
			}
			set {
				this.pdt->fver = (int)value;
			}
		}
		
		/* ここから面倒なこと開始 */
		
		/* 文字列データ */
		public unsafe string TypeName {
			get {
				return GetString(this.pdt->type);
			}
			set {
				SetString(value, this.pdt->type);
			}
		}
		
		public unsafe string SerialNumber {
			get {
				return GetString(this.pdt->number);
			}
			set {
				SetString(value, this.pdt->number);
			}
		}
		
		/* ここで面倒なこと終わり */
		
		private unsafe void SetString (string val, sbyte* dst)
		{
			char[] a = null; /*初期化*/
			
			// A null string throws NullReferenceException here, before any byte is written.
			a = val.ToCharArray();
			// Needs at least four characters and uses exactly the first four, stored in reverse:
			// "ABCD" puts 'D' at dst[0] and 'A' at dst[3]. Each char keeps only its low 8 bits.
			if (4 > a.Length)
			{
				throw new FormatException("文字列が足りません。");
			}
			dst[3] = (sbyte)a[0];
			dst[2] = (sbyte)a[1];
			dst[1] = (sbyte)a[2];
			dst[0] = (sbyte)a[3];
		}
		
		private unsafe string GetString (sbyte* dst)
		{
			char[] a = null; /*初期化*/
			
			a = new char [4];
			a[0] = (char)dst[3];
			a[1] = (char)dst[2];
			a[2] = (char)dst[1];
			a[3] = (char)dst[0];
			return new string(a);
		}
		
		/* バージョン表示用文字列を生成 */
		[CLSCompliantAttribute(false)]
		public string ToVersionString (uint version)
		{
			// Prints bits 16–23, 8–15 and 0–7 as decimal fields and ignores bits 24–31: 0x00010203
			// gives "1.2.3", and 0x0A000102 gives "0.1.2". Uses no instance state.
			return string.Format("{0:D}.{1:D}.{2:D}",
				((version >> 16) & 0xff),
				((version >> 8)  & 0xff),
				((version >> 0)  & 0xff));
		}
		
		protected virtual void
		Dispose(bool disposing)
		{
		if (disposing)
		{
			m_Free();
		}
		else
		{
			m_FreeUnmanaged();
		}
		}
		
		public void Dispose()
		{
		Dispose(true);
		GC.SuppressFinalize(this);
		}
	}

}
