/*
 * Builds a temporary tree with SYSTEM and BIN folders, each holding files and a crc.sfv list, and
 * points CRC_BASE_DIR at it. The tests check the CRC singleton against this tree: CheckCrc results
 * with their event log text, the periodic monitor with its CRCFailed event, and the error logged
 * when the checksum library cannot be loaded in a separate AppDomain. CRC.Instance is shared
 * between tests, so the monitor test stops the monitor and detaches its handler in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using ClientApps.Tests.Core;
using ZenroTo.Wrapper.Native;

namespace ClientApps.Tests.WrapperNative
{
    public class CrcTests : IDisposable
    {
        private readonly string baseDir = Path.Combine(Path.GetTempPath(), "crc-" + Guid.NewGuid().ToString("N"));

        /// <summary>SYSTEM и BIN с файлами и их списками CRC-32 (crc.sfv)</summary>
        public CrcTests()
        {
            CoreTests.InitLogging();
            Environment.SetEnvironmentVariable("CRC_BASE_DIR", baseDir);
            Directory.CreateDirectory(Path.Combine(baseDir, "SYSTEM"));
            Directory.CreateDirectory(Path.Combine(baseDir, "BIN"));
            File.WriteAllText(Path.Combine(baseDir, "SYSTEM", "check.dat"), "123456789");
            // Each sfv line holds a file name and its CRC-32. CBF43926 is the standard CRC-32
            // check value of "123456789", and the line starting with ';' is a comment.
            File.WriteAllText(Path.Combine(baseDir, "SYSTEM", "crc.sfv"), "; SYSTEM\ncheck.dat CBF43926\n");
            File.WriteAllText(Path.Combine(baseDir, "BIN", "prog 1.exe"), "The quick brown fox jumps over the lazy dog");
            // This entry has a name with a space and a lowercase hex value; 414fa339 is the
            // well-known CRC-32 of this sentence.
            File.WriteAllText(Path.Combine(baseDir, "BIN", "crc.sfv"), "prog 1.exe 414fa339\n");
        }

        public void Dispose()
        {
            Directory.Delete(baseDir, true);
        }

        [Fact]
        public void CheckCrc_OkWhenFilesMatch_ErrorNamingTheFailingCheck()
        {
            Assert.Equal(CRC.CRCStatus.Ok, CRC.Instance.CheckCrc());

            // One added byte changes the CRC, so the SYSTEM check returns 1 (Fail) and the log
            // names it.
            File.AppendAllText(Path.Combine(baseDir, "SYSTEM", "check.dat"), "0");
            Assert.Equal(CRC.CRCStatus.Error, CRC.Instance.CheckCrc());
            Assert.Contains("Нарушена целостность ПО. Контрольная сумма файлов не совпадает.\nCrcSysFiles, код возврата: 1 (Fail). ", CoreTests.EventLogText());

            // BIN now lacks a listed file and holds an unlisted one, so the log reports return
            // code 4 for BIN after the SYSTEM check, which still fails.
            File.Delete(Path.Combine(baseDir, "BIN", "prog 1.exe"));
            File.WriteAllText(Path.Combine(baseDir, "BIN", "other.dll"), "");
            Assert.Equal(CRC.CRCStatus.Error, CRC.Instance.CheckCrc());
            Assert.Contains("CrcSysFiles, код возврата: 1 (Fail). CrcForBinDir, код возврата: 4 (CantFindAllFiles). ", CoreTests.EventLogText());
        }

        [Fact]
        public void Monitor_RaisesCRCFailedEveryInterval_UntilStopped()
        {
            int failures = 0;
            // The counter uses Interlocked because the handler may run off the test thread.
            EventHandler onFailed = (s, e) => Interlocked.Increment(ref failures);
            CRC.Instance.CRCFailed += onFailed;
            try
            {
                // While the files match, 300 ms of checks every 50 ms must raise nothing.
                CRC.Instance.StartMonitor(50);
                Thread.Sleep(300);
                Assert.Equal(0, failures);

                File.WriteAllText(Path.Combine(baseDir, "BIN", "prog 1.exe"), "changed");
                // Waits up to 50 × 50 ms for two failures, which shows the event repeats rather
                // than firing once.
                for (int i = 0; i < 50 && failures < 2; i++) Thread.Sleep(50);
                Assert.True(failures >= 2);

                CRC.Instance.StopMonitor();
                Assert.False(CRC.Instance.IsMonitorRun);
                // The first pause lets a check that is already running finish; after that the
                // count must stay the same.
                Thread.Sleep(300);
                int stopped = failures;
                Thread.Sleep(300);
                Assert.Equal(stopped, failures);
            }
            finally
            {
                CRC.Instance.StopMonitor();
                CRC.Instance.CRCFailed -= onFailed;
            }
        }

        /// <summary>Проверка в отдельном домене, где рядом со сборками нет библиотеки Dll_Crc10</summary>
        public class NoLibraryRunner : MarshalByRefObject
        {
            /// <summary>
            /// Runs inside the other domain through a proxy, so logging is set up again there,
            /// because that domain has its own statics.
            /// </summary>
            public CRC.CRCStatus CheckCrc()
            {
                CoreTests.InitLogging();
                return CRC.Instance.CheckCrc();
            }
        }

        [Fact]
        public void CheckCrc_WithoutTheLibrary_LogsThatItCantCount()
        {
            string dir = Path.Combine(baseDir, "app");
            Directory.CreateDirectory(dir);
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            // The new domain loads its assemblies from the copied folder instead of the test
            // output folder.
            var domain = AppDomain.CreateDomain("no-crc", null, new AppDomainSetup { ApplicationBase = dir });
            try
            {
                var runner = (NoLibraryRunner)domain.CreateInstanceAndUnwrap(typeof(NoLibraryRunner).Assembly.FullName,
                    typeof(NoLibraryRunner).FullName);
                Assert.Equal(CRC.CRCStatus.Error, runner.CheckCrc());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
            // The message logged inside the unloaded domain is read here, and it names
            // Dll_Crc10x64.dll.
            Assert.Contains("Не удалось подсчитать контрольную сумму файлов.\nDll_Crc10x64.dll", CoreTests.EventLogText());
        }
    }
}
