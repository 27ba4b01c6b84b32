using System;
using System.IO;
using Xunit;

namespace TaskTracker.Tests
{
    public class LogWriterTests
    {
        [Fact]
        public void ErrorEntryIsWrittenToTheLogFileInTheSetFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tt-log-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            LogWriter.LogWriter.SetLogPath(dir);

            LogWriter.LogWriter.WriteErrorLogEntry(new InvalidOperationException("outer", new ArgumentException("disk is full")));

            string text = File.ReadAllText(Path.Combine(dir, "Error.log"));
            Assert.Contains("disk is full", text);
        }
    }
}
