using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using ZenroTo.Core.Event;
using ZenroTo.Core.Patterns;
using ZenroTo.Core.Platform;

namespace ZenroTo.Wrapper.Native
{
    /// <summary>
    /// Расчёт контрольной суммы файлов программы.
    /// </summary>
    public class CRC : Singleton<CRC>
    {
        /// <summary>
        /// результат проверки контрольной суммы файлов
        /// </summary>
        public enum CRCStatus
        {
            /// <summary>
            /// Native return codes are cast straight to this enum. A code outside 0–7 casts without
            /// error and prints as its number.
            /// </summary>
            Ok = 0,
            Fail = 1,
            CrcFileNotFound = 2,
            BasePathNotFound = 3,
            CantFindAllFiles = 4,
            DirectoryEmpty = 5,
            NoAdminPriv = 6,
            Error = 7
        }

        #region константы

        /// <summary>
        /// Each bitness loads both checks from one DLL. A process can only load the DLL of its own
        /// bitness, hence the pairs of imports.
        /// </summary>
        private const string DLL_CRC_FOR_BIN_DIR_x32 = "Dll_Crc10.dll";
        private const string DLL_CRC_SYS_FILES_x32 = "Dll_Crc10.dll";
        private const string DLL_CRC_FOR_BIN_DIR_x64 = "Dll_Crc10x64.dll";
        private const string DLL_CRC_SYS_FILES_x64 = "Dll_Crc10x64.dll";

        #endregion

        /// <summary>
        /// Сообщение о перемене статуса фоновой работы подсчёта контрольной суммы
        /// </summary>
        public event EventHandler CRCFailed;

        #region Синглетон

        /// <summary>
        /// конструктор
        /// </summary>
        private CRC()
        {
            IsMonitorRun = false;
        }

        /// <summary>
        /// деструктор. Обязательно останавливает контроль
        /// </summary>
        ~CRC()
        {
            StopMonitor();
        }

        #endregion

        /// <summary>
        /// выполнение теста возвращённого функцией кода
        /// </summary>
        /// <param name="status">код возврата</param>
        /// <returns></returns>
        public bool IsOk(CRCStatus status)
        {
            return status == CRCStatus.Ok;
        }

        /// <summary>
        /// триггер фоновой работы
        /// </summary>
        public bool IsMonitorRun { get; private set; }

        /// <summary>
        /// интервал контроля в мс
        /// </summary>
        public int MonitorInterval { get; set; }

        /// <summary>
        /// Incremented by every StartMonitor. A loop keeps running only while the number it
        /// captured still matches. It is volatile so worker threads see the new value without
        /// taking the lock.
        /// </summary>
        private volatile int monitorRun; // номер последнего запуска контроля

        #region импорт функций

        [DllImport(DLL_CRC_SYS_FILES_x32, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CrcSysFiles")]
        private static extern int _CrcSysFiles_32();

        [DllImport(DLL_CRC_SYS_FILES_x64, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CrcSysFiles")]
        private static extern int _CrcSysFiles_64();


        [DllImport(DLL_CRC_FOR_BIN_DIR_x32, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CrcForBinDir")]
        private static extern int _CrcForBinDir_32();

        [DllImport(DLL_CRC_FOR_BIN_DIR_x64, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CrcForBinDir")]
        private static extern int _CrcForBinDir_64();

        #endregion

        /// <summary>
        /// Выполнение теста целостности файлов С:\RenmeRia-SPFI\СПФИ\SYSTEM
        /// </summary>
        /// <returns></returns>
        public CRCStatus CrcSysFiles()
        {
            // The lock keeps native checks from overlapping. It also makes StartMonitor and
            // StopMonitor wait until a running check returns.
            lock (this)
                return OS.Is64BitProcess()
                           ? (CRCStatus)_CrcSysFiles_64()
                           : (CRCStatus)_CrcSysFiles_32();
        }

        /// <summary>
        /// Выполнение теста целостности файлов С:\RenmeRia-SPFI\СПФИ\BIN
        /// </summary>
        /// <returns></returns>
        public CRCStatus CrcForBinDir()
        {
            lock (this)
                return OS.Is64BitProcess()
                           ? (CRCStatus)_CrcForBinDir_64()
                           : (CRCStatus)_CrcForBinDir_32();
        }

        /// <summary>
        /// Полная проверка целостности файлов в обеих папках
        /// </summary>
        /// <returns></returns>
        public CRCStatus CheckCrc()
        {
            // Both checks run even if the first fails, so the log names every failing check.
            // Callers only ever get Ok or Error here, never Fail.
            try
            {
                // подсчёт контрольной суммы файлов
                CRCStatus status1 = CrcSysFiles();
                CRCStatus status2 = CrcForBinDir();

                if ((IsOk(status1)) && (IsOk(status2)))
                    return CRCStatus.Ok;

                // вывод ошибочных тестов
                string log = string.Empty;
                if (!IsOk(status1))
                    log += string.Format("CrcSysFiles, код возврата: {0} ({1}). ", (int)status1, status1);
                if (!IsOk(status2))
                    log += string.Format("CrcForBinDir, код возврата: {0} ({1}). ", (int)status2, status2);

                Logging.Instance.WriteError(
                    "Нарушена целостность ПО. Контрольная сумма файлов не совпадает.", log);

                return CRCStatus.Error;
            }
            catch (Exception ex)
            {
                // This also catches DllNotFoundException or EntryPointNotFoundException from the
                // native calls.
                Logging.Instance.WriteError("Не удалось подсчитать контрольную сумму файлов.", ex.Message);
                return CRCStatus.Error;
            }
        }

        /// <summary>
        /// Выполнение проверки в отдельном потоке
        /// </summary>
        /// <param name="ms">интервал контроля в мс</param>
        public void StartMonitor(int ms)
        {
            lock(this)
            {
                IsMonitorRun = true;
                MonitorInterval = ms;
                int run = ++monitorRun; // прежний цикл (ещё не вышедший из сна) завершается
                // запуск обсчёта контрольной суммы в отдельном потоке

                BackgroundWorker bg = new BackgroundWorker();
                bg.DoWork += (sender, args) =>
                {
                    // MonitorInterval is read every round, so a change applies to the next sleep
                    // of every running loop. A stop is noticed only after the current sleep. An
                    // exception inside DoWork ends the loop silently, since no completion handler
                    // is attached.
                    while (IsMonitorRun && run == monitorRun)
                    {
                        CRCStatus status = CheckCrc();
                        if (!IsOk(status))
                            OnCRCFailed();

                        Thread.Sleep(MonitorInterval);
                    }

                };
                bg.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Выполнение остановки проверки
        /// </summary>
        public void StopMonitor()
        {
            lock (this)
            {
                // Only clears the flag. A StartMonitor issued before the old loop wakes still
                // retires that loop through the run number.
                if (!IsMonitorRun) return;

                IsMonitorRun = false;
            }
        }

        /// <summary>
        /// вызов события об ошибке
        /// </summary>
        private void OnCRCFailed()
        {
            // Raised on a separate worker so slow handlers do not delay the next check. An
            // exception in a handler is caught by that worker and lost.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (sender, args) =>
                {
                    EventHandler handler = CRCFailed;
                    if (handler != null)
                        handler(this, new EventArgs());
                };
            bw.RunWorkerAsync();
        }
    }
}
