using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace NORNELIN.Interop
{
    /// <summary>
    /// Обмен с менеджерами ключей через Basic.dll: ":KeyMgr" - локальный менеджер ключей, ":KeyMgrCN" - менеджер ключей центра.
    /// Данные менеджера (пути внутри соединения):
    ///   CERT/&lt;SN&gt;      - запись сертификата (см. Basic_certificate);
    ///   NodeType, UnitID, DistrGroup - параметры узла (текст) в локальном менеджере;
    ///   REQUEST/&lt;время&gt;  - подписанные заявки, отправленные в центр;
    ///   OLDKEY/&lt;SN&gt;    - старые транспортные ключи, сохранённые в локальном менеджере.
    /// </summary>
    public static class SendReceive
    {
        internal const string LocalKeyMgr = ":KeyMgr";
        internal const string CenterKeyMgr = ":KeyMgrCN";
        private const string CertDir = "CERT";

        // Последняя полученная запись сертификата (указатель отдаётся вызывающему, живёт до следующего вызова)
        private static IntPtr fieldCert = IntPtr.Zero;

        /// <summary>
        /// Запись сертификата по серийному номеру из менеджера source.
        /// </summary>
        /// <returns>0 - не найден, меньше 0 - код ошибки, больше 0 - найден (ptrFieldCert указывает на запись)</returns>
        public static int ReceiveFieldCertViaSerial(string certId, string source, ref IntPtr ptrFieldCert)
        {
            byte[] rec;
            int ret = ReadCert(source, certId, out rec);
            // On a miss or an error, the previous buffer and ptrFieldCert stay as they were.
            if (ret <= 0) return ret;
            // One shared buffer: each successful call frees the block returned by the previous
            // one, so callers must copy the record before calling again.
            if (fieldCert != IntPtr.Zero) Marshal.FreeHGlobal(fieldCert);
            fieldCert = Marshal.AllocHGlobal(rec.Length);
            Marshal.Copy(rec, 0, fieldCert, rec.Length);
            ptrFieldCert = fieldCert;
            return 1;
        }

        /// <summary>
        /// Сертификат по серийному номеру из локального менеджера ключей.
        /// </summary>
        /// <returns>0 - не найден, меньше 0 - код ошибки, больше 0 - найден</returns>
        public static int ReceiveCertViaSerial(string serial, out Active_certificate cert)
        {
            byte[] rec;
            int ret = ReadCert(LocalKeyMgr, serial, out rec);
            cert = ret > 0 ? Basic_certificate.Parse<Active_certificate>(rec) : null;
            return ret;
        }

        /// <summary>
        /// Тип узла из локального менеджера ключей; при ошибке - UNKNOWN и код ошибки в Marshal.GetLastWin32Error()
        /// </summary>
        public static NodeType ReceiveNodeType()
        {
            string text;
            uint value;
            // Only values up to NodeType.UNKNOWN are accepted. A missing, non-numeric or larger
            // value also yields UNKNOWN.
            if (ReadParam("NodeType", out text) == 0 && uint.TryParse(text, out value) && value <= (uint)NodeType.UNKNOWN)
                return (NodeType)value;
            return NodeType.UNKNOWN;
        }

        /// <summary>
        /// Идентификатор подразделения (string.Empty, если не задан)
        /// </summary>
        public static string ReceiveUnitID()
        {
            string text;
            return ReadParam("UnitID", out text) == 0 ? text : string.Empty;
        }

        /// <summary>
        /// Номер группы рассылки
        /// </summary>
        public static uint ReceiveDistributionGroup(ref string group)
        {
            string text;
            uint ret = ReadParam("DistrGroup", out text);
            // group is left unchanged on error. A missing parameter sets it to an empty string and
            // still returns 0.
            if (ret == 0) group = text;
            return ret;
        }

        /// <summary>
        /// Отправка подписанной заявки в центр
        /// </summary>
        public static uint SendDataWithRetCode(byte[] data, int length)
        {
            // Only the first length bytes are sent; a length greater than data.Length makes
            // Array.Copy throw.
            byte[] buf = new byte[length];
            Array.Copy(data, buf, length);
            // The path is the UTC time as 17 digits, from year down to milliseconds, so two
            // requests in the same millisecond get the same path.
            return Write(CenterKeyMgr, "REQUEST/" + DateTime.UtcNow.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture), buf);
        }

        /// <summary>
        /// Сохранение старого транспортного ключа в локальном менеджере ключей
        /// </summary>
        public static uint SendOldKey(KEY_TRANSPORT key)
        {
            // Record layout: the serial in the first Token.SerialSize bytes, then Token.KeySize
            // key bytes.
            byte[] buf = new byte[Token.SerialSize + Token.KeySize];
            Array.Copy(key.serial, buf, Token.SerialSize);
            Array.Copy(key.data, 0, buf, Token.SerialSize, Token.KeySize);
            return Write(LocalKeyMgr, "OLDKEY/" + key.GetSerialAsStr(), buf);
        }

        /// <summary>
        /// Актуализация локальной базы: записи сертификатов центра переписываются в локальный менеджер
        /// </summary>
        public static uint SendActualizeLocalDB()
        {
            string[] names;
            uint ret = List(CenterKeyMgr, CertDir, out names);
            // Stops at the first failure and returns its code. Names that are listed but not found
            // are skipped, and an empty list returns 0.
            for (int i = 0; ret == 0 && i < names.Length; i++)
            {
                byte[] rec;
                int r = ReadCert(CenterKeyMgr, names[i], out rec);
                ret = r < 0 ? (uint)r : r == 0 ? 0 : Write(LocalKeyMgr, CertDir + "/" + names[i], rec);
            }
            return ret;
        }

        // Все записи сертификатов менеджера
        internal static List<byte[]> ReadAllCerts(string source)
        {
            List<byte[]> list = new List<byte[]>();
            string[] names;
            // Errors are not reported: a failed list yields an empty result, and unreadable
            // records are skipped.
            if (List(source, CertDir, out names) != 0) return list;
            foreach (string name in names)
            {
                byte[] rec;
                if (ReadCert(source, name, out rec) > 0) list.Add(rec);
            }
            return list;
        }

        // Запись сертификата: 1 - найдена, 0 - нет, меньше 0 - ошибка
        internal static int ReadCert(string source, string serial, out byte[] rec)
        {
            rec = null;
            // Serials arrive padded, e.g. the zero-padded ID from Signature.GetCertID; trimming
            // NULs and spaces turns "12AB\0\0" into "12AB". An empty serial is a miss, with no
            // call to Basic.
            serial = (serial ?? string.Empty).Trim('\0', ' ');
            if (serial.Length == 0) return 0;
            int ret = Read(source, CertDir + "/" + serial, out rec);
            if (ret <= 0) return ret;
            // Short records are zero-padded to Basic_certificate.Size so that reads at fixed
            // offsets such as StatusOffset stay inside the array. Longer records are kept whole.
            if (rec.Length < Basic_certificate.Size) Array.Resize(ref rec, Basic_certificate.Size);
            return 1;
        }

        static uint ReadParam(string name, out string text)
        {
            byte[] data;
            int ret = Read(LocalKeyMgr, name, out data);
            text = ret > 0 ? Encoding.UTF8.GetString(data).Trim('\0', ' ', '\r', '\n') : string.Empty;
            // A negative Basic code is returned reinterpreted as uint, e.g. -2 becomes 0xFFFFFFFE.
            // A missing parameter gives empty text and 0.
            return ret < 0 ? (uint)ret : 0;
        }

        #region Basic.dll

        [DllImport("Basic.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true, EntryPoint = "Receive")]
        static extern int Receive(string ref_Respath, out IntPtr ref_result, uint optflag);

        [DllImport("Basic.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true, EntryPoint = "Send")]
        static extern int Send(string ref_path, byte[] ref_message, uint length, uint optflag);

        [DllImport("Basic.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "BasicDelBuf")]
        static extern int BasicDelBuf(IntPtr p);

        /// <summary>
        /// Passed as optflag by List to get the names under a path as NUL-separated text.
        /// </summary>
        const uint ListNames = 0x80000000;

        // Чтение пути соединения: больше 0 - длина прочитанного, 0 - нет данных, меньше 0 - код ошибки Basic
        static int Read(string connection, string path, out byte[] data, uint flag = 0)
        {
            IntPtr buf;
            int ret = Receive(connection + "/" + path, out buf, flag);
            // data is never null; on error or when there is no data it is an empty array.
            data = new byte[Math.Max(ret, 0)];
            // A null buffer means there is nothing to free. Any non-null buffer, even when ret is
            // 0 or below, goes back through BasicDelBuf after the copy.
            if (buf == IntPtr.Zero) return ret;
            if (ret > 0) Marshal.Copy(buf, data, 0, ret);
            BasicDelBuf(buf);
            return ret;
        }

        static uint Write(string connection, string path, byte[] data)
        {
            // Any non-negative Send result counts as success and becomes 0.
            int ret = Send(connection + "/" + path, data, (uint)data.Length, 0);
            return ret < 0 ? (uint)ret : 0;
        }

        // Имена под путём
        static uint List(string connection, string path, out string[] names)
        {
            byte[] data;
            int ret = Read(connection, path, out data, ListNames);
            // Empty entries are dropped, so a trailing or doubled NUL adds no name.
            names = ret > 0 ? Encoding.UTF8.GetString(data).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
            return ret < 0 ? (uint)ret : 0;
        }

        #endregion
    }
}
