/*
 * Holds the settings of a route tagged with type code 2064 that exchanges data with a
 * key-information store: a DLL name plus schema, subsystem and plan names. Both constructors set
 * the same Description text. Only the full constructor fills the four strings, so after the
 * name-only constructor they are null until assigned.
 */
namespace TransportParam_2_0
{
    [RouteType(2064)]
    class MFKeyDBP : PCUndefTP
    {
        private string _dllname;
        public string DllName
        {
            get { return _dllname; }
            set { _dllname = value; }
        }
        /// <summary>
        /// Данные для коннекта к DB2
        /// </summary>
        private string _schema;
        public string SchemaName
        {
            get { return _schema; }
            set { _schema = value; }
        }

        private string _subsys;
        public string SubsysName
        {
            get { return _subsys; }
            set { _subsys = value; }
        }
        private string _plan;
        public string PlanName
        {
            get { return _plan; }
            set { _plan = value; }

        }

        public MFKeyDBP (string name) : base (name)
        {
            Description = "Обмен данными с хранилищем ключевой информации";
        }
        /// <summary>
        /// The full constructor forwards name, path and rc to PCUndefTP before it copies the four
        /// strings.
        /// </summary>
        public MFKeyDBP(string name, string path, int rc, string dll, string schema, string subsys, string plan)
            : base(name, path, rc)
        {
            Description = "Обмен данными с хранилищем ключевой информации";
            DllName = dll;
            SchemaName = schema;
            SubsysName = subsys;
            PlanName = plan;
        }
    }
}
