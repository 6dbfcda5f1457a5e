/*
 * Starts Example.exe under mono as a separate process. It checks that the program writes exactly
 * one start line to the log and is still running half a second later.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Configuration;
using Xunit;

namespace Tests
{
    public class ExampleTests
    {
        [Fact]
        public void ExampleStartsShowsTheWizardAndLogs()
        {
            // The expected log line names English, so the language is set before the child process
            // starts, and the old log is removed so the file check below waits for a new one.
            Config.LanguageManager.setCultureString("en-US");
            File.Delete(Config.PathToLogFile);
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.exe") + "\"")
            {
                UseShellExecute = false
            };
            using (Process example = Process.Start(start))
            {
                try
                {
                    // Polls up to 300 times at 100 ms, about 30 seconds, for the child to create
                    // the log.
                    for (int i = 0; i < 300 && !File.Exists(Config.PathToLogFile); i++)
                        Thread.Sleep(100);
                    Assert.Equal(Config.ApplicationName + " started in English" + Environment.NewLine, File.ReadAllText(Config.PathToLogFile));
                    // A short wait, then the process must still be running, so it did not quit as
                    // a second instance or through an error.
                    Thread.Sleep(500);
                    Assert.False(example.HasExited);
                }
                finally
                {
                    // The child is killed in finally, so a failed assertion does not leave it
                    // running.
                    example.Kill();
                }
            }
        }
    }
}
