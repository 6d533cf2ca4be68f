/*
 * Exercises the core library against real side effects: Mono's file-based event log in a
 * per-process temp folder, registry keys in a test subtree of the local machine hive, the
 * launch-PID record, the XML serialization helpers and a timed wait on a task. InitLogging must
 * run before any Logging call in a test, because it points Mono at the folder that EventLogText
 * later reads back. Message boxes raised by the library are collected by ModalCloser, and the
 * tests search its collected text. NewKey gives each registry test an emptied key, so values left
 * by an earlier run cannot leak into the assertions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZenroTo.Core.Bases;
using ZenroTo.Core.Event;
using ZenroTo.Core.Extensions;
using ZenroTo.Core.Multithreading;
using ZenroTo.Core.ProcessEx;
using ZenroTo.Core.RegistryHelper;
using ZenroTo.Core.Serializers;

namespace ClientApps.Tests.Core
{
    public class CoreTests
    {
        /// <summary>
        /// The process id in the folder name keeps the logs of concurrently running test processes
        /// apart. Entries from earlier tests in the same process stay in the folder, so the
        /// assertions use Contains.
        /// </summary>
        internal static readonly string EventDir = Path.Combine(Path.GetTempPath(), "spfi-events-" + Process.GetCurrentProcess().Id);

        /// <summary>Журнал событий Mono в файлах, источник "ClientApps.Tests"</summary>
        internal static void InitLogging()
        {
            // Set before Initialize so that Mono's event log, configured by this variable, stores
            // entries as files under EventDir.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + EventDir);
            Logging.Instance.Initialize("ClientApps.Tests", "Тесты");
        }

        /// <summary>
        /// Joins every entry file of the log subfolder with newlines. It returns an empty string
        /// until the first entry creates the folder, so the polling loops can call it from the
        /// start.
        /// </summary>
        internal static string EventLogText()
        {
            var dir = Path.Combine(EventDir, "NORNELINEvents");
            return Directory.Exists(dir) ? string.Join("\n", Directory.GetFiles(dir).Select(File.ReadAllText)) : "";
        }

        private static RegistryKey NewKey(string name)
        {
            // Passing false for throwOnMissingSubKey lets the first run through, when the key does
            // not exist yet.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\ClientAppsTests\" + name, false);
            return Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ClientAppsTests\" + name);
        }

        private class Option : OptionBase
        {
            /// <summary>
            /// Passes the value name and a prefixed second name to the base constructor; only the
            /// first is checked below, as the registry value name.
            /// </summary>
            public Option(RegistryKey key, string name) : base(key, name, "u_" + name) { }
        }

        [Fact]
        public void Logging_WritesEntriesWithDetails_AndPutsAsync()
        {
            InitLogging();
            Logging.Instance.WriteError("ошибка-1", "деталь-1", "деталь-2");
            Logging.Instance.WriteWarning("предупреждение-1");
            Logging.Instance.Put("сообщение-put", "деталь-put", EventLogEntryType.Information);
            // Put is not waited on by the caller, so the loop polls up to 50 times at 100 ms,
            // about five seconds, until its message appears.
            for (int i = 0; i < 50 && !EventLogText().Contains("сообщение-put"); i++) Thread.Sleep(100);
            var log = EventLogText();
            // Details follow the message, each on its own line.
            Assert.Contains("ошибка-1\nдеталь-1\nдеталь-2", log);
            Assert.Contains("предупреждение-1", log);
            Assert.Contains("сообщение-put\nдеталь-put", log);
        }

        [Fact]
        public void Logging_WithBoxAndPutException_ShowBoxAndLog()
        {
            InitLogging();
            using (var boxes = new ModalCloser())
            {
                Logging.Instance.WriteErrorWithBox("ошибка-с-окном", "подробно");
                Logging.Instance.Put(new InvalidOperationException("исключение-put"));
                // The box for the exception is also shown asynchronously, so its text is polled
                // for in the same way as the log.
                for (int i = 0; i < 50 && !boxes.All.Contains("исключение-put"); i++) Thread.Sleep(100);
                // The expected text starts with the display name passed to Initialize and a '|',
                // so the box content carries that name ahead of the message.
                Assert.Contains("Тесты|ошибка-с-окном\nподробно", boxes.All);
                Assert.Contains("исключение-put", boxes.All);
            }
            // Showing a box does not replace logging: both messages also reach the event log, and
            // the exception appears with its full type name.
            Assert.Contains("ошибка-с-окном\nподробно", EventLogText());
            Assert.Contains("System.InvalidOperationException: исключение-put", EventLogText());
        }

        [Fact]
        public void Options_GetAndSetTypedValues_ThroughLazyOptions()
        {
            using (var key = NewKey("Options"))
            {
                // SetValue and GetValue are called on the Lazy wrapper itself, so the option
                // object is created on first use rather than here.
                var number = new Lazy<OptionBase>(() => new Option(key, "Number"));
                number.SetValue(42);
                Assert.Equal(42, number.GetValue<int>());
                // Get returns the stored value as text, while the registry holds it as a DWORD.
                Assert.Equal("42", number.Value.Get());
                Assert.Equal(RegistryValueKind.DWord, key.GetValueKind("Number"));

                var text = new Lazy<OptionBase>(() => new Option(key, "Text"));
                text.SetValue("путь");
                Assert.Equal("путь", text.GetValue<string>());
                Assert.Equal(0, text.GetValue<int>());   // не тот тип — значение по умолчанию
            }
        }

        [Fact]
        public void RegistryEx_ReadsValuesAndKeys_ReportsMissingAndWrongType()
        {
            InitLogging();
            using (var key = NewKey("RegEx"))
            using (var boxes = new ModalCloser())
            {
                key.SetValue("Count", 7);
                key.CreateSubKey("Sub").Close();
                // An existing value is returned as stored; a missing one yields the supplied
                // default, 5, without an error.
                Assert.Equal(7, key.GetValueEx<int>("Count", 0));
                Assert.Equal(5, key.GetValueEx<int>("Absent", 5));
                // The lowercase name finds subkey Sub, matching the registry's case-insensitive
                // key names.
                Assert.True(key.IsKeyExistEx("sub"));
                Assert.False(key.IsKeyExistEx("None"));
                Assert.True(RegGetter.IsKeyExist(key, "Sub"));
                // A non-null key comes back unchanged and the path is ignored; only a null
                // receiver opens the path, and the caller then disposes that key.
                Assert.Same(key, key.GetOrOpenEx("ignored"));
                using (var opened = ((RegistryKey)null).GetOrOpenEx(@"SOFTWARE\ClientAppsTests\RegEx"))
                    Assert.Equal(7, opened.GetValue("Count"));

                // Count2 is absent and the default is a string that cannot serve as an int, so 0
                // is returned and a box naming the value and System.Int32 is shown, as checked
                // below.
                Assert.Equal(0, key.GetValueEx<int>("Count2", "строка"));
                Assert.Null(key.GetValueEx("Absent"));
                // A missing key surfaces as NullReferenceException after a box with the key path
                // has been shown.
                Assert.Throws<NullReferenceException>(() => RegGetter.GetKeyWithCheck(@"SOFTWARE\ClientAppsTests\None"));
                Assert.Throws<ArgumentException>(() => RegGetter.GetKeyWithCheck(new string('a', 300)));   // имя длиннее 255: ошибка реестра как есть
                Assert.Contains("Count2", boxes.All);
                Assert.Contains("System.Int32", boxes.All);
                Assert.Contains("Absent", boxes.All);
                Assert.Contains(@"SOFTWARE\ClientAppsTests\None", boxes.All);
            }
        }

        [Fact]
        public void Launcher_RegistersAndDeregistersOwnPid()
        {
            using (var key = NewKey("Launch"))
            {
                Assert.True(Launcher.RegisterLaunch(key));
                Assert.Equal(Process.GetCurrentProcess().Id, key.GetValue("LaunchedPid"));
                Assert.True(Launcher.DeregisterLaunch(key));
                Assert.Null(key.GetValue("LaunchedPid"));
                // A second deregistration finds no value and reports false.
                Assert.False(Launcher.DeregisterLaunch(key));

                using (Process gone = Process.Start("true"))   // PID прежнего запуска, завершившегося сбоем
                {
                    // Waiting for exit ensures that the stored PID belongs to no running process
                    // when RegisterLaunch checks it.
                    gone.WaitForExit();
                    key.SetValue("LaunchedPid", gone.Id);
                }
                // A stale PID is overwritten with the current one, and registration still
                // succeeds.
                Assert.True(Launcher.RegisterLaunch(key));
                Assert.Equal(Process.GetCurrentProcess().Id, key.GetValue("LaunchedPid"));

                using (Process other = Process.Start("sleep", "30"))   // PID занят другой программой
                {
                    key.SetValue("LaunchedPid", other.Id);
                    // A PID held by a live, unrelated process is also replaced, and that process
                    // keeps running, as HasExited shows.
                    Assert.True(Launcher.RegisterLaunch(key));
                    Assert.Equal(Process.GetCurrentProcess().Id, key.GetValue("LaunchedPid"));
                    Assert.False(other.HasExited);
                    other.Kill();
                }
            }
        }

        public class Doc { public string Name; public int Size; }

        [Fact]
        public void XmlSerializer_RoundTripsFileAndString_BadInputGivesDefault()
        {
            var file = Path.GetTempFileName();
            XmlSerializerHelper.XmlSerializeToFile(new Doc { Name = "БИСС", Size = 3 }, file);
            Assert.Equal("БИСС", XmlSerializerHelper.XmlDeserializeFromFile<Doc>(file).Name);
            var text = XmlSerializerHelper.XmlSerializeToString(new Doc { Size = 9 });
            Assert.Equal(9, XmlSerializerHelper.XmlDeserializeFromString<Doc>(text).Size);
            // Input with a DOCTYPE declaration yields null rather than an object or an exception.
            Assert.Null(XmlSerializerHelper.XmlDeserializeFromString<Doc>("<!DOCTYPE x [<!ENTITY e 'y'>]><Doc/>"));
            // A missing file also gives null.
            Assert.Null(XmlSerializerHelper.XmlDeserializeFromFile<Doc>(file + ".none"));
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))   // файл открыт другим только на чтение
                Assert.Equal("БИСС", XmlSerializerHelper.XmlDeserializeFromFile<Doc>(file).Name);
            // Writing is stricter than reading: a missing target folder throws
            // DirectoryNotFoundException instead of returning quietly.
            Assert.Throws<DirectoryNotFoundException>(() => XmlSerializerHelper.XmlSerializeToFile(new Doc(), Path.Combine(file + ".none", "doc.xml")));
        }

        [Fact]
        public void ExecuteAsync_WaitsForTaskUpToTimeout()
        {
            bool done = false;
            // With a 5000 ms limit the 200 ms task completes, so done is already set when
            // ExecuteAsync returns.
            AsyncExecute.ExecuteAsync(() => { Thread.Sleep(200); return done = true; }, 5000);
            Assert.True(done);
            var sw = Stopwatch.StartNew();
            // The 3000 ms task exceeds the 100 ms limit. The 2000 ms bound shows that the call
            // returned on timeout rather than waiting for the task.
            AsyncExecute.ExecuteAsync(() => { Thread.Sleep(3000); return true; }, 100);
            Assert.True(sw.ElapsedMilliseconds < 2000);
        }
    }
}
