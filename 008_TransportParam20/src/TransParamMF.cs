/*
 * Builds the fixed-size record of each mainframe route type as a packed struct that can be
 * marshalled byte for byte. Every constructor first fills GeneralInfo through MFOrder.Route. It
 * then turns each uint and ushort into big-endian order with MFOrder, and copies each string into
 * a char array through RemoteManager.FillStringValue, sized by the same TPConstants value as the
 * field's SizeConst. Single bytes are copied as they are, since one byte has no order. Field
 * order, not argument order, fixes the layout: CommTransParamMF takes subpath last but stores it
 * first after GeneralInfo.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace TransportParam_2_0
{
    // Записи маршрутов таблицы DD:TBROUTER на мейнфрейме (ЦВК).
    // Числа хранятся в порядке байтов мейнфрейма (старший байт первым), строки - в EBCDIC
    // (перекодирует Basic.dll PathConvert). Каждая запись начинается с MFRoute GeneralInfo.

    static class MFOrder
    {
        /// <summary>
        /// HostToNetworkOrder swaps bytes on a little-endian host and leaves them as they are on a
        /// big-endian one. The casts through int keep every bit, so 0x80000000 passes through
        /// intact. Example on a little-endian host: 0x00000102 becomes 0x02010000, which lies in
        /// memory as 00 00 01 02.
        /// </summary>
        public static uint Int(uint v) { return (uint)IPAddress.HostToNetworkOrder((int)v); }
        /// <summary>
        /// The same for 16 bits: an lrecl of 80 (0x0050) becomes 0x5000, stored as the bytes 00 50.
        /// </summary>
        public static ushort Short(ushort v) { return (ushort)IPAddress.HostToNetworkOrder((short)v); }
        public static MFRoute Route(uint trType, uint remCall)
        {
            MFRoute r;
            r.TrType = Int(trType);
            r.RemCll = Int(remCall);
            return r;
        }
    }

    /// <summary>
    /// Pack = 1 leaves no padding between fields, and CharSet.Ansi marshals each char of the
    /// ByValArray fields as one byte, so SizeConst counts bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct UndefTransParamMF
    {
        public MFRoute GeneralInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.LARGE)]
        public char[] path;

        public UndefTransParamMF(uint trType, uint remCall, string path)
        {
            GeneralInfo = MFOrder.Route(trType, remCall);
            // The out parameter replaces the field's array, and the length passed repeats the
            // field's SizeConst.
            RemoteManager.FillStringValue(out this.path, path, TPConstants.LARGE);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct CommTransParamMF
    {
        public MFRoute GeneralInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.LARGE)]
        public char[] subpath;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.FORMAT)]
        public char[] recfm;
        public ushort lrecl;
        public ushort blksize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.ADDPARAMS)]
        public char[] addparams;

        public CommTransParamMF(uint trType, uint remCall, string recfm, ushort lrecl, ushort blksize, string addparams, string subpath)
        {
            GeneralInfo = MFOrder.Route(trType, remCall);
            RemoteManager.FillStringValue(out this.subpath, subpath, TPConstants.LARGE);
            RemoteManager.FillStringValue(out this.recfm, recfm, TPConstants.FORMAT);
            this.lrecl = MFOrder.Short(lrecl);
            this.blksize = MFOrder.Short(blksize);
            RemoteManager.FillStringValue(out this.addparams, addparams, TPConstants.ADDPARAMS);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct MQTransParamMF
    {
        public MFRoute GeneralInfo;
        /// <summary>
        /// StructVer and MQS_Type are single bytes, so they are stored without conversion and, with
        /// Pack = 1, sit right after GeneralInfo.
        /// </summary>
        public byte StructVer;
        public byte MQS_Type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.LARGE)]
        public char[] SubPath;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.PUTGETQUEUE)]
        public char[] QMName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.PUTGETQUEUE)]
        public char[] PQName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.PUTGETQUEUE)]
        public char[] GQName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.FORMAT)]
        public char[] Format;
        public ushort LocalCodeTable;
        public ushort RemoteCodeTable;
        public uint WaitInterval;
        public uint TransportType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.CONN)]
        public char[] ConnName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.CHANNEL)]
        public char[] Channel;

        public MQTransParamMF(uint trType, uint remCall, byte structVer, byte mqsType, string qmName, string pqName, string gqName,
            string format, ushort localCodeTable, ushort remoteCodeTable, uint waitInterval, byte[] transportType,
            string connName, string channel, string subPath)
        {
            GeneralInfo = MFOrder.Route(trType, remCall);
            StructVer = structVer;
            MQS_Type = mqsType;
            RemoteManager.FillStringValue(out SubPath, subPath, TPConstants.LARGE);
            RemoteManager.FillStringValue(out QMName, qmName, TPConstants.PUTGETQUEUE);
            RemoteManager.FillStringValue(out PQName, pqName, TPConstants.PUTGETQUEUE);
            RemoteManager.FillStringValue(out GQName, gqName, TPConstants.PUTGETQUEUE);
            RemoteManager.FillStringValue(out Format, format, TPConstants.FORMAT);
            LocalCodeTable = MFOrder.Short(localCodeTable);
            RemoteCodeTable = MFOrder.Short(remoteCodeTable);
            WaitInterval = MFOrder.Int(waitInterval);
            // BitConverter reads the first four bytes in host order and throws for a null or
            // shorter array, then MFOrder.Int swaps them. On a little-endian host the bytes 01 02
            // 03 04 read as 0x04030201, become 0x01020304 and are stored as 04 03 02 01, the array
            // reversed.
            TransportType = MFOrder.Int(BitConverter.ToUInt32(transportType, 0));
            RemoteManager.FillStringValue(out ConnName, connName, TPConstants.CONN);
            RemoteManager.FillStringValue(out Channel, channel, TPConstants.CHANNEL);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct DirTransParamMF
    {
        public MFRoute GeneralInfo;
        /// <summary>
        /// WaitInterval comes before Path here, while in MQTransParamMF it follows the code tables,
        /// so each struct has its own order.
        /// </summary>
        public uint WaitInterval;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.LARGE)]
        public char[] Path;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.LARGE)]
        public char[] SubPath;

        public DirTransParamMF(uint trType, uint remCall, uint waitInterval, string path, string subPath)
        {
            GeneralInfo = MFOrder.Route(trType, remCall);
            WaitInterval = MFOrder.Int(waitInterval);
            RemoteManager.FillStringValue(out Path, path, TPConstants.LARGE);
            RemoteManager.FillStringValue(out SubPath, subPath, TPConstants.LARGE);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct DatasetTransParamMF
    {
        public MFRoute GeneralInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.FORMAT)]
        public char[] recfm;
        public ushort lrecl;
        public ushort blksize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.VOLSER)]
        public char[] volser;
        /// <summary>
        /// With Pack = 1 the one-byte alcunit is followed directly by the uint primaryUnitCount,
        /// with no alignment gap.
        /// </summary>
        public byte alcunit;
        public uint primaryUnitCount;
        public uint secondaryUnitCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.ADDPARAMS)]
        public char[] addparams;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.LARGE)]
        public char[] datasetName;

        public DatasetTransParamMF(uint trType, uint remCall, string recfm, ushort lrecl, ushort blksize, string volser,
            byte alcunit, int primaryUnitCount, int secondaryUnitCount, string addparams, string datasetName)
        {
            GeneralInfo = MFOrder.Route(trType, remCall);
            RemoteManager.FillStringValue(out this.recfm, recfm, TPConstants.FORMAT);
            this.lrecl = MFOrder.Short(lrecl);
            this.blksize = MFOrder.Short(blksize);
            RemoteManager.FillStringValue(out this.volser, volser, TPConstants.VOLSER);
            this.alcunit = alcunit;
            // Counts arrive as int; in the default unchecked context the cast keeps the bits, so
            // -1 becomes 0xFFFFFFFF, which byte swapping leaves unchanged.
            this.primaryUnitCount = MFOrder.Int((uint)primaryUnitCount);
            this.secondaryUnitCount = MFOrder.Int((uint)secondaryUnitCount);
            RemoteManager.FillStringValue(out this.addparams, addparams, TPConstants.ADDPARAMS);
            RemoteManager.FillStringValue(out this.datasetName, datasetName, TPConstants.LARGE);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct ExternTransParamMF
    {
        public MFRoute GeneralInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.LARGE)]
        public char[] dllname;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.LARGE)]
        public char[] path;

        public ExternTransParamMF(uint trType, uint remCall, string dllname, string path)
        {
            GeneralInfo = MFOrder.Route(trType, remCall);
            RemoteManager.FillStringValue(out this.dllname, dllname, TPConstants.LARGE);
            RemoteManager.FillStringValue(out this.path, path, TPConstants.LARGE);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct KeyDBTransParamMF
    {
        public MFRoute GeneralInfo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.LARGE)]
        public char[] dllName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.PLAN)]
        public char[] schemaName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.PLAN)]
        public char[] subsysName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = TPConstants.PLAN)]
        public char[] planName;

        // Тип маршрута 2064 (хранилище ключевой информации) задаётся самой записью
        public KeyDBTransParamMF(uint remCall, string dllName, string schemaName, string subsysName, string planName)
        {
            // 2064 is 0x810, so the record starts with the type bytes 00 00 08 10 in mainframe
            // order.
            GeneralInfo = MFOrder.Route(2064, remCall);
            RemoteManager.FillStringValue(out this.dllName, dllName, TPConstants.LARGE);
            RemoteManager.FillStringValue(out this.schemaName, schemaName, TPConstants.PLAN);
            RemoteManager.FillStringValue(out this.subsysName, subsysName, TPConstants.PLAN);
            RemoteManager.FillStringValue(out this.planName, planName, TPConstants.PLAN);
        }
    }
}
