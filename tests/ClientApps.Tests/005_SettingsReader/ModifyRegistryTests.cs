using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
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
            }
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Root, false);
        }

        [Fact]
        public void Read_GivesTextOrNull_DefaultValueByEmptyName()
        {
            Assert.Equal(@"C:\PKS\", reg.Read("BinPath"));
            Assert.Equal("26", reg.Read("IntervalBrowse"));
            Assert.Equal("Ветка ПКС", reg.Read(""));
            Assert.Null(reg.Read("GateIP"));
            reg.SubKey = Root + @"\VELVERO\ITS_GATE";
            Assert.Null(reg.Read("BinPath"));
        }

        [Fact]
        public void Read16_GivesDwordsInHex()
        {
            Assert.Equal("0x0000001A", reg.Read16("IntervalBrowse"));
            Assert.Equal("0xFFFFFFFF", reg.Read16("MQTransportType"));
        }

        // Шаблон обходится как в MainWindow: непустой элемент - подключ, пустой - параметр с описанием;
        // заголовок ключа пишется перед первым параметром, поэтому параметры ключа идут до его подключей
        [Theory]
        [InlineData("PKS.xml", "ITS_PKS")]
        [InlineData("GATE.xml", "ITS_GATE")]
        [InlineData("RouterPKS.xml", "Router")]
        [InlineData("RouterGATE.xml", "Router")]
        public void Template_IsWalkable(string file, string branch)
        {
            var keys = new Stack<bool>(); // у ключа уже был подключ
            var reader = new XmlTextReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "005_SettingsReader", file));
            reader.XmlResolver = null;
            int values = 0;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                {
                    if (keys.Count == 0)
                        Assert.Equal(branch, reader.Name);
                    else
                    {
                        keys.Pop();
                        keys.Push(true);
                    }
                    keys.Push(false);
                }
                else if (reader.NodeType == XmlNodeType.Element)
                {
                    Assert.False(keys.Peek(), reader.Name + " после подключа");
                    Assert.False(string.IsNullOrEmpty(reader.GetAttribute("description")), reader.Name);
                    values++;
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                    keys.Pop();
            }
            Assert.True(values > 0);
        }
    }
}
