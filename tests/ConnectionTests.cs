/*
 * Exercises the connection life cycle of the api: opening a port from socket open data, connecting
 * to a station and CPU, and switching station and CPU. It also covers hanging up, disconnecting
 * and closing, and the port, protocol and baud rate names taken from open data. Each step reads
 * state back through PcdGetOpenData, PcdRdConnectedCpu or PcdGetInternalData. Rejected calls go
 * through Fails with the status they must end in. Only the first test opens a port of its own; the
 * others work on conn.
 */
using System;
using System.Text;
using Xunit;

namespace ElveRo.SCommWrapper.Tests
{
    public class ConnectionTests : PcdTest
    {
        [Fact]
        public void PcdComOpen_PcdConnect_and_PcdComClose_open_connect_and_close_a_port()
        {
            // port starts at 0 and is passed by ref to PcdComOpen; every later call in this test
            // uses the value it holds afterwards.
            uint port = 0;
            var openData = SocketChannel();
            api.PcdComOpen(ref port, ref openData, 0, IntPtr.Zero);
            var given = api.PcdGetOpenData(port);
            Assert.True(given.bPortOpen);
            Assert.False(given.bConnected);
            Assert.Equal("Socket", given.Channel);
            Assert.Equal(5050, given.ReqStation.TcpPort);
            api.PcdConnect(port, 1, 12, false);
            Assert.True(api.PcdGetOpenData(port).bConnected);
            uint cpu = 0, cpuType = 0;
            api.PcdRdConnectedCpu(port, ref cpu, ref cpuType);
            Assert.Equal(1u, cpu);
            Assert.Equal((uint)enumCPUType.PCD3, cpuType);
            // CPU 7 must fail with PCD_BADPARM, while CPU 1 above was accepted.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdConnectEx(port, 7, 12, "", false));
            api.PcdComClose(port, 0, IntPtr.Zero);
            // Once closed, the handle is dead: reading its open data and closing it a second time
            // both give PCD_NOTOPEN, so a double close is an error rather than a no-op.
            Fails(enumComStatus.PCD_NOTOPEN, () => api.PcdGetOpenData(port));
            Fails(enumComStatus.PCD_NOTOPEN, () => api.PcdComClose(port, 0, IntPtr.Zero));
        }

        [Fact]
        public void PcdConnectChannel_connects_and_PcdDisconnectChannel_closes()
        {
            Assert.True(api.PcdGetOpenData(conn).bConnected);
            api.PcdDisconnectChannel(conn, 0, IntPtr.Zero);
            // Disconnecting the channel also closes the port, so a poll gives PCD_NOTOPEN rather
            // than a missing answer.
            Fails(enumComStatus.PCD_NOTOPEN, () => api.PcdPoll(conn));
        }

        [Fact]
        public void The_station_the_cpu_and_the_internal_data_follow_the_connection()
        {
            api.PcdConnectEx(conn, 0, 10, "extra", false);
            api.PcdSetStation(conn, 11);
            api.PcdSetStationEx(conn, 12, "extra");
            api.PcdSelectCpu(conn, 2);
            // The rejected CPU 7 does not undo the earlier selection of CPU 2, as the Cpu check
            // below shows.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdSelectCpu(conn, 7));
            api.PcdComLock(conn);
            api.PcdPoll(conn);
            api.PcdComUnlock(conn);
            var data = api.PcdGetInternalData(conn);
            Assert.Equal(2u, data.Cpu);
            Assert.Equal((uint)enumCPUType.PCD3, data.CpuType);
            var check = new tagPCDINTERNALDATA();
            // Checking at PCD_LEVEL_FULL must give the same CpuSubType as PcdGetInternalData;
            // level 3 fails with PCD_BADPARM.
            api.PcdCheckInternalData(conn, (uint)enumProtocolLevel.PCD_LEVEL_FULL, ref check);
            Assert.Equal(data.CpuSubType, check.CpuSubType);
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdCheckInternalData(conn, 3, ref check));
            api.PcdSetParentWnd(conn, new IntPtr(42));
            Assert.Equal(new IntPtr(42), api.PcdGetOpenData(conn).hPWDlgParentWnd);
        }

        [Fact]
        public void PcdHangup_drops_the_connections_of_the_channel()
        {
            var openData = api.PcdGetOpenData(conn);
            // Hangup takes open data, not a port: both the copy passed in and the port's own state
            // lose bConnected. A poll then gives PCD_NORESP, unlike the PCD_NOTOPEN of a closed
            // port.
            api.PcdHangup(ref openData, 0, IntPtr.Zero);
            Assert.False(openData.bConnected);
            Assert.False(api.PcdGetOpenData(conn).bConnected);
            Fails(enumComStatus.PCD_NORESP, () => api.PcdPoll(conn));
        }

        [Fact]
        public void Port_protocol_and_baudrate_names_come_from_the_open_data()
        {
            var openData = SocketChannel();
            Assert.Equal("SOCKET", api.PcdGetPortName(ref openData));
            Assert.Equal("S-Bus Data", api.PcdGetProtocolName(ref openData));
            var name = new StringBuilder(16);
            api.PcdGetBaudrateName(ref openData, name, 16);
            Assert.Equal("9600", name.ToString());
            // The names follow the struct fields alone: PCD_COM with Device 2 gives "COM2", and
            // PCD_P800 gives "PGU". Port value 99 is unknown and fails.
            openData.Port = (short)enumComPort.PCD_COM;
            openData.Device = 2;
            openData.Protocol = (uint)enumProtocol.PCD_P800;
            Assert.Equal("COM2", api.PcdGetPortName(ref openData));
            Assert.Equal("PGU", api.PcdGetProtocolName(ref openData));
            openData.Port = 99;
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdGetPortName(ref openData));
        }
    }
}
