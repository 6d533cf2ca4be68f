/*
 * Runs the key-registration program's WinForms forms in-process under xUnit. The constructor
 * points the program's directories into a fresh temp tree through environment variables. Helpers
 * read private controls by reflection (Field), type into edits (Fill, FillPerson) and press
 * buttons (Click); Click's timer answers each modal window the button opens and adds message text
 * to the shared messages list. Results are checked in three places: the msgmgr.log text read by
 * Log, the request files read by Requests, and the token contents read back through Token calls.
 * PutCert writes fixed-layout certificate records so the grid and the Load buttons have data to
 * show.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClientApps.Tests.Interop;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Microsoft.Win32;
using NORNELIN.Interop;
using RegCenterApp;
using Xunit;

namespace ClientApps.Tests.RegCenter
{
    // Формы программы регистрации ключей под Xvfb: носитель eToken, менеджеры ключей и журнал - папки заглушек
    [Collection("native stand-ins")]
    public class RegCenterTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own tree under a new
        /// GUID, and Dispose removes it.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "regcenter-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// local and center are the CERT folders under KeyMgr and KeyMgrCN; the tests reach sibling
        /// files and folders (UnitID, DistrGroup, REQUEST, OLDKEY) through "..".
        /// </summary>
        readonly string eToken, local, center;
        /// <summary>
        /// Filled by Click's timer across every click in a test; Revoke clears it first so it can
        /// return exactly one message.
        /// </summary>
        readonly List<string> messages = new List<string>();
        const string Caption = "Программа регистрации ключей СКЗИ";

        public RegCenterTests()
        {
            // These variables are process-wide and are set before the first Token is created
            // below. The Process.Start in the startup test inherits them, so the second instance
            // writes to the same log.
            Environment.SetEnvironmentVariable("BASIC_DIR", Path.Combine(root, "basic"));
            Environment.SetEnvironmentVariable("MSGMGR_DIR", Path.Combine(root, "msgmgr"));
            foreach (string t in new[] { "ET", "IK", "TM", "MEM" })
                Environment.SetEnvironmentVariable("FDT_" + t + "_DIR", Path.Combine(root, t));
            // Of the four token folders only ET is created, so eToken is present from the start;
            // the superseded-key test creates IK itself, and the error-path test deletes this
            // folder for its no-token case.
            eToken = Directory.CreateDirectory(Path.Combine(root, "ET")).FullName;
            local = Directory.CreateDirectory(Path.Combine(root, "basic", "KeyMgr", "CERT")).FullName;
            center = Directory.CreateDirectory(Path.Combine(root, "basic", "KeyMgrCN", "CERT")).FullName;
            // The admin test expects the default registration number 12301, which begins with this
            // unit ID 123, and a request with <distribution_group>77</distribution_group>.
            File.WriteAllText(Path.Combine(local, "..", "UnitID"), "123");
            File.WriteAllText(Path.Combine(local, "..", "DistrGroup"), "77");
            new Token(TokenType.eToken).ResetKeyPsw();
        }

        public void Dispose()
        {
            // Deletes the whole tree recursively; the environment variables keep pointing at the
            // deleted path until the next test's constructor overwrites them.
            Directory.Delete(root, true);
        }

        static T Field<T>(object form, string name)
        {
            // GetField returns null for an unknown name, so a misspelt control name fails with
            // NullReferenceException, and a wrong T fails with InvalidCastException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // Нажимает кнопку формы; окна, открытые ею модально, закрываются: текст сообщения - в messages,
        // выбор носителя - ОК (eToken), иное окно (например, об исключении) - "? заголовок" в messages
        void Click(Form form, string button)
        {
            // A WinForms timer ticks on the UI thread, so it still fires while PerformClick sits
            // inside a modal dialog's message loop. That is what lets the tick close dialogs the
            // click opened. The using stops the timer once the click returns.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The list is copied to an array because setting DialogResult closes a modal
                    // form, and that changes Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // This check comes first, so a modal message window is recorded by its
                        // text rather than under the "? caption" branch.
                        if (f.Controls["message"] != null)
                        {
                            messages.Add(f.Controls["message"].Text);
                            f.DialogResult = DialogResult.OK;
                        }
                        else if (f is FormSelectTokenType)
                            f.DialogResult = DialogResult.OK;
                        else if (f.Modal)
                        {
                            messages.Add("? " + f.Text);
                            f.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                timer.Start();
                Field<SimpleButton>(form, button).PerformClick();
            }
        }

        void Fill(Form form, params string[] nameValue)
        {
            // Reads name/value pairs; an odd-length list throws IndexOutOfRangeException on the
            // last name. The rules test relies on assigning Text updating the form's error
            // provider at once.
            for (int i = 0; i < nameValue.Length; i += 2)
                Field<BaseEdit>(form, nameValue[i]).Text = nameValue[i + 1];
        }

        void FillPerson(Form form)
        {
            // The ID and organisation match what PutCert writes, so typed and loaded records agree
            // except where a test deliberately changes a value.
            Fill(form, "txtOrg", "Банк", "txtDepart", "Отдел", "txtSurname", "Иванов", "txtName", "Иван",
                "txtInitials", "И.И.", "txtID", "1234567A001PB1", "txtPhone", "+375 17 1234567");
        }

        string Log()
        {
            string path = Path.Combine(root, "msgmgr", "msgmgr.log");
            // Returns an empty string rather than null when nothing has been logged yet, so
            // callers can use Contains and Split directly.
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : string.Empty;
        }

        string[] Requests()
        {
            // REQUEST sits beside center's CERT folder under KeyMgrCN. The method returns an empty
            // array when that folder is missing, as it is after the error-path test deletes
            // KeyMgrCN.
            string dir = Path.Combine(center, "..", "REQUEST");
            return Directory.Exists(dir) ? Directory.GetFiles(dir).Select(p => File.ReadAllText(p, Encoding.UTF8)).ToArray() : new string[0];
        }

        // Запись сертификата в папке менеджера ключей по раскладке Basic_certificate
        static void PutCert(string dir, string sn, string keyId, string surname)
        {
            // Unwritten bytes stay zero, and no terminator is written after a string. The slots
            // from 747 on are 255 bytes apart; the last begins at 2277 and has 64 bytes to the
            // record end at 2341. Cyrillic takes two UTF-8 bytes per letter, so "Иван" fills 8
            // bytes.
            byte[] r = new byte[2341];
            Action<int, string> put = (o, s) => Encoding.UTF8.GetBytes(s).CopyTo(r, o);
            put(0, sn);
            r[32] = 1;
            put(61, keyId);
            put(67, "2026-01-02 03:04:05");
            put(94, "2028-01-02 03:04:05");
            put(747, "Иван");
            put(1002, surname);
            put(1257, "И.И.");
            put(1512, "+375 17 7654321");
            put(1767, "Банк");
            put(2022, "Отдел");
            put(2277, "1234567A001PB1");
            // The file is named by the serial number, so calling this again with the same sn
            // overwrites the record.
            File.WriteAllBytes(Path.Combine(dir, sn), r);
        }

        [Fact]
        public void Start_LogsStartAndStop_SecondStartEnds()
        {
            string exe = typeof(FormMain).Assembly.Location;
            int secondExit = -1;
            bool secondEnded = false;
            string caption = null;
            // Polls every 200 ms until the main form is visible, then stops itself first.
            // Otherwise the tick would keep firing while it blocks in WaitForExit for up to 60
            // seconds.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                FormMain main = Application.OpenForms.OfType<FormMain>().FirstOrDefault();
                if (main == null || !main.Visible) return;
                timer.Stop();
                caption = main.Text;
                try
                {
                    // Starts a second copy of the program under mono while the first is still
                    // running; the test expects it to end by itself with exit code 0.
                    using (Process second = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
                    {
                        secondEnded = second.WaitForExit(60000);
                        // A second copy still running after 60 seconds is killed, and secondEnded
                        // stays false so the assertion fails.
                        if (secondEnded) secondExit = second.ExitCode;
                        else second.Kill();
                    }
                }
                finally
                {
                    // Closing the main form in finally ends the message loop that Main runs, so
                    // the Invoke call below returns even if Process.Start throws.
                    main.Close();
                }
            };
            timer.Start();
            // Runs the program's parameterless Main on this thread; the call blocks until the main
            // form closes.
            typeof(FormMain).Assembly.EntryPoint.Invoke(null, null);
            timer.Dispose();

            Assert.Equal(Caption, caption);
            Assert.True(secondEnded);
            Assert.Equal(0, secondExit);
            string log = Log();
            // The log must have exactly one start line and one stop line, which shows the second
            // copy ended without logging its own start.
            Assert.Single(log.Split('\n').Where(l => l.Contains(Caption + " запущена")));
            Assert.Single(log.Split('\n').Where(l => l.Contains(Caption + " остановлена")));
        }

        [Fact]
        public void FormMain_ButtonsOpenTheirForms()
        {
            var opened = new List<string>();
            using (FormMain main = new FormMain())
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Takes the topmost visible modal form, records its type name plus the lblForm
                    // text when that field exists, and cancels it so the next button can be
                    // clicked.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                    if (f == null) return;
                    FieldInfo label = f.GetType().GetField("lblForm", BindingFlags.NonPublic | BindingFlags.Instance);
                    opened.Add(f.GetType().Name + (label == null ? "" : ": " + ((Control)label.GetValue(f)).Text));
                    f.DialogResult = DialogResult.Cancel;
                };
                main.Show();
                Assert.Equal(Caption, main.Text);
                timer.Start();
                foreach (string button in new[] { "btnReqARMSEC", "btnReqARMOTHER", "btnReqEnc", "btnCertDB" })
                    Field<SimpleButton>(main, button).PerformClick();
            }
            // The expected names follow the button order; both sign-request buttons open
            // FormReqSign, with different headings.
            Assert.Equal(new[] { "FormReqSign: Заявка на ключ администратора", "FormReqSign: Заявка на ключ ЭЦП", "FormReqEnc: Заявка на ключ шифрования", "FormCertDB" }, opened);
        }

        [Fact]
        public void AdminRequest_NewKey_KeyOnTokenUnderPassword_SelfSignedRequestSent()
        {
            using (FormReqSign form = new FormReqSign(NodeType.ARMSEC))
            {
                form.Show();
                Assert.Equal("Заявка на ключ администратора", Field<LabelControl>(form, "lblForm").Text);
                Assert.Equal("12301", Field<BaseEdit>(form, "txtRegNum").Text);
                FillPerson(form);
                Fill(form, "txtPassword", "password1", "txtPasswordConfirm", "password1");
                Click(form, "btnCreate");
            }
            string sent = "Заявка на ключ ЭЦП (Новый ключ) с идентификатором 12301 отправлена.";
            Assert.Equal(new[] { sent }, messages);
            Assert.Contains(sent, Log());
            string req = Assert.Single(Requests());
            Assert.Contains("<reason>new_key_reg</reason>", req);
            Assert.Contains("keyCertSign=\"true\"", req);
            Assert.Contains("<distribution_group>77</distribution_group>", req);
            // Here the cert attribute is empty, while the superseded and revocation tests expect
            // the signing key's serial number. The empty value marks this request as not signed
            // with an existing key.
            Assert.Contains("<!--TDSS cert=\"\"", req);

            Token token = new Token(TokenType.eToken);
            REG_NUMBER reg = new REG_NUMBER(true);
            // In these checks a return code of 0 means success and a nonzero one means failure;
            // the password check below expects nonzero for the wrong password.
            Assert.Equal(0u, token.ReadRegNumber(ref reg));
            Assert.Equal("12301", reg.GetStr());
            token.ResetKeyPsw();
            KEY_PERSONAL key = new KEY_PERSONAL(true);
            PSW psw = new PSW("password2");
            Assert.NotEqual(0u, token.ReadPersonalKey(ref key, ref psw));
            psw = new PSW("password1");
            Assert.Equal(0u, token.ReadPersonalKey(ref key, ref psw));
        }

        [Fact]
        public void OperatorRequest_Superseded_LoadsFromTokenAndStore_NewKeySignedWithCurrent()
        {
            // The token gets a signing key under serial SN0001 and registration 12302. The
            // matching certificate carries a surname, Петров, that differs from FillPerson's, so
            // the Load step's values can only have come from the store.
            InteropTests.CreateSignKey(TokenType.eToken, "oldpass12", "SN0001", "12302");
            PutCert(local, "SN0001", "K12302", "Петров");
            // Creates the iKey folder, because the new key is written to the iKey token chosen
            // below; the constructor creates only ET.
            Directory.CreateDirectory(Path.Combine(root, "IK"));
            using (FormReqSign form = new FormReqSign(NodeType.OPER))
            {
                form.Show();
                Assert.Equal("Заявка на ключ ЭЦП", Field<LabelControl>(form, "lblForm").Text);
                // Index 1 is the reason the request reports as superseded; choosing it enables
                // Load and makes the personal fields read-only.
                Field<ComboBoxEdit>(form, "cmbReason").SelectedIndex = 1;
                Assert.True(Field<SimpleButton>(form, "btnLoad").Enabled);
                Assert.True(Field<BaseEdit>(form, "txtSurname").ReadOnly);
                Click(form, "btnLoad");
                Assert.Equal("Петров", Field<BaseEdit>(form, "txtSurname").Text);
                Assert.Equal("12302", Field<BaseEdit>(form, "txtRegNum").Text);
                Assert.Equal("1234567A001PB1", Field<BaseEdit>(form, "txtID").Text);
                Assert.Equal("Отдел", Field<BaseEdit>(form, "txtDepart").Text);
                // новый ключ - на iKey, подпись - действующим ключом с eToken
                Field<ComboBoxEdit>(form, "cmbTokenType").SelectedIndex = 1;
                Fill(form, "txtPassword", "newpass12", "txtPasswordConfirm", "newpass12");
                Click(form, "btnCreate");
            }
            Assert.Equal(new[] { "Заявка на ключ ЭЦП (Смена ключа (продление)) с идентификатором 12302 отправлена." }, messages);
            string req = Assert.Single(Requests());
            Assert.Contains("<reason>superseded</reason>", req);
            Assert.Contains(">Петров</name_form>", req);
            Assert.Contains("keyCertSign=\"false\"", req);
            Assert.Contains("<!--TDSS cert=\"SN0001\"", req);
            KEY_PERSONAL key = new KEY_PERSONAL(true);
            PSW psw = new PSW("newpass12");
            // The new key can be read from iKey with the new password, while the request names
            // SN0001 from eToken as its signer.
            Assert.Equal(0u, new Token(TokenType.iKey).ReadPersonalKey(ref key, ref psw));
        }

        [Fact]
        public void EncryptionRequest_TransportKeyOnToken_OldKeySentAfterSuccess()
        {
            InteropTests.CreateSignKey(TokenType.eToken, "signpass1", "SN0002", "12303");
            Token token = new Token(TokenType.eToken);
            KEY_TRANSPORT old = new KEY_TRANSPORT(true);
            // Random(1) gives the same old key bytes on every run. The later comparison proves the
            // token's transport key was replaced, not left as it was.
            new Random(1).NextBytes(old.data);
            Encoding.ASCII.GetBytes("TK0001").CopyTo(old.serial, 0);
            Assert.Equal(0u, token.WriteTransportKey(ref old));
            // The certificate for transport key TK0001 has key ID K12300, and 12300 is the
            // identifier the request and message are expected to carry, not the signing key's
            // 12303.
            PutCert(local, "TK0001", "K12300", "Сидоров");
            using (FormReqEnc form = new FormReqEnc())
            {
                form.Show();
                Field<ComboBoxEdit>(form, "cmbReason").SelectedIndex = 1;
                // For a superseded encryption key, the start date is locked as well as the
                // personal fields.
                Assert.True(Field<BaseEdit>(form, "dateStart").ReadOnly);
                Click(form, "btnLoad");
                Assert.Equal("Сидоров", Field<BaseEdit>(form, "txtSurname").Text);
                Click(form, "btnCreate");
            }
            Assert.Single(messages);
            string req = Assert.Single(Requests());
            Assert.Contains("other_name_id=\"1.3.6.1.4.1.25491.6.3\">12300<", req);   // идентификатор ключа в заявке
            Assert.Equal("Заявка на ключ шифрования (Смена ключа (продление)) с идентификатором 12300 отправлена.", messages[0]);
            Assert.Contains("<algorithm_id>1.3.6.1.4.1.12656.1.40</algorithm_id>", req);
            Assert.Contains("dataEncipherment=\"true\"", req);
            Assert.Contains("<!--TDSS cert=\"SN0002\"", req);
            // Once the request succeeds, the old transport key record is kept in OLDKEY next to
            // the local CERT folder, under the key's serial.
            Assert.True(File.Exists(Path.Combine(local, "..", "OLDKEY", "TK0001")));

            REG_NUMBER reg = new REG_NUMBER(true);
            KEY_PERSONAL key = new KEY_PERSONAL(true);
            PSW psw = new PSW(true);
            KEY_TRANSPORT now = new KEY_TRANSPORT(true);
            uint found = 0;
            // GET_T_KEY asks ReadKeys for the transport key only; the other ref arguments are only
            // placeholders.
            Assert.Equal(0u, token.ReadKeys(TokenKeyInfo.GET_T_KEY, ref reg, ref key, ref psw, ref now, ref found));
            Assert.NotEqual(old.data, now.data);
        }

        /// <summary>
        /// The key is under HKEY_CURRENT_USER, which lasts beyond the test's temp tree, so the test
        /// deletes it before and after.
        /// </summary>
        const string Layout = @"Software\VELVERO\RegCenter\Layouts\Certificates";

        static FormCertDB ShowCertDB()
        {
            FormCertDB form = new FormCertDB();
            form.Show();
            // Processes pending window messages before callers inspect the grid.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void Certificates_ListRefreshActualize_LayoutRestoredAndSaved()
        {
            PutCert(local, "SN0001", "K12301", "Иванов");
            PutCert(local, "SN0002", "K12302", "Петров");
            Registry.CurrentUser.DeleteSubKeyTree(Layout, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Layout))
                key.SetValue("grCertColSN", "-1;100");
            try
            {
                using (FormCertDB form = ShowCertDB())
                {
                    DataGridView grid = Field<GridControl>(form, "gridCertDB").Grid;
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal("Отображено сертификатов: 2.", Field<DevExpress.XtraBars.BarStaticItem>(form, "barStatus").Caption);
                    Assert.DoesNotContain(grid.Columns.Cast<DataGridViewColumn>(), c => c.DataPropertyName == "SN");

                    PutCert(local, "SN0003", "K12303", "Сидоров");
                    // Refresh rereads the local folder and picks up the record written after the
                    // form opened: 2 rows become 3.
                    Click(form, "btnRefresh");
                    Assert.Equal(3, grid.Rows.Count);

                    PutCert(center, "SN0004", "K12304", "Кузнецов");
                    // Reload-and-refresh copies the center record into the local folder before
                    // showing it, so the file check and the count of 4 both pass.
                    Click(form, "btnReloadRefresh");
                    Assert.Equal(4, grid.Rows.Count);
                    Assert.True(File.Exists(Path.Combine(local, "SN0004")));
                    Assert.Equal("Отображено сертификатов: 4.", Field<DevExpress.XtraBars.BarStaticItem>(form, "barStatus").Caption);
                    grid.Columns["grCertColSurname"].Width = 150;
                    // The form is closed explicitly, and the registry checks after it expect the
                    // changed column width to have been saved by then.
                    form.Close();
                }
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Layout))
                {
                    Assert.EndsWith(";150", (string)key.GetValue("grCertColSurname"));
                    Assert.StartsWith("-1;", (string)key.GetValue("grCertColSN"));
                }
                Assert.Contains("Актуализация локальной базы выполнена.", Log());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(Layout, false);
            }
        }

        // Отзыв сертификата SN0002 (фокусная строка), подпись ключом с eToken; возвращает сообщение
        string Revoke()
        {
            messages.Clear();
            using (FormCertDB form = ShowCertDB())
            {
                DataGridView grid = Field<GridControl>(form, "gridCertDB").Grid;
                // Picks the row by its bound record's SN; Single throws unless exactly one row
                // matches. Setting CurrentCell moves focus there, and revocation acts on that row.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Basic_certificate)r.DataBoundItem).SN == "SN0002").Cells[0];
                Click(form, "btnRevoke");
            }
            return Assert.Single(messages);
        }

        [Fact]
        public void Certificates_RevokeFocusedRow_SignedRevocationSent()
        {
            // This signing key is made with only a password and serial, without a registration
            // number.
            InteropTests.CreateSignKey(TokenType.eToken, "signpass1", "SN0001");
            PutCert(local, "SN0001", "K12301", "Иванов");
            PutCert(local, "SN0002", "K12302", "Петров");
            Assert.StartsWith("Сертификат открытого ключа отозван.\n\nДанные о сертификате:\n - серийный номер: SN0002\n - идентификатор ключа: K12302", Revoke());
            string req = Assert.Single(Requests());
            Assert.Contains("<serial_number>SN0002</serial_number><cert_status>revoked</cert_status>", req);
            Assert.Contains("<!--TDSS cert=\"SN0001\"", req);
        }

        [Fact]
        public void ErrorPaths_NoToken_NoKey_WrongPassword_CentreRefuses()
        {
            PutCert(local, "SN0002", "K12302", "Петров");
            string unsigned = "Заявка на отзыв сертификата открытого ключа c идентификатором K12302 не подписана.";

            // Four failure cases follow in order: no token folder, a freshly formatted token with
            // no key, a token restored from another password, and a missing centre folder.
            Directory.Delete(eToken);
            Assert.StartsWith(unsigned + "\n\n", Revoke());

            Directory.CreateDirectory(eToken);
            REG_NUMBER reg = new REG_NUMBER("12301");
            new Token(TokenType.eToken).Format(ref reg);
            Assert.StartsWith(unsigned + "\n\n", Revoke());

            // носитель подменён: пароль, запомненный драйвером, - от другого носителя
            InteropTests.CreateSignKey(TokenType.eToken, "rightpass", "SN0001");
            // Saves the token file made with rightpass, makes a new one with otherpass, then
            // writes the rightpass file back over it.
            byte[] right = File.ReadAllBytes(Path.Combine(eToken, "token.bin"));
            InteropTests.CreateSignKey(TokenType.eToken, "otherpass", "SN0001");
            File.WriteAllBytes(Path.Combine(eToken, "token.bin"), right);
            Assert.StartsWith(unsigned + "\n\n", Revoke());

            InteropTests.CreateSignKey(TokenType.eToken, "rightpass", "SN0001");
            // Deleting KeyMgrCN removes the centre side, so no REQUEST folder exists; this case
            // gives the revocation error rather than the unsigned message.
            Directory.Delete(Path.Combine(center, ".."), true);
            Assert.StartsWith("Ошибка отзыва сертификата открытого ключа.", Revoke());
            Assert.Empty(Requests());

            string[] errors = Log().Split('\n').Where(l => l.Contains(unsigned) || l.Contains("Ошибка отзыва")).ToArray();
            // Four lines are expected: three unsigned messages and one revocation error, one per
            // case.
            Assert.Equal(4, errors.Length);
        }

        [Fact]
        public void RequestRules_FieldsDatesRegNumberPassword_AdminReasons()
        {
            using (FormReqSign form = new FormReqSign(NodeType.ARMSEC))
            {
                form.Show();
                var errors = Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(form, "dxErrorProviderReqSign");
                // A new form with empty fields already has errors, and clicking Create shows one
                // refusal message.
                Assert.True(errors.HasErrors);
                Click(form, "btnCreate");
                Assert.StartsWith("Заявка не отправлена!", Assert.Single(messages));

                FillPerson(form);
                Fill(form, "txtPassword", "password1", "txtPasswordConfirm", "password1");
                Assert.False(errors.HasErrors);
                // Sets one field, checks that the error state matches bad, then restores the old
                // value and checks the form is clean again. Each rule is therefore tested in
                // isolation.
                Action<string, string, bool> rule = (field, value, bad) =>
                {
                    string was = Field<BaseEdit>(form, field).Text;
                    Fill(form, field, value);
                    Assert.True(bad == errors.HasErrors, field + " = " + value);
                    Fill(form, field, was);
                    Assert.False(errors.HasErrors);
                };
                rule("txtSurname", " ", true);
                // With unit 123, 12300 and the four-digit 1230 are rejected, while 12399 is
                // accepted.
                rule("txtRegNum", "12300", true);
                rule("txtRegNum", "1230", true);
                rule("txtRegNum", "12399", false);
                // A five-character password is rejected, while the nine-character password1
                // passes; a confirmation that differs is also an error.
                rule("txtPassword", "short", true);
                rule("txtPasswordConfirm", "password2", true);

                DateEdit start = Field<DateEdit>(form, "dateStart"), stop = Field<DateEdit>(form, "dateStop");
                DateTime created = start.DateTime;
                // A start date before creation is refused outright and the old value kept; a start
                // two months ahead is accepted but flagged.
                start.DateTime = created.AddDays(-1);
                Assert.Equal(created, start.DateTime);
                start.DateTime = created.AddMonths(2);
                Assert.True(errors.HasErrors);
                start.DateTime = created;
                // The stop date is flagged before the start or more than two years after it; one
                // year after it clears the errors.
                stop.DateTime = created.AddDays(-1);
                Assert.True(errors.HasErrors);
                stop.DateTime = created.AddYears(2).AddDays(1);
                Assert.True(errors.HasErrors);
                stop.DateTime = created.AddYears(1);
                Assert.False(errors.HasErrors);

                messages.Clear();
                // Index 2 brings errors back, so the person and number are filled in again. The
                // remaining refusal then comes from the reason itself, and no request file is
                // written.
                Field<ComboBoxEdit>(form, "cmbReason").SelectedIndex = 2;
                Assert.True(errors.HasErrors);
                FillPerson(form);
                Fill(form, "txtRegNum", "12301");
                Click(form, "btnCreate");
                Assert.Equal(new[] { "Выбранная причина изменения не может быть принята для заявки на ключ администратора." }, messages);
            }
            Assert.Empty(Requests());
        }
    }
}
