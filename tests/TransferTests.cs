/*
 * Exercises program, flash, firmware and block transfers against a PCD through the channel that
 * the base class opens, asserting both the results and the enumComStatus codes of rejected calls.
 * Each test writes its input files with File into the base class's per-test temporary folder. Each
 * test then runs its calls in a fixed sequence, where later steps read back what earlier steps
 * left on the PCD. Callbacks given to block calls record their cookies in a list that one test
 * checks at its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

namespace ElveRo.SCommWrapper.Tests
{
    public class TransferTests : PcdTest
    {
        /// <summary>
        /// Filled by Notify in the order the PCD reports completed block calls.
        /// </summary>
        private readonly List<uint> cookies = new List<uint>();

        /// <summary>
        /// Writes the given bytes to a new file in the test's temporary folder and returns its full
        /// path, so every input file is removed when the test is disposed.
        /// </summary>
        private string File(string name, params byte[] bytes)
        {
            var path = TempPath(name);
            System.IO.File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// Only records the cookie and returns 0; the final assertion of the block data test
        /// depends on each call that passes this delegate reporting its own cookie exactly once and
        /// in call order.
        /// </summary>
        private int Notify(ref byte data, uint size, uint cookie, uint lParam)
        {
            cookies.Add(cookie);
            return 0;
        }

        /// <summary>
        /// Reads count program words from address 0 into a new array, handing its first element by
        /// reference so the call fills the whole array; a count of 0 makes words[0] throw
        /// IndexOutOfRangeException before the API is reached.
        /// </summary>
        private uint[] Program(uint count)
        {
            var words = new uint[count];
            api.PcdRdProgram(conn, 0, count, ref words[0]);
            return words;
        }

        [Fact]
        public void A_program_file_is_downloaded_uploaded_and_compared()
        {
            // The eight bytes hold two big-endian words, 1 and 2, so reading three words gives 1,
            // 2 and 0 for the word past the end of the file.
            var file = File("prog.bin", 0, 0, 0, 1, 0, 0, 0, 2);
            api.PcdDownload(conn, file, 0, (uint)enumPcdDownLoadFlags.PCD_DEFAULT, IntPtr.Zero);
            Assert.Equal(new uint[] { 1, 2, 0 }, Program(3));
            api.PcdCompare(conn, 0, file);
            var upload = TempPath("up.bin");
            api.PcdUpload(conn, 0, upload, 0, IntPtr.Zero);
            Assert.Equal(System.IO.File.ReadAllBytes(file), System.IO.File.ReadAllBytes(upload));
            int[] changed = { 3 };
            // After word 2 is set to 3, the program no longer matches the file and Compare is
            // expected to report PCD_DIFF.
            api.PcdWrProgram(conn, 2, 1, ref changed[0]);
            Fails(enumComStatus.PCD_DIFF, () => api.PcdCompare(conn, 0, file));
            var missing = TempPath("missing.bin");
            Fails(enumComStatus.PCD_CANTOPEN, () => api.PcdDownload(conn, missing, 0, 0, IntPtr.Zero));
            Fails(enumComStatus.PCD_CANTOPEN, () => api.PcdCompare(conn, 0, missing));
            // The upload target sits under a folder named missing.bin that does not exist, so the
            // file cannot be created.
            Fails(enumComStatus.PCD_CANTOPEN, () => api.PcdUpload(conn, 0, Path.Combine(missing, "x"), 0, IntPtr.Zero));

            api.PcdDownloadBlock(conn, File("block.bin", Encoding.ASCII.GetBytes("123456789")), (uint)enumPcdBlockType.PCD_BLOCK_FB, 3, 0, IntPtr.Zero);
            uint size = 0, crc = 0;
            api.PcdBDataSize(conn, (uint)tagPCDBLOCKRWTYPES.PCDBLOCK_FB, 3, ref size, ref crc);
            Assert.Equal(9u, size);
            // Size and CRC come from the nine ASCII bytes downloaded as FB 3 above.
            Assert.Equal(0xCBF43926u, crc);
            var sizes = new uint[1];
            api.PcdRdBlockSize(conn, (uint)enumPcdBlockType.PCD_BLOCK_FB, 3, 1, ref sizes[0]);
            Assert.Equal(9u, sizes[0]);
        }

        [Fact]
        public void The_program_is_copied_to_flash_and_the_card_and_back()
        {
            int[] words = { 7, 8 };
            api.PcdWrProgram(conn, 0, 2, ref words[0]);
            // The program words 7 and 8 written just above are what the later flashcard and flash
            // steps are expected to bring back.
            Assert.Equal(0, api.PcdCopyToFlash(conn, 0, IntPtr.Zero));
            uint none = 0;
            api.PcdFlashcard(conn, (uint)enumFlashcardType.PCD_FLASHCARD_BACKUP, new byte[1], 0, new byte[1], ref none);
            api.PcdDelete(conn, 0, 0);
            api.PcdFlashcard(conn, (uint)enumFlashcardType.PCD_FLASHCARD_TORAM, new byte[1], 0, new byte[1], ref none);
            Assert.Equal(new uint[] { 7, 8 }, Program(2));
            api.PcdFlashErase(conn, (uint)enumFlashErase.PCD_FLASH_ERASE_CPUPROG);
            // After the CPU program in flash is erased, loading into RAM yields zeros, while
            // RESTORE below brings back 7 and 8.
            api.PcdFlashcard(conn, (uint)enumFlashcardType.PCD_FLASHCARD_TORAM, new byte[1], 0, new byte[1], ref none);
            Assert.Equal(new uint[] { 0, 0 }, Program(2));
            api.PcdFlashcard(conn, (uint)enumFlashcardType.PCD_FLASHCARD_RESTORE, new byte[1], 0, new byte[1], ref none);
            Assert.Equal(new uint[] { 7, 8 }, Program(2));
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdFlashcard(conn, 3, new byte[1], 0, new byte[1], ref none));
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdFlashErase(conn, 11));

            var answer = new byte[4];
            uint count = 4;
            // The 4 before the size is an offset, as in the RDBData call of the block test, so
            // bytes 4 to 7 hold the second word, 8, in big-endian order.
            Assert.Equal(0, api.PcdCopyToFlashEx(conn, 0, 0, "M1_FLASH", "prog.bin", ref answer[0], ref count, 0, IntPtr.Zero));
            var image = new byte[4];
            uint size = 4;
            api.PcdRDFBData(conn, (uint)tagPCDBLOCKRWTYPES.PCDBLOCK_FILE, "M1_FLASH/prog.bin", 4, ref size, ref image[0], 0, null);
            Assert.Equal(new byte[] { 0, 0, 0, 8 }, image);
        }

        [Fact]
        public void Firmware_is_downloaded_between_start_and_end()
        {
            // Data and FwDownloadData are accepted only between START and END; after END or ABORT
            // the session is closed and further data or END fails with PCD_NOTINIT.
            api.PcdFwDownload(conn, (uint)enumCodeFwDownload.PCD_FWDNLD_START, 0, new byte[1]);
            api.PcdFwDownload(conn, (uint)enumCodeFwDownload.PCD_FWDNLD_DATA, 2, new byte[] { 1, 2 });
            api.PcdFwDownloadData(conn, 2, 2, new byte[] { 3, 4 });
            api.PcdFwDownload(conn, (uint)enumCodeFwDownload.PCD_FWDNLD_END, 0, new byte[1]);
            Fails(enumComStatus.PCD_NOTINIT, () => api.PcdFwDownloadData(conn, 0, 1, new byte[1]));
            api.PcdFwDownload(conn, (uint)enumCodeFwDownload.PCD_FWDNLD_START, 0, new byte[1]);
            api.PcdFwDownload(conn, (uint)enumCodeFwDownload.PCD_FWDNLD_ABORT, 0, new byte[1]);
            Fails(enumComStatus.PCD_NOTINIT, () => api.PcdFwDownload(conn, (uint)enumCodeFwDownload.PCD_FWDNLD_END, 0, new byte[1]));
        }

        [Fact]
        public void Block_data_is_written_read_sized_and_deleted_by_number_and_by_name()
        {
            const uint db = (uint)tagPCDBLOCKRWTYPES.PCDBLOCK_DB, file = (uint)tagPCDBLOCKRWTYPES.PCDBLOCK_FILE;
            var notify = new LP_RWPCDBLOCK_NOTIFY(Notify);
            // The stream write creates DB 10 with "hello", and the write at offset 5 adds "
            // world", giving 11 bytes in all.
            api.PcdWRBDataStream(conn, db, 10, 5, Encoding.ASCII.GetBytes("hello"), 1, notify);
            api.PcdWRBData(conn, db, 10, 5, 6, Encoding.ASCII.GetBytes(" world"), 2, notify);
            var data = new byte[32];
            uint size = 32;
            // The size goes in as the buffer capacity, 32, and comes back as the block length, 11.
            api.PcdRDBDataStream(conn, db, 10, ref size, ref data[0], 3, notify);
            Assert.Equal("hello world", Encoding.ASCII.GetString(data, 0, (int)size));
            size = 5;
            // Offset 6 with size 5 selects "world" from "hello world".
            api.PcdRDBData(conn, db, 10, 6, ref size, ref data[0], 4, notify);
            Assert.Equal("world", Encoding.ASCII.GetString(data, 0, (int)size));
            uint crc = 0;
            api.PcdBDataSize(conn, db, 10, ref size, ref crc);
            Assert.Equal(11u, size);
            api.PcdBDataDelete(conn, db, 10, 5, notify);
            Fails(enumComStatus.PCD_NOTDEF, () => api.PcdRDBData(conn, db, 10, 0, ref size, ref data[0], 0, null));
            Fails(enumComStatus.PCD_NOTDEF, () => api.PcdBDataSize(conn, db, 10, ref size, ref crc));

            // The named file follows the same steps as DB 10: three bytes, then "d" at offset 3,
            // giving "abcd" and size 4.
            api.PcdWRFBDataStream(conn, file, "WEB/index.html", 3, Encoding.ASCII.GetBytes("abc"), 6, notify);
            api.PcdWRFBData(conn, file, "WEB/index.html", 3, 1, Encoding.ASCII.GetBytes("d"), 7, notify);
            size = 32;
            api.PcdRDFBDataStream(conn, file, "WEB/index.html", ref size, ref data[0], 8, notify);
            Assert.Equal("abcd", Encoding.ASCII.GetString(data, 0, (int)size));
            api.PcdFBDataSize(conn, file, "WEB/index.html", ref size, ref crc);
            Assert.Equal(4u, size);
            api.PcdFBDataDelete(conn, file, "WEB/index.html", 9, notify);
            Fails(enumComStatus.PCD_NOTDEF, () => api.PcdFBDataSize(conn, file, "WEB/index.html", ref size, ref crc));
            Assert.Equal(new uint[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, cookies);
        }

        [Fact]
        public void Block_downloads_answer_their_commands()
        {
            const uint run = (uint)enumPCDStatus.PCD_RUN;
            uint status = 0;
            // ENDRUN before any start is answered with NAK; STARTINHLT then puts the PCD in STOP,
            // POLL gets ACK, and ENDRUN gets END and returns the PCD to run.
            api.PcdBDnld(conn, (uint)tagPCDFUNRWTYPES.PCDDNLDENDRUN, 0, ref status, 0, null);
            Assert.Equal((uint)tagPCDBLOCKRWSTATUS.PCDBLOCKSTATUSNAK, status);
            api.PcdBDnld(conn, (uint)tagPCDFUNRWTYPES.PCDDNLDSTARTINHLT, 0, ref status, 0, null);
            Assert.Equal((uint)enumPCDStatus.PCD_STOP, api.PcdRdStatus(conn, 0));
            api.PcdBDnld(conn, (uint)tagPCDFUNRWTYPES.PCDDNLDPOLL, 0, ref status, 0, null);
            Assert.Equal((uint)tagPCDBLOCKRWSTATUS.PCDBLOCKSTATUSACK, status);
            api.PcdBDnld(conn, (uint)tagPCDFUNRWTYPES.PCDDNLDENDRUN, 0, ref status, 0, null);
            Assert.Equal((uint)tagPCDBLOCKRWSTATUS.PCDBLOCKSTATUSEND, status);
            Assert.Equal(run, api.PcdRdStatus(conn, 0));

            // Writes PB 4 so that the change download below names an existing block; changing the
            // entry to block 5, which was never written, makes it fail with PCD_NOTDEF.
            api.PcdWRBDataStream(conn, (uint)tagPCDBLOCKRWTYPES.PCDBLOCK_PB, 4, 1, new byte[1], 0, null);
            var changed = new[] { new tagDNLDBLOCKINFO { blockType = 2, blockNumber = 4 } };
            api.PcdBDnld(conn, (uint)tagPCDFUNRWTYPES.PCDDNLDSTARTCHG, 0, ref status, 0, null);
            api.PcdBDnldChgEnd(conn, 1, ref changed[0], ref status, 0, null);
            Assert.Equal((uint)tagPCDBLOCKRWSTATUS.PCDBLOCKSTATUSEND, status);
            changed[0].blockNumber = 5;
            Fails(enumComStatus.PCD_NOTDEF, () => api.PcdBDnldChgEnd(conn, 1, ref changed[0], ref status, 0, null));
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdBDnld(conn, 0x50, 0, ref status, 0, null));

            var frame = new byte[8];
            uint count = 8;
            // With count 8 going in, the reply count is 3, and only the first three bytes of the
            // eight-byte frame are filled, with the three bytes sent.
            api.PcdRWBlock(conn, (uint)tagPCDFUNRWTYPES.PCDREADBLOCKDATA, 3, new byte[] { 1, 2, 3 }, ref count, frame);
            Assert.Equal(3u, count);
            Assert.Equal(new byte[] { 1, 2, 3, 0, 0, 0, 0, 0 }, frame);
            // Stops the PCD that the ENDRUN step above put back in run.
            api.PcdStop(conn, 0);
        }
    }
}
