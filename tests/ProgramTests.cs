/*
 * Runs the whole application window against a simulated board. A socat pair links econfig's port
 * to a board.exe process started under mono, and the window's log output is captured by
 * redirecting Console.Out. Each test uses a temporary copy of econfig.exe.config with id 1 changed
 * to 91, the id the tests match with the COM91 link. Closing the window writes only to that copy.
 * Start builds the line, the board and the form in that order; Dispose undoes all of it, including
 * the console redirect. The form runs on the test thread, so every wait goes through Pump to keep
 * its events running.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using econfig;
using Lanriro.AdvancedMotorDriver.TypeE;
using Xunit;

public class ProgramTests : IDisposable
{
    /// <summary>
    /// Kept so Dispose can restore the real console, since Console.SetOut changes it for the whole
    /// process.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    readonly string configPath = Path.GetTempFileName();
    PtyPair pty;
    Process board;
    ControlForm form;

    public ProgramTests()
    {
        Console.SetOut(output);
        File.WriteAllText(configPath, File.ReadAllText("econfig.exe.config").Replace("id=\"1\"", "id=\"91\""));
    }

    public void Dispose()
    {
        // Each cleanup step checks for null or an already finished state, because a test may fail
        // before Start has built every part, or may have closed the form itself.
        if (form != null && !form.IsDisposed) form.Close();
        if (board != null && !board.HasExited) board.Kill();
        if (pty != null) pty.Dispose();
        Console.SetOut(console);
        File.Delete(configPath);
    }

    Configuration Config()
    {
        // Opens the temporary copy instead of the application's own configuration file.
        return ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = configPath }, ConfigurationUserLevel.None);
    }

    /// <summary>
    /// With line false there is no port to open, and with withBoard false nothing answers on the
    /// line. A given reply mode is written to the board before the form connects.
    /// </summary>
    void Start(bool line = true, bool withBoard = true, byte? replyMode = null)
    {
        if (line) pty = new PtyPair("COM91", "BRD91");
        if (withBoard) board = Process.Start(new ProcessStartInfo("mono", "board.exe BRD91") { UseShellExecute = false });
        if (replyMode.HasValue) SetReplyMode(replyMode.Value);
        form = Program.CreateForm(Config());
        form.Show();
        // Without a board the form never becomes active, so the wait is skipped.
        if (withBoard) Pump(() => form.IsActive);
    }

    // Sets the board's reply method over econfig's end of the line before econfig opens it.
    static void SetReplyMode(byte mode)
    {
        var tool = new AccessControl { PortName = "COM91" };
        var watch = new Stopwatch();
        tool.Open();
        tool.WriteFormat.Data.Command = CommandCodeList.ConfigSet;
        tool.WriteFormat.Data.Index = ConfigParameterIndexList.ReplyMode;
        tool.WriteFormat.Data.Config.ReplyMode = mode;
        PtyPair.WaitFor(() =>
        {
            // Resends every 500 ms until the board answers, since the board process may still be
            // starting; the whole wait allows 15 s.
            if (!watch.IsRunning || watch.ElapsedMilliseconds > 500) { tool.Write(); watch.Restart(); }
            tool.Read();
            return tool.ReadFormat.State == FormatState.Complete;
        }, "board", 15000);
        // The port is closed before the form opens the same link.
        tool.Close();
    }

    static void Pump(Func<bool> done)
    {
        // DoEvents lets the form's handlers and timers run on this thread between checks.
        PtyPair.WaitFor(() => { Application.DoEvents(); return done(); }, "window", 15000);
    }

    T Part<T>(string name) => ControlFormTests.Part<T>(form, name);

    string Text(string label) => Part<Label>(label).Text;

    void GetAll(string label, string expected)
    {
        Part<Button>("btnGetAll").PerformClick();
        // Only the named label is awaited; the caller reads the other readouts after it.
        Pump(() => Text(label) == expected);
    }

    [Fact]
    public void StartsSetUpForTheBoardsControlMethodAndReplyMode()
    {
        Start();
        Assert.Equal("モータ制御（速度制御）", Part<GroupBox>("grpCtrl").Text);
        Assert.Equal("制御パラメータ（定期応答）", Part<GroupBox>("grpPara").Text);
        Assert.Equal("100 [ms]", Text("lblReplyPeriod"));
    }

    [Fact]
    public void AppliedValueReachesTheBoard()
    {
        Start();
        var digital = Part<NumericUpDown>("numCtrlDigital");
        digital.Value = 300;
        // Calls the private KeyPress handler with Enter, which applies the value as the update
        // button does; 300 reads back as 30.0.
        typeof(ControlForm).GetMethod("numCtrlDigital_KeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { digital, new KeyPressEventArgs('\r') });
        GetAll("lblMotorOut", "30.0");
        Assert.Equal("モータ制御", Text("lblControlState"));
        digital.Value = -200;
        Part<Button>("btnCtrlUpdate").PerformClick();
        GetAll("lblMotorOut", "-20.0");
    }

    [Fact]
    public void EachStopButtonLeavesTheBoardInItsState()
    {
        Start();
        foreach (var stop in new[] { "btnMotorBrake", "btnMotorFree", "btnMotorDisable" })
        {
            Part<Button>(stop).PerformClick();
            // After each stop, the state readout shows the same text as the stop button's caption.
            GetAll("lblControlState", Part<Button>(stop).Text);
        }
    }

    [Fact]
    public void WithoutControlRepliesApplyAndStopPassOnceWritten()
    {
        Start(replyMode: ControlReplyCodeList.None);
        Assert.Equal("制御パラメータ（応答無し）", Part<GroupBox>("grpPara").Text);
        foreach (var stop in new[] { "btnMotorBrake", "btnMotorFree", "btnMotorDisable" }) Part<Button>(stop).PerformClick();
        form.ControlRequest(300);
        Pump(() => output.ToString().Contains("制御値を適用しました。"));
        // In no-reply mode the three stops and the control value are sent without waiting for
        // answers, so each stop is logged once and nothing is resent.
        Assert.Equal(3, output.ToString().Split(new[] { "[ControlStop] モータを停止しました。" }, StringSplitOptions.None).Length - 1);
        Assert.DoesNotContain("再送", output.ToString());
        form.Close();
        // The form must release the port first. The board keeps the 300 applied earlier, which
        // get-only mode then reads back as 30.0.
        SetReplyMode(ControlReplyCodeList.GetOnly);
        form = Program.CreateForm(Config());
        form.Show();
        Pump(() => form.IsActive);
        GetAll("lblMotorOut", "30.0");
        Assert.Equal("モータ制御", Text("lblControlState"));
    }

    [Fact]
    public void GetAllShowsEveryReadout()
    {
        Start();
        GetAll("lblTemperature", "25.0");
        // The other readouts show the board's resting values.
        Assert.Equal(new[] { "モータディセーブル", "0.0", "0.00", "0", "0.0", "0", "0.0" },
            Array.ConvertAll(new[] { "lblControlState", "lblMotorOut", "lblCurrent", "lblAbsolute", "lblDegree", "lblRelative", "lblRPM" }, Text));
    }

    [Fact]
    public void PeriodicRepliesFollowTheBoardUntilStopped()
    {
        Start();
        var toggle = Part<CheckBox>("chkReplyStart");
        form.SelectParameter = 1;
        ControlFormTests.Click(toggle);
        // The toggle caption changes only once the board confirms the start.
        Pump(() => toggle.Text == "定期応答停止");
        form.ControlRequest(500);
        // The output label follows the new value with no get-all click, so periodic replies are
        // feeding it.
        Pump(() => Text("lblMotorOut") == "50.0");
        ControlFormTests.Click(toggle);
        Pump(() => toggle.Text == "定期応答開始" && !toggle.Checked);
        form.ControlRequest(100);
        var watch = Stopwatch.StartNew();
        Pump(() => watch.ElapsedMilliseconds > 400);
        // After replies stop, the new value of 100 must not reach the label within 400 ms.
        Assert.Equal("50.0", Text("lblMotorOut"));
    }

    [Fact]
    public void StandardOutputShowsEachWorksProgressAndResult()
    {
        Start();
        var text = output.ToString();
        Assert.Contains("[Connect] 接続しました。", text);
        Assert.Contains("[情　報] モードの変更：制御モード", text);
        Assert.Contains("[情　報] 設定の取得：制御方法", text);
        Assert.Contains("[結　果] 設定を取得しました。", text);
    }

    [Fact]
    public void ClosingSavesTheWindowAndTheNextStartRestoresIt()
    {
        Start();
        form.Location = new Point(33, 44);
        // Location, pulse count and the selected parameter are saved on close; the selection is
        // stored by its text, not its index.
        form.PPR = 1000;
        form.SelectParameter = 4;
        form.Close();
        Assert.Contains("[Disconnect] 切断しました。", output.ToString());
        var saved = File.ReadAllText(configPath);
        Assert.Contains("<Control ppr=\"1000\" select=\"エンコーダの絶対値カウント\" />", saved);
        Assert.Contains("<Communication id=\"91\" bps=\"115200\" />", saved);
        // A fresh form built from the saved copy restores these values; it is neither shown nor
        // connected.
        form = Program.CreateForm(Config());
        Assert.Equal(new Point(33, 44), form.Location);
        Assert.Equal(1000, form.PPR);
        Assert.Equal(4, form.SelectParameter);
        var forms = (EConfigConfiguration.FormSection)Config().GetSection(EConfigConfiguration.KeyName.Form);
        // Removing the Control entry from the loaded section makes its indexer return null.
        forms.Forms.Remove(EConfigConfiguration.KeyName.Control);
        Assert.Null(forms.Forms[EConfigConfiguration.KeyName.Control]);
    }

    [Fact]
    public void WithoutAPortTheWindowStaysInactiveAndTheErrorIsLogged()
    {
        Start(line: false, withBoard: false);
        Pump(() => output.ToString().Contains("接続できませんでした。"));
        Assert.Contains("[エラー] ポートを開けません。", output.ToString());
        Assert.False(form.IsActive);
    }

    [Fact]
    public void WithoutABoardRequestsAreRetriedThenTimeOut()
    {
        Start(withBoard: false);
        Pump(() => output.ToString().Contains("制御モードに変更できませんでした。"));
        var text = output.ToString();
        // Two resends happen before the request gives up.
        Assert.Equal(2, text.Split(new[] { "応答がないため再送します。" }, StringSplitOptions.None).Length - 1);
        Assert.Contains("[エラー] 応答がありません。", text);
        Assert.False(form.IsActive);
    }

    [Fact]
    public void AnErrorNoticeEndsTheWorkWithItsText()
    {
        Start();
        Part<CheckBox>("chkReplyStart").Checked = true;
        // Index 99 makes the board answer with an error notice. That ends the work, logs the error
        // text and leaves replies inactive.
        form.ReplyRequest(99, 1);
        Pump(() => output.ToString().Contains("定期応答開始できませんでした。"));
        Assert.Contains("[エラー] 制御コマンドのインデックスに問題があります。", output.ToString());
        Assert.False(form.IsReplyActive);
    }
}
