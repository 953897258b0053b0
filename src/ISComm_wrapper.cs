/*
 * Describes native SComm function signatures as Winapi delegates, adds a few supporting types, and
 * declares ISComm, a dispatch-only COM interface over the same calls. Each delegate fixes how
 * strings, buffers and out values cross into unmanaged code, so a native function pointer bound to
 * it is called with the matching layout. ISComm mostly mirrors the native names, but it replaces
 * several raw buffers with strings, arrays or return values. Most members take a uint PcdConn
 * first, and ref parameters carry values back out to the caller.
 */
namespace ElveRo.SCommWrapper
{
    using System;
    using System.Text;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;
    using System.Security;

    /* ---------------- Delegate types -------------------- */
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_Pcd68000ToUser 
        (uint PcdConn, uint Address, [MarshalAs(UnmanagedType.LPStr)]StringBuilder lpszAdds);
    /// <summary>
    /// Winapi selects the platform's default calling convention. The text goes out as a
    /// null-terminated ANSI string. One uint comes back as the return value, while lpStatus is
    /// written through its reference.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate uint LP_PcdAToFFP 
        ([MarshalAs(UnmanagedType.LPStr), In]string lpAscii, ref int lpStatus);
    /// <summary>
    /// notify is marshaled to a native function pointer for this call. The managed delegate must
    /// stay referenced for as long as native code may call it, or the garbage collector can reclaim
    /// it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBDataDelete 
        (uint PcdConn, uint blockType, uint blockNumber, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
    /// <summary>
    /// lpSize and lpCrc32 are both written through their references. The int return value is the
    /// only other result.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBDataSize 
        (uint PcdConn, uint blockType, uint blockNumber, ref uint lpSize, ref uint lpCrc32);
    /// <summary>
    /// status is passed in and read back through the same reference, and cookie is handed over next
    /// to notify.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBDnld 
        (uint PcdConn, uint command, uint option, ref uint status, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
    /// <summary>
    /// Passed by ref, lpBlockInfo reaches native code as the address of one tagDNLDBLOCKINFO next
    /// to count. The marshaler itself knows of only that single structure, not an array.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBDnldChgEnd 
        (uint PcdConn, uint count, ref tagDNLDBLOCKINFO lpBlockInfo, ref uint status, uint cookie, 
        LP_RWPCDBLOCK_NOTIFY notify);
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBreakpoint 
        (uint PcdConn, ref tagPCDBREAKPOINT lpBkpt);
    /// <summary>
    /// Each input string is paired with its own uint, and error text is written into lpszError.
    /// ErrorSize is the only limit native code is given, so the StringBuilder needs at least that
    /// capacity.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBuesDownload 
        (uint PcdConn, uint Flags, [MarshalAs(UnmanagedType.LPStr), In]string lpPcdInfo,
            uint PcdInfoVs, [MarshalAs(UnmanagedType.LPStr), In]string lpszPcdFileName, uint PcdFileNameVs, 
            [MarshalAs(UnmanagedType.LPStr), In]string lpszFwBuFileName, uint FwBuFileVs, 
            [MarshalAs(UnmanagedType.LPStr), In]string lpszFwIsFileName, uint FwIsFileNameVs, 
            [MarshalAs(UnmanagedType.LPStr), In]string lpszOutputFileName, ref uint ErrorCode, 
            [MarshalAs(UnmanagedType.LPStr)]StringBuilder lpszError, uint ErrorSize, IntPtr hCallbackWnd);
    /// <summary>
    /// The result and error come back as raw IntPtr addresses with their sizes, so the marshaler
    /// neither copies nor frees them. They must be read with Marshal, and PcdBuesFreeSql takes the
    /// same two pointers.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBuesExecSql 
        (uint PcdConn, [MarshalAs(UnmanagedType.LPStr), In]string lpszSqlCmd, ref IntPtr pSqlResult, 
        ref uint lpSqlResultSize, ref uint lpErrorCode, ref IntPtr pError, ref uint lpErrorSize);
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBuesFreeSql
        (IntPtr lpszSqlResult, IntPtr lpszError);
    /// <summary>
    /// lpSrc goes out as an ANSI string. The reply is written at the address of lpDst, a single
    /// byte by reference, and DstCnt is the only count native code receives about that buffer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBuesSendFrame
        (uint PcdConn, uint Flags, uint SrcCnt, [MarshalAs(UnmanagedType.LPStr), In]string lpSrc, 
        ref uint DstCnt, ref byte lpDst);
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBuesSpecial
        (uint PcdConn, uint Command);
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdBuesSqlCmd
        (uint PcdConn, uint Command);
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdChangeBlock
        (uint PcdConn, uint BlockType, uint BlockNumber, uint Address);
    /// <summary>
    /// block is one tagPCDMULTIBLOCKADDRESS by reference next to blockCount, and lpResult is
    /// written back through its reference.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdChangeBlockEx
        (uint PcdConn, uint command, uint timeout, uint blockCount, ref tagPCDMULTIBLOCKADDRESS block, 
        ref uint lpResult);
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdChannelList
        (IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData);
    /// <summary>
    /// chanIniFileName uses LPTStr, the platform's default character width, whereas the other
    /// delegates marshal their strings as ANSI LPStr.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdChannelListEx
        (IntPtr hParentWnd, [MarshalAs(UnmanagedType.LPTStr), In]string chanIniFileName, uint dwFlags, 
        ref tagPCDOPENDATA lpOpenData);

    /* -------------------- Structures -------------------- */

 	public struct HWND__ 
	{
		public int unused;
	}

    /// <summary>
    /// Numbering starts at 1 with CHANNEL_PGU, and each following name adds one, so CHANNEL_SOCKET
    /// is 6 and CHANNEL_PROFI_SBUS is 8. Inserting a member shifts every later value.
    /// </summary>
    public enum ChannelTypesTag
    {
            CHANNEL_PGU = 1,
            CHANNEL_SBUS,
            CHANNEL_PC104,
            CHANNEL_BUES,
            CHANNEL_SBUS_MODEM,
            CHANNEL_SOCKET,
            CHANNEL_SBUS_USB,
            CHANNEL_PROFI_SBUS,
            /// <summary>
            /// Bound to CHANNEL_PROFI_SBUS rather than a literal, so it stays 8 only while that
            /// member does.
            /// </summary>
            MAX_DEFAULT_CHANNEL = CHANNEL_PROFI_SBUS
    }
    
    /// <summary>
    /// Dispatch-only, so COM clients bind late, by name, through IDispatch. The GUID identifies the
    /// interface to COM, and existing clients rely on it not changing.
    /// </summary>
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [GuidAttribute("A1307AB7-03C3-459E-B5FF-85C454442406")]

    public interface ISComm
    {
        string DllPath { get;}
        /// <summary>
        /// Returns the text as a string, whereas the native delegate writes into a caller's
        /// StringBuilder with no length argument.
        /// </summary>
        string Pcd68000ToUser(uint PcdConn, uint Address);
        uint PcdAToFFP(string lpAscii, ref int lpStatus);
        void PcdBreakpoint(uint PcdConn, ref tagPCDBREAKPOINT lpBkpt);
        void PcdChangeBlock(uint PcdConn, uint BlockType, uint BlockNumber, uint Address);
        void PcdChangeBlockEx(uint PcdConn, uint command, uint timeout, uint blockCount, ref tagPCDMULTIBLOCKADDRESS block, ref uint lpResult);
        /// <summary>
        /// Fills a caller's structure for the given nLevel, while PcdGetInternalData returns a
        /// tagPCDINTERNALDATA by value instead.
        /// </summary>
        void PcdCheckInternalData(uint PcdConn, uint nLevel, ref tagPCDINTERNALDATA lpInternalData);
        /// <summary>
        /// The answer comes back as a bool rather than as an int status.
        /// </summary>
        bool PcdCheckRun(uint PcdConn);
        void PcdClear(uint PcdConn, uint Type);
        void PcdClearDB(uint PcdConn, uint Number);
        void PcdClearText(uint PcdConn, uint Number);
        void PcdComClose(uint PcdConn, uint wFlags, IntPtr hCallbackWnd);
        /// <summary>
        /// PcdComLock and PcdComUnlock form a pair on the same PcdConn, and nothing in this
        /// interface checks that they match.
        /// </summary>
        void PcdComLock(uint PcdConn);
        /// <summary>
        /// PcdComOpen and PcdConnectChannel write a uint through lpPcdConn, the same type that
        /// PcdComClose, PcdDisconnectChannel and most other members take by value as PcdConn.
        /// </summary>
        void PcdComOpen(ref uint lpPcdConn, ref tagPCDOPENDATA lpOpenData, uint wFlags, IntPtr hCallbackWnd);
        void PcdComUnloadDrv(bool bUnloadOnLastClose);
        void PcdComUnlock(uint PcdConn);
        void PcdConnect(uint PcdConn, uint Cpu, uint Station, bool bGetPassword);
        void PcdConnectChannel(ref uint lpPcdConn, ref tagPCDOPENDATA lpOpenData, uint dwFlags, IntPtr hCallbackWnd);
        void PcdConnectEx(uint PcdConn, uint Cpu, uint Station, string ExtraStation, bool bGetPassword);
        void PcdDelete(uint PcdConn, uint Cpu, uint Control);
        void PcdDeleteLine(uint PcdConn, uint Address);
        void PcdDialDialog(IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData);
        void PcdDisconnectChannel(uint PcdConn, uint dwFlags, IntPtr hCallbackWnd);
        int PcdDllVersion();
        int PcdDrvVersion();
        void PcdEnterPassword(uint PcdConn, string lpszPassword);
        /// <summary>
        /// lpInst is passed as a whole int array, not as a reference to its first element.
        /// </summary>
        void PcdExecute(uint PcdConn, int[] lpInst);
        void PcdExecuteXob(uint PcdConn, uint Xob);
        void PcdExitInterface();
        bool PcdExtHdrOk(uint PcdConn);
        /// <summary>
        /// PcdFFPToA, PcdFFPToIEEE and PcdIEEEToFFP convert between a uint carrying an FFP value
        /// and text or a float. PcdAToFFP goes from text to uint.
        /// </summary>
        string PcdFFPToA(uint ffp);
        float PcdFFPToIEEE(uint ffp);
        /// <summary>
        /// Source and destination are separate arrays. cDataSrc gives the input length, and
        /// lpcDataDst is by reference, so it can both supply and receive a count.
        /// </summary>
        void PcdFlashcard(uint PcdConn, uint Type, byte[] lpDataSrc, uint cDataSrc, byte[] lpDataDst, ref uint lpcDataDst);
        void PcdFlashErase(uint PcdConn, uint EraseType);
        void PcdFwDownload(uint PcdConn, uint Code, uint Count, byte[] lpData);
        void PcdFwDownloadData(uint PcdConn, uint Address, uint Count, byte[] lpData);
        /// <summary>
        /// MaxNameSize states how much of lpszName may be filled, so the builder needs at least
        /// that capacity.
        /// </summary>
        void PcdGetBaudrateName(ref tagPCDOPENDATA lpcOpenData, StringBuilder lpszName, uint MaxNameSize);
        void PcdGetChannel(string lpszIniFile, string lpszChannelName, ref tagPCDOPENDATA lpOpenData);
        /// <summary>
        /// The list is written at the address of lpChannelList, one byte by reference, with maxSize
        /// as its only bound.
        /// </summary>
        void PcdGetChannelList(string lpszIniFile, ref byte lpChannelList, uint maxSize);
        int PcdGetChannelSetup(string lpszChannel, ref tagPCDOPENDATA lpOpenData);
        int PcdGetChannelSetupEx(string chanIniFileName, string lpszChannel, ref tagPCDOPENDATA lpOpenData);
        void PcdGetComStatistics(uint PcdConn, ref tagPCDCOMSTATISTICS lpComStatistics, bool bClear);
        /// <summary>
        /// Returns nothing, unlike PcdGetComStatusString, which returns text for the same PcdConn.
        /// </summary>
        void PcdGetComStatus(uint PcdConn);
        string PcdGetComStatusString(uint PcdConn);
        void PcdGetDiagnostics(uint PcdConn, uint Code, uint Count, byte[] lpParams, ref uint lpRresult);
        ushort PcdGetFwFeatures(string lpszVersion);
        tagPCDINTERNALDATA PcdGetInternalData(uint PcdConn);
        tagPCDOPENDATA PcdGetOpenData(uint PcdConn);
        void PcdGetPassword(uint PcdConn, IntPtr hPWDlgParentWnd);
        string PcdGetPortName(ref tagPCDOPENDATA lpcOpenData);
        string PcdGetProtocolName(ref tagPCDOPENDATA lpcOpenData);
        void PcdHangup(ref tagPCDOPENDATA lpOpenData, uint dwFlags, IntPtr hParentWnd);
        uint PcdIEEEToFFP(float f);
        void PcdInitInterface();
        void PcdInsertLine(uint PcdConn, uint Address);
        void PcdMakeDB(uint PcdConn, uint Number, uint Size);
        void PcdMakeText(uint PcdConn, uint Number, uint Size);
        /// <summary>
        /// SCommErrorException.Message calls a CSComm method of this name, passing its stored
        /// status cast to uint.
        /// </summary>
        string PcdMessage(uint Status);
        void PcdModified(uint PcdConn, uint Cpu);
        void PcdMultiMedia(uint PcdConn, string lpcRequest, ref uint ResponseMaxSize, StringBuilder lpResponse);
        void PcdPoll(uint PcdConn);
        /// <summary>
        /// lpSrc holds SrcCnt bytes to send. DstCnt is passed by reference, and lpDst is the
        /// receiving array.
        /// </summary>
        void PcdRawXmit(uint PcdConn, uint SrcCnt, byte[] lpSrc, ref uint DstCnt, byte[] lpDst);
        void PcdRdAccu(uint PcdConn, ref uint lpFlags);
        void PcdRdActiveTRs(uint PcdConn, uint nSB, ref ushort ActiveTRs, ref uint lpLength);
        void PcdRdBlockAddress(uint PcdConn, uint BlockType, uint BlockNumber, uint Count, ref uint lpAddress);
        void PcdRdBlockSize(uint PcdConn, uint BlockType, uint BlockNumber, uint Count, ref uint lpSize);
        /// <summary>
        /// Data lands at the address of lpData, one byte by reference. A caller reading Count bytes
        /// therefore passes the first element of a buffer at least that long, while PcdWrByte takes
        /// a plain byte array.
        /// </summary>
        void PcdRdByte(uint PcdConn, uint Adds, uint Count, ref byte lpData);
        void PcdRdCallStack(uint PcdConn, ref uint lpDepth, ref tagPCDCALLSTACK lpCallStack);
        void PcdRdChanSetupFromIni(string lpszIniFile, string lpszAppName, ref tagPCDOPENDATA lpOpenData);
        void PcdRdChanSetupFromIniEx(string lpszChanIniFile, string lpszIniFile, string lpszAppName, ref tagPCDOPENDATA lpOpenData);
        tagPCDCLOCK PcdRdClock(uint PcdConn);
        void PcdRdConnectedCpu(uint PcdConn, ref uint lpCpu, ref uint lpCpuType);
        void PcdRdCurrentBlock(uint PcdConn, ref uint lpBlockType, ref uint lpBlockNumber);
        void PcdRdDB(uint PcdConn, uint Number, ref uint lpItems, ref uint lpData);
        void PcdRdDBBytes(uint PcdConn, uint Number, uint Offset, uint nBytes, ref byte lpData);
        void PcdRdDBItem(uint PcdConn, uint Number, uint Item, ref uint lpItems, ref uint lpData);
        void PcdRdDBX(uint PcdConn, uint Number, uint Offset, uint nBytes, ref byte lpData);
        void PcdRdDispReg(uint PcdConn, ref uint lpDispReg);
        void PcdRdEEPROM(uint PcdConn, uint Address, uint Count, ref uint lpData);
        void PcdRdExtHeader(uint PcdConn, ref tagPCDEXTHDR lpExtHdr);
        void PcdRdExtHeader2(uint PcdConn, ref tagPCDEXTHDR2 lpExtHdr);
        void PcdRdExtMap(uint PcdConn, ref tagPCDEXTMAP lpExtMap);
        /// <summary>
        /// pFWVers receives a raw pointer, which the caller reads with Marshal.
        /// </summary>
        void PcdRdFWVersions(uint PcdConn, ref IntPtr pFWVers);
        void PcdRdHalt(uint PcdConn, ref tagPCDHALTREG lpHalt);
        void PcdRdHeader(uint PcdConn, uint Cpu, ref tagPCDHEADER lpHeader);
        void PcdRdHistory(uint PcdConn, ref tagPCDHISTORY lpHist, ref uint lpEntries, ref uint lpLast);
        void PcdRdIndex(uint PcdConn, ref uint lpIndex);
        /// <summary>
        /// Returns the data as a string, matching PcdWrOF, which takes a string.
        /// </summary>
        string PcdRdIOF(uint PcdConn, uint Type, uint Address, uint Count);
        void PcdRdIP(uint PcdConn, ref uint lpIP);
        void PcdRdLAN(uint PcdConn, StringBuilder lpszInfo);
        void PcdRdMemory(uint PcdConn, uint Address, uint Count, ref uint lpData);
        void PcdRdP1Password(uint PcdConn, StringBuilder lpszPassword, ref uint lpAccess);
        void PcdRdP8Version(uint PcdConn, StringBuilder lpszVersion);
        void PcdRdParameter(uint PcdConn, uint ParmNum, StringBuilder lpszParm, bool bInit);
        void PcdRdProgram(uint PcdConn, uint LineNo, uint nLines, ref uint lpProg);
        /// <summary>
        /// Reads come back as uint[], but PcdWrRTC takes int[], so values written back after a read
        /// must be converted between the two.
        /// </summary>
        uint[] PcdRdRTC(uint PcdConn, uint Type, uint Address, uint Count);
        void PcdRdSbusData(uint PcdConn, ref tagPCDSBUSDATA lpSbusData);
        uint PcdRdStation(uint PcdConn);
        uint PcdRdStatus(uint PcdConn, uint Cpu);
        void PcdRdSystemBuffer(uint PcdConn, uint Type, uint Address, uint Count, ref uint lpData);
        byte[] PcdRdSystemInfo(uint PcdConn, uint Type, byte[] lpDataSrc);
        void PcdRdTaskData(uint PcdConn, uint Type, uint TaskId, uint Address, uint Count, ref byte lpData);
        /// <summary>
        /// Flags are read into a StringBuilder here and written from a string by PcdWrTempFlag.
        /// </summary>
        void PcdRdTempFlag(uint PcdConn, uint Address, uint Count, StringBuilder lpData);
        void PcdRdTempReg(uint PcdConn, uint Address, uint Count, ref uint lpData);
        void PcdRdText(uint PcdConn, uint Number, ref uint lpLength, StringBuilder lpszText);
        void PcdRdTextChar(uint PcdConn, uint Number, uint Offset, ref uint lpLength, StringBuilder lpszText);
        void PcdRdTextType(uint PcdConn, uint Number, ref uint lpType);
        string PcdRdVersion(uint PcdConn);
        void PcdReadOpendata(ref tagPCDOPENDATA lpOpenData, string lpFileName, string lpSectionName, uint Flags);
        void PcdRestart(uint PcdConn, uint Cpu, uint Type);
        void PcdRun(uint PcdConn, uint Cpu);
        /// <summary>
        /// Both sides are byte arrays, and only the destination count is passed by reference.
        /// </summary>
        void PcdRWBlock(uint PcdConn, uint FunType, uint SrcCnt, byte[] lpSrc, ref uint lpDstCnt, byte[] lpDst);
        void PcdSelectCpu(uint PcdConn, uint Cpu);
        void PcdSetChannel(string lpszIniFile, string lpszChannelName, ref tagPCDOPENDATA lpOpenData);
        void PcdSetNoClearOutputs(uint PcdConn, bool bNoClearOutputs);
        void PcdSetParentWnd(uint PcdConn, IntPtr hPWDlgParentWnd);
        void PcdSetStation(uint PcdConn, uint Station);
        void PcdSetStationEx(uint PcdConn, uint Station, string ExtraStation);
        void PcdSetStepMode(uint PcdConn, uint StepMode);
        void PcdSingleStep(uint PcdConn);
        void PcdStop(uint PcdConn, uint Cpu);
        void PcdSyncTrace(uint PcdConn, uint condition, uint address, uint size);
        void PcdTestP800(uint PcdConn);
        /// <summary>
        /// Source and destination are arrays with sizes alongside, and lpAidNumber and lpDestSize
        /// are written back through their references.
        /// </summary>
        void PcdWebServerSComm(uint PcdConn, uint RidNumber, uint PackN, byte[] lpSrcData, uint SrcSize, ref uint lpAidNumber, byte[] lpDestData, ref uint lpDestSize);
        void PcdWrAccu(uint PcdConn, uint Flags);
        void PcdWrByte(uint PcdConn, uint Adds, uint Count, byte[] lpData);
        void PcdWrChanSetupToIni(string lpszIniFile, string lpszAppName, ref tagPCDOPENDATA lpOpenData);
        void PcdWrClock(uint PcdConn, ref tagPCDCLOCK lpClock);
        void PcdWrDB(uint PcdConn, uint Number, uint Size, ref int lpData);
        void PcdWrDBBytes(uint PcdConn, uint Number, uint Offset, uint nBytes, byte[] lpData);
        void PcdWrDBItem(uint PcdConn, uint Number, uint Item, uint nItems, ref int lpData);
        void PcdWrEEPROM(uint PcdConn, uint Address, uint Data);
        void PcdWrExtHeader(uint PcdConn, ref tagPCDEXTHDR lpExtHdr);
        void PcdWrExtHeader2(uint PcdConn, ref tagPCDEXTHDR2 lpExtHdr);
        void PcdWrExtMap(uint PcdConn, ref tagPCDEXTMAP lpExtMap);
        void PcdWrHeader(uint PcdConn, uint Cpu, ref tagPCDHEADER lpHeader);
        void PcdWrIndex(uint PcdConn, uint Index);
        void PcdWrIP(uint PcdConn, uint IP);
        void PcdWriteOpendata(ref tagPCDOPENDATA lpOpenData, string lpFileName, string lpSectionName, uint Flags);
        void PcdWrMemory(uint PcdConn, uint Address, uint Count, ref int lpData);
        void PcdWrOF(uint PcdConn, uint Type, uint Address, uint Count, string lpData);
        void PcdWrP1Password(uint PcdConn, string Password, uint Access);
        void PcdWrPassword(uint PcdConn, string lpszPassword, uint Timeout);
        /// <summary>
        /// The password comes as a uint here, whereas PcdWrPassword takes text with the same
        /// timeout argument.
        /// </summary>
        void PcdWrPasswordDw(uint PcdConn, uint dwPassword, uint Timeout);
        void PcdWrProgram(uint PcdConn, uint LineNo, uint nLines, ref int lpProg);
        void PcdWrRTC(uint PcdConn, uint Type, uint Address, int[] lpData);
        void PcdWrSbusData(uint PcdConn, ref tagPCDSBUSDATA lpSbusData);
        void PcdWrStation(uint PcdConn, uint Station);
        void PcdWrSystemBuffer(uint PcdConn, uint Type, uint Address, uint Count, ref int lpData);
        void PcdWrTaskData(uint PcdConn, uint Type, uint TaskId, uint Address, uint Count, byte[] lpData);
        void PcdWrTempFlag(uint PcdConn, uint Address, uint Count, string lpData);
        void PcdWrTempReg(uint PcdConn, uint Address, uint Count, ref int lpData);
        void PcdWrText(uint PcdConn, uint Number, uint Size, string lpszText);
        void PcdWrTextChar(uint PcdConn, uint Number, uint Offset, uint Length, string lpszText);
        /// <summary>
        /// Declares the notify signature as an interface member. Its uint cookie matches the cookie
        /// passed beside each LP_RWPCDBLOCK_NOTIFY argument below.
        /// </summary>
        void RWPCDBLOCK_NOTIFY(ref byte lpData, uint sizeData, uint cookie, uint lParam);
        /// <summary>
        /// The block members here address a block by number, while the PcdFB forms below address it
        /// by string name.
        /// </summary>
        void PcdBDataDelete(uint PcdConn, uint blockType, uint blockNumber, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        void PcdBDataSize(uint PcdConn, uint blockType, uint blockNumber, ref uint lpSize, ref uint lpCrc32);
        void PcdBDnld(uint PcdConn, uint command, uint option, ref uint status, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        void PcdBDnldChgEnd(uint PcdConn, uint count, ref tagDNLDBLOCKINFO lpBlockInfo, ref uint status, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        void PcdBuesDownload(uint PcdConn, uint Flags, string lpPcdInfo, uint PcdInfoVs, string lpszPcdFileName, uint PcdFileNameVs, string lpszFwBuFileName, uint FwBuFileVs, string lpszFwIsFileName, uint FwIsFileNameVs, string lpszOutputFileName, ref uint ErrorCode, StringBuilder lpszError, uint ErrorSize, IntPtr hCallbackWnd);
        void PcdBuesExecSql(uint PcdConn, string lpszSqlCmd, ref IntPtr pSqlResult, ref uint lpSqlResultSize, ref uint lpErrorCode, ref IntPtr pError, ref uint lpErrorSize);
        void PcdBuesFreeSql(IntPtr lpszSqlResult, IntPtr lpszError);
        void PcdBuesSendFrame(uint PcdConn, uint Flags, uint SrcCnt, string lpSrc, ref uint DstCnt, ref byte lpDst);
        void PcdBuesSpecial(uint PcdConn, uint Command);
        void PcdBuesSqlCmd(uint PcdConn, uint Command);
        void PcdChannelList(IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData);
        void PcdChannelListEx(IntPtr hParentWnd, string chanIniFileName, uint dwFlags, ref tagPCDOPENDATA lpOpenData);
        /// <summary>
        /// Takes an IntPtr, the same type that PcdStatusDialog returns.
        /// </summary>
        void PcdCloseStatusWindow(IntPtr hStatusWnd);
        void PcdCompare(uint PcdConn, uint Cpu, string lpszFileName);
        /// <summary>
        /// The three dialogs each return an int and fill lpOpenData. Ex adds chanIniFileName with
        /// dwFlags, and Ex2 also adds persIniFileName.
        /// </summary>
        int PcdConnectionDialog(IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData);
        int PcdConnectionDialogEx(IntPtr hParentWnd, string chanIniFileName, uint dwFlags, ref tagPCDOPENDATA lpOpenData);
        int PcdConnectionDialogEx2(IntPtr hParentWnd, string persIniFileName, string chanIniFileName, uint dwFlags, ref tagPCDOPENDATA lpOpenData);
        int PcdCopyToFlash(uint PcdConn, uint dwFlags, IntPtr hCallbackWnd);
        int PcdCopyToFlashEx(uint PcdConn, uint command, uint options, string directory, string file, ref byte lpDataDst, ref uint lpcDataDst, uint dwFlags, IntPtr hCallbackWnd);
        void PcdDownload(uint PcdConn, string lpszFileName, uint Cpu, uint Control, IntPtr hCallbackWnd);
        void PcdDownloadBlock(uint PcdConn, string lpszFileName, uint BlockType, uint BlockNumber, uint Control, IntPtr hCallbackWnd);
        void PcdFBDataDelete(uint PcdConn, uint blockType, string blockName, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        void PcdFBDataSize(uint PcdConn, uint blockType, string blockName, ref uint lpSize, ref uint lpCrc32);
        void PcdMessageBox(string lpszTitle, string lpszText, ushort nType);
        void PcdPhonebookDialog(IntPtr hParentWnd, uint Flags, ref tagPCDPHONEBOOK lpPhonebook);
        /// <summary>
        /// Reads take lpData as one byte by reference with lpDataSize in and out, while the
        /// matching write members take a byte array and a plain size.
        /// </summary>
        void PcdRDBData(uint PcdConn, uint blockType, uint blockNumber, uint blockAddress, ref uint lpDataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        /// <summary>
        /// Stream variants drop blockAddress and keep a single size by reference.
        /// </summary>
        void PcdRDBDataStream(uint PcdConn, uint blockType, uint blockNumber, ref uint dataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        void PcdRDFBData(uint PcdConn, uint blockType, string blockName, uint blockAddress, ref uint lpDataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        void PcdRDFBDataStream(uint PcdConn, uint blockType, string blockName, ref uint dataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        /// <summary>
        /// Program names come back as a raw pointer in lpszProgNames, not as a marshaled string.
        /// </summary>
        void PcdRdMemoryMap(uint PcdConn, ref uint lpMemSize, ref uint lpExtSize, ref tagPCDMEMALLOC lpMemAlloc, ref IntPtr lpszProgNames);
        void PcdSetClockDialog(uint PcdConn, IntPtr hParentWnd);
        IntPtr PcdStatusDialog(IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData);
        void PcdUpload(uint PcdConn, uint Cpu, string lpszFilename, uint Control, IntPtr hCallbackWnd);
        /// <summary>
        /// Writes the allocation from three structures, each passed by reference.
        /// </summary>
        void PcdWrAllocation(uint PcdConn, ref tagPCDMEMALLOC lpMemAlloc, ref tagPCDSBUSDATA lpSbusData, ref tagPCDEXTHDR2 lpExtHeader, uint Control);
        void PcdWRBData(uint PcdConn, uint blockType, uint blockNumber, uint blockAddress, uint dataSize, byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        void PcdWRBDataStream(uint PcdConn, uint blockType, uint blockNumber, uint blockSize, byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        void PcdWRFBData(uint PcdConn, uint blockType, string blockName, uint blockAddress, uint dataSize, byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
        void PcdWRFBDataStream(uint PcdConn, uint blockType, string blockName, uint blockSize, byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);
    }
}
