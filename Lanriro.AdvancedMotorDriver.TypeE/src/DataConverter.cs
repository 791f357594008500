namespace Lanriro.AdvancedMotorDriver.TypeE {

/// <summary>ボードの値から表示単位への換算</summary>
public static class DataConverter {

	/// <summary>出力値 (0.1%単位) → デューティ比[%]</summary>
	public static double ToDutyPercent(int output) {
		return output / 10.0;
	}

	/// <summary>温度 (0.1℃単位) → [℃]</summary>
	public static double ToTemperatureDegC(int raw) {
		return raw / 10.0;
	}

	/// <summary>電流 (0.01A単位) → [A]</summary>
	public static double ToCurrentAmpere(int raw) {
		return raw / 100.0;
	}

	/// <summary>エンコーダのパルス数 → 角度[°] (pprパルスで360°)</summary>
	public static double ToAbsoluteDegree(int ppr, int pulses) {
		return pulses * 360.0 / ppr;
	}

	/// <summary>制御周期[ms]あたりのパルス数 → 回転速度[rpm]</summary>
	public static double ToRelativeRPM(int ppr, int controlPeriod, int pulses) {
		return pulses * 60000.0 / ((double)ppr * controlPeriod);
	}
}

}
// Lanriro.AdvancedMotorDriver.TypeE名前空間
