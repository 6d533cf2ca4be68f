/*
 * Describes a route tagged with type code 4 that reads and writes files in a directory. Besides
 * the base values it keeps one WaitInterval, which the name-only constructor sets to 0.
 */
namespace TransportParam_2_0
{
    [RouteType(4)]
    class PCDirTP : PCUndefTP
    {
        private int _tOut;
        public int WaitInterval
        {
            get { return _tOut; }
            set { _tOut = value;}
        }

        public PCDirTP (string name) : base(name)
        {
            WaitInterval = 0;
            Description = "Чтение/запись файлов в каталог";
        }

        public PCDirTP(string name, string path, int rc, int wait) : base(name, path, rc)
        {
            Description = "Чтение/запись файлов в каталог";
            WaitInterval = wait;
        }
    }
}
