/*
 * Exercises the motor control window and its value converters without a serial line. Part reads a
 * private control field by name through reflection, and Click raises a control's protected click
 * handler, so the tests can inspect and drive the window as a user would; ProgramTests reuses both
 * helpers. Each window test calls InitializeWriteParameter first and then SetControlConfig. The
 * captions, limits and enabled states it asserts follow from the control method and reply mode in
 * the configuration passed last.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using econfig;
using Lanriro.AdvancedMotorDriver.TypeE;
using Xunit;

public class ControlFormTests
{
    /// <summary>
    /// Throws if no private instance field has this name, so a renamed designer field fails the
    /// test rather than passing; the cast fails if T does not match the field's type.
    /// </summary>
    internal static T Part<T>(ControlForm form, string name)
    {
        return (T)typeof(ControlForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    [Fact]
    public void ConvertersScaleTheBoardsValues()
    {
        // The expected values fit raw counts in tenths of a percent, tenths of a degree Celsius
        // and hundredths of an ampere: 1000 gives 100.0 % and -1707 gives -17.07 A.
        Assert.Equal(100.0, DataConverter.ToDutyPercent(1000));
        Assert.Equal(-25.5, DataConverter.ToDutyPercent(-255));
        Assert.Equal(25.0, DataConverter.ToTemperatureDegC(250));
        Assert.Equal(-17.07, DataConverter.ToCurrentAmpere(-1707));
        // Angles fit count / pulses per revolution × 360: 125 / 500 × 360 = 90 and -1000 / 500 ×
        // 360 = -720. Speed fits 300 counts per 10 ms period: 300 / 500 = 0.6 turns per 10 ms,
        // which is 3600 rpm.
        Assert.Equal(90.0, DataConverter.ToAbsoluteDegree(500, 125));
        Assert.Equal(-720.0, DataConverter.ToAbsoluteDegree(500, -1000));
        Assert.Equal(3600.0, DataConverter.ToRelativeRPM(500, 10, 300));
    }

    [Fact]
    public void WindowIsSetUpByControlMethodAndReplyMode()
    {
        var form = new ControlForm();
        var config = new DataFormat().Config;
        var control = new ControlParameter { State = ControlStateCodeList.MotorControl, Output = 305, Temperature = 251, Current = -150, Absolute = 250, Relative = 100 };
        config.PositiveMax = 800;
        config.NegativeMax = -700;
        config.ControlPeriod = 10;
        // The write parameters are set before SetControlConfig, which reads the limits from the
        // configuration passed to it.
        form.InitializeWriteParameter(config, control);
        var expected = new Dictionary<byte, string[]>
        {
            { ControlMethodCodeList.OpenLoop, new[] { "モータ制御（オープンループ）", "[%]", "800", "-700" } },
            { ControlMethodCodeList.Current, new[] { "モータ制御（電流制御）", "[A]", "1707", "-1707" } },
            { ControlMethodCodeList.Velocity, new[] { "モータ制御（速度制御）", "[rpm]", int.MaxValue.ToString(), int.MinValue.ToString() } },
            { ControlMethodCodeList.Position, new[] { "モータ制御（位置制御）", "[°]", int.MaxValue.ToString(), int.MinValue.ToString() } },
        };
        // Only the open-loop limits follow the configured PositiveMax and NegativeMax. Current is
        // held at ±1707, and the speed and position entries span the whole int range.
        foreach (var method in expected)
        {
            config.ControlMethod = method.Key;
            form.SetControlConfig(config);
            var digital = Part<NumericUpDown>(form, "numCtrlDigital");
            Assert.Equal(method.Value, new[] { Part<GroupBox>(form, "grpCtrl").Text, Part<Label>(form, "lblCtrlUnit").Text, digital.Maximum.ToString(), digital.Minimum.ToString() });
        }
        // Setting the digital entry updates the converted text box at once; "64.8" is the text for
        // whichever method the loop left set.
        Part<NumericUpDown>(form, "numCtrlDigital").Value = 90;
        Assert.Equal("64.8", Part<TextBox>(form, "txtCtrlValue").Text);
        Assert.Equal("10 [ms]", Part<Label>(form, "lblCtrlPeriod").Text);

        var modes = new Dictionary<byte, string> { { ControlReplyCodeList.None, "制御パラメータ（応答無し）" }, { ControlReplyCodeList.Echo, "制御パラメータ（エコー応答）" }, { ControlReplyCodeList.GetOnly, "制御パラメータ（パラメータのみ応答）" }, { ControlReplyCodeList.Periodic, "制御パラメータ（定期応答）" } };
        foreach (var mode in modes)
        {
            config.ReplyMode = mode.Key;
            form.SetControlConfig(config);
            Assert.Equal(mode.Value, Part<GroupBox>(form, "grpPara").Text);
            // Get-all is enabled whenever the board answers at all, and the periodic toggle only
            // in periodic mode.
            Assert.Equal(mode.Key != ControlReplyCodeList.None, Part<Button>(form, "btnGetAll").Enabled);
            Assert.Equal(mode.Key == ControlReplyCodeList.Periodic, Part<CheckBox>(form, "chkReplyStart").Enabled);
        }

        form.Update(config, control);
        var readouts = new[] { "lblControlState", "lblMotorOut", "lblTemperature", "lblCurrent", "lblAbsolute", "lblDegree", "lblRelative", "lblRPM" };
        // 30.5, 25.1 and -1.50 are the output, temperature and current counts scaled as in the
        // converter test. 180.0 and 1200.0 match ToAbsoluteDegree(500, 250) and ToRelativeRPM(500,
        // 10, 100), so this form converts with 500 pulses per revolution and the 10 ms period set
        // above.
        Assert.Equal(new[] { "モータ制御", "30.5", "25.1", "-1.50", "250", "180.0", "100", "1200.0" }, Array.ConvertAll(readouts, n => Part<Label>(form, n).Text));
        config.ReplyMode = ControlReplyCodeList.None;
        form.Update(config, control);
        // In no-reply mode, Update shows a dash in every readout instead of the values passed to
        // it.
        Assert.All(readouts, n => Assert.Equal("-", Part<Label>(form, n).Text));
        // A periodic-reply start marks replies as active and disables the parameter radio buttons
        // such as rdoMotorOut.
        form.Update(ReplyStartCodeList.Start);
        Assert.True(form.IsReplyActive);
        Assert.False(Part<RadioButton>(form, "rdoMotorOut").Enabled);
        form.Dispose();
    }

    [Fact]
    public void ButtonsCallTheRequestDelegatesWithTheirCodes()
    {
        var form = new ControlForm();
        // Open loop with ±1000 limits lets 123 through, and periodic mode enables the reply toggle
        // that is clicked below.
        var config = new ConfigParameter { ControlMethod = ControlMethodCodeList.OpenLoop, PositiveMax = 1000, NegativeMax = -1000, ReplyMode = ControlReplyCodeList.Periodic };
        form.InitializeWriteParameter(config, new ControlParameter());
        form.SetControlConfig(config);
        var calls = new List<string>();
        form.ControlRequest = v => calls.Add("control " + v);
        form.StopRequest = s => calls.Add("stop " + s);
        form.GetAllRequest = () => calls.Add("all");
        form.ReplyRequest = (i, s) => calls.Add("reply " + i + " " + s);
        // PerformClick raises Click only on a button that can be selected, and that needs the form
        // to be shown.
        form.Show();
        Part<NumericUpDown>(form, "numCtrlDigital").Value = 123;
        Part<Button>(form, "btnCtrlUpdate").PerformClick();
        Part<Button>(form, "btnMotorDisable").PerformClick();
        Part<Button>(form, "btnMotorFree").PerformClick();
        Part<Button>(form, "btnMotorBrake").PerformClick();
        Part<Button>(form, "btnGetAll").PerformClick();
        // SelectParameter picks the index the reply toggle sends; the expected "reply 4 1" carries
        // the absolute-count index and the start code.
        form.SelectParameter = ControlParameterIndexList.Absolute;
        Click(Part<CheckBox>(form, "chkReplyStart"));
        // The disable, free and brake buttons pass stop codes 0, 1 and 2.
        Assert.Equal(new[] { "control 123", "stop 0", "stop 1", "stop 2", "all", "reply 4 1" }, calls);
        Assert.Equal(0, Part<NumericUpDown>(form, "numCtrlDigital").Value);
        form.Close();
    }

    internal static void Click(Control control)
    {
        // The method is looked up on Control, but the call still dispatches to the runtime type's
        // override, so a CheckBox handles the click as its own; CheckBox has no PerformClick.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }
}
