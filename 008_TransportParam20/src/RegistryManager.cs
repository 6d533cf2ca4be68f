/*
 * Keeps route settings under HKEY_LOCAL_MACHINE\SOFTWARE\VELVERO\Router, one subkey per route. The
 * constructor opens the Router key and the VELVERO root once, either read-only or writable, and
 * the instance methods then work through RouterKey and VELVEROKey. Loading builds a table of a
 * route key's values and then, in ConvertToRoute, picks the template class whose RouteType number
 * equals the key's TransferType and fills a new instance by reflection. Saving goes the other way.
 * WriteRouteToRegistry skips the values CheckParams flags and writes the rest, and
 * WriteRouterValues writes the Router key's own values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Reflection;

namespace TransportParam_2_0
{
    internal class RegistryManager
    {
        /// <summary>
        /// ветка реестра с маршрутами - указывает на последний подключ
        /// </summary>
        RegistryKey routerKey;

        /// <summary>
        /// Read-only or writable depending on the constructor argument. Writing or deleting through
        /// a read-only handle throws UnauthorizedAccessException.
        /// </summary>
        public RegistryKey RouterKey
        {
            get { return routerKey; }
            set { routerKey = value; }
        }

        /// <summary>
        /// корневая ветка VELVERO
        /// </summary>
        RegistryKey velveroKey;

        /// <summary>
        /// ConvertToRoute uses this key to find the Crypt_Doc subkey. It stays null if the
        /// constructor could not open it.
        /// </summary>
        public RegistryKey VELVEROKey
        {
            get { return velveroKey; }
            set { velveroKey = value; }
        }

        /// <summary>
        /// чтение реестра как администратор
        /// </summary>
        /// 
        /// true - с правами администратора на запись
        /// false - с правами пользователя на чтение
        public RegistryManager(bool acsessMode)
        {
            // true opens both keys writable, which throws SecurityException without write rights
            // to HKLM. GetRegistryRights performs the same two writable opens and only reports
            // whether they succeed.
            if (acsessMode)
            {
                try
                {
                    // OpenSubKey returns null for a missing key, so a missing SOFTWARE, VELVERO or
                    // Router branch ends in NullReferenceException, which the catch below handles
                    // like a rights failure.
                    RouterKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("VELVERO").OpenSubKey("Router", true);
                    VELVEROKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("VELVERO", true);
                }
                catch (Exception)
                {
                    ApplicationLogRecord.ShowErrorMessage(1, 3897688072, "Ошибка чтения реестра", "Не удалось открыть ветку реестра VELVERO от имени администратора");
                    ApplicationLogRecord.SendLog(1, 3897688072, "Не удалось открыть ветку реестра VELVERO от имени администратора");
                    // Application.Exit only asks the message loops to close. The constructor still
                    // returns, and any key that failed to open is left null.
                    Application.Exit();
                }
            }

            else
            {
                try
                {
                    RouterKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("VELVERO").OpenSubKey("Router");
                    VELVEROKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("VELVERO");
                    // Listing subkey names makes a missing Router key (RouterKey null) fail here,
                    // inside the try, so the error is reported at construction time.
                    String[] s = RouterKey.GetSubKeyNames();
                }
                catch (Exception)
                {
                    ApplicationLogRecord.ShowErrorMessage(1, 3897688071, "Ошибка чтения реестра", "Не удалось открыть ветку реестра VELVERO от имени пользователя");
                    ApplicationLogRecord.SendLog(1, 3897688071, "Не удалось открыть ветку реестра VELVERO от имени пользователя");
                    Application.Exit();
                }
            }
        }


        /// <summary>
        /// определяет, есть ли у текущей учетки права на выполнение записи в реестр
        /// создает открывает ключ на запись, если не выбрасывает исключение - закрывает, возвращает TRUE
        /// если исключение - возвращает FALSE
        /// </summary>
        /// <returns> возвращает, есть ли права записи</returns>
        public static bool GetRegistryRights()
        {
            // Returns true only when both writable opens succeed. A missing key (null from
            // OpenSubKey) and missing rights both land in the catch and give false.
            try
            {
                RegistryKey RK;
                RK = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("VELVERO").OpenSubKey("Router", true);
                RK = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("VELVERO", true);
                RK.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// возвращает значение ветки Router
        /// </summary>
        /// <param name="name">имя ключа</param>
        /// <returns>значение ключа</returns>
        public Object GetRouterValue(string name)
        {
                // извращение связанное с конвертацией типов реестра в тип параметра поля MQTransportType
            if (name.Equals("MQTransportType"))
            {
                // The registry holds MQTransportType as a DWORD, while routes hold it as bytes.
                // BitConverter gives the four bytes in machine order, so 1 becomes {1,0,0,0} on
                // little-endian hardware; WriteRouterValues turns them back with ToInt32.
                Object ob = RouterKey.GetValue(name);
                if (ob == null)
                    return null;
                try
                {
                    // A value of any other registry type fails the int cast and yields null, just
                    // as a missing value does above.
                    return BitConverter.GetBytes((int)ob);
                }
                catch { return null; }
            }
            else
            {
                Object ob = RouterKey.GetValue(name);
                // Other values come back as stored: null if absent, otherwise the boxed registry
                // type.
                return ob;
            }
            
        }

        /// <summary>
        /// получает список маршрутов из ветки реестра
        /// </summary>
        /// <returns>массив строковых значений, содержащий название маршрутов</returns>
        public String[] GetListOfRoutes()
        {
            // Route names are the subkey names of Router.
            return RouterKey.GetSubKeyNames();
        }

        internal string GetRegAuthData(string path)
        {
            // The segment after the last backslash is the value name; for
            // HKEY_LOCAL_MACHINE\SOFTWARE\A\B\User it is User. A path ending in a backslash gives
            // an empty name and returns "" at once. A path with no backslash uses the whole path
            // as the name.
            string key = path.Substring(path.LastIndexOf("\\") + 1);
            if (key.Length > 0)
            {
                string[] pathArr = path.Split('\\');
                RegistryKey rk = null;
                // Paths naming WOW6432Node open the 64-bit view of HKLM explicitly; other paths
                // use Registry.LocalMachine in the process's own view.
                if (path.ToUpper().Contains("WOW6432NODE"))
                    rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                else 
                    rk = Registry.LocalMachine;
                try
                {
                    // Starts at index 1 because the first segment is taken as the hive and is
                    // always replaced by HKLM. Stops before the last segment because that is the
                    // value name. For the example it opens SOFTWARE, A and B, then reads User.
                    for (int i = 1; i < pathArr.Length - 1; i++)
                    {
                        rk = rk.OpenSubKey(pathArr[i]);
                    }
                    return rk.GetValue(key).ToString();
                }
                catch
                {
                    // A missing key or value makes OpenSubKey or GetValue return null, and the
                    // resulting exception ends here with the same "" as an empty name.
                    return "";
                }
            }
            else
                return "";
        }

        /// <param name="name">имя маршрута</param>
        /// <param name="useMF">true - чтение маршрута MFile.</param>
        public int GetRouteType (string name, bool useMF)
        {
            // Convert.ToInt16 turns a missing TransferType into 0 and throws OverflowException
            // above 32767. A missing route throws NullReferenceException, because OpenSubKey
            // returns null.
            return Convert.ToInt16(RouterKey.OpenSubKey(name).GetValue("TransferType"));
        }

        /// <summary>
        /// удаление маршрута из реестра со всеми подключами
        /// </summary>
        /// <param name="name">имя маршрута</param>
        /// <param name="mf">путь чтения маршрутов - через MFile-хук или напрямую из реестра</param>
        public void DelRouteFromReg(string name, bool mf)
        {
            // необходимо получить все подключи и каждый удалить отдельно

            String[] subs = RouterKey.OpenSubKey(name).GetSubKeyNames();
            // If the route does not exist, OpenSubKey above returns null and the method throws
            // before deleting anything.
            if (subs.Length > 0)
            {
                for (int i = 0; i < subs.Length; i++)
                {
                    // The read-only handle is enough for listing names, but deleting needs a
                    // writable handle to the route, which is reopened on each pass.
                    RouterKey.OpenSubKey(name, true).DeleteSubKeyTree(subs[i]);
                }
            }

            // теперь можно спокойно и безопасно удалить ключ с маршрутом
            RouterKey.DeleteSubKey(name);

        }

        /// <summary>
        /// Метод конвертации ключа реестра в тип данных текущего маршрута
        /// <param name="rk">конвертируемый ключ реестра</param>
        /// </summary>
        public Object ConvertToRoute(RegistryKey rk)
        {
            // Set once a template's RouteType matches; that path returns from inside the loop.
            bool isKnow = false;
            PCUndefTP u;
            // Each template is cast to PCUndefTP, so every entry in TPConstants.RouteTemplates
            // must derive from it. The first template whose number matches wins.
            foreach (Object o in TPConstants.RouteTemplates)
            {
                u = (PCUndefTP)o;
                // The table is fetched again for every template, so the flag column read below
                // starts afresh for the template that matches.
                Object[,] rParams = Program.rM.GetRouteParams(rk);

                foreach (Attribute at in o.GetType().GetCustomAttributes(false))
                {
                    if (at is RouteType)
                    {
                        // The attribute's routeType field is read by reflection and passed through
                        // ToString and Int16, so the number must fit in a short.
                        int routeType = Convert.ToInt16(at.GetType().GetField("routeType").GetValue(at).ToString());
                        // The route's own number comes from Program.rM.GetRouteType(rk) and must
                        // equal the template's number for a match.
                        int val = Program.rM.GetRouteType(rk);
                        if (routeType == val)
                        {
                            isKnow = true;
                            Type[] argumentType = { typeof(string) };
                            // The chosen class needs a public constructor taking one string. It
                            // receives the full key name, such as
                            // HKEY_LOCAL_MACHINE\SOFTWARE\VELVERO\Router\R1.
                            Object[] argumentValue = { rk.Name };

                            Object r = u.GetType().GetConstructor(argumentType).Invoke(argumentValue);

                            PropertyInfo[] pis = r.GetType().GetProperties();

                            // Each public property is matched to table rows by case-insensitive
                            // name. A row that is applied gets 1 in column 2, marking it as
                            // consumed.
                            foreach (PropertyInfo pi in pis)
                            {
                                for (int i = 0; i < rParams.GetLength(0); i++)
                                {
                                    if (pi.Name.ToUpper() == ((string)rParams[i, 0]).ToUpper())
                                    {
                                        try
                                        {
                                            // A null Description keeps the constructor's value but
                                            // still marks the row as used, so it is not treated as
                                            // undeclared.
                                            if (pi.Name.Equals("Description") && rParams[i, 1] == null)
                                            {
                                                rParams[i, 2] = 1;
                                                continue;
                                            }
                                            // TransferType is never copied onto the object. The
                                            // row is only marked so that it stays out of
                                            // UndeclaredParams.
                                            if(pi.Name.Equals("TransferType"))
                                            {
                                                rParams[i,2]=1;
                                                continue;
                                            }
                                            // SetValue throws ArgumentException when the stored
                                            // type differs from the property type, for example a
                                            // REG_SZ "30" for an int property. The catch below
                                            // then handles it, and the row keeps flag 0.
                                            pi.SetValue(r, rParams[i, 1], null);
                                            rParams[i, 2] = 1;
                                        }
                                        catch (ArgumentException)
                                        {
                                            if (pi.Name.Equals("WaitInterval"))
                                            {
                                                // WaitInterval accepts any convertible value, so
                                                // "30" becomes 30. Because the row is not flagged,
                                                // the raw value also goes into UndeclaredParams
                                                // below.
                                                pi.SetValue(r, Convert.ToInt32(rParams[i, 1]), null);
                                            }
                                            else
                                            {
                                                if (pi.Name.Equals("MQTransportType"))
                                                {
                                                    pi.SetValue(r, rParams[i, 1], null);
                                                }
                                                else
                                                {
                                                    // Any other mismatch is logged and shown, and the
                                                    // property keeps the value its constructor gave it.
                                                    ApplicationLogRecord.SendLog(1, 3897688068, "Ошибка конвертации значения поля " + pi.Name);
                                                    ApplicationLogRecord.ShowErrorMessage(1, 3897688068, "Ошибка чтения значения поля " + pi.Name, "Поле маршрута имеет неверный тип. Маршрут: " + rk.Name + " Поле: " + pi.Name + ".\nИзмените тип данного значения в реестре в соответствии со спецификацией маршрута или обратитесь в службу поддержки");
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                            // Rows still flagged 0 hold values the class has no property for, plus
                            // mismatched ones. They are kept in UndeclaredParams so that
                            // WriteRouteToRegistry can write them back. Rows named TransferType or
                            // with an empty name are left out, and a null flag converts to 0.
                            Dictionary<string, object> ud = new Dictionary<string, object>();
                            for (int i = 0; i < rParams.GetLength(0); i++)
                            {
                                if (Convert.ToInt32(rParams[i, 2]) == 0 && !(rParams[i, 0].ToString().Equals("TransferType")) && !rParams[i, 0].ToString().Equals(""))
                                    ud.Add(rParams[i, 0].ToString(), rParams[i, 1]);
                            }
                            // Only assigned when something was left over; otherwise the property
                            // keeps the constructor's value.
                            if ( ud.Count != 0 )
                                r.GetType().GetProperty("UndeclaredParams").SetValue(r, ud, null);
                            // у файл трансфера есть тенденция подставлять сырые значения
                            if (routeType == 3 && !r.GetType().GetProperty("Path").GetValue(r,null).ToString().Equals(""))
                            {
                                //parse str
                                string fpath=""; //файл
                                // The raw Path value is parsed. For
                                // HKEY_LOCAL_MACHINE\SOFTWARE\X\Node, fpath is Node and the walk
                                // below opens SOFTWARE then X.
                                string v = rk.GetValue("Path").ToString();
                                if (v.Contains("\\"))
                                    fpath = v.Substring(v.LastIndexOf("\\") + 1);
                                else
                                    fpath = v;
                                if (fpath.Length > 0)
                                {
                                    try{
                                        // Removes the value name and then the trailing backslash.
                                        // For a Path without a backslash, v becomes empty, the
                                        // second Remove gets -1, and ArgumentOutOfRangeException
                                        // sets NodeID to the text below.
                                        v = v.Remove(v.Length - fpath.Length);

                                        v = v.Remove(v.Length - 1);
                                        string[] pathArr = v.Split('\\');
                                        RegistryKey rk1;
                                        rk1 = Registry.LocalMachine;
                                        // Index 0 is the hive name and is skipped. The walk always
                                        // starts at Registry.LocalMachine in the default view,
                                        // without the WOW6432Node handling that GetRegAuthData
                                        // has.
                                        for (int i = 1; i < pathArr.Length; i++)
                                        {
                                            rk1 = rk1.OpenSubKey(pathArr[i]);
                                        }

                                    // A missing value leaves NodeID as the constructor set it. A
                                    // missing key on the walk gives null, and the
                                    // NullReferenceException handler sets NodeID to "".
                                    Object o1 = rk1.GetValue(fpath);
                                    if (o1 != null)
                                        r.GetType().GetProperty("NodeID").SetValue(r, o1.ToString(), null);

                                }
                                    // ловит доступ на чтение - если нет прав - просто игнор ошибки
                                    catch (System.Security.SecurityException)
                                    {
                                        // Lack of read access only shows a message; NodeID is left
                                        // unchanged and the route still loads.
                                        MessageBox.Show("Отсутствуют права на доступ к каталогу узла! Значение узла не отобразится");
                                }
                                catch (NullReferenceException)
                                {
                                    r.GetType().GetProperty("NodeID").SetValue(r, "", null);
                                }
                                catch (ArgumentOutOfRangeException)
                                {
                                    r.GetType().GetProperty("NodeID").SetValue(r, "Неправильный путь", null);
                                }
                                }
                            }
                            // KeyUnitType
                            if (routeType == 2054)
                            {
                                // For type 2054 the key unit type comes from PK_source in
                                // VELVERO\Crypt_Doc when that key exists. This is the same place
                                // WriteRouteToRegistry stores it.
                                if (VELVEROKey.OpenSubKey("Crypt_Doc") != null)
                                    r.GetType().GetProperty("KeyUnitType").SetValue(r, VELVEROKey.OpenSubKey("Crypt_Doc").GetValue("PK_source"), null);
                            }
                        // Returns the first matching template's object; later templates are not
                        // examined.
                        return r;
                        }
                    }
                }
            }
            if (!isKnow)
            {
                // No template matched, so the route is loaded as PCUnknownTP, built from the key
                // name and the raw TransferType value.
                Object[,] rParams = Program.rM.GetRouteParams(rk);
                Type[] argumentType = { typeof(string), typeof(int) };
                // A missing TransferType is null here, and reflection passes null as 0 for the int
                // parameter. A string value makes Invoke throw ArgumentException.
                Object[] argumentValue = { rk.Name, rk.GetValue("TransferType") };
                Object r = typeof(PCUnknownTP).GetConstructor(argumentType).Invoke(argumentValue);
                PropertyInfo[] pis = r.GetType().GetProperties();
                foreach (PropertyInfo pi in pis)
                {
                    for (int i = 0; i < rParams.GetLength(0); i++)
                    {
                        // Uses the same case-insensitive name matching as above, but without flags
                        // or UndeclaredParams, so values with no matching property are not kept on
                        // the object.
                        if (pi.Name.ToUpper() == ((string)rParams[i, 0]).ToUpper())
                        {
                            try
                            {
                                if (pi.Name.Equals("Description") && rParams[i, 1] == null)
                                {
                                    continue;
                                }
                                
                                pi.SetValue(r, rParams[i, 1], null);
                            }
                            catch (ArgumentException)
                            {
                                // A mismatched Description is replaced by an empty string; any
                                // other mismatched value is dropped.
                                if (pi.Name.Equals("Description"))
                                    pi.SetValue(r, "", null);
                            }
                        }
                    }
                }
                return r;
            }
            else
            {
                ApplicationLogRecord.ShowErrorMessage(1, 3897688067, "Ошибка загрузки маршрута", "Не удалось определить тип и параметры текущего маршрута");
                ApplicationLogRecord.SendLog(1, 3897688067, "Не удалось загрузить маршруты в приложение - ошибка загрузки маршрута");
                return "Unknown mistake";
            }
        }


        /// <summary>
        /// дополнительный метод для заполнения структуры значениями при чтении реестра
        /// </summary>
        /// <param name="goal">заполняемый объект</param>
        /// <param name="pi">назаполняемое поле</param>
        /// <param name="val">значение</param>
        public void WriteBool(object goal, PropertyInfo pi, Object val)
        {
                // Matching is exact and case-sensitive: "1" and "true" give true, while "0",
                // "True" or any other text give false. A null val throws NullReferenceException.
                if (val.ToString().Equals("1") || val.ToString().Equals("true"))
                    pi.SetValue(goal, true, null);
                else
                    pi.SetValue(goal, false, null);
        }


        /// <summary>
        /// метод, позволяющий определить тип открытого маршрута
        /// <param name = "rk">маршрут, у которого рассматривается тип</param>
        /// <returns>тип маршрута</returns>
        /// </summary>
        /// 
        public int GetRouteType(RegistryKey rk)
        {
            try
            {
                // A missing value converts to 0. Text that is not a number, or a number outside
                // the Int16 range, throws and is also reported as 0.
                return Convert.ToInt16(rk.GetValue("TransferType"));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// возвращение определенного маршрута
        /// </summary>
        /// <param name="name">имя уже существующего маршрута</param>
        /// <param name="ipstub">выбор работы с MFile хуком. 4.2.0</param>
        public RegistryKey GetRoute(string name, bool ipstub)
        {
            // Returns a read-only handle, or null when no route of that name exists.
            return RouterKey.OpenSubKey(name);
        }

        /// <summary>
        /// получение параметров для текущего маршрута
        /// </summary>
        /// 
        public Object[,] GetRouteParams(RegistryKey rk)
        {
            // Builds one row per value name plus one extra row for Description. The columns are
            // name, value and a flag that starts at 0. For a key holding TransferType and Path and
            // no default value, the rows are TransferType, Path and Description with null.
            Object[,] rParams = new Object[rk.GetValueNames().Length + 1, 3];
            int i = 0;
            // получение состава маршрута
            foreach (string item in rk.GetValueNames())
            {
                rParams[i,0] = item;
                rParams[i, 2] = 0;
                // MQTransportType must be a DWORD. Any other type makes the int cast throw out of
                // this method, whereas GetRouterValue returns null in that case.
                if(item.Equals("MQTransportType"))
                    rParams[i, 1] = BitConverter.GetBytes((int)rk.GetValue(item));
                else
                    rParams[i, 1] = rk.GetValue(item);
                i++;
            }

            //описание маршрута - вынесенный отдельно параметр, хранится в значении ключа по умолчанию
            rParams[rk.GetValueNames().Length,0] = "Description";
            // The extra row's flag column is never set and stays null.
            rParams[rk.GetValueNames().Length,1] = rk.GetValue(null);
            return rParams;
        }

        /// <summary>
        /// метод записи нового маршрута в реестр
        /// </summary>
        /// <param name="name">имя нового маршрута</param>
        /// <param name="r">сырые данные маршрута для записи в реестр</param>
        /// <param name="code">true - создание маршрута.
        /// false - редактирование.
        ///</param>
        /// <param name="mfstub">true - запись маршрутов напрямую в ветку VELVERO\Router\*Маршрут*</param>
        public void WriteRouteToRegistry(string name, object r, bool code, bool mfstub)
        {
            RegistryKey route = RouterKey;
            RegistryKey curkey;

            // With code true, CreateSubKey creates the route key, or opens it if it already
            // exists. With code false the route must exist, because OpenSubKey returns null for a
            // missing one and the first write then throws.
            if (code)
            {
                curkey = route.CreateSubKey(name, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            else
            {
                curkey = route.OpenSubKey(name, true);
            }

            // PCUnknownTP carries the TransferType it was loaded with; every other class takes it
            // from its RouteType attribute. This value must be written first, because the string
            // branch below reads it back through GetRouteType(curkey).
            if (r.GetType().Name.Equals("PCUnknownTP"))
                curkey.SetValue("TransferType", r.GetType().GetProperty("TransferType").GetValue(r, null));
            else
            {
                foreach (Attribute attr in r.GetType().GetCustomAttributes(false))
                {
                    if (attr is RouteType)
                    {
                        curkey.SetValue("TransferType", attr.GetType().GetField("routeType").GetValue(attr));
                        break;
                    }
                }
            }

            // Each public property takes one branch. Null values are removed when editing, values
            // CheckParams flags are omitted, and the rest are written according to their name or
            // type.
            foreach (PropertyInfo pi in r.GetType().GetProperties())
            {
                if (pi.GetValue(r, null) != null)
                {
                    // если поле не проходит проверку - удаляем
                    if (CheckParams(pi, r))
                    {
                        // When editing, a stale stored value of that name is removed. DeleteValue
                        // throws ArgumentException when there is none, and that exception is
                        // ignored.
                        if (!code)
                            try
                            {
                                curkey.DeleteValue(pi.Name);
                            }
                            catch (ArgumentException){}
                    }
                    else
                    {
                        if (pi.Name.Equals("Description"))
                        {
                            try
                            {
                                // Description is stored as the key's default value, which is where
                                // GetRouteParams reads it from.
                                curkey.SetValue(null, pi.GetValue(r, null));
                            }
                            catch { }
                        }
                        else
                            if (pi.Name.Equals("Name"))
                            {
                                // Name is not stored as a value, because the subkey name is the
                                // route name.
                                continue;
                            }
                            else
                            {
                                if (pi.Name.Equals("KeyUnitType"))
                                {
                                    // KeyUnitType goes to PK_source in VELVERO\Crypt_Doc when that
                                    // key exists, which needs write access there. Only when the
                                    // key is absent is it stored in the route key.
                                    if (Registry.LocalMachine.OpenSubKey("Software\\VELVERO\\Crypt_Doc", true) != null)
                                        Registry.LocalMachine.OpenSubKey("Software\\VELVERO\\Crypt_Doc", true).SetValue("PK_source", r.GetType().GetProperty("KeyUnitType").GetValue(r, null));
                                    else
                                        curkey.SetValue("KeyUnitType", r.GetType().GetProperty("KeyUnitType").GetValue(r, null));
                                }
                                else
                                {
                                    if (pi.Name.Equals("UndeclaredParams"))
                                    {
                                        // Values ConvertToRoute could not map are written back
                                        // under their own names, with the registry type SetValue
                                        // infers from each object.
                                        foreach (KeyValuePair<string, object> kvp in ((Dictionary<string, Object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null)))
                                        {
                                            curkey.SetValue(kvp.Key, kvp.Value);
                                        }
                                    }
                                    else
                                    {
                                        if (pi.Name.Equals("MQTransportType"))
                                        {
                                            // Turns the four-byte array back into the DWORD form,
                                            // e.g. {1,0,0,0} becomes 1 on little-endian hardware.
                                            curkey.SetValue(pi.Name, BitConverter.ToInt32((byte[])pi.GetValue(r, null), 0));
                                        }
                                        else
                                        {
                                            if (pi.Name.Equals("NodeID"))
                                            {
                                                // NodeID is not a value of the route key. It is
                                                // stored at the registry location named by Path, and
                                                // only when mfstub is false.
                                                if (!mfstub)
                                                {
                                                    try
                                                    {
                                                        // fpath keeps Path up to the last backslash, and key
                                                        // is the last segment. For
                                                        // HKEY_LOCAL_MACHINE\SOFTWARE\Nodes\N1 this gives
                                                        // fpath HKEY_LOCAL_MACHINE\SOFTWARE\Nodes, key N1,
                                                        // and tokens HKEY_LOCAL_MACHINE, SOFTWARE, Nodes.
                                                        string fpath = r.GetType().GetProperty("Path").GetValue(r, null).ToString();
                                                        
                                                        if(fpath.Contains("\\"))
                                                            fpath = fpath.Substring(0, fpath.LastIndexOf("\\"));
                                                        
                                                        string key = r.GetType().GetProperty("Path").GetValue(r, null).ToString().Split('\\')[r.GetType().GetProperty("Path").GetValue(r, null).ToString().Split('\\').Length - 1];
                                                        
                                                        
                                                        string[] tokens = fpath.Split('\\');
                                                        if (!tokens[tokens.Length - 1].Equals(""))
                                                        {
                                                            RegistryKey temproute = null;
                                                            // A path naming WOW6432Node is walked from the
                                                            // explicitly opened 64-bit view of HKLM, as in
                                                            // GetRegAuthData.
                                                            if (fpath.ToUpper().Contains("WOW6432NODE"))
                                                                temproute = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                                                            else
                                                                temproute = Registry.LocalMachine;
                                                            
                                                            // A leading hive name equal to the base key's Name
                                                            // is dropped by shifting the tokens left and copying
                                                            // them into an array one shorter. The example
                                                            // continues with SOFTWARE, Nodes.
                                                            if (tokens[0].ToUpper().Equals(temproute.Name.ToUpper()))
                                                            {
                                                                for (int i = 0; i < tokens.Length - 1; i++)
                                                                {
                                                                    tokens[i] = tokens[i + 1];
                                                                }
                                                                string[] tempArr = tokens;
                                                                tokens = new string[tokens.Length - 1];
                                                                for (int k = 0; k < tokens.Length; k++)
                                                                {
                                                                    tokens[k] = tempArr[k];
                                                                }
                                                            }
                                                            
                                                            // A single token is opened or created directly.
                                                            // Longer lists open or create every level but the
                                                            // last here, and the last level just below.
                                                            if (tokens.Length == 1)
                                                            {
                                                                if (IsKeyExists(tokens[0], temproute))
                                                                    temproute = temproute.OpenSubKey(tokens[0], true);
                                                                else
                                                                    temproute = temproute.CreateSubKey(tokens[0], RegistryKeyPermissionCheck.ReadWriteSubTree);
                                                            }
                                                            else
                                                            {
                                                                for (int i = 0; i < tokens.Length - 1; i++)
                                                                {
                                                                    if (IsKeyExists(tokens[i], temproute))
                                                                        temproute = temproute.OpenSubKey(tokens[i], true);
                                                                    else
                                                                    {
                                                                        if (temproute.OpenSubKey(tokens[i]) != null)
                                                                            temproute = temproute.OpenSubKey(tokens[i], true);
                                                                        else
                                                                            temproute = temproute.CreateSubKey(tokens[i], RegistryKeyPermissionCheck.ReadWriteSubTree);
                                                                    }
                                                                }
                                                            }

                                                            if (tokens.Length > 1)   // единственный уровень уже открыт выше
                                                                if (IsKeyExists(tokens[tokens.Length - 1], temproute))
                                                                    temproute = temproute.OpenSubKey(tokens[tokens.Length - 1], true);
                                                                else
                                                                    temproute = temproute.CreateSubKey(tokens[tokens.Length - 1], RegistryKeyPermissionCheck.ReadWriteSubTree);
                                                            
                                                            // Writes NodeID under the value name key in the key
                                                            // opened or created above. In the example that is
                                                            // value N1 under HKLM\SOFTWARE\Nodes.
                                                            temproute.SetValue(key, pi.GetValue(r, null));
                                                        }
                                                        else
                                                        {
                                                            // When the folder part ends in an empty segment, the
                                                            // walk only opens existing keys writable and deletes
                                                            // the value named key instead of writing it. A
                                                            // missing key gives null and leads to the message in
                                                            // the catch.
                                                            RegistryKey temproute = Registry.LocalMachine;
                                                            if (tokens[0].Equals(temproute.Name))
                                                            {
                                                                for (int i = 0; i < tokens.Length - 1; i++)
                                                                {
                                                                    tokens[i] = tokens[i + 1];
                                                                }
                                                            }

                                                            if (tokens.Length == 1)
                                                                temproute = temproute.OpenSubKey(tokens[0], true);
                                                            else
                                                            {
                                                                for (int i = 0; i < tokens.Length - 1; i++)
                                                                {
                                                                    temproute = temproute.OpenSubKey(tokens[i], true);
                                                                }
                                                            }
                                                            temproute.DeleteValue(key);
                                                        }

                                                    }
                                                    catch (NullReferenceException) { MessageBox.Show("Задан некорректный путь! Невозможно создать узел"); }
                                                }
                                            }
                                            else
                                            {
                                                // Booleans are stored as DWORD 1 or 0.
                                                if (pi.PropertyType.Name.Equals("Boolean"))
                                                {
                                                    try
                                                    {
                                                        if ((bool)pi.GetValue(r, null))
                                                            curkey.SetValue(pi.Name, 1);
                                                        else
                                                            curkey.SetValue(pi.Name, 0);
                                                    }
                                                    catch { ApplicationLogRecord.SendLog(1, 3897688080, "Ошибка записи данных логического типа"); }
                                                }
                                                else
                                                {
                                                    if (pi.PropertyType.Name.Equals("String"))
                                                    {
                                                        try
                                                        {
                                                            // For type 2054 the folder fields are stored with a
                                                            // leading colon, added when it is absent: C:\In
                                                            // becomes :C:\In, and :C:\In stays as it is.
                                                            if (GetRouteType(curkey) == 2054 &&
                                                                (pi.Name.Equals("Path") || pi.Name.Equals("ArchiveIn")
                                                                || pi.Name.Equals("ArchiveOut") || pi.Name.Equals("Trash")))
                                                            {
                                                                if (pi.GetValue(r, null).ToString().StartsWith(":"))
                                                                    curkey.SetValue(pi.Name, pi.GetValue(r, null));
                                                                else
                                                                    curkey.SetValue(pi.Name, ":" + pi.GetValue(r, null));
                                                            }
                                                            else
                                                                curkey.SetValue(pi.Name, pi.GetValue(r, null));
                                                        }
                                                        catch { ApplicationLogRecord.SendLog(1, 3897688081, "Запись строкового параметра не удалась"); }
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            // Any other property must hold an int. Other types
                                                            // fail the cast, and only a log record is made.
                                                            curkey.SetValue(pi.Name, (int)pi.GetValue(r, null));
                                                        }
                                                        catch { ApplicationLogRecord.SendLog(1, 3897688082, "Запись числового параметра не удалась"); }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                    }
                }
                else
                {
                    // A null property removes any stored value of that name when editing; on
                    // creation nothing is written.
                    if (!code)
                    {
                        try
                        {
                            curkey.DeleteValue(pi.Name);
                        }
                        catch (ArgumentException){}
                    }
                }
            }
        }


        /// <summary>
        /// Метод проверки наличия подключа в ветке
        /// </summary>
        /// <param name="keyname">Имя подключа</param>
        /// <param name="keypath">Ветка, в которой проверяется наличие подключа</param>
        /// <returns>Существует ли данный подключ в данной ветке</returns>
        private bool IsKeyExists(string keyname, RegistryKey keypath)
        {
            // Compares every subkey name using ordinal, case-insensitive matching. A key with no
            // subkeys gives false.
            string[] s = keypath.GetSubKeyNames();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i].Equals(keyname, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// проверяет переданную в параметры пару на соответствие отправляемому значению
        /// </summary>
        /// <param name="pi">Текущий параметр</param>
        /// <param name="r">Маршрут, в котором лежит текущий параметр</param>
        /// <returns>состояние текущей пары</returns>
        private bool CheckParams(PropertyInfo pi, object r)
        {
            // Takes the first custom attribute on the route's class and reads its routeType field
            // by reflection, so that attribute must be a RouteType.
            Attribute attr = (Attribute)r.GetType().GetCustomAttributes(false)[0];

            // Returns true, which tells WriteRouteToRegistry to omit the value, when any clause
            // fails. That happens for RemCall nonzero, LogName "Application", LogEvents 1,
            // ShowMessages, PlaySound or StructVer 0, a folder field equal to ":Отключено", an
            // empty string, or Options 5 on a type 2055 route. So LogName "Application" returns
            // true and is not written, while "Custom" returns false and is written.
            return
                (
                (!pi.Name.Equals("RemCall") || Convert.ToInt32(pi.GetValue(r, null)) == 0) &&
                (!pi.Name.Equals("LogName") || !(pi.GetValue(r, null).ToString().Equals("Application"))) &&
                (!pi.Name.Equals("LogEvents") || Convert.ToInt32(pi.GetValue(r, null)) != 1) &&
                (!pi.Name.Equals("ShowMessages") || Convert.ToInt32(pi.GetValue(r, null)) != 0) &&
                (!pi.Name.Equals("PlaySound") || Convert.ToInt32(pi.GetValue(r, null)) != 0) &&
                (!pi.Name.Equals("ArchiveIn") || !(pi.GetValue(r, null).ToString().Equals(":Отключено"))) &&
                (!pi.Name.Equals("ArchiveOut") || !(pi.GetValue(r, null).ToString().Equals(":Отключено"))) &&
                (!pi.Name.Equals("Trash") || !(pi.GetValue(r, null).ToString().Equals(":Отключено"))) &&
                (!pi.Name.Equals("Path") || !(pi.GetValue(r, null).ToString().Equals(":Отключено"))) &&
                (!pi.Name.Equals("StructVer") || Convert.ToInt32(pi.GetValue(r, null)) != 0) &&
                (!(pi.GetValue(r, null).Equals(""))) &&
                ((!(Convert.ToInt32(attr.GetType().GetField("routeType").GetValue(attr)) == 2055 && pi.Name.Equals("Options")) || !(Convert.ToInt32(pi.GetValue(r, null)) == 5)))
                ) == true ? false : true;
        }

        /// <summary>
        /// запись базовых параметров роутера в реестр
        /// после вызова данного метода - элементы из текущей структуры, если их нет - будут удалену из 
        /// реестра
        /// </summary>
        internal void WriteRouterValues(PCRouter pcr)
        {
            // Every public PCRouter property maps to a value of the same name directly on the
            // Router key, which must be writable.
            foreach (PropertyInfo pi in pcr.GetType().GetProperties())
            {
                // Null, empty and ":Отключено" values remove the stored value. DeleteValue with
                // false does not throw when the value is already absent.
                if (pi.GetValue(pcr, null) == null || pi.GetValue(pcr, null).ToString().Equals("") || pi.GetValue(pcr, null).ToString().Equals(":Отключено"))
                    RouterKey.DeleteValue(pi.Name, false);
                else
                {
                    if (pi.Name.Equals("MQTransportType"))
                        RouterKey.SetValue(pi.Name, BitConverter.ToInt32((byte[])pi.GetValue(pcr, null), 0));
                    else
                    {
                        if ((pi.Name.Equals("ShortRetryCount") || pi.Name.Equals("ShortRetryInterval")
                            || pi.Name.Equals("LongRetryInterval") || pi.Name.Equals("LongRetryCount"))
                            && pi.GetValue(pcr, null) == null)
                            RouterKey.SetValue(pi.Name, 0);
                        else
                            RouterKey.SetValue(pi.Name, pi.GetValue(pcr, null));
                    }
                }
            }
        }

        /// <summary>
        /// Метод определения недозаполненных параметров для маршрута
        /// </summary>
        /// <param name="route">Маршрут, для которого проверяется отсутствие каких-либо параметров</param>
        /// <param name="name">Имя маршрута в реестре</param>
        /// <returns>Перечисленные доп. параметры или NULL</returns>
        public string GetAdditionalParams(Object route, string name)
        {
            // Lists route values that have no same-named property on route, then every subkey, as
            // one block of text.
            string s = "Дополнительные параметры:\n";
            bool flag = true; // существует ли данный параметр в списке добавленных из реестра
            List<string> al = new List<string>();
            foreach (PropertyInfo pi in route.GetType().GetProperties())
            {
                // определяем состав маршрута, сравниваем с тем, что не добавим из реестра
                al.Add(pi.Name);
            }
            
            String[] vals = RouterKey.OpenSubKey(name).GetValueNames();
            for (int i = 0; i < vals.Length; i++)
            {
                foreach (String s1 in al)
                {
                    // Names are compared case-sensitively here, unlike the case-insensitive
                    // matching in ConvertToRoute.
                    if (vals[i].Equals(s1))
                    {
                        flag = false;
                        break;
                    }
                }
                // The default value (empty name) and TransferType are never listed.
                if (flag && !vals[i].Equals("") && !vals[i].Equals("TransferType"))
                {
                    s += String.Format("  параметр {0}", vals[i]) + "\n";
                }
                // Reset before the next value name.
                flag = true;
            }
            String[] subkeys = RouterKey.OpenSubKey(name).GetSubKeyNames();
            if (subkeys.Length != 0)
            {
                s = s + "Узлы:\n";
                foreach (string item in subkeys)
                {
                    s = s + String.Format("  подключ {0}", item) + "\n";
                }
            }
            // When only the header is left, nothing was found and "" is returned. A route with an
            // unknown value Extra and a subkey N1 instead gives the header, "  параметр Extra",
            // "Узлы:" and "  подключ N1", each ending in a newline.
            if (s.Equals("Дополнительные параметры:\n"))
                s = "";
            return s;
        }
    }
}
