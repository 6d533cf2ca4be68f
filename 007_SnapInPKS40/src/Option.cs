/*
 * Declares each PKS parameter as a static Lazy<OptionBase> built by Create, so no registry key is
 * opened until a field's Value is first read. The factory then opens the options key from
 * Config.GetOptionsKey. It binds the option either to that key directly under its own name, or to
 * a named subkey with the subkey prefixed to the unique name. Lazy's default mode runs each
 * factory once even when several threads read Value together, and all of them get the same Option.
 */
using System;
using Microsoft.Win32;
using ZenroTo.Core.Bases;

namespace ZenroTo.Common.ControlSnapIn.PKS
{
    /// <summary>
    /// Параметры ПК "Связь": значения в разделе параметров оснастки (Config.GetOptionsKey),
    /// параметры каталогов передачи и выходных файлов — в его подразделах PKSInClient, PKSInFin, PKSOut
    /// </summary>
    public class Option : OptionBase
    {
        private Option(RegistryKey key, string name, string uniqueName)
            : base(key, name, uniqueName)
        { }

        /// <summary>
        /// Only captures name and subKey; nothing touches the registry here. Example:
        /// Create("DirName", "PKSInFin") later gives an Option with name DirName and unique name
        /// PKSInFin_DirName.
        /// </summary>
        private static Lazy<OptionBase> Create(string name, string subKey = null)
        {
            return new Lazy<OptionBase>(() =>
            {
                RegistryKey key = Config.GetOptionsKey();
                if (subKey == null)
                    return new Option(key, name, name);
                // CreateSubKey opens the subkey or adds it when missing, so the first read of a
                // PKSInClient, PKSInFin or PKSOut option can create that subkey, and each such
                // option opens its own handle. When GetOptionsKey gives null, ?. passes null on to
                // the base constructor instead of throwing here.
                return new Option(key?.CreateSubKey(subKey), name, subKey + "_" + name);
            });
        }

        public static readonly Lazy<OptionBase> MQMType = Create("MQMType");
        public static readonly Lazy<OptionBase> ProtocolOfChannel = Create("ProtocolOfChannel");
        public static readonly Lazy<OptionBase> GateIP = Create("GateIP");
        public static readonly Lazy<OptionBase> NumberOfPort = Create("NumberOfPort");
        public static readonly Lazy<OptionBase> TypeOfChannel = Create("TypeOfChannel");
        public static readonly Lazy<OptionBase> LinkEncryption = Create("LinkEncryption");
        public static readonly Lazy<OptionBase> BinPath = Create("BinPath");
        public static readonly Lazy<OptionBase> ClientID = Create("ClientID");
        public static readonly Lazy<OptionBase> GateID = Create("GateID");
        public static readonly Lazy<OptionBase> TTablePath = Create("TTablePath");
        public static readonly Lazy<OptionBase> ProtocolPath = Create("ProtocolPath");
        public static readonly Lazy<OptionBase> IntervalBrowse = Create("IntervalBrowse");
        public static readonly Lazy<OptionBase> OpenNewDay = Create("OpenNewDay");
        public static readonly Lazy<OptionBase> QueryBaseOfKeys = Create("QueryBaseOfKeys");
        public static readonly Lazy<OptionBase> KeyUnit = Create("KeyUnit");
        public static readonly Lazy<OptionBase> IntervalCheckNullFile = Create("IntervalCheckNullFile");
        public static readonly Lazy<OptionBase> CheckCountNullFile = Create("CheckCountNullFile");
        public static readonly Lazy<OptionBase> MaxMsgLenOfChannel = Create("MaxMsgLenOfChannel");
        /// <summary>
        /// InDirPath and DirName occur under both PKSInClient and PKSInFin, and only the subkey
        /// prefix in the unique name tells them apart.
        /// </summary>
        public static readonly Lazy<OptionBase> PKSInClient_InDirPath = Create("InDirPath", "PKSInClient");
        public static readonly Lazy<OptionBase> PKSInClient_DirName = Create("DirName", "PKSInClient");
        public static readonly Lazy<OptionBase> PKSInFin_InDirPath = Create("InDirPath", "PKSInFin");
        public static readonly Lazy<OptionBase> PKSInFin_DirName = Create("DirName", "PKSInFin");
        public static readonly Lazy<OptionBase> PKSOut_F_GATETOCL = Create("F_GATETOCL", "PKSOut");
        public static readonly Lazy<OptionBase> PKSOut_F_EXCHANGE = Create("F_EXCHANGE", "PKSOut");
        public static readonly Lazy<OptionBase> PKSOut_F_CLIENT__ = Create("F_CLIENT__", "PKSOut");
        public static readonly Lazy<OptionBase> PKSOut_F_FINANCES = Create("F_FINANCES", "PKSOut");
        public static readonly Lazy<OptionBase> UnlodingWithSign = Create("UnlodingWithSign");
        public static readonly Lazy<OptionBase> CreateExtraFileWithSign = Create("CreateExtraFileWithSign");
        public static readonly Lazy<OptionBase> SignOutMsg = Create("SignOutMsg");
        public static readonly Lazy<OptionBase> CryptoOutMsg = Create("CryptoOutMsg");
        public static readonly Lazy<OptionBase> GroupCodeCrypto = Create("GroupCodeCrypto");
        public static readonly Lazy<OptionBase> NsiCLRNCNT = Create("NsiCLRNCNT");
        public static readonly Lazy<OptionBase> LetterOutDir = Create("LetterOutDir");
        public static readonly Lazy<OptionBase> TelexOutDir = Create("TelexOutDir");
    }
}
