/*
 * Describes a route tagged with type code 2058 that registers channels in an authentication
 * module, which is identified by the DLL name it stores.
 */
namespace TransportParam_2_0
{
    [RouteType(2058)]
    class PCAuthTP : PCUndefTP
    {
        private string _dllname;
        public string DllName
        {
            get { return _dllname; }
            set { _dllname = value; }
        }

        public PCAuthTP(string name)
            : base(name)
        {
            Description = "Регистрация каналов в модуле аутентификации";
            // The default DLL name depends on Program.UseMF at construction time: "//REGAUTH" when
            // it is true, "RegAuth.dll" otherwise. Changing the flag later does not alter existing
            // instances.
            if (Program.UseMF)
                DllName = "//REGAUTH";
            else
                DllName = "RegAuth.dll";
        }

        public PCAuthTP(string name, string path, int rc, string dll) : base (name, path, rc)
        {
            Description = "Регистрация каналов в модуле аутентификации";
            DllName = dll;
        }



    }
}
