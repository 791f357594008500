/*
 * Tests the protocol library: frame assembly in CommunicationFormat, the typed views over a
 * DataFormat, and the code lists that map codes to text. Create takes one byte at a time and moves
 * State from Empty through Incomplete to Complete, or to Error; Feed and ErrorOf wrap that loop.
 * FillAndCheck writes one value through each view and reads it back. It runs both on a DataFormat
 * owned by an AccessFormat and on a standalone one.
 */
using System.Text;
using Lanriro.AdvancedMotorDriver.TypeE;
using Xunit;

public class LibraryTests
{
    static CommunicationFormat Feed(params byte[] bytes)
    {
        // The format is returned in whatever state the last byte left it; a frame error escapes as
        // FormatException.
        var format = new CommunicationFormat();
        foreach (var b in bytes) format.Create(b);
        return format;
    }

    /// <summary>
    /// Turns a FormatException into its code and checks that the parser went to Error. A byte
    /// sequence that ends without an error, complete or not, yields None.
    /// </summary>
    static int ErrorOf(params byte[] bytes)
    {
        var format = new CommunicationFormat();
        try
        {
            foreach (var b in bytes) format.Create(b);
        }
        catch (FormatException e)
        {
            Assert.Equal(FormatState.Error, format.State);
            return e.ErrorCode;
        }
        return FormatException.None;
    }

    [Fact]
    public void CreateBuildsAFrameByteByByte()
    {
        var format = new CommunicationFormat();
        Assert.Equal(FormatState.Empty, format.State);
        format.Create(0x02);
        Assert.Equal(FormatState.Incomplete, format.State);
        // Id 7, length 2, then two data bytes; the frame stays incomplete until the checksum byte
        // arrives.
        foreach (var b in new byte[] { 7, 2, 0x91, 0x05 }) format.Create(b);
        Assert.Equal(FormatState.Incomplete, format.State);
        // The checksum is the sum of id, length and data: 7 + 2 + 0x91 + 0x05 = 0xA5, which fits
        // in one byte.
        format.Create((byte)(7 + 2 + 0x91 + 0x05));
        Assert.Equal(FormatState.Complete, format.State);
        Assert.Equal(7, format.ID);
        Assert.Equal(new byte[] { 0x91, 0x05 }, format.Data);
        // The next byte starts the next frame.
        format.Create(0x02);
        Assert.Equal(FormatState.Incomplete, format.State);
        // Starting a new frame drops the previous frame's data.
        Assert.Null(format.Data);
    }

    [Fact]
    public void CreateReportsEachFrameError()
    {
        // A frame must open with 0x02; any other first byte is rejected at once.
        Assert.Equal(FormatException.Invalid, ErrorOf(0x55));
        // Lengths 0 and 9 are rejected, while lengths 1 and 2 are accepted in the other cases.
        Assert.Equal(FormatException.Length, ErrorOf(0x02, 1, 0));
        Assert.Equal(FormatException.Length, ErrorOf(0x02, 1, 9));
        // Checksum example: id 1 + length 1 + data 5 = 7, so a checksum of 0 fails and 7 completes
        // the frame.
        Assert.Equal(FormatException.CheckSum, ErrorOf(0x02, 1, 1, 5, 0));
        Assert.Equal(FormatException.None, ErrorOf(0x02, 1, 1, 5, 7));
        Assert.Equal("チェックサムが違います。", new FormatException(FormatException.CheckSum).Message);
    }

    static void FillAndCheck(DataFormat data)
    {
        data.Command = CommandCodeList.ConfigSet;
        data.Index = ConfigParameterIndexList.ReplyPeriod;
        data.ControlValue = -123456;
        data.ReplyStart = ReplyStartCodeList.Start;
        data.Test.EchoData = new byte[] { 1, 2, 3, 4, 5, 6, 7 };
        data.Test.BlinkPeriod = 500;
        data.Product.HardwareVersion = 0x010203;
        data.Product.TypeName = "AB12";
        data.Config.MasterBaudRate = 115200;
        data.Config.NegativeMax = -1000;
        data.Config.ReplyPeriod = 100;
        data.Control.Output = -500;
        data.Control.Relative = -42;
        Assert.Equal(CommandCodeList.ConfigSet, data.Command);
        Assert.Equal(ConfigParameterIndexList.ReplyPeriod, data.Index);
        Assert.Equal(-123456, data.ControlValue);
        Assert.Equal(ReplyStartCodeList.Start, data.ReplyStart);
        // Echo data keeps six bytes; the seventh byte written is dropped.
        Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, data.Test.EchoData);
        Assert.Equal(500, data.Test.BlinkPeriod);
        // One version part per byte: 0x010203 reads back as "1.2.3".
        Assert.Equal("1.2.3", data.Product.ToVersionString(data.Product.HardwareVersion));
        Assert.Equal("AB12", data.Product.TypeName);
        Assert.Equal(115200u, data.Config.MasterBaudRate);
        Assert.Equal(-1000, data.Config.NegativeMax);
        Assert.Equal(100, data.Config.ReplyPeriod);
        Assert.Equal(-500, data.Control.Output);
        Assert.Equal(-42, data.Control.Relative);
    }

    [Fact]
    public void ParametersKeepTheirValuesAloneAndInsideAnAccessFormat()
    {
        var format = new AccessFormat();
        Assert.Equal(FormatState.Empty, format.State);
        Assert.Equal(DataFormat.ParameterIndexNone, format.Data.Index);
        FillAndCheck(format.Data);
        format.ID = 9;
        Assert.Equal(9, format.ID);
        FillAndCheck(new DataFormat());
        // A view kept from a dropped DataFormat keeps its block alive (made on a thread that ends, so
        // no stack slot holds the DataFormat).
        System.WeakReference owner = null;
        ConfigParameter kept = null;
        // The DataFormat is created and dropped inside the thread, so after Join only the Config
        // view held in kept refers to it.
        var maker = new System.Threading.Thread(() => { var data = new DataFormat(); owner = new System.WeakReference(data); kept = data.Config; });
        maker.Start();
        maker.Join();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        // The DataFormat survives a full collection because the view kept from it still references
        // it.
        Assert.True(owner.IsAlive);
        // Keeps kept reachable up to here; without this the JIT may treat it as dead before the
        // collection, and the check would no longer test the view.
        System.GC.KeepAlive(kept);
        var config = new ConfigParameter { ControlMethod = ControlMethodCodeList.Position, ControlPeriod = 10 };
        Assert.Equal(ControlMethodCodeList.Position, config.ControlMethod);
        Assert.Equal(10, config.ControlPeriod);
        var control = new ControlParameter { State = ControlStateCodeList.MotorBrake, Absolute = 7 };
        Assert.Equal(ControlStateCodeList.MotorBrake, control.State);
        Assert.Equal(7, control.Absolute);
        var test = new TestItem { EchoData = new byte[] { 9 } };
        Assert.Equal(new byte[] { 9 }, test.EchoData);
        var product = new ProductInfomation { SerialNumber = "0001" };
        Assert.Equal("0001", product.SerialNumber);
        // A two-character type name throws FormatException, while the four-character one above was
        // accepted.
        Assert.Throws<FormatException>(() => product.TypeName = "AB");
    }

    [Fact]
    public void CodeListsAnswer()
    {
        Assert.Equal("モードの変更", CommandCodeList.FindText(CommandCodeList.ModeSet));
        // Text lookup accepts a command's reply code as well as its request code.
        Assert.Equal("モードの変更", CommandCodeList.FindText(CommandCodeList.ToReply(CommandCodeList.ModeSet)));
        Assert.Equal("エラー", CommandCodeList.FindText(CommandCodeList.Error));
        Assert.Equal(CommandCodeList.ReplyStart, CommandCodeList.FindCode("定期応答の開始・終了"));
        // ModeSet's reply code is 0x87, and ToRequest maps it back to ModeSet.
        Assert.Equal(0x87, CommandCodeList.ToReply(CommandCodeList.ModeSet));
        Assert.Equal(CommandCodeList.ModeSet, CommandCodeList.ToRequest(0x87));
        Assert.Equal(64000000, SystemClockCodeList.ToHz(SystemClockCodeList.F64_0000MHz));
        Assert.Equal(58982400, SystemClockCodeList.ToHz(SystemClockCodeList.F58_9824MHz));
        Assert.Equal(58.9824, SystemClockCodeList.ToMHz(SystemClockCodeList.F58_9824MHz));
        // An unknown clock code gives 0.0 MHz without throwing, whereas ModeCodeList.FindText
        // throws for 99.
        Assert.Equal(0.0, SystemClockCodeList.ToMHz(9));
        Assert.Equal("応答モードに問題があります。", ErrorCodeList.FindText(ErrorCodeList.ControlReplyMode));
        Assert.Equal(ControlParameterIndexList.Relative, ControlParameterIndexList.FindCode("エンコーダの相対値カウント"));
        Assert.Throws<System.IndexOutOfRangeException>(() => ModeCodeList.FindText(99));
    }
}
