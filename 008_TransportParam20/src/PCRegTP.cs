/*
 * Describes a route tagged with type code 3 that reads and writes data in the Windows registry,
 * keeping a node identifier in addition to the base values.
 */
namespace TransportParam_2_0
{
    [RouteType(3)]
    class PCRegTP : PCUndefTP
    {
        string _nodeid;
        public string NodeID
        {
            get { return _nodeid; }
            set { _nodeid = value; }
        }
        
        public PCRegTP (string name) : base(name)
        {
            // The name-only form gives Path and NodeID empty strings rather than null and sets
            // RemCall to 1.
            Name = name;
            Description = "Чтение/запись данных в реестр Windows";
            Path = "";
            RemCall = 1;
            NodeID = "";
        }
        public PCRegTP (string name, string path, int rc, string nodeid)
            : base(name, path, rc)
        {
            Name = name;
            Description = "Чтение/запись данных в реестр Windows";
            Path = path;
            RemCall = rc;
            NodeID = nodeid;
        }
    }
}
