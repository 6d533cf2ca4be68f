/*
 * Declares the managed side of one native library: two fixed-layout option records, a holder for a
 * pointer and id pair, shared static state, and stdcall ANSI entry points. These entry points read
 * and write single values, whole option records and handler service actions. Most calls take a
 * server path with its length and a caller-sized error buffer, and return an Int32 code.
 * SetStreamOptimizationExt yields an IntPtr and id, and CancelStreamOptimizationExt takes an
 * IntPtr and id.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace ZenroTo.Wrapper.Native
{
    public class Basic
    {
        #region const

        /// <summary>
        /// Every import below names this file, so the library is loaded by this name on the first
        /// call.
        /// </summary>
        private const string DLLName = "CSMMCCN.dll";

        #endregion

        /// <summary>
        /// Pack = 1 removes padding, so each field follows the last directly: 9 + 5 + 260 bytes
        /// puts StationNumber at offset 274, and the record marshals to 938 bytes. ByValTStr fields
        /// are inline ANSI char arrays whose SizeConst counts the terminating null, so a longer
        /// string is cut to SizeConst - 1 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OptionsCNStruct
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)] public string DatabaseID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)] public string PartCodeStampMode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string BinPath;
            public int StationNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string EndBissPath;
            public int DateCheck;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string InfoReserveGate;
            public int BankDayCheck;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string KeyUnit;
            public int TypeStatistic;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)] public string GroupCodeStampMode;
        };

        /// <summary>
        /// Laid out the same way, the fields add up to 1500 bytes, with HandlerNumber at offset 0
        /// and Description starting at offset 4.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HandlerOptionsStruct
        {
            public int HandlerNumber;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string Description;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string Param;
            public int QuantumWorkQueue;
            public int CreateStatistic;
            public int QuantumStatistic;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string TimeProcLastMsg;
            public int CommitMsgCount;
            public int AutoRun;
            public int StartView;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)] public string NameTableMsg;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)] public string NameTableProt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string ConsoleName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string StatisticPath;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string FileName;
        };

        /// <summary>
        /// Declared as a class rather than a struct, so instances are shared by reference. Its
        /// IntPtr and UInt32 fields have the same types as the two out values of
        /// SetStreamOptimizationExt.
        /// </summary>
        public class HandlerOptimizationClass
        {
            public IntPtr Path;
            public UInt32 id;
        };

        /// <summary>
        /// This mutex is unnamed, so it orders threads within this process only. It is created
        /// unowned, and it must be released on the thread that acquired it.
        /// </summary>
        public static Mutex Mute = new Mutex();

        /// <summary>
        /// Being static, each record has one copy that every caller sees; until assigned, its
        /// strings are null and its ints zero.
        /// </summary>
        public static OptionsCNStruct receivedOptionsCnStruct;
        public static HandlerOptionsStruct receivedHandlerOptionsStruct;

        #region Подф-ии для работы с параметрами и сервисом

        /// <summary>
        /// EntryPoint maps this managed name to the export ReceiveDWORD. SetLastError lets
        /// Marshal.GetLastWin32Error read the native error after any of these calls. errorStrLength
        /// tells the native side how much it may write, so build errorStr with at least that
        /// capacity.
        /// </summary>
        [DllImport(DLLName, EntryPoint = "ReceiveDWORD", SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ReceiveDword(string serverPath, Int32 serverPathLen, IntPtr optimizedPath,
            string nameParam,
            out Int32 receiveDword,
            StringBuilder errorStr, Int32 errorStrLength);

        /// <summary>
        /// receiveStringLenght does for receiveString what errorStrLength does for errorStr.
        /// </summary>
        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ReceiveString(string serverPath, Int32 serverPathLen, IntPtr optimizedPath,
            string nameParam,
            StringBuilder receiveString, Int32 receiveStringLenght, StringBuilder errorStr, Int32 errorStrLength);

        /// <summary>
        /// The native side fills a buffer laid out as OptionsCNStruct, which the marshaler then
        /// turns into managed strings and ints.
        /// </summary>
        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ReceiveOptionsCn(string serverPath, Int32 serverPathLen, IntPtr optimizedPath,
            out OptionsCNStruct options,
            StringBuilder errorStr, Int32 errorStrLength);

        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 ReceiveOptionsHandler(string serverPath, Int32 serverPathLen, IntPtr optimizedPath,
            string handler,
            out HandlerOptionsStruct options,
            StringBuilder errorStr, Int32 errorStrLength);

        /// <summary>
        /// ref passes the value by address and copies it back after the call.
        /// </summary>
        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SaveDWORD(string serverPath, Int32 serverPathLen, string nameParam,
            ref UInt32 saveDword,
            StringBuilder errorStr, Int32 errorStrLength);

        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SaveString(string serverPath, Int32 serverPathLen, string nameParam,
            string saveString, Int32 saveStringLenght, StringBuilder errorStr, Int32 errorStrLength);

        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SaveOptionsCn(string serverPath, Int32 serverPathLen, ref OptionsCNStruct options,
            StringBuilder errorStr, Int32 errorStrLength);

        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SaveOptionsHandler(string serverPath, Int32 serverPathLen, string handler,
            ref HandlerOptionsStruct options,
            StringBuilder errorStr, Int32 errorStrLength);

        /// <summary>
        /// The managed name differs from the export HandlerService; handlerAction is passed through
        /// unchanged.
        /// </summary>
        [DllImport(DLLName, EntryPoint = "HandlerService", SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 StartAndStopHandlerService(string serverPath, Int32 serverPathLen,
            IntPtr optimizedPath, Int32 handlerNumber,
            Int32 handlerAction,
            StringBuilder errorStr, Int32 errorStrLength);

        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 UpdateHandlerService(string serverPath, Int32 serverPathLen, IntPtr optimizedPath,
            Int32 handlerNumber,
            StringBuilder errorStr, Int32 errorStrLength);

        /// <summary>
        /// receiveString has no length argument, so its capacity alone sets the size of the native
        /// buffer.
        /// </summary>
        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 UpdateStateTimeService(string serverPath, Int32 serverPathLen, IntPtr optimizedPath,
            Int32 handlerNumber,
            StringBuilder receiveString,
            StringBuilder errorStr, Int32 errorStrLength);

        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 SetStreamOptimizationExt(string serverPath, out IntPtr ptr, out UInt32 ID);

        /// <summary>
        /// Unlike the other imports, the first argument here is a raw IntPtr rather than a
        /// marshaled string.
        /// </summary>
        [DllImport(DLLName, SetLastError = true, CharSet = CharSet.Ansi,
            CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 CancelStreamOptimizationExt(System.IntPtr serverPath, UInt32 ID);

        #endregion
    }
}
