/*
 * Describes a route tagged with type code 2055 that encrypts data with Windows algorithms, storing
 * a DLL name and an int Options value.
 */
namespace TransportParam_2_0
{
    [RouteType(2055)]
    class PCWinEncryptTP : PCUndefTP
    {
        private string _dllname;
        public string DllName
        {
            get { return _dllname; }
            set { _dllname = value; }
        }

        private int _options;
        public int Options
        {
            get { return _options; }
            set { _options = value; }
        }

        public PCWinEncryptTP (string name) : base (name)
        {
            Description = "Шифрование данных алгоритмами Windows";
            // By default Options is 5 and the DLL is "WinCrypt.dll". The full constructor takes
            // both values from its arguments instead.
            Options = 5;
            DllName = "WinCrypt.dll";
        }

        public PCWinEncryptTP(string name, string path, int rc, string dll, int opt)
            : base(name, path, rc)
        {
            Description = "Шифрование данных алгоритмами Windows";
            DllName = dll;
            Options = opt;
        }
    }
}
