/*
 * A Windows Forms dialog that lists certificates from Certificates_List in a read-only grid. It
 * can reload that list, ask the server to actualize the local database, and revoke the focused
 * certificate by sending a signed request. On Load the grid layout is restored from the registry,
 * and on FormClosing it is saved back. On Shown the list is filled and bound to the grid.
 * PopulateCerts refills the same BindingList in place, so that binding stays valid. The status bar
 * count is recomputed after each reload and after each filter change.
 */
namespace RegCenterApp
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using NORNELIN.Interop;

    public class FormCertDB : DevExpress.XtraEditors.XtraForm
    {
        private LayoutControl layoutControl1;
        private SimpleButton btnRevoke;
        private GridColumn grCertColSN;
        private GridColumn grCertColReason;
        private GridColumn grCertColChangeTime;
        private GridColumn grCertColGroupID;
        private GridColumn grCertColOpID;
        private GridColumn grCertColTimeBefore;
        private GridColumn grCertColTimeAfter;
        private GridColumn grCertColSurname;
        private GridColumn grCertColName;
        private GridColumn grCertColInitials;
        private GridColumn grCertColOrg;
        private GridColumn grCertColDep;
        private GridColumn grCertColPhone;
        private GridColumn grCertColPublicKey;
        private GridColumn grCertColSubjKeyID;
        private GridColumn grCertColKUDigSign;
        private GridColumn grCertColKUNonRep;
        private GridColumn grCertColKUKeyEnc;
        private GridColumn grCertColKUDataEnc;
        private GridColumn grCertColKUKeyAgr;
        private GridColumn grCertColKUKeyCertSign;
        private GridColumn grCertColKUKeyCrlSign;
        private GridColumn grCertColKUEncOnly;
        private GridColumn grCertColKUDecOnly;
        private GridControl gridCertDB;
        private GridView gridView;
        private LayoutControlGroup layoutControlGroup1;
        private SimpleButton btnCancel;
        /// <summary>
        /// The only list ever bound to the grid. It is cleared and refilled rather than replaced,
        /// so the DataSource set in FormCertDB_Shown stays attached.
        /// </summary>
        private BindingList<Basic_certificate> listOfCerts = new BindingList<Basic_certificate>();
        private SimpleButton btnRefresh;
        private SimpleButton btnReloadRefresh;
        private BarManager barManager;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarStaticItem barStaticItem1;
        private BarStaticItem barStatus;
        /// <summary>
        /// Replaced with a new instance on every PopulateCerts call, and read by index to fill
        /// listOfCerts.
        /// </summary>
        private Certificates_List certs = null;
        private IContainer components = null;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlItem layoutControlItem5;
        private EmptySpaceItem emptySpaceItem2;
        private EmptySpaceItem emptySpaceItem3;

        public FormCertDB()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Left empty because the button closes the form through its DialogResult.Cancel setting.
        /// It is also the form's CancelButton, so Escape closes the form too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
            PopulateCerts();
            btnRefresh.Enabled = true;
        }

        private void btnReloadRefresh_Click(object sender, EventArgs e)
        {
            btnReloadRefresh.Enabled = false;
            WaitDialogForm frm = new WaitDialogForm("Ожидание ответа ...", "Пожалуйста, подождите");
            // A return code of 0 means success. The wait dialog is closed before the code is
            // checked, so the result message is not hidden behind it.
            uint uiResult = SendReceive.SendActualizeLocalDB();
            frm.Close();

            if (uiResult == 0)
            {
                Common.WriteMessageToLog(0, "Актуализация локальной базы выполнена.");
                PopulateCerts();
            }
            else
            {
                Common.ShowErrorMessage(uiResult, "Актуализация локальной базы", "Ошибка актуализации локальной базы.", "");
            }
            btnReloadRefresh.Enabled = true;
        }

        private void btnRevoke_Click(object sender, EventArgs e)
        {
            btnRevoke.Enabled = false;
            // GetFocusedRow yields null when no data row is focused, for example when the list is
            // empty. In that case nothing is built or sent, and the button is simply re-enabled.
            Basic_certificate baseCertificateObj = (Basic_certificate) gridView.GetFocusedRow();
            if (baseCertificateObj != null)
            {
                Request request = new Request();
                // The revocation request is built from the certificate's serial number alone.
                byte[] requestBuf = request.GetRevokedRequest(baseCertificateObj.SN);
                // AddSignature takes the buffer by ref, so after success requestBuf holds the
                // signed request. Its Length, read on the next send, is the signed length. The
                // token type comes from a prompt shown to the user.
                uint uiResult = Signature.AddSignature(ref requestBuf, false, Common.GetTokenTypeFromForm("Вставьте носитель с действующим личным ключом ЭЦП для подписи заявки." + "\n" + "Остальные носители выньте и нажмите ОК."));
                if (uiResult == 0)
                {
                    uiResult = SendReceive.SendDataWithRetCode(requestBuf, requestBuf.Length);
                    if (uiResult == 0)
                    {
                        // The outcome dialog goes through ShowErrorMessage even on success, with
                        // the result code 0.
                        Common.ShowErrorMessage(uiResult, "Отзыв сертификата", "Сертификат открытого ключа отозван." + "\n" + "\n" + "Данные о сертификате:" + "\n" + " - серийный номер: " + baseCertificateObj.SN + "\n" + " - идентификатор ключа: " + baseCertificateObj.Key_ID + "\n" + " - учреждение: " + baseCertificateObj.Org + "\n" + " - фамилия имя: " + baseCertificateObj.Surname + " " + baseCertificateObj.Name + ".", "");
                    }
                    else
                    {
                        Common.ShowErrorMessage(uiResult, "Отзыв сертификата", "Ошибка отзыва сертификата открытого ключа." + "\n" + "\n" + "Данные об отзываемом сертификате:" + "\n" + " - серийный номер: " + baseCertificateObj.SN + "\n" + " - идентификатор ключа: " + baseCertificateObj.Key_ID + "\n" + " - учреждение: " + baseCertificateObj.Org + "\n" + " - фамилия имя: " + baseCertificateObj.Surname + " " + baseCertificateObj.Name + ".", "");
                    }
                }
                else if (uiResult == 0x1fffffff)
                {
                    Common.WriteMessageToLog(0, "Ошибка загрузки XML-документа при подписи заявки на отзыв сертификата открытого ключа." + "\n" + "\n" + "Данные об отзываемом сертификате:" + "\n" + " - серийный номер: " + baseCertificateObj.SN + "\n" + " - идентификатор ключа: " + baseCertificateObj.Key_ID + ".");
                    XtraMessageBox.Show("Ошибка загрузки XML-документа", "Отзыв сертификата", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Any other non-zero signing result means the request was not signed, so
                    // nothing was sent.
                    Common.ShowErrorMessage(uiResult, "Отзыв сертификата", "Заявка на отзыв сертификата открытого ключа c идентификатором " + baseCertificateObj.Key_ID + " не подписана.", "");
                }
            }
            btnRevoke.Enabled = true;
        }

        private void FormCertDB_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Uses the same registry key that FormCertDB_Load restores from.
            gridCertDB.MainView.SaveLayoutToRegistry(RegCenterConst.grCertsSettings);
        }

        private void FormCertDB_Load(object sender, EventArgs e)
        {
            this.Text = RegCenterConst.appCaption + ". Локальная база сертификатов открытых ключей";
            // Forces the view and its columns to exist before a stored layout is applied to them.
            gridCertDB.ForceInitialize();
            gridCertDB.MainView.RestoreLayoutFromRegistry(RegCenterConst.grCertsSettings);
        }

        private void FormCertDB_Shown(object sender, EventArgs e)
        {
            // Paints the form before the blocking load that follows, so the window does not appear
            // blank during it.
            this.Refresh();
            PopulateCerts();
            gridCertDB.DataSource = this.listOfCerts;
            RefreshStatusBar();
        }

        private void gridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // RowCount depends on the active filter, so the count must be recomputed after each
            // filter change.
            RefreshStatusBar();
        }

        private void PopulateCerts()
        {
            WaitDialogForm frm = new WaitDialogForm("Загрузка данных ...", "Пожалуйста, подождите");
            certs = null;
            // Per-item change events are switched off while clearing and adding. They must be
            // switched back on before ResetBindings, or that single Reset notification would be
            // suppressed as well.
            listOfCerts.RaiseListChangedEvents = false;
            listOfCerts.Clear();
            certs = new NORNELIN.Interop.Certificates_List();
            // For example, a Count of 3 adds items 0, 1 and 2 in that order.
            for (int i = 0; i < certs.Count; i++)
            {
                listOfCerts.Add(certs.GetListItem(i));
            }
            listOfCerts.RaiseListChangedEvents = true;
            listOfCerts.ResetBindings();
            frm.Close();
            RefreshStatusBar();
        }

        private void RefreshStatusBar()
        {
            // Counts rows the view currently shows, not rows loaded. For example, 120 loaded
            // certificates with a filter leaving 7 give a count of 7.
            barStatus.Caption = "Отображено сертификатов: " + gridView.RowCount.ToString() + ".";
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the form. It creates 24 read-only columns bound by FieldName to Basic_certificate
        /// properties. Twenty of them are visible at indexes 0 to 19, and four usage columns (П3,
        /// П5, П8, П9) start hidden. A layout restored on Load may change this arrangement.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCertDB));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gridCertDB = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grCertColSN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColReason = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColChangeTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColGroupID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColOpID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColTimeBefore = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColTimeAfter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColSurname = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColInitials = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColOrg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColDep = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColPublicKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColSubjKeyID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColKUDigSign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColKUNonRep = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColKUKeyEnc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColKUDataEnc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColKUKeyAgr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColKUKeyCertSign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColKUKeyCrlSign = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColKUEncOnly = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grCertColKUDecOnly = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnRevoke = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnReloadRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            ((ISupportInitialize)this.layoutControl1).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)this.gridCertDB).BeginInit();
            ((ISupportInitialize)this.gridView).BeginInit();
            ((ISupportInitialize)this.layoutControlGroup1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem3).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem5).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem2).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem3).BeginInit();
            ((ISupportInitialize)this.layoutControlItem2).BeginInit();
            ((ISupportInitialize)this.layoutControlItem4).BeginInit();
            ((ISupportInitialize)this.barManager).BeginInit();
            base.SuspendLayout();
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Controls.Add(this.btnCancel);
            this.layoutControl1.Controls.Add(this.gridCertDB);
            this.layoutControl1.Controls.Add(this.btnRevoke);
            this.layoutControl1.Controls.Add(this.btnRefresh);
            this.layoutControl1.Controls.Add(this.btnReloadRefresh);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(0x2a9, 0x194, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(0x34c, 0xed);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x2c1, 0xcb);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x7f, 0x16);
            this.btnCancel.StyleController = this.layoutControl1;
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Закрыть";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.gridCertDB.Location = new Point(12, 12);
            this.gridCertDB.MainView = this.gridView;
            this.gridCertDB.Name = "gridCertDB";
            this.gridCertDB.Size = new Size(0x2b1, 0xd5);
            this.gridCertDB.TabIndex = 4;
            this.gridCertDB.ViewCollection.AddRange(new BaseView[] { this.gridView });
            GridColumn[] gridColumnArray1 = new GridColumn[0x18];
            gridColumnArray1[0] = this.grCertColSN;
            gridColumnArray1[1] = this.grCertColReason;
            gridColumnArray1[2] = this.grCertColChangeTime;
            gridColumnArray1[3] = this.grCertColGroupID;
            gridColumnArray1[4] = this.grCertColOpID;
            gridColumnArray1[5] = this.grCertColTimeBefore;
            gridColumnArray1[6] = this.grCertColTimeAfter;
            gridColumnArray1[7] = this.grCertColSurname;
            gridColumnArray1[8] = this.grCertColName;
            gridColumnArray1[9] = this.grCertColInitials;
            gridColumnArray1[10] = this.grCertColOrg;
            gridColumnArray1[11] = this.grCertColDep;
            gridColumnArray1[12] = this.grCertColPhone;
            gridColumnArray1[13] = this.grCertColPublicKey;
            gridColumnArray1[14] = this.grCertColSubjKeyID;
            gridColumnArray1[15] = this.grCertColKUDigSign;
            gridColumnArray1[0x10] = this.grCertColKUNonRep;
            gridColumnArray1[0x11] = this.grCertColKUKeyEnc;
            gridColumnArray1[0x12] = this.grCertColKUDataEnc;
            gridColumnArray1[0x13] = this.grCertColKUKeyAgr;
            gridColumnArray1[20] = this.grCertColKUKeyCertSign;
            gridColumnArray1[0x15] = this.grCertColKUKeyCrlSign;
            gridColumnArray1[0x16] = this.grCertColKUEncOnly;
            gridColumnArray1[0x17] = this.grCertColKUDecOnly;
            this.gridView.Columns.AddRange(gridColumnArray1);
            this.gridView.GridControl = this.gridCertDB;
            this.gridView.Name = "gridView";
            this.gridView.ColumnFilterChanged += new System.EventHandler(this.gridView_ColumnFilterChanged);
            this.grCertColSN.Caption = "Серийный №";
            this.grCertColSN.FieldName = "SN";
            this.grCertColSN.Name = "grCertColSN";
            this.grCertColSN.OptionsColumn.AllowEdit = false;
            this.grCertColSN.OptionsColumn.ReadOnly = true;
            this.grCertColSN.Visible = true;
            this.grCertColSN.VisibleIndex = 0;
            this.grCertColReason.Caption = "Причина создания";
            this.grCertColReason.FieldName = "Change_reason_str";
            this.grCertColReason.Name = "grCertColReason";
            this.grCertColReason.OptionsColumn.AllowEdit = false;
            this.grCertColReason.OptionsColumn.ReadOnly = true;
            this.grCertColReason.Visible = true;
            this.grCertColReason.VisibleIndex = 1;
            this.grCertColChangeTime.Caption = "Время создания";
            this.grCertColChangeTime.DisplayFormat.FormatString = "yyyy.MM.dd HH:mm:ss";
            this.grCertColChangeTime.DisplayFormat.FormatType = FormatType.DateTime;
            this.grCertColChangeTime.FieldName = "Change_time";
            this.grCertColChangeTime.Name = "grCertColChangeTime";
            this.grCertColChangeTime.OptionsColumn.AllowEdit = false;
            this.grCertColChangeTime.OptionsColumn.ReadOnly = true;
            this.grCertColChangeTime.Visible = true;
            this.grCertColChangeTime.VisibleIndex = 2;
            this.grCertColGroupID.Caption = "Код группы";
            this.grCertColGroupID.FieldName = "Group_id";
            this.grCertColGroupID.Name = "grCertColGroupID";
            this.grCertColGroupID.OptionsColumn.AllowEdit = false;
            this.grCertColGroupID.OptionsColumn.ReadOnly = true;
            this.grCertColGroupID.Visible = true;
            this.grCertColGroupID.VisibleIndex = 3;
            this.grCertColOpID.Caption = "№ оператора";
            this.grCertColOpID.FieldName = "Op_id";
            this.grCertColOpID.Name = "grCertColOpID";
            this.grCertColOpID.OptionsColumn.AllowEdit = false;
            this.grCertColOpID.OptionsColumn.ReadOnly = true;
            this.grCertColOpID.Visible = true;
            this.grCertColOpID.VisibleIndex = 4;
            this.grCertColTimeBefore.Caption = "Начало срока действия";
            this.grCertColTimeBefore.DisplayFormat.FormatString = "yyyy.MM.dd HH:mm:ss";
            this.grCertColTimeBefore.DisplayFormat.FormatType = FormatType.DateTime;
            this.grCertColTimeBefore.FieldName = "Not_before";
            this.grCertColTimeBefore.Name = "grCertColTimeBefore";
            this.grCertColTimeBefore.OptionsColumn.AllowEdit = false;
            this.grCertColTimeBefore.OptionsColumn.ReadOnly = true;
            this.grCertColTimeBefore.Visible = true;
            this.grCertColTimeBefore.VisibleIndex = 5;
            this.grCertColTimeAfter.Caption = "Окончание срока действия";
            this.grCertColTimeAfter.DisplayFormat.FormatString = "yyyy.MM.dd HH:mm:ss";
            this.grCertColTimeAfter.DisplayFormat.FormatType = FormatType.DateTime;
            this.grCertColTimeAfter.FieldName = "Not_after";
            this.grCertColTimeAfter.Name = "grCertColTimeAfter";
            this.grCertColTimeAfter.OptionsColumn.AllowEdit = false;
            this.grCertColTimeAfter.OptionsColumn.ReadOnly = true;
            this.grCertColTimeAfter.Visible = true;
            this.grCertColTimeAfter.VisibleIndex = 6;
            this.grCertColSurname.Caption = "Фамилия";
            this.grCertColSurname.FieldName = "Surname";
            this.grCertColSurname.Name = "grCertColSurname";
            this.grCertColSurname.OptionsColumn.AllowEdit = false;
            this.grCertColSurname.OptionsColumn.ReadOnly = true;
            this.grCertColSurname.Visible = true;
            this.grCertColSurname.VisibleIndex = 7;
            this.grCertColName.Caption = "Имя";
            this.grCertColName.FieldName = "Name";
            this.grCertColName.Name = "grCertColName";
            this.grCertColName.OptionsColumn.AllowEdit = false;
            this.grCertColName.OptionsColumn.ReadOnly = true;
            this.grCertColName.Visible = true;
            this.grCertColName.VisibleIndex = 8;
            this.grCertColInitials.Caption = "Инициалы";
            this.grCertColInitials.FieldName = "Initials";
            this.grCertColInitials.Name = "grCertColInitials";
            this.grCertColInitials.OptionsColumn.AllowEdit = false;
            this.grCertColInitials.OptionsColumn.ReadOnly = true;
            this.grCertColInitials.Visible = true;
            this.grCertColInitials.VisibleIndex = 9;
            this.grCertColOrg.Caption = "Организация";
            this.grCertColOrg.FieldName = "Org";
            this.grCertColOrg.Name = "grCertColOrg";
            this.grCertColOrg.OptionsColumn.AllowEdit = false;
            this.grCertColOrg.OptionsColumn.ReadOnly = true;
            this.grCertColOrg.Visible = true;
            this.grCertColOrg.VisibleIndex = 10;
            this.grCertColDep.Caption = "Подразделение";
            this.grCertColDep.FieldName = "Org_unit";
            this.grCertColDep.Name = "grCertColDep";
            this.grCertColDep.OptionsColumn.AllowEdit = false;
            this.grCertColDep.OptionsColumn.ReadOnly = true;
            this.grCertColDep.Visible = true;
            this.grCertColDep.VisibleIndex = 11;
            this.grCertColPhone.Caption = "Тел.";
            this.grCertColPhone.FieldName = "Phone";
            this.grCertColPhone.Name = "grCertColPhone";
            this.grCertColPhone.OptionsColumn.AllowEdit = false;
            this.grCertColPhone.OptionsColumn.ReadOnly = true;
            this.grCertColPhone.Visible = true;
            this.grCertColPhone.VisibleIndex = 12;
            this.grCertColPublicKey.Caption = "Открытый ключ";
            this.grCertColPublicKey.FieldName = "Public_key";
            this.grCertColPublicKey.Name = "grCertColPublicKey";
            this.grCertColPublicKey.OptionsColumn.AllowEdit = false;
            this.grCertColPublicKey.OptionsColumn.ReadOnly = true;
            this.grCertColPublicKey.Visible = true;
            this.grCertColPublicKey.VisibleIndex = 13;
            this.grCertColSubjKeyID.Caption = "Хэш открытого ключа";
            this.grCertColSubjKeyID.FieldName = "Subj_key_id";
            this.grCertColSubjKeyID.Name = "grCertColSubjKeyID";
            this.grCertColSubjKeyID.OptionsColumn.AllowEdit = false;
            this.grCertColSubjKeyID.OptionsColumn.ReadOnly = true;
            this.grCertColSubjKeyID.Visible = true;
            this.grCertColSubjKeyID.VisibleIndex = 14;
            this.grCertColKUDigSign.Caption = "П1";
            this.grCertColKUDigSign.FieldName = "Digital_signature";
            this.grCertColKUDigSign.MaxWidth = 20;
            this.grCertColKUDigSign.Name = "grCertColKUDigSign";
            this.grCertColKUDigSign.OptionsColumn.AllowEdit = false;
            this.grCertColKUDigSign.OptionsColumn.ReadOnly = true;
            this.grCertColKUDigSign.ToolTip = "Проверка ЭЦП";
            this.grCertColKUDigSign.Visible = true;
            this.grCertColKUDigSign.VisibleIndex = 15;
            this.grCertColKUDigSign.Width = 20;
            this.grCertColKUNonRep.Caption = "П2";
            this.grCertColKUNonRep.FieldName = "Non_repudiation";
            this.grCertColKUNonRep.MaxWidth = 20;
            this.grCertColKUNonRep.Name = "grCertColKUNonRep";
            this.grCertColKUNonRep.OptionsColumn.AllowEdit = false;
            this.grCertColKUNonRep.OptionsColumn.ReadOnly = true;
            this.grCertColKUNonRep.ToolTip = "Неотрекаемость";
            this.grCertColKUNonRep.Visible = true;
            this.grCertColKUNonRep.VisibleIndex = 0x10;
            this.grCertColKUNonRep.Width = 20;
            this.grCertColKUKeyEnc.Caption = "П3";
            this.grCertColKUKeyEnc.FieldName = "Key_encipherment";
            this.grCertColKUKeyEnc.MaxWidth = 20;
            this.grCertColKUKeyEnc.Name = "grCertColKUKeyEnc";
            this.grCertColKUKeyEnc.OptionsColumn.AllowEdit = false;
            this.grCertColKUKeyEnc.OptionsColumn.ReadOnly = true;
            this.grCertColKUKeyEnc.ToolTip = "Шифрование ключей";
            this.grCertColKUKeyEnc.Width = 20;
            this.grCertColKUDataEnc.Caption = "П4";
            this.grCertColKUDataEnc.FieldName = "Data_encipherment";
            this.grCertColKUDataEnc.MaxWidth = 20;
            this.grCertColKUDataEnc.Name = "grCertColKUDataEnc";
            this.grCertColKUDataEnc.OptionsColumn.AllowEdit = false;
            this.grCertColKUDataEnc.OptionsColumn.ReadOnly = true;
            this.grCertColKUDataEnc.ToolTip = "Шифрование данных";
            this.grCertColKUDataEnc.Visible = true;
            this.grCertColKUDataEnc.VisibleIndex = 0x11;
            this.grCertColKUDataEnc.Width = 20;
            this.grCertColKUKeyAgr.Caption = "П5";
            this.grCertColKUKeyAgr.FieldName = "Key_agreement";
            this.grCertColKUKeyAgr.MaxWidth = 20;
            this.grCertColKUKeyAgr.Name = "grCertColKUKeyAgr";
            this.grCertColKUKeyAgr.OptionsColumn.AllowEdit = false;
            this.grCertColKUKeyAgr.OptionsColumn.ReadOnly = true;
            this.grCertColKUKeyAgr.ToolTip = "Выработка общего ключа";
            this.grCertColKUKeyAgr.Width = 20;
            this.grCertColKUKeyCertSign.Caption = "П6";
            this.grCertColKUKeyCertSign.FieldName = "Key_cert_sign";
            this.grCertColKUKeyCertSign.MaxWidth = 20;
            this.grCertColKUKeyCertSign.Name = "grCertColKUKeyCertSign";
            this.grCertColKUKeyCertSign.OptionsColumn.AllowEdit = false;
            this.grCertColKUKeyCertSign.OptionsColumn.ReadOnly = true;
            this.grCertColKUKeyCertSign.ToolTip = "Подпись сертификатов";
            this.grCertColKUKeyCertSign.Visible = true;
            this.grCertColKUKeyCertSign.VisibleIndex = 0x12;
            this.grCertColKUKeyCertSign.Width = 20;
            this.grCertColKUKeyCrlSign.Caption = "П7";
            this.grCertColKUKeyCrlSign.FieldName = "Key_crl_sign";
            this.grCertColKUKeyCrlSign.MaxWidth = 20;
            this.grCertColKUKeyCrlSign.Name = "grCertColKUKeyCrlSign";
            this.grCertColKUKeyCrlSign.OptionsColumn.AllowEdit = false;
            this.grCertColKUKeyCrlSign.OptionsColumn.ReadOnly = true;
            this.grCertColKUKeyCrlSign.ToolTip = "Подпись СОС";
            this.grCertColKUKeyCrlSign.Visible = true;
            this.grCertColKUKeyCrlSign.VisibleIndex = 0x13;
            this.grCertColKUKeyCrlSign.Width = 20;
            this.grCertColKUEncOnly.Caption = "П8";
            this.grCertColKUEncOnly.FieldName = "Encipher_only";
            this.grCertColKUEncOnly.MaxWidth = 20;
            this.grCertColKUEncOnly.Name = "grCertColKUEncOnly";
            this.grCertColKUEncOnly.OptionsColumn.AllowEdit = false;
            this.grCertColKUEncOnly.OptionsColumn.ReadOnly = true;
            this.grCertColKUEncOnly.ToolTip = "Только зашифрование";
            this.grCertColKUEncOnly.Width = 20;
            this.grCertColKUDecOnly.Caption = "П9";
            this.grCertColKUDecOnly.FieldName = "Decipher_only";
            this.grCertColKUDecOnly.MaxWidth = 20;
            this.grCertColKUDecOnly.Name = "grCertColKUDecOnly";
            this.grCertColKUDecOnly.OptionsColumn.AllowEdit = false;
            this.grCertColKUDecOnly.OptionsColumn.ReadOnly = true;
            this.grCertColKUDecOnly.ToolTip = "Только расшифрование";
            this.grCertColKUDecOnly.Width = 20;
            this.btnRevoke.Location = new Point(0x2c1, 0x60);
            this.btnRevoke.Name = "btnRevoke";
            this.btnRevoke.Size = new Size(0x7f, 0x16);
            this.btnRevoke.StyleController = this.layoutControl1;
            this.btnRevoke.TabIndex = 5;
            this.btnRevoke.Text = "Отозвать сертификат";
            this.btnRevoke.Click += new System.EventHandler(this.btnRevoke_Click);
            this.btnRefresh.Location = new Point(0x2c1, 12);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(0x7f, 0x16);
            this.btnRefresh.StyleController = this.layoutControl1;
            this.btnRefresh.TabIndex = 7;
            this.btnRefresh.Text = "Обновить";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            this.btnReloadRefresh.Location = new Point(0x2c1, 0x36);
            this.btnReloadRefresh.Name = "btnReloadRefresh";
            this.btnReloadRefresh.Size = new Size(0x7f, 0x16);
            this.btnReloadRefresh.StyleController = this.layoutControl1;
            this.btnReloadRefresh.TabIndex = 8;
            this.btnReloadRefresh.Text = "Актуализировать базу";
            this.btnReloadRefresh.Click += new System.EventHandler(this.btnReloadRefresh_Click);
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            BaseLayoutItem[] baseLayoutItemArray1 = new BaseLayoutItem[8];
            baseLayoutItemArray1[0] = this.layoutControlItem1;
            baseLayoutItemArray1[1] = this.layoutControlItem3;
            baseLayoutItemArray1[2] = this.emptySpaceItem1;
            baseLayoutItemArray1[3] = this.layoutControlItem5;
            baseLayoutItemArray1[4] = this.emptySpaceItem2;
            baseLayoutItemArray1[5] = this.emptySpaceItem3;
            baseLayoutItemArray1[6] = this.layoutControlItem2;
            baseLayoutItemArray1[7] = this.layoutControlItem4;
            this.layoutControlGroup1.Items.AddRange(baseLayoutItemArray1);
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new Size(0x34c, 0xed);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            this.layoutControlItem1.Control = this.gridCertDB;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(0x2b5, 0xd9);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            this.layoutControlItem3.Control = this.btnCancel;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new Point(0x2b5, 0xbf);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(0x83, 0x1a);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new Point(0x2b5, 110);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(0x83, 0x51);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            this.layoutControlItem5.Control = this.btnReloadRefresh;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new Point(0x2b5, 0x2a);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new Size(0x83, 0x1a);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new Point(0x2b5, 0x1a);
            this.emptySpaceItem2.MaxSize = new Size(0x83, 0x10);
            this.emptySpaceItem2.MinSize = new Size(0x83, 0x10);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new Size(0x83, 0x10);
            this.emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new Size(0, 0);
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new Point(0x2b5, 0x44);
            this.emptySpaceItem3.MaxSize = new Size(0, 0x10);
            this.emptySpaceItem3.MinSize = new Size(10, 0x10);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new Size(0x83, 0x10);
            this.emptySpaceItem3.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new Size(0, 0);
            this.layoutControlItem2.Control = this.btnRevoke;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new Point(0x2b5, 0x54);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(0x83, 0x1a);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem4.Control = this.btnRefresh;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new Point(0x2b5, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new Size(0x83, 0x1a);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            this.barManager.AllowCustomization = false;
            this.barManager.Bars.AddRange(new Bar[] { this.bar3 });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] { this.barStaticItem1, this.barStatus });
            this.barManager.MaxItemId = 2;
            this.barManager.StatusBar = this.bar3;
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.barStatus) });
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DisableClose = true;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            this.barStatus.Id = 1;
            this.barStatus.Name = "barStatus";
            this.barStatus.TextAlignment = StringAlignment.Near;
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(0x34c, 0);
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 0xed);
            this.barDockControlBottom.Size = new Size(0x34c, 0x19);
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Size = new Size(0, 0xed);
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(0x34c, 0);
            this.barDockControlRight.Size = new Size(0, 0xed);
            this.barStaticItem1.Caption = "barStaticItem1";
            this.barStaticItem1.Id = 0;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = StringAlignment.Near;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x34c, 0x106);
            base.Controls.Add(this.layoutControl1);
            base.Controls.Add(this.barDockControlLeft);
            base.Controls.Add(this.barDockControlRight);
            base.Controls.Add(this.barDockControlBottom);
            base.Controls.Add(this.barDockControlTop);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(860, 300);
            base.Name = "FormCertDB";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Программа регистрации ключей СКЗИ. Локальная база сертификатов";
            base.FormClosing += new FormClosingEventHandler(this.FormCertDB_FormClosing);
            base.Load += new System.EventHandler(this.FormCertDB_Load);
            base.Shown += new System.EventHandler(this.FormCertDB_Shown);
            ((ISupportInitialize)this.layoutControl1).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)this.gridCertDB).EndInit();
            ((ISupportInitialize)this.gridView).EndInit();
            ((ISupportInitialize)this.layoutControlGroup1).EndInit();
            ((ISupportInitialize)this.layoutControlItem1).EndInit();
            ((ISupportInitialize)this.layoutControlItem3).EndInit();
            ((ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((ISupportInitialize)this.layoutControlItem5).EndInit();
            ((ISupportInitialize)this.emptySpaceItem2).EndInit();
            ((ISupportInitialize)this.emptySpaceItem3).EndInit();
            ((ISupportInitialize)this.layoutControlItem2).EndInit();
            ((ISupportInitialize)this.layoutControlItem4).EndInit();
            ((ISupportInitialize)this.barManager).EndInit();
            base.ResumeLayout(false);
        }
    }
}
