/*
 * Tests the logging, counting and timing helpers of the standard library. The assembly attribute
 * below turns off parallel runs for the whole test assembly, which the other test classes need:
 * they redirect Console.Out for the process and reuse fixed link names in the working folder.
 * NewLogger builds a logger whose format puts the time, a '#' and the bracketed type before the
 * message, with one visible and one hidden type.
 */
using System;
using System.Threading;
using Lanriro.Libraries.Standard;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StandardTests
{
    static Logger NewLogger(int capacity)
    {
        // Text outside quotes is a DateTime format; 'type' and 'message' are replaced by the
        // entry's fields.
        var log = new Logger { Capacity = capacity, Format = "HH:mm:ss # ['type'] 'message'" };
        log.Types.Add("情\u3000報");
        log.Types.Add("隠", false);
        return log;
    }

    [Fact]
    public void GetLineFormatsTheTimeTypeAndText()
    {
        var log = NewLogger(10);
        var item = new LogMessage("情\u3000報", "接続") { CreateDateTime = new DateTime(2026, 1, 2, 12, 34, 56) };
        Assert.Equal("12:34:56 # [情\u3000報] 接続", log.GetLine(item));
        // Outside the quotes, s is the seconds specifier, so 56 follows the message.
        Assert.Equal("接続56", log.GetLine("'message's", item));
        // An entry of a hidden type gives no line.
        Assert.Null(log.GetLine(new LogMessage("隠", "x")));
    }

    [Fact]
    public void LinesAreTrimmedToCapacityRotatedAndSkipInvisibleTypes()
    {
        var log = NewLogger(2);
        log.Logging("情\u3000報", "a");
        log.Logging("隠", "hidden");
        log.Logging("情\u3000報", "b");
        log.Logging("情\u3000報", "c");
        // Four stored (limit 2 x 2 types), three visible, the newest two shown.
        Assert.Equal(4, log.Messages.Count);
        Assert.Equal(2, log.Count);
        var lines = log.GetLines("'message'");
        Assert.Equal(new[] { "b", "c" }, lines);
        // GetLines(start, count) counts from the shown lines and clips count to what remains;
        // starting at 2 of 2 gives null.
        Assert.Equal(new[] { "c" }, log.GetLines("'message'", 1, 5));
        Assert.Null(log.GetLines("'message'", 2, 1));
        Assert.Equal("b" + Environment.NewLine + "c" + Environment.NewLine, log.GetText("'message'"));
        log.Logging("情\u3000報", "d");
        Assert.Equal(4, log.Messages.Count);
        // Rotation dropped the oldest entry, "a", and the hidden entry is now first.
        Assert.Equal("hidden", log.Messages[0].Text);
        log.IsRotate = false;
        log.Logging("情\u3000報", "e");
        // With rotation off, a full log drops new entries, so "e" never appears.
        Assert.Equal(new[] { "c", "d" }, log.GetLines("'message'"));
        log.Clear();
        // An unregistered type is shown like a visible one.
        log.Logging("未登録", "f");
        Assert.Equal(1, log.Count);
        Assert.Equal(new[] { "f" }, log.GetLines("'message'"));
        Assert.Throws<ArgumentOutOfRangeException>(() => log.GetLines(-1, 1));
        // A logger left with its default settings throws on Logging.
        Assert.Throws<InvalidOperationException>(() => new Logger().Logging("情\u3000報", "x"));
    }

    [Fact]
    public void MessageListFindsAndRemovesByTypeAndText()
    {
        var list = new LogMessageList();
        list.Add("A", "1");
        list.Add("B", "2");
        list.Add("A", "3");
        Assert.Equal("1", list.Find("A").Text);
        Assert.Equal("3", list.FindLast("A").Text);
        Assert.False(list.Exists("C"));
        // Remove matches type and text together; "B" with text "1" matches nothing and leaves the
        // list unchanged.
        list.Remove("A", "3");
        Assert.Equal(2, list.Count);
        Assert.Equal("1", list.FindLast("A").Text);
        list.Remove("B", "1");
        Assert.Equal(2, list.Count);
        var types = new LogTypeDictionary();
        types.Add("A");
        // Adding a type that is already present throws, whatever its visibility flag.
        Assert.Throws<ArgumentException>(() => types.Add("A", false));
    }

    [Fact]
    public void CounterStopsAtItsBounds()
    {
        var counter = new Counter { Maximum = 2 };
        counter.Increment();
        Assert.False(counter.IsFull);
        Assert.False(counter.IsEmpty);
        counter.Increment();
        // Increment stops at Maximum, so the third call leaves 2; Decrement likewise stops at 0.
        counter.Increment();
        Assert.True(counter.IsFull);
        Assert.Equal(2, counter.Value);
        counter.Decrement();
        Assert.False(counter.IsFull);
        counter.Decrement();
        counter.Decrement();
        Assert.True(counter.IsEmpty);
        Assert.Equal(0, counter.Value);
    }

    [Fact]
    public void AlarmWatchAlarmsOnceItsTimeHasPassed()
    {
        var watch = new AlarmWatch { AlarmMilliseconds = 500 };
        watch.Start();
        Assert.False(watch.IsAlarm());
        // 600 ms passes the 500 ms alarm time with a margin for timer granularity.
        Thread.Sleep(600);
        Assert.True(watch.IsAlarm());
    }
}
