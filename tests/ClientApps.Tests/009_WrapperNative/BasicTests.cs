/*
 * Exercises the wrapper's Basic calls against one server name. The tests save parameters and
 * option structs and read them back, drive a handler through start, suspend, resume and stop, read
 * through a stream connection opened with SetStreamOptimizationExt, and check the error codes and
 * texts for bad input. Each call gets either the server name with its length or a connection
 * pointer, plus the shared err buffer and its capacity. A zero return means success and a negative
 * one means failure, with the reason written to err.
 */
using System;
using System.IO;
using System.Text;
using Xunit;
using ZenroTo.Wrapper.Native;

namespace ClientApps.Tests.WrapperNative
{
    public class BasicTests : IDisposable
    {
        /// <summary>
        /// Action codes passed to StartAndStopHandlerService, and below them the state codes that
        /// the state readers return.
        /// </summary>
        private const int Start = 0, Stop = 1, Suspend = 2, Resume = 3;
        private const int Working = 2, Stopped = 3, Suspended = 6;

        private const string server = @"\\PKS\ToS";
        /// <summary>
        /// One error buffer is reused by every call, so assertions read its text right after the
        /// call that failed.
        /// </summary>
        private readonly StringBuilder err = new StringBuilder(256);
        private readonly string store = Path.Combine(Path.GetTempPath(), "csmmccn-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for each test, so each test sets CSMMCCN_DIR to its own temp
        /// folder, and Dispose deletes that folder if it was created.
        /// </summary>
        public BasicTests()
        {
            Environment.SetEnvironmentVariable("CSMMCCN_DIR", store);
        }

        public void Dispose()
        {
            if (Directory.Exists(store)) Directory.Delete(store, true);
        }

        /// <summary>
        /// Saves a handler with AutoRun set to 1 and a description built from its name; the tests
        /// then refer to it by name or by number.
        /// </summary>
        private void SaveHandler(string name, int number)
        {
            var h = new Basic.HandlerOptionsStruct { HandlerNumber = number, Description = "Обработчик " + name, AutoRun = 1 };
            Assert.Equal(0, Basic.SaveOptionsHandler(server, server.Length, name, ref h, err, err.Capacity));
        }

        [Fact]
        public void ParametersAndOptions_AreSavedAndReadBack()
        {
            // 4000000000 is above int.MaxValue, so the round trip checks that all 32 bits survive.
            uint dword = 4000000000;
            Assert.Equal(0, Basic.SaveDWORD(server, server.Length, "QuantumTime", ref dword, err, err.Capacity));
            // 16 is the character count of the string being saved.
            Assert.Equal(0, Basic.SaveString(server, server.Length, "NameCN", "Центральный узел", 16, err, err.Capacity));
            var cn = new Basic.OptionsCNStruct { DatabaseID = "DB01", BinPath = "/opt/spfi/bin", StationNumber = 17, GroupCodeStampMode = "AB" };
            Assert.Equal(0, Basic.SaveOptionsCn(server, server.Length, ref cn, err, err.Capacity));
            SaveHandler("Приём", 5);

            int readDword;
            var text = new StringBuilder(64);
            Basic.OptionsCNStruct readCn;
            Basic.HandlerOptionsStruct readHandler;
            // The name is read in lowercase although it was saved as QuantumTime, so the lookup is
            // expected to ignore case. IntPtr.Zero means no stream connection, so the server name
            // is used instead.
            Assert.Equal(0, Basic.ReceiveDword(server, server.Length, IntPtr.Zero, "quantumtime", out readDword, err, err.Capacity));
            Assert.Equal(0, Basic.ReceiveString(server, server.Length, IntPtr.Zero, "NameCN", text, text.Capacity, err, err.Capacity));
            Assert.Equal(0, Basic.ReceiveOptionsCn(server, server.Length, IntPtr.Zero, out readCn, err, err.Capacity));
            Assert.Equal(0, Basic.ReceiveOptionsHandler(server, server.Length, IntPtr.Zero, "Приём", out readHandler, err, err.Capacity));

            // The value comes back through an int, so the same bits read as 4000000000 −
            // 4294967296 = −294967296.
            Assert.Equal(unchecked((int)4000000000), readDword);
            Assert.Equal("Центральный узел", text.ToString());
            Assert.Equal(new[] { "DB01", "/opt/spfi/bin", "17", "AB" },
                new[] { readCn.DatabaseID, readCn.BinPath, readCn.StationNumber.ToString(), readCn.GroupCodeStampMode });
            Assert.Equal(new object[] { 5, "Обработчик Приём", 1 },
                new object[] { readHandler.HandlerNumber, readHandler.Description, readHandler.AutoRun });
        }

        /// <summary>
        /// Returns the handler's state code. When a buffer is given it calls
        /// UpdateStateTimeService, which also writes the time of the last state change.
        /// </summary>
        private int State(int number, StringBuilder time = null)
        {
            return time == null
                ? Basic.UpdateHandlerService(server, server.Length, IntPtr.Zero, number, err, err.Capacity)
                : Basic.UpdateStateTimeService(server, server.Length, IntPtr.Zero, number, time, err, err.Capacity);
        }

        private int Act(int number, int action)
        {
            return Basic.StartAndStopHandlerService(server, server.Length, IntPtr.Zero, number, action, err, err.Capacity);
        }

        [Fact]
        public void HandlerActions_ChangeTheStateReadBack()
        {
            SaveHandler("Отправка", 3);
            var time = new StringBuilder(64);
            // A newly saved handler starts Stopped even though AutoRun is set.
            Assert.Equal(Stopped, State(3));

            Assert.Equal(0, Act(3, Start));
            Assert.Equal(Working, State(3, time));
            // The change time arrives as text in dd.MM.yyyy HH:mm:ss form and must lie within one
            // minute of local now.
            DateTime changed = DateTime.ParseExact(time.ToString(), "dd.MM.yyyy HH:mm:ss", null);
            Assert.InRange(changed, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));

            Assert.Equal(0, Act(3, Suspend));
            Assert.Equal(Suspended, State(3));
            Assert.Equal(0, Act(3, Resume));
            Assert.Equal(Working, State(3));
            Assert.Equal(0, Act(3, Stop));
            Assert.Equal(Stopped, State(3));
        }

        [Fact]
        public void StreamConnection_IsUsedUntilClosed()
        {
            uint dword = 7;
            Assert.Equal(0, Basic.SaveDWORD(server, server.Length, "Timeout", ref dword, err, err.Capacity));
            IntPtr path;
            uint id;
            // path and id identify the opened connection. Later calls pass a null server and
            // length 0, so only path is used.
            Assert.Equal(0, Basic.SetStreamOptimizationExt(server, out path, out id));

            int read;
            Assert.Equal(0, Basic.ReceiveDword(null, 0, path, "Timeout", out read, err, err.Capacity));
            Assert.Equal(7, read);
            Assert.Equal(0, Basic.CancelStreamOptimizationExt(path, id));

            // After cancelling, the same path is refused with a fixed text, and cancelling it a
            // second time fails too.
            Assert.True(Basic.ReceiveDword(null, 0, path, "Timeout", out read, err, err.Capacity) < 0);
            Assert.Equal("Соединение не открыто", err.ToString());
            Assert.True(Basic.CancelStreamOptimizationExt(path, id) < 0);
        }

        [Fact]
        public void UnknownParameterHandlerOrAction_GiveErrorCodeAndText()
        {
            int read;
            Assert.True(Basic.ReceiveDword(server, server.Length, IntPtr.Zero, "Нет такого", out read, err, err.Capacity) < 0);
            Assert.Equal("Параметр \"Нет такого\" не найден на сервере \"" + server + "\"", err.ToString());

            Basic.HandlerOptionsStruct h;
            Assert.True(Basic.ReceiveOptionsHandler(server, server.Length, IntPtr.Zero, "Нет", out h, err, err.Capacity) < 0);
            Assert.Contains("Обработчик \"Нет\" не найден", err.ToString());
            // Handler 9 was never saved in this test's store.
            Assert.True(Act(9, Start) < 0);
            Assert.Contains("Обработчик 9 не найден", err.ToString());

            SaveHandler("Архив", 4);
            // Resume on a stopped handler is refused, and 7 matches no action code; neither
            // failure changes the state.
            Assert.True(Act(4, Resume) < 0);
            Assert.Contains("недопустимо", err.ToString());
            Assert.True(Act(4, 7) < 0);
            Assert.Equal(Stopped, State(4));
        }
    }
}
