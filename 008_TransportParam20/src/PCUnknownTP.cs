/*
 * Stands for a route of any other kind. Its RouteType tag carries no code, so the transfer type is
 * stored in TransferType instead, alongside a DLL name and a schema.
 */
namespace TransportParam_2_0
{
    [RouteType]
    class PCUnknownTP : PCUndefTP
    {
        private string _dllname;
        public string DllName
        {
            get { return _dllname; }
            set { _dllname = value; }
        }

        private int _transferType;
        public int TransferType
        {
            get { return _transferType; }
            set { _transferType = value; }
        }
        private string _schema;
        public string Schema
        {
            get { return _schema; }
            set { _schema = value; }
        }

        /// <summary>
        /// Unlike the other route classes, even the name-only constructor needs the transfer type.
        /// Neither constructor sets Schema, so it starts null.
        /// </summary>
        public PCUnknownTP(string name, int transfertype) : base(name)
        {
            Description = "Другой маршрут";
            TransferType = transfertype;
        }

        public PCUnknownTP(string name, string path, int rc, string dll, int tt)
            : base(name, path, rc)
        {
            Description = "Другой маршрут";
            DllName = dll;
            TransferType = tt;
        }
    }
}
