/*
 * Holds the settings of a route of type 2 (exchange over MQ Series) as plain properties, on top of
 * the name, path and RemCall from PCUndefTP. The name-only constructor leaves the queue and
 * channel names null. It sets the description, a zeroed four-byte transport type and zero for the
 * three nullable numbers. The full constructor takes every value, widening the byte MQ type and
 * the ushort code tables to int.
 */
namespace TransportParam_2_0
{
    [RouteType(2)]
    class PCMQTransParam : PCUndefTP
    {
        private int _mqstype;
        public int MQSType
        {
            get { return _mqstype; }
            set { _mqstype = value; }
        }
        private string _manager;
        public string QueueManager
        {
            get { return _manager; }
            set { _manager = value; }
        }
        private string _put;
        public string PutQueue
        {
            get { return _put; }
            set { _put = value; }
        }
        private string _get;
        public string GetQueue
        {
            get { return _get; }
            set { _get = value; }
        }
        private string _format;
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }
        private string _conn;
        public string ConnectionName
        {
            get { return _conn; }
            set { _conn = value; }
        }
        private string _channel;
        public string ChannelName
        {
            get { return _channel; }
            set { _channel = value; }
        }
        /// <summary>
        /// Nullable, yet both constructors assign a number, so null only comes from a later set.
        /// </summary>
        private int? _wi;
        public int? WaitInterval
        {
            get { return _wi; }
            set { _wi = value; }
        }
        private int? _lct;
        public int? LocalCodeTable
        {
            get { return _lct; }
            set { _lct = value; }
        }
        private int? _rct;
        public int? RemoteCodeTable
        {
            get { return _rct; }
            set { _rct = value; }
        }
        private byte[] _tt;
        public byte[] MQTransportType
        {
            get { return _tt; }
            set { _tt = value; }
        }

        public PCMQTransParam(string name) : base(name)
        {
            Description = "Обмен данными через MQ Series";
            // Four zero bytes are enough for a 32-bit read such as BitConverter.ToUInt32(tt, 0) in
            // MQTransParamMF.
            MQTransportType = new byte[4];
            WaitInterval = 0;
            LocalCodeTable = 0;
            RemoteCodeTable = 0;
        }

        public PCMQTransParam(string name, string path, int rc, byte mqstype, string manager, string put, string get,
            string format, ushort lct, ushort rct, int wait, byte[] tt, string conn, string channel)
            : base(name, path, rc)
        {
            Description = "Обмен данными через MQ Series";
            MQSType = mqstype;
            QueueManager = manager;
            PutQueue = put;
            GetQueue = get;
            Format = format;
            LocalCodeTable = lct;
            RemoteCodeTable = rct;
            WaitInterval = wait;
            // The caller's array is stored by reference, so later changes to it show through
            // MQTransportType.
            MQTransportType = tt;
            ConnectionName = conn;
            ChannelName = channel;
        }
    }
}
