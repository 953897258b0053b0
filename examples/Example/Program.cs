/*
 * Loads the SComm API, then runs one channel session in a fixed order: initialise the interface,
 * connect, read and write, then disconnect and exit in the finally block even if a call inside the
 * try throws. The inner catch prints an SCommErrorException from the register 20000 read without
 * ending the session.
 */
using System;
using System.IO;

namespace ElveRo.SCommWrapper.Example
{
    /// <summary>Connects to the PCD on 127.0.0.1, writes registers and flags, reads them back and prints them.</summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // An optional first argument becomes a full path, otherwise null is passed; a null
            // result exits with code 1.
            var api = CSComm.CreateObject(args.Length > 0 ? Path.GetFullPath(args[0]) : null);
            if (api == null)
            {
                Console.Error.WriteLine("No SComm DLLs found");
                return 1;
            }

            var channel = new tagPCDOPENDATA
            {
                Port = (short)enumComPort.PCD_SOCKET,
                Protocol = (uint)enumProtocol.PCD_SBUS,
                SbusMode = (uint)enumSBusModes.PCD_DATA,
                Channel = "Socket",
                ReqStation = new tagREQSTATION { TcpPort = 5050, IpAddress = 0x7F000001 },
            };
            uint conn = 0;
            api.PcdInitInterface();
            api.PcdConnectChannel(ref conn, ref channel, 0, IntPtr.Zero);
            try
            {
                api.PcdWrRTC(conn, 'R', 100, new[] { 123, 456, 789 });
                // One character per flag, so the four-character string matches Count 4, covering
                // flags 10 to 13.
                api.PcdWrOF(conn, 'F', 10, 4, "1011");
                Console.WriteLine("R 100..102: " + string.Join(", ", api.PcdRdRTC(conn, 'R', 100, 3)));
                Console.WriteLine("F 10..13:   " + api.PcdRdIOF(conn, 'F', 10, 4));
                Console.WriteLine("Status:     " + (enumPCDStatus)api.PcdRdStatus(conn, 0));
                try
                {
                    api.PcdRdRTC(conn, 'R', 20000, 1);
                }
                catch (SCommErrorException e)
                {
                    Console.WriteLine("Error:      " + e);
                }
            }
            finally
            {
                api.PcdDisconnectChannel(conn, 0, IntPtr.Zero);
                api.PcdExitInterface();
            }
            return 0;
        }
    }
}
