using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NORNELIN.Interop
{
    // Структуры, передаваемые драйверам носителей (FDT_et/FDT_ik/FDT_tm/FDT_mem).
    // Размеры полей совпадают с stubs/native/fdt.h.

    /// <summary>
    /// Регистрационный номер носителя: 5 цифр ASCII - группа (3) и номер в группе (2)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct REG_NUMBER
    {
        /// <summary>
        /// The marshaller sends exactly Size bytes, so data must always hold exactly Size bytes.
        /// Example: "12345" is group "123" and number "45" within the group.
        /// </summary>
        public const int Size = 5;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Size)]
        public byte[] data;

        /// <summary>
        /// The argument is not read. The constructor only allocates a zeroed array of Size bytes,
        /// so the field can be marshalled.
        /// </summary>
        public REG_NUMBER(bool clear)
        {
            data = new byte[Size];
        }

        public REG_NUMBER(string number) : this(true)
        {
            // At most Size characters are copied, and a null or shorter string leaves the
            // remaining bytes zero. Example: "1234567" is stored as "12345", and "12" as
            // '1','2',0,0,0.
            Encoding.ASCII.GetBytes(number ?? string.Empty, 0, Math.Min(Size, (number ?? string.Empty).Length), data, 0);
        }

        /// <summary>
        /// Номер строкой ("00000", если номер не записан)
        /// </summary>
        public string GetStr()
        {
            string s = Token.BytesToStr(data);
            // An unwritten, all-zero number gives an empty string from BytesToStr, so it is
            // reported as "00000".
            return s.Length == 0 ? "00000" : s;
        }

        /// <summary>
        /// Идентификатор ключа шифрования: группа и "00" (как в заявке, Request.GetEncRequest)
        /// </summary>
        public string GetEncStr()
        {
            // Example: "12345" gives "12300", and an unwritten number gives "00000".
            return GetGroupStr() + "00";
        }

        /// <summary>
        /// Группа (первые три цифры номера)
        /// </summary>
        public string GetGroupStr()
        {
            // This needs at least three characters before the first zero byte. A stored "12" makes
            // Substring throw ArgumentOutOfRangeException.
            return GetStr().Substring(0, 3);
        }
    }

    /// <summary>
    /// Личный ключ ЭЦП: серийный номер сертификата, закрытый ключ (маскирован паролем) и счётчик секрета
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct KEY_PERSONAL
    {
        /// <summary>
        /// Field order and sizes fix the native layout: with Pack = 1 this is 32 + 32 + 16 = 80
        /// bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Token.SerialSize)]
        public byte[] serial;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Token.KeySize)]
        public byte[] data;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Token.CounterSize)]
        public byte[] sc;

        /// <summary>
        /// default(KEY_PERSONAL) and new arrays of this struct do not run this constructor, so
        /// their arrays stay null.
        /// </summary>
        public KEY_PERSONAL()
        {
            serial = new byte[Token.SerialSize];
            data = new byte[Token.KeySize];
            sc = new byte[Token.CounterSize];
        }

        /// <summary>
        /// The argument is not read; this only chains to the allocating constructor.
        /// </summary>
        public KEY_PERSONAL(bool clear) : this()
        {
        }

        public bool IsSerialNonZero()
        {
            return Token.IsNonZero(serial);
        }

        public string GetSerialAsStr()
        {
            return Token.BytesToStr(serial);
        }
    }

    /// <summary>
    /// Транспортный ключ (личный ключ шифрования): серийный номер сертификата и закрытый ключ
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct KEY_TRANSPORT
    {
        /// <summary>
        /// With Pack = 1 the native layout is 32 + 32 = 64 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Token.SerialSize)]
        public byte[] serial;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Token.KeySize)]
        public byte[] data;

        /// <summary>
        /// The argument is not read. default(KEY_TRANSPORT) skips this constructor and leaves both
        /// arrays null.
        /// </summary>
        public KEY_TRANSPORT(bool clear)
        {
            serial = new byte[Token.SerialSize];
            data = new byte[Token.KeySize];
        }

        public bool IsSerialNonZero()
        {
            return Token.IsNonZero(serial);
        }

        public string GetSerialAsStr()
        {
            return Token.BytesToStr(serial);
        }
    }

    /// <summary>
    /// Пароль (Windows-1251, дополнен нулями)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PSW
    {
        /// <summary>
        /// The driver always receives 32 bytes, and the real password length is passed separately
        /// to SetKeyPsw.
        /// </summary>
        public const int Size = 32;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Size)]
        public byte[] data;

        public PSW()
        {
            data = new byte[Size];
        }

        public PSW(bool clear) : this()
        {
        }

        public PSW(string password) : this()
        {
            // Code page 1251 is one byte per character. A password longer than 32 characters is
            // cut to its first 32, and a shorter one keeps zero padding.
            byte[] b = Encoding.GetEncoding(1251).GetBytes(password ?? string.Empty);
            Array.Copy(b, data, Math.Min(b.Length, Size));
        }

        public void Clear()
        {
            // Zeroes the buffer in place, so the array reference and its length are kept.
            Array.Clear(data, 0, data.Length);
        }
    }

    /// <summary>
    /// Идентификатор БД на носителе
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DB_ID
    {
        /// <summary>
        /// There is no constructor, so data stays null until the caller assigns an array of exactly
        /// 32 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] data;
    }
}
