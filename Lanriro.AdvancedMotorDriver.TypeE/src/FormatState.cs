/*
 * Named integer codes for a format's state: -1 for Error, then 0 to 2.
 */
namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>データフォーマットステータス</summary>
public struct FormatState {
	public const int Error=-1;
	public const int Complete=0;
	public const int Empty=1;
	public const int Incomplete=2;
}
// FormatStateクラス

}
// Lanriro.AdvancedMotorDriver.TypeE名前空間
