/*
 * Declares the P/Invoke entry points through which managed code reaches four native libraries, one
 * per storage medium, each exporting the same sixteen functions. The functions cover presence
 * checks, password handling, database data, registration numbers, personal and transport keys, and
 * clearing stored data. The groups differ only in the DLL they bind to and in the prefix on their
 * C# names: et, ik, tm or mem. By name, these four prefixes line up with the four members of
 * TokenType. Every import returns a UInt32 status from the native side, and none of them throws on
 * its own for a bad status. Structures pass by ref, so the native code gets a pointer and can fill
 * or change the caller's copy.
 */
using System;
using System.Runtime.InteropServices;

namespace NORNELIN.Interop
{   
    /// <summary>
    /// The class is internal, so only code in this assembly can call these imports directly.
    /// Identical native export names are reused across libraries, so each C# method states its
    /// EntryPoint explicitly and carries a distinct prefix; without the prefix, sixteen pairs of
    /// methods would share one signature and fail to compile. ExactSpelling = true stops the
    /// runtime from also probing for A- or W-suffixed export names. No import here takes a string
    /// parameter, so CharSet.Ansi matters only for any string fields inside the by-ref structures.
    /// </summary>
    internal static class FDT_TokenCall
    {
        #region Вызовы для eToken

        /// <summary>
        /// Binds to FDT_et.dll. The runtime loads that library on the first call to any method in
        /// this group. If the DLL is absent, that call throws DllNotFoundException; if the export
        /// is absent, it throws EntryPointNotFoundException, while the other groups are unaffected.
        /// System.Boolean parameters such as isGenerate and isRetry use the default Win32 BOOL
        /// marshaling, so they cross as a 4-byte value of 1 or 0. ReadKeys reports through two
        /// channels, the UInt32 return and the separate ref result argument, so a caller has to
        /// inspect both. SetKeyPsw takes the length apart from the PSW structure, so the caller
        /// supplies the count that the native side should use.
        /// </summary>
        [DllImport("FDT_et.dll", EntryPoint = "IsInserted", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etIsInserted();


        // считывание пароля и выработка ключей
        [DllImport("FDT_et.dll", EntryPoint = "ReadOSPassword", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etReadOSPassword(ref PSW psw);

        // запись пароля
        [DllImport("FDT_et.dll", EntryPoint = "WriteOSPassword", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etWriteOSPassword(ref PSW psw, System.Boolean isGenerate);

        // считывание БД
        [DllImport("FDT_et.dll", EntryPoint = "ReadDBData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etReadDBData(ref DB_ID id, ref PSW psw);

        // запись БД
        [DllImport("FDT_et.dll", EntryPoint = "WriteDBData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etWriteDBData(ref DB_ID id, ref PSW psw);

        // форматирование ключа
        [DllImport("FDT_et.dll", EntryPoint = "Format", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etFormat(ref REG_NUMBER regNum);
        
        // считывание регистрационного номера
        [DllImport("FDT_et.dll", EntryPoint = "ReadRegNumber", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etReadRegNumber(ref REG_NUMBER regNum);

        // удаление ключей о системного хранилища
        [DllImport("FDT_et.dll", EntryPoint = "ClearData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etClearData(System.UInt32 mask);

        // считывание личного ключа
        [DllImport("FDT_et.dll", EntryPoint = "ReadPersonalKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etReadPersonalKey(ref KEY_PERSONAL key, ref PSW psw);

        // запись личного ключа
        [DllImport("FDT_et.dll", EntryPoint = "WritePersonalKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etWritePersonalKey(ref KEY_PERSONAL key);

        // считывание транспортного ключа
        [DllImport("FDT_et.dll", EntryPoint = "ReadTransportKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etReadTransportKey(ref KEY_TRANSPORT key);

        // запись транспортного ключа
        [DllImport("FDT_et.dll", EntryPoint = "WriteTransportKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etWriteTransportKey(ref KEY_TRANSPORT key);

        // считывание ключей
        [DllImport("FDT_et.dll", EntryPoint = "ReadKeys", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etReadKeys(uint mode, ref REG_NUMBER regNum, ref KEY_PERSONAL keySign, ref PSW psw, 
			ref KEY_TRANSPORT keyEnc, ref System.UInt32 result);

        // запрос пароля ключей
        [DllImport("FDT_et.dll", EntryPoint = "GetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 etGetKeyPsw(ref PSW psw, System.Boolean isRetry);

        // сброс пароля ключей
		[DllImport("FDT_et.dll", EntryPoint = "ResetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		public static extern System.UInt32 etResetKeyPsw();

        // установка пароля ключей
		[DllImport("FDT_et.dll", EntryPoint = "SetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		public static extern System.UInt32 etSetKeyPsw(ref PSW psw, System.UInt32 length);

        #endregion

        #region Вызовы для iKey

        /// <summary>
        /// Binds to FDT_ik.dll with the same sixteen entry names, signatures and marshaling
        /// settings as the eToken group above. A change to a signature or structure layout in one
        /// group must be mirrored here, or calls will pass mismatched stack frames under StdCall.
        /// This library is loaded independently on its first use, so a machine without it can still
        /// use the other groups. ClearData takes a plain UInt32 mask. If a caller builds that mask
        /// from the int-based TokenMask flags, it needs an explicit cast, and combining CLR_P_KEY
        /// and CLR_T_KEY with a bitwise OR gives 3.
        /// </summary>
        [DllImport("FDT_ik.dll", EntryPoint = "IsInserted", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikIsInserted();


        // считывание пароля и выработка ключей
        [DllImport("FDT_ik.dll", EntryPoint = "ReadOSPassword", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikReadOSPassword(ref PSW psw);

        // запись пароля
        [DllImport("FDT_ik.dll", EntryPoint = "WriteOSPassword", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikWriteOSPassword(ref PSW psw, System.Boolean isGenerate);

        // считывание БД
        [DllImport("FDT_ik.dll", EntryPoint = "ReadDBData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikReadDBData(ref DB_ID id, ref PSW psw);

        // запись БД
        [DllImport("FDT_ik.dll", EntryPoint = "WriteDBData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikWriteDBData(ref DB_ID id, ref PSW psw);

        // форматирование ключа
        [DllImport("FDT_ik.dll", EntryPoint = "Format", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikFormat(ref REG_NUMBER regNum);
        
        // считывание регистрационного номера
        [DllImport("FDT_ik.dll", EntryPoint = "ReadRegNumber", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikReadRegNumber(ref REG_NUMBER regNum);

        // удаление ключей о системного хранилища
        [DllImport("FDT_ik.dll", EntryPoint = "ClearData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikClearData(System.UInt32 mask);

        // считывание личного ключа
        [DllImport("FDT_ik.dll", EntryPoint = "ReadPersonalKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikReadPersonalKey(ref KEY_PERSONAL key, ref PSW psw);

        // запись личного ключа
        [DllImport("FDT_ik.dll", EntryPoint = "WritePersonalKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikWritePersonalKey(ref KEY_PERSONAL key);

        // считывание транспортного ключа
        [DllImport("FDT_ik.dll", EntryPoint = "ReadTransportKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikReadTransportKey(ref KEY_TRANSPORT key);

        // запись транспортного ключа
        [DllImport("FDT_ik.dll", EntryPoint = "WriteTransportKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikWriteTransportKey(ref KEY_TRANSPORT key);

        // считывание ключей
        [DllImport("FDT_ik.dll", EntryPoint = "ReadKeys", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikReadKeys(uint mode, ref REG_NUMBER regNum, ref KEY_PERSONAL keySign, ref PSW psw, 
			ref KEY_TRANSPORT keyEnc, ref System.UInt32 result);

        // запрос пароля ключей
        [DllImport("FDT_ik.dll", EntryPoint = "GetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 ikGetKeyPsw(ref PSW psw, System.Boolean isRetry);

        // сброс пароля ключей
		[DllImport("FDT_ik.dll", EntryPoint = "ResetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		public static extern System.UInt32 ikResetKeyPsw();

        // установка пароля ключей
		[DllImport("FDT_ik.dll", EntryPoint = "SetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		public static extern System.UInt32 ikSetKeyPsw(ref PSW psw, System.UInt32 length);

        #endregion

        #region Вызовы для TouchMemory

        /// <summary>
        /// Binds to FDT_tm.dll, again with the identical set of sixteen imports. Because every ref
        /// structure is passed as a pointer into the caller's memory, a native write that is larger
        /// than the managed layout corrupts adjacent data rather than failing cleanly. The PSW,
        /// DB_ID, REG_NUMBER, KEY_PERSONAL and KEY_TRANSPORT layouts therefore have to match what
        /// each of the four libraries expects, not just one of them. The UInt32 return carries
        /// status only; data comes back through the ref arguments.
        /// </summary>
        [DllImport("FDT_tm.dll", EntryPoint = "IsInserted", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmIsInserted();


        // считывание пароля и выработка ключей
        [DllImport("FDT_tm.dll", EntryPoint = "ReadOSPassword", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmReadOSPassword(ref PSW psw);

        // запись пароля
        [DllImport("FDT_tm.dll", EntryPoint = "WriteOSPassword", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmWriteOSPassword(ref PSW psw, System.Boolean isGenerate);

        // считывание БД
        [DllImport("FDT_tm.dll", EntryPoint = "ReadDBData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmReadDBData(ref DB_ID id, ref PSW psw);

        // запись БД
        [DllImport("FDT_tm.dll", EntryPoint = "WriteDBData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmWriteDBData(ref DB_ID id, ref PSW psw);

        // форматирование ключа
        [DllImport("FDT_tm.dll", EntryPoint = "Format", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmFormat(ref REG_NUMBER regNum);
        
        // считывание регистрационного номера
        [DllImport("FDT_tm.dll", EntryPoint = "ReadRegNumber", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmReadRegNumber(ref REG_NUMBER regNum);

        // удаление ключей о системного хранилища
        [DllImport("FDT_tm.dll", EntryPoint = "ClearData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmClearData(System.UInt32 mask);

        // считывание личного ключа
        [DllImport("FDT_tm.dll", EntryPoint = "ReadPersonalKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmReadPersonalKey(ref KEY_PERSONAL key, ref PSW psw);

        // запись личного ключа
        [DllImport("FDT_tm.dll", EntryPoint = "WritePersonalKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmWritePersonalKey(ref KEY_PERSONAL key);

        // считывание транспортного ключа
        [DllImport("FDT_tm.dll", EntryPoint = "ReadTransportKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmReadTransportKey(ref KEY_TRANSPORT key);

        // запись транспортного ключа
        [DllImport("FDT_tm.dll", EntryPoint = "WriteTransportKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmWriteTransportKey(ref KEY_TRANSPORT key);

        // считывание ключей
        [DllImport("FDT_tm.dll", EntryPoint = "ReadKeys", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmReadKeys(uint mode, ref REG_NUMBER regNum, ref KEY_PERSONAL keySign, ref PSW psw, 
			ref KEY_TRANSPORT keyEnc, ref System.UInt32 result);

        // запрос пароля ключей
        [DllImport("FDT_tm.dll", EntryPoint = "GetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 tmGetKeyPsw(ref PSW psw, System.Boolean isRetry);

        // сброс пароля ключей
		[DllImport("FDT_tm.dll", EntryPoint = "ResetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		public static extern System.UInt32 tmResetKeyPsw();

        // установка пароля ключей
		[DllImport("FDT_tm.dll", EntryPoint = "SetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		public static extern System.UInt32 tmSetKeyPsw(ref PSW psw, System.UInt32 length);

        #endregion

        #region Вызовы для файла ключей

        /// <summary>
        /// Binds to FDT_mem.dll, the group whose region names a key file instead of a hardware
        /// device, yet it exposes the same IsInserted, Format and password entry points as the
        /// device groups. Keeping the signatures identical lets a caller choose a prefix from the
        /// token kind and issue the same sequence of calls for any medium. As with the other
        /// groups, IsInserted takes no arguments, so any notion of which file or slot to check is
        /// decided inside the native library. Status codes are returned unchanged and are not
        /// translated here.
        /// </summary>
        [DllImport("FDT_mem.dll", EntryPoint = "IsInserted", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memIsInserted();


        // считывание пароля и выработка ключей
        [DllImport("FDT_mem.dll", EntryPoint = "ReadOSPassword", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memReadOSPassword(ref PSW psw);

        // запись пароля
        [DllImport("FDT_mem.dll", EntryPoint = "WriteOSPassword", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memWriteOSPassword(ref PSW psw, System.Boolean isGenerate);

        // считывание БД
        [DllImport("FDT_mem.dll", EntryPoint = "ReadDBData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memReadDBData(ref DB_ID id, ref PSW psw);

        // запись БД
        [DllImport("FDT_mem.dll", EntryPoint = "WriteDBData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memWriteDBData(ref DB_ID id, ref PSW psw);

        // форматирование ключа
        [DllImport("FDT_mem.dll", EntryPoint = "Format", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memFormat(ref REG_NUMBER regNum);
        
        // считывание регистрационного номера
        [DllImport("FDT_mem.dll", EntryPoint = "ReadRegNumber", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memReadRegNumber(ref REG_NUMBER regNum);

        // удаление ключей о системного хранилища
        [DllImport("FDT_mem.dll", EntryPoint = "ClearData", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memClearData(System.UInt32 mask);

        // считывание личного ключа
        [DllImport("FDT_mem.dll", EntryPoint = "ReadPersonalKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memReadPersonalKey(ref KEY_PERSONAL key, ref PSW psw);

        // запись личного ключа
        [DllImport("FDT_mem.dll", EntryPoint = "WritePersonalKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memWritePersonalKey(ref KEY_PERSONAL key);

        // считывание транспортного ключа
        [DllImport("FDT_mem.dll", EntryPoint = "ReadTransportKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memReadTransportKey(ref KEY_TRANSPORT key);

        // запись транспортного ключа
        [DllImport("FDT_mem.dll", EntryPoint = "WriteTransportKey", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memWriteTransportKey(ref KEY_TRANSPORT key);

        // считывание ключей
        [DllImport("FDT_mem.dll", EntryPoint = "ReadKeys", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memReadKeys(uint mode, ref REG_NUMBER regNum, ref KEY_PERSONAL keySign, ref PSW psw, 
			ref KEY_TRANSPORT keyEnc, ref System.UInt32 result);

        // запрос пароля ключей
        [DllImport("FDT_mem.dll", EntryPoint = "GetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern System.UInt32 memGetKeyPsw(ref PSW psw, System.Boolean isRetry);

        // сброс пароля ключей
		[DllImport("FDT_mem.dll", EntryPoint = "ResetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		public static extern System.UInt32 memResetKeyPsw();

        // установка пароля ключей
		[DllImport("FDT_mem.dll", EntryPoint = "SetKeyPsw", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
		public static extern System.UInt32 memSetKeyPsw(ref PSW psw, System.UInt32 length);

        #endregion
    }
}
