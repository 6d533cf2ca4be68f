using System;
using System.Runtime.InteropServices;

namespace NORNELIN.Interop
{
    /// <summary>
    /// Releases buffers that the native libraries hand back, such as the text from
    /// MsgMgrCall.GetMessageDescription.
    /// </summary>
    internal static class MemMgrCall
    {
        /// <summary>
        /// Освобожает память, выделенную функцией CreateMemory.
        /// </summary>
        /// <param name="memory">Адрес памяти</param>
        /// <returns>
        /// true, если освобождение успешно, иначе false.
        /// </returns>
        [DllImport("MemMgr.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern bool MemoryFree(IntPtr memory);
    }
}
