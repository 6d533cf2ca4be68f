using System.Collections.Generic;

namespace TransportParam_2_0
{
    /// <summary>
    /// Маршрут типа 0 (чтение/запись файла) и основа всех маршрутов PC*TP/MF*TP.
    /// Все открытые свойства записываются в реестр (RegistryManager.WriteRouteToRegistry).
    /// </summary>
    [RouteType(0)]
    class PCUndefTP
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Each subclass constructor replaces this text with its own description.
        /// </summary>
        private string _description = "Чтение/запись файла";
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _path = "";
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        // 1 - значение по умолчанию, в реестр не пишется
        private int _remcall = 1;
        public int RemCall
        {
            get { return _remcall; }
            set { _remcall = value; }
        }

        // Значения маршрута в реестре, не объявленные его типом
        private Dictionary<string, object> _undeclared;
        public Dictionary<string, object> UndeclaredParams
        {
            // Neither constructor sets this, so it is null until assigned.
            get { return _undeclared; }
            set { _undeclared = value; }
        }

        /// <summary>
        /// Path stays "" and RemCall stays 1, the defaults above.
        /// </summary>
        public PCUndefTP(string name)
        {
            Name = name;
        }

        public PCUndefTP(string name, string path, int rc)
        {
            Name = name;
            Path = path;
            // rc is taken as given, so a loaded route may hold a value other than 1.
            RemCall = rc;
        }
    }
}
