namespace SettingsReader
{
    using Microsoft.Win32;
    using System;
    using System.Globalization;

    /// <summary>
    /// Чтение значений ветки реестра HKEY_LOCAL_MACHINE\SubKey для выгрузки по шаблонам.
    /// </summary>
    public class ModifyRegistry
    {
        /// <summary>
        /// Путь ключа относительно HKEY_LOCAL_MACHINE.
        /// </summary>
        public string SubKey { get; set; }

        /// <summary>
        /// Значение параметра в виде текста; null, если ключа или параметра нет.
        /// "" - значение по умолчанию ключа.
        /// </summary>
        public string Read(string valueName)
        {
            return Read(valueName, false);
        }

        /// <summary>
        /// Как Read, но числа (DWORD, QWORD) - в шестнадцатеричном виде.
        /// </summary>
        public string Read16(string valueName)
        {
            return Read(valueName, true);
        }

        private string Read(string valueName, bool hex)
        {
            // OpenSubKey returns null when the key is missing. The using block accepts null, and a
            // missing key then reads as null like a missing value.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SubKey))
            {
                object value = key == null ? null : key.GetValue(valueName);
                // REG_BINARY values come back as byte[] and become hyphen-separated hex pairs,
                // e.g. {0x0A, 0xFF} -> "0A-FF".
                if (value is byte[])
                    return BitConverter.ToString((byte[])value);
                if (value is string[])
                    return string.Join(", ", (string[])value);
                // A DWORD becomes eight hex digits, e.g. 255 -> "0x000000FF"; a negative value
                // shows its two's-complement bits.
                if (hex && value is int)
                    return "0x" + ((int)value).ToString("X8");
                // Invariant culture keeps number text the same whatever the user's regional
                // settings.
                return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
