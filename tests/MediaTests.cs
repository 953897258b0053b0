/*
 * Round-trip tests for data media on conn: registers, timers and counters, outputs, flags and
 * inputs, and data blocks and texts. They also cover temporary registers and flags, user memory,
 * EEPROM, system buffers, task data, the index and the accumulator. Each test writes, reads back,
 * sometimes clears, and checks that numbers or types out of range fail with the expected status.
 */
using System.Text;
using Xunit;

namespace ElveRo.SCommWrapper.Tests
{
    public class MediaTests : PcdTest
    {
        [Fact]
        public void Registers_timers_and_counters_read_back_what_was_written()
        {
            // -2 reads back as its two's-complement uint. Clearing 'R' leaves timer 5 at 50, so
            // each medium letter has its own store.
            api.PcdWrRTC(conn, 'R', 100, new[] { 1, -2, 3 });
            api.PcdWrRTC(conn, 'T', 5, new[] { 50 });
            api.PcdWrRTC(conn, 'C', 1599, new[] { 7 });
            Assert.Equal(new uint[] { 1, unchecked((uint)-2), 3 }, api.PcdRdRTC(conn, 'R', 100, 3));
            Assert.Equal(new uint[] { 50 }, api.PcdRdRTC(conn, 'T', 5, 1));
            Assert.Equal(new uint[] { 7 }, api.PcdRdRTC(conn, 'C', 1599, 1));
            api.PcdClear(conn, 'R');
            Assert.Equal(new uint[] { 0, 0, 0 }, api.PcdRdRTC(conn, 'R', 100, 3));
            Assert.Equal(new uint[] { 50 }, api.PcdRdRTC(conn, 'T', 5, 1));
            // Counter 1599 takes one value but not two, so 1599 is the last counter number; letter
            // 'X' is unknown.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdWrRTC(conn, 'C', 1599, new[] { 1, 2 }));
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdRdRTC(conn, 'X', 0, 1));
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdClear(conn, 'X'));
        }

        [Fact]
        public void Outputs_and_flags_read_back_as_bits_and_inputs_stay_unwritten()
        {
            ((CSComm)api).PcdWrOF(conn, 'O', 32, "1011");
            api.PcdWrOF(conn, 'F', 8190, 2, "11");
            // The four bits written through the CSComm overload without a count read back
            // unchanged from output 32.
            Assert.Equal("1011", api.PcdRdIOF(conn, 'O', 32, 4));
            // Flags 8190 and 8191 were set, so three from 8189 read "011". Reading two outputs
            // from 8191 fails, so 8191 is the last number.
            Assert.Equal("011", api.PcdRdIOF(conn, 'F', 8189, 3));
            Assert.Equal("00", api.PcdRdIOF(conn, 'I', 32, 2));
            api.PcdClear(conn, 'F');
            Assert.Equal("00", api.PcdRdIOF(conn, 'F', 8190, 2));
            // Inputs cannot be written, and a bit character '2' is rejected.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdWrOF(conn, 'I', 0, 1, "1"));
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdWrOF(conn, 'O', 0, 1, "2"));
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdRdIOF(conn, 'O', 8191, 2));
        }

        [Fact]
        public void Data_blocks_hold_items_and_their_big_endian_bytes()
        {
            // DB 100 has 4 items; defining it again gives PCD_ALRDYDEF.
            api.PcdMakeDB(conn, 100, 4);
            Fails(enumComStatus.PCD_ALRDYDEF, () => api.PcdMakeDB(conn, 100, 4));
            int[] items = { 1, 2, 3, 4 };
            api.PcdWrDB(conn, 100, 4, ref items[0]);
            int[] two = { 0x11223344, -1 };
            api.PcdWrDBItem(conn, 100, 2, 2, ref two[0]);
            // Items are stored big-endian: bytes AB CD at byte 0 replace the top half of item 0,
            // turning 1 into 0xABCD0001.
            api.PcdWrDBBytes(conn, 100, 0, 2, new byte[] { 0xAB, 0xCD });
            var read = new uint[8];
            uint room = 8;
            // room goes in as 8 and comes back as the DB's 4 items; the rest of read stays 0.
            api.PcdRdDB(conn, 100, ref room, ref read[0]);
            Assert.Equal(4u, room);
            Assert.Equal(new uint[] { 0xABCD0001, 2, 0x11223344, 0xFFFFFFFF, 0, 0, 0, 0 }, read);
            uint count = 2;
            // Two items from item 3 of a 4-item DB return only 1, the last item.
            api.PcdRdDBItem(conn, 100, 3, ref count, ref read[0]);
            Assert.Equal(1u, count);
            Assert.Equal(0xFFFFFFFFu, read[0]);
            var bytes = new byte[4];
            // Byte offset 8 is item 2, giving 11 22 33 44. PcdRdDBX then fills only its 2 bytes,
            // so the tail of the array keeps 33 44 from this read.
            api.PcdRdDBBytes(conn, 100, 8, 4, ref bytes[0]);
            Assert.Equal(new byte[] { 0x11, 0x22, 0x33, 0x44 }, bytes);
            api.PcdRdDBX(conn, 100, 0, 2, ref bytes[0]);
            Assert.Equal(new byte[] { 0xAB, 0xCD, 0x33, 0x44 }, bytes);
            api.PcdClearDB(conn, 100);
            api.PcdRdDBBytes(conn, 100, 8, 4, ref bytes[0]);
            Assert.Equal(new byte[4], bytes);
            // Writing two items from item 3 would pass the end and fails, while reading the same
            // range is cut short. A size of 0x4001 is rejected.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdWrDBItem(conn, 100, 3, 2, ref items[0]));
            Fails(enumComStatus.PCD_NOTDEF, () => api.PcdRdDB(conn, 101, ref room, ref read[0]));
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdMakeDB(conn, 102, 0x4001));
        }

        [Fact]
        public void Texts_are_written_read_typed_and_cleared()
        {
            // Text 200 holds 20 characters. Texts and DBs share numbers, so DB 200 cannot be made.
            api.PcdMakeText(conn, 200, 20);
            Fails(enumComStatus.PCD_ALRDYDEF, () => api.PcdMakeDB(conn, 200, 1));
            api.PcdWrText(conn, 200, 5, "Hello");
            // Six characters written at position 5 follow "Hello", so the read returns 11
            // characters.
            api.PcdWrTextChar(conn, 200, 5, 6, " world");
            var text = new StringBuilder(64);
            uint length = 64;
            api.PcdRdText(conn, 200, ref length, text);
            Assert.Equal("Hello world", text.ToString());
            Assert.Equal(11u, length);
            length = 3;
            // Three characters from position 6 give "wor".
            api.PcdRdTextChar(conn, 200, 6, ref length, text);
            Assert.Equal("wor", text.ToString());
            uint type = 0;
            api.PcdRdTextType(conn, 200, ref type);
            Assert.Equal((uint)enumTextType.PCD_TEXTTYPE_TEXT, type);
            api.PcdMakeDB(conn, 201, 1);
            api.PcdRdTextType(conn, 201, ref type);
            Assert.Equal((uint)enumTextType.PCD_TEXTTYPE_DB, type);
            api.PcdRdTextType(conn, 202, ref type);
            Assert.Equal((uint)enumTextType.PCD_TEXTTYPE_UNDEF, type);
            api.PcdClearText(conn, 200);
            length = 64;
            api.PcdRdText(conn, 200, ref length, text);
            Assert.Equal(0u, length);
            // 21 characters exceed the 20 of text 200. Using DB 201 as a text gives PCD_NOTDEF,
            // the same as an undefined number.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdWrText(conn, 200, 21, new string('x', 21)));
            Fails(enumComStatus.PCD_NOTDEF, () => api.PcdWrText(conn, 201, 1, "x"));
            Fails(enumComStatus.PCD_NOTDEF, () => api.PcdClearText(conn, 202));
        }

        [Fact]
        public void Temporary_data_user_memory_and_system_data_read_back()
        {
            int[] words = { 0x01020304, 5 };
            // Temporary registers from 7 keep the two words, including the full 32-bit 0x01020304.
            api.PcdWrTempReg(conn, 7, 2, ref words[0]);
            var read = new uint[2];
            api.PcdRdTempReg(conn, 7, 2, ref read[0]);
            Assert.Equal(new uint[] { 0x01020304, 5 }, read);
            api.PcdWrTempFlag(conn, 3, 3, "101");
            var bits = new StringBuilder(4);
            api.PcdRdTempFlag(conn, 3, 3, bits);
            Assert.Equal("101", bits.ToString());

            // Word and byte calls share one big-endian store: word 10 is bytes 40 to 43, so
            // 0x01020304 reads as 1, 2, 3, 4. Byte 44, the top byte of word 11, turns 5 into
            // 0xFF000005.
            api.PcdWrMemory(conn, 10, 2, ref words[0]);
            var bytes = new byte[4];
            api.PcdRdByte(conn, 40, 4, ref bytes[0]);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, bytes);
            api.PcdWrByte(conn, 44, 1, new byte[] { 0xFF });
            api.PcdRdMemory(conn, 11, 1, ref read[0]);
            Assert.Equal(0xFF000005u, read[0]);
            // Reading two words from 0xF423F is rejected.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdRdMemory(conn, 0xF423F, 2, ref read[0]));

            api.PcdWrEEPROM(conn, 1, 0xCAFE);
            api.PcdRdEEPROM(conn, 1, 1, ref read[0]);
            Assert.Equal(0xCAFEu, read[0]);
            // Buffer 1 holds the 5, while buffer 2 still reads 0, so the buffers are kept apart.
            api.PcdWrSystemBuffer(conn, 1, 0, 1, ref words[1]);
            api.PcdRdSystemBuffer(conn, 2, 0, 1, ref read[0]);
            Assert.Equal(0u, read[0]);
            api.PcdRdSystemBuffer(conn, 1, 0, 1, ref read[0]);
            Assert.Equal(5u, read[0]);
            // Task data is kept per media type: the register bytes written for number 3 do not
            // appear when reading flag 3.
            api.PcdWrTaskData(conn, (uint)enumPCDTASKDATAMEDIATYPE.PCD_TASK_REGISTER, 3, 1, 1, new byte[] { 0, 0, 1, 0 });
            api.PcdRdTaskData(conn, (uint)enumPCDTASKDATAMEDIATYPE.PCD_TASK_FLAG, 3, 1, 1, ref bytes[0]);
            Assert.Equal(0, bytes[0]);
            api.PcdRdTaskData(conn, (uint)enumPCDTASKDATAMEDIATYPE.PCD_TASK_REGISTER, 3, 1, 1, ref bytes[0]);
            Assert.Equal(new byte[] { 0, 0, 1, 0 }, bytes);

            api.PcdWrIndex(conn, 99);
            uint value = 0;
            api.PcdRdIndex(conn, ref value);
            Assert.Equal(99u, value);
            // A combination of valid accumulator flags is stored as given, while 0x10 is rejected.
            api.PcdWrAccu(conn, (uint)(enumAccuFlags.PCD_ACCU | enumAccuFlags.PCD_ZERO));
            api.PcdRdAccu(conn, ref value);
            Assert.Equal((uint)(enumAccuFlags.PCD_ACCU | enumAccuFlags.PCD_ZERO), value);
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdWrAccu(conn, 0x10));
            // Nothing has written the display register, so it reads 0.
            api.PcdRdDispReg(conn, ref value);
            Assert.Equal(0u, value);
        }
    }
}
