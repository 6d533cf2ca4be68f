/*
 * Collects subscriber details for an encryption-key request, then generates a new key pair, writes
 * the private part to a hardware token, and sends a signed request that carries the public key.
 * The reason chosen in cmbReason sets which personal fields can be edited and what the default
 * validity dates are. btnLoad_Click can fill fields from a certificate found by the token's stored
 * key serial, and it remembers that old key so btnCreate_Click can send it after the request.
 * Empty-field and date-interval rules write into dxErrorProviderReqEnc as text changes, as fields
 * validate and when the form's visibility changes. btnCreate_Click refuses to run while any of
 * those errors remain.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NORNELIN.Interop;
using System.Runtime.InteropServices;

namespace RegCenterApp
{
    /// <summary>
    /// Dialog form whose only public entry point is its constructor; all the work happens in the
    /// button and editor event handlers wired in InitializeComponent.
    /// </summary>
    public class FormReqEnc : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set once, when the form is built. It is the earliest start date dateStart_TextChanged
        /// will accept and the base of the one-month limit in Validate_TimeInterval. Changing the
        /// reason resets dateStart to the current time, but this value stays fixed.
        /// </summary>
        private DateTime timeFormCreate;
        /// <summary>
        /// The transport key read from the token by a successful btnLoad_Click. btnCreate_Click
        /// sends it with SendOldKey after the request goes out, but only if bSaveInMachine is set.
        /// </summary>
        private KEY_TRANSPORT keyInMachine;

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbReason;
        private DevExpress.XtraLayout.LayoutControlItem lciReason;
        private DevExpress.XtraEditors.TextEdit txtCountry;
        private DevExpress.XtraLayout.LayoutControlItem lciCountry;
        private DevExpress.XtraEditors.TextEdit txtTown;
        private DevExpress.XtraLayout.LayoutControlItem lciTown;
        private DevExpress.XtraEditors.TextEdit txtAddress;
        private DevExpress.XtraLayout.LayoutControlItem lciAddress;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraLayout.LayoutControlItem lciEmail;
        private DevExpress.XtraEditors.TextEdit txtOrg;
        private DevExpress.XtraLayout.LayoutControlItem lciOrg;
        private DevExpress.XtraEditors.TextEdit txtDepart;
        private DevExpress.XtraLayout.LayoutControlItem lciDepart;
        private DevExpress.XtraEditors.TextEdit txtSurname;
        private DevExpress.XtraLayout.LayoutControlItem lciSurname;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraLayout.LayoutControlItem lciName;
        private DevExpress.XtraEditors.TextEdit txtInitials;
        private DevExpress.XtraLayout.LayoutControlItem lciInitials;
        private DevExpress.XtraEditors.TextEdit txtID;
        private DevExpress.XtraLayout.LayoutControlItem lciID;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraLayout.LayoutControlItem lciPhone;
        private DevExpress.XtraEditors.TextEdit txtPosition;
        private DevExpress.XtraLayout.LayoutControlItem lciPosition;
        private DevExpress.XtraEditors.TextEdit txtNick;
        private DevExpress.XtraLayout.LayoutControlItem lciNick;
        private DevExpress.XtraEditors.DateEdit dateStop;
        private DevExpress.XtraEditors.DateEdit dateStart;
        private DevExpress.XtraLayout.LayoutControlItem lciDateStart;
        private DevExpress.XtraLayout.LayoutControlItem lciDateStop;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCreate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraEditors.SimpleButton btnLoad;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.LabelControl lblForm;
        private DevExpress.XtraLayout.LayoutControlItem lciLabel;
        private DevExpress.XtraEditors.TextEdit txtRegion;
        private DevExpress.XtraLayout.LayoutControlItem lciRegion;
        private DevExpress.XtraEditors.TextEdit txtAlgorithmID;
        private DevExpress.XtraLayout.LayoutControlItem lciAlgorithmID;
        private DevExpress.XtraEditors.TextEdit txtRegNum;
        private DevExpress.XtraLayout.LayoutControlItem lciRegNum;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTokenType;
        private DevExpress.XtraLayout.LayoutControlItem lciTokenType;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        /// <summary>
        /// Caption used for every message box and error dialog this form shows; assigned in the
        /// constructor.
        /// </summary>
        private string errCaption = string.Empty;
        /// <summary>
        /// Becomes true only in btnLoad_Click after a certificate was received for the token's key.
        /// Nothing in this form sets it back to false, so a later failed load still leaves the
        /// earlier key in place to be sent.
        /// </summary>
        private bool bSaveInMachine = false;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds one error text per control. Its HasErrors flag is the only check btnCreate_Click
        /// makes before building a request.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProviderReqEnc;

        /// <summary>
        /// The order of steps matters. The controls must exist (InitializeComponent) before
        /// PopulateDataBeforeEdit writes into them, and the date editors' TextChanged handlers are
        /// already attached at that point.
        /// </summary>
        public FormReqEnc()
        {
            this.errCaption = "Заявка на ключ шифрования";

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Replaces the title the designer sets, so the dialog shows the application caption.
            this.Text = RegCenterConst.appCaption;

            // Writing the dates here fires dateStart_TextChanged and dateStop_TextChanged, so the
            // interval rules have already run once before the form is shown.
            PopulateDataBeforeEdit();

        }

        #region //==============  Заполнение полей перед вводом  ============
        /// <summary>
        /// Sets the default validity window and the displayed algorithm identifier for a fresh
        /// form.
        /// </summary>
        private void PopulateDataBeforeEdit()
        {
            // Captured before dateStart is written, because the TextChanged handler that write
            // triggers compares against this field. Otherwise it would compare against DateTime's
            // default value.
            timeFormCreate = DateTime.Now;

            dateStart.DateTime = timeFormCreate;
            // The default window is exactly two years. For example, a start at 14:00 on some day
            // gives a stop at 14:00 on the same calendar day two years later.
            // Validate_TimeInterval accepts that because it rejects only a stop strictly later
            // than start plus two years.
            dateStop.DateTime = dateStart.DateTime.AddYears(2);

            // Display only. The box is read-only, and PopulateRequestWithEditableData writes the
            // same literal into the request instead of reading this control.
            this.txtAlgorithmID.Text = "1.3.6.1.4.1.12656.1.40";
        }
        #endregion

        /// <summary>
        /// Reads the registration number, the personal key and the transport key from the token in
        /// one call. It then looks up the certificate for the transport key's serial and copies
        /// organisation and, for some reasons, personal data into the form.
        /// </summary>
        private void btnLoad_Click(object sender, System.EventArgs e)
        {
            // Uses the token type chosen in cmbTokenType, the same selection btnCreate_Click uses
            // when it writes the new key.
            Token token = new Token(this.GetSelectedTokenType());

            REG_NUMBER regNumber = new REG_NUMBER(true);
            KEY_PERSONAL keyPersonal = new KEY_PERSONAL();
            PSW psw = new PSW();
            KEY_TRANSPORT transportKey = new KEY_TRANSPORT(true);
            // Filled by ReadKeys as a bit mask of which requested items were actually read.
            uint fldsok = 0;

            // Asks for all three items at once. The bits in fldsok then show which of them the
            // token really held.
            uint retCode = token.ReadKeys(TokenKeyInfo.GET_REG_NUM | TokenKeyInfo.GET_P_KEY | TokenKeyInfo.GET_T_KEY, ref regNumber,
                                            ref keyPersonal, ref psw,
                                            ref transportKey, ref fldsok);

            // A non-zero code means the read itself failed; it is passed to ShowErrorMessage and
            // nothing in the form changes.
            if (retCode == 0)
            {
                // All three bits must come back. For example, a mask with the registration-number
                // and personal-key bits but not the transport-key bit skips this branch and ends
                // in the last else below.
                if (fldsok == (uint)(TokenKeyInfo.GET_REG_NUM | TokenKeyInfo.GET_P_KEY | TokenKeyInfo.GET_T_KEY))
                {
                    // A zero serial is treated as "no key stored", so no certificate lookup is
                    // attempted.
                    if (transportKey.IsSerialNonZero())
                    {
                        Active_certificate activeCert;
                        // The result is read three ways: positive means a certificate was
                        // returned, zero means none was found in the local base, and negative is
                        // an error code shown after a cast to uint.
                        int resRecCert = SendReceive.ReceiveCertViaSerial(transportKey.GetSerialAsStr(), out activeCert);
                        if (resRecCert > 0)
                        {
                            // These two assignments are what make btnCreate_Click send this key as
                            // the old key after the new request succeeds.
                            this.bSaveInMachine = true;
                            this.keyInMachine = transportKey;

                            // Organisation and department are copied for every reason that enables
                            // this button (indices 1, 2 and 3).
                            this.txtOrg.Text     = activeCert.Org;
                            this.txtDepart.Text  = activeCert.Org_unit;
                            // Personal fields are filled only for indices 1 and 2. Those are the
                            // reasons for which cmbReason_TextChanged cleared these fields and
                            // made them read-only, so this load is the only way they get values.
                            // For index 3 they keep what the user typed.
                            if ((this.cmbReason.SelectedIndex == 1) || (this.cmbReason.SelectedIndex == 2))
                            {
                                this.txtPhone.Text   = activeCert.Phone;
                                this.txtSurname.Text = activeCert.Surname;
                                this.txtName.Text    = activeCert.Name;
                                this.txtInitials.Text= activeCert.Initials;
                                this.txtID.Text      = activeCert.Personal_number;
                            }
                        }
                        else if (resRecCert == 0)
                            Common.ShowErrorMessage(0, this.errCaption,
                                                    "Сертификат открытого ключа шифрования\n (серийный номер: " + transportKey.GetSerialAsStr() + ")\n не найден в локальной базе."); 
                        else
                            Common.ShowErrorMessage((uint)resRecCert,this.errCaption,
                                                    "Ошибка получения сертификата (серийный номер: " + transportKey.GetSerialAsStr() + ")."); 
                    }
                    else
                    {
                        Common.WriteMessageToLog(1, "Ошибка загрузки информации о ключе шифрования из локальной базы: cерийный номер личного ключа шифрования на носителе отсутствует.");
                        DevExpress.XtraEditors.XtraMessageBox.Show("Серийный номер личного ключа шифрования на носителе отсутствует.", this.errCaption,
                                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if ((fldsok & (uint)TokenKeyInfo.GET_REG_NUM) == 0)
                {               
                    Common.WriteMessageToLog(1, "Ошибка загрузки информации о ключе шифрования из локальной базы: идентификатор ключа ЭЦП на носителе отсутствует.");
                    DevExpress.XtraEditors.XtraMessageBox.Show("Идентификатор ключа ЭЦП на носителе отсутствует.", this.errCaption,
                                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {                    
                    // Reached when the registration number is present but the personal or
                    // transport key bit is missing. Both cases share this one message.
                    Common.WriteMessageToLog(1, "Ошибка загрузки информации о ключе шифрования из локальной базы: личный ключ шифрования на носителе отсутствует.");
                    DevExpress.XtraEditors.XtraMessageBox.Show("Личный ключ шифрования на носителе отсутствует .", this.errCaption,
                                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                Common.ShowErrorMessage(retCode, this.errCaption,                    
                                        "Ошибка чтения данных с носителя.");
        }

        /// <summary>
        /// Copies the user-entered fields into req. PublicKey, the key parameters and DistrGroup
        /// are added later by btnCreate_Click, and the RegNum set here is overwritten there with
        /// the value read from the token.
        /// </summary>
        private void PopulateRequestWithEditableData(ref Request req)
        {
            // Fixed value for every request built by this form.
            req.DocPurpose = "0";

            // The index-to-reason mapping must follow the item order of cmbReason set in
            // InitializeComponent. An index of -1 (nothing selected) falls to the default and is
            // sent as a new-key registration.
            switch (this.cmbReason.SelectedIndex)
            {
                case 0:
                    req.Reason = "new_key_reg";
                    break;
                case 1:
                    req.Reason = "superseded";
                    break;
                case 2:
                    req.Reason = "keyCompromise";
                    break;
                case 3:
                    req.Reason = "change_details";
                    break;
                case 4:
                    req.Reason = "key_invalid";
                    break;
                default:
                    req.Reason = "new_key_reg";
                    break;
            }
            req.CountryCode = this.txtCountry.Text;
            req.Region = this.txtRegion.Text;
            req.Town = this.txtTown.Text;
            req.Address = this.txtAddress.Text;
            req.Email = this.txtEmail.Text;
            req.Organization = this.txtOrg.Text;
            req.Department = this.txtDepart.Text;
            req.Surname = this.txtSurname.Text;
            req.Name = this.txtName.Text;
            req.Initials = this.txtInitials.Text;
            req.ID = this.txtID.Text;
            req.Phone = this.txtPhone.Text;
            req.Position = this.txtPosition.Text;
            req.Nick = this.txtNick.Text;
            // Local editor time is converted to UTC and written in the sortable "s" pattern
            // (yyyy-MM-ddTHH:mm:ss) with no zone suffix. For example, a start of 03:00 local on a
            // machine at UTC+3 is sent with the time part 00:00:00 of the same day.
            req.DateStart = this.dateStart.DateTime.ToUniversalTime().ToString("s");
            req.DateStop = this.dateStop.DateTime.ToUniversalTime().ToString("s");
            // Written as a literal, so editing txtAlgorithmID would not change what is sent.
            req.AlgorithmID = "1.3.6.1.4.1.12656.1.40";

            // All usage flags are strings. Of the nine, only KeyUsage_DE is "true", so the request
            // asks for a single usage.
            req.KeyUsage_DS = "false";
            req.KeyUsage_NR = "false";
            req.KeyUsage_KE = "false";
            req.KeyUsage_DE = "true";
            req.KeyUsage_KA = "false";
            req.KeyUsage_KCS = "false";
            req.KeyUsage_CS = "false";
            req.KeyUsage_EO = "false";
            req.KeyUsage_DO = "false";

            // Placeholder only: btnCreate_Click replaces it with the registration number read from
            // the token before the request is serialised.
            req.RegNum = this.txtRegNum.Text;
        }

        /// <summary>
        /// Index 0 maps to eToken and index 1 to iKey, following the items "eToken Pro" and "iKey
        /// 1000". Any other index, including -1, also gives eToken.
        /// </summary>
        private TokenType GetSelectedTokenType()
        {      
            switch (this.cmbTokenType.SelectedIndex)
            {
                case 0:
                    return TokenType.eToken;
                case 1:
                    return TokenType.iKey;
            }
            return TokenType.eToken;
        }

        /// <summary>
        /// Runs this chain in order: fill the request, generate a key pair, read the registration
        /// number from the token, write the private key to the token, attach the public key and
        /// parameters, fetch the distribution group, serialise, sign, send, and then send the
        /// remembered old key if there is one. Each failure shows a message and stops the chain.
        /// Earlier steps are not undone, so once WriteTransportKey succeeds the new key stays on
        /// the token even if a later step fails.
        /// </summary>
        private void btnCreate_Click(object sender, System.EventArgs e)
        {
            // HasErrors reflects whatever the validation rules last set. Fields that are never
            // validated, such as e-mail or address, cannot block sending.
            if (this.dxErrorProviderReqEnc.HasErrors)
                DevExpress.XtraEditors.XtraMessageBox.Show("Заявка не отправлена!\n\nЗаполните все необходимые поля и повторите попытку.", this.errCaption,
                                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                Request req = new Request();
                this.PopulateRequestWithEditableData(ref req);

                //  Генерация пары ключей
                KEY_TRANSPORT transportKey = new KEY_TRANSPORT(true);
                // Key generation happens before any token access, so a generation failure leaves
                // the token untouched.
                EncryptionKeys encKeyManage = new EncryptionKeys();
                // The result is cast to uint so it can share the 0-means-success checks and
                // ShowErrorMessage calls used by the token and transport calls.
                uint retCode = (uint)encKeyManage.GenerateKeyPair();

                if (retCode == 0)
                {
                    // Buffer sized from the key manager, so it matches whatever length the
                    // generated public key has.
                    Byte[] data = new byte[encKeyManage.GetPublicKeyLen()];
                    // The private key is written straight into the transport key's data buffer,
                    // which WriteTransportKey later stores on the token.
                    encKeyManage.GetPrivateKey(ref transportKey.data);
                    // This byte order is the one that gets hex-encoded into PublicKey below.
                    encKeyManage.GetPublicKeyReverted(ref data);

                    // Uses the same token type selection as btnLoad_Click.
                    Token token = new Token(this.GetSelectedTokenType());

                    REG_NUMBER regNumber = new REG_NUMBER(true);

                    //  Чтение с ключевого носителя регистрационного номера
                    retCode = token.ReadRegNumber(ref regNumber);

                    // Only after the registration number has been read does the code write
                    // anything to the token.
                    if (retCode == 0)
                    {
                        //  Дополнение полей заявления
                        req.RegNum = regNumber.GetStr();

                        //  Запись транспортного ключа на ключевой носитель
                        retCode = token.WriteTransportKey(ref transportKey);

                        // On success the public key bytes are sent as uppercase hex with no
                        // separators. BitConverter gives "0A-FF", and removing the dashes leaves
                        // "0AFF".
                        if (retCode == 0)
                        {
                            //  Тегирование
                            req.PublicKey = BitConverter.ToString(data).Replace("-", string.Empty);
                            req.ParamR = encKeyManage.GetParamR();
                            req.ParamL = encKeyManage.GetParamL();
                            req.ParamP = encKeyManage.GetParamP();
                            req.ParamG = encKeyManage.GetParamG();

                            // Filled by ReceiveDistributionGroup; stays empty if the call leaves
                            // it untouched.
                            string distrGroup = string.Empty;
                            //  Получение номера группы подписчиков
                            retCode = SendReceive.ReceiveDistributionGroup(ref distrGroup);

                            if (retCode == 0)
                            {                                
                                // A successful call that returns an empty group is still treated
                                // as an error. The return leaves the form open, and the new key is
                                // already on the token.
                                if (distrGroup.Length == 0)
                                {
                                    Common.WriteMessageToLog(0, "Ошибка получения номера группы рассылок.\n\nКлюч содержит пустое значение.");
                                    DevExpress.XtraEditors.XtraMessageBox.Show("Ошибка получения номера группы рассылок.\n\nКлюч содержит пустое значение.", this.errCaption,
                                                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                else
                                    req.DistrGroup = distrGroup;

                                // The request is serialised only after every field, including
                                // DistrGroup, has been set. Signing then works on these bytes in
                                // place through the ref parameter.
                                byte[] requestData = req.GetEncRequest();
                                // The token type for signing is asked for again through a prompt
                                // telling the user to insert the token holding a valid signature
                                // key. So the signing token can differ from the one that just
                                // received the encryption key.
                                retCode = Signature.AddSignature(ref requestData, false, Common.GetTokenTypeFromForm("Вставьте носитель с действующим личным ключом ЭЦП для подписи заявки.\nОстальные носители выньте и нажмите ОК."));

                                if (retCode == 0)
                                {
                                    //  Отправка запроса
                                    DevExpress.Utils.WaitDialogForm wf = new DevExpress.Utils.WaitDialogForm("Отправка данных ...", "Пожалуйста, подождите");
                                    // The wait dialog is visible only for the duration of this
                                    // call and is closed as soon as it returns, whatever the
                                    // result.
                                    retCode = SendReceive.SendDataWithRetCode(requestData, requestData.Length);
                                    wf.Close();

                                    if (retCode == 0)
                                    {
                                        // ShowErrorMessage is called with code 0 here to show the
                                        // success notice. The text includes the selected reason
                                        // and the token's registration number.
                                        Common.ShowErrorMessage(retCode, this.errCaption,
                                        "Заявка на ключ шифрования (" + this.cmbReason.SelectedItem.ToString() +
                                        ") с идентификатором " + regNumber.GetEncStr() + " отправлена.");

                                        // When no certificate was loaded, retCode is still 0 from
                                        // the send, so the next check stays silent.
                                        if (this.bSaveInMachine)
                                            retCode = SendReceive.SendOldKey(this.keyInMachine);
                                        if (retCode != 0)
                                            Common.ShowErrorMessage(retCode, this.errCaption, "Старый ключ шифрования не отправлен.");
                                        // The form closes only after the request was sent, even if
                                        // sending the old key failed. Every earlier failure keeps
                                        // it open so the user can try again.
                                        this.Close();                                        
                                    }
                                    else
                                        Common.ShowErrorMessage(retCode, this.errCaption,
                                                                "Заявка на ключ шифрования (" + this.cmbReason.SelectedItem.ToString() +
                                                                ") с идентификатором " + regNumber.GetEncStr() +
                                                                " не отправлена.");                                    
                                }
                                else if (retCode == 0x1FFFFFFF)
                                {
                                    // AddSignature's return of 0x1FFFFFFF is handled separately
                                    // from other failures, with its own log entry and an
                                    // XML-loading message.
                                    Common.WriteMessageToLog(0, "Ошибка загрузки XML-документа при подписи заявки на ключ шифрования.");
                                    DevExpress.XtraEditors.XtraMessageBox.Show("Ошибка загрузки XML-документа", this.errCaption,
                                                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                    Common.ShowErrorMessage(retCode, this.errCaption,
                                                            "Заявка не подписана.");                                
                            }
                            else
                                Common.ShowErrorMessage(retCode, this.errCaption,
                                                        "Ошибка получения номера группы рассылок.");
                        }
                        else
                            Common.ShowErrorMessage(retCode, this.errCaption,
                                                    "Ошибка записи личного ключа шифрования на носитель.");
                    }
                    else
                        Common.ShowErrorMessage(retCode, this.errCaption,
                                                "Ошибка чтения идентификатора ключа с носителя.");
                }
                else
                    Common.ShowErrorMessage(retCode, this.errCaption,
                                            "Ошибка формирования пары ключей.");
            }
        }

        /// <summary>
        /// Applies the rules for the chosen reason: whether loading from the database is allowed,
        /// whether personal fields and organisation can be edited, and the start date. When a
        /// reason locks fields it also clears them, and the empty-field rule then flags them until
        /// btnLoad_Click refills them. This handler is attached after the designer sets the initial
        /// item, so it does not run at startup; the designer-disabled btnLoad matches case 0.
        /// </summary>
        private void cmbReason_TextChanged(object sender, System.EventArgs e)
        {
            switch (this.cmbReason.SelectedIndex)
            {
                // New key: all personal fields are editable, nothing is loaded, and the validity
                // window starts now and is editable.
                case 0:
                    this.btnLoad.Enabled = false;

                    this.txtSurname.Properties.ReadOnly   = false;

                    this.txtName.Properties.ReadOnly = false;
                    
                    this.txtInitials.Properties.ReadOnly = false;
                    
                    this.txtID.Properties.ReadOnly = false;
                    
                    this.txtOrg.Properties.ReadOnly = false;

                    // Writing dateStart runs its TextChanged validation against the old stop date.
                    // The next line changes dateStop, whose own handler then validates the new
                    // pair.
                    this.dateStart.DateTime = DateTime.Now;
                    this.dateStart.Properties.ReadOnly = false;
                    this.dateStop.DateTime = dateStart.DateTime.AddYears(2);


                    break;
                // Renewal: personal fields and organisation are cleared and locked, because
                // btnLoad_Click fills them from the existing certificate.
                case 1:
                    this.btnLoad.Enabled = true;

                    this.txtSurname.Text = "";
                    this.txtSurname.Properties.ReadOnly = true;

                    this.txtName.Text = "";
                    this.txtName.Properties.ReadOnly = true;

                    this.txtInitials.Text = "";
                    this.txtInitials.Properties.ReadOnly = true;

                    this.txtID.Text = "";
                    this.txtID.Properties.ReadOnly = true;
                    
                    this.txtOrg.Text = "";
                    this.txtOrg.Properties.ReadOnly = true;

                    // The start is fixed at 03:00 local on the following day. For example,
                    // choosing this reason at 22:30 gives a start of 03:00 about four and a half
                    // hours later, and the stop falls two years after that.
                    this.dateStart.DateTime = new DateTime(DateTime.Now.AddDays(1).Year, DateTime.Now.AddDays(1).Month, DateTime.Now.AddDays(1).Day, 3, 0, 0, DateTimeKind.Local);
                    // Locked, so Validate_TimeInterval always sees this start and a stop at
                    // exactly two years, which it accepts.
                    this.dateStart.Properties.ReadOnly = true;
                    this.dateStop.DateTime = dateStart.DateTime.AddYears(2);

                    break;
                // Compromise: the same field handling and dates as renewal, but sent with a
                // different reason string.
                case 2:
                    this.btnLoad.Enabled = true;

                    this.txtSurname.Text = "";
                    this.txtSurname.Properties.ReadOnly = true;

                    this.txtName.Text = "";
                    this.txtName.Properties.ReadOnly = true;

                    this.txtInitials.Text = "";
                    this.txtInitials.Properties.ReadOnly = true;

                    this.txtID.Text = "";
                    this.txtID.Properties.ReadOnly = true;

                    this.txtOrg.Text = "";
                    this.txtOrg.Properties.ReadOnly = true;

                    this.dateStart.DateTime = new DateTime(DateTime.Now.AddDays(1).Year, DateTime.Now.AddDays(1).Month, DateTime.Now.AddDays(1).Day, 3, 0, 0, DateTimeKind.Local);
                    this.dateStart.Properties.ReadOnly = true;
                    this.dateStop.DateTime = dateStart.DateTime.AddYears(2);
                     
                    break;
                // Owner change: loading is allowed and the start moves to tomorrow at 03:00. Field
                // editability is not touched, so fields stay as the previous reason left them.
                case 3:
                    this.btnLoad.Enabled = true;

                    this.dateStart.DateTime = new DateTime(DateTime.Now.AddDays(1).Year, DateTime.Now.AddDays(1).Month, DateTime.Now.AddDays(1).Day, 3, 0, 0, DateTimeKind.Local);
                    this.dateStart.Properties.ReadOnly = true;
                    this.dateStop.DateTime = dateStart.DateTime.AddYears(2);

                    break;
                // Lost key: nothing can be loaded, personal fields are editable again, and the
                // start is still fixed at tomorrow 03:00.
                case 4:
                    this.btnLoad.Enabled = false;

                    this.txtSurname.Properties.ReadOnly = false;

                    this.txtName.Properties.ReadOnly = false;

                    this.txtInitials.Properties.ReadOnly = false;

                    this.txtID.Properties.ReadOnly = false;

                    this.txtOrg.Properties.ReadOnly = false;

                    this.dateStart.DateTime = new DateTime(DateTime.Now.AddDays(1).Year, DateTime.Now.AddDays(1).Month, DateTime.Now.AddDays(1).Day, 3, 0, 0, DateTimeKind.Local);
                    this.dateStart.Properties.ReadOnly = true;
                    this.dateStop.DateTime = dateStart.DateTime.AddYears(2);
                     
                    break;
                // Only reached with no selection. The load button is disabled and fields and dates
                // are left alone.
                default:
                    this.btnLoad.Enabled = false;

                    break;
            }
        }

        #region //==============  Условия проверки полей  ================
        //  Условие - поле не пустое
        private void Validate_EmptyStringRule(DevExpress.XtraEditors.BaseEdit control)
        {
            // Text that is null, empty or only whitespace gets a critical error. Any other text
            // clears the control's error by setting an empty message.
            if (control.Text == null || control.Text.Trim().Length == 0)
                this.dxErrorProviderReqEnc.SetError(control, "Поле не может быть пустым", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
            else
                this.dxErrorProviderReqEnc.SetError(control, "");          
        }

        //  Условие - корректность временного интервала
        private void Validate_TimeInterval()
        {
            // The start may lie at most one month after the form was opened. For example, a form
            // opened at 10:00 on the 5th accepts a start up to 10:00 on the 5th of the next month.
            // One minute later is flagged.
            if (DateTime.Compare(this.dateStart.DateTime, this.timeFormCreate.AddMonths(1)) > 0)
                this.dxErrorProviderReqEnc.SetError(this.dateStart, "Время начала не должно быть больше текущего времени более чем на 1 месяц", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
            else
                this.dxErrorProviderReqEnc.SetError(this.dateStart, "");

            // These checks are exclusive. A stop before the start gets only the first message, and
            // a stop exactly two years after the start passes both checks.
            if (DateTime.Compare(this.dateStop.DateTime, this.dateStart.DateTime) < 0)
                this.dxErrorProviderReqEnc.SetError(this.dateStop, "Время окончания не может быть раньше времени начала", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
            else if (DateTime.Compare(this.dateStop.DateTime, this.dateStart.DateTime.AddYears(2)) > 0)
                this.dxErrorProviderReqEnc.SetError(this.dateStop, "Срок действия не может превышать 2 года", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
            else
                this.dxErrorProviderReqEnc.SetError(this.dateStop, "");
        }

        //  Условие - корректность кода группы
        private void Validate_RegNum(DevExpress.XtraEditors.BaseEdit control)
        {

        }

        //  Условие - корректность телефона
        private void Validate_Phone(DevExpress.XtraEditors.BaseEdit control)
        {

        }

        //  Условие - корректность email
        private void Validate_Email(DevExpress.XtraEditors.BaseEdit control)
        {

        }

        //  Проверка всех полей
        private void ValidateFields()
        {
            // Only these seven fields plus the dates are required. Country, region, town, address,
            // e-mail, position and nickname are never checked here.
            this.Validate_EmptyStringRule(this.txtOrg);
            this.Validate_EmptyStringRule(this.txtDepart);
            this.Validate_EmptyStringRule(this.txtSurname);
            this.Validate_EmptyStringRule(this.txtName);
            this.Validate_EmptyStringRule(this.txtInitials);
            this.Validate_EmptyStringRule(this.txtPhone);
            this.Validate_EmptyStringRule(this.txtID);
            // Sets or clears errors on both date editors, so it also clears date errors that
            // earlier edits left behind.
            this.Validate_TimeInterval();
        }
        #endregion

        /// <summary>
        /// Running every rule when the form becomes visible makes untouched empty fields show
        /// errors at once, and those errors block btnCreate_Click until they are filled. It also
        /// runs when the form is hidden.
        /// </summary>
        private void FormReqEnc_VisibleChanged(object sender, System.EventArgs e)
        {
            this.ValidateFields();
        }

        #region //============ Проверка полей ============
        /// <summary>
        /// Every Validating handler below only refreshes the error text and never sets e.Cancel, so
        /// focus can leave an empty field. The sender is cast with "as", and each handler is
        /// attached only to a TextEdit.
        /// </summary>
        private void txtOrg_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
        }

        private void txtDepart_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);         
        }

        private void txtSurname_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
       }

        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);  
        }

        private void txtInitials_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
        }

        private void txtID_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
        }

        /// <summary>
        /// The TextChanged handlers re-run the rule on every keystroke and on text set by code,
        /// such as btnLoad_Click filling fields or cmbReason_TextChanged clearing them.
        /// </summary>
        private void txtOrg_TextChanged(object sender, System.EventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
        }

        private void txtDepart_TextChanged(object sender, System.EventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
        }

        private void txtSurname_TextChanged(object sender, System.EventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
        }

        private void txtName_TextChanged(object sender, System.EventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);	
        }

        private void txtInitials_TextChanged(object sender, System.EventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
        }

        private void txtID_TextChanged(object sender, System.EventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
        }

        /// <summary>
        /// Phone is required like the name fields, although its mask admits an empty string.
        /// </summary>
        private void txtPhone_TextChanged(object sender, System.EventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
        }
        private void txtPhone_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
             Validate_EmptyStringRule(sender as DevExpress.XtraEditors.BaseEdit);
        }

        /// <summary>
        /// Any start earlier than form creation is put back to the creation time. That assignment
        /// raises this handler again, which then passes the check and validates once more. For
        /// example, picking yesterday resets the editor to the moment the form opened.
        /// </summary>
        private void dateStart_TextChanged(object sender, System.EventArgs e)
        {
            if (DateTime.Compare(this.dateStart.DateTime, this.timeFormCreate) < 0)
                this.dateStart.DateTime = this.timeFormCreate;   
            this.Validate_TimeInterval();
        }

        /// <summary>
        /// Only re-checks the interval; the stop date is never clamped.
        /// </summary>
        private void dateStop_TextChanged(object sender, System.EventArgs e)
        {
            this.Validate_TimeInterval();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components also owns dxErrorProviderReqEnc, which was created with it as its
            // container, so disposing it releases the error provider too.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, sets their input masks and attaches every event handler the form
        /// uses. The cmbReason item order must match the switch statements in
        /// PopulateRequestWithEditableData and cmbReason_TextChanged, and the cmbTokenType order
        /// must match GetSelectedTokenType. Both combos disable typing, so only listed items can be
        /// chosen. txtID takes 14 upper-case letters or digits, txtCountry takes two capitals and
        /// defaults to "BY", and txtRegNum is read-only with at most three characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cmbTokenType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtRegNum = new DevExpress.XtraEditors.TextEdit();
            this.txtAlgorithmID = new DevExpress.XtraEditors.TextEdit();
            this.txtRegion = new DevExpress.XtraEditors.TextEdit();
            this.lblForm = new DevExpress.XtraEditors.LabelControl();
            this.btnLoad = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCreate = new DevExpress.XtraEditors.SimpleButton();
            this.dateStop = new DevExpress.XtraEditors.DateEdit();
            this.dateStart = new DevExpress.XtraEditors.DateEdit();
            this.txtNick = new DevExpress.XtraEditors.TextEdit();
            this.txtPosition = new DevExpress.XtraEditors.TextEdit();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.txtID = new DevExpress.XtraEditors.TextEdit();
            this.txtInitials = new DevExpress.XtraEditors.TextEdit();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.txtSurname = new DevExpress.XtraEditors.TextEdit();
            this.txtDepart = new DevExpress.XtraEditors.TextEdit();
            this.txtOrg = new DevExpress.XtraEditors.TextEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtAddress = new DevExpress.XtraEditors.TextEdit();
            this.txtTown = new DevExpress.XtraEditors.TextEdit();
            this.txtCountry = new DevExpress.XtraEditors.TextEdit();
            this.cmbReason = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciReason = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCountry = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTown = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAddress = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciEmail = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciOrg = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDepart = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSurname = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciInitials = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciID = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPhone = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPosition = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNick = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDateStart = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDateStop = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRegion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAlgorithmID = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRegNum = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTokenType = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dxErrorProviderReqEnc = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTokenType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlgorithmID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStop.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNick.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciReason)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOrg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDepart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSurname)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInitials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAlgorithmID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTokenType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderReqEnc)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.cmbTokenType);
            this.layoutControl1.Controls.Add(this.txtRegNum);
            this.layoutControl1.Controls.Add(this.txtAlgorithmID);
            this.layoutControl1.Controls.Add(this.txtRegion);
            this.layoutControl1.Controls.Add(this.lblForm);
            this.layoutControl1.Controls.Add(this.btnLoad);
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.btnCreate);
            this.layoutControl1.Controls.Add(this.dateStop);
            this.layoutControl1.Controls.Add(this.dateStart);
            this.layoutControl1.Controls.Add(this.txtNick);
            this.layoutControl1.Controls.Add(this.txtPosition);
            this.layoutControl1.Controls.Add(this.txtPhone);
            this.layoutControl1.Controls.Add(this.txtID);
            this.layoutControl1.Controls.Add(this.txtInitials);
            this.layoutControl1.Controls.Add(this.txtName);
            this.layoutControl1.Controls.Add(this.txtSurname);
            this.layoutControl1.Controls.Add(this.txtDepart);
            this.layoutControl1.Controls.Add(this.txtOrg);
            this.layoutControl1.Controls.Add(this.txtEmail);
            this.layoutControl1.Controls.Add(this.txtAddress);
            this.layoutControl1.Controls.Add(this.txtTown);
            this.layoutControl1.Controls.Add(this.txtCountry);
            this.layoutControl1.Controls.Add(this.cmbReason);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(960, 412, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(442, 575);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // cmbTokenType
            // 
            this.cmbTokenType.EditValue = "eToken Pro";
            this.cmbTokenType.Location = new System.Drawing.Point(154, 29);
            this.cmbTokenType.Name = "cmbTokenType";
            this.cmbTokenType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTokenType.Properties.Items.AddRange(new object[] {
            "eToken Pro",
            "iKey 1000"});
            this.cmbTokenType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbTokenType.Size = new System.Drawing.Size(124, 20);
            this.cmbTokenType.StyleController = this.layoutControl1;
            this.cmbTokenType.TabIndex = 28;
            // 
            // txtRegNum
            // 
            this.txtRegNum.Location = new System.Drawing.Point(154, 487);
            this.txtRegNum.Name = "txtRegNum";
            this.txtRegNum.Properties.MaxLength = 3;
            this.txtRegNum.Properties.ReadOnly = true;
            this.txtRegNum.Size = new System.Drawing.Size(276, 20);
            this.txtRegNum.StyleController = this.layoutControl1;
            this.txtRegNum.TabIndex = 27;
            // 
            // txtAlgorithmID
            // 
            this.txtAlgorithmID.Location = new System.Drawing.Point(154, 463);
            this.txtAlgorithmID.Name = "txtAlgorithmID";
            this.txtAlgorithmID.Properties.ReadOnly = true;
            this.txtAlgorithmID.Size = new System.Drawing.Size(276, 20);
            this.txtAlgorithmID.StyleController = this.layoutControl1;
            this.txtAlgorithmID.TabIndex = 26;
            // 
            // txtRegion
            // 
            this.txtRegion.Location = new System.Drawing.Point(154, 103);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.Properties.MaxLength = 127;
            this.txtRegion.Size = new System.Drawing.Size(276, 20);
            this.txtRegion.StyleController = this.layoutControl1;
            this.txtRegion.TabIndex = 25;
            // 
            // lblForm
            // 
            this.lblForm.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblForm.Location = new System.Drawing.Point(12, 12);
            this.lblForm.Name = "lblForm";
            this.lblForm.Size = new System.Drawing.Size(169, 13);
            this.lblForm.StyleController = this.layoutControl1;
            this.lblForm.TabIndex = 24;
            this.lblForm.Text = "Заявка на ключ шифрования";
            // 
            // btnLoad
            // 
            this.btnLoad.Enabled = false;
            this.btnLoad.Location = new System.Drawing.Point(282, 53);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(148, 22);
            this.btnLoad.StyleController = this.layoutControl1;
            this.btnLoad.TabIndex = 23;
            this.btnLoad.Text = "Загрузить данные из базы";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(306, 541);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(124, 22);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Отмена";
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(12, 541);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(124, 22);
            this.btnCreate.StyleController = this.layoutControl1;
            this.btnCreate.TabIndex = 21;
            this.btnCreate.Text = "Создать заявку";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // dateStop
            // 
            this.dateStop.EditValue = null;
            this.dateStop.Location = new System.Drawing.Point(154, 439);
            this.dateStop.Name = "dateStop";
            this.dateStop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateStop.Properties.DisplayFormat.FormatString = "g";
            this.dateStop.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateStop.Properties.EditFormat.FormatString = "g";
            this.dateStop.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateStop.Properties.Mask.EditMask = "g";
            this.dateStop.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
            this.dateStop.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateStop.Size = new System.Drawing.Size(276, 20);
            this.dateStop.StyleController = this.layoutControl1;
            this.dateStop.TabIndex = 20;
            this.dateStop.TextChanged += new System.EventHandler(this.dateStop_TextChanged);
            // 
            // dateStart
            // 
            this.dateStart.EditValue = null;
            this.dateStart.Location = new System.Drawing.Point(154, 415);
            this.dateStart.Name = "dateStart";
            this.dateStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateStart.Properties.DisplayFormat.FormatString = "g";
            this.dateStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateStart.Properties.EditFormat.FormatString = "g";
            this.dateStart.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateStart.Properties.Mask.EditMask = "g";
            this.dateStart.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
            this.dateStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateStart.Size = new System.Drawing.Size(276, 20);
            this.dateStart.StyleController = this.layoutControl1;
            this.dateStart.TabIndex = 19;
            this.dateStart.TextChanged += new System.EventHandler(this.dateStart_TextChanged);
            // 
            // txtNick
            // 
            this.txtNick.Location = new System.Drawing.Point(154, 391);
            this.txtNick.Name = "txtNick";
            this.txtNick.Properties.MaxLength = 127;
            this.txtNick.Size = new System.Drawing.Size(276, 20);
            this.txtNick.StyleController = this.layoutControl1;
            this.txtNick.TabIndex = 18;
            // 
            // txtPosition
            // 
            this.txtPosition.Location = new System.Drawing.Point(154, 367);
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.Properties.MaxLength = 127;
            this.txtPosition.Size = new System.Drawing.Size(276, 20);
            this.txtPosition.StyleController = this.layoutControl1;
            this.txtPosition.TabIndex = 17;
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(154, 343);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Properties.Mask.EditMask = "[0-9\\(\\)\\-\\+\\ ]*?";
            this.txtPhone.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPhone.Properties.MaxLength = 31;
            this.txtPhone.Size = new System.Drawing.Size(276, 20);
            this.txtPhone.StyleController = this.layoutControl1;
            this.txtPhone.TabIndex = 16;
            this.txtPhone.TextChanged += new System.EventHandler(this.txtPhone_TextChanged);
            this.txtPhone.Validating += new System.ComponentModel.CancelEventHandler(this.txtPhone_Validating);
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(154, 319);
            this.txtID.Name = "txtID";
            this.txtID.Properties.Mask.EditMask = "[A-Z0-9]{14}";
            this.txtID.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtID.Properties.MaxLength = 14;
            this.txtID.Size = new System.Drawing.Size(276, 20);
            this.txtID.StyleController = this.layoutControl1;
            this.txtID.TabIndex = 15;
            this.txtID.TextChanged += new System.EventHandler(this.txtID_TextChanged);
            this.txtID.Validating += new System.ComponentModel.CancelEventHandler(this.txtID_Validating);
            // 
            // txtInitials
            // 
            this.txtInitials.Location = new System.Drawing.Point(154, 295);
            this.txtInitials.Name = "txtInitials";
            this.txtInitials.Properties.MaxLength = 127;
            this.txtInitials.Size = new System.Drawing.Size(276, 20);
            this.txtInitials.StyleController = this.layoutControl1;
            this.txtInitials.TabIndex = 14;
            this.txtInitials.TextChanged += new System.EventHandler(this.txtInitials_TextChanged);
            this.txtInitials.Validating += new System.ComponentModel.CancelEventHandler(this.txtInitials_Validating);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(154, 271);
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 127;
            this.txtName.Size = new System.Drawing.Size(276, 20);
            this.txtName.StyleController = this.layoutControl1;
            this.txtName.TabIndex = 13;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // txtSurname
            // 
            this.txtSurname.Location = new System.Drawing.Point(154, 247);
            this.txtSurname.Name = "txtSurname";
            this.txtSurname.Properties.MaxLength = 127;
            this.txtSurname.Size = new System.Drawing.Size(276, 20);
            this.txtSurname.StyleController = this.layoutControl1;
            this.txtSurname.TabIndex = 12;
            this.txtSurname.TextChanged += new System.EventHandler(this.txtSurname_TextChanged);
            this.txtSurname.Validating += new System.ComponentModel.CancelEventHandler(this.txtSurname_Validating);
            // 
            // txtDepart
            // 
            this.txtDepart.Location = new System.Drawing.Point(154, 223);
            this.txtDepart.Name = "txtDepart";
            this.txtDepart.Properties.MaxLength = 127;
            this.txtDepart.Size = new System.Drawing.Size(276, 20);
            this.txtDepart.StyleController = this.layoutControl1;
            this.txtDepart.TabIndex = 11;
            this.txtDepart.TextChanged += new System.EventHandler(this.txtDepart_TextChanged);
            this.txtDepart.Validating += new System.ComponentModel.CancelEventHandler(this.txtDepart_Validating);
            // 
            // txtOrg
            // 
            this.txtOrg.Location = new System.Drawing.Point(154, 199);
            this.txtOrg.Name = "txtOrg";
            this.txtOrg.Properties.MaxLength = 127;
            this.txtOrg.Size = new System.Drawing.Size(276, 20);
            this.txtOrg.StyleController = this.layoutControl1;
            this.txtOrg.TabIndex = 10;
            this.txtOrg.TextChanged += new System.EventHandler(this.txtOrg_TextChanged);
            this.txtOrg.Validating += new System.ComponentModel.CancelEventHandler(this.txtOrg_Validating);
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(154, 175);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.Mask.EditMask = "[a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\\.[a-zA-Z]{2,4}";
            this.txtEmail.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtEmail.Properties.MaxLength = 127;
            this.txtEmail.Size = new System.Drawing.Size(276, 20);
            this.txtEmail.StyleController = this.layoutControl1;
            this.txtEmail.TabIndex = 9;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(154, 151);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Properties.MaxLength = 127;
            this.txtAddress.Size = new System.Drawing.Size(276, 20);
            this.txtAddress.StyleController = this.layoutControl1;
            this.txtAddress.TabIndex = 8;
            // 
            // txtTown
            // 
            this.txtTown.Location = new System.Drawing.Point(154, 127);
            this.txtTown.Name = "txtTown";
            this.txtTown.Properties.MaxLength = 127;
            this.txtTown.Size = new System.Drawing.Size(276, 20);
            this.txtTown.StyleController = this.layoutControl1;
            this.txtTown.TabIndex = 7;
            // 
            // txtCountry
            // 
            this.txtCountry.EditValue = "BY";
            this.txtCountry.Location = new System.Drawing.Point(154, 79);
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.Properties.Mask.EditMask = "[A-Z]{2}";
            this.txtCountry.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtCountry.Properties.MaxLength = 2;
            this.txtCountry.Size = new System.Drawing.Size(276, 20);
            this.txtCountry.StyleController = this.layoutControl1;
            this.txtCountry.TabIndex = 5;
            // 
            // cmbReason
            // 
            this.cmbReason.EditValue = "Новый ключ";
            this.cmbReason.Location = new System.Drawing.Point(154, 53);
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbReason.Properties.Items.AddRange(new object[] {
            "Новый ключ",
            "Смена ключа (продление)",
            "Смена ключа (компрометация)",
            "Смена владельца ключа",
            "Смена ключа (утеря)"});
            this.cmbReason.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbReason.Size = new System.Drawing.Size(124, 20);
            this.cmbReason.StyleController = this.layoutControl1;
            this.cmbReason.TabIndex = 4;
            this.cmbReason.TextChanged += new System.EventHandler(this.cmbReason_TextChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciReason,
            this.lciCountry,
            this.lciTown,
            this.lciAddress,
            this.lciEmail,
            this.lciOrg,
            this.lciDepart,
            this.lciSurname,
            this.lciName,
            this.lciInitials,
            this.lciID,
            this.lciPhone,
            this.lciPosition,
            this.lciNick,
            this.lciDateStart,
            this.lciDateStop,
            this.emptySpaceItem1,
            this.layoutControlItem18,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.emptySpaceItem2,
            this.lciLabel,
            this.lciRegion,
            this.lciAlgorithmID,
            this.lciRegNum,
            this.lciTokenType,
            this.emptySpaceItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(442, 575);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciReason
            // 
            this.lciReason.Control = this.cmbReason;
            this.lciReason.CustomizationFormText = "Причина изменения";
            this.lciReason.Location = new System.Drawing.Point(0, 41);
            this.lciReason.MinSize = new System.Drawing.Size(197, 24);
            this.lciReason.Name = "lciReason";
            this.lciReason.Size = new System.Drawing.Size(270, 26);
            this.lciReason.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciReason.Text = "Причина изменения";
            this.lciReason.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciCountry
            // 
            this.lciCountry.Control = this.txtCountry;
            this.lciCountry.CustomizationFormText = "Код страны";
            this.lciCountry.Location = new System.Drawing.Point(0, 67);
            this.lciCountry.Name = "lciCountry";
            this.lciCountry.Size = new System.Drawing.Size(422, 24);
            this.lciCountry.Text = "Код страны";
            this.lciCountry.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciTown
            // 
            this.lciTown.Control = this.txtTown;
            this.lciTown.CustomizationFormText = "Город";
            this.lciTown.Location = new System.Drawing.Point(0, 115);
            this.lciTown.Name = "lciTown";
            this.lciTown.Size = new System.Drawing.Size(422, 24);
            this.lciTown.Text = "Город";
            this.lciTown.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciAddress
            // 
            this.lciAddress.Control = this.txtAddress;
            this.lciAddress.CustomizationFormText = "Почтовый адрес";
            this.lciAddress.Location = new System.Drawing.Point(0, 139);
            this.lciAddress.Name = "lciAddress";
            this.lciAddress.Size = new System.Drawing.Size(422, 24);
            this.lciAddress.Text = "Почтовый адрес";
            this.lciAddress.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciEmail
            // 
            this.lciEmail.Control = this.txtEmail;
            this.lciEmail.CustomizationFormText = "layoutControlItem6";
            this.lciEmail.Location = new System.Drawing.Point(0, 163);
            this.lciEmail.Name = "lciEmail";
            this.lciEmail.Size = new System.Drawing.Size(422, 24);
            this.lciEmail.Text = "E-mail";
            this.lciEmail.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciOrg
            // 
            this.lciOrg.Control = this.txtOrg;
            this.lciOrg.CustomizationFormText = "Организация";
            this.lciOrg.Location = new System.Drawing.Point(0, 187);
            this.lciOrg.Name = "lciOrg";
            this.lciOrg.Size = new System.Drawing.Size(422, 24);
            this.lciOrg.Text = "Организация";
            this.lciOrg.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciDepart
            // 
            this.lciDepart.Control = this.txtDepart;
            this.lciDepart.CustomizationFormText = "Подразделение";
            this.lciDepart.Location = new System.Drawing.Point(0, 211);
            this.lciDepart.Name = "lciDepart";
            this.lciDepart.Size = new System.Drawing.Size(422, 24);
            this.lciDepart.Text = "Подразделение";
            this.lciDepart.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciSurname
            // 
            this.lciSurname.Control = this.txtSurname;
            this.lciSurname.CustomizationFormText = "Фамилия";
            this.lciSurname.Location = new System.Drawing.Point(0, 235);
            this.lciSurname.Name = "lciSurname";
            this.lciSurname.Size = new System.Drawing.Size(422, 24);
            this.lciSurname.Text = "Фамилия";
            this.lciSurname.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciName
            // 
            this.lciName.Control = this.txtName;
            this.lciName.CustomizationFormText = "Имя";
            this.lciName.Location = new System.Drawing.Point(0, 259);
            this.lciName.Name = "lciName";
            this.lciName.Size = new System.Drawing.Size(422, 24);
            this.lciName.Text = "Имя";
            this.lciName.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciInitials
            // 
            this.lciInitials.Control = this.txtInitials;
            this.lciInitials.CustomizationFormText = "Инициалы";
            this.lciInitials.Location = new System.Drawing.Point(0, 283);
            this.lciInitials.Name = "lciInitials";
            this.lciInitials.Size = new System.Drawing.Size(422, 24);
            this.lciInitials.Text = "Инициалы";
            this.lciInitials.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciID
            // 
            this.lciID.Control = this.txtID;
            this.lciID.CustomizationFormText = "Личный номер";
            this.lciID.Location = new System.Drawing.Point(0, 307);
            this.lciID.Name = "lciID";
            this.lciID.Size = new System.Drawing.Size(422, 24);
            this.lciID.Text = "Личный номер";
            this.lciID.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciPhone
            // 
            this.lciPhone.Control = this.txtPhone;
            this.lciPhone.CustomizationFormText = "Телефон";
            this.lciPhone.Location = new System.Drawing.Point(0, 331);
            this.lciPhone.Name = "lciPhone";
            this.lciPhone.Size = new System.Drawing.Size(422, 24);
            this.lciPhone.Text = "Телефон";
            this.lciPhone.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciPosition
            // 
            this.lciPosition.Control = this.txtPosition;
            this.lciPosition.CustomizationFormText = "Должность";
            this.lciPosition.Location = new System.Drawing.Point(0, 355);
            this.lciPosition.Name = "lciPosition";
            this.lciPosition.Size = new System.Drawing.Size(422, 24);
            this.lciPosition.Text = "Должность";
            this.lciPosition.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciNick
            // 
            this.lciNick.Control = this.txtNick;
            this.lciNick.CustomizationFormText = "Псевдоним";
            this.lciNick.Location = new System.Drawing.Point(0, 379);
            this.lciNick.Name = "lciNick";
            this.lciNick.Size = new System.Drawing.Size(422, 24);
            this.lciNick.Text = "Псевдоним";
            this.lciNick.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciDateStart
            // 
            this.lciDateStart.Control = this.dateStart;
            this.lciDateStart.CustomizationFormText = "Начало срока действия";
            this.lciDateStart.Location = new System.Drawing.Point(0, 403);
            this.lciDateStart.Name = "lciDateStart";
            this.lciDateStart.Size = new System.Drawing.Size(422, 24);
            this.lciDateStart.Text = "Начало срока действия";
            this.lciDateStart.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciDateStop
            // 
            this.lciDateStop.Control = this.dateStop;
            this.lciDateStop.CustomizationFormText = "Окончание срока действия";
            this.lciDateStop.Location = new System.Drawing.Point(0, 427);
            this.lciDateStop.Name = "lciDateStop";
            this.lciDateStop.Size = new System.Drawing.Size(422, 24);
            this.lciDateStop.Text = "Окончание срока действия";
            this.lciDateStop.TextSize = new System.Drawing.Size(139, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 499);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(422, 30);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.btnCreate;
            this.layoutControlItem18.CustomizationFormText = "layoutControlItem18";
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 529);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(128, 26);
            this.layoutControlItem18.Text = "layoutControlItem18";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextToControlDistance = 0;
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.btnCancel;
            this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
            this.layoutControlItem19.Location = new System.Drawing.Point(294, 529);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(128, 26);
            this.layoutControlItem19.Text = "layoutControlItem19";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextToControlDistance = 0;
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.btnLoad;
            this.layoutControlItem20.CustomizationFormText = "layoutControlItem20";
            this.layoutControlItem20.Location = new System.Drawing.Point(270, 41);
            this.layoutControlItem20.MinSize = new System.Drawing.Size(151, 26);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(152, 26);
            this.layoutControlItem20.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem20.Text = "layoutControlItem20";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextToControlDistance = 0;
            this.layoutControlItem20.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(128, 529);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(166, 26);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciLabel
            // 
            this.lciLabel.Control = this.lblForm;
            this.lciLabel.CustomizationFormText = "lciLabel";
            this.lciLabel.Location = new System.Drawing.Point(0, 0);
            this.lciLabel.Name = "lciLabel";
            this.lciLabel.Size = new System.Drawing.Size(422, 17);
            this.lciLabel.Text = "lciLabel";
            this.lciLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciLabel.TextToControlDistance = 0;
            this.lciLabel.TextVisible = false;
            // 
            // lciRegion
            // 
            this.lciRegion.Control = this.txtRegion;
            this.lciRegion.CustomizationFormText = "Область";
            this.lciRegion.Location = new System.Drawing.Point(0, 91);
            this.lciRegion.Name = "lciRegion";
            this.lciRegion.Size = new System.Drawing.Size(422, 24);
            this.lciRegion.Text = "Область";
            this.lciRegion.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciAlgorithmID
            // 
            this.lciAlgorithmID.Control = this.txtAlgorithmID;
            this.lciAlgorithmID.CustomizationFormText = "ID алгоритма";
            this.lciAlgorithmID.Location = new System.Drawing.Point(0, 451);
            this.lciAlgorithmID.Name = "lciAlgorithmID";
            this.lciAlgorithmID.Size = new System.Drawing.Size(422, 24);
            this.lciAlgorithmID.Text = "ID алгоритма";
            this.lciAlgorithmID.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciRegNum
            // 
            this.lciRegNum.Control = this.txtRegNum;
            this.lciRegNum.CustomizationFormText = "Код группы";
            this.lciRegNum.Location = new System.Drawing.Point(0, 475);
            this.lciRegNum.Name = "lciRegNum";
            this.lciRegNum.Size = new System.Drawing.Size(422, 24);
            this.lciRegNum.Text = "Код группы";
            this.lciRegNum.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciTokenType
            // 
            this.lciTokenType.Control = this.cmbTokenType;
            this.lciTokenType.CustomizationFormText = "Тип носителя";
            this.lciTokenType.Location = new System.Drawing.Point(0, 17);
            this.lciTokenType.Name = "lciTokenType";
            this.lciTokenType.Size = new System.Drawing.Size(270, 24);
            this.lciTokenType.Text = "Тип носителя";
            this.lciTokenType.TextSize = new System.Drawing.Size(139, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(270, 17);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(152, 24);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // dxErrorProviderReqEnc
            // 
            this.dxErrorProviderReqEnc.ContainerControl = this;
            // 
            // FormReqEnc
            // 
            this.AcceptButton = this.btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(442, 575);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReqEnc";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Создание заявки";
            this.VisibleChanged += new System.EventHandler(this.FormReqEnc_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbTokenType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlgorithmID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStop.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNick.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbReason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciReason)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciOrg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDepart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSurname)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInitials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAlgorithmID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTokenType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderReqEnc)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
