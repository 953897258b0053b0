using System;
using System.IO;
using Xunit;

// One simulated PCD serves the whole process: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElveRo.SCommWrapper.Tests
{
    /// <summary>Loads the API from the stand-in beside the tests and connects a channel to the PCD on 127.0.0.1.</summary>
    public abstract class PcdTest : IDisposable
    {
        /// <summary>
        /// CreateObject loads the API from the folder that holds the test assembly.
        /// </summary>
        protected static readonly string Folder = Path.GetDirectoryName(typeof(PcdTest).Assembly.Location);
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own API object and
        /// channel.
        /// </summary>
        protected readonly ISComm api = CSComm.CreateObject(Folder);
        protected uint conn;
        private string folder;

        protected PcdTest()
        {
            var openData = SocketChannel();
            api.PcdConnectChannel(ref conn, ref openData, 0, IntPtr.Zero);
        }

        public void Dispose()
        {
            // A failed disconnect is swallowed so that the temporary folder is still deleted.
            try { api.PcdDisconnectChannel(conn, 0, IntPtr.Zero); }
            catch (SCommErrorException) { }
            // The folder exists only if TempPath was called during the test.
            if (folder != null) Directory.Delete(folder, true);
        }

        /// <summary>A path in a temporary folder of the test's own.</summary>
        protected string TempPath(string name)
        {
            // The folder is created on first use, under a fresh GUID, and reused for the rest of
            // the test.
            folder = folder ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            return Path.Combine(folder, name);
        }

        protected static tagPCDOPENDATA SocketChannel()
        {
            return new tagPCDOPENDATA
            {
                Port = (short)enumComPort.PCD_SOCKET,
                Protocol = (uint)enumProtocol.PCD_SBUS,
                SbusMode = (uint)enumSBusModes.PCD_DATA,
                BaudRate = (uint)enumBaudRate.PCD_9600,
                Channel = "Socket",
                ReqStation = new tagREQSTATION { SbusStation = 10, TcpPort = 5050, IpAddress = 0x7F000001 },
            };
        }

        /// <summary>
        /// Checks the status code and returns the exception for further checks.
        /// </summary>
        protected static SCommErrorException Fails(enumComStatus code, Action call)
        {
            var e = Assert.Throws<SCommErrorException>(call);
            Assert.Equal(code, e.Code);
            return e;
        }
    }
}
