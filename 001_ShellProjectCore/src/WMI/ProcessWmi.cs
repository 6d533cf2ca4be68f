/*
 * Finds processes by their command line through a WMI query on Win32_Process. GetPidListByCmdLine
 * builds a LIKE query from a path and optional arguments, runs it under a static lock, and returns
 * the matching process IDs, or null if the query fails. The public methods either turn the first
 * ID into a Process or report whether any process other than the current one matches. Other public
 * methods run the lookup on a BackgroundWorker and pass the result to a callback. The name-based
 * variants wrap the file name in % wildcards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace ZenroTo.Core.WMI
{
    public sealed class ProcessWmi
    {
        /// <summary>
        /// Shared lock that serialises every WMI query made by this class across threads.
        /// </summary>
        private static object _synchroot = new object();

        /// <summary>
        ///     Шаблоны запроса идентификаторов процесса
        /// </summary>
        private static string _pidQueryTemplate = "Select ProcessId From Win32_Process Where CommandLine Like \"\\\"{0}\\\"\" OR CommandLine Like \"\\\"{0}\\\" \"";
        /// <summary>
        /// Both templates expect the path in quotes. The two OR'd patterns accept the text ending
        /// right there or followed by a single trailing space.
        /// </summary>
        private static string _pidQueryTemplateWithArgs = "Select ProcessId From Win32_Process Where CommandLine Like \"\\\"{0}\\\" {1}\" OR CommandLine Like \"\\\"{0}\\\" {1} \"";

        /// <summary>
        ///     Получение списка пид процесса по командной строке
        /// </summary>
        /// <param name="executeFile">Полный путь запуска процесса</param>
        private static List<int> GetPidListByCmdLine(string executeFile, string executeArguments)
        {
            lock (_synchroot)
            {
                // Backslashes become %, a LIKE wildcard that also matches the backslash itself, so
                // C:\App\x.exe is searched as C:%App%x.exe. Quotes are escaped only after that
                // replacement.
                var query = string.IsNullOrEmpty(executeArguments) ? string.Format(_pidQueryTemplate, EscapeWql(executeFile.Replace('\\', '%'))) : string.Format(_pidQueryTemplateWithArgs, EscapeWql(executeFile.Replace('\\', '%')), EscapeWql(executeArguments.Replace('\\', '%')));

                using (var searcher = new ManagementObjectSearcher(query))
                {
                    try
                    {
                        return searcher.Get()
                                       .Cast<ManagementObject>()
                                       .Select(process => process["ProcessId"])
                                       .Select(n => int.Parse(n.ToString()))
                                       .ToList();
                    }
                    catch
                    {
                        // Any failure, whether in WMI or in parsing a ProcessId, yields null
                        // rather than an empty list.
                        return null;
                    }
                }
            }
        }

        private static string EscapeWql(string value)
        {
            return value.Replace("\"", "\\\"");
        }

        public static Process GetProcessByCmdLine(string executeFile, string executeArguments)
        {
            var pidList = GetPidListByCmdLine(executeFile, executeArguments);

            if (pidList == null)
            {
                return null;
            }

            // An empty list gives 0, which the check below treats as no match. With several
            // matches, only the first one WMI returned is used.
            var pid = pidList.FirstOrDefault();

            if (pid > 0)
            {
                // This throws ArgumentException if the process has exited since the query ran.
                return Process.GetProcessById(pid);
            }

            return null;
        }

        public static void AsyncGetProcessByCmdLine(string executePath, string executeArguments, Action<Process> callbackProcess)
        {
            // The callback runs on the worker thread, not the UI thread, and only when a process
            // was found; a miss produces no call.
            var worker = new BackgroundWorker();

            worker.DoWork += (sender, args) =>
                             {
                                 var process = GetProcessByCmdLine(executePath, executeArguments);

                                 if (process != null && callbackProcess != null)
                                 {
                                     callbackProcess(process);
                                 }
                             };
            worker.RunWorkerAsync();
        }

        public static bool IsAnyProcessLaunched(string fileName, string executeArguments = null)
        {
            // The name is wrapped in wildcards so it can match anywhere within the quoted path;
            // for example, app.exe becomes %app.exe%.
            var pids = GetPidListByCmdLine(string.Format("%{0}%", fileName), executeArguments);
            var ownPid = Process.GetCurrentProcess().Id;

            if (pids == null)
            {
                return false;
            }

            // Removing the current PID lets a program detect other running copies of itself.
            pids.Remove(ownPid);

            return pids.Count > 0;
        }

        public static void AsyncGetLaunchedProcessByName(string fileName, string executeArguments, Action<Process> callbackProcess)
        {
            AsyncGetProcessByCmdLine(string.Format("%{0}%", fileName), executeArguments, callbackProcess);
        }

    }
}
