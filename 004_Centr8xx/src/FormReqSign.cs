/*
 * Collects the fields of a signing-key request, creates a key pair on a key carrier (Token) and
 * sends the signed request. The constructor fixes the request type and seeds the dates, a
 * read-only algorithm identifier and a registration number. The reason combo then locks or clears
 * identity fields and enables btnLoad_Click, which fills them from the certificate found for the
 * carrier's key. Every validation rule writes into one DXErrorProvider through TextChanged and
 * Validating handlers, and through ValidateFields when the form is shown. btnCreate_Click refuses
 * to start while that provider holds any error, then runs a fixed chain of carrier and network
 * calls, resetting the carrier password at the end.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors;
using NORNELIN.Interop;

namespace RegCenterApp
{
    /// <summary>
    /// Форма для заполнения заявки ЭЦП
    /// </summary>
    public class FormReqSign : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit txtCountry;
        private DevExpress.XtraEditors.ComboBoxEdit cmbReason;
        private DevExpress.XtraLayout.LayoutControlItem lciReason;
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
        private DevExpress.XtraEditors.TextEdit txtID;
        private DevExpress.XtraLayout.LayoutControlItem lciID;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraLayout.LayoutControlItem lciPhone;
        private DevExpress.XtraEditors.TextEdit txtPosition;
        private DevExpress.XtraLayout.LayoutControlItem lciPosition;
        private DevExpress.XtraEditors.TextEdit txtNick;
        private DevExpress.XtraLayout.LayoutControlItem lciNick;
        private DevExpress.XtraEditors.DateEdit dateStart;
        private DevExpress.XtraLayout.LayoutControlItem lciDateStart;
        private DevExpress.XtraEditors.DateEdit dateStop;
        private DevExpress.XtraLayout.LayoutControlItem lciDateStop;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCreate;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private DevExpress.XtraEditors.SimpleButton btnLoad;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit txtRegion;
        private DevExpress.XtraLayout.LayoutControlItem lciRegion;
        private DevExpress.XtraEditors.LabelControl lblForm;
        private DevExpress.XtraLayout.LayoutControlItem lciLabel;
        private DevExpress.XtraEditors.TextEdit txtInitials;
        private DevExpress.XtraLayout.LayoutControlItem lciInitials;
        private DevExpress.XtraEditors.TextEdit txtAlgorithmID;
        private DevExpress.XtraLayout.LayoutControlItem lciAlgorithmID;
        private DevExpress.XtraEditors.TextEdit txtRegNum;
        private DevExpress.XtraLayout.LayoutControlItem lciRegNum;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTokenType;
        private DevExpress.XtraLayout.LayoutControlItem lciTokenType;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        /// <summary>
        /// The single error store for the form: each Validate_* method sets or clears the entry for
        /// one editor here. btnCreate_Click tests HasErrors before any other step, so one critical
        /// entry anywhere blocks request creation.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProviderReqSign;
        private DevExpress.XtraEditors.TextEdit txtPasswordConfirm;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraLayout.LayoutControlItem lciPassword;
        private DevExpress.XtraLayout.LayoutControlItem lciPasswordConfirm;
        /// <summary>
        /// Время создания формы
        /// </summary>
        private DateTime timeFormCreate;

        /// <summary>
        /// Holds non-visual components. InitializeComponent creates it and hands it to the error
        /// provider, and Dispose releases it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Тип создаваемой заявки
        /// </summary>
        NodeType type = NodeType.OPER;
        /// <summary>
        /// Title for every message box and error report shown by this form. The constructor
        /// replaces this empty default according to the request type.
        /// </summary>
        string errCaption = string.Empty;

        /// <summary>
        /// Releases the component container only on an explicit Dispose (disposing true), then lets
        /// the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and editors and wires their event handlers. Several limits enforced
        /// later come from here: the RegEx masks and MaxLength values on the country, registration
        /// number, ID, phone, e-mail and password editors, and the order of the reason and carrier
        /// combo items, which the index switches in this class depend on. btnLoad starts disabled,
        /// matching reason index 0. btnCreate is the AcceptButton and btnCancel, with
        /// DialogResult.Cancel, is the CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.txtPasswordConfirm = new DevExpress.XtraEditors.TextEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.cmbTokenType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtRegNum = new DevExpress.XtraEditors.TextEdit();
            this.txtAlgorithmID = new DevExpress.XtraEditors.TextEdit();
            this.lblForm = new DevExpress.XtraEditors.LabelControl();
            this.txtRegion = new DevExpress.XtraEditors.TextEdit();
            this.btnLoad = new DevExpress.XtraEditors.SimpleButton();
            this.btnCreate = new DevExpress.XtraEditors.SimpleButton();
            this.dateStop = new DevExpress.XtraEditors.DateEdit();
            this.dateStart = new DevExpress.XtraEditors.DateEdit();
            this.txtNick = new DevExpress.XtraEditors.TextEdit();
            this.txtPosition = new DevExpress.XtraEditors.TextEdit();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.txtID = new DevExpress.XtraEditors.TextEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.txtInitials = new DevExpress.XtraEditors.TextEdit();
            this.txtSurname = new DevExpress.XtraEditors.TextEdit();
            this.txtDepart = new DevExpress.XtraEditors.TextEdit();
            this.txtOrg = new DevExpress.XtraEditors.TextEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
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
            this.lciID = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPhone = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPosition = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciNick = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDateStart = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDateStop = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciInitials = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRegion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciAlgorithmID = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciRegNum = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciTokenType = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPasswordConfirm = new DevExpress.XtraLayout.LayoutControlItem();
            this.dxErrorProviderReqSign = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPasswordConfirm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.lciID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInitials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAlgorithmID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTokenType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPasswordConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderReqSign)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.txtPasswordConfirm);
            this.layoutControl1.Controls.Add(this.txtPassword);
            this.layoutControl1.Controls.Add(this.cmbTokenType);
            this.layoutControl1.Controls.Add(this.txtRegNum);
            this.layoutControl1.Controls.Add(this.txtAlgorithmID);
            this.layoutControl1.Controls.Add(this.lblForm);
            this.layoutControl1.Controls.Add(this.txtRegion);
            this.layoutControl1.Controls.Add(this.btnLoad);
            this.layoutControl1.Controls.Add(this.btnCreate);
            this.layoutControl1.Controls.Add(this.dateStop);
            this.layoutControl1.Controls.Add(this.dateStart);
            this.layoutControl1.Controls.Add(this.txtNick);
            this.layoutControl1.Controls.Add(this.txtPosition);
            this.layoutControl1.Controls.Add(this.txtPhone);
            this.layoutControl1.Controls.Add(this.txtID);
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.txtInitials);
            this.layoutControl1.Controls.Add(this.txtSurname);
            this.layoutControl1.Controls.Add(this.txtDepart);
            this.layoutControl1.Controls.Add(this.txtOrg);
            this.layoutControl1.Controls.Add(this.txtEmail);
            this.layoutControl1.Controls.Add(this.txtName);
            this.layoutControl1.Controls.Add(this.txtAddress);
            this.layoutControl1.Controls.Add(this.txtTown);
            this.layoutControl1.Controls.Add(this.txtCountry);
            this.layoutControl1.Controls.Add(this.cmbReason);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1238, 509, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(442, 615);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // txtPasswordConfirm
            // 
            this.txtPasswordConfirm.Location = new System.Drawing.Point(154, 535);
            this.txtPasswordConfirm.Name = "txtPasswordConfirm";
            this.txtPasswordConfirm.Properties.Mask.BeepOnError = true;
            this.txtPasswordConfirm.Properties.Mask.EditMask = "\\w{8,30}";
            this.txtPasswordConfirm.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPasswordConfirm.Properties.Mask.ShowPlaceHolders = false;
            this.txtPasswordConfirm.Properties.MaxLength = 30;
            this.txtPasswordConfirm.Properties.UseSystemPasswordChar = true;
            this.txtPasswordConfirm.Size = new System.Drawing.Size(276, 20);
            this.txtPasswordConfirm.StyleController = this.layoutControl1;
            this.txtPasswordConfirm.TabIndex = 31;
            this.txtPasswordConfirm.TextChanged += new System.EventHandler(this.txtPasswordConfirm_TextChanged);
            this.txtPasswordConfirm.Validating += new System.ComponentModel.CancelEventHandler(this.txtPasswordConfirm_Validating);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(154, 511);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.Mask.BeepOnError = true;
            this.txtPassword.Properties.Mask.EditMask = "\\w{8,30}";
            this.txtPassword.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtPassword.Properties.Mask.ShowPlaceHolders = false;
            this.txtPassword.Properties.MaxLength = 30;
            this.txtPassword.Properties.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(276, 20);
            this.txtPassword.StyleController = this.layoutControl1;
            this.txtPassword.TabIndex = 30;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            this.txtPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txtPassword_Validating);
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
            this.cmbTokenType.TabIndex = 29;
            // 
            // txtRegNum
            // 
            this.txtRegNum.Location = new System.Drawing.Point(154, 487);
            this.txtRegNum.Name = "txtRegNum";
            this.txtRegNum.Properties.Mask.EditMask = "[a-zA-Z0-9]{5}";
            this.txtRegNum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtRegNum.Properties.MaxLength = 5;
            this.txtRegNum.Size = new System.Drawing.Size(276, 20);
            this.txtRegNum.StyleController = this.layoutControl1;
            this.txtRegNum.TabIndex = 28;
            this.txtRegNum.TextChanged += new System.EventHandler(this.txtRegNum_TextChanged);
            this.txtRegNum.Validating += new System.ComponentModel.CancelEventHandler(this.txtRegNum_Validating);
            // 
            // txtAlgorithmID
            // 
            this.txtAlgorithmID.Location = new System.Drawing.Point(154, 463);
            this.txtAlgorithmID.Name = "txtAlgorithmID";
            this.txtAlgorithmID.Properties.ReadOnly = true;
            this.txtAlgorithmID.Size = new System.Drawing.Size(276, 20);
            this.txtAlgorithmID.StyleController = this.layoutControl1;
            this.txtAlgorithmID.TabIndex = 27;
            // 
            // lblForm
            // 
            this.lblForm.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblForm.Location = new System.Drawing.Point(12, 12);
            this.lblForm.Name = "lblForm";
            this.lblForm.Size = new System.Drawing.Size(121, 13);
            this.lblForm.StyleController = this.layoutControl1;
            this.lblForm.TabIndex = 26;
            this.lblForm.Text = "Заявка на ключ ЭЦП";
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
            // btnLoad
            // 
            this.btnLoad.Enabled = false;
            this.btnLoad.Location = new System.Drawing.Point(282, 53);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(148, 22);
            this.btnLoad.StyleController = this.layoutControl1;
            this.btnLoad.TabIndex = 24;
            this.btnLoad.Text = "Загрузить данные из базы";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(12, 581);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(124, 22);
            this.btnCreate.StyleController = this.layoutControl1;
            this.btnCreate.TabIndex = 22;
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
            this.dateStop.Properties.EditFormat.FormatString = "d";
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
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(306, 581);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(124, 22);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Отмена";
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
            "Смена владельца ключа"});
            this.cmbReason.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbReason.Size = new System.Drawing.Size(124, 20);
            this.cmbReason.StyleController = this.layoutControl1;
            this.cmbReason.TabIndex = 4;
            this.cmbReason.TextChanged += new System.EventHandler(this.cmbReason_TextChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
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
            this.lciID,
            this.lciPhone,
            this.lciPosition,
            this.lciNick,
            this.lciDateStart,
            this.lciDateStop,
            this.emptySpaceItem2,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.emptySpaceItem1,
            this.lciInitials,
            this.lciRegion,
            this.lciLabel,
            this.lciAlgorithmID,
            this.lciRegNum,
            this.emptySpaceItem3,
            this.lciTokenType,
            this.emptySpaceItem4,
            this.lciPassword,
            this.lciPasswordConfirm});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(442, 615);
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
            this.lciEmail.CustomizationFormText = "E-mail";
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
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 547);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(422, 22);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.btnCreate;
            this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 569);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(128, 26);
            this.layoutControlItem19.Text = "layoutControlItem19";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextToControlDistance = 0;
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.btnCancel;
            this.layoutControlItem20.CustomizationFormText = "layoutControlItem20";
            this.layoutControlItem20.Location = new System.Drawing.Point(294, 569);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(128, 26);
            this.layoutControlItem20.Text = "Отмена";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextToControlDistance = 0;
            this.layoutControlItem20.TextVisible = false;
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.btnLoad;
            this.layoutControlItem21.CustomizationFormText = "layoutControlItem21";
            this.layoutControlItem21.Location = new System.Drawing.Point(270, 41);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(152, 26);
            this.layoutControlItem21.Text = "layoutControlItem21";
            this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem21.TextToControlDistance = 0;
            this.layoutControlItem21.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(128, 569);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(166, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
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
            // lciLabel
            // 
            this.lciLabel.Control = this.lblForm;
            this.lciLabel.CustomizationFormText = "lciLabel";
            this.lciLabel.Location = new System.Drawing.Point(0, 0);
            this.lciLabel.Name = "lciLabel";
            this.lciLabel.Size = new System.Drawing.Size(125, 17);
            this.lciLabel.Text = "lciLabel";
            this.lciLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lciLabel.TextToControlDistance = 0;
            this.lciLabel.TextVisible = false;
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
            this.lciRegNum.CustomizationFormText = "Номер оператора";
            this.lciRegNum.Location = new System.Drawing.Point(0, 475);
            this.lciRegNum.Name = "lciRegNum";
            this.lciRegNum.Size = new System.Drawing.Size(422, 24);
            this.lciRegNum.Text = "Идентификатор ключа";
            this.lciRegNum.TextSize = new System.Drawing.Size(139, 13);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(125, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(297, 17);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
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
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(270, 17);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(152, 24);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciPassword
            // 
            this.lciPassword.Control = this.txtPassword;
            this.lciPassword.CustomizationFormText = "Пароль защиты ключа";
            this.lciPassword.Location = new System.Drawing.Point(0, 499);
            this.lciPassword.Name = "lciPassword";
            this.lciPassword.Size = new System.Drawing.Size(422, 24);
            this.lciPassword.Text = "Пароль защиты ключа";
            this.lciPassword.TextSize = new System.Drawing.Size(139, 13);
            // 
            // lciPasswordConfirm
            // 
            this.lciPasswordConfirm.Control = this.txtPasswordConfirm;
            this.lciPasswordConfirm.CustomizationFormText = "Подтверждение пароля";
            this.lciPasswordConfirm.Location = new System.Drawing.Point(0, 523);
            this.lciPasswordConfirm.Name = "lciPasswordConfirm";
            this.lciPasswordConfirm.Size = new System.Drawing.Size(422, 24);
            this.lciPasswordConfirm.Text = "Подтверждение пароля";
            this.lciPasswordConfirm.TextSize = new System.Drawing.Size(139, 13);
            // 
            // dxErrorProviderReqSign
            // 
            this.dxErrorProviderReqSign.ContainerControl = this;
            // 
            // FormReqSign
            // 
            this.AcceptButton = this.btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(442, 615);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReqSign";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Создание заявки";
            this.VisibleChanged += new System.EventHandler(this.FormReqSign_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPasswordConfirm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDepart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.lciID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciNick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDateStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciInitials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciAlgorithmID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciRegNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTokenType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPasswordConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderReqSign)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Конструктор формы
        /// </summary>
        /// <param name="t">Тип создаваемой заявки</param>
        public FormReqSign(NodeType t)
        {
            // Stored first so that the caption branch below and later request building use the
            // caller's type rather than the OPER default.
            type = t;
            InitializeComponent();
            // The window title comes from a shared constant; the designer title is overwritten
            // here.
            Text = RegCenterConst.appCaption;
            // ARMSEC selects the administrator-key label and caption. Every other NodeType,
            // including OPER, gets the general signing-key texts.
            if(type == NodeType.ARMSEC)
            {
                lblForm.Text = RegCenterConst.frmReqSignStrARMSEC;
                errCaption = "Заявка на ключ администратора";
            }
            else
            {
                lblForm.Text = RegCenterConst.frmReqSignStrARMOTHER;
                errCaption = "Заявка на ключ ЭЦП";
            }
            // Must run after InitializeComponent because it writes into editors whose TextChanged
            // handlers validate immediately.
            PopulateDataBeforeEdit();
        }
        
        /// <summary>
        /// Задает начальные значения данных перед редактированием
        /// </summary>
        private void PopulateDataBeforeEdit()
        {
            // Must be set before dateStart. Assigning dateStart raises dateStart_TextChanged,
            // which clamps the start to this field and checks it against this field plus one
            // month. With the default DateTime.MinValue the clamp would not apply.
            timeFormCreate = DateTime.Now;
            dateStart.DateTime = timeFormCreate;
            // Stop is two years after start, minus the time of day and one more second. Example:
            // start at 14:30:15.250 gives a value two years later at 14:30:15.250, minus 14:30:16,
            // which is the previous day at 23:59:59.250. The result stays within the two-year
            // limit checked in Validate_TimeInterval.
            dateStop.DateTime = dateStart.DateTime.AddYears(2).Subtract(new TimeSpan(dateStart.DateTime.Hour, 
                dateStart.DateTime.Minute, dateStart.DateTime.Second + 1));
            // Fixed identifier in a read-only editor; PopulateRequestWithEditableData copies it
            // into the request unchanged.
            txtAlgorithmID.Text = "1.3.6.1.4.1.12656.1.33";
            string unitIDFromDB = SendReceive.ReceiveUnitID(); 
            // An empty unit ID gives "00000", which Validate_RegNum flags for ending in 00, so the
            // form opens with an error on this field until a number is typed. Otherwise "01" is
            // appended; the result passes only if the total is exactly 5 characters.
            txtRegNum.Text =  (unitIDFromDB != string.Empty) ? unitIDFromDB + "01" : "00000"; 
        }

        /// <summary>
        /// Проверка корректности ресурсов перед созданием запроса
        /// </summary>
        /// <returns></returns>
        private bool CheckDataBeforeCreateRequest()
        {
            // Only the administrator request type is restricted. Reason indexes 0 and 1 pass; 2
            // and 3, the last two combo items, are refused with a message. Every other type always
            // passes.
            if (type == NodeType.ARMSEC)
            {
                if (cmbReason.SelectedIndex > 1)
                {
                    XtraMessageBox.Show("Выбранная причина изменения не может быть принята для заявки на ключ администратора.");
                    return false;
                }
            }
            return true;
        }
        private TokenType GetSelectedTokenType()
        {
            TokenType tt;
            // Index 0, and any other index such as -1 when nothing is selected, gives the first
            // carrier kind; index 1 gives the second. The order must match the combo items set in
            // InitializeComponent.
            switch (cmbTokenType.SelectedIndex)
            {
                case 0: tt = TokenType.eToken; break;
                case 1: tt = TokenType.iKey; break;
                default: tt = TokenType.eToken; break;
            }
            return tt;
        }

        /// <summary>
        /// Занести данные из формы в запрос
        /// </summary>
        /// <param name="req"> Запрос </param>
        private void PopulateRequestWithEditableData(ref Request req)
        {
            // Constant purpose code written into every request from this form.
            req.DocPurpose = "0";
            // The cases follow the combo item order (new key, renewal, compromise, owner change).
            // Reordering the items also requires changing cmbReason_TextChanged,
            // CheckDataBeforeCreateRequest and the index checks in btnCreate_Click.
            switch (cmbReason.SelectedIndex)
            {
                case 0: req.Reason = "new_key_reg"; break;
                case 1: req.Reason = "superseded"; break;
                case 2: req.Reason = "keyCompromise"; break;
                case 3: req.Reason = "change_details"; break;
                default: req.Reason = "new_key_reg"; break;
            }
            req.CountryCode = txtCountry.Text;
            req.Region = txtRegion.Text;
            req.Town = txtTown.Text;
            req.Address = txtAddress.Text;
            req.Email = txtEmail.Text;
            req.Organization = txtOrg.Text; 
            req.Department = txtDepart.Text; 
            req.Surname = txtSurname.Text;
            req.Name = txtName.Text; 
            req.Initials = txtInitials.Text; 
            req.ID = txtID.Text; 
            req.Phone = txtPhone.Text; 
            req.Position = txtPosition.Text; 
            req.Nick = txtNick.Text; 
            // Local editor values are converted to UTC and written in the sortable "s" pattern
            // yyyy-MM-ddTHH:mm:ss, with no zone suffix. For example, 14:30:15 local in a UTC+3
            // zone is written with time 11:30:15.
            req.DateStart = dateStart.DateTime.ToUniversalTime().ToString("s");
            req.DateStop = dateStop.DateTime.ToUniversalTime().ToString("s");
            req.AlgorithmID = txtAlgorithmID.Text;
            // Both branches set the same flags except KeyUsage_KCS and KeyUsage_CS, which are
            // "true" only for the administrator type. All values are the strings "true" and
            // "false", not booleans.
            if (type == NodeType.ARMSEC)
            {
                req.KeyUsage_DS = "true";
                req.KeyUsage_NR = "true";
                req.KeyUsage_KE = "false";
                req.KeyUsage_DE = "false";
                req.KeyUsage_KA = "false";
                req.KeyUsage_KCS = "true";
                req.KeyUsage_CS = "true";
                req.KeyUsage_EO = "false";
                req.KeyUsage_DO = "false";
            }
            else
            {
                req.KeyUsage_DS = "true";
                req.KeyUsage_NR = "true";
                req.KeyUsage_KE = "false";
                req.KeyUsage_DE = "false";
                req.KeyUsage_KA = "false";
                req.KeyUsage_KCS = "false";
                req.KeyUsage_CS = "false";
                req.KeyUsage_EO = "false";
                req.KeyUsage_DO = "false";
            }
            // For reasons 1 to 3 this editor is read-only and holds what btnLoad_Click read from
            // the carrier; for reason 0 it is the number typed by the user.
            req.RegNum = txtRegNum.Text;
        }

        /// <summary>
        /// Создать заявку, заполнить ее данными из формы, записать личный ключ ЭЦП на носитель и отправить заявку
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Any critical error set by the validation handlers sends control to the else branch,
            // and nothing touches the carrier.
            if (!dxErrorProviderReqSign.HasErrors)
            {
                if (!CheckDataBeforeCreateRequest()) return;
                Request req = new Request();
                PopulateRequestWithEditableData(ref req);
                KEY_PERSONAL personalKey = new KEY_PERSONAL(true);
                Token token = new Token(GetSelectedTokenType());
                REG_NUMBER readedRegNum = new REG_NUMBER(true);
                // This read only decides whether to warn the user. A failed read skips the warning
                // and creation continues.
                uint returnCode = token.ReadRegNumber(ref readedRegNum);
                if (returnCode == 0)
                {
                    // "00000" counts as a carrier without a key identifier. Any other value shows
                    // a warning (through ShowErrorMessage with code 0) but does not stop the
                    // process; the message asks the user to remove the carrier instead.
                    if (readedRegNum.GetStr() != "00000")
                    {
                        Common.ShowErrorMessage(returnCode, errCaption,
                            "Внимание!\n\nДанный носитель, возможно, содержит личный ключ ЭЦП (идентификатор ключа "
                            + readedRegNum.GetStr() + ").\n\nПри создании заявки этот личный ключ будет удален без возможности восстановления." +
                            "\n\nЕсли не хотите удаления этого личного ключа ЭЦП c носителя - выньте его.", string.Empty);
                    }
                }
                // The carrier password is reset before a new one is set. Each later step runs only
                // if the previous return code is 0, and any failure is reported with the text for
                // that step.
                returnCode = token.ResetKeyPsw();
                if (returnCode == 0)
                {
                    // устанавливаем пароль на носитель
                    PSW pin = new PSW(txtPassword.Text);
                    // The length passed is the character count of the password text, the same text
                    // Validate_Password checked.
                    returnCode = token.SetKeyPsw(ref pin, (uint)txtPassword.Text.Length);
                    if (returnCode == 0)
                    {
                        pin.Clear();
                        // pin is cleared and then passed to GetKeyPsw. Whatever it holds after
                        // that call is what SignKeys receives below.
                        returnCode = token.GetKeyPsw(ref pin, false);
                        if (returnCode == 0)
                        {
                            // Only a new-key request formats the carrier with the number from
                            // txtRegNum; renewal, compromise and owner change keep the carrier's
                            // existing identifier.
                            if (cmbReason.SelectedIndex == 0)
                            {
                                REG_NUMBER reg_number = new REG_NUMBER(txtRegNum.Text);
                                returnCode = token.Format(ref reg_number);
                                if (returnCode != 0)
                                {
                                    Common.ShowErrorMessage(returnCode, errCaption, "Носитель не подготовлен.", string.Empty);
                                    // This return, like the one for an empty distribution group,
                                    // leaves the method before the closing token.ResetKeyPsw call.
                                    return;
                                }
                            }
                            // формируем ключевую пару
                            SignKeys signKeys = new SignKeys(pin);
                            // GenerateKeyPair's result is cast to uint so it can share returnCode
                            // with the carrier calls.
                            returnCode = (uint)signKeys.GenerateKeyPair();
                            if (returnCode == 0)
                            {
                                //отправляем открытый ключ
                                byte[] pk = new byte[signKeys.GetPublicKeyLen()];
                                // The buffer is sized from GetPublicKeyLen before it is filled.
                                // The reverted form of the key goes into the request; the private
                                // key and secret counter go to the carrier.
                                signKeys.GetPublicKeyReverted(ref pk);
                                // записываем ключи на носитель
                                signKeys.GetPrivateKey(ref personalKey.data);
                                signKeys.GetSecretCounter(ref personalKey.sc);
                                // The request receives the public key and parameters only after
                                // the private key is stored on the carrier.
                                returnCode = token.WritePersonalKey(ref personalKey);
                                if (returnCode == 0)
                                {
                                    // BitConverter gives dash-separated hex pairs, and Replace
                                    // removes the dashes; for example bytes 0xAB, 0x01 become
                                    // "AB-01" and then "AB01".
                                    req.PublicKey = BitConverter.ToString(pk).Replace("-", string.Empty);
                                    req.ParamP = signKeys.GetParamP();
                                    req.ParamQ = signKeys.GetParamQ();
                                    req.ParamA = signKeys.GetParamA();
                                    req.ParamR = signKeys.GetParamR();
                                    req.ParamL = signKeys.GetParamL();
                                    req.ParamH = signKeys.GetParamH();
                                    string distributionGroup = string.Empty;
                                    // A zero return code with an empty group is still treated as
                                    // an error: it is logged, shown, and stops the process.
                                    returnCode = SendReceive.ReceiveDistributionGroup(ref distributionGroup);
                                    if (returnCode == 0)
                                    {
                                        if (distributionGroup.Length == 0)
                                        {
                                            Common.WriteMessageToLog(0, "Ошибка получения номера группы рассылок." +
                                                "\n\nКлюч не содержит значение.");
                                            XtraMessageBox.Show("Ошибка получения номера группы рассылок." +
                                                "\n\nКлюч не содержит значение.", errCaption,
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }
                                        req.DistrGroup = distributionGroup;
                                        //отправляем запрос
                                        byte[] toSendBytes = req.GetSignRequest();
                                        // A new-key request is signed through the carrier type
                                        // chosen on this form. Every other reason first asks the
                                        // user to insert a carrier holding a currently valid key
                                        // and takes the carrier type from that prompt.
                                        if (cmbReason.SelectedIndex == 0)
                                            returnCode = Signature.AddSignature(ref toSendBytes, true, GetSelectedTokenType());
                                        else
                                            returnCode = Signature.AddSignature(ref toSendBytes, false, Common.GetTokenTypeFromForm("Вставьте носитель с действующим личным ключом ЭЦП для подписи заявки.\nОстальные носители выньте и нажмите ОК."));
                                        if (returnCode == 0)
                                        {
                                            // The wait dialog is shown only while
                                            // SendDataWithRetCode runs and is closed before the
                                            // result is examined.
                                            DevExpress.Utils.WaitDialogForm dlg = new DevExpress.Utils.WaitDialogForm("Отправка данных ...",
                                                "Пожалуйста, подождите");
                                            returnCode = SendReceive.SendDataWithRetCode(toSendBytes, toSendBytes.Length);
                                            dlg.Close();
                                            if (returnCode == 0)
                                            {
                                                // Success is reported through ShowErrorMessage with
                                                // code 0, and the form then closes. On failure the
                                                // form stays open, so the user can retry.
                                                Common.ShowErrorMessage(returnCode, errCaption, "Заявка на ключ ЭЦП (" + cmbReason.SelectedItem.ToString() + ") с идентификатором " + txtRegNum.Text + " отправлена.", string.Empty);
                                                this.Close();
                                            }
                                            else
                                                Common.ShowErrorMessage(returnCode, errCaption, "Заявка на ключ ЭЦП (" + cmbReason.SelectedItem.ToString() + ") с идентификатором " + txtRegNum.Text + " не отправлена.", string.Empty);
                                        }
                                        else
                                            if (returnCode == 536870911u)
                                            {
                                                // This one signing return code gets its own log
                                                // entry and message; every other nonzero code is
                                                // reported as an unsigned request.
                                                Common.WriteMessageToLog(0, "Ошибка загрузки XML-документа при подписи заявки на ключ ЭЦП.");
                                                XtraMessageBox.Show("Ошибка загрузки XML-документа", errCaption,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                            else
                                                Common.ShowErrorMessage(returnCode, errCaption, "Заявка не подписана.", string.Empty);
                                    }
                                    else
                                        Common.ShowErrorMessage(returnCode, errCaption, "Ошибка получения номера группы рассылок.", string.Empty);
                                }
                                else
                                    Common.ShowErrorMessage(returnCode, errCaption, "Ошибка записи личного ключа ЭЦП на носитель.", string.Empty);
                            }
                            else
                                Common.ShowErrorMessage(returnCode, errCaption, "Ошибка формирования пары ключей.", string.Empty);
                        }
                        else
                            Common.ShowErrorMessage(returnCode, errCaption, "Ошибка получения пароля защиты ключа.", string.Empty);
                    }
                    else
                        Common.ShowErrorMessage(returnCode, errCaption, "Ошибка задания пароля защиты ключа.", string.Empty);
                }
                else
                    Common.ShowErrorMessage(returnCode, errCaption, "Ошибка сброса пароля защиты ключа.", string.Empty);
                // Reached after every branch inside the if block except the two early returns,
                // whether the chain succeeded or failed.
                token.ResetKeyPsw();
            }
            else
            {
                // Shown whenever any editor has a critical error; the message does not say which
                // field.
                XtraMessageBox.Show("Заявка не отправлена!\n\n" +
                    "Заполните все необходимые поля и повторите попытку.",
                    errCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Производим корректировку в зависимости от причины смены
        /// </summary>
        private void cmbReason_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change of the reason combo. Clearing an editor's Text here raises
            // its TextChanged handler, which sets the empty-field or length error. Those errors
            // keep btnCreate_Click blocked until btnLoad_Click or the user fills the fields again.
            switch (cmbReason.SelectedIndex)
            {
                // Unlocks the identity fields and the registration number, but does not restore
                // values that an earlier reason cleared, so the user must retype them.
                case 0:
                    // new_key_reg
                    btnLoad.Enabled = false;
                    txtSurname.Properties.ReadOnly = false;
                    txtName.Properties.ReadOnly = false;
                    txtInitials.Properties.ReadOnly = false;
                    txtID.Properties.ReadOnly = false;
                    txtOrg.Properties.ReadOnly = false;
                    txtRegNum.Properties.ReadOnly = false;
                    break;
                // Renewal clears and locks the names, ID, organisation and registration number;
                // btnLoad_Click is the only way to refill them.
                case 1:
                    // superseded
                    btnLoad.Enabled = true;
                    txtSurname.Text = string.Empty;
                    txtSurname.Properties.ReadOnly = true;
                    txtName.Text = string.Empty;
                    txtName.Properties.ReadOnly = true;
                    txtInitials.Text = string.Empty;
                    txtInitials.Properties.ReadOnly = true;
                    txtID.Text = string.Empty;
                    txtID.Properties.ReadOnly = true;
                    txtOrg.Text = string.Empty;
                    txtOrg.Properties.ReadOnly = true;
                    txtRegNum.Properties.ReadOnly = true;
                    txtRegNum.Text = string.Empty;
                    break;
                // Same locking as renewal; btnLoad_Click also refills the personal fields for this
                // index.
                case 2:
                    // keyCompromise
                    btnLoad.Enabled = true;
                    txtSurname.Text = string.Empty;
                    txtSurname.Properties.ReadOnly = true;
                    txtName.Text = string.Empty;
                    txtName.Properties.ReadOnly = true;
                    txtInitials.Text = string.Empty;
                    txtInitials.Properties.ReadOnly = true;
                    txtID.Text = string.Empty;
                    txtID.Properties.ReadOnly = true;
                    txtOrg.Text = string.Empty;
                    txtOrg.Properties.ReadOnly = true;
                    txtRegNum.Properties.ReadOnly = true;
                    txtRegNum.Text = string.Empty;
                    break;
                // Owner change keeps names and ID editable but locks the organisation and
                // registration number, which btnLoad_Click fills from the carrier and certificate.
                case 3:
                    // change_details
                    btnLoad.Enabled = true;
                    txtSurname.Properties.ReadOnly = false;
                    txtName.Properties.ReadOnly = false;
                    txtInitials.Properties.ReadOnly = false;
                    txtID.Properties.ReadOnly = false;
                    txtOrg.Text = string.Empty;
                    txtOrg.Properties.ReadOnly = true;
                    txtRegNum.Properties.ReadOnly = true;
                    txtRegNum.Text = string.Empty;
                    break;
                // Reached only for an index outside 0 to 3, such as -1; editor states are left
                // unchanged.
                default:
                    // new_key_reg
                    btnLoad.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Подгружаем данные из локальной базы по серийному номеру сертификата на носителе
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            Token token = new Token(GetSelectedTokenType());
            REG_NUMBER regNum = new REG_NUMBER(true);
            KEY_PERSONAL key = new KEY_PERSONAL(true);
            PSW pin = new PSW(true);
            KEY_TRANSPORT keyTr = new KEY_TRANSPORT(true);
            uint fldsok = 0;
            uint ret = 0;
            // Asks for the registration number and the personal key only. fldsok returns, as a bit
            // mask, which of the requested items were actually found.
            ret = token.ReadKeys(TokenKeyInfo.GET_REG_NUM | TokenKeyInfo.GET_P_KEY, ref regNum, ref key, ref pin, ref keyTr, ref fldsok);
            if (ret == 0)
            {
                // Both bits must be present; the else branch tests the registration-number bit to
                // name whichever item is missing.
                if (fldsok == (uint)(TokenKeyInfo.GET_REG_NUM | TokenKeyInfo.GET_P_KEY))
                {
                    // A zero serial means there is no certificate to look up, so nothing on the
                    // form changes.
                    if (key.IsSerialNonZero())
                    {
                        txtRegNum.Text = regNum.GetStr();
                        Active_certificate cert = null;
                        // cntr is the lookup result. Above zero means found and cert is filled;
                        // zero means not found; a negative value is an error code and is reported
                        // cast to uint.
                        int cntr = SendReceive.ReceiveCertViaSerial(key.GetSerialAsStr(), out cert);
                        if (cntr > 0)
                        {
                            txtOrg.Text = cert.Org;
                            txtDepart.Text = cert.Org_unit;
                            // Organisation and department are always filled. Phone, names and ID
                            // are copied only for renewal and compromise, because owner change
                            // leaves those fields for the user to enter.
                            if(cmbReason.SelectedIndex == 1 || cmbReason.SelectedIndex == 2)
                            {
                                txtPhone.Text = cert.Phone;
                                txtSurname.Text = cert.Surname;
                                txtName.Text = cert.Name;
                                txtInitials.Text = cert.Initials;
                                txtID.Text = cert.Personal_number;
                            }
                        }
                        else
                        {
                            if (cntr == 0)
                                Common.ShowErrorMessage(0, errCaption, "Сертификат открытого ключа ЭЦП\n " +
                                    "(серийный номер: " + key.GetSerialAsStr() + ")\n не найден в локальной базе.", string.Empty);
                            else
                                Common.ShowErrorMessage((uint)cntr, errCaption, "Ошибка получения сертификата (серийный номер: " +
                                    key.GetSerialAsStr() + ").", string.Empty);
                        }
                    }
                    else
                    {
                        Common.WriteMessageToLog(1, "Ошибка загрузки информации о ключе ЭЦП из локальной базы: cерийный номер личного ключа ЭЦП на носителе отсутствует.");
                        XtraMessageBox.Show("Серийный номер личного ключа ЭЦП на носителе отсутствует.", errCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // The full mask was not returned. If the registration-number bit is missing,
                    // that is reported; otherwise the personal key is the missing part.
                    if ((fldsok & (uint)TokenKeyInfo.GET_REG_NUM) == 0)
                    {
                        Common.WriteMessageToLog(1, "Ошибка загрузки информации о ключе ЭЦП из локальной базы: идентификатор ключа ЭЦП на носителе отсутствует.");
                        XtraMessageBox.Show("Идентификатор ключа ЭЦП на носителе отсутствует.", errCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        Common.WriteMessageToLog(1, "Ошибка загрузки информации о ключе ЭЦП из локальной базы: личный ключ ЭЦП на носителе отсутствует.");
                        XtraMessageBox.Show("Личный ключ ЭЦП на носителе отсутствует.", errCaption,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
                Common.ShowErrorMessage(ret, errCaption, "Ошибка чтения данных с носителя.", string.Empty);
        }

        /// <summary>
        /// Проверка строковых данных в полях ввода
        /// </summary>
        /// <param name="control"> поле ввода </param>
        private void Validate_EmptyStringRule(BaseEdit control)
        {
            // Null, empty or whitespace-only text gives a critical error; anything else clears
            // this editor's entry.
            if (control.Text == null || control.Text.Trim().Length == 0)
                dxErrorProviderReqSign.SetError(control, "Поле не может быть пустым", ErrorType.Critical);
            else
                dxErrorProviderReqSign.SetError(control, string.Empty);
        }

        /// <summary>
        /// Проверка срока действия
        /// </summary>
        private void Validate_TimeInterval()
        {
            // проверка времени начала
            if (DateTime.Compare(dateStart.DateTime, timeFormCreate.AddMonths(1)) > 0)
                dxErrorProviderReqSign.SetError(dateStart, "Время начала не должно быть больше текущего времени более чем на 1 месяц", ErrorType.Critical); // comparison between x.dateStart <= x.timeFormCreate + 1 month  
            else
                dxErrorProviderReqSign.SetError(dateStart, string.Empty);
            // проверка времени окончания
            if (DateTime.Compare(dateStop.DateTime, dateStart.DateTime) < 0)
                dxErrorProviderReqSign.SetError(dateStop, "Время окончания не может быть раньше времени начала", ErrorType.Critical);  // comparison between x.dateStop < x.dateStart
            else
                if (DateTime.Compare(dateStop.DateTime, dateStart.DateTime.AddYears(2)) > 0)
                    dxErrorProviderReqSign.SetError(dateStop, "Срок действия не может превышать 2 года", ErrorType.Critical); // comparison between x.dateStop - x.dateStart <= 2 year
                else
                    dxErrorProviderReqSign.SetError(dateStop, string.Empty);
        }

        /// <summary>
        /// Проверка строковых данных в полях ввода
        /// </summary>
        /// <param name="control"> поле ввода </param>
        private void Validate_RegNum(BaseEdit control)
        {
            // Checks the trimmed length first, so the Substring call only runs on a 5-character
            // value. Substring(3) is the last two characters: "12300" gives "00" and is flagged,
            // while "12301" gives "01" and passes. Every caller passes txtRegNum itself.
            if (control.Text == null || control.Text.Trim().Length != 5)
                dxErrorProviderReqSign.SetError(control, "Поле должно состоять из 5 символов", ErrorType.Critical);
            else
                if (string.Compare("00", txtRegNum.Text.Substring(3)) == 0)
                    dxErrorProviderReqSign.SetError(control, "Поле не может оканчиваться на 00", ErrorType.Critical);
                else
                    dxErrorProviderReqSign.SetError(control, string.Empty);
        }

        /// <summary>
        /// Проверка строковых данных в полях ввода
        /// </summary>
        /// <param name="control"> поле ввода </param>
        private void Validate_Password(BaseEdit control)
        {
            // Accepts trimmed lengths from 8 to 31. The allowed characters come from the editor
            // mask, not from this check.
            if (control.Text == null || control.Text.Trim().Length < 8 || control.Text.Trim().Length > 31)
                dxErrorProviderReqSign.SetError(control, "Размер пароля от 8 до 31 символа.\nПароль может содержать буквы, цифры и символ подчеркивания.", ErrorType.Critical);
            else
                dxErrorProviderReqSign.SetError(control, string.Empty);
        }

        /// <summary>
        /// Проверка строковых данных в полях ввода
        /// </summary>
        /// <param name="control"> поле ввода </param>
        private void Validate_PasswordConfirm(BaseEdit control)
        {
            // Applies the same length bounds as Validate_Password, plus an exact, untrimmed,
            // case-sensitive match with txtPassword. Every failure shows the same mismatch
            // message.
            if (control.Text == null || control.Text.Trim().Length < 8 || control.Text.Trim().Length > 31 || control.Text != txtPassword.Text)
                dxErrorProviderReqSign.SetError(control, "Пароли должны совпадать.", ErrorType.Critical);
            else
                dxErrorProviderReqSign.SetError(control, string.Empty);
        }

        /// <summary>
        /// Проверка строковых данных в полях ввода
        /// </summary>
        /// <param name="control"> поле ввода </param>
        private void Validate_Email(BaseEdit control)
        {
        }

        /// <summary>
        /// Проверка строковых данных в полях ввода через общий для всех полей обработчик событий
        /// </summary>
        /// <param name="sender"> ссылка на поле ввода </param>
        private void txtOrg_Validating(object sender, CancelEventArgs e)
        {
            // The sender is the editor that raised the event, so each of these handlers validates
            // only its own field.
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        /// <summary>
        /// Проверка строковых данных в полях ввода через общий для всех полей обработчик событий
        /// </summary>
        /// <param name="sender"> ссылка на поле ввода </param>
        private void txtDepart_Validating(object sender, CancelEventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        /// <summary>
        /// Проверка строковых данных в полях ввода через общий для всех полей обработчик событий
        /// </summary>
        /// <param name="sender"> ссылка на поле ввода </param>
        private void txtSurname_Validating(object sender, CancelEventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        /// <summary>
        /// Проверка строковых данных в полях ввода через общий для всех полей обработчик событий
        /// </summary>
        /// <param name="sender"> ссылка на поле ввода </param>
        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        /// <summary>
        /// Проверка строковых данных в полях ввода через общий для всех полей обработчик событий
        /// </summary>
        /// <param name="sender"> ссылка на поле ввода </param>
        private void txtInitials_Validating(object sender, CancelEventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        /// <summary>
        /// Проверка строковых данных в полях ввода через общий для всех полей обработчик событий
        /// </summary>
        /// <param name="sender"> ссылка на поле ввода </param>
        private void txtID_Validating(object sender, CancelEventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        /// <summary>
        /// Проверка строковых данных в полях ввода через общий для всех полей обработчик событий
        /// </summary>
        /// <param name="sender"> ссылка на поле ввода </param>
        private void txtRegNum_Validating(object sender, CancelEventArgs e)
        {
            // The same check runs on leaving the field and on every text change, so the error mark
            // updates while typing.
            Validate_RegNum(sender as BaseEdit);
        }
        private void txtRegNum_TextChanged(object sender, EventArgs e)
        {
            Validate_RegNum(sender as BaseEdit);
        }
        private void txtOrg_TextChanged(object sender, EventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        private void txtSurname_TextChanged(object sender, EventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        private void txtInitials_TextChanged(object sender, EventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        private void txtID_TextChanged(object sender, EventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        private void txtDepart_TextChanged(object sender, EventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        private void FormReqSign_VisibleChanged(object sender, System.EventArgs e)
        {
            // Runs each time visibility changes, including when the form is first shown, so
            // untouched fields are marked before the user edits anything.
            ValidateFields();
        }
        // проверка дальше первого поля ввода ошибки исправляет, поэтому это киллер фича, проще эту процедуру на первом переходе вызвать и чтоб пересчитались значения.
        private void ValidateFields()
        {
            // Covers every editor that has a rule. Country, region, town, address, e-mail,
            // position and nickname have none, so they can never block creation.
            Validate_EmptyStringRule(txtOrg);
            Validate_EmptyStringRule(txtDepart);
            Validate_EmptyStringRule(txtSurname);
            Validate_EmptyStringRule(txtName);
            Validate_EmptyStringRule(txtInitials);
            Validate_EmptyStringRule(txtPhone);
            Validate_EmptyStringRule(txtID);
            // Checks three limits: start at most one month after timeFormCreate, stop not before
            // start, and stop at most two years after start. For example, a start moved three
            // months ahead gets an error on dateStart, while the default stop computed in
            // PopulateDataBeforeEdit passes the two-year check.
            Validate_TimeInterval();
            Validate_RegNum(txtRegNum);
            Validate_Password(txtPassword);
            Validate_PasswordConfirm(txtPasswordConfirm);
        }
        private void txtPhone_TextChanged(object sender, EventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        private void txtPhone_Validating(object sender, CancelEventArgs e)
        {
            Validate_EmptyStringRule(sender as BaseEdit);
        }
        private void txtPassword_Validating(object sender, CancelEventArgs e)
        {
            Validate_Password(sender as BaseEdit);
        }
        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // The confirmation result depends on this field, so it is rechecked here too;
            // otherwise changing the password after confirming would leave the old, stale
            // confirmation state.
            Validate_Password(sender as BaseEdit);
            Validate_PasswordConfirm(txtPasswordConfirm);
        }
        private void txtPasswordConfirm_Validating(object sender, CancelEventArgs e)
        {
            Validate_PasswordConfirm(sender as BaseEdit);
        }
        private void txtPasswordConfirm_TextChanged(object sender, EventArgs e)
        {
            Validate_PasswordConfirm(sender as BaseEdit);
        }
        private void dateStart_TextChanged(object sender, EventArgs e)
        {
            // A start earlier than form creation is raised to timeFormCreate. That assignment
            // raises this handler again, but the comparison is then false, so it does not loop.
            if (DateTime.Compare(dateStart.DateTime, timeFormCreate) < 0)
                dateStart.DateTime = timeFormCreate;
            Validate_TimeInterval();
        }

        private void dateStop_TextChanged(object sender, EventArgs e)
        {
            // Stop has no clamp; it is only validated against the current start.
            Validate_TimeInterval();
        }
    }
}
