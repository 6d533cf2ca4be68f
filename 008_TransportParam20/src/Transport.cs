/*
 * Describes each kind of transport route as a class of string properties, one per parameter,
 * tagged with two attributes. routeATT gives the class a name, a description, a numeric route type
 * and a local flag. RouteNameDiscriptionList gives an ordered list of parameter names and a Shift
 * number. The type numbers match the cases of Form1.ShowData, which picks the panel to show from
 * them, and Form1.FillTextBox reads properties by name through reflection. Every route class
 * derives from systemrouteATT.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using System.ComponentModel;


namespace TransportParam_2_0
{
    /// <summary>
    /// Данные о транспортных параметрах
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RouteNameDiscriptionList : Attribute
    {
       
         /// <summary>
         /// Backing list shared by RouteName_DescriptionList and RouteNames, so setting either one
         /// replaces what both return.
         /// </summary>
         private List<string> list;
        /// <summary>
        /// Stored exactly as given. The classes below set 0, 250000, 500000 or 750000.
        /// </summary>
        private int shift;
        /// <summary>
        /// Hands out the list itself, so changes made through this property change the attribute's
        /// data.
        /// </summary>
        public List<string> RouteName_DescriptionList
        {
            get
            {
                return list;
            }
            set
            {
                list = value;
            }
        }
        /// <summary>
        /// Attribute arguments can only be constants, typeof results or one-dimensional arrays of
        /// them, so the route classes fill the list through this string[] property. The setter
        /// copies the array into a new list and the getter returns a new array, so later changes to
        /// either array do not reach the list. Null passes through as null.
        /// </summary>
        public string[] RouteNames
        {
            get { return list == null ? null : list.ToArray(); }
            set { list = value == null ? null : new List<string>(value); }
        }
        public int Shift
        {
            get { return shift; }
            set{ shift=value;}
        }
    }
    /// <summary>
    /// Общие данные для транспортных параметров
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class routeATT : Attribute
    {
        /// <summary>
        /// Plain fields behind the named arguments of routeATT. When an argument is omitted they
        /// stay null, 0 or false.
        /// </summary>
        private string var_name,
                        description;
        /// <summary>
        /// Route type number. The same values choose the panel in Form1.ShowData, and routeRMQ and
        /// Route0 both use 0.
        /// </summary>
        private int typeofroute;
        /// <summary>
        /// Only routeRMQ sets IsLocal true; every other class below sets it false.
        /// </summary>
        private bool is_local;

        public string Name
        {
            get { return var_name; }
            set { var_name=value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public int TypeOfRoute
        {
            get { return typeofroute; }
            set { typeofroute = value; }
        }
        public bool IsLocal
        {
            get { return is_local; }
            set { is_local = value; }
        }
    }
    /// <summary>
    /// Параметры транспорта RMQ
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[]{
"MQmanager",
"OptimizationRoute",
"MQSTransportType",
"TransportType ",
"InputQueue",
"OutputQueue",
"ChannelName",
"ConnectionName",
"WaitInterval",
"ShortRetryInterval",
"LongRetryInterval",
"ShortRetryCount",
"LongRetryCount"},
Shift=0)]

    [routeATT(Name="routeRMQ",Description="Параметры транспорта RMQ",TypeOfRoute =0, IsLocal =true)]
    class routeRMQ : systemrouteATT
    {
        // Parameters of the router itself. The thirteen list entries name the thirteen properties
        // in declaration order, and the TransportType entry keeps its trailing space as part of
        // the string.
        private string mQRegistryPath;	        //Directory for RMQ registry          
        private string optimizationroute;		//Optimization route
        private string mQSTransportType;	    //Type of transport RMQ            
        private string transportType;	        //Transport type      
        private string inputQueue;		        //Input Queue
        private string outputQueue;
        private string channelName;
        private string connectionName;
        private string waitInterval;
        // Intervals and counts are kept as strings like every other value here, with no parsing or
        // range check in this class.
        private string shortRetryInterval;
        private string longRetryInterval;
        private string shortRetryCount;
        private string longRetryCount;

        // Exposed as MQmanager, the name used in the attribute list, while the field is called
        // mQRegistryPath.
        public string MQmanager
        {
            get { return mQRegistryPath; }
            set { mQRegistryPath = value; }
        }

        public string OptimizationRoute
        {
            get { return optimizationroute; }
            set { optimizationroute = value; }
        }
        public string MQSTransportType
        {
            get { return mQSTransportType; }
            set { mQSTransportType = value; }
        }
        public string TransportType
        {
            get { return transportType; }
            set { transportType = value; }
        }
        public string InputQueue
        {
            get { return inputQueue; }
            set { inputQueue = value; }
        }
        public string OutputQueue
        {
            get { return outputQueue; }
            set { outputQueue = value; }
        }
        public string ChannelName
        {
            get { return channelName; }
            set { channelName = value; }
        }
        public string ConnectionName
        {
            get { return connectionName; }
            set { connectionName = value; }
        }
        public string WaitInterval
        {
            get { return waitInterval; }
            set { waitInterval = value; }
        }
        public string ShortRetryInterval
        {
            get { return shortRetryInterval; }
            set { shortRetryInterval = value; }
        }
        public string LongRetryInterval
        {
            get { return longRetryInterval; }
            set { longRetryInterval = value; }
        }
        public string ShortRetryCount
        {
            get { return shortRetryCount; }
            set { shortRetryCount = value; }
        }
        public string LongRetryCount
        {
            get { return longRetryCount; }
            set { longRetryCount = value; }
        }
    }
    /// <summary>
    /// Параметры транспорта дискового файла на z/OS
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"NodeID",
"TransportType ",
"MQSTransportType ",
"MQmanager ",
"InputQueue",
"OutputQueue",
"ChannelName",
"ConnectionName ",
"WaitInterval ",
"Recfm ",
"lrecl ",
"Blksize ",
"Additionalparams ",
"Path ",
"RemoteCall" },
Shift = 750000)]
    [routeATT(Name = "Route0", Description = "Параметры транспорта дискового файла на z/OS", TypeOfRoute = 0, IsLocal = false)]
    class Route0 : systemrouteATT
    {
        // Fourteen fields back fourteen properties. The list has fifteen entries, the last being
        // RemoteCall, which has no property declared in this class. Several entries end in a
        // space. Shift 750000 is used by no other class.
        private string usenode;        //Direction node    
        private string transport_type;	    //Transport type     
        private string mQSTransport_type;	    //Type of transport RMQ          
        private string mQRegistryPath;	    //Directory for RMQ registry         
        private string inputQueue;		    //Input Queue        
        private string outputQueue;		    //Output Queue            
        private string channelName;		    //ChannelName           
        private string connectionName;		//ConnectionName              
        private string wait_interval;		//Wait Interval
        private string recfm;
        private string lreclValue;
        private string blksize;
        private string additionalParams;
        private string path;


        // NodeID reads and writes the usenode field.
        public string NodeID
        {
            get { return usenode; }
            set { usenode = value; }

        }
        public string TransportType
        {
            get { return transport_type; }
            set { transport_type = value; }

        }
        public string MQSTransportType
        {
            get { return mQSTransport_type; }
            set {mQSTransport_type = value; }

        }
        public string MQmanager
        {
            get { return mQRegistryPath; }
            set { mQRegistryPath = value; }

        }
        public string InputQueue
        {
            get { return inputQueue; }
            set { inputQueue = value; }

        }
        public string OutputQueue
        {
            get { return outputQueue; }
            set { outputQueue = value; }

        }

        public string ChannelName
        {
            get { return channelName; }
            set { channelName = value; }

        }
        public string ConnectionName
        {
            get { return connectionName; }
            set { connectionName = value; }

        }
        public string WaitInterval
        {
            get { return wait_interval; }
            set { wait_interval = value; }

        }
        public string Recfm
        {
            get { return recfm; }
            set { recfm = value; }

        }
        // The property name is lower-case lrecl. GetProperty without binding flags, as used by
        // FillTextBox, is case-sensitive, so a lookup must use this exact spelling.
        public string lrecl
        {
            get { return lreclValue; }
            set { lreclValue = value; }

        }
        public string Blksize
        {
            get { return blksize; }
            set { blksize = value; }

        }
        public string Additionalparams
        {
            get { return additionalParams; }
            set { additionalParams = value; }

        }
        // Path is the last property, while the list places it just before RemoteCall.
        public string Path
        {
            get { return path; }
            set { path = value; }

        }

    }
    /// <summary>
    /// Параметры транспорта дискового файла на Windows
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"TransportType",
"Path",
"RemoteCall" },
Shift = 250000)]
    [routeATT(Name="Route1",Description="Параметры транспорта дискового файла на Windows",TypeOfRoute =1, IsLocal =false)]
    class Route1 : systemrouteATT
    {
        // Only TransportType and Path are declared here. RemoteCall in the list has no property in
        // this class, and ShowData shows panel Route1 for type 1.
        private string transport_type;	    //Transport type            
        private string path;
      

        public string TransportType
        {
            get { return transport_type; }
            set { transport_type = value; }  

        }
        public string Path
        {
            get { return path; }
            set { path = value; }

        }
    }
    /// <summary>
    /// Параметры транспорта RMQ для клиентов
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] {
"MQSTransportType",
"TransportType",
"MQmanager",
"PutQueue",
"GetQueue",
"ChannelName",
"ConnectionName",
"WaitInterval",
"Format",
"LocalCodeTable",
"RemoteCodeTable"},
Shift = 250000)]
    [routeATT(Name = "Route2", Description = "Параметры транспорта RMQ для клиентов", TypeOfRoute = 2, IsLocal = false)]
    class Route2 : systemrouteATT
    {
        // Eleven properties declared in the same order as the eleven list entries, all held as
        // plain strings.
        private string mQSTransportType;	    //Type of transport RMQ            
        private string transportType;	        //Transport type      
        private string mQRegistryPath;	        //Directory for RMQ registry         
        private string putQueue;		        //Input Queue        
        private string getQueue;		        //Getput Queue            
        private string channelname;		        //ChannelName           
        private string connectionname;		    //ConnectionName              
        private string wait_interval;		    //Wait Interval
        private string format;
        private string localcodetable;
        private string remotecodetable;



        public string MQSTransportType
        {
            get { return mQSTransportType; }
            set { mQSTransportType = value; }

        }
        public string TransportType
        {
            get { return transportType; }
            set { transportType = value; }

        }
        // MQmanager again reads and writes a field named mQRegistryPath, as in routeRMQ and
        // Route0.
        public string MQmanager
        {
            get { return mQRegistryPath; }
            set { mQRegistryPath=value; }

        }
        public string PutQueue
        {
            get { return putQueue; }
            set { putQueue=value; }

        }
        public string GetQueue
        {
            get { return getQueue; }
            set { getQueue= value; }

        }
        public string ChannelName
        {
            get { return channelname; }
            set { channelname = value; }

        }
        public string ConnectionName
        {
            get { return connectionname; }
            set { connectionname = value; }

        }
        public string WaitInterval
        {
            get { return wait_interval; }
            set { wait_interval = value; }

        }
        public string Format
        {
            get { return format; }
            set { format = value; }

        }
        public string LocalCodeTable
        {
            get { return localcodetable; }
            set { localcodetable = value; }

        }
        public string RemoteCodeTable
        {
            get { return remotecodetable; }
            set { remotecodetable = value; }

        }
    }
    /// <summary>
    /// Параметры транспорта дискового файла на z/OS (для клиентов)
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"Path",
"RemoteCall" },
Shift = 250000)]
    [routeATT(Name = "Route3", Description = "Параметры транспорта дискового файла на z/OS (для клиентов)", TypeOfRoute = 3, IsLocal = false)]
    class Route3 : systemrouteATT
    {
        // Only Path is declared. The list adds RemoteCall, and ShowData shows panel Route3 for
        // type 3.
        private string path;

       

        public string Path
        {
            get { return path; }
            set { path = value; }

        }
    }
    /// <summary>
    /// Параметры транспорта RMQ для клиентов (устаревшие)
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] {
"WaitInterval",
"RemoteCall"},
Shift = 250000)]
    [routeATT(Name = "Route4", Description = "Параметры транспорта RMQ для клиентов", TypeOfRoute = 4, IsLocal = false)]
    class Route4 : systemrouteATT
    {
        // Only WaitInterval is declared, held as a string with no numeric check. ShowData shows
        // panel Route4 for type 4.
        private string wait_interval;		    //Wait Interval      

      

        public string WaitInterval
        {
            get { return wait_interval; }
            set { wait_interval = value; }

        }

    }
    /// <summary>
    /// Параметры транспорта LPP
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"Path",
"RemoteCall ",
"DllName",
"AllowSounds",
"NotifySound",
"WarningSound",
"StartSound",
"ErrorSound",
"StopSound",
"ShowMessages ",
"LogEvents",
"LogName",
"RemoteInterval",
"EventTimeout"},
Shift = 500000)]
    [routeATT(Name="Route2053",Description="Параметры транспорта LPP",TypeOfRoute=2053, IsLocal=false)]
    class Route2053 : systemrouteATT
    {
        // Thirteen properties back a fourteen-entry list. RemoteCall is the entry with no property
        // here, and the entries for RemoteCall and ShowMessages end in a space.
        private string path;        //Path                             
        private string dllname;		    //Name of dll  
        private string allowsounds;		//Allowsounds
        private string notificationsoud;		//Notification sound
        private string warningsound;		//Warning sound
        private string startsound;	            //Start sound
        private string errorsound;      //Errorsound
        private string stopsound;      //Stopsound
        private string showmessages;		//showmessages
        private string logevents;		//logevents
        private string logname;       //Logname    
        private string remoteinterval;      //remoteinterval    
        private string eventtimeout;

        // Path, DllName and every option below are plain strings, including the sound switches and
        // the logging settings.
        public string Path
        {
            get { return path; }
            set { path = value; }

        }
        // Spelled DllName here, as in most classes; Route2100 uses Dllname, and by-name lookups
        // are case-sensitive.
        public string DllName
        {
            get { return dllname; }
            set { dllname = value; }

        }
        public string AllowSounds
        {
            get { return allowsounds; }
            set { allowsounds = value; }

        }
        public string NotificationSound
        {
            get { return notificationsoud; }
            set { notificationsoud = value; }

        }
        public string WarningSound
        {
            get { return warningsound; }
            set { warningsound = value; }

        }
        public string StartSound
        {
            get { return startsound; }
            set { startsound = value; }

        }
        public string ErrorSound
        {
            get { return errorsound; }
            set { errorsound = value; }

        }
        public string StopSound
        {
            get { return stopsound; }
            set { stopsound = value; }

        }
        public string ShowMessages
        {
            get { return showmessages; }
            set { showmessages = value; }

        }
        public string LogEvents
        {
            get { return logevents; }
            set { logevents = value; }

        }
        public string LogName
        {
            get { return logname; }
            set { logname = value; }

        }
        public string RemoteInterval
        {
            get { return remoteinterval; }
            set { remoteinterval=value; }

        }
        public string EventTimeout
        {
            get { return eventtimeout; }
            set { eventtimeout=value; }

        }
    }
    /// <summary>
    /// Параметры транспорта FILESYSTEM для LPP
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"Path",
"ExArcDirPath",
"RemoteCall ",
"DllName",
},
Shift = 500000)]
    [routeATT(Name = "Route2054", Description = "Параметры транспорта FILESYSTEM для LPP", TypeOfRoute = 2054, IsLocal = false)]
    class Route2054 : systemrouteATT
    {
        // Three properties for the FILESYSTEM route, with Shift 500000 like the other LPP types.
        // The trailing comma in the attribute array is allowed by C# and adds no element, so the
        // list has four entries.
        private string path;        //Path
        private string exarcdirpath;        //Exarcdirpath
        private string dllname;		    //Name of dll
       
        // ShowData shows panel Route2054 for type 2054.
        public string Path
        {
            get { return path; }
            set { path = value; }

        }
        public string ExArcDirPath
        {
            get { return exarcdirpath; }
            set { exarcdirpath = value; }

        }        
        public string DllName
        {
            get { return dllname; }
            set { dllname = value; }

        }
        
    }
    /// <summary>
    /// Параметры транспорта ISODE для LPP
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"Path",
"RemoteCall ",
"DllName",
},
Shift = 500000)]
    [routeATT(Name = "Route2055", Description = "Параметры транспорта ISODE для LPP", TypeOfRoute = 2055, IsLocal = false)]
    class Route2055 : systemrouteATT
    {
        // Path and DllName only; the list adds RemoteCall and uses the same trailing-comma form as
        // Route2054.
        private string path;        //Path    				
        private string dllname;		    //Name of dll                        

        public string Path
        {
            get { return path; }
            set { path = value; }

        }        
        public string DllName
        {
            get { return dllname; }
            set { dllname = value; }

        }
    }
    /// <summary>
    /// Транспортные параметры Node
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"DllName"},
Shift = 500000)]
    [routeATT(Name = "Route2058", Description = "Транспортные параметры Node", TypeOfRoute = 2058, IsLocal = false)]
    class Route2058 : systemrouteATT
    {
        // DllName is the only property and the only list entry.
        private string dllname;		    //Name of dll       

        public string DllName
        {
            get { return dllname; }
            set { dllname = value; }
        }
    }
    /// <summary>
    /// Транспортные параметры TCPIP для LPP
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"Path",
"RemoteCall ",
"DllName",
},
Shift = 500000)]
    [routeATT(Name = "Route16", Description = "Транспортные параметры TCPIP для LPP", TypeOfRoute = 16, IsLocal = false)]
    class Route16 : systemrouteATT
    {
        // Path and DllName under type 16; ShowData shows panel Route16 for it.
        private string path;			    //Path
        private string dllname;
        
        public string Path
        {
            get { return path; }
            set { path = value; }

        }
        public string DllName
        {
            get { return dllname; }
            set { dllname = value; }
        }
    }
    /// <summary>
    /// Параметры транспорта DB2
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"DllName",
"SubsysName",
"SchemaName ",
"PlanName ",
"RemoteCall " },
Shift = 500000)]
    [routeATT(Name="Route2064",Description="Параметры транспорта DB2",TypeOfRoute=2064, IsLocal=false)]
    class Route2064 : systemrouteATT
    {
        // Four properties in list order, which the list follows with RemoteCall. SchemaName and
        // PlanName carry trailing spaces in the list.
        private string dllname;		    //Name of dll  
        private string subsysname;      //SubsysName
        private string schemaname;      //schemaname
        private string planname;

        // ShowData shows panel Route2064 for type 2064.
        public string DllName
        {
            get { return dllname; }
            set { dllname = value; }

        }
        public string SubsysName
        {
            get { return subsysname; }
            set { subsysname = value; }

        }
        public string SchemaName
        {
            get { return schemaname; }
            set { schemaname = value; }

        }
        public string PlanName
        {
            get { return planname; }
            set { planname = value; }

        }

    }
    /// <summary>
    /// Транспортные параметры TCPIP
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"DllName",
"SchemaName"
},
Shift = 500000)]
    [routeATT(Name = "Route999", Description = "Транспортные параметры TCPIP", TypeOfRoute = 999, IsLocal = false)]
    class Route999 : systemrouteATT
    {
        // Type 999 has no case of its own in Form1.ShowData. This class and any unknown type both
        // reach the default branch and the Route999 panel.
        private string dllname;		    //Name of dll       
        private string schemaname;      //schemaname
        public string DllName
        {
            get { return dllname; }
            set { dllname = value; }
        }
        public string SchemaName
        {
            get { return schemaname; }
            set { schemaname = value; }

        }
    }
    /// <summary>
    /// Параметры транспорта (дисковый файл  в datasetname)
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"DatasetName",
"Volser",
"Recfm",
"Lrecl",
"Blksize",
"Primary ",
"Secondary ",
"TRK/CYL",
"AdditionalParams",
"RemoteCall "},
Shift = 500000)]
    [routeATT(
        Name = "Route5",
        Description = "Параметры транспорта дискового файла (dataset)",
        TypeOfRoute = 5, IsLocal = false)]
    class Route5 : systemrouteATT
    {
        // Nine properties for a z/OS dataset route, type 5. The list has ten entries, adding
        // RemoteCall.
        private string datasetname;			    //DatasetName
        private string volser;			        //Volser
        private string recfm;
        private string lreclValue;
        private string blksize;
        private string primary;
        private string secondary;
        private string trkcyl;
        private string additionalParams;
        
        // Every value, including the Primary and Secondary sizes, is kept as a string.
        public string DatasetName
        {
            get { return datasetname; }
            set { datasetname = value; }

        }
        public string Volser
        {
            get { return volser; }
            set { volser = value; }

        }
        public string Recfm
        {
            get { return recfm; }
            set { recfm = value; }

        }
        // The property is lower-case lrecl and the next but three is TRKCYL. A reflection lookup
        // by name must use exactly these spellings, because GetProperty is case-sensitive and
        // matches no slash.
        public string lrecl
        {
            get { return lreclValue; }
            set { lreclValue = value; }

        }
        public string Blksize
        {
            get { return blksize; }
            set { blksize = value; }

        }
        public string Primary
        {
            get { return primary; }
            set { primary = value; }

        }
        public string Secondary
        {
            get { return secondary; }
            set { secondary = value; }

        }
        public string TRKCYL
        {
            get { return trkcyl; }
            set { trkcyl = value; }

        }
        public string AdditionalParams
        {
            get { return additionalParams; }
            set { additionalParams = value; }

        }
    }
    /// <summary>
    /// Транспортные параметры TCPIP для LPP с поддержкой GOST
    /// </summary>
    [RouteNameDiscriptionList(
RouteNames = new string[] { 
"ExArcDirPath",
"SignIn",
"SignOut",
"FormatIn ",
"FormatOut ",
"Dllname",
"Path",
"RemoteCall ",
"Carrier",
"Addressee",
"ArchiveIn",
"ArchiveOut",
"Trash"
},
Shift = 500000)]
    [routeATT(Name = "Route2100", Description = "Параметры транспорта LPP по TCP/IP[G]", TypeOfRoute = 2100, IsLocal = false)]
    class Route2100 : systemrouteATT
    {
        // Twelve properties back a thirteen-entry list that adds RemoteCall and orders entries
        // differently from the declarations. Type 2100 has no case in Form1.ShowData, so such a
        // route reaches the default branch and the Route999 panel.
        private string signIn;                  //SignIn
        private string signOut;                 //SignOut
        private string formatIn;                //FormatIn
        private string formatOut;               //FormatOut
        private string dllname;			        //Dllname
        private string path;			        //Path
        private string exArcDir;			    //ExArcDir
        private string carrier;                 //Carrier
        private string addressee;               //Addressee
        private string archiveIn;               //ArchiveIn
        private string archiveOut;              //ArchiveOut
        private string trash;                   //Trash

        public string SignIn
        {
            get { return signIn; }
            set { signIn = value; }

        }
        public string SignOut
        {
            get { return signOut; }
            set { signOut = value; }

        }
        public string FormatIn
        {
            get { return formatIn; }
            set { formatIn = value; }

        }
        public string FormatOut
        {
            get { return formatOut; }
            set { formatOut = value; }

        }

        // Here the name is Dllname, not DllName as in the other classes, so code that looks
        // properties up by name must treat this class separately.
        public string Dllname
        {
            get { return dllname; }
            set { dllname = value; }

        }
        public string Path
        {
            get { return path; }
            set { path = value; }

        }
        public string ExArcDirPath
        {
            get { return exArcDir; }
            set { exArcDir = value; }

        }

        // Carrier, Addressee and the three archive and trash locations are held as plain strings
        // with no check in this class.
        public string Carrier
        {
            get { return carrier; }
            set { carrier = value; }

        }
        public string Addressee
        {
            get { return addressee; }
            set { addressee = value; }

        }
        public string ArchiveIn
        {
            get { return archiveIn; }
            set { archiveIn = value; }

        }
        public string ArchiveOut
        {
            get { return archiveOut; }
            set { archiveOut = value; }

        }
        public string Trash
        {
            get { return trash; }
            set { trash = value; }
        }
    }
   



}
