/*
 * Checks ModifyRegistry against one HKLM key. The constructor creates the key under a test-only
 * root and fills it with a default value, a string, two DWORDs and a multi-string. Dispose deletes
 * the whole root, and xUnit builds a new instance for each test, so every test starts from a fresh
 * key.
 */
using System;
using Microsoft.Win32;
using SettingsReader;
using Xunit;

namespace ClientApps.Tests.SettingsReader
{
    // Выгрузка читает ветку HKLM через ModifyRegistry по шаблону (реестр Mono: MONO_REGISTRY_PATH)
    public class ModifyRegistryTests : IDisposable
    {
        private const string Root = @"SOFTWARE\ClientAppsTests005";
        private readonly ModifyRegistry reg = new ModifyRegistry { SubKey = Root + @"\VELVERO\ITS_PKS" };

        public ModifyRegistryTests()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(reg.SubKey))
            {
                key.SetValue("", "Ветка ПКС");
                key.SetValue("BinPath", @"C:\PKS\");
                key.SetValue("IntervalBrowse", 26, RegistryValueKind.DWord);
                key.SetValue("MQTransportType", -1, RegistryValueKind.DWord);
                key.SetValue("Handlers", new[] { "PKSInClient", "PKSOut" });
            }
        }

        public void Dispose()
        {
            // Passing false means the delete does not throw when the root is already gone.
            Registry.LocalMachine.DeleteSubKeyTree(Root, false);
        }

        [Fact]
        public void Read_GivesTextOrNull_DefaultValueByEmptyName()
        {
            Assert.Equal(@"C:\PKS\", reg.Read("BinPath"));
            Assert.Equal("26", reg.Read("IntervalBrowse"));
            Assert.Equal("Ветка ПКС", reg.Read(""));
            Assert.Null(reg.Read("GateIP"));
            // A multi-string comes back as its items joined by comma and space.
            Assert.Equal("PKSInClient, PKSOut", reg.Read("Handlers"));
            // The sibling key was never created, so reads from it give null instead of throwing.
            reg.SubKey = Root + @"\VELVERO\ITS_GATE";
            Assert.Null(reg.Read("BinPath"));
        }

        [Fact]
        public void Read16_GivesDwordsInHex()
        {
            // 26 is 0x1A, padded to eight hex digits; -1 stored as a DWORD shows all bits set, not
            // a signed value.
            Assert.Equal("0x0000001A", reg.Read16("IntervalBrowse"));
            Assert.Equal("0xFFFFFFFF", reg.Read16("MQTransportType"));
        }
    }
}
