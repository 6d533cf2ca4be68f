using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using NORNELIN.Interop;
using Xunit;

namespace ClientApps.Tests.Interop
{
    // Заглушки читают папки из переменных окружения процесса: тесты, меняющие их, идут в одной коллекции
    [Collection("native stand-ins")]
    public class InteropTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance gives every test its own tree, so files written by one test
        /// never satisfy another.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "interop-" + Guid.NewGuid().ToString("N"));
        readonly string local, center;

        public InteropTests()
        {
            Environment.SetEnvironmentVariable("BASIC_DIR", Path.Combine(root, "basic"));
            Environment.SetEnvironmentVariable("MSGMGR_DIR", Path.Combine(root, "msgmgr"));
            // The folder names match the token types: ET for eToken, IK for iKey, TM for
            // TouchMemory and MEM for Mem, as the file check in Token_EachTypeKeepsItsOwnKeys
            // confirms.
            foreach (string t in new[] { "ET", "IK", "TM", "MEM" })
            {
                Environment.SetEnvironmentVariable("FDT_" + t + "_DIR", Path.Combine(root, t));
                Directory.CreateDirectory(Path.Combine(root, t));
            }
            // These are the CERT folders of the local and central key managers, where the lookups
            // find certificates by serial used as the file name.
            local = Directory.CreateDirectory(Path.Combine(root, "basic", "KeyMgr", "CERT")).FullName;
            center = Directory.CreateDirectory(Path.Combine(root, "basic", "KeyMgrCN", "CERT")).FullName;
            // Clears any stored key password on every token type before the test body runs.
            foreach (TokenType type in Enum.GetValues(typeof(TokenType))) new Token(type).ResetKeyPsw();
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        // Запись сертификата по раскладке Basic_certificate
        static byte[] Record(string sn, byte status, string publicKey, string surname)
        {
            // The array starts zeroed, so each string field is NUL-padded up to the next offset.
            // Offsets read back elsewhere: 0 serial, 32 status byte (1 active, 0 inactive), 61 key
            // ID, 67 start of validity, 94 a second timestamp, 276 public key in hex, 747 first
            // name, 1002 surname, 1767 organisation, 2277 personal number.
            byte[] r = new byte[2341];
            Action<int, string> put = (o, s) => Encoding.UTF8.GetBytes(s).CopyTo(r, o);
            put(0, sn);
            r[32] = status;
            put(33, "123");
            put(36, "01");
            // Byte 38 set to 1 reads back as Digital_signature true and Non_repudiation false.
            r[38] = 1;
            put(61, "K12301");
            put(67, "2025-01-02 03:04:05");
            put(94, "2027-01-02 03:04:05");
            put(276, publicKey);
            put(747, "Иван");
            put(1002, surname);
            put(1767, "Банк");
            put(2277, "777");
            return r;
        }

        // Как FormReqSign: пароль ключей, форматирование, пара ключей ЭЦП на носитель; возвращает открытый ключ
        internal static string CreateSignKey(TokenType type, string password, string serial, string regNum = "12301")
        {
            Token token = new Token(type);
            PSW pin = new PSW(password);
            // The password length is passed explicitly, and 0 means success for these token calls.
            Assert.Equal(0u, token.SetKeyPsw(ref pin, (uint)password.Length));
            // The local copy is cleared and then refilled from the token, so the key pair below is
            // built from the password the token returns.
            pin.Clear();
            Assert.Equal(0u, token.GetKeyPsw(ref pin, false));
            REG_NUMBER reg = new REG_NUMBER(regNum);
            // The registration number is written by formatting; for 12301 the group read back
            // later is 123.
            Assert.Equal(0u, token.Format(ref reg));
            SignKeys keys = new SignKeys(pin);
            Assert.Equal(0, keys.GenerateKeyPair());
            byte[] pk = new byte[keys.GetPublicKeyLen()];
            // The public key comes back in reversed byte order and is returned as hex without
            // dashes; for example, bytes AB CD give "ABCD", the form Record stores at offset 276.
            keys.GetPublicKeyReverted(ref pk);
            KEY_PERSONAL key = new KEY_PERSONAL(true);
            keys.GetPrivateKey(ref key.data);
            keys.GetSecretCounter(ref key.sc);
            // The serial is copied into the zero-filled serial field; ReadKeys returns it through
            // GetSerialAsStr, and GetCertID returns it from a signature.
            Encoding.ASCII.GetBytes(serial).CopyTo(key.serial, 0);
            Assert.Equal(0u, token.WritePersonalKey(ref key));
            return BitConverter.ToString(pk).Replace("-", "");
        }

        [Fact]
        public void Token_EachTypeKeepsItsOwnKeys()
        {
            // Each token type gets its own password, serial and transport key, so reading them
            // back per type shows that the types do not share storage.
            foreach (TokenType type in Enum.GetValues(typeof(TokenType)))
            {
                CreateSignKey(type, "pw" + type, "SN-" + type);
                Token token = new Token(type);
                KEY_TRANSPORT tk = new KEY_TRANSPORT(true);
                EncryptionKeys enc = new EncryptionKeys();
                enc.GenerateKeyPair();
                enc.GetPrivateKey(ref tk.data);
                Assert.Equal(0u, token.WriteTransportKey(ref tk));

                REG_NUMBER reg = new REG_NUMBER(true);
                KEY_PERSONAL pk = new KEY_PERSONAL();
                PSW psw = new PSW();
                KEY_TRANSPORT rt = new KEY_TRANSPORT(true);
                uint found = 0;
                Assert.Equal(0u, token.ReadKeys(TokenKeyInfo.GET_REG_NUM | TokenKeyInfo.GET_P_KEY | TokenKeyInfo.GET_T_KEY,
                    ref reg, ref pk, ref psw, ref rt, ref found));
                // found is a bit set of what was read: 1 for the registration number, 2 for the
                // personal key, and the transport key on top, so all three give 7. The other test
                // sees 1 and 2 alone.
                Assert.Equal(7u, found);
                Assert.Equal("12301", reg.GetStr());
                Assert.Equal("123", reg.GetGroupStr());
                Assert.Equal("SN-" + type, pk.GetSerialAsStr());
                Assert.Equal(tk.data, rt.data);
                Assert.True(File.Exists(Path.Combine(root, type == TokenType.eToken ? "ET" : type == TokenType.iKey ? "IK"
                    : type == TokenType.TouchMemory ? "TM" : "MEM", "token.bin")));
            }
        }

        [Fact]
        public void Token_WithoutKeyOrWithWrongPassword()
        {
            Token token = new Token(TokenType.eToken);
            REG_NUMBER reg = new REG_NUMBER(true);
            // An unformatted token still reads successfully, with registration number 00000.
            Assert.Equal(0u, token.ReadRegNumber(ref reg));
            Assert.Equal("00000", reg.GetStr());
            reg = new REG_NUMBER("45602");
            Assert.Equal(0u, token.Format(ref reg));
            KEY_PERSONAL key = new KEY_PERSONAL(true);
            KEY_TRANSPORT tk = new KEY_TRANSPORT(true);
            PSW psw = new PSW(true);
            uint found = 0;
            Assert.Equal(0u, token.ReadKeys(TokenKeyInfo.GET_REG_NUM | TokenKeyInfo.GET_P_KEY, ref reg, ref key, ref psw, ref tk, ref found));
            // Only the registration number was found: the personal key is absent, so bit 2 stays
            // clear.
            Assert.Equal(1u, found);
            byte[] xml = Encoding.UTF8.GetBytes("<root/>");
            // Signing without a personal key fails with 3 in the top two bits of the status.
            Assert.Equal(3u, Signature.AddSignature(ref xml, false, TokenType.eToken) >> 30);

            CreateSignKey(TokenType.eToken, "right", "SN1");
            token.ResetKeyPsw();
            psw = new PSW("wrong");
            // A wrong password fails both ReadKeys and ReadPersonalKey with the same top-bit
            // value.
            Assert.Equal(3u, token.ReadKeys(TokenKeyInfo.GET_P_KEY, ref reg, ref key, ref psw, ref tk, ref found) >> 30);
            Assert.Equal(3u, token.ReadPersonalKey(ref key, ref psw) >> 30);
            psw = new PSW(true);
            // With PSW(true) the read succeeds, and psw is filled with the password set by
            // CreateSignKey.
            Assert.Equal(0u, token.ReadKeys(TokenKeyInfo.GET_P_KEY, ref reg, ref key, ref psw, ref tk, ref found));
            Assert.Equal(2u, found);
            Assert.Equal(new PSW("right").data, psw.data);
        }

        [Fact]
        public void StatusCodes_CarrySeverityInTopBits()
        {
            // Removing the iKey folder makes that token act as not inserted.
            Directory.Delete(Path.Combine(root, "IK"));
            REG_NUMBER reg = new REG_NUMBER(true);
            uint notInserted = new Token(TokenType.iKey).ReadRegNumber(ref reg);
            Assert.Equal(3u, notInserted >> 30);
            PSW psw = new PSW(true);
            // TouchMemory has no stored password here, and GetKeyPsw reports 2 in the top bits, a
            // value distinct from the 3 above.
            Assert.Equal(2u, new Token(TokenType.TouchMemory).GetKeyPsw(ref psw, false) >> 30);
            // The message begins with E, 0x and the full code as eight uppercase hex digits.
            Assert.StartsWith("E 0x" + notInserted.ToString("X8") + ": ", Common.GetErrorMessage(notInserted));
        }

        [Fact]
        public void WriteLogAndEventLog_GoToMsgMgrLog()
        {
            // Both WriteLog overloads and WriteEventLog append to msgmgr.log in MSGMGR_DIR, and
            // the event code appears there in hex.
            Common.WriteLog((byte)MsgType.LOGTYPE_WARNING, "проверка журнала");
            Common.WriteLog(MessageType.Error, "ошибка журнала");
            Common.WriteEventLog(0xC0D50003, 0, 0);
            string log = File.ReadAllText(Path.Combine(root, "msgmgr", "msgmgr.log"));
            Assert.Contains("WARNING", log);
            Assert.Contains("проверка журнала", log);
            Assert.Contains("ошибка журнала", log);
            Assert.Contains("0xC0D50003", log);
        }

        [Fact]
        public void CertificateLookups_LocalAndCenter_WithRecordLayout()
        {
            File.WriteAllBytes(Path.Combine(local, "SN7"), Record("SN7", 1, "AB", "Петров"));
            File.WriteAllBytes(Path.Combine(center, "SN8"), Record("SN8", 0, "CD", "Сидоров"));
            IntPtr ptr = IntPtr.Zero;
            // Trailing NULs in the serial are ignored, and the manager argument selects the KeyMgr
            // or KeyMgrCN folder. The result is 1 when the serial is found, 0 when that manager
            // lacks it and negative for an unknown manager; on success ptr points to the record in
            // Record's layout.
            Assert.Equal(1, SendReceive.ReceiveFieldCertViaSerial("SN7\0\0", ":KeyMgr", ref ptr));
            byte[] b = new byte[255];
            // Copies the 255 bytes of the NUL-padded surname field, which are trimmed below.
            Common.GetBytesFromPointer(ptr + 1002, 0, ref b, 255);
            Assert.Equal("Петров", Encoding.UTF8.GetString(b).TrimEnd('\0'));
            Assert.Equal(1, Marshal.ReadByte(ptr + 32));
            Assert.Equal("2027-01-02 03:04:05", Marshal.PtrToStringAnsi(ptr + 94));
            // SN8 exists only in the central manager, so the local manager reports 0.
            Assert.Equal(0, SendReceive.ReceiveFieldCertViaSerial("SN8", ":KeyMgr", ref ptr));
            Assert.Equal(1, SendReceive.ReceiveFieldCertViaSerial("SN8", ":KeyMgrCN", ref ptr));
            Assert.Equal(0, Marshal.ReadByte(ptr + 32));
            Assert.True(SendReceive.ReceiveFieldCertViaSerial("SN8", ":NoSuchMgr", ref ptr) < 0);

            Active_certificate cert;
            // The structured form parses the same record into the organisation, personal number,
            // key ID and the flags from byte 38.
            Assert.Equal(1, SendReceive.ReceiveCertViaSerial("SN7", out cert));
            Assert.Equal("Банк", cert.Org);
            Assert.Equal("777", cert.Personal_number);
            Assert.Equal("K12301", cert.Key_ID);
            Assert.True(cert.Digital_signature);
            Assert.False(cert.Non_repudiation);
            // The start of validity is compared in UTC.
            Assert.Equal(new DateTime(2025, 1, 2, 3, 4, 5, DateTimeKind.Utc), cert.Not_before.ToUniversalTime());
        }

        [Fact]
        public void NodeParameters_FromLocalKeyManager()
        {
            string mgr = Path.Combine(root, "basic", "KeyMgr");
            File.WriteAllText(Path.Combine(mgr, "NodeType"), "2");
            File.WriteAllText(Path.Combine(mgr, "UnitID"), "123");
            File.WriteAllText(Path.Combine(mgr, "DistrGroup"), "G7\n");
            // The node type file holds 2, which maps to ARMSEC, and a successful read leaves the
            // last Win32 error at 0.
            Assert.Equal(NodeType.ARMSEC, SendReceive.ReceiveNodeType());
            Assert.Equal(0, Marshal.GetLastWin32Error());
            Assert.Equal("123", SendReceive.ReceiveUnitID());
            string group = string.Empty;
            Assert.Equal(0u, SendReceive.ReceiveDistributionGroup(ref group));
            // The trailing newline in the group file is dropped.
            Assert.Equal("G7", group);

            Directory.Delete(mgr, true);
            // Without the KeyMgr folder the node type is UNKNOWN with a non-zero last error, and
            // the unit ID is an empty string, not null.
            Assert.Equal(NodeType.UNKNOWN, SendReceive.ReceiveNodeType());
            Assert.NotEqual(0, Marshal.GetLastWin32Error());
            Assert.Equal(string.Empty, SendReceive.ReceiveUnitID());
        }

        [Fact]
        public void Send_RequestOldKeyAndActualizeLocalDB_ThenListLocalCertificates()
        {
            byte[] req = Encoding.UTF8.GetBytes("<root>заявка</root>");
            // The request is stored byte for byte as a file in the central manager's REQUEST
            // folder.
            Assert.Equal(0u, SendReceive.SendDataWithRetCode(req, req.Length));
            Assert.Equal(req, File.ReadAllBytes(Directory.GetFiles(Path.Combine(root, "basic", "KeyMgrCN", "REQUEST"))[0]));

            KEY_TRANSPORT old = new KEY_TRANSPORT(true);
            Encoding.ASCII.GetBytes("SN5").CopyTo(old.serial, 0);
            old.data[0] = 42;
            Assert.Equal(0u, SendReceive.SendOldKey(old));
            // The old key is written to OLDKEY in the local manager under its serial, with key
            // data starting at offset 32: data[0] = 42 is read back at byte 32.
            Assert.Equal(42, File.ReadAllBytes(Path.Combine(root, "basic", "KeyMgr", "OLDKEY", "SN5"))[32]);

            File.WriteAllBytes(Path.Combine(local, "SN1"), Record("SN1", 1, "AB", "Старый"));
            File.WriteAllBytes(Path.Combine(center, "SN1"), Record("SN1", 0, "AB", "Отозван"));
            File.WriteAllBytes(Path.Combine(center, "SN2"), Record("SN2", 1, "CD", "Новый"));
            // Actualization brings the central records into the local store: the central SN1
            // replaces the local one and SN2 is added, giving two entries listed as SN1 then SN2.
            Assert.Equal(0u, SendReceive.SendActualizeLocalDB());
            Certificates_List list = new Certificates_List();
            Assert.Equal(2, list.Count);
            Assert.Equal("Отозван", list.GetListItem(0).Surname);
            Assert.Equal("SN2", list.GetListItem(1).SN);

            Directory.Delete(center, true);
            // Without the central folder, actualization returns a non-zero code.
            Assert.NotEqual(0u, SendReceive.SendActualizeLocalDB());
        }

        [Fact]
        public void SignedRequest_VerifiesAndFailsAfterOneByteChanges()
        {
            string publicKey = CreateSignKey(TokenType.iKey, "1234", "SN9");
            // The record carries the signer's real public key and active status, so local
            // verification can succeed.
            File.WriteAllBytes(Path.Combine(local, "SN9"), Record("SN9", 1, publicKey, "Подписант"));
            new Token(TokenType.iKey).ResetKeyPsw();
            byte[] doc = Encoding.UTF8.GetBytes("<root><tbsData><doc_purpose>1</doc_purpose></tbsData></root>");
            Assert.Equal(0u, Signature.AddSignature(ref doc, false, TokenType.iKey));

            byte[] certId = new byte[32];
            Assert.Equal(TDSSRCode.TDSS_S_OK, Signature.GetCertID(doc, (uint)doc.Length, (uint)Crypt_Doc_DocType.TYPE_XML, ref certId));
            // The certificate ID is the key serial, NUL-padded to 32 bytes.
            Assert.Equal("SN9", Encoding.ASCII.GetString(certId).TrimEnd('\0'));
            // Loading the signed bytes shows that adding the signature keeps the XML well-formed.
            new System.Xml.XmlDocument().LoadXml(Encoding.UTF8.GetString(doc));
            Assert.Equal(0u, Signature.CompareCRC(ref doc, (uint)doc.Length));
            Assert.Equal(TDSSRCode.TDSS_S_OK, Signature.VerifySignature(Crypt_Doc_DocType.TYPE_XML, Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_LOCAL, ref doc));
            // Remote mode searches the central manager, which holds no record for SN9.
            Assert.Equal((uint)TDSS_ERROR.TDSS_E_CERT_NOT_FOUND, Signature.VerifySignature(Crypt_Doc_DocType.TYPE_XML, Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_REMOTE, ref doc));

            byte[] biss = Encoding.ASCII.GetBytes("SOH 001 BISS message");
            Assert.Equal(0u, Signature.Sign(ref biss, false, TokenType.iKey));
            Assert.Equal(0u, Signature.VerifySignature(Crypt_Doc_DocType.TYPE_BISS, Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_LOCAL, ref biss));
            byte[] tail = Encoding.ASCII.GetBytes(Encoding.ASCII.GetString(biss) + "\r\nextra");   // данные после блока подписи
            // Bytes after the signature block are rejected as a bad signature rather than ignored.
            Assert.Equal((uint)TDSS_ERROR.TDSS_E_BAD_SIGNATURE, Signature.VerifySignature(Crypt_Doc_DocType.TYPE_BISS, Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_LOCAL, ref tail));

            // Flipping one bit of byte 20 breaks both the signature and the checksum; the bit is
            // flipped back further down.
            doc[20] ^= 1;
            Assert.Equal((uint)TDSS_ERROR.TDSS_E_BAD_SIGNATURE, Signature.VerifySignature(Crypt_Doc_DocType.TYPE_BISS, Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_LOCAL, ref doc));
            Assert.Equal((uint)TDSS_ERROR.TDSS_E_BAD_CRC, Signature.CompareCRC(ref doc, (uint)doc.Length));
            // A length one byte past the array yields an I/O error, and a 10-byte prefix holds no
            // signature.
            Assert.Equal((uint)TDSS_ERROR.TDSS_E_IO_ERROR, Signature.GetCertID(doc, (uint)doc.Length + 1, 1, ref certId));
            Assert.Equal((uint)TDSS_ERROR.TDSS_E_NO_SIGNATURE, Signature.GetCertID(doc, 10, 1, ref certId));

            // The record gets status 0 while the document is restored, so the inactive certificate
            // is the only failure left.
            File.WriteAllBytes(Path.Combine(local, "SN9"), Record("SN9", 0, publicKey, "Подписант"));
            doc[20] ^= 1;
            Assert.Equal((uint)TDSS_ERROR.TDSS_E_CERT_NOT_ACTIVE, Signature.VerifySignature(Crypt_Doc_DocType.TYPE_XML, Crypt_Doc_Notary_Mode.DOC_NOTARY_MODE_LOCAL, ref doc));
            byte[] bad = Encoding.UTF8.GetBytes("<root>");
            // Malformed XML cannot be signed, and the call returns this fixed code.
            Assert.Equal(0x1FFFFFFFu, Signature.AddSignature(ref bad, false, TokenType.iKey));
        }
    }
}
