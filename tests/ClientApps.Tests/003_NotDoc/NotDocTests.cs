/*
 * Drives the NotDoc verification form end to end with no user present. NotDocData builds a temp
 * environment of key managers, a message log and a Mem token holding a freshly generated signing
 * key, then writes signed documents and certificate records into it. NotDocUi shows the form and,
 * on a 30 ms timer, answers every message box, the about box and the open-file dialog. Tests call
 * the form's private event handlers by name through reflection, then check its private controls,
 * the collected messages and registry values. The program's registry tree is deleted before and
 * after each test, and the shared collection keeps these tests apart from others that change the
 * same environment variables.
 */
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
        /// <summary>
        /// The serial written into the token's personal key, used both as the certificate's serial
        /// field and as its file name.
        /// </summary>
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
            // A null node type leaves the file absent, which is how
            // Start_NodeTypeUnreadable_RegistryLocation makes the node type unreadable.
            if (nodeType != null) File.WriteAllText(Path.Combine(Root, "basic", "KeyMgr", "NodeType"), nodeType);
            Token token = new Token(TokenType.Mem);
            token.ResetKeyPsw();
            REG_NUMBER reg = new REG_NUMBER("12301");
            token.Format(ref reg);
            // The keys are generated with PSW(true) after the password reset; no token password is
            // set here.
            SignKeys keys = new SignKeys(new PSW(true));
            keys.GenerateKeyPair();
            byte[] pk = new byte[keys.GetPublicKeyLen()];
            keys.GetPublicKeyReverted(ref pk);
            KEY_PERSONAL key = new KEY_PERSONAL(true);
            keys.GetPrivateKey(ref key.data);
            keys.GetSecretCounter(ref key.sc);
            Encoding.ASCII.GetBytes(SN).CopyTo(key.serial, 0);
            token.WritePersonalKey(ref key);
            // Hex of the reversed public key; for example, bytes AB CD give ABCD, the form stored
            // in the certificate record.
            PublicKey = BitConverter.ToString(pk).Replace("-", "");
        }

        // Запись сертификата подписавшего в менеджер ключей ("KeyMgr" или "KeyMgrCN")
        public void Cert(string mgr, byte status = 1, string surname = "Иванов")
        {
            // Same layout as the interop tests' record, with initials at 1257 and a department at
            // 2022 added and no personal number. Calling it again overwrites the file, which
            // changes the status or surname that later lookups see.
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

        // Документ (текст в 1251), подписанный ключом с носителя
        public string Signed(string name, string text)
        {
            return Signed(name, Encoding.GetEncoding(1251).GetBytes(text));
        }

        public string Signed(string name, byte[] doc)
        {
            // Sign adds the signature to the array in place, and the signed bytes are then written
            // under Root.
            Assert.Equal(0u, Signature.Sign(ref doc, false, TokenType.Mem));
            return Write(name, doc);
        }

        // Контейнер DL: заголовок 19 байт ("SOH", число документов в байтах 4-6), подписанные документы через "\r\n\r\n"
        public string DL(string name, params string[] texts)
        {
            // With two texts the header is "SOH 002 DL PACKAGE ", 19 bytes.
            List<byte> doc = new List<byte>(Encoding.ASCII.GetBytes("SOH " + texts.Length.ToString("D3") + " DL PACKAGE "));
            foreach (string t in texts)
            {
                byte[] sub = Encoding.GetEncoding(1251).GetBytes(t);
                // Each sub-document is signed on its own before it is added, and Signed then signs
                // the whole package again.
                Signature.Sign(ref sub, false, TokenType.Mem);
                doc.AddRange(sub);
                doc.AddRange(Encoding.ASCII.GetBytes("\r\n\r\n"));
            }
            return Signed(name, doc.ToArray());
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
        /// <summary>
        /// Private and public instance members, needed to reach the form's controls and the file
        /// dialog's internals.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly global::NotDoc.FNotDoc Form = new global::NotDoc.FNotDoc();
        public readonly List<string> Shown = new List<string>();
        public readonly Queue<string[]> Files = new Queue<string[]>();
        public DialogResult Answer = DialogResult.Yes;
        /// <summary>
        /// A WinForms timer ticks on the UI thread, including inside the modal loops of message
        /// boxes and dialogs, so Tick can answer them while the handler that opened them is
        /// blocked.
        /// </summary>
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
                // A visible form with a msgbox_text field counts as a message box: its text is
                // recorded, and setting DialogResult closes it with Answer.
                FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                if (text != null && f.Visible)
                {
                    Shown.Add((string)text.GetValue(f));
                    f.DialogResult = Answer;
                }
                else if (f is global::NotDoc.AboutProgramForm && f.Visible)
                {
                    // The about box has no such field, so the texts of all its controls are joined
                    // with newlines and the box is closed with OK.
                    Shown.Add(string.Join("\n", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.DialogResult = DialogResult.OK;
                }
            }
            // The form's OpenFile dialog is checked through CommonDialog's private form field,
            // which refers to the dialog window while it is shown.
            FileDialog dlg = Get<FileDialog>("OpenFile");
            Form form = (Form)typeof(CommonDialog).GetField("form", Any).GetValue(dlg);
            if (form != null && form.Visible && Files.Count > 0)
            {
                // A queued set is used only while the dialog is visible. One file is entered as
                // is; several are quoted and space-separated, so a and b give "a" "b".
                string[] files = Files.Dequeue();
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dlg)).Text =
                    files.Length == 1 ? files[0] : string.Join(" ", files.Select(s => "\"" + s + "\""));
                // Calling the private open-button handler accepts the dialog as a click would.
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dlg, new object[] { null, EventArgs.Empty });
            }
        }

        public T Get<T>(string name)
        {
            // Reads a private FNotDoc field by name; a misspelt name makes GetField return null,
            // and the call then throws.
            return (T)typeof(global::NotDoc.FNotDoc).GetField(name, Any).GetValue(Form);
        }

        // Обработчик события формы, как его вызывает элемент управления
        public void Do(string handler)
        {
            // Shown is cleared first, so assertions see only the messages answered while this
            // handler ran.
            Shown.Clear();
            typeof(global::NotDoc.FNotDoc).GetMethod(handler, Any).Invoke(Form, new object[] { Form, EventArgs.Empty });
            // DoEvents lets pending ticks and layout run before the caller checks the form's
            // state.
            Application.DoEvents();
        }

        // Открывает файлы через пункт меню
        public void Open(string menuHandler, params string[] files)
        {
            // Files are queued before the handler runs, because the dialog opens inside the
            // handler and the timer must find them then.
            Files.Enqueue(files);
            Do(menuHandler);
        }

        public string Cell(int row)
        {
            // Values sit in column 1 of the info grid, and rows are addressed by index: 0 serial,
            // 1 status, 4 key ID, 5 surname, 10 verification result.
            return Convert.ToString(Get<DataGridView>("DGVInfoUser").Rows[row].Cells[1].Value);
        }

        public void Dispose()
        {
            // Yes answers any confirmation shown while the form closes.
            Answer = DialogResult.Yes;
            Form.Close();
            Form.Dispose();
            timer.Dispose();
        }
    }

    [Collection("native stand-ins")]
    public class NotDocTests : IDisposable
    {
        public NotDocTests()
        {
            // Clearing the tree keeps values such as Location and schemas_root from one test out
            // of the next.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\VELVERO\Key_Center", false);
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\VELVERO\Key_Center", false);
        }

        const string Pay1 = "ED101 Платёж №1 — «Банк»", Pay2 = "ED101 Платёж №2 за ёлки";

        static ListView List(NotDocUi ui, bool dl = false)
        {
            return ui.Get<ListView>(dl ? "LVDLListFiles" : "LVListFiles");
        }

        /// <summary>
        /// Selection is set directly, then the click handler is called, because changing Selected
        /// in code does not raise Click.
        /// </summary>
        static void Select(NotDocUi ui, int index, bool dl = false)
        {
            List(ui, dl).SelectedIndices.Clear();
            List(ui, dl).Items[index].Selected = true;
            ui.Do(dl ? "LVDLListFiles_Click" : "LVListFiles_Click");
        }

        static string Text(NotDocUi ui)
        {
            return ui.Get<RichTextBox>("FileContextRTB").Text;
        }

        [Fact]
        public void Start_NodeTypeArmSecDisablesXmlAndCentre()
        {
            // Node type 2 disables the XML and central repository menus, while node type 0 enables
            // both.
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
    
        [Fact]
        public void Start_NodeTypeUnreadable_RegistryLocation()
        {
            using (NotDocData d = new NotDocData(null))
            {
                using (NotDocUi ui = new NotDocUi())
                    Assert.False(ui.Get<ToolStripMenuItem>("XMLMenu").Enabled);
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VELVERO\Key_Center\NotDoc", true))
                {
                    // At startup the form has written Location 0 to the program's registry tree.
                    Assert.Equal(0, key.GetValue("Location"));
                    key.SetValue("Location", 1);
                }
                // With Location set to 1 and KeyMgr gone, the node type cannot be read, yet the
                // central repository menu is enabled.
                Directory.Delete(Path.Combine(d.Root, "basic", "KeyMgr"), true);
                using (NotDocUi ui = new NotDocUi())
                    Assert.True(ui.Get<ToolStripMenuItem>("RemoteRepMenu").Enabled);
            }
        }

        [Fact]
        public void OpenBiss_SeveralAndRejected()
        {
            using (NotDocData d = new NotDocData())
            using (NotDocUi ui = new NotDocUi())
            {
                d.Cert("KeyMgr");
                string a = d.Signed("a.txt", Pay1), b = d.Signed("b.txt", Pay2);
                // Both files are picked in one dialog, and the first document is then shown in the
                // info grid and the text box.
                ui.Open("BISSMenu_Click", a, b);
                Assert.Contains("Все документы формата BISS/DL загружены корректно.", ui.Shown);
                Assert.Equal(2, List(ui).Items.Count);
                Assert.Equal(NotDocData.SN, ui.Cell(0));
                Assert.Equal("Иванов", ui.Cell(5));
                Assert.StartsWith(Pay1, Text(ui));
                // Verification is allowed because the signer's certificate is in the local
                // manager.
                Assert.True(ui.Get<Button>("bVerify").Enabled);

                // без подписи - нет номера сертификата; "SOH" без 'D' в байте 20 - чужая структура BISS
                string bad = d.Write("bad.txt", Encoding.ASCII.GetBytes("no signature"));
                string soh = d.Signed("soh.txt", "SOH 001 XX PACKAGE X-not a DL");
                // Of the three files, the unsigned one and the SOH one with a foreign structure
                // are rejected and drawn in red, while the first loads again.
                ui.Open("BISSMenu_Click", a, bad, soh);
                Assert.Contains(ui.Shown, m => m.Contains("из 3 документов было отбраковано 2"));
                Assert.Contains(ui.Shown, m => m.Contains("BISS такой структуры не будет обработан"));
                Assert.Equal(System.Drawing.Color.Red, List(ui).Items[1].ForeColor);
                Assert.Equal(System.Drawing.Color.Red, List(ui).Items[2].ForeColor);
                Select(ui, 1);
                // Update is refused for a rejected document.
                ui.Do("bUpdate_Click");
                Assert.Contains(ui.Shown, m => m.Contains("невозможно из-за отбраковки"));
            }
        }

        [Fact]
        public void OpenDL_SubDocumentsSplitOnBytes()
        {
            using (NotDocData d = new NotDocData())
            using (NotDocUi ui = new NotDocUi())
            {
                d.Cert("KeyMgr");
                // The first sub-document ends with its own CRLF before the package separator; the
                // package opens on the DL tab with one entry per sub-document.
                ui.Open("BISSMenu_Click", d.DL("pack.dl", Pay1 + "\r\n", Pay2));
                Assert.Same(ui.Get<TabPage>("TPDLListFiles"), ui.Get<TabControl>("TCListFiles").SelectedTab);
                Assert.Equal(2, List(ui, true).Items.Count);
                Assert.Equal(NotDocData.SN, ui.Cell(0));
                Select(ui, 1, true);
                Assert.StartsWith(Pay2, Text(ui));
                Assert.EndsWith("-->", Text(ui));
                ui.Do("bVerify_Click");
                // Row 10 reads Да after successful verification, and no failure message appears.
                Assert.Equal("Да", ui.Cell(10));
                Assert.DoesNotContain(ui.Shown, m => m.Contains("не верна") || m.Contains("неверна"));
            }
        }

        [Fact]
        public void OpenXmlAndFreeFormat()
        {
            using (NotDocData d = new NotDocData())
            using (NotDocUi ui = new NotDocUi())
            {
                d.Cert("KeyMgr");
                ui.Open("XMLMenu_Click", d.Signed("p.xml", "<?xml version=\"1.0\"?><doc>" + Pay1 + "</doc>"));
                Assert.Contains("Все документы формата XML загружены корректно.", ui.Shown);
                Assert.Equal("Иванов", ui.Cell(5));
                ui.Do("bVerify_Click");
                Assert.Equal("Да", ui.Cell(10));

                string free = d.Signed("f.bin", Encoding.UTF8.GetBytes(Pay2));
                // Free format accepts the file signed as UTF-8 text and rejects the unsigned three
                // bytes; the UTF-8 radio button ends up checked.
                ui.Open("FreeFormatMenu_Click", free, d.Write("n.bin", new byte[] { 1, 2, 3 }));
                Assert.Contains(ui.Shown, m => m.Contains("из 2 документов было отбраковано 1"));
                Assert.StartsWith(Pay2, Text(ui));
                Assert.True(ui.Get<RadioButton>("UTF8RB").Checked);
            }
        }

        [Fact]
        public void Select_SignerFoundMissingOrInactive()
        {
            using (NotDocData d = new NotDocData())
            using (NotDocUi ui = new NotDocUi())
            {
                // No certificate exists yet, so opening reports the author missing from the local
                // base, leaves the serial empty and disables verification.
                ui.Open("BISSMenu_Click", d.Signed("a.txt", Pay1), d.Signed("b.txt", Pay2));
                Assert.Contains(ui.Shown, m => m.StartsWith("Информация об авторе отсутствует в локальной базе."));
                Assert.False(ui.Get<Button>("bVerify").Enabled);
                Assert.Equal("", ui.Cell(0));

                // The certificate is looked up again on selection, so writing it now is enough for
                // the next Select to fill the grid.
                d.Cert("KeyMgr");
                Select(ui, 1);
                Assert.Equal("Иванов", ui.Cell(5));
                Assert.Equal("1", ui.Cell(1));
                Assert.Equal("K12301", ui.Cell(4));
                Assert.StartsWith(Pay2, Text(ui));
                Assert.True(ui.Get<Button>("bVerify").Enabled);

                // Rewriting the record with status 0 makes the same signer inactive, which also
                // disables verification.
                d.Cert("KeyMgr", 0);
                Select(ui, 0);
                Assert.Contains(ui.Shown, m => m.Contains("не является активным"));
                Assert.False(ui.Get<Button>("bVerify").Enabled);

                // Switching to the central repository searches KeyMgrCN, which holds no record.
                ui.Do("RemoteRepMenu_Click");
                Select(ui, 1);
                Assert.Contains("Информация об авторе отсутствует в центральном хранилище.", ui.Shown);
                Assert.False(ui.Get<Button>("bVerify").Enabled);
            }
        }

        [Fact]
        public void Encoding_866_1251_Utf8()
        {
            using (NotDocData d = new NotDocData())
            using (NotDocUi ui = new NotDocUi())
            {
                d.Cert("KeyMgr");
                byte[] doc = File.ReadAllBytes(d.Signed("a.txt", Pay1));
                // The same signed bytes, signature block included, are decoded with whichever code
                // page radio button is chosen: 866, UTF-8 or 1251.
                ui.Open("BISSMenu_Click", d.Write("a.txt", doc));
                ui.Do("DOSRB_Click");
                Assert.Equal(Encoding.GetEncoding(866).GetString(doc), Text(ui));
                ui.Do("UTF8RB_Click");
                Assert.Equal(Encoding.UTF8.GetString(doc), Text(ui));
                ui.Do("WindowsRB_Click");
                Assert.Equal(Encoding.GetEncoding(1251).GetString(doc), Text(ui));
            }
        }

        [Fact]
        public void Repository_CentreAndUpdate()
        {
            using (NotDocData d = new NotDocData())
            using (NotDocUi ui = new NotDocUi())
            {
                d.Cert("KeyMgrCN", 1, "Петров");
                ui.Open("BISSMenu_Click", d.Signed("a.txt", Pay1));
                // Only the central manager has the record, so the local lookup leaves the surname
                // empty.
                Assert.Equal("", ui.Cell(5));
                ui.Do("RemoteRepMenu_Click");
                // In central mode Update is enabled, and Verify stays disabled until Update loads
                // the signer.
                Assert.True(ui.Get<Button>("bUpdate").Enabled);
                Assert.False(ui.Get<Button>("bVerify").Enabled);
                ui.Do("bUpdate_Click");
                Assert.Equal("Петров", ui.Cell(5));
                ui.Do("bVerify_Click");
                Assert.Equal("Да", ui.Cell(10));

                // Back in local mode, Update searches the local base and reports the author
                // missing.
                ui.Do("LocalRepMenu_Click");
                Assert.True(ui.Get<ToolStripMenuItem>("LocalRepMenu").Checked);
                ui.Do("bUpdate_Click");
                Assert.Contains(ui.Shown, m => m.StartsWith("Информация об авторе отсутствует в локальной базе."));
            }
        }

        [Fact]
        public void Verify_ChangedByteFailsCrcAndSignature()
        {
            using (NotDocData d = new NotDocData())
            using (NotDocUi ui = new NotDocUi())
            {
                d.Cert("KeyMgr");
                byte[] doc = File.ReadAllBytes(d.Signed("a.txt", Pay1));
                // Flipping the low bit of byte 7, inside the document text, breaks both the
                // checksum and the signature, and each failure gets its own message.
                doc[7] ^= 1;
                ui.Open("BISSMenu_Click", d.Write("a.txt", doc));
                ui.Do("bVerify_Click");
                Assert.Equal("Нет", ui.Cell(10));
                Assert.Contains(ui.Shown, m => m.StartsWith("Контрольная сумма документа a.txt неверна."));
                Assert.Contains(ui.Shown, m => m.StartsWith("Подпись документа a.txt недействительна."));
                Assert.Equal(System.Drawing.Color.Red, List(ui).Items[0].ForeColor);
            }
        }

        [Fact]
        public void LoadXsd_RegisteredCopiedOrRootMissing()
        {
            using (NotDocData d = new NotDocData())
            using (NotDocUi ui = new NotDocUi())
            {
                string xsd = d.Write("pay.v1.xsd", Encoding.UTF8.GetBytes("<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"/>"));
                // Without schemas_root the load is refused with a message; the schemas key exists
                // afterwards, since the value read below needs it.
                ui.Open("LoadXSDscheme_Click", xsd);
                Assert.Contains(ui.Shown, m => m.Contains("schemas_root не найден в реестре"));
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VELVERO\Key_Center\schemas", true);
                Assert.Null(key.GetValue("pay"));   // без папки схем схема не регистрируется
                Assert.DoesNotContain("Xsd схема уже зарегистрирована.", ui.Shown);

                string root = Directory.CreateDirectory(Path.Combine(d.Root, "schemas")).FullName;
                key.SetValue("schemas_root", root);
                ui.Open("LoadXSDscheme_Click", xsd);
                // Once schemas_root names a folder, the schema file is copied there under its own
                // name.
                Assert.Contains("Xsd  схема успешно загружена!", ui.Shown);
                Assert.True(File.Exists(Path.Combine(root, "pay.v1.xsd")));

                ui.Open("LoadXSDscheme_Click", xsd);
                // Loading the same schema again is refused as already registered.
                Assert.Contains("Xsd схема уже зарегистрирована.", ui.Shown);
                key.Close();
            }
        }

        [Fact]
        public void About_And_ExitConfirmation()
        {
            using (new NotDocData())
            using (NotDocUi ui = new NotDocUi())
            {
                ui.Do("AboutProgrammMenuItem_Click");
                // The about box text begins with the program title and "Версия".
                Assert.Contains(ui.Shown, m => m.StartsWith("Программа проверки ЭЦП ЭД\nВерсия "));
                // Answering No to the exit confirmation keeps the form visible; answering Yes
                // through the menu item closes it, which may leave it hidden or disposed.
                ui.Answer = DialogResult.No;
                ui.Do("bExit_Click");
                Assert.Contains("Вы действительно хотите завершить работу?", ui.Shown);
                Assert.True(ui.Form.Visible);
                ui.Answer = DialogResult.Yes;
                ui.Do("Exit_Click");
                Assert.True(ui.Form.IsDisposed || !ui.Form.Visible);
            }
        }

        [Fact]
        public void DLTab_RefusedForOrdinaryDocument()
        {
            using (NotDocData d = new NotDocData())
            using (NotDocUi ui = new NotDocUi())
            {
                d.Cert("KeyMgr");
                ui.Open("BISSMenu_Click", d.Signed("a.txt", Pay1));
                TabControl tabs = ui.Get<TabControl>("TCListFiles");
                // Choosing the DL tab while an ordinary document is loaded is reverted to the list
                // tab, with a message.
                tabs.SelectedTab = ui.Get<TabPage>("TPDLListFiles");
                Application.DoEvents();
                Assert.Same(ui.Get<TabPage>("TPListFiles"), tabs.SelectedTab);
                Assert.Contains(ui.Shown, m => m.Contains("не является документом DL формата"));
            }
        }
    }
}
