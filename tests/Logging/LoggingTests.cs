/*
 * Runs the logging library against temporary folders and reads back the files it writes. Writing
 * happens in the background, so WaitForLogs polls the folder until a condition on the text holds
 * or 20 seconds pass. One test goes through the static LogManager after clearing its cached
 * instance; the other uses a LoggerManager directly to check that a full file rolls over.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using MivaTro.Enterprise.Logging;
using MivaTro.Enterprise.Logging.Logger;
using Xunit;

namespace Shout.Tests.Logging
{
    public class LoggingTests
    {
        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "core-log-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string[] ReadLogs(string folder)
        {
            // Files are sorted by path so they come in a stable order; the rollover test treats
            // every file but the last as full.
            return Directory.GetFiles(folder, "*.log", SearchOption.AllDirectories).OrderBy(f => f).Select(file =>
            {
                // FileShare.ReadWrite lets a file be read while the logger still holds it open for
                // writing.
                using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }).ToArray();
        }

        private static string[] WaitForLogs(string folder, Func<string[], bool> done)
        {
            // After 20 seconds the last read is returned even if done never held, so the
            // assertions report what was actually found.
            var end = DateTime.Now.AddSeconds(20);
            var logs = new string[0];
            while (DateTime.Now < end)
            {
                logs = Directory.Exists(folder) ? ReadLogs(folder) : new string[0];
                if (done(logs))
                {
                    break;
                }
                Thread.Sleep(100);
            }
            return logs;
        }

        [Fact]
        public void LogManagerSetUpFromSavedSettingsWritesLines()
        {
            var folder = NewFolder();
            var settingsFile = Path.Combine(folder, "LoggerSettings.xml");
            var settings = new LoggerSettings("ShoutTest") { RootLogFolder = Path.Combine(folder, "Logs") };
            settings.ExcludeCategories.Add("Secret");
            // Save only overwrites a file that exists.
            File.WriteAllText(settingsFile, string.Empty);
            settings.Save(settingsFile);

            // The private static manager field is cleared so that GetLogManager builds a new
            // instance from the settings file instead of returning one set up by another test.
            typeof(LogManager).GetField("manager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // The settings passed here are a second object without the custom folder; the lines
            // are looked for under Logs, which only the saved file names.
            LogManager.GetLogManager("ShoutTest", LoggerType.ServiceLogger, settingsFile, new LoggerSettings("ShoutTest"));
            LogManager.Log("MainWindow", "Starting SHOUT", LogLevel.Default);
            // Secret is an excluded category in the saved settings, so this line must not appear.
            LogManager.Log("Secret", "hidden", LogLevel.Debug);
            LogManager.Log("Player", "cue", LogLevel.All);
            LogManager.LogMachineMetrics();

            var text = string.Concat(WaitForLogs(Path.Combine(folder, "Logs"), logs => string.Concat(logs).Contains("Machine Metrics")));
            Assert.Contains("Default\t", text);
            Assert.Contains("MainWindow\tStarting SHOUT", text);
            Assert.Contains("All\t", text);
            Assert.DoesNotContain("hidden", text);
            // The machine has been up at least as long as this process.
            var uptime = TimeSpan.Parse(Regex.Match(text, "Uptime: (\\S+)").Groups[1].Value);
            // Uptime is parsed from the Machine Metrics text, and the second argument shows its
            // value if the assertion fails.
            Assert.True(uptime >= DateTime.Now - Process.GetCurrentProcess().StartTime, uptime.ToString());
        }

        [Fact]
        public void FullLogFileRollsOverToANewFile()
        {
            var folder = NewFolder();
            var manager = new LoggerManager("ShoutRoll");
            // The settings file does not exist, so the given settings are used and none is
            // written. At 300 bytes, six lines of 85 characters plus their other fields need more
            // than one file.
            manager.SetConfigFile(Path.Combine(folder, "missing.xml"), new LoggerSettings("ShoutRoll") { RootLogFolder = folder, MaxLogFileSize = 300 });
            manager.Initialize();
            Assert.False(File.Exists(Path.Combine(folder, "missing.xml")));

            for (var i = 0; i < 6; i++)
            {
                manager.Log("Roll", "line" + i + new string('x', 80));
            }

            var logs = WaitForLogs(folder, l => string.Concat(l).Contains("line5"));
            Assert.True(logs.Length >= 2, "expected a rollover, got " + logs.Length + " file(s)");
            // Each line appears in exactly one file, so nothing is lost or written twice across a
            // rollover.
            Assert.All(Enumerable.Range(0, 6), i => Assert.Single(logs, log => log.Contains("line" + i)));
            // Every file but the last is expected to have reached the size limit before the next
            // one was started.
            Assert.All(logs.Take(logs.Length - 1), log => Assert.True(log.Length >= 300));
        }
    }
}
