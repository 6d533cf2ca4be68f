/*
 * Two unsigned 32-bit fields laid out back to back with no padding.
 */
using System.Runtime.InteropServices;

namespace TransportParam_2_0
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MFRoute
    {
        public uint TrType;
        public uint RemCll;
    }

}
