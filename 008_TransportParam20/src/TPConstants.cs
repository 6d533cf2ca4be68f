/*
 * Shared constants and lookup lists for route editing. Each type-list entry starts with the
 * numeric type code followed by a space, and the last entry, which begins with a space, stands for
 * any other type. SetRoute relies on both rules when parsing codes, and on index 2 as the default
 * when creating a route. The MF list also offers types 5 and 2064.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TransportParam_2_0.Properties;


namespace TransportParam_2_0
{
    /// <summary>
    /// Константы и ресурсы доступные классу транспортного параметра.
    /// </summary>
    static class TPConstants
    {
        // Глобальные переменные:

        public const short CATEGORY = 852; //категория для записи в ОЖС

        // Константы для размеров полей:
        // параметра управления
        public const int PARAM_CONTROLGROUP_DESIGN_LEFT_OFFSET = 5;
        public const int PARAM_CONTROLGROUP_TOP_OFFSET = 75;

        public const string DDTBROUTER = "DD:TBROUTER";

        public const int LARGE = 260;
        public const int CONN = 263;
        public const int ADDPARAMS = 80;
        public const int PUTGETQUEUE = 48;
        public const int VOLSER = 6;
        public const int FORMAT = 9;
        public const int CHANNEL = 20;
        public const int PLAN = 9;


        // сегмент для описывания параметров маршрутов
        public static List<string> TypesEnum = new List<string> {"0 - Чтение/запись файла", "1 - Обмен данными через Personal Communications",
   "2 - Обмен данными через MQ Series", "3 - Чтение/запись данных в реестр Windows", "4 - Чтение/запись файлов в каталог", 
   "2053 - Обработка административных уведомлений", "2054 - Вычисление/проверка подписи документов", 
   "2055 - Шифрование данных алгоритмами Windows", "2058 - Регистрация каналов в модуле аутентификации",
    " Другой тип"};

        /// <summary>
        /// Prototype routes created once when the class is loaded. CreateNewRoute scans them in
        /// this order and instantiates the first whose RouteType attribute matches the requested
        /// code, through its String constructor, so every type here needs one and the first match
        /// wins if two share a code.
        /// </summary>
        public static List<Object> RouteTemplates = new List<Object> { new PCUndefTP("TEMPLATE0"), 
   new PCCommTP("TEMPLATE1"), new PCMQTransParam("TEMPLATE2"), new PCRegTP("TEMPLATE3"), new PCDirTP("TEMPLATE4"),
   new PCExternTP("TEMPLATE16"), new PCLogTP("TEMPLATE2053"), new PCSignTP("TEMPLATE2054"), 
   new PCWinEncryptTP("TEMPLATE2055"), new PCAuthTP("TEMPLATE2058"), new MFDatasetTP("TEMPLATE5"), 
   new MFKeyDBP("TEMPLATE2064")};

        //сегмент для описывания параметров маршрутов для МФ
        public static List<string> MFTypesEnum = new List<string> { "0 - Чтение/запись файла", "1 - Обмен данными через Personal Communications",
   "2 - Обмен данными через MQ Series", "3 - Чтение/запись данных в реестр Windows", "4 - Чтение/запись файлов в каталог", 
   "5 - Чтение/запись наборов данных", "2058 - Регистрация каналов в модуле аутентификации", 
    "2064 - Обмен данными с хранилищем ключевой информации", " Другой тип"};

        public static List<Object> MFRouteTemplates = new List<Object> { };
    }
}
