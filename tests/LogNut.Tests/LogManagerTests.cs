/*
 * These tests drive the static LogManager through three outputs: the console, a log file that
 * rolls by size, by date or not at all, and a named pipe read by a Logger of its own. Records
 * leave through LogManager's background queue, so each test logs first and then polls with WaitFor
 * until a marker record shows up or Patience runs out. xUnit builds a new instance for each test,
 * so the constructor resets the level and prefix flags every time. A test that writes files gets a
 * fresh temporary folder from NewTempFolder, and Dispose deletes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using LogNut;
using Xunit;

namespace LogNut.Tests
{
    // LogManager's settings are static, so every test of it stands in this one class and runs in
    // turn. Records are sent by LogManager's background queue; the tests wait for them, bounded.
    public class LogManagerTests : IDisposable
    {
        /// <summary>
        /// Bounds both WaitFor's polling and the pipe client's Connect timeout, which is 10000 ms.
        /// </summary>
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Holds the folder from the most recent NewTempFolder call, and each test calls it at most
        /// once. It stays null for tests that write no file, and Dispose uses that to decide
        /// whether to delete anything.
        /// </summary>
        private string _folder;

        /// <summary>
        /// Only level and formatting flags are reset here. Output targets and rolling settings are
        /// left as the last test set them, so each test sets the ones it relies on.
        /// </summary>
        public LogManagerTests()
        {
            LogManager.IsLoggingEnabled = true;
            LogManager.IsInfoEnabled = true;
            LogManager.IsDebugEnabled = true;
            LogManager.IsWarnEnabled = true;
            LogManager.IsErrorEnabled = true;
            LogManager.IsShowingPrefix = true;
            LogManager.IsShowingLevelInPrefix = true;
            LogManager.IsAudioOutputEnabled = false;
            LogManager.IsInsertingLineBetweenTraces = false;
            LogManager.IsTruncatingAtEachProgramRun = false;
        }

        [Fact]
        public void OneRecordPerLevelReachesTheConsoleAndADisabledLevelDoesNot()
        {
            // Turns file output off so the console is the only target this test checks.
            LogManager.IsFileOutputEnabled = false;
            var output = new StringWriter();
            TextWriter before = Console.Out;
            Console.SetOut(output);
            // After SetOut, Console.Out is the synchronized wrapper the console writes through,
            // not the StringWriter itself. The read below locks this wrapper so ToString runs
            // between the queue's writes.
            TextWriter synchronizedOut = Console.Out;
            try
            {
                LogManager.Log("info-record");
                LogManager.LogDebug("debug-record");
                LogManager.Warn("warn-record");
                LogManager.LogError("error-record {0}", 7);
                LogManager.LogException("context", new InvalidOperationException("exception-record"));
                // The assertions need debug-record to be present and hidden-record to be absent.
                // So the level must be checked when LogDebug is called, not when the queue sends
                // the record.
                LogManager.IsDebugEnabled = false;
                LogManager.LogDebug("hidden-record");
                // The wait treats this record as the sign that every earlier record has already
                // been written.
                LogManager.Log("last-record");

                string text = WaitFor(() => { lock (synchronizedOut) { return output.ToString(); } }, "last-record");

                Assert.Contains("Info: info-record", text);
                Assert.Contains("Debug: debug-record", text);
                Assert.Contains("Warn: warn-record", text);
                Assert.Contains("Error: error-record 7", text);
                // An exception record is expected as the type name, then its message, then the
                // context text.
                Assert.Contains("Error: InvalidOperationException: exception-record, context", text);
                Assert.DoesNotContain("hidden-record", text);
            }
            finally
            {
                Console.SetOut(before);
                LogManager.IsDebugEnabled = true;
            }
        }

        [Fact]
        public void FileIsRolledAtTheSizeLimitKeepingTheNewestBackups()
        {
            string folder = NewTempFolder();
            LogManager.IsFileOutputEnabled = true;
            LogManager.DefaultFileOutputFolder = folder;
            LogManager.DefaultFileOutputFilename = "size.log";
            // SizeBackup is what the installer sets; it rolls as Size does.
            LogManager.FileRollingMode = RollingMode.SizeBackup;
            // Each record has 50 characters of message plus its prefix, so 12 records exceed 300
            // bytes several times and force several rolls.
            LogManager.MaximumFileSize = 300;
            LogManager.MaxSizeRollBackups = 2;
            string path = Path.Combine(folder, "size.log");

            for (int i = 0; i < 12; i++)
            {
                // The "00" format keeps two digits, so comparing "record 03" with "record 07"
                // ordinally matches their numeric order.
                LogManager.Log("record " + i.ToString("00") + " " + new string('x', 40));
            }
            WaitFor(() => File.Exists(path) ? File.ReadAllText(path) : string.Empty, "record 11");

            // The live file has been rolled, so it stays at or under the limit.
            Assert.True(new FileInfo(path).Length <= 300);
            string newestBackup = File.ReadAllText(path + ".2");
            string olderBackup = File.ReadAllText(path + ".1");
            Assert.DoesNotContain("record 11", newestBackup);
            Assert.True(newestBackup.IndexOf("record ") >= 0 && olderBackup.IndexOf("record ") >= 0);
            // Backup .1 holds older records than .2, so the highest suffix is the newest backup.
            Assert.True(string.CompareOrdinal(FirstRecord(olderBackup), FirstRecord(newestBackup)) < 0);
            Assert.False(File.Exists(path + ".3"));
            // With only two backups kept, the earliest records are dropped, so record 00 is in
            // none of the three files.
            Assert.DoesNotContain("record 00", File.ReadAllText(path) + newestBackup + olderBackup);
        }

        [Fact]
        public void FileIsRolledByDateIntoABackupNamedForItsDay()
        {
            string folder = NewTempFolder();
            LogManager.IsFileOutputEnabled = true;
            LogManager.DefaultFileOutputFolder = folder;
            LogManager.DefaultFileOutputFilename = "date.log";
            LogManager.FileRollingMode = RollingMode.Date;
            LogManager.TimeRollPoint = RollPoint.TopOfDay;
            string path = Path.Combine(folder, "date.log");

            LogManager.Log("yesterday-record");
            WaitFor(() => File.Exists(path) ? File.ReadAllText(path) : string.Empty, "yesterday-record");
            DateTime yesterday = DateTime.Now.AddDays(-1);
            // Backdating the last write makes the next record find a file from an earlier day,
            // which triggers the date roll.
            File.SetLastWriteTime(path, yesterday);

            LogManager.Log("today-record");
            string today = WaitFor(() => File.Exists(path) ? File.ReadAllText(path) : string.Empty, "today-record");

            Assert.DoesNotContain("yesterday-record", today);
            // The backup name puts the file's day, as yyyy-MM-dd, between the base name and the
            // extension.
            string backup = Path.Combine(folder, "date." + yesterday.ToString("yyyy-MM-dd") + ".log");
            Assert.Contains("yesterday-record", File.ReadAllText(backup));
        }

        [Fact]
        public void FileWithoutRollingKeepsEveryRecord()
        {
            string folder = NewTempFolder();
            LogManager.IsFileOutputEnabled = true;
            LogManager.DefaultFileOutputFolder = folder;
            LogManager.DefaultFileOutputFilename = "none.log";
            LogManager.FileRollingMode = RollingMode.None;
            string path = Path.Combine(folder, "none.log");

            LogManager.Log("first-record");
            LogManager.Log("second-record");
            string text = WaitFor(() => File.Exists(path) ? File.ReadAllText(path) : string.Empty, "second-record");

            // Waiting for second-record and then finding first-record shows that nothing was cut
            // from the file in between.
            Assert.Contains("first-record", text);
        }

        [Fact]
        public void EachRecordGoesToTheNextReaderOfTheNamedPipe()
        {
            Logger logger = LogManager.GetLogger("pipeTest");
            logger.IsConsoleOutputEnabled = false;
            logger.IsFileOutputEnabled = false;
            // Turns on only the pipe output for this logger, so each record goes to the pipe
            // alone.
            logger.IsNamedPipeOutputEnabled = true;
            try
            {
                logger.Log("first-pipe-record");
                // Every record is read over a new client connection, so the second read checks
                // that the next reader gets the next record.
                Assert.Equal("first-pipe-record", ReadOneMessageFromThePipe());
                logger.Log("second-pipe-record");
                Assert.Equal("second-pipe-record", ReadOneMessageFromThePipe());
            }
            finally
            {
                logger.IsNamedPipeOutputEnabled = false;
            }
        }

        // Under Mono a reader may reach the pipe of the message before, just as that one closes;
        // it then tries again, a bounded number of times.
        private static string ReadOneMessageFromThePipe()
        {
            // Makes up to five attempts, each with a new client on the local pipe named "LogNut".
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    using (var client = new NamedPipeClientStream(".", "LogNut", PipeDirection.In))
                    {
                        client.Connect((int)Patience.TotalMilliseconds);
                        using (var reader = new StreamReader(client))
                        {
                            string line = reader.ReadLine();
                            // A null line means the server closed the connection without writing.
                            // Attempts one to four try again, and the fifth returns null, which
                            // makes the caller's Assert.Equal fail.
                            if (line != null || attempt == 5)
                            {
                                return line;
                            }
                        }
                    }
                }
                catch (IOException) when (attempt < 5)
                {
                }
                // Waits 50 ms before the next attempt, after a null line or a caught IOException.
                // The IOException filter lets an exception on the fifth attempt propagate.
                Thread.Sleep(50);
            }
        }

        private static string FirstRecord(string text)
        {
            // Returns the first "record NN", for example "record 07". The caller first asserts
            // that "record " appears in the text, because otherwise IndexOf would give -1.
            return text.Substring(text.IndexOf("record "), 9);
        }

        private string NewTempFolder()
        {
            // The "N" format gives 32 hex digits with no dashes, so every test gets a folder of
            // its own.
            _folder = Path.Combine(Path.GetTempPath(), "LogNutTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            return _folder;
        }

        public void Dispose()
        {
            if (_folder != null)
            {
                // Deletes the folder recursively, including backups created by rolling.
                Directory.Delete(_folder, true);
            }
        }

        private static string WaitFor(Func<string> read, string expected)
        {
            // Reads once right away, then every 20 ms until the text contains the expected string
            // or Patience has passed. The Assert then fails a timed-out wait and shows the last
            // text read, and otherwise the method returns that text.
            var clock = Stopwatch.StartNew();
            string text = read();
            while (!text.Contains(expected) && clock.Elapsed < Patience)
            {
                Thread.Sleep(20);
                text = read();
            }
            Assert.Contains(expected, text);
            return text;
        }
    }
}
