/*
 * Lets the user open batches of signed documents in BISS/DL, XML or free (CMS) format, shows each
 * document's text in a chosen code page, fetches the signer's certificate fields from a local or
 * central store and checks the signature. Each load fills mFileInfo with one DocFileInfo per file
 * and asks Signature.GetCertID for its certificate ID; a DL file is further split by Parse_DLFile
 * into InDLFileInfo. Selecting an item runs LoadFieldCert to fetch the certificate buffer and
 * FillDGVInfoUser to show it in an eleven-row grid, and bVerify_Click runs checksum and signature
 * checks on the selected item. The per-document flags VisibleNotButton and NeedUpdate, together
 * with Choose_Repository, decide which lookups are repeated and whether verification is allowed.
 * FNotDoc_Load must run first, because every other method writes the grid rows it creates by fixed
 * index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Runtime.InteropServices;
using Microsoft.Win32;
using NORNELIN.Interop;

namespace NotDoc
{
    public partial class FNotDoc : Form
    {
        /// <summary>
        /// Byte buffers for one signer's certificate fields; the constructor gives each array the
        /// length that ReceiveEncodeAuthorInfo copies into it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct Author_info
        {
            public Byte[] SN; //Серийный номер сертификата
            /// <summary>
            /// Single status byte; LoadFieldCert treats the value 1 at the same buffer offset as an
            /// active key and any other value as inactive.
            /// </summary>
            public Byte Cert_Status;
            public Byte[] NOT_BEFORE; //Начало действия сертификата
            public Byte[] NOT_AFTER;  //Конец действия сертификата
            public Byte[] KEY_UNIT_ID;//Идентификатор ключа
            public Byte[] SURNAME;//Фамилия
            public Byte[] NAME;//Имя
            public Byte[] INITIALS;//инициалы владельца
            public Byte[] ORG; //организация
            public Byte[] ORG_UNIT; //подразделение
            /// <summary>
            /// Takes only the status byte, and allocates every other field at a fixed size: 32
            /// bytes for the serial, 27 for each date, 6 for the key identifier and 255 for each
            /// name and organisation field.
            /// </summary>
            public Author_info(Byte Cert_Status)
            {
                SN = new Byte[32];
                this.Cert_Status = Cert_Status;
                NOT_BEFORE = new Byte[27];
                NOT_AFTER = new Byte[27];
                KEY_UNIT_ID = new Byte[6];
                SURNAME = new Byte[255];
                NAME = new Byte[255];
                INITIALS = new Byte[255];
                ORG = new Byte[255];
                ORG_UNIT = new Byte[255];
            }
        };

        /// <summary>
        /// Per-document state shared by the loaders, the click handlers and bVerify_Click; one
        /// array holds top-level files and another holds the parts of the current DL file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct DocFileInfo//Информация о документах 
        {
            /// <summary>
            /// One of the Crypt_Doc_DocType values cast to UInt32; it tells GetCertID and
            /// VerifySignature how to read the bytes, and the click handlers use it to pick the
            /// first display code page (UTF-8 for CMS, Windows-1251 otherwise).
            /// </summary>
            public UInt32 TypeDoc;
            /// <summary>
            /// Byte count passed alongside PContentDoc to GetCertID and CompareCRC, and the length
            /// of the copy that bVerify_Click hands to VerifySignature.
            /// </summary>
            public UInt32 SizeDoc;
            /// <summary>
            /// Set only by BISSMenu_Click, for a file whose first three bytes are the letters S, O,
            /// H and whose byte at index 20 is 'D'; such a file is shown and checked through its
            /// parts in InDLFileInfo.
            /// </summary>
            public bool DLDoc;
            public Byte[] PContentDoc;
            /// <summary>
            /// Filled by GetCertID; LoadFieldCert turns each of its bytes into one character to
            /// build the lookup key for the certificate store.
            /// </summary>
            public Byte[] CertID;
            /// <summary>
            /// True while the document may be shown and verified; loading, lookup or key-status
            /// failures set it false, and bVerify.Enabled is copied from it after each lookup.
            /// </summary>
            public bool VisibleNotButton;
            /// <summary>
            /// Set only when the author was missing from the local store, so that a later click or
            /// bUpdate still retries the lookup even though VisibleNotButton is false.
            /// </summary>
            public bool NeedUpdate;
            /// <summary>
            /// New entries start accepted and verifiable, with an empty content buffer of SizeDoc
            /// bytes and a 32-byte certificate ID buffer ready for GetCertID.
            /// </summary>
            public DocFileInfo(UInt32 SizeDoc)
            {
                TypeDoc = 0;
                this.SizeDoc = SizeDoc;
                DLDoc = false;
                PContentDoc = new Byte[SizeDoc];
                CertID = new Byte[32];
                VisibleNotButton = true;
                NeedUpdate = false;
            }
        };

        /// <summary>
        /// Filled only by ReceiveEncodeAuthorInfo.
        /// </summary>
        Author_info pAuthorInfo;
        /// <summary>
        /// One entry per file from the latest open dialog, in the same order as the LVListFiles
        /// items, so a list index is used directly as an array index.
        /// </summary>
        DocFileInfo[] mFileInfo;
        /// <summary>
        /// Parts of the DL file most recently parsed; Parse_DLFile replaces the whole array each
        /// time, so flags set on a part are lost when the outer file is selected again. Indices
        /// match LVDLListFiles items.
        /// </summary>
        DocFileInfo[] InDLFileInfo;
       

        /// <summary>
        /// Document type value, initialised to BISS.
        /// </summary>
        private UInt32 File_open = (UInt32)Crypt_Doc_DocType.TYPE_BISS;
        /// <summary>
        /// Chooses the store LoadFieldCert queries and the notary mode bVerify_Click passes; only
        /// the two repository menu items change it, and it starts as local, matching LocalRepMenu
        /// being checked in the designer.
        /// </summary>
        UInt32 Choose_Repository = (UInt32)RepositoryType.REPTYPE_LOCAL;

        #region Форматы документов и кодировки
        /// <summary>
        /// Code page numbers passed to Encoding.GetEncoding: 866, 1251 and 65001, which is UTF-8.
        /// </summary>
        enum Code_Type : int { Dos_code = 866, Win_code = 1251, UTF8_code = 65001 }
        /// <summary>
        /// Values stored in Choose_Repository; only these two are ever assigned to it.
        /// </summary>
        enum RepositoryType : UInt32 { REPTYPE_LOCAL = 0, REPTYPE_REMOTE = 2 }
         #endregion
        /// <summary>
        /// Blanks the value column of all eleven rows and keeps the labels in column 0; it relies
        /// on FNotDoc_Load having created eleven rows, otherwise indexing Rows throws.
        /// </summary>
        void Clear_DGVInfoUser()
        {
            DGVInfoUser.Rows[0].Cells[1].Value = "";
            DGVInfoUser.Rows[1].Cells[1].Value = "";
            DGVInfoUser.Rows[2].Cells[1].Value = "";
            DGVInfoUser.Rows[3].Cells[1].Value = "";
            DGVInfoUser.Rows[4].Cells[1].Value = "";
            DGVInfoUser.Rows[5].Cells[1].Value = "";
            DGVInfoUser.Rows[6].Cells[1].Value = "";
            DGVInfoUser.Rows[7].Cells[1].Value = "";
            DGVInfoUser.Rows[8].Cells[1].Value = "";
            DGVInfoUser.Rows[9].Cells[1].Value = "";
            DGVInfoUser.Rows[10].Cells[1].Value = "";
        }
        /// <summary>
        /// Splits the DL file at mFileInfo[index] into its parts: the part count is read from the
        /// file's first bytes, the text after the first 19 bytes is scanned for blank-line
        /// separators, and each part's bytes are copied into a new InDLFileInfo entry and given a
        /// certificate ID. Example: separators found at text positions 100 and 250 give part 0 as
        /// bytes 19 to 118 (size 100) and part 1 as bytes 123 to 268 (size 146).
        /// </summary>
        void Parse_DLFile(int index)
        {

            UInt32 ret = 0;
            // The part count is the three characters at bytes 4, 5 and 6 read as a decimal number,
            // so "012" gives 12; anything that is not a number makes Convert.ToInt32 throw a
            // FormatException.
            Int32 countInfo = Convert.ToInt32(Encoding.UTF8.GetString(mFileInfo[index].PContentDoc, 4, 3), 10);
            InDLFileInfo = new DocFileInfo[countInfo];
            // Windows-1251 uses one byte per character, so a character position in buff plus 19 is
            // the matching byte offset in PContentDoc; the copy offsets in the loop depend on
            // this.
            string buff = System.Text.Encoding.GetEncoding((Int32)Code_Type.Win_code).GetString(mFileInfo[index].PContentDoc, 19, (Int32)mFileInfo[index].SizeDoc - 19);
           
            LVDLListFiles.Items.Clear();
            // The inner list is enabled here because the XML and free-format loaders and
            // TCListFiles_SelectedIndexChanged may have disabled it.
            LVDLListFiles.Enabled = true;
            // posInFinish is where the current part begins in buff, and sizeInfo is the same
            // position as a byte offset in PContentDoc; the two always differ by 19.
            Int32 posInStart = 0;
            Int32 posInFinish = 0;
            Int32 sizeInfo = 19;
            for (Int32 i = 0; i < countInfo; i++)
            {
                // Items are labelled with their zero-based number, "0", "1" and so on, which is
                // also the part's index in InDLFileInfo.
                LVDLListFiles.Items.Add(i.ToString("D"));

                // Each part ends at the next "\r\n\r\n"; the search starts at the end of the
                // previous part, so parts are taken in file order.
                posInStart = buff.IndexOf("\r\n\r\n", posInFinish);

                // The part's size is the distance from its start to the separator; with
                // posInFinish 104 and a separator at 250, the size is 146.
                InDLFileInfo[i] = new DocFileInfo((UInt32)(posInStart - posInFinish));
                Array.Copy(mFileInfo[index].PContentDoc, sizeInfo, InDLFileInfo[i].PContentDoc, 0, InDLFileInfo[i].SizeDoc);
                // Skips the four separator characters, so the next part begins right after them;
                // sizeInfo moves to the matching byte offset.
                posInFinish = posInStart + 4;
                sizeInfo = posInFinish + 19;

                // Every part is treated as a BISS document for the certificate lookup and for
                // verification.
                InDLFileInfo[i].TypeDoc = (UInt32)(Crypt_Doc_DocType.TYPE_BISS);

                // Same error handling as the top-level loaders: on an I/O error the code shown is
                // replaced by the last Win32 error, and any other non-OK code is shown as
                // returned.
                ret = Signature.GetCertID(InDLFileInfo[i].PContentDoc, InDLFileInfo[i].SizeDoc, InDLFileInfo[i].TypeDoc, ref InDLFileInfo[i].CertID);
                if (ret == (UInt32)TDSS_ERROR.TDSS_E_IO_ERROR)
                {
                    ret = (UInt32)Marshal.GetLastWin32Error();
                    MessageBox.Show("Ошибка загрузки DL документа \"" + LVDLListFiles.Items[i].Text + "\" в память( 0x" + ret.ToString("X") + "). См.следующее сообщение.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ошибка загрузки DL документа \"" + LVDLListFiles.Items[i].Text + "\" в память( 0x" + ret.ToString("X") + "). См. следующее сообщение.");
                    MessageBox.Show(Common.GetErrorMessage(ret), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A failed part is painted red and bold and marked not verifiable, and the
                    // loop carries on with the remaining parts.
                    InDLFileInfo[i].VisibleNotButton = false;
                    LVDLListFiles.Items[i].ForeColor = System.Drawing.Color.Red;
                    LVDLListFiles.Items[i].Font = new System.Drawing.Font(LVDLListFiles.Items[i].Font, FontStyle.Bold);
                }

                else if (ret != TDSSRCode.TDSS_S_OK)
                {
                    MessageBox.Show("Ошибка при получении серийного номера( 0x" + ret.ToString("X") + "). Документ \"" + LVDLListFiles.Items[i].Text + "\". См. следующее сообщение.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ошибка при получении серийного номера( 0x" + ret.ToString("X") + "). Документ \"" + LVDLListFiles.Items[i].Text + "\". См. следующее сообщение.");
                    MessageBox.Show(Common.GetErrorMessage(ret), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    InDLFileInfo[i].VisibleNotButton = false;
                    LVDLListFiles.Items[i].ForeColor = System.Drawing.Color.Red;
                    LVDLListFiles.Items[i].Font = new System.Drawing.Font(LVDLListFiles.Items[i].Font, FontStyle.Bold);
                }
            }
             // Repaints the list so the red items show at once, while the caller keeps the wait
             // cursor.
             LVDLListFiles.Refresh();

        }
        /// <summary>
        /// Replaces the text box with the whole content decoded in the given code page; IsDLDoc
        /// chooses between the top-level array and the DL parts. Only the display changes, and the
        /// stored bytes stay as they were read.
        /// </summary>
        void ShowEncodingDoc(int indexContentDoc, int CodeDoc, bool IsDLDoc = false)
        {
            FileContextRTB.Clear();
            Encoding enc;
            if (!IsDLDoc)
            {
                enc = Encoding.GetEncoding(CodeDoc);
                FileContextRTB.Text = enc.GetString(mFileInfo[indexContentDoc].PContentDoc);
            }
            else
            {
                enc = Encoding.GetEncoding(CodeDoc);
                FileContextRTB.Text = enc.GetString(InDLFileInfo[indexContentDoc].PContentDoc);
            }
            
        }
        /// <summary>
        /// Returns the selected index in the outer list, or in the inner list when IsDlDoc is true.
        /// When nothing is selected, the list is empty, or more than one inner item is selected
        /// (the inner list allows multiple selection), it returns 0, so callers must check for
        /// items before indexing the arrays.
        /// </summary>
        Int32 FindSelectedFileIndex(bool IsDlDoc=false)
        {
            Int32 index = 0;
            if (!IsDlDoc)
            {

                if (LVListFiles.SelectedItems.Count == 1)
                {
                    // With exactly one selected item, the loop runs once and takes that item's
                    // index.
                    foreach (Int32 i in LVListFiles.SelectedIndices)
                    {
                        index = i;
                    }
                }
                else
                {
                    if (LVListFiles.Items.Count != 0)
                    {
                        index = 0;
                    }
                }

            }
            else
            {
                if (LVDLListFiles.SelectedItems.Count == 1)
                {
                    foreach (Int32 i in LVDLListFiles.SelectedIndices)
                    {
                        index = i;
                    }
                }
                else
                {
                    
                    if (LVDLListFiles.Items.Count != 0)
                    {
                        index = 0;
                    }
                }
            }
            return index;
        }
        /// <summary>
        /// Copies the certificate buffer fields into pAuthorInfo at the same fixed offsets that
        /// FillDGVInfoUser reads: serial at 0, status at 32, key identifier at 61, dates at 67 and
        /// 94, then name, surname, initials, organisation and unit.
        /// </summary>
        void ReceiveEncodeAuthorInfo(IntPtr ptrFieldCert)
        {
            Common.GetBytesFromPointer(ptrFieldCert, 0, ref pAuthorInfo.SN, 32);
            pAuthorInfo.Cert_Status = Marshal.ReadByte(ptrFieldCert + 32);
            Common.GetBytesFromPointer(ptrFieldCert + 61, 0, ref pAuthorInfo.KEY_UNIT_ID, 6);
            Common.GetBytesFromPointer(ptrFieldCert + 67, 0, ref pAuthorInfo.NOT_BEFORE, 27);
            Common.GetBytesFromPointer(ptrFieldCert + 94, 0, ref pAuthorInfo.NOT_AFTER, 27);
            Common.GetBytesFromPointer(ptrFieldCert + 747, 0, ref pAuthorInfo.NAME, 255);
            Common.GetBytesFromPointer(ptrFieldCert + 1002, 0, ref pAuthorInfo.SURNAME, 255);
            Common.GetBytesFromPointer(ptrFieldCert + 1257, 0, ref pAuthorInfo.INITIALS, 255);
            Common.GetBytesFromPointer(ptrFieldCert + 1767, 0, ref pAuthorInfo.ORG, 255);
            Common.GetBytesFromPointer(ptrFieldCert + 2022, 0, ref pAuthorInfo.ORG_UNIT, 255);
        }
        /// <summary>
        /// Reads len bytes from ptr as text. For dates (isTime) the bytes are read as ANSI,
        /// trailing NULs are trimmed, the text is parsed exactly as "yyyy-MM-dd HH:mm:ss", the
        /// local UTC offset for that moment is added, and the result is returned as "yyyy-MM-dd
        /// HH:mm:ss"; for example 10:00:00 with a +3 hour offset becomes 13:00:00. Other fields are
        /// decoded as UTF-8.
        /// </summary>
        static string GetStringUTF8FromPointer(IntPtr ptr, Int32 startIndex, Int32 len, bool isTime = false)
        {
            string s;
            DateTime dtast;
            TimeSpan ts;
            if (isTime)
            {
                try
                {
                    s = Marshal.PtrToStringAnsi(ptr, len);
                    // NUL padding is removed before parsing, because ParseExact would reject it.
                    s = s.Trim(new Char[] { '\0' });
                    dtast = DateTime.ParseExact(s, "yyyy-MM-dd HH:mm:ss", null);
                    ts = System.TimeZone.CurrentTimeZone.GetUtcOffset(dtast);
                    // Adding GetUtcOffset treats the stored time as UTC and shows it in the
                    // machine's local zone.
                    dtast = dtast.Add(ts);
                    // The sortable "s" format puts a 'T' between date and time; replacing it
                    // restores the space used in the source text.
                    return dtast.ToString("s").Replace("T", " ");
                }
                catch (Exception ex)
                {

                    // Any parse failure falls back to the raw text; it is logged as a warning, and
                    // the date then appears without the local-zone shift.
                    Common.WriteLog((byte)(MsgType.LOGTYPE_WARNING), "Срок действия сертификата отображается без применения локализации. Причина: " + ex.Message);
                    Byte[] byters = new Byte[len];
                    // startIndex is the offset within the destination array, not within the source
                    // memory; every caller passes 0.
                    Marshal.Copy(ptr, byters, startIndex, len);
                    return Encoding.UTF8.GetString(byters);
                }
            }
            else
            {
                // Plain fields are decoded as UTF-8 with their NUL padding kept; FillDGVInfoUser
                // trims it.
                Byte[] byters = new Byte[len];
                Marshal.Copy(ptr, byters, startIndex, len);
                return Encoding.UTF8.GetString(byters);
            }
        }
        /// <summary>
        /// Writes rows 0 to 9 of the grid from the buffer returned by LoadFieldCert and leaves row
        /// 10 for bVerify_Click. Callers use it only when VisibleNotButton is still true after
        /// LoadFieldCert, which holds only after a successful lookup with an active key byte, so
        /// the pointer is never the IntPtr.Zero it starts as.
        /// </summary>
        void FillDGVInfoUser(IntPtr ptrFieldCert)
        {
             DGVInfoUser.Rows[0].Cells[1].Value = GetStringUTF8FromPointer(ptrFieldCert, 0, 32).Trim(new Char[] { '\0' });
            // Row 1 shows the raw status byte as a number; LoadFieldCert treats 1 as active.
            DGVInfoUser.Rows[1].Cells[1].Value = Marshal.ReadByte(ptrFieldCert + 32);
            // Rows 2 and 3 pass isTime, so the two 27-byte dates are shown in local time when they
            // parse.
            DGVInfoUser.Rows[2].Cells[1].Value = GetStringUTF8FromPointer(ptrFieldCert + 67, 0, 27, true).Trim(new Char[] { '\0' });
            DGVInfoUser.Rows[3].Cells[1].Value = GetStringUTF8FromPointer(ptrFieldCert + 94, 0, 27, true).Trim(new Char[] { '\0' });
            DGVInfoUser.Rows[4].Cells[1].Value = GetStringUTF8FromPointer(ptrFieldCert + 61, 0, 6).Trim(new Char[] { '\0' });
            // Surname is read from offset 1002 and name from 747, so rows 5 and 6 follow the
            // grid's label order, not the buffer order.
            DGVInfoUser.Rows[5].Cells[1].Value = GetStringUTF8FromPointer(ptrFieldCert + 1002, 0, 255).Trim(new Char[] { '\0' });
            DGVInfoUser.Rows[6].Cells[1].Value = GetStringUTF8FromPointer(ptrFieldCert + 747, 0, 255).Trim(new Char[] { '\0' });
            DGVInfoUser.Rows[7].Cells[1].Value = GetStringUTF8FromPointer(ptrFieldCert + 1257, 0, 255).Trim(new Char[] { '\0' });
            DGVInfoUser.Rows[8].Cells[1].Value = GetStringUTF8FromPointer(ptrFieldCert + 1767, 0, 255).Trim(new Char[] { '\0' });
            DGVInfoUser.Rows[9].Cells[1].Value = GetStringUTF8FromPointer(ptrFieldCert + 2022, 0, 255).Trim(new Char[] { '\0' });
        }
        /// <summary>
        /// Builds a text key from the document's certificate ID, fetches the certificate fields
        /// into ptrFieldCert from the store chosen by Choose_Repository, and sets the document's
        /// flags and list styling from the status. A status of 0 means not found, a negative status
        /// is an error, and any other status is success, after which the key must also be active.
        /// The IsDL branch does the same for InDLFileInfo and LVDLListFiles.
        /// </summary>
        void LoadFieldCert(Int32 index, ref IntPtr ptrFieldCert, bool IsDL = false)
        {
            string CertIDBuff = null;
            Int32 statusOperation = 0;
            //пробегаемся по CertID и формируем строку - запрос к серверу по получению поля сертификата
            if (!IsDL)
            {
                foreach (Byte bt in mFileInfo[index].CertID)
                {
                    // Each byte becomes one char with the same code (bytes above 127 map to
                    // U+0080–U+00FF), and all 32 bytes are included, zeros too. Appending to the
                    // initial null works because C# concatenation treats null as empty.
                    CertIDBuff = CertIDBuff + ((char)bt).ToString();
                }
                //Далее производим операции связанные с отображением информации об авторе и сроке действия ЭП
                if (Choose_Repository == (Int32)RepositoryType.REPTYPE_LOCAL)
                {
                    // ":KeyMgr" is passed when the local store is chosen, and ":KeyMgrCN" in the
                    // central branch below.
                    statusOperation = SendReceive.ReceiveFieldCertViaSerial(CertIDBuff, ":KeyMgr", ref ptrFieldCert);
                    if (statusOperation == 0)
                    {
                        // The hint to switch to the central store is given only while
                        // RemoteRepMenu is enabled; FNotDoc_Load disables it on some nodes, and a
                        // shorter message is used there.
                        if (!RemoteRepMenu.Enabled)
                        {
                            MessageBox.Show("Информация об авторе отсутствует в базе.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Информация об авторе отсутствует в базе.");
                        }
                        else
                        {
                            MessageBox.Show("Информация об авторе отсутствует в локальной базе.\nВозможно, необходимо выбрать \"Центральное хранилище\" \nи обновить информацию, нажав кнопку \"Обновить информацию\".", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Информация об авторе отсутствует в локальной базе.\nВозможно, необходимо выбрать \"Центральное хранилище\" \nи обновить информацию, нажав кнопку \"Обновить информацию\".");
                        }
                        // A local miss is not an error: NeedUpdate is set so a later click or
                        // bUpdate retries, and the item is set back to plain black.
                        mFileInfo[index].VisibleNotButton = false;
                        mFileInfo[index].NeedUpdate = true;
                        LVListFiles.Items[index].ForeColor = System.Drawing.Color.Black;
                        LVListFiles.Items[index].Font = new System.Drawing.Font(LVListFiles.Items[index].Font, FontStyle.Regular);
                        LVListFiles.Refresh();
                        return;
                    }
                }
                else
                {
                    // A miss in the central store clears VisibleNotButton without setting
                    // NeedUpdate, so bUpdate_Click will later refuse to retry unless an earlier
                    // local miss left the flag set.
                    if ((statusOperation = SendReceive.ReceiveFieldCertViaSerial(CertIDBuff, ":KeyMgrCN", ref ptrFieldCert)) == 0)
                    {
                        MessageBox.Show("Информация об авторе отсутствует в центральном хранилище.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Информация об авторе отсутствует в центральном хранилище.");
                        mFileInfo[index].VisibleNotButton = false;
                        LVListFiles.Items[index].ForeColor = System.Drawing.Color.Black;
                        LVListFiles.Items[index].Font = new System.Drawing.Font(LVListFiles.Items[index].Font, FontStyle.Regular);
                        LVListFiles.Refresh();
                        return;
                    }
                }
                // Negative statuses are errors; casting to UInt32 prints them as 32-bit hex, so -1
                // appears as 0xFFFFFFFF. The code is also written to the event log, and the item
                // turns red and bold.
                if (statusOperation < 0)
                {
                    MessageBox.Show("Ошибка при получении информации об авторе документа (0x" + ((UInt32)statusOperation).ToString("X") + "). Документ \"" + LVListFiles.Items[index].Text + "\". См. следующее сообщение.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ошибка при получении информации об авторе документа (0x" + ((UInt32)statusOperation).ToString("X") + "). Документ \"" + LVListFiles.Items[index].Text + "\". См. следующее сообщение.");
                    Common.WriteEventLog((UInt32)statusOperation, 0, 0);
                    MessageBox.Show(Common.GetErrorMessage((UInt32)statusOperation), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    mFileInfo[index].VisibleNotButton = false;
                    LVListFiles.Items[index].ForeColor = System.Drawing.Color.Red;
                    LVListFiles.Items[index].Font = new System.Drawing.Font(LVListFiles.Items[index].Font, FontStyle.Bold);
                    LVListFiles.Refresh();
                }
                //Если не афктивен
                else if (!(Marshal.ReadByte(ptrFieldCert + 32) == 1))
                {
                    MessageBox.Show("Ключ, которым подписан документ \"" + LVListFiles.Items[index].Text + "\", не является активным (т.е. проверка подписи будет не возможна).", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Ключ, которым подписан документ \"" + LVListFiles.Items[index].Text + "\", не является активным (т.е. проверка подписи будет не возможна).");
                    mFileInfo[index].VisibleNotButton = false;
                    LVListFiles.Items[index].ForeColor = System.Drawing.Color.Red;
                    LVListFiles.Items[index].Font = new System.Drawing.Font(LVListFiles.Items[index].Font, FontStyle.Bold);
                    LVListFiles.Refresh();
                    
                }
                else
                {
                     // A successful lookup makes the document verifiable again, even when the call
                     // came through the NeedUpdate retry path with the flag false.
                     mFileInfo[index].VisibleNotButton = true;
                }
            }

            else
            {
                // Same steps for a DL part, but a miss in the central store paints the part red
                // and bold, where the top-level branch paints it black.
                foreach (Byte bt in InDLFileInfo[index].CertID)
                {
                    CertIDBuff = CertIDBuff + ((char)bt).ToString();
                }

                if (Choose_Repository == (Int32)RepositoryType.REPTYPE_LOCAL)
                {
                    statusOperation = SendReceive.ReceiveFieldCertViaSerial(CertIDBuff, ":KeyMgr", ref ptrFieldCert);
                    if (statusOperation == 0)
                    {
                        if (!RemoteRepMenu.Enabled)
                        {
                            MessageBox.Show("Информация об авторе отсутствует в базе.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Информация об авторе отсутствует в базе.");
                        }
                        else
                        {
                            MessageBox.Show("Информация об авторе отсутствует в локальной базе.\nВозможно, необходимо выбрать \"Центральное хранилище\" \nи обновить информацию, нажав кнопку \"Обновить информацию\".", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Информация об авторе отсутствует в локальной базе.\nВозможно, необходимо выбрать \"Центральное хранилище\" \nи обновить информацию, нажав кнопку \"Обновить информацию\".");
                        }
                        InDLFileInfo[index].VisibleNotButton = false;
                        InDLFileInfo[index].NeedUpdate = true;
                        LVDLListFiles.Items[index].ForeColor = System.Drawing.Color.Black;
                        LVDLListFiles.Items[index].Font = new System.Drawing.Font(LVDLListFiles.Items[index].Font, FontStyle.Regular);
                        LVDLListFiles.Refresh();
                        return;
                    }
                }
                else
                {
                    if ((statusOperation = SendReceive.ReceiveFieldCertViaSerial(CertIDBuff, ":KeyMgrCN", ref ptrFieldCert)) == 0)
                    {
                        MessageBox.Show("Информация об авторе отсутствует в центральном хранилище.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Информация об авторе отсутствует в центральном хранилище.");
                        InDLFileInfo[index].VisibleNotButton = false;
                        LVDLListFiles.Items[index].ForeColor = System.Drawing.Color.Red;
                        LVDLListFiles.Items[index].Font = new System.Drawing.Font(LVDLListFiles.Items[index].Font, FontStyle.Bold);
                        LVDLListFiles.Refresh();
                        return; 
                    }
                }
                if (statusOperation < 0)
                {
                    MessageBox.Show("Ошибка при получении информации об авторе документа (0x" + ((UInt32)statusOperation).ToString("X") + "). Документ \"" + LVDLListFiles.Items[index].Text + "\". См. следующее сообщение.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ошибка при получении информации об авторе документа (0x" + ((UInt32)statusOperation).ToString("X") + "). Документ \"" + LVDLListFiles.Items[index].Text + "\". См. следующее сообщение.");
                    Common.WriteEventLog((UInt32)statusOperation, 0, 0);
                    MessageBox.Show(Common.GetErrorMessage((UInt32)statusOperation), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    InDLFileInfo[index].VisibleNotButton = false;
                    LVDLListFiles.Items[index].ForeColor = System.Drawing.Color.Red;
                    LVDLListFiles.Items[index].Font = new System.Drawing.Font(LVDLListFiles.Items[index].Font, FontStyle.Bold);
                    LVDLListFiles.Refresh();
                }
                //Если не афктивен
                else if (!(Marshal.ReadByte(ptrFieldCert + 32) == 1))
                {
                    MessageBox.Show("Ключ, которым подписан документ \"" + LVDLListFiles.Items[index].Text + "\", не является активным (т.е. проверка подписи будет не возможна).", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Ключ, которым подписан документ \"" + LVDLListFiles.Items[index].Text + "\", не является активным (т.е. проверка подписи будет не возможна).");
                    InDLFileInfo[index].VisibleNotButton = false;
                    LVDLListFiles.Items[index].ForeColor = System.Drawing.Color.Red;
                    LVDLListFiles.Items[index].Font = new System.Drawing.Font(LVDLListFiles.Items[index].Font, FontStyle.Bold);
                    LVDLListFiles.Refresh();

                }
                else
                {
                    InDLFileInfo[index].VisibleNotButton = true;
                }
            }
        }
        /// <summary>
        /// Only builds the designer controls; the grid rows and node checks are set up later in
        /// FNotDoc_Load.
        /// </summary>
        public FNotDoc()
        {
            InitializeComponent();
        }


        #region Нажатия кнопок: Прекратить, Сменить БД
        /// <summary>
        /// Close raises FormClosing, where the user must confirm; the designer also makes this the
        /// form's CancelButton, so Esc takes the same path.
        /// </summary>
        private void bExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void FNotDoc_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With Yes/No/Cancel, both No and Cancel keep the form open.
            if (MessageBox.Show(this, "Вы действительно хотите завершить работу?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes) e.Cancel = true;
        }

        /// <summary>
        /// After switching stores, the author info on screen may come from the other store, so if
        /// documents are loaded, verification is disabled until bUpdate fetches the info again.
        /// </summary>
        private void RemoteRepMenu_Click(object sender, EventArgs e)
        {
            Choose_Repository = (UInt32)RepositoryType.REPTYPE_REMOTE;
            LocalRepMenu.Checked = false;
            RemoteRepMenu.Checked = true;
            if (LVListFiles.Items.Count != 0)
            {
                bUpdate.Enabled = true;
                bVerify.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of RemoteRepMenu_Click for the local store: the check marks swap and, if
        /// documents are loaded, a refresh is again required before verifying.
        /// </summary>
        private void LocalRepMenu_Click(object sender, EventArgs e)
        {
            Choose_Repository = (UInt32)RepositoryType.REPTYPE_LOCAL;
            LocalRepMenu.Checked = true;
            RemoteRepMenu.Checked = false;
            if (LVListFiles.Items.Count != 0)
            {
                bUpdate.Enabled = true;
                bVerify.Enabled = false;
            }
        }
        #endregion
        #region Загрузка формы NotDoc. Определение местоположение программы.

        /// <summary>
        /// Builds the eleven labelled grid rows, picks a start folder for the open dialog, and
        /// disables the XML format and the central store on some nodes. It then runs the size
        /// handlers once so the first layout uses the real control sizes.
        /// </summary>
        private void FNotDoc_Load(object sender, EventArgs e)
        {
            
            // The row order here fixes the indices used everywhere else: 0 to 9 are certificate
            // fields and 10, the last row, holds the verification result.
            DGVInfoUser.RowCount = 11;
            DGVInfoUser.ColumnHeadersVisible = false;
            DGVInfoUser.RowHeadersVisible = false;

            DGVInfoUser.Rows[0].SetValues(new Object[] { "Серийный номер сертификата" });
            DGVInfoUser.Rows[1].SetValues(new Object[] { "Состояние сертификата" });
            DGVInfoUser.Rows[2].SetValues(new Object[] { "Начало действия сертификата" });
            DGVInfoUser.Rows[3].SetValues(new Object[] { "Конец действия сертификата" });
            DGVInfoUser.Rows[4].SetValues(new Object[] { "Идентификатор ключа" });
            DGVInfoUser.Rows[5].SetValues(new Object[] { "Фамилия" });
            DGVInfoUser.Rows[6].SetValues(new Object[] { "Имя" });
            DGVInfoUser.Rows[7].SetValues(new Object[] { "Инициалы владельца" });
            DGVInfoUser.Rows[8].SetValues(new Object[] { "Организация" });
            DGVInfoUser.Rows[9].SetValues(new Object[] { "Подразделение" });
            DGVInfoUser.Rows[10].SetValues(new Object[] { "Действительность ЭЦП(Да/Нет)" });

            // Directory.Exists also returns false for an empty path, so an unset InitialDirectory
            // falls back to the desktop.
            if (!Directory.Exists(OpenFile.InitialDirectory))
            {
                OpenFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            TCListFiles.SelectedTab = TPListFiles;
            try
            {
               NodeType Node = SendReceive.ReceiveNodeType();
                // On an ARMSEC node the XML loader and the central store are switched off;
                // LoadFieldCert then shows its shorter "not found" message.
                if (Node == NodeType.ARMSEC)
                {
                    XMLMenu.Enabled = false;
                    RemoteRepMenu.Enabled = false;
                }
                // A non-zero last Win32 error after ReceiveNodeType switches to the registry value
                // "Location" to decide the same thing.
                UInt32 ERROR_MEM_DATA = (UInt32)Marshal.GetLastWin32Error();
                if (ERROR_MEM_DATA != 0)
                {
                   

                    // CreateSubKey opens the key or creates it; a new key has no values, so
                    // "Location" is written as 0 and the restricted setup applies.
                    RegistryKey registry = Registry.LocalMachine.CreateSubKey("SOFTWARE\\VELVERO\\Key_Center\\NotDoc");
                    Int32 loc;
                    if (registry.ValueCount == 0)
                    {
                        registry.SetValue("Location", 0);
                        loc = 0;
                    }
                    else { loc = (Int32)registry.GetValue("Location"); }
                    registry.Close();
                    if (loc == 0)
                    {
                        XMLMenu.Enabled = false;
                        RemoteRepMenu.Enabled = false;
                    }
                }
            }
            catch (Exception ec)
            {
                // Any failure here, registry access included, is shown and logged, and the form
                // still loads with all menu items enabled.
                MessageBox.Show("Ошибка при определении местоположения программы.\n" + ec.Message, "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, ec.Message);
            }
            DGVInfoUser_SizeChanged(sender, e);
            CodeGroup_SizeChanged(sender, e);
            LVListFiles_SizeChanged(sender, e);
        }
        #endregion

        #region Изменение размера элементов, расположенных на форме NotDoc.

       /// <summary>
       /// Fits the columns to the grid by growing or shrinking the last column so the total ends 20
       /// pixels short of the client width. Example: columns 145 and 350 (total 495) in a 535-wide
       /// grid make the last column 350 + 40 − 20 = 370; the next call sees 515, and 370 + 20 − 20
       /// leaves it at 370, so repeated calls settle.
       /// </summary>
       private void DGVInfoUser_SizeChanged(object sender, EventArgs e)
        {
            Int32 w = 0;
            foreach (DataGridViewColumn col in DGVInfoUser.Columns)
            {
                w += col.Width;
            }
            if (w < DGVInfoUser.ClientRectangle.Width)
            {
                DataGridViewColumn col = DGVInfoUser.Columns[DGVInfoUser.Columns.Count - 1];
                // The column is made resizable just for the width change and then locked again, so
                // users cannot drag it.
                col.Resizable = DataGridViewTriState.NotSet;
                col.Width = col.Width + (DGVInfoUser.ClientRectangle.Width - w) - 20;
                col.Resizable = DataGridViewTriState.False;
            }
            // When the columns are too wide, the last one shrinks by the excess plus 20; the
            // following Layout call then grows it back to the client width minus 20.
            if (w > DGVInfoUser.ClientRectangle.Width)
            {
                DataGridViewColumn col = DGVInfoUser.Columns[DGVInfoUser.Columns.Count - 1];
                col.Resizable = DataGridViewTriState.NotSet;
                col.Width = col.Width - (w - DGVInfoUser.ClientRectangle.Width) - 20;
                col.Resizable = DataGridViewTriState.False;
            }
        }

      /// <summary>
      /// Layout fires on many changes besides size, so the column fit is redone each time.
      /// </summary>
      private void DGVInfoUser_Layout(object sender, LayoutEventArgs e)
        {
            DGVInfoUser_SizeChanged(sender,e);
        }

        #endregion
        #region Загрузка документов для проверки.
        /// <summary>
        /// Opens one or more BISS files, reads each into mFileInfo, gets its certificate ID, and
        /// marks files that fail or have an unhandled structure as rejected. It then reports the
        /// reject count and shows the first file, or, if the first file is DL, its first part,
        /// along with its author info.
        /// </summary>
        void BISSMenu_Click(object sender, EventArgs e)
        {
            UInt32 ret = 0;
            // The first three bytes of a file are compared with these letters to decide whether
            // byte 20 must be checked.
            Byte[] ByteSOH = new Byte[] { (Byte)'S', (Byte)'O', (Byte)'H' };
            Int32 CountBrackDoc = 0;
            OpenFile.Title = "Открыть BISS/DL документ";
            // List colours are reset before the dialog, so red items from an earlier load are
            // cleared even if the dialog is cancelled.
            LVListFiles.ForeColor = System.Drawing.Color.Black;
            LVListFiles.Refresh();
            LVDLListFiles.ForeColor = System.Drawing.Color.Black;
            LVDLListFiles.Refresh();
            // ShowDialog is owned by the text box, and the load proceeds only on OK with a file
            // chosen.
            if (OpenFile.ShowDialog(FileContextRTB) == DialogResult.OK && OpenFile.FileName.Length > 0)
            {
                this.Cursor =Cursors.WaitCursor;
                bUpdate.Enabled = false;
                //Очищаем список контента документа и очищаем список документов
                FileContextRTB.Clear();
                Clear_DGVInfoUser();
                LVListFiles.Items.Clear();
                LVDLListFiles.Items.Clear();

                TCListFiles.SelectedTab = TPListFiles;
                //Заполняем листвью новыми значениями из диалогового окна 
                foreach (string strOpenFile in OpenFile.SafeFileNames)
                {
                    LVListFiles.Items.Add(strOpenFile);
                }
                //Заполняем структуру  mFileInfo, которая содержит информацию для каждого документа, выбранного для открытия
                mFileInfo = new DocFileInfo[LVListFiles.Items.Count];
                for (int i = 0; i < LVListFiles.Items.Count; i++)
                {
                    // SizeDoc is taken from the file length, and the next line replaces the
                    // constructor's empty buffer with the file's bytes.
                    mFileInfo[i] = new DocFileInfo((UInt32)File.ReadAllBytes(OpenFile.FileNames[i]).Length);
                    mFileInfo[i].PContentDoc = File.ReadAllBytes(OpenFile.FileNames[i]);
                    mFileInfo[i].TypeDoc = (UInt32)Crypt_Doc_DocType.TYPE_BISS;
                    //получаем серийный номер ЭП докумета для дальнейшей обработки.
                    ret = Signature.GetCertID(mFileInfo[i].PContentDoc, mFileInfo[i].SizeDoc, mFileInfo[i].TypeDoc, ref mFileInfo[i].CertID);
                    if (ret == (UInt32)TDSS_ERROR.TDSS_E_IO_ERROR)
                    {
                        // For an I/O error the code shown comes from the last Win32 error, not
                        // from the library's own code.
                        ret = (UInt32)Marshal.GetLastWin32Error();
                        MessageBox.Show("Ошибка загрузки BISS/DL документа \"" + OpenFile.SafeFileNames[i] + "\" в память( 0x" + ret.ToString("X") + "). См.следующее сообщение.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ошибка загрузки BISS/DL документа \"" + OpenFile.SafeFileNames[i] + "\" в память( 0x" + ret.ToString("X") + "). См.следующее сообщение.");
                        MessageBox.Show(Common.GetErrorMessage(ret), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mFileInfo[i].VisibleNotButton = false;
                        LVListFiles.Items[i].ForeColor = System.Drawing.Color.Red;
                        LVListFiles.Items[i].Font = new System.Drawing.Font(LVListFiles.Items[i].Font, FontStyle.Bold);
                        // CountBrackDoc counts rejected files for the summary shown after the
                        // loop.
                        CountBrackDoc++;
                    }

                    else if (ret != TDSSRCode.TDSS_S_OK)
                    {
                        MessageBox.Show("Ошибка при получении серийного номера( 0x" + ret.ToString("X") + "). Документ \"" + OpenFile.SafeFileNames[i] + "\". См.следующее сообщение.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ошибка при получении серийного номера( 0x" + ret.ToString("X") + "). Документ \"" + OpenFile.SafeFileNames[i] + "\". См.следующее сообщение.");
                        MessageBox.Show(Common.GetErrorMessage(ret), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mFileInfo[i].VisibleNotButton = false;
                        CountBrackDoc++;
                        LVListFiles.Items[i].ForeColor = System.Drawing.Color.Red;
                        LVListFiles.Items[i].Font = new System.Drawing.Font(LVListFiles.Items[i].Font, FontStyle.Bold);
                    }
                    else
                    {
                        if (mFileInfo[i].VisibleNotButton) //Определяется какой формат документа находится в памяти
                        {
                            // Files that do not start with S, O, H are kept as ordinary BISS
                            // documents; only files that do start with them are classed further by
                            // byte 20.
                            if ((mFileInfo[i].PContentDoc[0] == ByteSOH[0]) && (mFileInfo[i].PContentDoc[1] == ByteSOH[1]) && (mFileInfo[i].PContentDoc[2] == ByteSOH[2]))
                            {
                                if (mFileInfo[i].PContentDoc[20] == 'D')
                                {
                                    mFileInfo[i].DLDoc = true;
                                }
                                else
                                {
                                    // A file that starts with S, O, H but has no 'D' at byte 20 is
                                    // rejected, and continue skips to the next file.
                                    MessageBox.Show("Файл с сообщениями BISS такой структуры не будет обработан.", "NotDoc.exe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Файл с сообщениями BISS такой структуры не будет обработан.");
                                    mFileInfo[i].VisibleNotButton = false;
                                    CountBrackDoc++;
                                    LVListFiles.Items[i].ForeColor = System.Drawing.Color.Red;
                                    LVListFiles.Items[i].Font = new System.Drawing.Font(LVListFiles.Items[i].Font, FontStyle.Bold);
                                    continue;
                                }
                            }
                        }
                    }
                }
                // The summary counts only rejects from this load; rejects found later by
                // LoadFieldCert are not included.
                if (CountBrackDoc == 0)
                {
                    MessageBox.Show("Все документы формата BISS/DL загружены корректно.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Common.WriteLog((byte)MsgType.LOGTYPE_SUCCESS, "Все документы формата BISS/DL загружены корректно.");
                }
                else {
                    MessageBox.Show("На этапе загрузки BISS/DL документов из " + (LVListFiles.Items.Count).ToString("D") + " документов было отбраковано " + CountBrackDoc.ToString("D") + ". Причину отбраковки см. в журнале \"Приложение\".", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Common.WriteLog((byte)MsgType.LOGTYPE_HEADER, "На этапе загрузки BISS/DL документов из " + (LVListFiles.Items.Count).ToString("D") + " документов было отбраковано " + CountBrackDoc.ToString("D") + ". Причину отбраковки см. ниже в журнале \"Приложение\".");
                }
                IntPtr buffPtr = IntPtr.Zero;
                // The first file is always selected and shown first; the dialog's OK with a
                // non-empty FileName guarantees at least one entry.
                LVListFiles.Items[0].Selected = true;
                
                
                if (mFileInfo[0].DLDoc)
                {
                    // Selecting the DL tab raises TCListFiles_SelectedIndexChanged, which checks
                    // the first file's DLDoc and keeps the inner list enabled.
                    TCListFiles.SelectedTab = TPDLListFiles;
                    Parse_DLFile(0);
                    ShowEncodingDoc(0,(Int32)Code_Type.Win_code,true);
                    LVDLListFiles.Items[0].Selected = true;

                    // LoadFieldCert can clear VisibleNotButton, so the flag is checked again
                    // before filling the grid instead of reusing this result.
                    if (InDLFileInfo[0].VisibleNotButton)
                    {
                        LoadFieldCert(0, ref buffPtr, true);
                    }
                    
                    if (InDLFileInfo[0].VisibleNotButton)
                    {
                        FillDGVInfoUser(buffPtr);
                    }

                    // Verification is allowed only if the first part survived both GetCertID and
                    // the author lookup.
                    bVerify.Enabled = InDLFileInfo[0].VisibleNotButton;
                }
                else
                {
                    ShowEncodingDoc(0, (Int32)Code_Type.Win_code);


                    if (mFileInfo[0].VisibleNotButton)
                    {
                        LoadFieldCert(0, ref buffPtr, false);
                    }
                    if (mFileInfo[0].VisibleNotButton)
                    {
                        FillDGVInfoUser(buffPtr);
                    }

                    bVerify.Enabled = mFileInfo[0].VisibleNotButton;
                }
                CodeGroup.Visible = true;
                // The encoding group becomes usable only after a load, and its checked button is
                // set to match the Windows-1251 display above.
                WindowsRB.Checked = true;
                this.Cursor = Cursors.Default;
                LVListFiles.Refresh();
              

            }
        }
        /// <summary>
        /// Same flow as BISSMenu_Click, but every file is typed as XML, no DL detection is done,
        /// and the inner list is cleared and disabled.
        /// </summary>
        void XMLMenu_Click(object sender, EventArgs e)
        {
            UInt32 ret = 0;
           
            Int32 CountBrackDoc = 0;
            LVDLListFiles.ForeColor = System.Drawing.Color.Black;
            LVListFiles.Refresh();
            OpenFile.Title = "Открыть XML документ";
            if (OpenFile.ShowDialog(FileContextRTB) == DialogResult.OK && OpenFile.FileName.Length > 0)
            {
               
                LVListFiles.Items.Clear();
                Clear_DGVInfoUser();
                LVDLListFiles.Items.Clear();
                TCListFiles.SelectedTab = TPListFiles;
                LVDLListFiles.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                bUpdate.Enabled = false;
                //Заполняем листвью новыми значениями из диалогового окна 
                foreach (string strOpenFile in OpenFile.SafeFileNames)
                {
                    LVListFiles.Items.Add(strOpenFile);
                }
                //Заполняем структуру  mFileInfo, которая содержит информацию для каждого документа, выбранного для открытия
                mFileInfo = new DocFileInfo[LVListFiles.Items.Count];
                for (int i = 0; i < LVListFiles.Items.Count; i++)
                {
                    mFileInfo[i] = new DocFileInfo((UInt32)File.ReadAllBytes(OpenFile.FileNames[i]).Length);
                    mFileInfo[i].PContentDoc = File.ReadAllBytes(OpenFile.FileNames[i]);
                    // The XML type later makes bVerify_Click skip the checksum check.
                    mFileInfo[i].TypeDoc = (UInt32)Crypt_Doc_DocType.TYPE_XML;
                    //получаем серийный номер ЭП докумета для дальнейшей обработки.
                    ret = Signature.GetCertID(mFileInfo[i].PContentDoc, mFileInfo[i].SizeDoc, mFileInfo[i].TypeDoc, ref mFileInfo[i].CertID);
                    if (ret == (UInt32)TDSS_ERROR.TDSS_E_IO_ERROR)
                    {
                        ret = (UInt32)Marshal.GetLastWin32Error();
                        MessageBox.Show("Ошибка загрузки  XML-документа \"" + OpenFile.SafeFileNames[i] + "\" в память(0x" + ret.ToString("X") + "). См.следующее сообщение.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ошибка загрузки  XML-документа \"" + OpenFile.SafeFileNames[i] + "\" в память(0x" + ret.ToString("X") + "). См.следующее сообщение.");
                        MessageBox.Show(Common.GetErrorMessage(ret), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mFileInfo[i].VisibleNotButton = false;
                        CountBrackDoc++;
                        LVListFiles.Items[i].ForeColor = System.Drawing.Color.Red;
                        LVListFiles.Items[i].Font = new System.Drawing.Font(LVListFiles.Items[i].Font, FontStyle.Bold);
                    }

                    else if (ret != TDSSRCode.TDSS_S_OK)
                    {
                        MessageBox.Show("Ошибка при получении идентификатора сертификата(0x" + ret.ToString("X") + "). Документ \"" + OpenFile.SafeFileNames[i] + "\". См.следующее сообщение.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ошибка при получении идентификатора сертификата(0x" + ret.ToString("X") + "). Документ \"" + OpenFile.SafeFileNames[i] + "\". См.следующее сообщение.");
                        MessageBox.Show(Common.GetErrorMessage(ret), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mFileInfo[i].VisibleNotButton = false;
                        CountBrackDoc++;
                        LVListFiles.Items[i].ForeColor = System.Drawing.Color.Red;
                        LVListFiles.Items[i].Font = new System.Drawing.Font(LVListFiles.Items[i].Font, FontStyle.Bold);
                    }

                }
                if (CountBrackDoc == 0)
                {
                    MessageBox.Show("Все документы формата XML загружены корректно.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Common.WriteLog((byte)MsgType.LOGTYPE_SUCCESS, "Все документы формата XML загружены корректно.");
                }
                else
                {
                    MessageBox.Show("На этапе загрузки XML документов из " + (LVListFiles.Items.Count).ToString("D") + " документов было отбраковано " + CountBrackDoc.ToString("D") + ". Причину отбраковки см. в журнале \"Приложение\".", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Common.WriteLog((byte)MsgType.LOGTYPE_HEADER, "На этапе загрузки XML документов из " + (LVListFiles.Items.Count).ToString("D") + " документов было отбраковано " + CountBrackDoc.ToString("D") + ". Причину отбраковки см. ниже в журнале \"Приложение\".");
                }
                // XML files are first shown in Windows-1251; the radio buttons can change this
                // later.
                ShowEncodingDoc(0, (Int32)Code_Type.Win_code);
                LVListFiles.Items[0].Selected = true;
                IntPtr buffPtr = IntPtr.Zero;
                if (mFileInfo[0].VisibleNotButton)
                {
                    LoadFieldCert(0, ref buffPtr);
                }
                if (mFileInfo[0].VisibleNotButton)
                {
                    FillDGVInfoUser(buffPtr);
                }
                // The verify button follows the first file's state, as in the BISS loader.
                bVerify.Enabled = mFileInfo[0].VisibleNotButton;
                CodeGroup.Visible = true;
                WindowsRB.Checked = true;
                this.Cursor = Cursors.Default;
                LVListFiles.Refresh();
            }
        }
        /// <summary>
        /// Same flow as XMLMenu_Click, with every file typed as CMS and shown in UTF-8.
        /// </summary>
        void FreeFormatMenu_Click(object sender, EventArgs e)
        {
            UInt32 ret = 0;
             LVListFiles.ForeColor = System.Drawing.Color.Black;
            LVListFiles.Refresh();
            Int32 CountBrackDoc = 0;
            OpenFile.Title = "Открыть документ свободного формата";
           if (OpenFile.ShowDialog(FileContextRTB) == DialogResult.OK && OpenFile.FileName.Length > 0)
            {
                
                this.Cursor = Cursors.WaitCursor;
                bUpdate.Enabled = false;
                Clear_DGVInfoUser();
                LVDLListFiles.Items.Clear();
                TCListFiles.SelectedTab = TPListFiles;
                LVDLListFiles.Enabled = false;
                LVListFiles.Items.Clear();
                foreach (string strOpenFile in OpenFile.SafeFileNames)
                {
                    LVListFiles.Items.Add(strOpenFile);
                }
                //Заполняем структуру  mFileInfo, которая содержит информацию для каждого документа, выбранного для открытия
                mFileInfo = new DocFileInfo[LVListFiles.Items.Count];
                for (int i = 0; i < LVListFiles.Items.Count; i++)
                {
                    mFileInfo[i] = new DocFileInfo((UInt32)File.ReadAllBytes(OpenFile.FileNames[i]).Length);
                    mFileInfo[i].PContentDoc = File.ReadAllBytes(OpenFile.FileNames[i]);
                    // The CMS type is what makes the click and verify handlers choose UTF-8 for
                    // display.
                    mFileInfo[i].TypeDoc = (UInt32)Crypt_Doc_DocType.TYPE_CMS;
                    //получаем серийный номер ЭП докумета для дальнейшей обработки.
                    ret = Signature.GetCertID(mFileInfo[i].PContentDoc, mFileInfo[i].SizeDoc, mFileInfo[i].TypeDoc, ref mFileInfo[i].CertID);
                    if (ret == (UInt32)TDSS_ERROR.TDSS_E_IO_ERROR)
                    {
                        ret = (UInt32)Marshal.GetLastWin32Error();
                        MessageBox.Show("Ошибка загрузки документа свободного формата \"" + OpenFile.SafeFileNames[i] + "\" в память(0x" + ret.ToString("X") + "). См.следующее сообщение.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ошибка загрузки документа свободного формата \"" + OpenFile.SafeFileNames[i] + "\" в память(0x" + ret.ToString("X") + "). См.следующее сообщение.");
                        MessageBox.Show(Common.GetErrorMessage(ret), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mFileInfo[i].VisibleNotButton = false;
                        CountBrackDoc++;
                        LVListFiles.Items[i].ForeColor = System.Drawing.Color.Red;
                        LVListFiles.Items[i].Font = new System.Drawing.Font(LVListFiles.Items[i].Font, FontStyle.Bold);
                    }

                    else if (ret != TDSSRCode.TDSS_S_OK)
                    {
                        MessageBox.Show("Ошибка при получении идентификатора сертификата(0x" + ret.ToString("X") + "). Документ \"" + OpenFile.SafeFileNames[i] + "\". См.следующее сообщение.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ошибка при получении идентификатора сертификата(0x" + ret.ToString("X") + "). Документ \"" + OpenFile.SafeFileNames[i] + "\". См.следующее сообщение.");
                        MessageBox.Show(Common.GetErrorMessage(ret), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        mFileInfo[i].VisibleNotButton = false;
                        CountBrackDoc++;
                        LVListFiles.Items[i].ForeColor = System.Drawing.Color.Red;
                        LVListFiles.Items[i].Font = new System.Drawing.Font(LVListFiles.Items[i].Font, FontStyle.Bold);
                    }

                }
                if (CountBrackDoc == 0)
                {
                    MessageBox.Show("Все документы свободного формата загружены корректно.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Common.WriteLog((byte)MsgType.LOGTYPE_SUCCESS, "Все документы свободного формата загружены корректно.");
                }
                else
                {
                    MessageBox.Show("На этапе загрузки документов свободного формата из " + (LVListFiles.Items.Count).ToString("D") + " документов было отбраковано " + CountBrackDoc.ToString("D") + ". Причину отбраковки см. в журнале \"Приложение\".", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Common.WriteLog((byte)MsgType.LOGTYPE_HEADER, "На этапе загрузки документов свободного формата из " + (LVListFiles.Items.Count).ToString("D") + " документов было отбраковано " + CountBrackDoc.ToString("D") + ". Причину отбраковки см. ниже в журнале \"Приложение\".");
                }
                // CMS documents are shown in UTF-8 at first, and the UTF-8 radio button is checked
                // below to match.
                ShowEncodingDoc(0, (Int32)Code_Type.UTF8_code);
                LVListFiles.Items[0].Selected = true;
                IntPtr buffPtr = IntPtr.Zero;
                if (mFileInfo[0].VisibleNotButton)
                {
                    LoadFieldCert(0, ref buffPtr);
                }
                if (mFileInfo[0].VisibleNotButton)
                {
                    FillDGVInfoUser(buffPtr);
                }
                bVerify.Enabled = mFileInfo[0].VisibleNotButton;
                CodeGroup.Visible = true;
                UTF8RB.Checked = true;
                this.Cursor = Cursors.Default;
                LVListFiles.Refresh();
            }
        }
        /// <summary>
        /// The menu item, which also has Alt+F4 as its shortcut, goes through bExit_Click so the
        /// same confirmation applies.
        /// </summary>
        private void Exit_Click(object sender, EventArgs e)
        {
            bExit_Click(sender, e);
        }
        #endregion

        #region Обработка событий, происходящих с листвью
        /// <summary>
        /// Keeps the single column one pixel narrower than the list's client area, so it follows
        /// the list's size.
        /// </summary>
        private void LVListFiles_SizeChanged(object sender, EventArgs e)
        {
            LVListFiles.Columns[0].Width = LVListFiles.ClientRectangle.Width - 1;
        }

        /// <summary>
        /// Same sizing rule for the list of DL parts.
        /// </summary>
        private void LVDLListFiles_SizeChanged(object sender, EventArgs e)
        {
            LVDLListFiles.Columns[0].Width = LVDLListFiles.ClientRectangle.Width - 1;
        }

        /// <summary>
        /// Shows the clicked top-level document: picks the display code page from its type, repeats
        /// the author lookup when the document is verifiable or waiting for an update, fills or
        /// clears the grid, and sets the verify button. A DL file is parsed again and its first
        /// part takes the place of the file.
        /// </summary>
        private void LVListFiles_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            Clear_DGVInfoUser();
            bUpdate.Enabled = false;
            Int32 index = 0;
            IntPtr CertPtr = IntPtr.Zero;
            Int32 CodeDisplayDoc=0;
            if (LVListFiles.Items.Count != 0)
            {
                index = FindSelectedFileIndex();
                // CMS documents are shown in UTF-8, all others in Windows-1251; the matching radio
                // button is checked so the UI and the display agree.
                if (mFileInfo[index].TypeDoc == (UInt32)Crypt_Doc_DocType.TYPE_CMS)
                {
                    UTF8RB.Checked = true;
                    CodeDisplayDoc=(Int32)Code_Type.UTF8_code;
                }
                else
                {
                    WindowsRB.Checked = true;
                    CodeDisplayDoc=(Int32)Code_Type.Win_code;
                }
                if (!mFileInfo[index].DLDoc)
                {
                    if (mFileInfo[index].VisibleNotButton)
                    {
                        LoadFieldCert(index, ref CertPtr);
                    }
                    else
                    {
                        // A document rejected for another reason is not looked up again; only a
                        // local-store miss is retried here.
                        if (mFileInfo[index].NeedUpdate)
                        {
                            LoadFieldCert(index, ref CertPtr);
                        }

                    }
                    if (mFileInfo[index].VisibleNotButton)
                    {
                        FillDGVInfoUser(CertPtr);
                    }
                    else { Clear_DGVInfoUser(); }
                    bVerify.Enabled = mFileInfo[index].VisibleNotButton;
                    ShowEncodingDoc(index, CodeDisplayDoc);
                }
                else
                {
                    // Switching to the DL tab raises TCListFiles_SelectedIndexChanged, which
                    // enables the inner list for a DL file.
                    TCListFiles.SelectedTab = TPDLListFiles;
                    // The file is parsed again on every click, so GetCertID errors for its parts
                    // are shown again and earlier part flags are reset.
                    Parse_DLFile(index);

                    if (InDLFileInfo[0].VisibleNotButton)
                    {
                        LoadFieldCert(0, ref CertPtr, true);
                    }
                    else { if (InDLFileInfo[0].NeedUpdate) { LoadFieldCert(0, ref CertPtr, true); } }
                    if (InDLFileInfo[0].VisibleNotButton)
                    {
                        FillDGVInfoUser(CertPtr);
                    }
                    else { Clear_DGVInfoUser(); }

                    bVerify.Enabled = InDLFileInfo[0].VisibleNotButton;
                    // The first part is shown in the code page chosen above, which for a
                    // BISS-typed DL file is Windows-1251.
                    ShowEncodingDoc(0, CodeDisplayDoc,true);
                    LVDLListFiles.Items[0].Selected = true;
                }
             
            }
            this.Cursor = Cursors.Default;
        }
        #endregion
        #region Изменение внешнего вида полей на форме. Выбор кодировки документа. Отображение документа.
        /// <summary>
        /// Stretches the text box so its bottom lines up with the encoding group's bottom; with the
        /// designer values the height is 189 + 88 − 45 = 232.
        /// </summary>
        void CodeGroup_SizeChanged(object sender, EventArgs e)
        {
            FileContextRTB.Height = CodeGroup.Location.Y + CodeGroup.Size.Height - FileContextRTB.Location.Y;
        }
        /// <summary>
        /// Checks the selected document: shows it again, compares checksums where they apply, and
        /// runs VerifySignature against the chosen store, writing "Да" or "Нет" into the last grid
        /// row. For a DL file, the whole file's checksum is checked first, then the selected part's
        /// checksum and signature.
        /// </summary>
        private void bVerify_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
           
            UInt32 ret = 0;

            // If the result row is scrolled out of view, the current cell is first moved to row 0
            // and then to the last row, which scrolls the grid so the result can be seen.
            if (!DGVInfoUser.Rows[DGVInfoUser.RowCount - 1].Cells[1].Displayed)
            {
                DGVInfoUser.CurrentCell = DGVInfoUser.Rows[0].Cells[1];
            }
            DGVInfoUser.CurrentCell = DGVInfoUser.Rows[DGVInfoUser.RowCount - 1].Cells[1];
            // The result cell is drawn in red for both outcomes.
            DGVInfoUser.CurrentCell.Style.SelectionForeColor = System.Drawing.Color.Red;
            DGVInfoUser.CurrentCell.Style.ForeColor = System.Drawing.Color.Red;
            // Only the outer list is read here; for a DL file, the index is replaced by the inner
            // selection further down.
            Int32 index = FindSelectedFileIndex();
            Byte[] PCRCDoc;
            Int32 buffCodeDoc;

            if (!mFileInfo[index].DLDoc)
            {
                // The display code page is chosen by document type again, since the user may have
                // switched radio buttons since the last click.
                if (mFileInfo[index].TypeDoc == (UInt32)Crypt_Doc_DocType.TYPE_CMS)
                {
                    UTF8RB.Checked = true;
                    buffCodeDoc = (Int32)Code_Type.UTF8_code;
                }
                else
                {
                    WindowsRB.Checked = true;
                    buffCodeDoc = (Int32)Code_Type.Win_code;
                }
                ShowEncodingDoc(index, buffCodeDoc);
                // VerifySignature takes its buffer by ref, so a separate copy is passed and the
                // array stored in mFileInfo is not affected by what the call writes back.
                PCRCDoc = new Byte[mFileInfo[index].SizeDoc];
                mFileInfo[index].PContentDoc.CopyTo(PCRCDoc, 0);
                // XML documents skip the checksum and go straight to signature verification.
                if (mFileInfo[index].TypeDoc != (UInt32)Crypt_Doc_DocType.TYPE_XML)
                {
                    try
                    {
                        // A non-zero result means the checksum did not match; the item turns blue,
                        // but signature verification still runs.
                        ret = Signature.CompareCRC(ref mFileInfo[index].PContentDoc, mFileInfo[index].SizeDoc);
                        if (ret != 0)
                        {
                            MessageBox.Show("Контрольная сумма документа " + LVListFiles.Items[index].Text + " неверна.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Контрольная сумма документа " + LVListFiles.Items[index].Text + " неверна.");
                            // For BISS a mismatch gets an extra hint that the file may hold data
                            // beyond the document.
                            if (mFileInfo[index].TypeDoc == (UInt32)Crypt_Doc_DocType.TYPE_BISS)
                            {
                                MessageBox.Show("Возможно, файл " + LVListFiles.Items[index].Text + " содержит дополнительную информацию, не принадлежащую данному документу BISS/DL формата.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            LVListFiles.Items[index].ForeColor = System.Drawing.Color.Blue;
                            Refresh();
                        }
                    }
                    catch (Exception ec)
                    {
                        MessageBox.Show("Произошла серьезная ошибка при вычислении контрольной суммы. Контрольная сумма не вычислена.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Ошибка при вычислении контрольной суммы. " + ec.Message);
                        LVListFiles.Items[index].ForeColor = System.Drawing.Color.Blue;
                        LVListFiles.Items[index].Font = new System.Drawing.Font(LVListFiles.Items[index].Font, FontStyle.Italic);
                        Refresh();
                    }
                }
                // The notary mode follows Choose_Repository, so the result depends on which store
                // is selected.
                if (Choose_Repository == (UInt32)RepositoryType.REPTYPE_LOCAL)
                {
                    ret = Signature.VerifySignature((Crypt_Doc_DocType)mFileInfo[index].TypeDoc, Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_LOCAL, ref PCRCDoc);
                }
                else
                {
                    ret = Signature.VerifySignature((Crypt_Doc_DocType)mFileInfo[index].TypeDoc, Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_REMOTE, ref PCRCDoc);
                }
                if (ret == TDSSRCode.TDSS_S_OK)
                {
                    DGVInfoUser.Rows[DGVInfoUser.RowCount - 1].Cells[1].Value = "Да";
                }
                else
                {
                    if (ret == (UInt32)TDSS_ERROR.TDSS_E_IO_ERROR)
                    {
                        // As in the loaders, an I/O error is reported with the last Win32 error
                        // instead of the library code.
                        ret = (UInt32)Marshal.GetLastWin32Error();
                        Common.WriteLog((byte)(MsgType.LOGTYPE_ERROR), "Ошибка загрузки документа при проверке подписи. См. следующее сообщение.");
                        
                    }
                    // Any failure writes "Нет" and marks the item red and bold; the detailed
                    // message for the code is shown next.
                    DGVInfoUser.Rows[DGVInfoUser.RowCount - 1].Cells[1].Value = "Нет";
                    MessageBox.Show("Подпись документа " + LVListFiles.Items[index].Text + " недействительна. Ошибка 0x" + ret.ToString("X") + ". См. следующее сообщение", "Проверка подписи", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Common.WriteLog((byte)(MsgType.LOGTYPE_ERROR), "Подпись документа " + LVListFiles.Items[index].Text + " недействительна. Ошибка 0x" + ret.ToString("X") + ". См. следующее сообщение");
                    MessageBox.Show(Common.GetErrorMessage(ret), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LVListFiles.Items[index].ForeColor = System.Drawing.Color.Red;
                    LVListFiles.Items[index].Font = new System.Drawing.Font(LVListFiles.Items[index].Font, FontStyle.Bold);
                    LVListFiles.Refresh();
                }
            }
            else
            {
                // For a DL file, the checksum of the whole outer file is checked first; its result
                // only colours the outer item and does not affect the part checks.
                try {
                     ret = Signature.CompareCRC(ref mFileInfo[index].PContentDoc, mFileInfo[index].SizeDoc);
                     if (ret != 0)
                     {
                         MessageBox.Show("Контрольная сумма  всего DL документа " + LVListFiles.Items[index].Text + " не верна.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Контрольная сумма всего DL документа " + LVListFiles.Items[index].Text + " не верна.");
                         LVListFiles.Items[index].ForeColor = System.Drawing.Color.Blue;
                         LVListFiles.Refresh();

                     }
                }
                catch (Exception ec)
                {
                    MessageBox.Show("Произошла серьезная ошибка при вычислении контрольной суммы. Контрольная сумма документа " + LVListFiles.Items[index].Text + " не вычислена.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Ошибка при вычислении контрольной суммы DL документа " + LVListFiles.Items[index].Text + ". " + ec.Message);
                    LVListFiles.Items[index].ForeColor = System.Drawing.Color.Blue;
                    LVListFiles.Refresh();
                }
                // From here on, index refers to the selected part, or 0 when no single part is
                // selected.
                index = FindSelectedFileIndex(true);
                try
                { 
                    ret = Signature.CompareCRC(ref InDLFileInfo[index].PContentDoc, InDLFileInfo[index].SizeDoc);
                    if (ret != 0)
                    {
                        MessageBox.Show("Контрольная сумма документа " + LVDLListFiles.Items[index].Text + " неверна.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Контрольная сумма документа " + LVDLListFiles.Items[index].Text + " неверна.");
                        LVDLListFiles.Items[index].ForeColor = System.Drawing.Color.Blue;
                        LVDLListFiles.Refresh();
                    }
                    else 
                    {
                        // Only part checks report a matching checksum; top-level checks report
                        // only mismatches.
                        MessageBox.Show("Контрольная сумма документа " + LVDLListFiles.Items[index].Text + " верна.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Information);    
                    }
                }
                catch (Exception ec)
                { 
                    MessageBox.Show("Произошла серьезная ошибка при вычислении контрольной суммы. Контрольная сумма документа " + LVDLListFiles.Items[index].Text + " невычислена.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "Ошибка при вычислении контрольной суммы документа " + LVDLListFiles.Items[index].Text + ". " + ec.Message);
                    LVDLListFiles.Items[index].ForeColor = System.Drawing.Color.Blue;
                    LVDLListFiles.Refresh();
                }
                // DL parts are always shown in Windows-1251 before verification, whatever radio
                // button was checked before.
                WindowsRB.Checked = true;
                ShowEncodingDoc(index, (Int32)Code_Type.Win_code, true);
                // The part's bytes are copied for the same reason as the top-level copy:
                // VerifySignature takes its buffer by ref.
                PCRCDoc = new Byte[InDLFileInfo[index].SizeDoc];
                InDLFileInfo[index].PContentDoc.CopyTo((PCRCDoc), 0);
                if (Choose_Repository == (UInt32)RepositoryType.REPTYPE_LOCAL)
                {
                    ret = Signature.VerifySignature((Crypt_Doc_DocType)InDLFileInfo[index].TypeDoc, Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_LOCAL, ref PCRCDoc);
                }
                else
                {
                    ret = Signature.VerifySignature((Crypt_Doc_DocType)InDLFileInfo[index].TypeDoc, Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_REMOTE, ref PCRCDoc);
                }
                if (ret == TDSSRCode.TDSS_S_OK)
                {
                    DGVInfoUser.Rows[DGVInfoUser.RowCount - 1].Cells[1].Value = "Да";
                }
                else
                {
                    if (ret == (UInt32)TDSS_ERROR.TDSS_E_IO_ERROR)
                    {
                        ret = (UInt32)Marshal.GetLastWin32Error();
                        Common.WriteLog((byte)(MsgType.LOGTYPE_ERROR), "Ошибка загрузки документа при проверке подписи. См. следующее сообщение.");

                    }
                    DGVInfoUser.Rows[DGVInfoUser.RowCount - 1].Cells[1].Value = "Нет";
                    MessageBox.Show("Подпись документа " + LVDLListFiles.Items[index].Text + " недействительна. Ошибка 0x" + ret.ToString("X") + ". См. следующее сообщение.", "Проверка подписи", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Common.WriteLog((byte)(MsgType.LOGTYPE_ERROR), "Подпись документа " + LVDLListFiles.Items[index].Text + " недействительна. Ошибка 0x" + ret.ToString("X") + ". См. следующее сообщение.");
                    MessageBox.Show(Common.GetErrorMessage(ret), "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LVDLListFiles.Items[index].ForeColor = System.Drawing.Color.Red;
                    LVDLListFiles.Items[index].Font = new System.Drawing.Font(LVDLListFiles.Items[index].Font, FontStyle.Bold);
                    LVDLListFiles.Refresh();
                } 
            }
            
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Всплывающий список
        /// <summary>
        /// Registers an XSD schema: the dialog is switched to single selection with an XSD filter,
        /// the file name before the first dot is stored as a registry value if it is new, and the
        /// file is copied into the folder named by "schemas_root". The dialog's Multiselect and
        /// Filter are restored on every path that returns normally.
        /// </summary>
        private void LoadXSDscheme_Click(object sender, EventArgs e)
        {
            OpenFile.Multiselect = false;
            OpenFile.Filter = "XML Schema definition (*.xsd)|*.xsd|All files (*.*)|*.*";
            OpenFile.FilterIndex = 1;
            OpenFile.FileName = null;
            // InitialDirectory is not restored afterwards, so later document dialogs also start in
            // the current directory.
            OpenFile.InitialDirectory = Environment.CurrentDirectory;
            OpenFile.Title = "Загрузить  XSD схему";
            if (OpenFile.ShowDialog(FileContextRTB) == DialogResult.OK && OpenFile.FileName.Length > 0)
            {
                // The value name is the text before the first dot, so "orders.v2.xsd" is
                // registered as "orders"; a name without a dot is used whole.
                Int32 dotPos = OpenFile.SafeFileName.IndexOf(".");
                string buff = dotPos >= 0 ? OpenFile.SafeFileName.Substring(0, dotPos) : OpenFile.SafeFileName;
                
                try
                {
                    RegistryKey regedit = Registry.LocalMachine.CreateSubKey("SOFTWARE\\VELVERO\\Key_Center\\schemas");
                    // A new name is registered only when "schemas_root" exists, so a missing root
                    // never leaves a half-made registration.
                    if ((String)regedit.GetValue(buff) == null && regedit.GetValue("schemas_root") != null)
                    {
                        regedit.SetValue(buff, OpenFile.SafeFileName);
                       
                    }
                    else if ((String)regedit.GetValue(buff) != null)
                    {
                        MessageBox.Show("Xsd схема уже зарегистрирована.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    buff = (String)regedit.GetValue("schemas_root");
                    regedit.Close();
                    // Without a root folder nothing is copied; the dialog settings are restored
                    // here because the return skips the restore at the end.
                    if (buff == null)
                    {
                        MessageBox.Show("Ключ HKEY_LOCAL_MACHINE\\SOFTWARE\\VELVERO\\Key_Center\\schemas\\schemas_root не найден в реестре.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, "Ключ HKEY_LOCAL_MACHINE\\SOFTWARE\\VELVERO\\Key_Center\\schemas\\schemas_root не найден в реестре. Необходимо восстановить ключ реестра.");
                        OpenFile.Multiselect = true;
                        OpenFile.Filter = null;
                        return;
                    }
                    // The copy overwrites an existing file of the same name in the schema folder.
                    File.Copy(OpenFile.FileName, Path.Combine(buff, OpenFile.SafeFileName), true);
                    MessageBox.Show("Xsd  схема успешно загружена!", "Congratulation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (IOException ec)
                {
                    MessageBox.Show(ec.Message, "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, ec.Message);
                }
                catch (Exception ec)//Ошибка при работе с реестром
                {
                    MessageBox.Show("Ошибка при работе с реестром.\n " + ec.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Common.WriteLog((byte)MsgType.LOGTYPE_ERROR, ec.Message);
                }
            }
            // Restores the dialog for the document loaders, which expect multiple selection and no
            // filter.
            OpenFile.Multiselect = true;
            OpenFile.Filter = null;
        }
        #endregion

        /// <summary>
        /// Lets the DL tab be used only while the selected top-level document is a DL file;
        /// otherwise the user is warned and sent back to the open-documents tab.
        /// </summary>
        private void TCListFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            if (LVListFiles.Items.Count != 0)
            {
                Int32 index = FindSelectedFileIndex();
                if ((TCListFiles.SelectedTab == TPDLListFiles )&&(!mFileInfo[index].DLDoc)){
                   MessageBox.Show(null,"Данный документ не является документом DL формата.","NotDoc",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    LVDLListFiles.Enabled = false;
                    // Setting the tab back raises this event again with the open-documents tab,
                    // where neither check applies, so it does not loop.
                    TCListFiles.SelectedTab = TPListFiles;
                }
                if ((TCListFiles.SelectedTab == TPDLListFiles) && (mFileInfo[index].DLDoc)) { LVDLListFiles.Enabled = true; }
            }
        }

        /// <summary>
        /// Shows the clicked DL part in Windows-1251 and refreshes its author info under the same
        /// rules as LVListFiles_Click: a lookup when verifiable or waiting for an update, otherwise
        /// the grid stays cleared.
        /// </summary>
        private void LVDLListFiles_Click(object sender, EventArgs e)
        {
            Int32 index = 0;
            IntPtr ptr = IntPtr.Zero;
            this.Cursor = Cursors.WaitCursor;
            Clear_DGVInfoUser();
            bUpdate.Enabled = false;
            if (LVDLListFiles.Items.Count != 0)
            {
                index = FindSelectedFileIndex(true);
                
               
                    WindowsRB.Checked = true;
                    ShowEncodingDoc(index, (Int32)Code_Type.Win_code, true);
                    // LoadFieldCert may clear VisibleNotButton, so the grid is filled only if the
                    // flag is still true afterwards.
                    if (InDLFileInfo[index].VisibleNotButton)
                    {
                        LoadFieldCert(index, ref ptr, true);
                    }
                    else
                    {
                        if (InDLFileInfo[index].NeedUpdate)
                        {
                            LoadFieldCert(index, ref ptr, true);
                        }
                        else { Clear_DGVInfoUser(); }
                    }
                    if (InDLFileInfo[index].VisibleNotButton)
                    {
                        FillDGVInfoUser(ptr);
                    }
                  

                    // The verify button follows the part's final state, so a failed lookup leaves
                    // it disabled.
                    bVerify.Enabled = InDLFileInfo[index].VisibleNotButton;

            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Decodes the selected document again in code page 866; for a DL file, the selected part
        /// is shown instead. The encoding group is hidden until a load, so mFileInfo exists
        /// whenever this can run.
        /// </summary>
        private void DOSRB_Click(object sender, EventArgs e)
        {
            Int32 index=FindSelectedFileIndex();
            if (!mFileInfo[index].DLDoc)
            {
                ShowEncodingDoc(index, (Int32)Code_Type.Dos_code);
            }
            else
            {
               index = FindSelectedFileIndex(true);
                ShowEncodingDoc(index, (Int32)Code_Type.Dos_code, true);
            }
        }

        /// <summary>
        /// Same as DOSRB_Click with Windows-1251; only the display changes, never the document's
        /// type.
        /// </summary>
        private void WindowsRB_Click(object sender, EventArgs e)
        {
            Int32 index = FindSelectedFileIndex();
            if (!mFileInfo[index].DLDoc)
            {
                ShowEncodingDoc(index, (Int32)Code_Type.Win_code);
            }
            else
            {
                index = FindSelectedFileIndex(true);
                ShowEncodingDoc(index, (Int32)Code_Type.Win_code, true);
            }
        }

        /// <summary>
        /// Same as DOSRB_Click with UTF-8.
        /// </summary>
        private void UTF8RB_Click(object sender, EventArgs e)
        {
            Int32 index = FindSelectedFileIndex();
            if (!mFileInfo[index].DLDoc)
            {
                ShowEncodingDoc(index, (Int32)Code_Type.UTF8_code);
            }
            else
            {
                index = FindSelectedFileIndex(true);
                ShowEncodingDoc(index, (Int32)Code_Type.UTF8_code, true);
            }
        }

        /// <summary>
        /// Fetches the author info again for the selected document or DL part from the current
        /// store, as the repository menu items require after a switch. A document rejected for
        /// reasons other than a local-store miss cannot be refreshed and only gets a warning.
        /// </summary>
        private void bUpdate_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The update button is one-shot: it is disabled here and re-enabled only by a
            // repository switch; verify is enabled now and then set from the lookup result below.
            bUpdate.Enabled = false;
            bVerify.Enabled = true;
            Int32 index = 0;
            IntPtr ptrCert=IntPtr.Zero;
            Clear_DGVInfoUser();
            // With no documents loaded, only the grid is cleared, and verify stays enabled from
            // the line above.
            if (LVListFiles.Items.Count != 0)
            {
                index = FindSelectedFileIndex();
                if (!mFileInfo[index].DLDoc)
                {
                    // A verifiable document is simply looked up again in the store now chosen.
                    if (mFileInfo[index].VisibleNotButton)
                    {
                        LoadFieldCert(index, ref ptrCert);
                    }
                    else
                    {
                        if (mFileInfo[index].NeedUpdate)
                        {
                            mFileInfo[index].NeedUpdate = false;   // автора снова нет в базе - LoadFieldCert вернёт признак
                            LoadFieldCert(index, ref ptrCert);
                        }
                        else
                        {
                            // A rejected document with NeedUpdate false cannot be retried.
                            MessageBox.Show("Обновить информацию об авторе невозможно из-за отбраковки документа \"" + LVListFiles.Items[index].Text + "\" ранее.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    if (mFileInfo[index].VisibleNotButton)
                    {
                        FillDGVInfoUser(ptrCert);
                    }
                    bVerify.Enabled = mFileInfo[index].VisibleNotButton;
                }
                else {
                    // For a DL file the refresh applies to the selected part, not to the outer
                    // file.
                    index = FindSelectedFileIndex(true);
                    if (InDLFileInfo[index].VisibleNotButton)
                    {
                        LoadFieldCert(index, ref ptrCert,true);
                    }
                    else
                    {
                        if (InDLFileInfo[index].NeedUpdate)
                        {
                            InDLFileInfo[index].NeedUpdate = false;   // автора снова нет в базе - LoadFieldCert вернёт признак
                            LoadFieldCert(index, ref ptrCert,true);
                        }
                        else
                        {
                            MessageBox.Show("Обновить информацию об авторе невозможно из-за отбраковки документа \"" + LVDLListFiles.Items[index].Text + "\" ранее.", "NotDoc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    if (InDLFileInfo[index].VisibleNotButton)
                    {
                        FillDGVInfoUser(ptrCert);
                    }
                    bVerify.Enabled = InDLFileInfo[index].VisibleNotButton;
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the about form modally; it is created anew on each click.
        /// </summary>
        private void AboutProgrammMenuItem_Click(object sender, EventArgs e)
        {
            Form f = new AboutProgramForm();
            f.ShowDialog();
        }

    }
}
