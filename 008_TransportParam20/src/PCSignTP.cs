/*
 * Holds the settings of a route tagged with type code 2054 that computes or checks document
 * signatures. It stores the DLL, a key unit type, options and the archive-in, archive-out and
 * trash locations, plus block size, extra parameters and a sub-path in private properties. The
 * name-only constructor supplies defaults, while the full constructor copies its arguments.
 */
namespace TransportParam_2_0
{
    [RouteType(2054)]
    class PCSignTP : PCUndefTP
    {
        private string _dllName;
        public string DllName
        {
            get { return _dllName; }
            set { _dllName = value; }
        }

        private int _keyUT;

        public int KeyUnitType
        {
            get { return _keyUT; }
            set { _keyUT = value; }
        }
        private int _blk;

        /// <summary>
        /// Blksize, AdditionalParams and SubPath are private, so only code inside this class can
        /// read or set them. Of these three, the full constructor fills Blksize and
        /// AdditionalParams.
        /// </summary>
        private int Blksize
        {
            get { return _blk; }
            set { _blk = value; }
        }
        private string _addparams;

        private string AdditionalParams
        {
            get { return _addparams; }
            set { _addparams = value; }
        }
        private string _subpath;

        private string SubPath
        {
            get { return _subpath; }
            set { _subpath = value; }
        }
        private int _opts;

        public int Options
        {
            get { return _opts; }
            set { _opts = value; }
        }

        private string _archin;

        public string ArchiveIn
        {
            get { return _archin; }
            set { _archin = value; }
        }

        private string _archout;

        public string ArchiveOut
        {
            get { return _archout; }
            set { _archout = value; }
        }

        private string _trash;

        public string Trash
        {
            get { return _trash; }
            set { _trash = value; }
        }

        public PCSignTP(string name)
            : base(name)
        {
            Description = "Вычисление/проверка подписи документов";
            DllName = "DocSignc.dll";
            // By default the archive, trash and path settings all hold the same marker string
            // ":Отключено" ("disabled"), Options is 15 and KeyUnitType is 4. Blksize stays 0 and
            // AdditionalParams stays null.
            ArchiveIn = ":Отключено";
            ArchiveOut = ":Отключено";
            Trash = ":Отключено";
            Path = ":Отключено";
            Options = 15;
            KeyUnitType = 4;

        }

        /// <summary>
        /// blk is a short parameter, so -32768 to 32767 can be passed; the value is widened to int
        /// for Blksize.
        /// </summary>
        public PCSignTP(string name, string path, int rc, string dll, int keyUT, short blk, string addparams, int opt, string archin, string archout, string trash)
            : base(name, path, rc)
        {
            Description = "Вычисление/проверка подписи документов";
            DllName = dll;
            KeyUnitType = keyUT;
            Blksize = blk;
            AdditionalParams = addparams;
            Options = opt;
            ArchiveIn = archin;
            ArchiveOut = archout;
            Trash = trash;
        }
    }
}
