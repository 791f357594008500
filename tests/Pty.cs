/*
 * Starts socat with two raw, non-echoing pseudo-terminals linked under the two given names in the
 * working folder, then waits until both links exist. WaitFor is the polling helper used by all the
 * serial tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

/// <summary>A socat pseudo-terminal pair with its two links in the current folder.</summary>
public sealed class PtyPair : IDisposable
{
    readonly Process socat;
    public readonly string A, B;

    public PtyPair(string a, string b)
    {
        A = a;
        B = b;
        // Links left from an earlier run are removed, so the wait below sees only the new ones.
        File.Delete(a);
        File.Delete(b);
        socat = Process.Start(new ProcessStartInfo("socat", $"pty,link={a},raw,echo=0 pty,link={b},raw,echo=0") { UseShellExecute = false });
        WaitFor(() => File.Exists(a) && File.Exists(b), "socat links");
    }

    public static void WaitFor(Func<bool> done, string what, int milliseconds = 5000)
    {
        var watch = Stopwatch.StartNew();
        while (!done())
        {
            // Polls every 10 ms and throws TimeoutException carrying the name of what was awaited.
            if (watch.ElapsedMilliseconds > milliseconds) throw new TimeoutException(what);
            Thread.Sleep(10);
        }
    }

    public void Dispose()
    {
        if (!socat.HasExited) socat.Kill();
        socat.WaitForExit();
    }
}
