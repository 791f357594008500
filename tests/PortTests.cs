/*
 * Runs two AccessControl ends against each other over a socat pseudo-terminal pair, so framing,
 * field encoding and port errors go through a real serial device. xUnit builds a new instance for
 * each test, so every test gets its own pair, opened in the constructor and closed in Dispose.
 * Send fills a's write frame, writes it, and polls b until a whole frame has parsed.
 * a.WriteFormat.Data is kept between calls, so any field a Send leaves unset keeps its earlier
 * value.
 */
using System;
using Lanriro.AdvancedMotorDriver.TypeE;
using Xunit;

public class PortTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so both links exist by the time Open is
    /// called.
    /// </summary>
    readonly PtyPair pty = new PtyPair("PTA1", "PTB1");
    readonly AccessControl a = new AccessControl { PortName = "PTA1" };
    readonly AccessControl b = new AccessControl { PortName = "PTB1" };

    public PortTests()
    {
        a.Open();
        b.Open();
    }

    public void Dispose()
    {
        // Close throws on a port that is not open, and PortMisuseThrowsAccessException closes a
        // itself, hence the checks.
        if (a.IsOpen) a.Close();
        if (b.IsOpen) b.Close();
        pty.Dispose();
    }

    // Sends a's WriteFormat and returns b's ReadFormat data once a whole frame has arrived.
    DataFormat Send(Action<DataFormat> fill)
    {
        fill(a.WriteFormat.Data);
        a.Write();
        // Read is polled until the frame completes, so a frame that arrives across several reads
        // is still assembled; WaitFor throws after 5000 ms.
        PtyPair.WaitFor(() => { b.Read(); return b.ReadFormat.State == FormatState.Complete; }, "frame");
        return b.ReadFormat.Data;
    }

    [Fact]
    public void EveryCommandArrivesWithItsFields()
    {
        var d = Send(w => { w.Command = CommandCodeList.Test; w.Index = TestItemIndexList.EchoData; w.Test.EchoData = new byte[] { 1, 2, 3 }; });
        Assert.Equal(new byte[] { 1, 2, 3 }, d.Test.EchoData);
        // Command is still Test from the previous Send; only the index and the blink field change.
        d = Send(w => { w.Index = TestItemIndexList.BlinkPeriod; w.Test.BlinkPeriod = 300; });
        Assert.Equal(300, d.Test.BlinkPeriod);
        d = Send(w => { w.Command = CommandCodeList.ToReply(CommandCodeList.ProductGet); w.Index = ProductInfomationIndexList.TypeName; w.Product.TypeName = "E001"; });
        Assert.Equal("E001", d.Product.TypeName);
        d = Send(w => { w.Command = CommandCodeList.ToReply(CommandCodeList.ErrorGet); w.Error = ErrorCodeList.UsartSum; });
        Assert.Equal(ErrorCodeList.UsartSum, d.Error);
        d = Send(w => { w.Command = CommandCodeList.ModeSet; w.Mode = ModeCodeList.Control; });
        Assert.Equal(ModeCodeList.Control, d.Mode);
        d = Send(w => { w.Command = CommandCodeList.ConfigSet; w.Index = ConfigParameterIndexList.MasterBaudRate; w.Config.MasterBaudRate = 921600; });
        Assert.Equal(ConfigParameterIndexList.MasterBaudRate, d.Index);
        Assert.Equal(921600u, d.Config.MasterBaudRate);
        d = Send(w => { w.Command = CommandCodeList.ToReply(CommandCodeList.ConfigGet); w.Index = ConfigParameterIndexList.NegativeMax; w.Config.NegativeMax = -1000; });
        Assert.Equal(-1000, d.Config.NegativeMax);
        d = Send(w => { w.Command = CommandCodeList.MotorStop; w.MotorStop = ControlStateCodeList.MotorBrake; });
        Assert.Equal(ControlStateCodeList.MotorBrake, d.MotorStop);
        d = Send(w => { w.Command = CommandCodeList.MotorControl; w.ControlValue = -70000; });
        Assert.Equal(-70000, d.ControlValue);
        d = Send(w => { w.Command = CommandCodeList.ToReply(CommandCodeList.ControlGet); w.Index = ControlParameterIndexList.Current; w.Control.Current = -1707; });
        Assert.Equal(-1707, d.Control.Current);
        // ReplyStart carries the parameter index and the start code in one frame, and it arrives
        // as a request, not a reply.
        d = Send(w => { w.Command = CommandCodeList.ReplyStart; w.Index = ControlParameterIndexList.Absolute; w.ReplyStart = ReplyStartCodeList.Start; });
        Assert.Equal(ControlParameterIndexList.Absolute, d.Index);
        Assert.Equal(ReplyStartCodeList.Start, d.ReplyStart);
        Assert.Equal(CommandCodeList.ReplyStart, d.Command);
    }

    [Fact]
    public void RepliesAndErrorNoticesAreRecognised()
    {
        // a's outgoing command is set to the request that b's reply answers, before IsReply is
        // checked.
        a.WriteFormat.Data.Command = CommandCodeList.ModeGet;
        b.WriteFormat.Data.Command = CommandCodeList.ToReply(CommandCodeList.ModeGet);
        b.WriteFormat.Data.Mode = ModeCodeList.Config;
        b.Write();
        PtyPair.WaitFor(() => { a.Read(); return a.ReadFormat.State == FormatState.Complete; }, "reply");
        Assert.True(a.IsReply);
        Assert.False(a.IsError);
        Assert.Equal(ModeCodeList.Config, a.ReadFormat.Data.Mode);
        // An Error command sets IsError and clears IsReply.
        b.WriteFormat.Data.Command = CommandCodeList.Error;
        b.WriteFormat.Data.Error = ErrorCodeList.ConfigIndex;
        b.Write();
        PtyPair.WaitFor(() => { a.Read(); return a.ReadFormat.State == FormatState.Complete; }, "error notice");
        Assert.True(a.IsError);
        Assert.False(a.IsReply);
        Assert.Equal(ErrorCodeList.ConfigIndex, a.ReadFormat.Data.Error);
    }

    [Fact]
    public void RawBytesPassAndPurgeRxDropsWhatArrived()
    {
        // Raw writes bypass framing: 0x55 is not a valid frame start, yet all three bytes arrive
        // unchanged.
        a.Write(new byte[] { 0x55, 0x02, 0xAA });
        var bytes = new byte[3];
        b.Read(bytes);
        Assert.Equal(new byte[] { 0x55, 0x02, 0xAA }, bytes);
        a.Write(new byte[] { 1, 2, 3, 4 });
        // Waits until the four bytes are counted as received, so the purge has something to drop.
        PtyPair.WaitFor(() => { b.GetStatus(); return b.Status.RxBytes == 4; }, "status");
        b.PurgeRx();
        b.GetStatus();
        Assert.Equal(0u, b.Status.RxBytes);
        // With the receive buffer purged, reading a single byte throws AccessException.
        Assert.Equal("受信できません。", Assert.Throws<AccessException>(() => b.Read(bytes, 0, 1)).Message);
    }

    [Fact]
    public void PortMisuseThrowsAccessException()
    {
        // While a port is open, its name and baud rate can't be changed.
        Assert.Equal("オープン中は設定できません。", Assert.Throws<AccessException>(() => a.PortName = "X").Message);
        Assert.Equal("オープン中は設定できません。", Assert.Throws<AccessException>(() => a.Baudrate = 9600).Message);
        a.Close();
        Assert.False(a.IsOpen);
        Assert.Equal("ポートが開いていません。", Assert.Throws<AccessException>(() => a.Close()).Message);
        Assert.Equal("ポートが開いていません。", Assert.Throws<AccessException>(() => a.Write()).Message);
        // No link named NOPORT exists in the folder, so Open fails.
        var missing = new AccessControl { PortName = "NOPORT" };
        Assert.Equal("ポートを開けません。", Assert.Throws<AccessException>(() => missing.Open()).Message);
        missing.Dispose();
        // Dispose can be called twice on a port that never opened without throwing.
        missing.Dispose();
    }
}
