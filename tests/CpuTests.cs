/*
 * Tests CPU-level calls on conn. They cover run, stop and restart with the clearing of outputs on
 * stop, and XOB history with program deletion. They also cover step-mode debugging, editing
 * program words and block addresses, and the clock. Station, firmware and parameter queries
 * follow, then program and extended headers, memory allocation, and passwords. Most steps write a
 * value and read it back through the matching Rd call. Out-of-range arguments go through Fails
 * with the enumComStatus they must produce.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace ElveRo.SCommWrapper.Tests
{
    public class CpuTests : PcdTest
    {
        /// <summary>
        /// Reads the status of conn with 0 as second argument, the same value passed to PcdRun,
        /// PcdStop and PcdRestart below.
        /// </summary>
        private uint Status() { return api.PcdRdStatus(conn, 0); }

        [Fact]
        public void Run_stop_and_restart_set_the_run_state_and_stop_clears_outputs_unless_told_not_to()
        {
            api.PcdRun(conn, 0);
            Assert.Equal((uint)enumPCDStatus.PCD_RUN, Status());
            Assert.True(api.PcdCheckRun(conn));
            // Outputs 0 and 1 are set before stopping, so the clearing done by the stop shows:
            // afterwards they read "00".
            api.PcdWrOF(conn, 'O', 0, 2, "11");
            api.PcdStop(conn, 0);
            Assert.Equal((uint)enumPCDStatus.PCD_STOP, Status());
            Assert.False(api.PcdCheckRun(conn));
            Assert.Equal("00", api.PcdRdIOF(conn, 'O', 0, 2));
            // With PcdSetNoClearOutputs true, the same write-then-stop sequence leaves "11", so
            // the setting holds for later stops on conn.
            api.PcdSetNoClearOutputs(conn, true);
            api.PcdWrOF(conn, 'O', 0, 2, "11");
            api.PcdStop(conn, 0);
            Assert.Equal("11", api.PcdRdIOF(conn, 'O', 0, 2));
            api.PcdRestart(conn, 0, (uint)enumPcdRestart.PCD_WARM);
            Assert.Equal((uint)enumPCDStatus.PCD_RUN, Status());
            // Restart mode 2 and first argument 7 to PcdRun are rejected, while PCD_WARM and 0
            // were accepted.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdRestart(conn, 0, 2));
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdRun(conn, 7));
            api.PcdStop(conn, 0);
        }

        [Fact]
        public void Executed_XOBs_are_recorded_in_the_history_and_PcdDelete_clears_the_program()
        {
            api.PcdExecuteXob(conn, 12);
            var entry = new tagPCDHISTORY();
            // entries goes in as 1, matching the single struct passed, and must come back as 1
            // after the one XOB run.
            uint entries = 1, last = 0;
            api.PcdRdHistory(conn, ref entry, ref entries, ref last);
            Assert.Equal(1u, entries);
            Assert.Equal("XOB 12", entry.Message);
            // Only the year is compared with the local clock, so the check holds unless the test
            // runs across a year boundary.
            Assert.Equal(DateTime.Now.Year, entry.Date.DateTime.Year);
            // XOB 64 is rejected, while XOB 12 above was accepted.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdExecuteXob(conn, 64));
            api.PcdExecute(conn, new[] { 0x12345678 });
            api.PcdModified(conn, 0);
            int[] program = { 0x0A0B0C0D };
            api.PcdWrProgram(conn, 3, 1, ref program[0]);
            api.PcdDelete(conn, 0, 0);
            // word is preset to 1, so reading back 0 proves that PcdRdProgram wrote it after
            // PcdDelete cleared word 3.
            uint word = 1;
            api.PcdRdProgram(conn, 3, 1, ref word);
            Assert.Equal(0u, word);
        }

        [Fact]
        public void Debugging_steps_in_step_mode_and_edits_the_program_words()
        {
            // Step mode 1 sets the status to PCD_TRACE. After mode 0, a single step is refused
            // with PCD_NAK, and the exception reports IsNak.
            api.PcdSetStepMode(conn, 1);
            Assert.Equal((uint)enumPCDStatus.PCD_TRACE, Status());
            api.PcdSingleStep(conn);
            api.PcdSetStepMode(conn, 0);
            Assert.True(Fails(enumComStatus.PCD_NAK, () => api.PcdSingleStep(conn)).IsNak);
            var breakpoint = new tagPCDBREAKPOINT { A = new tagPCDBPITEM { Type = 1, Param1 = 10 } };
            api.PcdBreakpoint(conn, ref breakpoint);
            // The nonzero presets are overwritten: depth and length must both come back 0, showing
            // the calls wrote their outputs.
            uint type = 9, number = 9, depth = 4, length = 8;
            api.PcdRdCurrentBlock(conn, ref type, ref number);
            var frame = new tagPCDCALLSTACK();
            api.PcdRdCallStack(conn, ref depth, ref frame);
            Assert.Equal(0u, depth);
            var halt = new tagPCDHALTREG();
            api.PcdRdHalt(conn, ref halt);
            var active = new ushort[8];
            api.PcdRdActiveTRs(conn, 1, ref active[0], ref length);
            Assert.Equal(0u, length);
            // Condition 2 is rejected, while PCD_SYNCTRACE_FUP with the same 100 and 10 is
            // accepted.
            api.PcdSyncTrace(conn, (uint)enumSyncTraceCondition.PCD_SYNCTRACE_FUP, 100, 10);
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdSyncTrace(conn, 2, 100, 10));

            int[] program = { 1, 2, 3 };
            api.PcdWrProgram(conn, 500, 3, ref program[0]);
            // Inserting at 501 moves words 2 and 3 up by one and leaves 0 in the gap, so the four
            // words from 500 read 1, 0, 2, 3. Deleting at 500 then moves them down, giving 0, 2,
            // 3.
            api.PcdInsertLine(conn, 501);
            var words = new uint[4];
            api.PcdRdMemory(conn, 500, 4, ref words[0]);
            Assert.Equal(new uint[] { 1, 0, 2, 3 }, words);
            api.PcdDeleteLine(conn, 500);
            api.PcdRdProgram(conn, 500, 3, ref words[0]);
            Assert.Equal(new uint[] { 0, 2, 3 }, new[] { words[0], words[1], words[2] });
            // Byte address 0x40, that is 64, maps to user address "16", the value divided by 4.
            Assert.Equal("16", api.Pcd68000ToUser(conn, 0x40));

            // PB 5 gets address 1000, and the multi-block entry for number 6 gets 2000; changed
            // reports that one entry was applied. Reading two addresses from PB 5 returns 1000
            // then 2000.
            api.PcdChangeBlock(conn, (uint)enumPcdBlockType.PCD_BLOCK_PB, 5, 1000);
            var blocks = new[] { new tagPCDMULTIBLOCKADDRESS { blockType = 2, blockNumber = 6, blockAddress = 2000 } };
            uint changed = 0;
            api.PcdChangeBlockEx(conn, 0, 1000, 1, ref blocks[0], ref changed);
            Assert.Equal(1u, changed);
            var addresses = new uint[2];
            api.PcdRdBlockAddress(conn, (uint)enumPcdBlockType.PCD_BLOCK_PB, 5, 2, ref addresses[0]);
            Assert.Equal(new uint[] { 1000, 2000 }, addresses);
            // Block sizes come back as 0 and overwrite the addresses in the same array.
            api.PcdRdBlockSize(conn, (uint)enumPcdBlockType.PCD_BLOCK_PB, 5, 2, ref addresses[0]);
            Assert.Equal(new uint[] { 0, 0 }, addresses);
            // Block number 1000 is rejected.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdChangeBlock(conn, (uint)enumPcdBlockType.PCD_BLOCK_PB, 1000, 0));
        }

        [Fact]
        public void The_clock_runs_from_the_time_written()
        {
            // The written time is read back at once, so fewer than 5 seconds may have passed.
            // DayOfWeek and WeekOfYear are never written; the read fills them from the date, here
            // 6 and 24. Month 13 is rejected.
            var clock = new tagPCDCLOCK { DateTime = new tagDateTime { Year = 2030, Month = 6, Day = 15, Hour = 12 } };
            api.PcdWrClock(conn, ref clock);
            var read = api.PcdRdClock(conn);
            Assert.Equal(2030, read.DateTime.Year);
            Assert.Equal(15, read.DateTime.Day);
            Assert.Equal(12, read.DateTime.Hour);
            Assert.True(read.DateTime.Second < 5);
            Assert.Equal(6, read.DayOfWeek);
            Assert.Equal(24, read.WeekOfYear);
            clock.DateTime.Month = 13;
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdWrClock(conn, ref clock));
        }

        [Fact]
        public void Station_and_hardware_settings_are_kept()
        {
            // The station written also appears as Station in the S-Bus data, so both reads report
            // the same number; 255 is rejected.
            api.PcdWrStation(conn, 42);
            Assert.Equal(42u, api.PcdRdStation(conn));
            var sbus = new tagPCDSBUSDATA();
            api.PcdRdSbusData(conn, ref sbus);
            Assert.Equal(42, sbus.Station);
            sbus.Timeout = 300;
            api.PcdWrSbusData(conn, ref sbus);
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdWrStation(conn, 255));

            var version = api.PcdRdVersion(conn);
            // PcdGetFwFeatures works on the version string alone: the CPU's string must carry the
            // PCD_FEATURE_EXTENDEDHEADER bit, while an unrecognised string gives 0.
            Assert.NotEqual(0, api.PcdGetFwFeatures(version) & (int)enumFwFeature.PCD_FEATURE_EXTENDEDHEADER);
            Assert.Equal(0, api.PcdGetFwFeatures("other"));
            // versions receives a pointer to a native ANSI string that must contain the version
            // read above.
            var versions = IntPtr.Zero;
            api.PcdRdFWVersions(conn, ref versions);
            Assert.Contains(version, Marshal.PtrToStringAnsi(versions));
            var text = new StringBuilder(64);
            api.PcdRdP8Version(conn, text);
            Assert.NotEqual("", text.ToString());
            api.PcdRdLAN(conn, text);
            api.PcdRdParameter(conn, 1, text, true);
            // Parameter 256 is rejected, while parameter 1 was accepted.
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdRdParameter(conn, 256, text, false));
            api.PcdWrIP(conn, 0x7F000001);
            uint ip = 0;
            api.PcdRdIP(conn, ref ip);
            Assert.Equal(0x7F000001u, ip);
            // The memory size comes back as a 4-byte array even though a 1-byte array is passed
            // in.
            var size = api.PcdRdSystemInfo(conn, (uint)enumSystemInformation.PCD_SYSIMEMORYSIZE, new byte[1]);
            Assert.Equal(4, size.Length);
            uint result = 1;
            api.PcdGetDiagnostics(conn, 0, 0, new byte[1], ref result);
            api.PcdTestP800(conn);

            // Header slot 1 keeps ProgName and the nested MemAlloc.CodeSeg; reading slot 7 fails.
            var header = new tagPCDHEADER { ProgName = "PUMPS", MemAlloc = new tagPCDMEMALLOC { CodeSeg = 64 } };
            api.PcdWrHeader(conn, 1, ref header);
            var readHeader = new tagPCDHEADER();
            api.PcdRdHeader(conn, 1, ref readHeader);
            Assert.Equal("PUMPS", readHeader.ProgName);
            Assert.Equal(64u, readHeader.MemAlloc.CodeSeg);
            Fails(enumComStatus.PCD_BADPARM, () => api.PcdRdHeader(conn, 7, ref readHeader));

            // Entry 6 of the 7-entry map and the checksum both survive the write and read.
            var map = new tagPCDEXTMAP { Map = new tagPCDEXT[7], Checksum = 77 };
            map.Map[6].ExtUsed = 5;
            api.PcdWrExtMap(conn, ref map);
            var readMap = new tagPCDEXTMAP();
            api.PcdRdExtMap(conn, ref readMap);
            Assert.Equal(5u, readMap.Map[6].ExtUsed);
            Assert.Equal(77u, readMap.Checksum);
        }

        [Fact]
        public void The_extended_header_and_the_allocation_are_kept()
        {
            // A header written through tagPCDEXTHDR reads back through tagPCDEXTHDR2, and a later
            // tagPCDEXTHDR2 write reads back through tagPCDEXTHDR. Both structures therefore see
            // the same stored fields.
            var header = new tagPCDEXTHDR { ModemName = "Modem", GwayTout = 500, nUnknownRecords = 2 };
            api.PcdWrExtHeader(conn, ref header);
            Assert.True(api.PcdExtHdrOk(conn));
            var header2 = new tagPCDEXTHDR2();
            api.PcdRdExtHeader2(conn, ref header2);
            Assert.Equal("Modem", header2.ModemName);
            Assert.Equal(500, header2.GwayTout);
            Assert.Equal(2, header2.nUnknownRecords);
            header2.ProfiSbus2.ProfiSbusStation = 9;
            header2.dwPcdOptFlags = (uint)enumPCDOPTFLAGS.PCDOPTFLAG_XOB1ENABLE;
            var alloc = new tagPCDMEMALLOC { CodeSeg = 1, TextSeg = 2, ExtSeg = 3 };
            var sbus = new tagPCDSBUSDATA { Station = 7 };
            // One call stores the allocation, the S-Bus station (7, read back below by
            // PcdRdStation) and the tagPCDEXTHDR2 fields.
            api.PcdWrAllocation(conn, ref alloc, ref sbus, ref header2, 0);
            var back = new tagPCDEXTHDR2();
            api.PcdRdExtHeader2(conn, ref back);
            Assert.Equal(9, back.ProfiSbus2.ProfiSbusStation);
            Assert.Equal((uint)enumPCDOPTFLAGS.PCDOPTFLAG_XOB1ENABLE, back.dwPcdOptFlags);
            back.GwayTout = 600;
            api.PcdWrExtHeader2(conn, ref back);
            var v1 = new tagPCDEXTHDR();
            api.PcdRdExtHeader(conn, ref v1);
            Assert.Equal("Modem", v1.ModemName);
            Assert.Equal(600, v1.GwayTout);
            Assert.Equal(7u, api.PcdRdStation(conn));
            // The name written to header slot 0 is what PcdRdMemoryMap returns in names as an ANSI
            // string, next to the ExtSeg of 3 from the allocation.
            var program = new tagPCDHEADER { ProgName = "BOILER" };
            api.PcdWrHeader(conn, 0, ref program);
            // Only memSize is checked, and only for being nonzero.
            uint memSize = 0, extSize = 1;
            var readAlloc = new tagPCDMEMALLOC();
            var names = IntPtr.Zero;
            api.PcdRdMemoryMap(conn, ref memSize, ref extSize, ref readAlloc, ref names);
            Assert.NotEqual(0u, memSize);
            Assert.Equal(3u, readAlloc.ExtSeg);
            Assert.Equal("BOILER", Marshal.PtrToStringAnsi(names));
        }

        [Fact]
        public void Passwords_protect_until_entered()
        {
            // Writing a password sets PCD_PASSWORD_ENABLE. A wrong entry fails with PCD_BADPWRD,
            // and the right one moves the state to PCD_PASSWORD_DISABLE.
            api.PcdWrPassword(conn, "secret", 60);
            Assert.Equal((uint)enumPcdPasswordState.PCD_PASSWORD_ENABLE, api.PcdGetInternalData(conn).PasswordState);
            Fails(enumComStatus.PCD_BADPWRD, () => api.PcdEnterPassword(conn, "wrong"));
            api.PcdEnterPassword(conn, "secret");
            Assert.Equal((uint)enumPcdPasswordState.PCD_PASSWORD_DISABLE, api.PcdGetInternalData(conn).PasswordState);
            // The numeric password 1234 replaces the text one and is entered as the string "1234";
            // the old text no longer works.
            api.PcdWrPasswordDw(conn, 1234, 60);
            Fails(enumComStatus.PCD_BADPWRD, () => api.PcdEnterPassword(conn, "secret"));
            api.PcdEnterPassword(conn, "1234");
            // An empty password with 0 removes protection, giving PCD_PASSWORD_NONE.
            api.PcdWrPassword(conn, "", 0);
            Assert.Equal((uint)enumPcdPasswordState.PCD_PASSWORD_NONE, api.PcdGetInternalData(conn).PasswordState);
            api.PcdWrP1Password(conn, "p1", 3);
            var p1 = new StringBuilder(64);
            uint access = 0;
            api.PcdRdP1Password(conn, p1, ref access);
            Assert.Equal("p1", p1.ToString());
            Assert.Equal(3u, access);
            // With a null window, PcdGetPassword ends as a cancelled dialog.
            Fails(enumComStatus.PCD_CANCEL, () => api.PcdGetPassword(conn, IntPtr.Zero));
        }
    }
}
