/*
 * Starts the built app as its own dotnet process, checks that its first output line names both
 * registered nodes, then sends SIGINT and expects exit code 0 within five seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace JitterTest.Tests;

public class AppTests
{
    [DllImport("libc", SetLastError = true)]
    private static extern int kill(int pid, int signal);

    [Fact]
    public void TheAppStartsWithItsNodesAndStopsOnCtrlC()
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "JitterTest.dll")) { RedirectStandardOutput = true };
        using var app = Process.Start(start)!;

        var line = app.StandardOutput.ReadLine();
        Assert.Contains("VVVV.Value.JitterMatrixEncoderVL", line);
        Assert.Contains("VVVV.Value.JitterTestApplication", line);
        Assert.False(app.HasExited);

        // Signal 2 is SIGINT, which .NET raises as Console.CancelKeyPress.
        Assert.Equal(0, kill(app.Id, 2));
        Assert.True(app.WaitForExit(5000));
        Assert.Equal(0, app.ExitCode);
    }
}
