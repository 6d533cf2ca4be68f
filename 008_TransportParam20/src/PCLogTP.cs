/*
 * Holds the settings of a route tagged with type code 2053 that handles administrative
 * notifications. These are the DLL to load, whether events are logged and messages shown, the log
 * name, whether sounds play, and one sound string each for error, start, stop, warning and
 * notification. The name-only constructor supplies defaults, while the full constructor takes
 * every value from its arguments.
 */
namespace TransportParam_2_0
{
    [RouteType(2053)]
    class PCLogTP : PCUndefTP
    {
        private string _dllname;
        public string DllName
        {
            get { return _dllname; }
            set { _dllname = value; }
        }

        /// <summary>
        /// LogEvents, ShowMessages and PlaySound are ints rather than bools. The defaults use 1 for
        /// LogEvents and 0 for ShowMessages, but nothing here restricts the fields to those two
        /// values.
        /// </summary>
        private int _logevents;
        public int LogEvents
        {
            get { return _logevents; }
            set { _logevents = value; }
        }

        private int _showmes;
        public int ShowMessages
        {
            get { return _showmes; }
            set { _showmes = value; }
        }

        private string _logname;
        public string LogName
        {
            get { return _logname; }
            set { _logname = value; }
        }

        private int _playsound;
        public int PlaySound
        {
            get { return _playsound; }
            set { _playsound = value; }
        }
        
        private string _error;
        public string ErrorSound
        {
            get { return _error; }
            set { _error = value; }
        }

        private string _start;
        public string StartSound
        {
            get { return _start; }
            set { _start = value; }
        }

        private string _stop;
        public string StopSound
        {
            get { return _stop; }
            set { _stop = value; }
        }

        private string _warning;
        public string WarningSound
        {
            get { return _warning; }
            set { _warning = value; }
        }

        private string _notification;
        public string NotificationSound
        {
            get { return _notification; }
            set { _notification = value; }
        }



        /// <summary>
        /// The defaults load "KC_AdmNotify.dll", log events (1) to the log named "Application" and
        /// turn messages off (0). PlaySound stays 0 and all five sound strings stay null until
        /// assigned.
        /// </summary>
        public PCLogTP(string name) : base(name)
        {
            Description = "Обработка административных уведомлений";
            DllName = "KC_AdmNotify.dll";
            ShowMessages = 0;
            LogEvents = 1;
            LogName = "Application";
        }

        public PCLogTP(string name, string path, int rc, string dll, int logevents, int showmes, string logname, int playsound, string error, string start, string stop, string warning, string notification)
            : base(name, path, rc)
        {
            Description = "Обработка административных уведомлений";
            DllName = dll;
            LogEvents = logevents;
            ShowMessages = showmes;
            LogName = logname;
            PlaySound = playsound;
            ErrorSound = error;
            StartSound = start;
            StopSound = stop;
            WarningSound = warning;
            NotificationSound = notification;
        }

    }
}
