/*
 * Tests channel setups kept in INI files, dialogs answered as cancelled, FFP float conversion,
 * frame pass-through, and the Bues download and SQL calls. Channel setups are written to and read
 * from named sections of temporary files. Several write and read calls reach the same sections and
 * can be mixed. With a null window, the dialogs return 2 or throw PCD_CANCEL. The frame and SQL
 * calls hand back what they are given.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace ElveRo.SCommWrapper.Tests
{
    public class FileTests : PcdTest
    {
        [Fact]
        public void Channel_files_keep_the_open_data_by_section()
        {
            var file = TempPath("channels.ini");
            var socket = SocketChannel();
            var pgu = new tagPCDOPENDATA { Port = (short)enumComPort.PCD_COM, Device = 2, DeviceName = "Modem" };
            // Two different calls write the Socket and PGU sections. PcdWriteOpendata then
            // overwrites Socket with TcpPort 5051, which is what the read below must see.
            api.PcdWrChanSetupToIni(file, "Socket", ref socket);
            api.PcdSetChannel(file, "PGU", ref pgu);
            socket.ReqStation.TcpPort = 5051;
            api.PcdWriteOpendata(ref socket, file, "Socket", 0);
            var read = new tagPCDOPENDATA();
            api.PcdRdChanSetupFromIni(file, "Socket", ref read);
            Assert.Equal((short)enumComPort.PCD_SOCKET, read.Port);
            Assert.Equal((uint)enumSBusModes.PCD_DATA, read.SbusMode);
            Assert.Equal(5051, read.ReqStation.TcpPort);
            Assert.Equal(0x7F000001u, read.ReqStation.IpAddress);
            Assert.Equal("Socket", read.Channel);
            api.PcdGetChannel(file, "PGU", ref read);
            Assert.Equal(2, read.Device);
            Assert.Equal("Modem", read.DeviceName);
            // Reloading the Socket section into read resets Device from PGU's 2 back to 0.
            api.PcdReadOpendata(ref read, file, "Socket", 0);
            Assert.Equal(0, read.Device);
            var list = new byte[64];
            api.PcdGetChannelList(file, ref list[0], 64);
            // The list holds NUL-ended section names and a second NUL to end it. PGU comes first
            // although Socket was written first.
            Assert.Equal("PGU\0Socket\0\0", Encoding.ASCII.GetString(list, 0, 12));

            var app = TempPath("app.ini");
            File.WriteAllText(app, "[MyApp]\nChannel=PGU\n");
            // The Ex form takes the channel name from the Channel key of section MyApp in the
            // application file, then loads that channel. An unknown section gives PCD_NOTDEF.
            api.PcdRdChanSetupFromIniEx(file, app, "MyApp", ref read);
            Assert.Equal("PGU", read.Channel);
            // These two calls return 1 when the setup is found and 0 when it is not, without
            // throwing. PcdGetChannel throws PCD_NOTDEF for the same missing name, and a missing
            // file gives PCD_CANTOPEN.
            Assert.Equal(1, api.PcdGetChannelSetupEx(file, "Socket", ref read));
            Assert.Equal(0, api.PcdGetChannelSetupEx(file, "None", ref read));
            Assert.Equal(1, api.PcdGetChannelSetup("S-Bus Socket", ref read));
            Assert.Equal((short)enumComPort.PCD_SOCKET, read.Port);
            Assert.Equal(0, api.PcdGetChannelSetup("None", ref read));
            Fails(enumComStatus.PCD_NOTDEF, () => api.PcdGetChannel(file, "None", ref read));
            Fails(enumComStatus.PCD_NOTDEF, () => api.PcdRdChanSetupFromIniEx(file, app, "Other", ref read));
            Fails(enumComStatus.PCD_CANTOPEN, () => api.PcdRdChanSetupFromIni(TempPath("none.ini"), "Socket", ref read));
        }

        [Fact]
        public void Dialogs_answer_as_a_user_who_cancels()
        {
            var openData = SocketChannel();
            // With a null parent, the connection dialogs return 2, and Channel keeps its value.
            Assert.Equal(2, api.PcdConnectionDialog(IntPtr.Zero, ref openData));
            Assert.Equal(2, api.PcdConnectionDialogEx(IntPtr.Zero, "channels.ini", 0, ref openData));
            Assert.Equal(2, api.PcdConnectionDialogEx2(IntPtr.Zero, "pers.ini", "channels.ini", 0, ref openData));
            Assert.Equal("Socket", openData.Channel);
            // The list, dial, clock and phonebook dialogs throw PCD_CANCEL instead of returning a
            // code.
            Fails(enumComStatus.PCD_CANCEL, () => api.PcdChannelList(IntPtr.Zero, ref openData));
            Fails(enumComStatus.PCD_CANCEL, () => api.PcdChannelListEx(IntPtr.Zero, "channels.ini", (uint)enumCHANNELDLGEXFLAGS.CHANNELEX_MERGE, ref openData));
            Fails(enumComStatus.PCD_CANCEL, () => api.PcdDialDialog(IntPtr.Zero, ref openData));
            Fails(enumComStatus.PCD_CANCEL, () => api.PcdSetClockDialog(conn, IntPtr.Zero));
            var phonebook = new tagPCDPHONEBOOK();
            Fails(enumComStatus.PCD_CANCEL, () => api.PcdPhonebookDialog(IntPtr.Zero, 0, ref phonebook));
            // The status dialog returns a non-null handle, which PcdCloseStatusWindow then takes.
            var status = api.PcdStatusDialog(IntPtr.Zero, ref openData);
            Assert.NotEqual(IntPtr.Zero, status);
            api.PcdCloseStatusWindow(status);
            api.PcdMessageBox("Stand-in", "A message box", 0);
        }

        [Fact]
        public void Floats_convert_to_and_from_Motorola_fast_floating_point()
        {
            // FFP holds a 24-bit mantissa with its top bit set, then a sign bit and a 7-bit
            // exponent biased by 0x40. Thus 1.0 = 0.5×2^1 gives 0x800000 and 0x41. Likewise -2.5 =
            // -0.625×2^2 gives 0xA00000 and 0x80|0x42 = 0xC2. Zero is all zero bits.
            Assert.Equal(0x80000041u, api.PcdIEEEToFFP(1.0f));
            Assert.Equal(0xA00000C2u, api.PcdIEEEToFFP(-2.5f));
            Assert.Equal(0u, api.PcdIEEEToFFP(0f));
            Assert.Equal(-2.5f, api.PcdFFPToIEEE(0xA00000C2));
            // IEEE single and FFP both carry a 24-bit mantissa, so 0.1f survives the round trip
            // unchanged.
            Assert.Equal(0.1f, api.PcdFFPToIEEE(api.PcdIEEEToFFP(0.1f)));
            Assert.Equal("-2.5", api.PcdFFPToA(0xA00000C2));
            // status is preset to -1, so the 0 after a good parse shows it was written. 1.5 =
            // 0.75×2^1 gives 0xC00000 with exponent 0x41. A trailing character gives PCD_SYNTAX,
            // and 1e30 gives PCD_OVRFLOW.
            var status = -1;
            Assert.Equal(0xC0000041u, api.PcdAToFFP("1.5", ref status));
            Assert.Equal(0, status);
            api.PcdAToFFP("1.5x", ref status);
            Assert.Equal((int)enumComStatus.PCD_SYNTAX, status);
            api.PcdAToFFP("1e30", ref status);
            Assert.Equal((int)enumComStatus.PCD_OVRFLOW, status);
        }

        [Fact]
        public void Frames_for_other_devices_come_back_as_sent()
        {
            var answer = new byte[8];
            // count goes in as the 8-byte room of answer and comes back as 3, the length of the
            // echoed bytes.
            uint count = 8;
            api.PcdRawXmit(conn, 3, new byte[] { 1, 2, 3 }, ref count, answer);
            Assert.Equal(3u, count);
            Assert.Equal(3, answer[2]);
            uint aid = 0;
            count = 2;
            // aid comes back as the 17 passed in. count 2 limits the echo to the first two bytes,
            // so answer[1] is 8.
            api.PcdWebServerSComm(conn, 17, 1, new byte[] { 9, 8, 7 }, 3, ref aid, answer, ref count);
            Assert.Equal(17u, aid);
            Assert.Equal(2u, count);
            Assert.Equal(8, answer[1]);
            var response = new StringBuilder(32);
            uint room = 32;
            // room comes back as 11, the length of the echoed request.
            api.PcdMultiMedia(conn, "GET /status", ref room, response);
            Assert.Equal("GET /status", response.ToString());
            Assert.Equal(11u, room);
        }

        [Fact]
        public void Bues_downloads_the_program_and_answers_its_frames()
        {
            var program = TempPath("bues.bin");
            // The file holds the big-endian word 9. After the download, program word 0 reads 9,
            // and the output file starts with the same four bytes.
            File.WriteAllBytes(program, new byte[] { 0, 0, 0, 9 });
            var output = TempPath("out.bin");
            // code is preset to 1, so reading 0 afterwards shows success.
            uint code = 1;
            var error = new StringBuilder(64);
            api.PcdBuesDownload(conn, 0, "", 0, program, 0, "", 0, "", 0, output, ref code, error, 64, IntPtr.Zero);
            Assert.Equal(0u, code);
            var word = 0u;
            api.PcdRdProgram(conn, 0, 1, ref word);
            Assert.Equal(9u, word);
            Assert.Equal(new byte[] { 0, 0, 0, 9 }, File.ReadAllBytes(output).Take(4));
            // A missing program file throws PCD_CANTOPEN and also leaves that code, and its
            // PcdMessage text, in the out parameters.
            Fails(enumComStatus.PCD_CANTOPEN, () => api.PcdBuesDownload(conn, 0, "", 0, TempPath("none"), 0, "", 0, "", 0, "", ref code, error, 64, IntPtr.Zero));
            Assert.Equal((uint)enumComStatus.PCD_CANTOPEN, code);
            Assert.Equal(api.PcdMessage(code), error.ToString());

            IntPtr result = IntPtr.Zero, sqlError = IntPtr.Zero;
            uint size = 0, errorCode = 1, errorSize = 1;
            // The query comes back as an ANSI result whose size, 8, is the number of its
            // characters. Both pointers then go to PcdBuesFreeSql.
            api.PcdBuesExecSql(conn, "SELECT 1", ref result, ref size, ref errorCode, ref sqlError, ref errorSize);
            Assert.Equal("SELECT 1", Marshal.PtrToStringAnsi(result));
            Assert.Equal(8u, size);
            Assert.Equal(0u, errorCode);
            api.PcdBuesFreeSql(result, sqlError);
            var frame = new byte[8];
            uint count = 8;
            // The two characters sent come back in frame, with count set to their length.
            api.PcdBuesSendFrame(conn, 0, 2, "ok", ref count, ref frame[0]);
            Assert.Equal("ok", Encoding.ASCII.GetString(frame, 0, (int)count));
            api.PcdBuesSpecial(conn, 1);
            api.PcdBuesSqlCmd(conn, 1);
        }
    }
}
