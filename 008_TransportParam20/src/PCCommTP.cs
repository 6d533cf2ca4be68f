/*
 * Holds record format, record length, block size and extra parameters for a route tagged with type
 * code 1 that exchanges data through Personal Communications.
 */
namespace TransportParam_2_0
{
    [RouteType(1)]
    class PCCommTP : PCUndefTP
    {
        private string _recfm;
        public string recfm
        {
            get { return _recfm; }
            set { _recfm = value; }
        }
        /// <summary>
        /// Record length and block size are nullable ints. Both constructors give them a value, so
        /// null appears only if a caller assigns it afterwards.
        /// </summary>
        private int? _lrecl;
        public int? lrecl
        {
            get { return _lrecl; }
            set { _lrecl = value; }
        }
        private int? _blk;
        public int? Blksize
        {
            get { return _blk; }
            set { _blk = value; }
        }

        private string _addparams;
        public string AdditionalParams
        {
            get { return _addparams; }
            set { _addparams = value; }
        }

        public PCCommTP(string name) : base(name)
        {
            // The name-only constructor starts both lengths at 0 rather than null and sets RemCall
            // to 1. The full constructor instead passes rc to the base.
            lrecl = 0;
            Blksize = 0;
            Description = "Обмен данными через Personal Communications";
            RemCall = 1;
        }
        /// <summary>
        /// lrecl and blk are ushort parameters, so only 0 to 65535 can be passed; each value is
        /// widened to int? on assignment.
        /// </summary>
        public PCCommTP(string name, string path, int rc, string recfm, ushort lrecl, ushort blk, string addparams): base (name, path, rc)
        {
            this.recfm = recfm;
            this.lrecl = lrecl;
            this.Blksize = blk;
            this.AdditionalParams = addparams;
            Description = "Обмен данными через Personal Communications";
        }
    }


}
