/*
 * Describes a generic "other" route tagged with type code 16 that stores only a DLL name. The
 * name-only constructor leaves DllName null, while the full constructor copies it from dll.
 */
namespace TransportParam_2_0
{
    [RouteType(16)]
    class PCExternTP : PCUndefTP
    {
        private string _dllName;
        public string DllName
        {
            get { return _dllName; }
            set { _dllName = value; }
        }
        
        public PCExternTP(string name) : base(name)
        {
            Description = "Другой маршрут";
        }

        public PCExternTP(string name, string path, int rc, string dll) : base (name, path, rc)
        {
            Description = "Другой маршрут";
            DllName = dll;
        }

    }
}
