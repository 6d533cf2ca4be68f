/*
 * Talks to a remote system through the native Basic.dll: it opens a connection path, lists the
 * route names stored there, reads one route record into a typed route object, and writes or
 * deletes a route record. SetConnection must succeed first, because it fills refPath, refSubpath
 * and both recode tables, which the later calls use. Records move as fixed-layout structs
 * marshalled to and from unmanaged buffers. Multi-byte numbers are byte-swapped with GetShort or
 * GetInteger, and the text after the MFRoute header is recoded in place with PathConvert.
 * GetMFRoute stores the record type it read in Program.RouteType, and GetPointerToRoute puts that
 * value into most records it builds for writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Text;

namespace TransportParam_2_0
{
    /// <summary>
    /// Holds the native connection state that all member calls after SetConnection share. The
    /// native functions report failure with a negative int, and each caller logs it in hex.
    /// </summary>
    class RemoteManager
    {
        /// <summary>
        /// Connection path: allocated as an ANSI string, then possibly replaced by
        /// SetStreamOptimization through its ref parameter. Get_Qualify_Set and ExtractMFRoutes
        /// pass it as the first-level path.
        /// </summary>
        public IntPtr refPath;
        /// <summary>
        /// Second-level path: starts as the ":RRTPROC" string and is replaced by Get_SubPath
        /// through its ref parameter. ExtractMFRoutes uses the value it ends with.
        /// </summary>
        IntPtr refSubpath;
        IntPtr refRespath;
        /// <summary>
        /// Whatever SetStreamOptimization writes back into its second argument; it is stored even
        /// when that call fails.
        /// </summary>
        public uint RemoteConnect;
        bool _hasConnection;        
        #region basicDLL

        // ДЛЯ РАБОТЫ С ЦВК ИСПОЛЬЗУЕТСЯ СЛЕДУЮЩИЙ НАБОР ВНЕШНИХ ФУНКЦИЙ ИЗ БИБЛИОТЕКИ Basic.dll:

        // Функция получения данных из буфера (после выполнения чтения)
        [DllImport("Basic.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "Receive")]
        public static extern int Receive(IntPtr ref_Respath, out IntPtr ref_result, uint optflag);

        // Функция записи данных в буфер ПЕРЕД вызовом функции записи
        [DllImport("Basic.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "Send")]
        public static extern int Send(IntPtr ref_path, IntPtr ref_message, uint length, uint optflag);

        // Функция установки второго уровня маршрута (для подключения ЦВК)
        [DllImport("Basic.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "Get_SubPath")]
        public static extern int Get_SubPath(IntPtr ref_Path, ref IntPtr ref_Subpath, uint OptFlag);

        // Функция установки указателя на буфер данных с мейнфрейма
        [DllImport("Basic.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "Set_SubPath")]
        public static extern int Set_SubPath(IntPtr ref_Path, IntPtr ref_Subpath, out IntPtr ref_Respath, uint optflag);

        // Функция удаления буфер данных после обработки
        [DllImport("Basic.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "BasicDelBuf")]
        public static extern int BasicDelBuf(IntPtr p);

        // Функция получения таблицы перекодировки
        [DllImport("Basic.dll", SetLastError = true, EntryPoint = "Get_RecodeTable")]
        public static extern int Get_RecodeTable(sbyte[] table, int sourceTable, int DestTable);

        // Функция конвертации строки в нужную кодировку
        [DllImport("Basic.dll", SetLastError = true, EntryPoint = "PathConvert")]
        public static extern int PathConvert(IntPtr ref_Path, sbyte[] table);

        /// <summary>
        /// Both arguments are by reference, so the native side may hand back a different path
        /// pointer and a connection value. SetConnection keeps both.
        /// </summary>
        [DllImport("Basic.dll", CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "SetStreamOptimization")]
        public static extern int SetStreamOptimization([In, Out] ref IntPtr ref_Path, ref uint RemoteConn); // Фунция для установки соединения

        [DllImport("Basic.dll", SetLastError = true, EntryPoint = "CancelStreamOptimization")]
        public static extern int CancelStreamOptimization(IntPtr ref_path, uint remoteConn, int optFlag); // Функция для разрыва соединения

        

        #endregion


        /// <summary>
        /// SetConnection sets this to true only when every step succeeds. A later failed
        /// SetConnection never resets it to false, so an earlier true stays.
        /// </summary>
        public bool HasConnection { get { return _hasConnection; } set { _hasConnection = value; } } 

        // ФУНКЦИЯ ДЛЯ УСТАНОВКИ ЧЕРЕЗ БИБЛИОТЕКУ BASIC.DLL СОЕДИНЕНИЯ С УДАЛЕННЫМ КОМП.
        //[param: systemname(string) -- имя удаленного компьютера]    
        public bool SetConnection(string connectionRouteName)
        {

            // Finds the index of the first PCRouteCollection element whose Name property, read
            // through reflection, equals "Remote_RouteTable"; it stays 0 when none matches. The
            // loop runs before the try block, so an element with no Name property throws out of
            // SetConnection instead of being logged.
            int remoteRoute = 0;
            for (int i = 0; i < Program.PCRouteCollection.Count; i++)
            {
                if (!Program.PCRouteCollection[i].GetType().GetProperty("Name").GetValue(Program.PCRouteCollection[i], null).ToString().Equals("Remote_RouteTable")) continue;
                remoteRoute = i;
                break;
            }

            try
            {

                // The first name opens the first-level path and the second becomes the
                // second-level path in Get_SubPath.
                string Filename = ":Remote_RouteTable";
                string Filename1 = ":RRTPROC";
                refPath = Marshal.StringToCoTaskMemAnsi(Filename);
                UInt32 Optflag = 0;
                // Optflag starts at 0 and is passed by reference. The value the native call leaves
                // in it is copied to RemoteConnect before the result is checked.
                int result = SetStreamOptimization(ref refPath, ref Optflag);
                RemoteConnect = Optflag;

                // Convert.ToString(int, 16) prints a negative code as its 8-digit two's-complement
                // form, so -1 is logged as "ffffffff".
                if (result < 0) // X.25 или MaxiNet должны быть подняты (на компе соединение с ЦВК работает)
                {
                    ApplicationLogRecord.SendLog(2, 0xE887C141,
                        "Маршрут подключения к ЦВК не найден. Код Basic: " + Convert.ToString(result, 16));
                    return false;
                }
                
                refSubpath = Marshal.StringToCoTaskMemAnsi(Filename1);
                UInt32 Optflag1 = 1;
                // Flag 1 is passed and refSubpath goes by reference, so after success the field
                // may point to a buffer the native side returned rather than to the ":RRTPROC"
                // string.
                result = Get_SubPath(refPath, ref refSubpath, Optflag1); 
                if (result < 0)
                {
                    ApplicationLogRecord.ShowErrorMessage(1, 0xE887C142,
                    "Ошибка установки соединения",
                    "Неправильная настройка удаленого маршрута: отсутствует путь. Код Basic: " + Convert.ToString(result, 16));

                    ApplicationLogRecord.SendLog(1, 0xE887C142,
                    "Неправильная настройка удаленого маршрута: отсутствует путь. " +
                    "Код Basic: " + Convert.ToString(result, 16));
                    return false; 
                }

                // Инициализация таблиц перекодировки
                result = Get_RecodeTable(Table1251to1025, 1251, 1025);
                // Get_RecodeTable fills the 256-entry field array in place. The 1251to1025 table
                // is used when sending and the 1025to1251 table when reading, and both must load
                // before the connection counts as set.
                if (result < 0)
                {
                    ApplicationLogRecord.ShowErrorMessage(1, 0xE887C143,
                        "Ошибка инициализации таблиц перекодировки",
                        "Не удалось получить таблицу перекодировки с ЦВК. Код Basic: " +
                        Convert.ToString(result, 16));

                    ApplicationLogRecord.SendLog(1, 0xE887C143,
                        "Ошибка инициализации таблицы перекодировки. Не удалось инициализировать таблицу перекодировки при подключении к ЦВК. " +
                        "Код Basic: " + Convert.ToString(result, 16));
                    return false;
                }

                // Инициализация таблиц перекодировки
                result = Get_RecodeTable(Table1025to1251, 1025, 1251);
                // The reverse table follows the same failure path; it uses the same message code
                // as the forward table but a different dialog title.
                if (result < 0)
                {
                    ApplicationLogRecord.ShowErrorMessage(1, 0xE887C143,
                        "Ошибка получения таблиц перекодировки",
                        "Не удалось получить таблицу перекодировки с ЦВК. Код Basic: " +
                        Convert.ToString(result, 16));

                    ApplicationLogRecord.SendLog(1, 0xE887C143,
                        "Ошибка инициализации таблицы перекодировки. Не удалось инициализировать таблицу перекодировки при подключении к ЦВК. " +
                        "Код Basic: " + Convert.ToString(result, 16));
                    return false;
                }

                // Если мы дошли до сюда - значит всё хорошо, установка соединения прошла успешно
                HasConnection = true;
                // Reached only after all four native steps returned non-negative codes.
                return true;

            }
            catch (Exception)
            {
                // Native failures come back as negative codes and are handled above. This catch
                // handles managed exceptions instead, such as DllNotFoundException or
                // EntryPointNotFoundException when Basic.dll cannot be bound, and reports them as
                // a plain false.
                ApplicationLogRecord.SendLog(2, 0xE887C144, "Не удалось подключиться к ЦВК");
                return false;
            }
        }

        /// <summary>
        /// Sets the second-level path from the fields SetConnection filled, receives a buffer of
        /// NUL-terminated names and splits it into a list. It returns null when either native call
        /// fails or when the first name is not purely letters and digits.
        /// </summary>
        public List<string> ExtractMFRoutes()
        {
            List<string> mfRoutes = new List<string>();
            IntPtr refResult = IntPtr.Zero;
            string newpath = "";

            // Set_SubPath's out parameter overwrites this value, so the pointer Receive reads is
            // the one the native side returns.
            refRespath = Marshal.StringToCoTaskMemAnsi(newpath);
            int result = Set_SubPath(refPath, refSubpath, out refRespath, 0);
            if (result < 0)
            {
                ApplicationLogRecord.ShowErrorMessage(1, 0xE887C241,
                "Ошибка получения данных с ЦВК", "Не удалось установить маршрут второго уровня: ошибка " +
                Convert.ToString(result, 16));

                ApplicationLogRecord.SendLog(1, 0xE887C241,
                "Не удалось установить маршрут второго уровня: ошибка " + Convert.ToString(result, 16));
                return null;
            }

            // A non-negative result is used below as the number of bytes available at refResult.
            result = Receive(refRespath, out refResult, 0x80000000);
            if (result < 0)
            {
                ApplicationLogRecord.ShowErrorMessage(1, 0xE887C242,
                "Ошибка получения данных с ЦВК", "Не удалось получить список маршрутов: ошибка " + Convert.ToString(result, 16));

                ApplicationLogRecord.SendLog(1, 0xE887C242,
                "Не удалось получить список маршрутов: ошибка " + Convert.ToString(result, 16));
                return null;
            }

            unsafe
            {
                // PtrToStringAnsi stops at the first NUL, so the regex checks only the first name.
                // For "ROUTE1\0R2\0" it tests "ROUTE1", and a first name such as "A-1" makes the
                // whole call return null.
                string r = Marshal.PtrToStringAnsi(refResult);
                if (!Regex.IsMatch(r, "^[a-zA-Z0-9]+$", RegexOptions.IgnoreCase)) return null;

                // bi is the byte offset into the native buffer and ci is the index of the last
                // byte added to temp; ci starts at -1 so the first Add puts it at 0.
                int bi = 0, ci = -1;
                List<byte> temp = new List<byte>();
                do
                {
                    ci++;
                    // Each byte is appended until a NUL appears. The NUL is then dropped, the
                    // collected bytes are decoded as ASCII into one name, and the collection
                    // restarts. Tracing "AB\0C\0" with result 5 gives "AB" and then "C", and the
                    // loop stops when bi reaches 5.
                    temp.Add(*((byte*)refResult + bi));
                    if (temp[ci] == 0)
                    {
                        temp.RemoveAt(ci);
                        // Encoding.ASCII turns any byte above 127 into '?'. Bytes after the last
                        // NUL never reach the list.
                        mfRoutes.Add(Encoding.ASCII.GetString(temp.ToArray()));
                        temp.Clear();
                        ci = -1;
                    }
                    bi++;
                } while (bi != result);
            }
            
            return mfRoutes;
        }

        /// <summary>
        /// Builds the qualified path for one route name, receives its record, reads the type from
        /// the MFRoute header, recodes the text part, then re-reads the same buffer with the layout
        /// for that type and wraps it in a route object. It returns null on any native failure and
        /// a PCUndefTP named "EMPTY" when zero bytes arrive; Program.RouteType is left unchanged in
        /// both cases.
        /// </summary>
        public object GetMFRoute(string name)
        {
            // This local hides the field of the same name; Get_Qualify_Set still reads the field.
            IntPtr refPath = IntPtr.Zero;
            IntPtr refResult = IntPtr.Zero;
            int result = Get_Qualify_Set(name, out refPath);

            if (result < 0)
            {
                ApplicationLogRecord.ShowErrorMessage(1, 0xE887C243,
                    "Ошибка получения данных",
                    "Не удалось составить путь и карту доступа: ошибка " + Convert.ToString(result, 16));

                ApplicationLogRecord.SendLog(1, 0xE887C243,
                    "Не удалось составить путь и карту доступа: ошибка " +
                    Convert.ToString(result, 16));
                return null;
            }
            // Flag 0 here; the result is a byte count, and zero is handled separately below.
            result = Receive(refPath, out refResult, 0);
            if (result < 0)
            {
                ApplicationLogRecord.ShowErrorMessage(1, 0xE887C244,
                    "Ошибка получения данных",
                    "Не удалось получить параметры маршрута: ошибка " + Convert.ToString(result, 16));

                ApplicationLogRecord.SendLog(1, 0xE887C244,
                    "Не удалось получить данные по маршруту: ошибка " +
                    Convert.ToString(result, 16));
                return null;
            }
            // Если ранее не было зафиксировано ошибок и сам code equals 0 то возвращаем пустой объект
            if (result == 0) return new PCUndefTP("EMPTY");

            // The header is marshalled only to get TrType. GetInteger reverses its four bytes:
            // stored bytes 00 00 00 02 read on a little-endian host as 0x02000000, and reversing
            // them gives 2.
            object structure = Marshal.PtrToStructure(refResult, typeof(MFRoute));
            int Type = GetInteger(((MFRoute)structure).TrType);
            // Recoding starts just past the header, in place, before any typed struct is read, so
            // the char fields below see the converted bytes. Besides non-negative results, a code
            // whose hex form is "e80300f0" is also accepted.
            result = PathConvert(refResult + Marshal.SizeOf(typeof(MFRoute)), Table1025to1251);
            if (result < 0 && !Convert.ToString(result, 16).Equals("e80300f0"))
            {
                ApplicationLogRecord.ShowErrorMessage(1, 0xE887C245,
                    "Ошибка получения данных",
                    "Не удалось конвертировать буфер : ошибка " +
                    Convert.ToString(result, 16));

                ApplicationLogRecord.SendLog(1, 0x10,
                    "Не удалось конвертировать буфер: ошибка " +
                    Convert.ToString(result, 16));
                return null;
            }

            // Every case marshals refResult again with its own layout. new string(char[]) keeps
            // any trailing '\0' characters up to the field length, and numeric fields are swapped
            // with GetShort or GetInteger. One-byte fields such as MQS_Type and alcunit need no
            // swap.
            switch (Type)
            {
                #region Reader
                // Reader type: only the path and the swapped RemCll are taken.
                case 0:
                    {
                        UndefTransParamMF buf = 
                            (UndefTransParamMF)Marshal.PtrToStructure(refResult, typeof(UndefTransParamMF));
                        PCUndefTP r = new PCUndefTP(
                            name, new string(buf.path), GetInteger(buf.GeneralInfo.RemCll));
                        Program.RouteType = Type;
                        return r;
                    }
                #endregion
                #region File
                // File type: lrecl and blksize are 16-bit fields, so GetShort swaps them.
                case 1:
                    {
                        CommTransParamMF buf = (CommTransParamMF)Marshal.PtrToStructure(refResult, typeof(CommTransParamMF));

                        PCCommTP r = new PCCommTP(
                            name, new string(buf.subpath),GetInteger( buf.GeneralInfo.RemCll), new string(buf.recfm),
                             GetShort(buf.lrecl), GetShort(buf.blksize), 
                             new string(buf.addparams));
                        Program.RouteType = Type;
                        return r;
                    }
                #endregion
                #region MQ
                // TransportType is swapped into an int and then split back into four bytes in host
                // order by BitConverter.GetBytes for the constructor.
                case 2:
                    {
                        MQTransParamMF buf = (MQTransParamMF)Marshal.PtrToStructure(refResult, typeof(MQTransParamMF));
                        PCMQTransParam r = new PCMQTransParam(name, new string(buf.SubPath),
                            GetInteger(buf.GeneralInfo.RemCll), buf.MQS_Type, new string(buf.QMName),
                            new string(buf.PQName), new string(buf.GQName), new string(buf.Format),
                            GetShort(buf.LocalCodeTable), GetShort(buf.RemoteCodeTable),
                            GetInteger(buf.WaitInterval), BitConverter.GetBytes( GetInteger(buf.TransportType)), new string(buf.ConnName), new string(buf.Channel));
                        Program.RouteType = Type;
                        return r;
                    }
                #endregion
                #region Local File
                // Uses the same layout as the Reader case but yields a PCRegTP, with an empty last
                // argument.
                case 3:
                    {
                        UndefTransParamMF buf = (UndefTransParamMF)Marshal.PtrToStructure(refResult, typeof(UndefTransParamMF));
                        PCRegTP r = new PCRegTP(   // тип 3, как при записи (GetPointerToRoute): иначе маршрут не найти для сохранения
                            name, new string(buf.path), GetInteger(buf.GeneralInfo.RemCll), "");
                        Program.RouteType = Type;
                        return r;
                    }
                #endregion
                #region Directory
                // Directory type: WaitInterval is a 32-bit field swapped with GetInteger.
                case 4:
                    {
                        DirTransParamMF buf = (DirTransParamMF)Marshal.PtrToStructure(refResult, typeof(DirTransParamMF));
                        PCDirTP r = new PCDirTP(name,
                                                new string(buf.Path), GetInteger(buf.GeneralInfo.RemCll), GetInteger(buf.WaitInterval));
                        Program.RouteType = Type;
                        return r;
                    }
                #endregion
                #region Dataset (File in MF)
                // The path argument is passed as an empty string, and the dataset name goes last.
                case 5:
                    {
                        DatasetTransParamMF buf = (DatasetTransParamMF)Marshal.PtrToStructure(refResult, typeof(DatasetTransParamMF));
                        MFDatasetTP r = new MFDatasetTP(name, "", GetInteger(buf.GeneralInfo.RemCll), new string(buf.recfm), GetShort(buf.lrecl), GetShort(buf.blksize), new string(buf.volser), buf.alcunit, GetInteger(buf.primaryUnitCount), GetInteger(buf.secondaryUnitCount), new string(buf.addparams), new string(buf.datasetName));
                        Program.RouteType = Type;
                        return r;
                    }
                #endregion               
                #region Extern
                // Extern type: the record carries a DLL name next to the path.
                case 2058:
                    {
                        ExternTransParamMF buf = (ExternTransParamMF)Marshal.PtrToStructure(refResult, typeof(ExternTransParamMF));
                        PCAuthTP r = new PCAuthTP(name, new string(buf.path), GetInteger(buf.GeneralInfo.RemCll), new string(buf.dllname));
                        Program.RouteType = Type;
                        return r;
                    }
                #endregion
                #region MagicKeyDataBase
                // Marshal.OffsetOf gives each named field's byte offset in the marshalled layout,
                // so the strings in the array must match KeyDBTransParamMF's field names exactly,
                // or it throws ArgumentException.
                case 2064:
                    {
                        // имена перекодируются на месте, в байтах записи (ANSI под Mono - UTF-8, EBCDIC через строку не проходит)
                        foreach (string f in new[] { "schemaName", "subsysName", "planName" })
                            PathConvert(refResult + (int)Marshal.OffsetOf(typeof(KeyDBTransParamMF), f), Table1025to1251);
                        KeyDBTransParamMF buf = (KeyDBTransParamMF)Marshal.PtrToStructure(refResult, typeof(KeyDBTransParamMF));
                        //обертки для функций выше нужны для преобразования char массива в string
                        MFKeyDBP r = new MFKeyDBP(name, "", GetInteger(buf.GeneralInfo.RemCll), new string(buf.dllName), new string(buf.schemaName), new string(buf.subsysName), new string(buf.planName));
                        Program.RouteType = Type;
                        return r;
                    }
                #endregion
                // Any other type code is read with the Extern layout, and PCUnknownTP keeps the
                // header's TrType, so GetPointerToRoute's default case can write the same code
                // back.
                default:
                    {
                        ExternTransParamMF buf = (ExternTransParamMF)Marshal.PtrToStructure(refResult, typeof(ExternTransParamMF));
                        PCUnknownTP r = new PCUnknownTP(name, new string(buf.path), GetInteger(buf.GeneralInfo.RemCll), new string(buf.dllname), GetInteger(buf.GeneralInfo.TrType));
                        Program.RouteType = Type;
                        return r;
                    }
            }

        }

        /// <summary>
        /// Swaps the two bytes: an lrecl of 80 stored as 00 50 reads as 0x5000 on a little-endian
        /// host and comes back as 80 (0x0050).
        /// </summary>
        public ushort GetShort(ushort tableval)
        {
            byte[] rawValueAsBytes = BitConverter.GetBytes(tableval);
            byte temp = rawValueAsBytes[0];
            rawValueAsBytes[0] = rawValueAsBytes[1];
            rawValueAsBytes[1] = temp;
            return BitConverter.ToUInt16(rawValueAsBytes, 0);
        }
        
        /// <summary>
        /// Reverses all four bytes, so 0x01020304 becomes 0x04030201. Applying it twice returns the
        /// input.
        /// </summary>
        public static int GetInteger(int val)
        {
            byte[] rawValueAsBytes = BitConverter.GetBytes(val);
            Array.Reverse(rawValueAsBytes);
            return BitConverter.ToInt32(rawValueAsBytes, 0);
        }

        /// <summary>
        /// Same reversal for an unsigned input, but the result is signed: 0x000000FF becomes
        /// 0xFF000000, which is -16777216 as an int.
        /// </summary>
        public int GetInteger(uint val)
        {
            byte[] rawValueAsBytes = BitConverter.GetBytes(val);
            Array.Reverse(rawValueAsBytes);
            return BitConverter.ToInt32(rawValueAsBytes, 0);
        }

        /// <summary>
        /// Builds "&lt;TPConstants.DDTBROUTER&gt;(name)" and calls Set_SubPath on the connection
        /// path with flag 2. The path it returns through the out parameter is what Receive and Send
        /// then use for that one route. It logs failures itself and passes the negative code on
        /// with the out value set to IntPtr.Zero; any non-negative native result becomes 0. Callers
        /// log the failure again under their own codes.
        /// </summary>
        int Get_Qualify_Set(string name, out IntPtr ref_newpath)
        {
            string q = TPConstants.DDTBROUTER + "(" + name + ")";
            IntPtr new_path = Marshal.StringToCoTaskMemAnsi(q);
            string newpath1 = "";
            // Set_SubPath's out parameter overwrites this value.
            IntPtr ref_Respath = Marshal.StringToCoTaskMemAnsi(newpath1);
            int result = Set_SubPath(refPath, new_path, out ref_Respath, 2);
            if (result < 0)
            {
                ApplicationLogRecord.ShowErrorMessage(1, 0xE887C241,
                    "Ошибка получения данных",
                    "Не удалось установить маршрут второго уровня: ошибка " +
                    Convert.ToString(result, 16));

                ApplicationLogRecord.SendLog(1, 0xE887C241,
                    "Не удалось установить маршрут второго уровня: ошибка " +
                    Convert.ToString(result, 16));
                ref_newpath = IntPtr.Zero;
                return result;
            }
            ref_newpath = ref_Respath;
            return 0;
        }


        /// <summary>
        /// With code false, deletes the route by sending no data. With code true, builds the
        /// record, recodes its text from the 1251 to the 1025 table and sends it. It reports
        /// failures only through the log, and the native buffer is released with BasicDelBuf only
        /// after a successful write.
        /// </summary>
        public void SendToMF(object route, string name, bool code)
        {
            uint bufflength = 0;
            IntPtr refPath = IntPtr.Zero;
            int result = Get_Qualify_Set(name, out refPath);
            if (result < 0)
            {
                ApplicationLogRecord.ShowErrorMessage(1, 0xE887C244,
                    "Ошибка получения данных", 
                    "Не удалось составить маршрут и карту доступа: ошибка " +
                    Convert.ToString(result, 16));

                ApplicationLogRecord.SendLog(1, 0xE887C244,
                    "Не удалось составить путь и карту доступа: ошибка " +
                    Convert.ToString(result, 16));
            }
            
            // Иначе записываем последние изменения на ЦВК
            else 
            { 
                // если code == FALSE -> делаем удаление
                if (!code) 
                {
                    // Deletion is a Send with IntPtr.Zero and a length of 0 on the route's
                    // qualified path.
                    result = Send(refPath, IntPtr.Zero, 0, 0);
                    if (result < 0) 
                    {
                        ApplicationLogRecord.ShowErrorMessage(1, 0xE887C341,
                            "Ошибка удаления маршрута",
                            "Не удалось удалить маршрут с мейнфрейма: ошибка " +
                            Convert.ToString(result, 16));

                        ApplicationLogRecord.SendLog(1, 0xE887C341,
                            "Не удалось удалить маршрут: ошибка " +
                            Convert.ToString(result, 16));
                    }
                } 
                
                // иначе обновляем данные
                else 
                {
                    // code is always true on this branch, so bufflength comes back as the full
                    // struct size.
                    IntPtr bufferstr = GetPointerToRoute(route, code, out bufflength);
                    // Mirrors the read side: recoding starts after the MFRoute header, uses the
                    // opposite table, and tolerates the same "e80300f0" code.
                    result = PathConvert(bufferstr + Marshal.SizeOf(typeof(MFRoute)), Table1251to1025);
                    if (result < 0 && !Convert.ToString(result, 16).Equals("e80300f0"))
                    {
                        ApplicationLogRecord.ShowErrorMessage(1, 0xE887C245,
                            "Ошибка получения данных с ЦВК",
                            "Не удалось конвертировать буфер: ошибка " +
                            Convert.ToString(result, 16));

                        ApplicationLogRecord.SendLog(1, 0xE887C245,
                            "Не удалось конвертировать буфер: ошибка " +
                            Convert.ToString(result, 16));
                    }
                    else
                    {
                        // Runs only when recoding succeeded or returned the tolerated code, so
                        // text that failed to recode is never sent.
                        result = Send(refPath, bufferstr, bufflength, 0);

                        if (result < 0)
                        {
                            ApplicationLogRecord.ShowErrorMessage(1, 0xE887C342,
                                "Ошибка отправки данных на ЦВК",
                                "Не удалось записать данные на мейнфрейм: ошибка " +
                                Convert.ToString(result, 16));

                            ApplicationLogRecord.SendLog(1, 0xE887C342,
                                "Не удалось отправить данные на ЦВК: ошибка " +
                                Convert.ToString(result, 16));
                        }
                        else
                        BasicDelBuf(refPath);
                    }
                }
            }
        }

        // Память под запись маршрута обнуляется: Mono пишет из char[] только символы строки, без нулей до конца поля
        private static IntPtr AllocZeroed(int size)
        {
            // AllocCoTaskMem does not clear the block, so the loop is what supplies the zero
            // padding; the caller owns the returned memory.
            IntPtr p = Marshal.AllocCoTaskMem(size);
            for (int i = 0; i < size; i++) Marshal.WriteByte(p, i, 0);
            return p;
        }

        /// <summary>
        /// Chooses the record layout from the route object's type attribute, allocates a zeroed
        /// buffer of that struct's size, marshals the struct into it and returns the pointer.
        /// bufflength is the struct size when code is true and 0 otherwise.
        /// </summary>
        private IntPtr GetPointerToRoute(object r, bool code, out uint bufflength) 
        {

            IntPtr route;
            
            // до того как выполняется запись новых значений, необходимо удалить старые (ставим code = FALSE)
            // поэтому GetPointerToRoute вызывается только если code == TRUE
            object type = r.GetType().GetCustomAttributes(false)[0];

            // The first custom attribute of the route's class must expose a field named routeType
            // that unboxes to int. Otherwise this line throws: with no attribute, with no such
            // field, or with a field of another type.
            switch ((int)type.GetType().GetField("routeType").GetValue(type))
            {
                #region Reader
                case 0:
                    {
                        // Reader layout; like most cases, the record type comes from
                        // Program.RouteType, which is set by the last successful GetMFRoute.
                        UndefTransParamMF tr = new UndefTransParamMF(
                            (uint)Program.RouteType, (uint)((PCUndefTP)r).RemCall, ((PCUndefTP)r).Path);
                        route = AllocZeroed(Marshal.SizeOf(typeof(UndefTransParamMF)));
                        if (code)
                            bufflength = (uint)Marshal.SizeOf(tr);
                        else bufflength = 0;
                        Marshal.StructureToPtr(tr, route, true);
                        return route;
                    }
                #endregion
                #region File
                // File layout: lrecl and Blksize are cast to ushort, and the remaining fields come
                // from the PCCommTP.
                case 1:
                    {
                        route = AllocZeroed(Marshal.SizeOf(typeof(CommTransParamMF)));
                        if (code)
                            bufflength = (uint)Marshal.SizeOf(typeof(CommTransParamMF));
                        else bufflength = 0;
                        
                        CommTransParamMF tr = new CommTransParamMF(
                            (uint)Program.RouteType, (uint)((PCCommTP)r).RemCall, ((PCCommTP)r).recfm,
                            (ushort)((PCCommTP)r).lrecl.Value, (ushort)((PCCommTP)r).Blksize.Value,
                            ((PCCommTP)r).AdditionalParams, ((PCCommTP)r).Path);
                        
                        Marshal.StructureToPtr(tr, route, true);
                        return route;
                    }
                #endregion
                #region MQ
                case 2:
                    {
                        // The third constructor argument is fixed at 2, and MQSType is narrowed to
                        // a byte.
                        MQTransParamMF tr = new MQTransParamMF(
                            (uint)Program.RouteType, (uint)((PCMQTransParam)r).RemCall, 2, (byte)((PCMQTransParam)r).MQSType,
                            ((PCMQTransParam)r).QueueManager, ((PCMQTransParam)r).PutQueue, 
                            ((PCMQTransParam)r).GetQueue, ((PCMQTransParam)r).Format,
                            (ushort)((PCMQTransParam)r).LocalCodeTable.Value, (ushort)((PCMQTransParam)r).RemoteCodeTable.Value,
                            (uint)((PCMQTransParam)r).WaitInterval.Value,((PCMQTransParam)r).MQTransportType, 
                            ((PCMQTransParam)r).ConnectionName, ((PCMQTransParam)r).ChannelName, ((PCMQTransParam)r).Path);
                        if (code)
                            bufflength = (uint)Marshal.SizeOf(tr);
                        else bufflength = 0;
                        // Size comes from the built instance, which is why this case allocates
                        // after constructing tr.
                        route = AllocZeroed(Marshal.SizeOf(tr));
                        Marshal.StructureToPtr(tr, route, true);
                        return route;
                    }
                #endregion
                #region Local File
                case 3:
                    {
                        // Local File writes the literal type 3 instead of Program.RouteType, and
                        // reads the path and RemCall through a PCUndefTP cast.
                        route = AllocZeroed(Marshal.SizeOf(typeof(UndefTransParamMF)));
                        if (code)
                            bufflength = (uint)Marshal.SizeOf(typeof(UndefTransParamMF));
                        else bufflength = 0;
                         UndefTransParamMF tr = new UndefTransParamMF(
                            3, (uint)((PCUndefTP)r).RemCall, ((PCUndefTP)r).Path);
                        
                        Marshal.StructureToPtr(tr, route, true);
                        return route;
                    }
                #endregion
                #region Directory
                case 4:
                    {
                        route = AllocZeroed(Marshal.SizeOf(typeof(DirTransParamMF)));
                        // RemCall is read through a PCUndefTP cast, so a Directory route object
                        // must be a PCUndefTP or derive from one, or this throws
                        // InvalidCastException. The path is passed for two constructor parameters.
                        DirTransParamMF tr = new DirTransParamMF(
                            (uint)Program.RouteType, (uint)((PCUndefTP)r).RemCall, (uint)((PCDirTP)r).WaitInterval,
                            ((PCDirTP)r).Path, ((PCDirTP)r).Path);
                        Marshal.StructureToPtr(tr, route, true);
                        if (code)
                            bufflength = (uint)Marshal.SizeOf(typeof(DirTransParamMF));
                        else bufflength = 0;
                        return route;
                    }
                #endregion
                #region Dataset
                case 5:
                    {
                        route = AllocZeroed(Marshal.SizeOf(typeof(DatasetTransParamMF)));
                        if (code)
                            bufflength = (uint)Marshal.SizeOf(typeof(DatasetTransParamMF));
                        else bufflength = 0;
                        // This case also reads RemCall through a PCUndefTP cast. Lrecl and Blksize
                        // are cast to ushort, which keeps only the low 16 bits in an unchecked
                        // context, so 70000 would become 4464.
                        DatasetTransParamMF tr = new DatasetTransParamMF(
                            (uint)Program.RouteType, (uint)((PCUndefTP)r).RemCall, ((MFDatasetTP)r).Recfm,
                            (ushort)((MFDatasetTP)r).Lrecl, (ushort)((MFDatasetTP)r).Blksize, ((MFDatasetTP)r).Volser,
                            (byte)((MFDatasetTP)r).Alcunit, ((MFDatasetTP)r).PrimaryUnitCount,
                            ((MFDatasetTP)r).SecondaryUnitCount, ((MFDatasetTP)r).AdditionalParams,
                            ((MFDatasetTP)r).DatasetName);
                        Marshal.StructureToPtr(tr, route, true);
                        return route;
                    }
                #endregion
                #region Extern
                case 2058:
                    {
                        // Extern layout built from a PCAuthTP: type, RemCall, DLL name and path.
                        route = AllocZeroed(Marshal.SizeOf(typeof(ExternTransParamMF)));
                        if (code)
                            bufflength = (uint)Marshal.SizeOf(typeof(ExternTransParamMF));
                        else bufflength = 0;
                        ExternTransParamMF tr = new ExternTransParamMF(
                            (uint)Program.RouteType, (uint)((PCAuthTP)r).RemCall,
                            ((PCAuthTP)r).DllName, ((PCAuthTP)r).Path);
                        Marshal.StructureToPtr(tr, route, true);
                        return route;
                    }
                #endregion
                #region Extern Custom
                // Uses the same Extern layout as the 2058 case but takes its fields from a
                // PCExternTP.
                case 16:
                    {
                        route = AllocZeroed(Marshal.SizeOf(typeof(ExternTransParamMF)));
                        if (code)
                            bufflength = (uint)Marshal.SizeOf(typeof(ExternTransParamMF));
                        else bufflength = 0;
                        ExternTransParamMF tr = new ExternTransParamMF(
                            (uint)Program.RouteType, (uint)((PCExternTP)r).RemCall,
                            ((PCExternTP)r).DllName, ((PCExternTP)r).Path);
                        Marshal.StructureToPtr(tr, route, true);
                        return route;
                    }
                #endregion
                #region KeyDataBase
                case 2064:
                    {
                        route = AllocZeroed(Marshal.SizeOf(typeof(KeyDBTransParamMF)));
                        if (code)
                            bufflength = (uint)Marshal.SizeOf(typeof(KeyDBTransParamMF));
                        else bufflength = 0;
                        // The constructor gets no type argument, and RemCall is again read through
                        // a PCUndefTP cast.
                        KeyDBTransParamMF tr = new KeyDBTransParamMF(
                            (uint)((PCUndefTP)r).RemCall, ((MFKeyDBP)r).DllName,
                            ((MFKeyDBP)r).SchemaName, ((MFKeyDBP)r).SubsysName, ((MFKeyDBP)r).PlanName);
                        Marshal.StructureToPtr(tr, route, true);
                        // After marshalling, the three name fields are recoded in place at their
                        // offsets with the 1251to1025 table, mirroring the conversion in
                        // GetMFRoute's 2064 case.
                        foreach (string f in new[] { "schemaName", "subsysName", "planName" })
                            PathConvert(route + (int)Marshal.OffsetOf(typeof(KeyDBTransParamMF), f), Table1251to1025);
                        return route;
                    }
                #endregion
                // Unknown types write back the TransferType kept by PCUnknownTP, so a route read
                // through the default case keeps its code.
                default:
                    {
                        route = AllocZeroed(Marshal.SizeOf(typeof(ExternTransParamMF)));
                        if (code)
                            bufflength = (uint)Marshal.SizeOf(typeof(ExternTransParamMF));
                        else bufflength = 0;
                        ExternTransParamMF tr = new ExternTransParamMF(
                            (uint)((PCUnknownTP)r).TransferType, (uint)((PCUnknownTP)r).RemCall,                             
                            ((PCUnknownTP)r).DllName, ((PCUnknownTP)r).Path);
                        Marshal.StructureToPtr(tr, route, true);
                        return route;
                    }
            }

        }

        /// <summary>
        /// Always produces an array of exactly len chars, padded with '\0', and copies at most len
        /// characters. "ABCDEF" with len 4 gives "ABCD", and "AB" with len 4 gives A, B, '\0',
        /// '\0'. A null string gives all zeros, and a negative len throws OverflowException when
        /// the array is allocated.
        /// </summary>
        internal static void FillStringValue(out char[] resarray, string externalstr, int len)
        {
            resarray = new char[len];
            if (externalstr != null)
            {
                char[] temp = externalstr.ToCharArray();

                if (len > 0)
                {
                    for (int i = 0; i < temp.Length; i++)
                    {
                        if (i >= len) break;
                        resarray[i] = temp[i];
                    }
                }
            }
        }

        /// <summary>
        /// One entry per byte value, filled by Get_RecodeTable in SetConnection and read by
        /// PathConvert; until then every entry is zero.
        /// </summary>
        public sbyte[] Table1251to1025 = new sbyte[256];
        public sbyte[] Table1025to1251 = new sbyte[256];
    }
}
