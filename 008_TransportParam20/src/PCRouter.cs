/*
 * Holds the connection settings of one router entry: channel and connection names, input and
 * output queues, queue manager, a numeric MQS type, a transport-type byte array and an
 * optimized-route string. It also keeps a wait interval and short and long retry counts and
 * intervals. Unlike the route classes, it has no base class or RouteType tag, and its only
 * constructor requires every value. The wait and retry values are nullable, so a caller can pass
 * null where a value is absent.
 */
namespace TransportParam_2_0
{
    class PCRouter
    {
        private string _channelname;
        public string ChannelName
        {
            get { return _channelname; }
            set { _channelname = value; }
        }
        private string _conn;
        public string ConnectionName
        {
            get { return _conn; }
            set { _conn = value; }
        }
        private string _input;
        public string InputQueue
        {
            get { return _input; }
            set { _input = value; }
        }
        private int _mqst;
        public int MQSType
        {
            get { return _mqst; }
            set { _mqst = value; }
        }
        /// <summary>
        /// MQTransportType stores the array reference it is given without copying it, so later
        /// changes made through the caller's reference show here too.
        /// </summary>
        private byte[] _tt;
        public byte[] MQTransportType
        {
            get { return _tt; }
            set { _tt = value; }
        }
        private string _opt;
        public string OptimizedRoute
        {
            get { return _opt; }
            set { _opt = value; }
        }
        private string _output;
        public string OutputQueue
        {
            get { return _output; }
            set { _output = value; }
        }
        private string _manager;
        public string QueueManager
        {
            get { return _manager; }
            set { _manager = value; }
        }
        private int ? _wi;
        public int? WaitInterval
        {
            get { return _wi; }
            set { _wi = value; }
        }
        private int? _sret;
        public int? ShortRetryCount
        {
            get { return _sret; }
            set { _sret = value; }
        }
        private int? _si;
        public int? ShortRetryInterval
        {
            get { return _si; }
            set { _si = value; }
        }
        private int? _lret;
        public int? LongRetryCount
        {
            get { return _lret; }
            set { _lret = value; }
        }
        private int? _li;
        public int? LongRetryInterval
        {
            get { return _li; }
            set { _li = value; }
        }

        /// <summary>
        /// Arguments are positional and several share a type, such as the five int? wait and retry
        /// values. A swapped argument therefore compiles without error and lands in the wrong
        /// property.
        /// </summary>
        public PCRouter (string channel, string conn, string input, 
            int mqst, byte[] tt, string opt, string output, string manager, 
            int? wi, int? sret, int? si, int? lret, int? li)
        {
            ChannelName = channel;
            ConnectionName = conn;
            InputQueue = input;
            MQSType = mqst;
            MQTransportType = tt;
            OptimizedRoute = opt;
            OutputQueue = output;
            QueueManager = manager;
            WaitInterval = wi;
            ShortRetryCount = sret;
            ShortRetryInterval = si;
            LongRetryInterval = li;
            LongRetryCount = lret;
        }
        
      
        

    }
}
