/*
 * Presents the stored options of `Option`, inherited from `PropertyListBase`, as typed properties
 * for a property grid, grouped by their `Category` attributes. Each property reads and writes one
 * option through `Value.Get<T>` and `Value.Set<T>`, converting between the grid's type and the
 * stored type along the way. Flags are kept as integers 1 and 0, the port is an integer shown as
 * text, and folder paths are stored through `AddEndSlash` and read through `RemoveEndSlash`.
 * Several setters validate first and write only if validation returns normally, and the two
 * signature flags clear each other.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using ZenroTo.Core.Extensions;
using ZenroTo.Core.Security;
using ZenroTo.Common.ControlSnapIn.Util;
using ZenroTo.Common.ControlSnapIn.Property;
using static ZenroTo.Common.ControlSnapIn.Property.PropertyConverters;

namespace ZenroTo.Common.ControlSnapIn.PKS.Property
{
    ///<summary> Список параметров для страницы PKS </summary>
    public class PKSPropertyList : PropertyListBase
    {
        /// <summary> Категория Параметры MQ </summary>
        protected const string CAT_MqSettings = "\t\tНастройки MQ";
        /// <summary> Категория Общие </summary>
        protected const string CAT_Common = "\t\tОбщие";
        /// <summary> Категория Передача файлов клиента </summary>
        protected const string CAT_TransferClientFile = "\t\tПередача файлов клиента";
        /// <summary> Категория Передача финансовых документов </summary>
        protected const string CAT_TransferFinDoc = "\t\tПередача финансовых документов";
        /// <summary> Категория Выходные файлы </summary>
        protected const string CAT_OutputFile = "\tВыходные файлы";
        /// <summary> Категория Передача файлов из каталога в каталог </summary>
        protected const string CAT_FileTransfer = "\tПередача файлов из каталога в каталог";
        /// <summary> Категория Настройки для НСИ, писем, телексов </summary>
        protected const string CAT_NsiLetterTelexSettings = "Настройки для НСИ, писем, телексов";

        #region Параметры MQ

        ///<summary>Тип менеджера MQ</summary>
        [
        TypeConverter(typeof(MQMTypeConverter)),
        DisplayName("MQMType"),
        Category(CAT_MqSettings),
        Description("Тип менеджера MQ")
        ]
        public string MQMType
        {
            // Stored and returned as the same string; the grid converts the value for display and
            // editing through `MQMTypeConverter`.
            get { return Option.MQMType.Value.Get<string>(); }
            set { Option.MQMType.Value.Set<string>(value); }
        }

        ///<summary>Тип протокола для работы с клиентским каналом</summary>
        [
        TypeConverter(typeof(ProtocolOfChannelConverter)),
        DisplayName("ProtocolOfChannel"),
        Description("Тип протокола для работы с клиентским каналом"),
        Category(CAT_MqSettings),
        Browsable(false)
        ]
        public string ProtocolOfChannel
        {
            // `Browsable(false)` hides this from the grid, but code still reads and writes it
            // through this property like the visible ones.
            get { return Option.ProtocolOfChannel.Value.Get<string>(); }
            set { Option.ProtocolOfChannel.Value.Set<string>(value); }
        }

        ///<summary>IPv4-адрес ПЭВМ, на которой установлен сервер WebSphere MQ</summary>
        [
        DisplayName("GateIP"),
        Description("IPv4-адрес ПЭВМ, на которой установлен сервер WebSphere MQ"),
        Category(CAT_MqSettings),
        Browsable(false)
        ]
        public string GateIP
        {
            // Returns the stored address as is; validation happens only on write, so a value that
            // reached the option by other means comes back unchecked.
            get { return Option.GateIP.Value.Get<string>(); }
            set
            {
                // The address is stored only if `ValidateIPv4` returns normally; an exception from
                // it leaves the previous value in place and goes on to the caller.
                Validators.ValidateIPv4(value);
                Option.GateIP.Value.Set<string>(value);
            }
        }

        ///<summary>Номер порта сервера WebSphere MQ</summary>
        [
        TypeConverter(typeof(MQPortConverter)),
        DisplayName("NumberOfPort"),
        Description("Номер порта сервера WebSphere MQ"),
        Category(CAT_MqSettings),
        Browsable(false)
        ]
        public string NumberOfPort
        {
            // The port is kept as an integer but exposed as a string so `MQPortConverter` works
            // with text; a stored 1414 reaches the grid as "1414".
            get { return Option.NumberOfPort.Value.Get<int>().ToString(); }
            // `Int32.Parse` accepts only a whole number in `Int32` range. "1414" stores 1414,
            // while "abc" or "" throws `FormatException`, null throws `ArgumentNullException` and
            // "99999999999" throws `OverflowException`, each before anything is written.
            set { Option.NumberOfPort.Value.Set<int>(Int32.Parse(value)); }
        }

        ///<summary>Тип канала</summary>
        [
        TypeConverter(typeof(TypeOfChannelConverter)),
        DisplayName("TypeOfChannel"),
        Description("Тип канала"),
        Category(CAT_MqSettings),
        Browsable(false)
        ]
        public string TypeOfChannel
        {
            get { return Option.TypeOfChannel.Value.Get<string>(); }
            set { Option.TypeOfChannel.Value.Set<string>(value); }
        }

        ///<summary>Признак канального шифрования</summary>
        [
        TypeConverter(typeof(BooleanTypeConverter)),
        DisplayName("LinkEncryption"),
        Description("Признак канального шифрования"),
        Category(CAT_MqSettings),
        Browsable(false),
        DefaultValue(true)
        ]
        public bool LinkEncryption
        {
            // The flag is stored as an integer, and only an exact 1 reads as true: a stored 0, 2
            // or -1 all read as false.
            get { return 1 == Option.LinkEncryption.Value.Get<int>(); }
            // Writes 1 for true and 0 for false, the encoding the getter tests against.
            set { Option.LinkEncryption.Value.Set<int>(value ? 1 : 0); }
        }

        #endregion

        #region Общие параметры ПК "Связь"

        ///<summary>Путь к исполняемым модулям ПК "Связь"</summary>
        [
        DisplayName("BinPath"),
        Description("Путь к исполняемым модулям ПК \"Связь\""),
        Category(CAT_Common),
        ReadOnly(true)
        ]
        public string BinPath
        {
            // Reads go through `RemoveEndSlash` and writes through `AddEndSlash`, so the form
            // shown in the grid and the stored form can differ. Every folder property below uses
            // the same pairing, and both halves must change together.
            get { return Option.BinPath.Value.Get<string>().RemoveEndSlash(); }
            // `ReadOnly(true)` only blocks editing in the grid; code can still set the path
            // through here.
            set { Option.BinPath.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Идентификатор ПК "Связь"</summary>
        [
        DisplayName("ClientID"),        Description("Идентификатор ПК \"Связь\""),
        Category(CAT_Common),
        ReadOnly(true)
        ]
        public string ClientID
        {
            // Like `BinPath`, read-only in the grid only; the setter still writes the identifier
            // when called from code.
            get { return Option.ClientID.Value.Get<string>(); }
            set { Option.ClientID.Value.Set<string>(value); }
        }

        ///<summary>Идентификатор ПТК "Шлюз"</summary>
        [
        DisplayName("GateID"),
        Description("Идентификатор ПТК \"Шлюз\""),
        Category(CAT_Common),
        ReadOnly(true)
        ]
        public string GateID
        {
            get { return Option.GateID.Value.Get<string>(); }
            set { Option.GateID.Value.Set<string>(value); }
        }

        ///<summary>Имя MQ менеджера ПТК "Шлюз"</summary>
        [
        DisplayName("Gate_MQM"),
        Description("Имя MQ менеджера ПТК \"Шлюз\""),
        Category(CAT_Common),
        ReadOnly(true)
        ]
        public string Gate_MQM
        {
            // Has no option of its own: the name is built from `GateID`, so a `GateID` of "GW01"
            // reads as "GW01_MQM", and every change to `GateID` changes this value too.
            get { return string.Format("{0}_MQM", Option.GateID.Value.Get<string>()); }
            // Removes every "_MQM" occurrence and stores the rest as `GateID`: "GW01_MQM" sets
            // `GateID` to "GW01", a name without the suffix is stored whole, and "A_MQM_B" becomes
            // "A_B".
            set { Option.GateID.Value.Set<string>(value.Replace("_MQM", "")); }
        }

        ///<summary>Каталог для технологических таблиц</summary>
        [
        DisplayName("TTablePath"),
        Description("Каталог для технологических таблиц"),
        Category(CAT_Common),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string TTablePath
        {
            // Uses the same slash pairing as `BinPath`; the `FolderNameEditor` attribute gives the
            // grid a folder browser for picking the value.
            get { return Option.TTablePath.Value.Get<string>().RemoveEndSlash(); }
            set { Option.TTablePath.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Каталог для файлов протоколов</summary>
        [
        DisplayName("ProtocolPath"),
        Description("Каталог для файлов протоколов"),
        Category(CAT_Common),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string ProtocolPath
        {
            get { return Option.ProtocolPath.Value.Get<string>().RemoveEndSlash(); }
            set { Option.ProtocolPath.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Интервал (в секундах) просмотра входных каталогов/очередей MQ (3 - 3600)</summary>
        [
        DisplayName("IntervalBrowse"),
        Description("Интервал (в секундах) просмотра входных каталогов/очередей MQ (3 - 3600)"),
        Category(CAT_Common),
        DefaultValue(3)
        ]
        public int BissIntervalBrowse
        {
            // The property name `BissIntervalBrowse` differs from its display name and from the
            // `IntervalBrowse` option it maps to, so code must refer to it by the property name.
            get { return Option.IntervalBrowse.Value.Get<int>(); }
            set
            {
                // Bounds 3 and 3600 go to `ValidateInterval` before storing, and nothing is
                // written if it throws. `DefaultValue(3)` only marks and resets the value in the
                // grid; it does not set the option.
                Validators.ValidateInterval(value, 3, 3600);
                Option.IntervalBrowse.Value.Set<int>(value);
            }
        }

        ///<summary>Признак открытия нового дня в начале работы ПК "Связь"</summary>
        [
        TypeConverter(typeof(OpenNewDayConverter)),
        DisplayName("OpenNewDay"),
        Description("Признак открытия нового дня в начале работы ПК \"Связь\""),
        Category(CAT_Common)
        ]
        public int OpenNewDay
        {
            // An integer passed straight through, without the 1/0 boolean mapping the flag
            // properties use; `OpenNewDayConverter` shapes how the values appear in the grid.
            get { return Option.OpenNewDay.Value.Get<int>(); }
            set { Option.OpenNewDay.Value.Set<int>(value); }
        }

        ///<summary>Признак получения базы ключей в начале работы ПК "Связь"</summary>
        [
        TypeConverter(typeof(QueryBaseOfKeysConverter)),
        DisplayName("QueryBaseOfKeys"),
        Description("Признак получения базы ключей в начале работы ПК \"Связь\""),
        Category(CAT_Common)
        ]
        public int QueryBaseOfKeys
        {
            // Same pass-through integer handling as `OpenNewDay`, with `QueryBaseOfKeysConverter`
            // handling display.
            get { return Option.QueryBaseOfKeys.Value.Get<int>(); }
            set { Option.QueryBaseOfKeys.Value.Set<int>(value); }
        }

        ///<summary>Тип носителя ключевой информации</summary>
        [
        TypeConverter(typeof(TokenTypeConverter)),
        DisplayName("KeyUnit"),
        Description("Тип носителя ключевой информации"),
        Category(CAT_Common)
        ]
        public string KeyUnit
        {
            // Stored as a plain string; `TokenTypeConverter` handles how it is shown and entered
            // in the grid.
            get { return Option.KeyUnit.Value.Get<string>(); }
            set { Option.KeyUnit.Value.Set<string>(value); }
        }

        ///<summary>Интервал (в секундах) просмотра файлов с нулевой длиной (1 - 60)</summary>
        [
        DisplayName("IntervalCheckNullFile"),
        Description("Интервал (в секундах) просмотра файлов с нулевой длиной (1 - 60)"),
        Category(CAT_Common),
        DefaultValue(5)
        ]
        public int IntervalCheckNullFile
        {
            get { return Option.IntervalCheckNullFile.Value.Get<int>(); }
            set
            {
                // Checked against 1 and 60 before storing, the same pattern as `IntervalBrowse`;
                // `DefaultValue(5)` again affects only the grid.
                Validators.ValidateInterval(value, 1, 60);
                Option.IntervalCheckNullFile.Value.Set<int>(value);
            }
        }

        ///<summary>Количество проверок файлов на нулевую длину (1 - 50)</summary>
        [
        DisplayName("CheckCountNullFile"),
        Description("Количество проверок файлов на нулевую длину (1 - 50)"),
        Category(CAT_Common),
        DefaultValue(5)
        ]
        public int CheckCountNullFile
        {
            get { return Option.CheckCountNullFile.Value.Get<int>(); }
            set
            {
                // Bounds 1 and 50 go to the same interval check; the value is written only when
                // that call returns normally.
                Validators.ValidateInterval(value, 1, 50);
                Option.CheckCountNullFile.Value.Set<int>(value);
            }
        }

        ///<summary>Максимальный размер сообщения в байтах (4 194 304 - 104 857 600)</summary>
        [
        DisplayName("MaxMsgLenOfChannel"),
        Description("Максимальный размер сообщения в байтах (4 194 304 - 104 857 600)"),
        Category(CAT_Common),
        ReadOnly(true)
        ]
        public int MaxMsgLenOfChannel
        {
            // The setter writes straight to storage with no validator call; `ReadOnly(true)` keeps
            // grid users from editing it.
            get { return Option.MaxMsgLenOfChannel.Value.Get<int>(); }
            set { Option.MaxMsgLenOfChannel.Value.Set<int>(value); }
        }

        #endregion

        #region Передача файлов клиента

        ///<summary>Путь к каталогу для передачи файлов КЛИЕНТА</summary>
        [
        DisplayName("InDirPath"),
        Description("Путь к каталогу для передачи файлов КЛИЕНТА"),
        Category(CAT_TransferClientFile),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string PKSInClient_InDirPath
        {
            // Base folder for client file transfer; `PKSInClient_DirName` in the same category
            // holds the folder name that goes with it.
            get { return Option.PKSInClient_InDirPath.Value.Get<string>().RemoveEndSlash(); }
            set { Option.PKSInClient_InDirPath.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Имя каталога для передачи файлов клиента. Полный путь к каталогу создается из параметров "InDirPath" и "DirName"</summary>
        [
        DisplayName("DirName"),
        Description("Имя каталога для передачи файлов клиента. Полный путь к каталогу создается из параметров \"InDirPath\" и \"DirName\""),
        Category(CAT_TransferClientFile)
        ]
        public string PKSInClient_DirName
        {
            get { return Option.PKSInClient_DirName.Value.Get<string>(); }
            set
            {
                // `ValidateDirName` runs before storing; the financial documents folder name uses
                // the same check.
                Validators.ValidateDirName(value);
                Option.PKSInClient_DirName.Value.Set<string>(value);
            }
        }

        #endregion

        #region Передача финансовых документов

        ///<summary>Путь к каталогу для передачи Финансовых Документов</summary>
        [
        DisplayName("InDirPath"),
        Description("Путь к каталогу для передачи Финансовых Документов"),
        Category(CAT_TransferFinDoc),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string PKSInFin_InDirPath
        {
            // Shares the display name "InDirPath" with the client category. The grid separates
            // them by category, while code uses the distinct property names.
            get { return Option.PKSInFin_InDirPath.Value.Get<string>().RemoveEndSlash(); }
            set { Option.PKSInFin_InDirPath.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Имя каталога для передачи Финансовых Документов. Полный путь к каталогу создается из параметров "InDirPath" и "DirName"</summary>
        [
        DisplayName("DirName"),
        Description("Имя каталога для передачи Финансовых Документов. Полный путь к каталогу создается из параметров \"InDirPath\" и \"DirName\""),
        Category(CAT_TransferFinDoc)
        ]
        public string PKSInFin_DirName
        {
            get { return Option.PKSInFin_DirName.Value.Get<string>(); }
            set
            {
                // Same check-then-store order as the client folder name, so a rejected name leaves
                // the stored one unchanged.
                Validators.ValidateDirName(value);
                Option.PKSInFin_DirName.Value.Set<string>(value);
            }
        }

        #endregion

        #region Выходные файлы

        ///<summary>Выходной каталог для файлов, передаваемых ПТК "Шлюз"</summary>
        [
        DisplayName("F_GATETOCL"),
        Description("Выходной каталог для файлов, передаваемых ПТК \"Шлюз\""),
        Category(CAT_OutputFile),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string F_GATETOCL
        {
            // The output folder properties map to options with a `PKSOut_` prefix that the
            // property names drop; they use the same slash pairing as `BinPath`.
            get { return Option.PKSOut_F_GATETOCL.Value.Get<string>().RemoveEndSlash(); }
            set { Option.PKSOut_F_GATETOCL.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Выходной каталог для финансовых документов с форматом EXCHANGE</summary>
        [
        DisplayName("F_EXCHANGE"),
        Description("Выходной каталог для финансовых документов с форматом EXCHANGE"),
        Category(CAT_OutputFile),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string F_EXCHANGE
        {
            get { return Option.PKSOut_F_EXCHANGE.Value.Get<string>().RemoveEndSlash(); }
            set { Option.PKSOut_F_EXCHANGE.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Выходной каталог для файлов клиента</summary>
        [
        DisplayName("F_CLIENT__"),
        Description("Выходной каталог для файлов клиента"),
        Category(CAT_OutputFile),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string F_CLIENT__
        {
            get { return Option.PKSOut_F_CLIENT__.Value.Get<string>().RemoveEndSlash(); }
            set { Option.PKSOut_F_CLIENT__.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Выходной каталог для финансовых документов с форматом FINANCES</summary>
        [
        DisplayName("F_FINANCES"),
        Description("Выходной каталог для финансовых документов с форматом FINANCES"),
        Category(CAT_OutputFile),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string F_FINANCES
        {
            get { return Option.PKSOut_F_FINANCES.Value.Get<string>().RemoveEndSlash(); }
            set { Option.PKSOut_F_FINANCES.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Признак формирования выходных файлов с ЭЦП</summary>
        [
        TypeConverter(typeof(BooleanTypeConverter)),
        DisplayName("UnlodingWithSign"),
        Description("Признак формирования выходных файлов с ЭЦП"),
        Category(CAT_OutputFile),
        DefaultValue(true)
        ]
        public bool UnlodingWithSign
        {
            // As with the other flags, only an exact stored 1 reads as true.
            get { return 1 == Option.UnlodingWithSign.Value.Get<int>(); }
            set
            {
                // The own flag is written first, and only then is the other flag cleared.
                Option.UnlodingWithSign.Value.Set<int>(value ? 1 : 0);
                // Turning this on forces `CreateExtraFileWithSign` to 0, so these setters never
                // leave both at 1. Turning it off leaves the other flag untouched, so both can end
                // up 0.
                if (value) { Option.CreateExtraFileWithSign.Value.Set<int>(0); }
            }
        }

        ///<summary>Признак формирования дополнительных файлов с ЭЦП</summary>
        [
        TypeConverter(typeof(BooleanTypeConverter)),
        DisplayName("CreateExtraFileWithSign"),
        Description("Признак формирования дополнительных файлов с ЭЦП"),
        DefaultValue(true),
        Category(CAT_OutputFile),
        Browsable(false)
        ]
        public bool CreateExtraFileWithSign
        {
            // Reads its own option only; it does not look at `UnlodingWithSign`.
            get { return 1 == Option.CreateExtraFileWithSign.Value.Get<int>(); }
            set
            {
                Option.CreateExtraFileWithSign.Value.Set<int>(value ? 1 : 0);
                // Mirrors `UnlodingWithSign`: setting true clears that flag, and setting false
                // changes nothing else. The property is hidden from the grid, so only code reaches
                // this path.
                if (value) { Option.UnlodingWithSign.Value.Set<int>(0); }
            }
        }

        #endregion

        #region Передача файлов из каталога в каталог

        ///<summary>Признак подписи файлов</summary>
        [
        TypeConverter(typeof(BooleanTypeConverter)),
        DisplayName("SignOutMsg"),
        Description("Признак подписи файлов"),
        Category(CAT_FileTransfer),
        DefaultValue(true)
        ]
        public bool SignOutMsg
        {
            // Signing and encryption are independent flags; neither setter touches the other.
            get { return 1 == Option.SignOutMsg.Value.Get<int>(); }
            set { Option.SignOutMsg.Value.Set<int>(value ? 1 : 0); }
        }

        ///<summary>Признак шифрования файлов</summary>
        [
        TypeConverter(typeof(BooleanTypeConverter)),
        DisplayName("CryptoOutMsg"),
        Description("Признак шифрования файлов"),
        Category(CAT_FileTransfer),
        DefaultValue(true)
        ]
        public bool CryptoOutMsg
        {
            get { return 1 == Option.CryptoOutMsg.Value.Get<int>(); }
            set { Option.CryptoOutMsg.Value.Set<int>(value ? 1 : 0); }
        }

        ///<summary>Групповой код (3 символа)</summary>
        [
        DisplayName("GroupCodeCrypto"),
        Description("Групповой код (3 символа)"),
        Category(CAT_FileTransfer)
        ]
        public string GroupCodeCrypto
        {
            get { return Option.GroupCodeCrypto.Value.Get<string>(); }
            set
            {
                // `ValidateLength` receives 3, the code length named in the description, and the
                // value is stored only if that call returns normally.
                Validators.ValidateLength(value, 3);
                Option.GroupCodeCrypto.Value.Set<string>(value);
            }
        }

        #endregion

        #region Настройки для НСИ, писем, телексов

        ///<summary>Каталог для файлов с НСИ для участников системы "Централизованное ведение НСИ"</summary>
        [
        DisplayName("NsiCLRNCNT"),
        Description("Каталог для файлов с НСИ для участников системы \"Централизованное ведение НСИ\""),
        Category(CAT_NsiLetterTelexSettings),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string NsiCLRNCNT
        {
            // Same stored and displayed path pairing as the other folder properties.
            get { return Option.NsiCLRNCNT.Value.Get<string>().RemoveEndSlash(); }
            set { Option.NsiCLRNCNT.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Каталог для выгрузки сообщений с письмами</summary>
        [
        DisplayName("LetterOutDir"),
        Description("Каталог для выгрузки сообщений с письмами"),
        Category(CAT_NsiLetterTelexSettings),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string LetterOutDir
        {
            // Letters and telexes get separate output folders, each with the same slash pairing.
            get { return Option.LetterOutDir.Value.Get<string>().RemoveEndSlash(); }
            set { Option.LetterOutDir.Value.Set<string>(value.AddEndSlash()); }
        }

        ///<summary>Каталог для выгрузки сообщений с телексами</summary>
        [
        DisplayName("TelexOutDir"),
        Description("Каталог для выгрузки сообщений с телексами"),
        Category(CAT_NsiLetterTelexSettings),
        Editor(typeof(FolderNameEditor), typeof(UITypeEditor))
        ]
        public string TelexOutDir
        {
            get { return Option.TelexOutDir.Value.Get<string>().RemoveEndSlash(); }
            set { Option.TelexOutDir.Value.Set<string>(value.AddEndSlash()); }
        }

        #endregion
    }
}
