/*
 * Declares managed delegate types that mirror the signatures of native functions, so a native
 * function pointer can be wrapped in one of them and called from C#. Every delegate uses
 * CallingConvention.Winapi, which is the platform default calling convention (stdcall on 32-bit
 * Windows). Most of them take a uint PcdConn as their first argument and return an int; a few
 * return float, uint, ushort, IntPtr or nothing. Data crosses the boundary as ref structures, ref
 * byte, byte[] or StringBuilder, so the caller allocates and sizes the memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ElveRo.SCommWrapper
{
    /// <summary>
    /// The structure is passed by address, so the native side works directly on the caller's
    /// variable rather than on a value copy.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdCheckInternalData(uint PcdConn, uint nLevel, ref tagPCDINTERNALDATA lpInternalData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdCheckRun(uint PcdConn, ref int lpCpuRun);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdClear(uint PcdConn, uint Type);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdClearDB(uint PcdConn, uint Number);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdClearText(uint PcdConn, uint Number);

    /// <summary>
    /// Takes a window handle rather than a connection value, so it can be called without any open
    /// connection.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdCloseStatusWindow(IntPtr hStatusWnd);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdComClose(uint PcdConn, uint wFlags, IntPtr hCallbackWnd);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdComLock(uint PcdConn);

    /// <summary>
    /// The ref uint passes the address of the caller's variable, so the native side can store a
    /// connection value there; that value is what the PcdConn parameters of the other delegates
    /// take.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdComOpen(ref uint lpPcdConn, ref tagPCDOPENDATA lpOpenData, uint wFlags, IntPtr hCallbackWnd);

    /// <summary>
    /// UnmanagedType.Bool marshals the flag as a 4-byte Win32 BOOL, where false is 0 and true is
    /// nonzero, rather than as a 1-byte value.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdComUnloadDrv([MarshalAs(UnmanagedType.Bool)] bool bUnloadOnLastClose);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdComUnlock(uint PcdConn);

    /// <summary>
    /// LPTStr converts the string to the platform's wide character form on Windows, while LPStr
    /// parameters such as those at 50 and 92 are always converted to narrow ANSI strings. The two
    /// kinds must not be swapped, or the native side will misread the text. [In] means nothing is
    /// copied back.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdCompare(uint PcdConn, uint Cpu, [In, MarshalAs(UnmanagedType.LPTStr)] string lpszFileName);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdConnect(uint PcdConn, uint Cpu, uint Station, [MarshalAs(UnmanagedType.Bool)] bool bGetPassword);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdConnectChannel(ref uint lpPcdConn, ref tagPCDOPENDATA lpOpenData, uint dwFlags, IntPtr hCallbackWnd);

    /// <summary>
    /// ExtraStation is marshalled as LPStr while the filename parameters elsewhere use LPTStr, so
    /// this text goes over as a narrow ANSI string.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdConnectEx(uint PcdConn, uint Cpu, uint Station, [In, MarshalAs(UnmanagedType.LPStr)] string ExtraStation, [MarshalAs(UnmanagedType.Bool)] bool bGetPassword);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdConnectionDialog(IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdConnectionDialogEx(IntPtr hParentWnd, [In, MarshalAs(UnmanagedType.LPTStr)] string chanIniFileName, uint dwFlags, ref tagPCDOPENDATA lpOpenData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdConnectionDialogEx2(IntPtr hParentWnd, [In, MarshalAs(UnmanagedType.LPTStr)] string persIniFileName, [In, MarshalAs(UnmanagedType.LPTStr)] string chanIniFileName, uint dwFlags, ref tagPCDOPENDATA lpOpenData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdCopyToFlash(uint PcdConn, [In] uint dwFlags, IntPtr hCallbackWnd);

    /// <summary>
    /// To hand over an array through ref byte, pass ref buffer[0]; the marshaller then passes the
    /// address of the first element and does not check the array length, so the array must be large
    /// enough for whatever the native side writes.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdCopyToFlashEx(uint PcdConn, uint command, uint options, [In, MarshalAs(UnmanagedType.LPTStr)] string directory, [In, MarshalAs(UnmanagedType.LPTStr)] string file, ref byte lpDataDst, ref uint lpcDataDst, uint dwFlags, IntPtr hCallbackWnd);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdDelete(uint PcdConn, uint Cpu, uint Control);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdDeleteLine(uint PcdConn, uint Address);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdDialDialog(IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdDisconnectChannel(uint PcdConn, uint dwFlags, IntPtr hCallbackWnd);

    /// <summary>
    /// Takes no arguments, so it can be called before any connection exists.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdDllVersion();

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdDownload(uint PcdConn, [In, MarshalAs(UnmanagedType.LPTStr)] string lpszFileName, uint Cpu, uint Control, IntPtr hCallbackWnd);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdDownloadBlock(uint PcdConn, [In, MarshalAs(UnmanagedType.LPTStr)] string lpszFileName, uint BlockType, uint BlockNumber, uint Control, IntPtr hCallbackWnd);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdDrvVersion();

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdEnterPassword(uint PcdConn, [In, MarshalAs(UnmanagedType.LPStr)] string lpszPassword);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdExecute(uint PcdConn, ref int lpInst, uint Length);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdExecuteXob(uint PcdConn, uint Xob);

    /// <summary>
    /// The only delegate in the file with a void return, so no result code is available from this
    /// call.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate void LP_PcdExitInterface();

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdExtHdrOk(uint PcdConn, ref int lpExtHdrOk);

    /// <summary>
    /// The notify delegate is marshalled as a native function pointer. The managed instance must
    /// stay referenced for as long as native code may call it; otherwise the garbage collector can
    /// reclaim it and the pointer is left dangling.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdFBDataDelete(uint PcdConn, uint blockType, [In, MarshalAs(UnmanagedType.LPStr)] string blockName, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdFBDataSize(uint PcdConn, uint blockType, [In, MarshalAs(UnmanagedType.LPStr)] string blockName, ref uint lpSize, ref uint lpCrc32);

    /// <summary>
    /// The returned IntPtr is not freed by the marshaller. A string return type would make the
    /// marshaller free the returned memory with CoTaskMemFree. The StringBuilder's capacity sets
    /// the size of the buffer handed to native code, so it must be large enough before the call.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate IntPtr LP_PcdFFPToA(uint ffp, [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpAscii);

    /// <summary>
    /// The raw bits go in as a uint and come back as a float; LP_PcdIEEEToFFP at 179 takes the
    /// opposite direction.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate float LP_PcdFFPToIEEE(uint ffp);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdFlashErase(uint PcdConn, uint EraseType);

    /// <summary>
    /// Byte arrays are blittable, so they are pinned and passed directly. Bytes the native side
    /// writes into lpDataDst therefore appear in the managed array without any copy-back step.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdFlashcard(uint PcdConn, uint Type, byte[] lpDataSrc, uint cDataSrc, byte[] lpDataDst, ref uint lpcDataDst);

    /// <summary>
    /// For a blittable byte[], [In] documents the direction but still results in pinning. The Count
    /// argument and the array length are separate values and are not checked against each other.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdFwDownload(uint PcdConn, uint Code, uint Count, [In] byte[] lpData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdFwDownloadData(uint PcdConn, uint Address, uint Count, [In] byte[] lpData);

    /// <summary>
    /// Create the StringBuilder with a capacity of at least MaxNameSize. For example, use new
    /// StringBuilder(64) together with MaxNameSize 64, so the native side never writes past the
    /// buffer the marshaller allocates.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetBaudrateName(ref tagPCDOPENDATA lpcOpenData, [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszName, uint MaxNameSize);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetChannel([In, MarshalAs(UnmanagedType.LPTStr)] string lpszIniFile, [In, MarshalAs(UnmanagedType.LPTStr)] string lpszChannelName, ref tagPCDOPENDATA lpOpenData);

    /// <summary>
    /// lpChannelList is taken as ref byte, so callers pass ref list[0] of a byte array whose length
    /// is at least maxSize.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetChannelList([In, MarshalAs(UnmanagedType.LPTStr)] string lpszIniFile, ref byte lpChannelList, uint maxSize);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetChannelSetup([In, MarshalAs(UnmanagedType.LPTStr)] string lpszChannel, ref tagPCDOPENDATA lpOpenData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetChannelSetupEx([In, MarshalAs(UnmanagedType.LPTStr)] string chanIniFileName, [In, MarshalAs(UnmanagedType.LPTStr)] string lpszChannel, ref tagPCDOPENDATA lpOpenData);

    /// <summary>
    /// bClear is a 4-byte BOOL, and the statistics structure is passed by address for the native
    /// side to fill.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetComStatistics(uint PcdConn, ref tagPCDCOMSTATISTICS lpComStatistics, [MarshalAs(UnmanagedType.Bool)] bool bClear);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetComStatus(uint PcdConn);

    /// <summary>
    /// Returning IntPtr leaves the memory with the native side. Convert the result with one of the
    /// Marshal.PtrToString methods, and do not free the pointer from managed code.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate IntPtr LP_PcdGetComStatusString(uint PcdConn);

    /// <summary>
    /// lpRresult keeps its spelling as declared. It passes the address of a single uint, while
    /// lpParams is pinned input of Count bytes.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetDiagnostics(uint PcdConn, uint Code, uint Count, [In] byte[] lpParams, ref uint lpRresult);

    /// <summary>
    /// This is the only delegate that returns a ushort. It takes just a narrow ANSI version string,
    /// with no connection.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate ushort LP_PcdGetFwFeatures([In, MarshalAs(UnmanagedType.LPStr)] string lpszVersion);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetInternalData(uint PcdConn, ref tagPCDINTERNALDATA lpInternalData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetOpenData(uint PcdConn, ref tagPCDOPENDATA lpOpenData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetPassword(uint PcdConn, IntPtr hPWDlgParentWnd);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetPortName(ref tagPCDOPENDATA lpcOpenData, [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszName, uint MaxNameSize);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdGetProtocolName(ref tagPCDOPENDATA lpcOpenData, [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpName, uint MaxNameSize);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdHangup(ref tagPCDOPENDATA lpOpenData, uint dwFlags, IntPtr hParentWnd);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate uint LP_PcdIEEEToFFP(float f);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdInitInterface();

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdInsertLine(uint PcdConn, uint Address);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdMakeDB(uint PcdConn, uint Number, uint Size);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdMakeText(uint PcdConn, uint Number, uint Size);

    /// <summary>
    /// Like LP_PcdGetComStatusString, the text comes back as a raw pointer that the marshaller
    /// leaves untouched.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate IntPtr LP_PcdMessage(uint Status);

    /// <summary>
    /// nType is a 16-bit value. Passing a value wider than ushort does not compile without an
    /// explicit cast.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdMessageBox([In, MarshalAs(UnmanagedType.LPTStr)] string lpszTitle, [In, MarshalAs(UnmanagedType.LPTStr)] string lpszText, ushort nType);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdModified(uint PcdConn, uint Cpu);

    /// <summary>
    /// ResponseMaxSize is passed by reference alongside the StringBuilder. Its value should match
    /// the builder's capacity so that the native side and the marshalled buffer agree on the size.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdMultiMedia(uint PcdConn, [In, MarshalAs(UnmanagedType.LPStr)] string lpcRequest, ref uint ResponseMaxSize, [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpResponse);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdPhonebookDialog(IntPtr hParentWnd, uint Flags, ref tagPCDPHONEBOOK lpPhonebook);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdPoll(uint PcdConn);

    /// <summary>
    /// lpDataSize and lpData are passed by address. The callback rules from LP_PcdFBDataDelete
    /// apply to notify here and to the stream variants that follow.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRDBData(uint PcdConn, uint blockType, uint blockNumber, uint blockAddress, ref uint lpDataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRDBDataStream(uint PcdConn, uint blockType, uint blockNumber, ref uint dataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRDFBData(uint PcdConn, uint blockType, [In, MarshalAs(UnmanagedType.LPStr)] string blockName, uint blockAddress, ref uint lpDataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRDFBDataStream(uint PcdConn, uint blockType, [In, MarshalAs(UnmanagedType.LPStr)] string blockName, ref uint dataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify);

    /// <summary>
    /// lpSrc carries SrcCnt bytes of input, and lpDst is pinned so that native writes land in the
    /// array directly. lpDstCnt is passed by address alongside it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRWBlock(uint PcdConn, uint FunType, uint SrcCnt, [In] byte[] lpSrc, ref uint lpDstCnt, byte[] lpDst);

    /// <summary>
    /// Has the same buffer layout as LP_PcdRWBlock but no FunType argument, so the source bytes go
    /// through as given.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRawXmit(uint PcdConn, uint SrcCnt, [In] byte[] lpSrc, ref uint DstCnt, byte[] lpDst);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdAccu(uint PcdConn, ref uint lpFlags);

    /// <summary>
    /// ActiveTRs is a single ushort by reference. To read several values, pass ref array[0] of a
    /// ushort array that is large enough, with lpLength passed by address beside it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdActiveTRs(uint PcdConn, uint nSB, ref ushort ActiveTRs, ref uint lpLength);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdBlockAddress(uint PcdConn, uint BlockType, uint BlockNumber, uint Count, ref uint lpAddress);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdBlockSize(uint PcdConn, uint BlockType, uint BlockNumber, uint Count, ref uint lpSize);

    /// <summary>
    /// Pass ref data[0] of an array sized for Count bytes. For example, with Count 16 use new
    /// byte[16]; a shorter array lets native writes run past its end.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdByte(uint PcdConn, uint Adds, uint Count, ref byte lpData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdCallStack(uint PcdConn, ref uint lpDepth, ref tagPCDCALLSTACK lpCallStack);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdChanSetupFromIni([In, MarshalAs(UnmanagedType.LPTStr)] string lpszIniFile, [In, MarshalAs(UnmanagedType.LPTStr)] string lpszAppName, ref tagPCDOPENDATA lpOpenData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdChanSetupFromIniEx([In, MarshalAs(UnmanagedType.LPTStr)] string lpszChanIniFile, [In, MarshalAs(UnmanagedType.LPTStr)] string lpszIniFile, [In, MarshalAs(UnmanagedType.LPTStr)] string lpszAppName, ref tagPCDOPENDATA lpOpenData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdClock(uint PcdConn, ref tagPCDCLOCK lpClock);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdConnectedCpu(uint PcdConn, ref uint lpCpu, ref uint lpCpuType);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdCurrentBlock(uint PcdConn, ref uint lpBlockType, ref uint lpBlockNumber);

    /// <summary>
    /// Uses the same ref-to-first-element pattern as ref byte, but with uint elements, so the array
    /// length counts 4-byte items.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdDB(uint PcdConn, uint Number, ref uint lpItems, ref uint lpData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdDBBytes(uint PcdConn, uint Number, uint Offset, uint nBytes, ref byte lpData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdDBItem(uint PcdConn, uint Number, uint Item, ref uint lpItems, ref uint lpData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdDBX(uint PcdConn, uint Number, uint Offset, uint nBytes, ref byte lpData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdDispReg(uint PcdConn, ref uint lpDispReg);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdEEPROM(uint PcdConn, uint Address, uint Count, ref uint lpData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdExtHeader(uint PcdConn, ref tagPCDEXTHDR lpExtHdr);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdExtHeader2(uint PcdConn, ref tagPCDEXTHDR2 lpExtHdr);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdExtMap(uint PcdConn, ref tagPCDEXTMAP lpExtMap);

    /// <summary>
    /// The native side writes a pointer into pFWVers. The memory it points to belongs to native
    /// code and is read through Marshal, not owned by the caller.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdFWVersions(uint PcdConn, ref IntPtr pFWVers);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdHalt(uint PcdConn, ref tagPCDHALTREG lpHalt);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdHeader(uint PcdConn, uint Cpu, ref tagPCDHEADER lpHeader);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdHistory(uint PcdConn, ref tagPCDHISTORY lpHist, ref uint lpEntries, ref uint lpLast);

    /// <summary>
    /// No size argument accompanies the StringBuilder, so only its capacity bounds the buffer the
    /// marshaller hands over.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdIOF(uint PcdConn, uint Type, uint Address, uint Count, [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpData);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdIP(uint PcdConn, ref uint lpIP);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int LP_PcdRdIndex(uint PcdConn, ref uint lpIndex);
}
