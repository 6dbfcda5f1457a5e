/*
 * Checks that Logging appends text and exception lines to Config.PathToLogFile, and that it starts
 * the file anew once the file has grown past 10240 bytes.
 */
using System;
using System.IO;
using Configuration;
using MyLog;
using Xunit;

namespace Tests
{
    public class LogTests
    {
        [Fact]
        public void LogAppendsAndStartsAnewPast10240Bytes()
        {
            File.Delete(Config.PathToLogFile);
            Logging.Log("first");
            Logging.Log(new InvalidOperationException("second"));
            string log = File.ReadAllText(Config.PathToLogFile);
            Assert.StartsWith("first" + Environment.NewLine + "System.InvalidOperationException: second", log);

            // A file of exactly 10240 bytes is still appended to, giving 10240 + 4 + the newline's
            // length in bytes.
            File.WriteAllText(Config.PathToLogFile, new string('x', 10240));
            Logging.Log("kept");
            Assert.Equal(10240 + "kept".Length + Environment.NewLine.Length, new FileInfo(Config.PathToLogFile).Length);

            // The file is now larger than 10240 bytes, so this entry replaces the whole content.
            Logging.Log("anew");
            Assert.Equal("anew" + Environment.NewLine, File.ReadAllText(Config.PathToLogFile));
        }
    }
}
