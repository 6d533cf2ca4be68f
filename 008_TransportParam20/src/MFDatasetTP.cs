/*
 * Holds the parameters of a route that reads and writes data sets: record format, record length,
 * block size, volume serial, allocation unit with primary and secondary unit counts, extra
 * parameters and the data set name. The class is tagged with route type code 5 and extends
 * PCUndefTP, which receives the name, path and remote-call value through its constructors. A
 * caller can build an instance from a name and fill the properties later, or pass every value at
 * once to the full constructor.
 */
namespace TransportParam_2_0
{
    [RouteType(5)]
    class MFDatasetTP : PCUndefTP
    {
        private string _recfm;
        public string Recfm
        {
            get { return _recfm; }
            set { _recfm = value; }
        }

        private int _lrecl;
        public int Lrecl
        {
            get { return _lrecl; }
            set { _lrecl = value; }
        }

        private int _blksize;
        public int Blksize
        {
            get { return _blksize; }
            set { _blksize = value; }
        }
        private string _volser;
        public string Volser
        {
            get { return _volser; }
            set { _volser = value; }
        }

        private int _alcunit;
        public int Alcunit
        {
            get { return _alcunit; }
            set { _alcunit = value; }
        }

        private int _primaryUnitCount;
        public int PrimaryUnitCount
        {
            get { return _primaryUnitCount; }
            set { _primaryUnitCount = value; }
        }

        private int _secondaryUnitCount;
        public int SecondaryUnitCount
        {
            get { return _secondaryUnitCount; }
            set { _secondaryUnitCount = value; }
        }

        private string _addparams;
        public string AdditionalParams
        {
            get { return _addparams; }
            set { _addparams = value; }
        }

        private string _dsname;
        public string DatasetName
        {
            get { return _dsname; }
            set { _dsname = value; }
        }

        public MFDatasetTP(string name) : base(name)
        {
            Description = "Чтение/запись наборов данных";
            // The name-only constructor sets Alcunit to 0 explicitly, and the other int fields
            // also keep their default of 0. The string fields stay null until they are assigned.
            Alcunit = 0;
        }

        /// <summary>
        /// alcunit is a byte parameter, so only 0 to 255 can be passed here. The value is widened
        /// to int when it is assigned to Alcunit.
        /// </summary>
        public MFDatasetTP(string name, string path, int rc, string recfm, int lrecl,
            int blksize, string volser, byte alcunit, int puc, int suc, string addparams, string dname)
            : base(name, path, rc)
        {
            Description = "Чтение/запись наборов данных";
            Recfm = recfm;
            Lrecl = lrecl;
            Blksize = blksize;
            Volser = volser;
            Alcunit = alcunit;
            PrimaryUnitCount = puc;
            SecondaryUnitCount = suc;
            AdditionalParams = addparams;
            DatasetName = dname;
        }


    }
}
