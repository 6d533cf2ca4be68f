using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using NORNELIN.Interop;
using Xunit;

namespace ClientApps.Tests.NotDoc
{
    // Окружение NotDoc: менеджеры ключей (Basic), журнал (MsgMgr), носитель с ключом подписавшего (FDT_mem)
    public sealed class NotDocData : IDisposable
    {
        public const string SN = "SN-NOTDOC-1";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "notdoc-" + Guid.NewGuid().ToString("N"));
        public readonly string PublicKey;

        public NotDocData(string nodeType = "0")
        {
            Environment.SetEnvironmentVariable("BASIC_DIR", Path.Combine(Root, "basic"));
            Environment.SetEnvironmentVariable("MSGMGR_DIR", Path.Combine(Root, "msgmgr"));
            Environment.SetEnvironmentVariable("FDT_MEM_DIR", Directory.CreateDirectory(Path.Combine(Root, "mem")).FullName);
            Directory.CreateDirectory(Path.Combine(Root, "basic", "KeyMgr", "CERT"));
            Directory.CreateDirectory(Path.Combine(Root, "basic", "KeyMgrCN", "CERT"));
            if (nodeType != null) File.WriteAllText(Path.Combine(Root, "basic", "KeyMgr", "NodeType"), nodeType);
            Token token = new Token(TokenType.Mem);
            token.ResetKeyPsw();
            REG_NUMBER reg = new REG_NUMBER("12301");
            token.Format(ref reg);
            SignKeys keys = new SignKeys(new PSW(true));
            keys.GenerateKeyPair();
            byte[] pk = new byte[keys.GetPublicKeyLen()];
            keys.GetPublicKeyReverted(ref pk);
            KEY_PERSONAL key = new KEY_PERSONAL(true);
            keys.GetPrivateKey(ref key.data);
            keys.GetSecretCounter(ref key.sc);
            Encoding.ASCII.GetBytes(SN).CopyTo(key.serial, 0);
            token.WritePersonalKey(ref key);
            PublicKey = BitConverter.ToString(pk).Replace("-", "");
        }

        // Запись сертификата подписавшего в менеджер ключей ("KeyMgr" или "KeyMgrCN")
        public void Cert(string mgr, byte status = 1, string surname = "Иванов")
        {
            byte[] r = new byte[2341];
            Action<int, string> put = (o, s) => Encoding.UTF8.GetBytes(s).CopyTo(r, o);
            put(0, SN);
            r[32] = status;
            put(61, "K12301");
            put(67, "2025-01-02 03:04:05");
            put(94, "2027-01-02 03:04:05");
            put(276, PublicKey);
            put(747, "Иван");
            put(1002, surname);
            put(1257, "И.И.");
            put(1767, "Банк");
            put(2022, "Отдел");
            File.WriteAllBytes(Path.Combine(Root, "basic", mgr, "CERT", SN), r);
        }

        // Документ, подписанный ключом с носителя
        public string Signed(string name, string text)
        {
            byte[] doc = Encoding.GetEncoding(1251).GetBytes(text);
            Assert.Equal(0u, Signature.AddSignature(ref doc, false, TokenType.Mem));
            return Write(name, doc);
        }

        public string Write(string name, byte[] doc)
        {
            string path = Path.Combine(Root, name);
            File.WriteAllBytes(path, doc);
            return path;
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }

    // Форма NotDoc с ответами на её окна: сообщения записываются и закрываются, диалог открытия получает файлы
    public sealed class NotDocUi : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly global::NotDoc.FNotDoc Form = new global::NotDoc.FNotDoc();
        public readonly List<string> Shown = new List<string>();
        public readonly Queue<string[]> Files = new Queue<string[]>();
        public DialogResult Answer = DialogResult.Yes;
        readonly Timer timer = new Timer { Interval = 30 };

        public NotDocUi()
        {
            timer.Tick += Tick;
            timer.Start();
            Form.Show();
            Application.DoEvents();
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                if (text != null && f.Visible)
                {
                    Shown.Add((string)text.GetValue(f));
                    f.DialogResult = Answer;
                }
            }
            FileDialog dlg = Get<FileDialog>("OpenFile");
            Form form = (Form)typeof(CommonDialog).GetField("form", Any).GetValue(dlg);
            if (form != null && form.Visible && Files.Count > 0)
            {
                string[] files = Files.Dequeue();
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dlg)).Text =
                    files.Length == 1 ? files[0] : string.Join(" ", files.Select(s => "\"" + s + "\""));
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dlg, new object[] { null, EventArgs.Empty });
            }
        }

        public T Get<T>(string name)
        {
            return (T)typeof(global::NotDoc.FNotDoc).GetField(name, Any).GetValue(Form);
        }

        // Обработчик события формы, как его вызывает элемент управления
        public void Do(string handler)
        {
            Shown.Clear();
            typeof(global::NotDoc.FNotDoc).GetMethod(handler, Any).Invoke(Form, new object[] { Form, EventArgs.Empty });
            Application.DoEvents();
        }

        // Открывает файлы через пункт меню
        public void Open(string menuHandler, params string[] files)
        {
            Files.Enqueue(files);
            Do(menuHandler);
        }

        public string Cell(int row)
        {
            return Convert.ToString(Get<DataGridView>("DGVInfoUser").Rows[row].Cells[1].Value);
        }

        public void Dispose()
        {
            Answer = DialogResult.Yes;
            Form.Close();
            Form.Dispose();
            timer.Dispose();
        }
    }

    [Collection("native stand-ins")]
    public class NotDocTests : IDisposable
    {
        readonly string registry = Path.Combine(Path.GetTempPath(), "notdoc-reg-" + Guid.NewGuid().ToString("N"));

        public NotDocTests()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\VELVERO\Key_Center", false);
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\VELVERO\Key_Center", false);
        }

        [Fact]
        public void Start_NodeTypeArmSecDisablesXmlAndCentre()
        {
            using (new NotDocData("2"))
            using (NotDocUi ui = new NotDocUi())
            {
                Assert.False(ui.Get<ToolStripMenuItem>("XMLMenu").Enabled);
                Assert.False(ui.Get<ToolStripMenuItem>("RemoteRepMenu").Enabled);
            }
            using (new NotDocData("0"))
            using (NotDocUi ui = new NotDocUi())
            {
                Assert.True(ui.Get<ToolStripMenuItem>("XMLMenu").Enabled);
                Assert.True(ui.Get<ToolStripMenuItem>("RemoteRepMenu").Enabled);
            }
        }
    }
}
