/*
 * Checks snap-in rules that need no console. It covers the service-type check, the display
 * converters of the property grid, and the validators and linked flags of PKSPropertyList. It also
 * covers how TaskLauncher handles a refused task, an empty list, an unknown handler and auto-run
 * in the background. Each test first gets a new service store through PksSetup, while the registry
 * is shared with the other snap-in tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.ManagementConsole;
using Xunit;
using ZenroTo.Common.ControlSnapIn.BaseClasses;
using ZenroTo.Common.ControlSnapIn.PKS.Property;
using ZenroTo.Common.ControlSnapIn.PKS;
using ZenroTo.Common.ControlSnapIn.Property;
using ZenroTo.Common.ControlSnapIn.Service;
using ZenroTo.Common.ControlSnapIn.TaskManager;
using static ZenroTo.Common.ControlSnapIn.Property.PropertyConverters;

namespace ClientApps.Tests.SnapIn
{
    public class SnapInRulesTests
    {
        public SnapInRulesTests()
        {
            PksSetup.Start();
        }

        [Fact]
        public void ToSCheck_AcceptsOnlyAnInstalledService()
        {
            // ModalCloser catches the message boxes raised inside its scope, and the check below
            // searches their collected text in All.
            using (var boxes = new ModalCloser())
            {
                Assert.True(ToSManager.Check(Config.GetBaseBTCKey(), TypeOfService.ITS_PKS));
                // A service type that is not installed gives false and a message that names the
                // type.
                Assert.False(ToSManager.Check(Config.GetBaseBTCKey(), TypeOfService.ITS_GATE));
                Assert.Contains("ITS_GATE", boxes.All);
            }
        }

        [Fact]
        public void Converters_ShowNames_AndStoreValues()
        {
            Assert.Equal("Да", new BooleanTypeConverter().ConvertToString(true));
            Assert.Equal(false, new BooleanTypeConverter().ConvertFromString("Нет"));

            var token = new TokenTypeConverter();
            // The lookup ignores case: an upper-case DLL name still maps to its display name.
            Assert.Equal("iKey", token.ConvertToString("FDT_IK.DLL"));
            Assert.Equal("fdt_tm.dll", token.ConvertFromString("Touch Memory"));
            // A display name outside the known list ends in NullReferenceException.
            Assert.Throws<NullReferenceException>(() => token.ConvertFromString("Дискета"));

            var newDay = new OpenNewDayConverter();
            // The standard values are the stored integers 0 and 1; the grid shows their names.
            Assert.Equal(new[] { 0, 1 }, newDay.GetStandardValues());
            Assert.Equal("Открывать", newDay.ConvertToString(1));
            Assert.Equal(0, newDay.ConvertFromString("Не открывать"));

            var autoRun = new AutoRunConverter();
            Assert.Equal("Автоматический", autoRun.ConvertToString(2));
            Assert.Equal(2, autoRun.ConvertFromString("Автоматический"));
            // Only 2 is automatic in both directions; the manual name maps to 0.
            Assert.Equal(0, autoRun.ConvertFromString("Ручной"));
        }

        [Fact]
        public void Validators_RejectBadValues_AndKeepTheRegistry()
        {
            var list = new PKSPropertyList();
            // The interval must lie within 3..3600, so 2 and 3601 are refused. A refused set
            // leaves the old value, as the checks after the throws show.
            Assert.Throws<InvalidDataException>(() => list.BissIntervalBrowse = 2);
            Assert.Throws<InvalidDataException>(() => list.BissIntervalBrowse = 3601);
            // An octet above 255 makes the address invalid.
            Assert.Throws<InvalidDataException>(() => list.GateIP = "256.1.1.1");
            Assert.Throws<InvalidDataException>(() => list.PKSInClient_DirName = "IN/CLIENT");
            Assert.Throws<InvalidDataException>(() => list.GroupCodeCrypto = "ABCD");
            Assert.Equal(3, list.BissIntervalBrowse);
            Assert.Equal("ABC", list.GroupCodeCrypto);

            // The upper bound 3600 is accepted and written to IntervalBrowse, a registry name that
            // differs from the property name.
            list.BissIntervalBrowse = 3600;
            list.GateIP = "192.168.10.1";
            Assert.Equal(3600, PksSetup.OptionsKey.GetValue("IntervalBrowse"));
            Assert.Equal("192.168.10.1", list.GateIP);
            // The interval goes back to 3, the value read before the changes.
            list.BissIntervalBrowse = 3;
            list.GateIP = "10.0.0.1";

            var state = new List<PropertyListBase.OptionValue> { new PropertyListBase.OptionValue { Name = "IntervalCheckNullFile", Value = 61 } };
            // Load runs the same validators on a saved state: 61 is refused by value, and the
            // string "61" is refused by type with ArgumentException, so each value must have its
            // property's own type.
            Assert.Throws<InvalidDataException>(() => list.Load(state));
            state[0] = new PropertyListBase.OptionValue { Name = "IntervalCheckNullFile", Value = "61" };   // значение не того типа
            Assert.Throws<ArgumentException>(() => list.Load(state));
        }

        [Fact]
        public void SignFlags_AreExclusive_AndPathsKeepOneEndSlash()
        {
            var list = new PKSPropertyList();
            // The two signing flags exclude each other: turning one on turns the other off, and
            // the cleared one is written to the registry as 0.
            list.CreateExtraFileWithSign = true;
            Assert.False(list.UnlodingWithSign);
            list.UnlodingWithSign = true;
            Assert.False(list.CreateExtraFileWithSign);
            Assert.Equal(0, PksSetup.OptionsKey.GetValue("CreateExtraFileWithSign"));

            // A path is stored with exactly one trailing backslash but read back without it; the
            // other handler's path, under its own subkey, is not touched.
            list.PKSInFin_InDirPath = @"D:\IN";
            Assert.Equal(@"D:\IN\", PksSetup.OptionsKey.OpenSubKey("PKSInFin").GetValue("InDirPath"));
            Assert.Equal(@"D:\IN", list.PKSInFin_InDirPath);
            Assert.Equal(@"C:\PKS\IN\", PksSetup.OptionsKey.OpenSubKey("PKSInClient").GetValue("InDirPath"));
            list.PKSInFin_InDirPath = @"C:\PKS\IN";
        }

        [Fact]
        public void TaskLauncher_RefusesRestart_CompletesEmptyList_AndReportsServiceErrors()
        {
            var handlers = new HandlerBase[] { new Handler("PKSOut") };
            // Restart is refused with InvalidOperationException before the status is used, which
            // is why null is fine here.
            Assert.Throws<InvalidOperationException>(() => TaskLauncher.Execute(handlers, TaskType.Restart, "ПК", null));

            var empty = new AsyncStatus();
            // An empty handler list still completes the status as successful.
            TaskLauncher.Execute(new HandlerBase[0], TaskType.Run, "ПК", empty);
            Assert.True(empty.IsCompleted && empty.Succeeded);

            var unknown = new AsyncStatus();
            // An unknown handler name completes the status as failed with a not-found message
            // instead of throwing.
            TaskLauncher.Execute(new HandlerBase[] { new Handler("NoSuchHandler") }, TaskType.Stop, "ПК", unknown);
            Assert.True(unknown.IsCompleted);
            Assert.False(unknown.Succeeded);
            Assert.Contains("не найден", unknown.StatusText);

            var auto = new AsyncStatus();   // автозапуск в фоне завершает вызов консоли по окончании
            TaskLauncher.Execute(new HandlerBase[] { new Handler("NoSuchHandler") }, TaskType.AutoRun, "ПК", auto);
            // Polls for up to 50 × 100 ms, five seconds, because completion comes from the
            // background work.
            for (int i = 0; i < 50 && !auto.IsCompleted; i++) Thread.Sleep(100);
            Assert.True(auto.IsCompleted);
        }
    }
}
