using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NORNELIN.Interop
{
    /// <summary>
    /// Запись сертификата в менеджере ключей (":KeyMgr" - локальный, ":KeyMgrCN" - центра).
    /// Двоичная запись длиной Size байт; строки - UTF-8, дополнены нулями; время - UTC "yyyy-MM-dd HH:mm:ss".
    ///   смещение  длина  поле
    ///      0       32    серийный номер сертификата (SN)
    ///     32        1    состояние (1 - действующий)
    ///     33        3    группа (Group_id)
    ///     36        2    номер в группе (Op_id)
    ///     38        9    флаги использования ключа (0/1): digital_signature, non_repudiation, key_encipherment,
    ///                    data_encipherment, key_agreement, key_cert_sign, crl_sign, encipher_only, decipher_only
    ///     61        6    идентификатор ключа (Key_ID)
    ///     67       27    начало действия (not_before)
    ///     94       27    окончание действия (not_after)
    ///    121       27    время изменения (Change_time)
    ///    148       64    причина изменения (Change_reason_str)
    ///    212       64    идентификатор ключа субъекта (Subj_key_id)
    ///    276      256    открытый ключ (шестнадцатеричная строка, старший байт первым)
    ///    747      255    имя
    ///   1002      255    фамилия
    ///   1257      255    инициалы
    ///   1512      255    телефон
    ///   1767      255    организация
    ///   2022      255    подразделение
    ///   2277       64    личный номер
    /// </summary>
    public class Basic_certificate
    {
        /// <summary>
        /// Equals the last field's offset plus its length: 2277 + 64 = 2341.
        /// </summary>
        internal const int Size = 2341;
        internal const int StatusOffset = 32;
        internal const int PublicKeyOffset = 276, PublicKeyLength = 256;

        public string SN { get; internal set; }
        public string Change_reason_str { get; internal set; }
        public DateTime Change_time { get; internal set; }
        public string Group_id { get; internal set; }
        public string Op_id { get; internal set; }
        public DateTime Not_before { get; internal set; }
        public DateTime Not_after { get; internal set; }
        public string Surname { get; internal set; }
        public string Name { get; internal set; }
        public string Initials { get; internal set; }
        public string Org { get; internal set; }
        public string Org_unit { get; internal set; }
        public string Phone { get; internal set; }
        public string Public_key { get; internal set; }
        public string Subj_key_id { get; internal set; }
        public bool Digital_signature { get; internal set; }
        public bool Non_repudiation { get; internal set; }
        public bool Key_encipherment { get; internal set; }
        public bool Data_encipherment { get; internal set; }
        public bool Key_agreement { get; internal set; }
        public bool Key_cert_sign { get; internal set; }
        public bool Key_crl_sign { get; internal set; }
        public bool Encipher_only { get; internal set; }
        public bool Decipher_only { get; internal set; }
        public string Key_ID { get; internal set; }

        // Разбор записи (см. таблицу выше) в сертификат
        internal static T Parse<T>(byte[] r) where T : Basic_certificate, new()
        {
            // r must be long enough for every slot read here; a shorter array throws.
            T c = new T();
            c.SN = Str(r, 0, Token.SerialSize);
            c.Group_id = Str(r, 33, 3);
            c.Op_id = Str(r, 36, 2);
            // Any nonzero byte counts as set, not only 1.
            c.Digital_signature = r[38] != 0;
            c.Non_repudiation = r[39] != 0;
            c.Key_encipherment = r[40] != 0;
            c.Data_encipherment = r[41] != 0;
            c.Key_agreement = r[42] != 0;
            c.Key_cert_sign = r[43] != 0;
            c.Key_crl_sign = r[44] != 0;
            c.Encipher_only = r[45] != 0;
            c.Decipher_only = r[46] != 0;
            c.Key_ID = Str(r, 61, 6);
            c.Not_before = Time(r, 67);
            c.Not_after = Time(r, 94);
            c.Change_time = Time(r, 121);
            c.Change_reason_str = Str(r, 148, 64);
            c.Subj_key_id = Str(r, 212, 64);
            c.Public_key = Str(r, PublicKeyOffset, PublicKeyLength);
            c.Name = Str(r, 747, 255);
            c.Surname = Str(r, 1002, 255);
            c.Initials = Str(r, 1257, 255);
            c.Phone = Str(r, 1512, 255);
            c.Org = Str(r, 1767, 255);
            c.Org_unit = Str(r, 2022, 255);
            // Only an Active_certificate gets the personal number. For a plain Basic_certificate
            // those 64 bytes are ignored.
            Active_certificate a = c as Active_certificate;
            if (a != null) a.Personal_number = Str(r, 2277, 64);
            return c;
        }

        internal static string Str(byte[] r, int offset, int length)
        {
            // Each field is a fixed-width slot, and only trailing NULs are removed: "AB\0\0" gives
            // "AB". A multibyte character cut at the slot end becomes U+FFFD.
            return Encoding.UTF8.GetString(r, offset, length).TrimEnd('\0');
        }

        static DateTime Time(byte[] r, int offset)
        {
            DateTime t;
            // The 27-byte slot holds a 19-character time plus NUL padding. Empty or unparsable
            // text gives DateTime.MinValue. AssumeUniversal without AdjustToUniversal returns the
            // time converted to local.
            return DateTime.TryParseExact(Str(r, offset, 27), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal, out t) ? t : DateTime.MinValue;
        }
    }

    /// <summary>
    /// Сертификат действующего ключа (поля для заявки)
    /// </summary>
    public class Active_certificate : Basic_certificate
    {
        public string Personal_number { get; internal set; }
    }

    /// <summary>
    /// Список сертификатов локального менеджера ключей
    /// </summary>
    public class Certificates_List
    {
        private readonly List<Basic_certificate> items = new List<Basic_certificate>();

        public Certificates_List()
        {
            // Reads every record when the list is built. Items are parsed as Basic_certificate, so
            // the personal number is not kept.
            foreach (byte[] r in SendReceive.ReadAllCerts(SendReceive.LocalKeyMgr))
                items.Add(Basic_certificate.Parse<Basic_certificate>(r));
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Basic_certificate GetListItem(int index)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException.
            return items[index];
        }
    }
}
