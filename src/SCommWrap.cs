/*
 * Declares the numeric constants and fixed-layout records that carry PCD controller data across
 * the interop marshaler to and from unmanaged code. The enums supply plain numbers: status codes,
 * block and media type codes, and single-bit values that callers OR into one mask. The structs
 * mirror unmanaged records field by field, so member order, member types and each MarshalAs size
 * fix the byte layout the marshaler produces. Most structs use Pack=1, so no padding is inserted.
 * The few without a StructLayout attribute get default sequential alignment. Several structs embed
 * others, so changing an inner struct shifts every later offset of the outer one.
 */
namespace ElveRo.SCommWrapper
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public enum enumFlashcardType
    {
        PCD_FLASHCARD_BACKUP = 5,
        PCD_FLASHCARD_FWTOFLASH = 4,
        PCD_FLASHCARD_POLL = 0xff,
        PCD_FLASHCARD_READLINE = 2,
        PCD_FLASHCARD_RESTORE = 6,
        PCD_FLASHCARD_TOFLASH = 1,
        PCD_FLASHCARD_TORAM = 0
    }

    /// <summary>
    /// Each member is a distinct single bit from 0x01 to 0x80, so a feature set fits in one byte
    /// and is tested with a bitwise AND; 0x24, for example, holds DATAMODE (4) and SYSTEMINFO
    /// (0x20). The enum has no [Flags] attribute, so ToString on a combined value prints the plain
    /// number.
    /// </summary>
    public enum enumFwFeature
    {
        PCD_FEATURE_BREAKPARITY = 2,
        PCD_FEATURE_DATAMODE = 4,
        PCD_FEATURE_EXTENDEDHEADER = 1,
        PCD_FEATURE_EXTENDEDREGS = 0x80,
        PCD_FEATURE_EXTENDEDSFC = 0x40,
        PCD_FEATURE_GATEWAY = 0x10,
        PCD_FEATURE_SYSTEMINFO = 0x20,
        PCD_FEATURE_WARMSTART = 8
    }

    public enum enumInitValues
    {
        PCD_INIT_EPROM = 0x5aa5,
        PCD_INIT_EPROMPW = 0x56a9,
        PCD_INIT_FLASH = 0xa5a5,
        PCD_INIT_FLASHPW = 0x659a,
        PCD_INIT_RAM = 0xa55a,
        PCD_INIT_RAMPW = 0xa956
    }

    /// <summary>
    /// The enum is backed by uint, and its values are fixed constants written in hex, e.g.
    /// PCD_MAXREG 0xfff = 4095 and PCD_MAXREGEX 0x3fff = 16383. Comparing a member with an int
    /// needs an explicit cast.
    /// </summary>
    public enum enumMaxValues : uint
    {
        PCD_MAXADDS = 0xf423f,
        PCD_MAXCOB = 0x1f,
        PCD_MAXCPU = 6,
        PCD_MAXCTR = 0x63f,
        PCD_MAXDB = 0x1fff,
        PCD_MAXDB1 = 0xf9f,
        PCD_MAXDBLEN = 0x4000,
        PCD_MAXDBLEN1 = 0x17f,
        PCD_MAXDEPTH = 0x20,
        PCD_MAXFB = 0x7cf,
        PCD_MAXFLAG = 0x1fff,
        PCD_MAXFLAGEX = 0x3fff,
        PCD_MAXIO = 0x1fff,
        PCD_MAXK = 0x3fff,
        PCD_MAXM = 1,
        PCD_MAXPARM = 0xff,
        PCD_MAXPB = 0x3e7,
        PCD_MAXREG = 0xfff,
        PCD_MAXREGEX = 0x3fff,
        PCD_MAXSB = 0x5f,
        PCD_MAXSEMA = 0x63,
        PCD_MAXSTR = 0x176f,
        PCD_MAXTC = 0x63f,
        PCD_MAXTEST = 0x309,
        PCD_MAXTEXT = 0x1fff,
        PCD_MAXTEXT1 = 0xf9f,
        PCD_MAXTEXTLEN = 0xfffe,
        PCD_MAXTEXTLEN1 = 0xc00,
        PCD_MAXTMR = 0x63f,
        PCD_MAXXOB = 0x3f
    }

    /// <summary>
    /// These are distinct status codes 0 to 11, one per state, not bits, so compare them with
    /// equality rather than a mask.
    /// </summary>
    public enum enumPCDStatus
    {
        PCD_BADSTAT = 6,
        PCD_CRUN = 5,
        PCD_CSTOP = 7,
        PCD_DISCONN = 1,
        PCD_FWBOOT = 9,
        PCD_HALT = 4,
        PCD_NOTRDY = 10,
        PCD_OFFLINE = 0,
        PCD_RUN = 2,
        PCD_STANDBY = 11,
        PCD_STOP = 3,
        PCD_TRACE = 8
    }

    /// <summary>
    /// PCD_BLOCK_COB gets 0 as the first member without an initializer. The values match
    /// tagPCDBLOCKRWTYPES for every shared name except DBX, which is 10 here and 9 there, so a cast
    /// between the two enums needs a special case for DBX.
    /// </summary>
    public enum enumPcdBlockType
    {
        PCD_BLOCK_COB,
        PCD_BLOCK_DB = 7,
        PCD_BLOCK_DBX = 10,
        PCD_BLOCK_FB = 3,
        PCD_BLOCK_PB = 2,
        PCD_BLOCK_SB = 8,
        PCD_BLOCK_ST = 4,
        PCD_BLOCK_TEXT = 6,
        PCD_BLOCK_TR = 5,
        PCD_BLOCK_XOB = 1
    }

    /// <summary>
    /// The members are distinct single bits, so any set can be ORed into one uint.
    /// PCD_CHAN_USECALLBACK (0x10000) sits far above the low byte the others use and has the same
    /// value as enumPcdDownLoadFlags.PCD_USECALLBACK.
    /// </summary>
    public enum enumPcdConnectFlags : uint
    {
        PCD_CHAN_FORCEPGU9600 = 0x10,
        PCD_CHAN_NOFAILDLG = 1,
        PCD_CHAN_NOHANGUPONFAIL = 2,
        PCD_CHAN_NOPASSWORD = 4,
        PCD_CHAN_NOUSBSELECT = 0x80,
        PCD_CHAN_PUMPMSG = 8,
        PCD_CHAN_SKIPNOISE = 0x40,
        PCD_CHAN_STRICT = 0x20,
        PCD_CHAN_USECALLBACK = 0x10000
    }

    public enum enumPcdDownLoadFlags : uint
    {
        /// <summary>
        /// ALLSEGS is the union of the three segment bits: CODE 1 | TEXT 2 | EXTMEM 4 = 7.
        /// </summary>
        PCD_ALLSEGS = 7,
        PCD_AUTOMEMALLOC = 0x2000,
        PCD_BACKUPEXTENMEMTOFLASH = 0x20000,
        PCD_CODE = 1,
        PCD_COPYTOFLASH = 0x40000,
        /// <summary>
        /// 0x1e7 = ALLSEGS 7 | ERRDLG 0x20 | STOPDLG 0x40 | OKEND 0x80 | OVRDLG 0x100. It leaves
        /// out IB (8), VERIFY (0x10) and every bit from 0x200 up.
        /// </summary>
        PCD_DEFAULT = 0x1e7,
        PCD_EMISEG_COMPACT = 0x1000,
        PCD_EMISEG_NONE = 0x800,
        PCD_ERRDLG = 0x20,
        PCD_EXTMEM = 4,
        PCD_FL_KEEPSUBSYS = 0x10000000,
        PCD_IB = 8,
        PCD_NOCLROUTPUTS = 0x4000,
        PCD_NORESTART = 0x80000,
        PCD_NORUN = 0x400,
        PCD_NOSTOP = 0x200,
        PCD_OKEND = 0x80,
        PCD_OVRDLG = 0x100,
        PCD_STOPDLG = 0x40,
        PCD_TEXT = 2,
        PCD_USECALLBACK = 0x10000,
        PCD_VERIFY = 0x10,
        PCD_WARMSTART = 0x8000
    }

    /// <summary>
    /// The values mix decimal and hex but form consecutive runs: modem 1–4, gateways 10–13, IP 20
    /// with IP2 0x15 = 21, ProfiSbus 30 to 0x20 = 32, and IPDHCP1 50 with IPDHCP2 0x33 = 51.
    /// </summary>
    public enum enumPcdExtHdrFeatureType
    {
        PCD_EXTHDR_GATEWAY = 10,
        PCD_EXTHDR_GWAYSTNRANGE = 13,
        PCD_EXTHDR_IP = 20,
        PCD_EXTHDR_IP2 = 0x15,
        PCD_EXTHDR_IPDHCP1 = 50,
        PCD_EXTHDR_IPDHCP2 = 0x33,
        PCD_EXTHDR_MODEM = 4,
        PCD_EXTHDR_MODEM_INIT = 3,
        PCD_EXTHDR_MODEM_NAME = 1,
        PCD_EXTHDR_MODEM_RESET = 2,
        PCD_EXTHDR_PCDOPTFLAGS = 40,
        PCD_EXTHDR_PROFISBUS0 = 30,
        PCD_EXTHDR_PROFISBUS1 = 0x1f,
        PCD_EXTHDR_PROFISBUS2 = 0x20,
        PCD_EXTHDR_PROFISBUSGWAY = 12,
        PCD_EXTHDR_TCPIPGWAY = 11
    }

    public enum enumPcdPasswordState
    {
        PCD_PASSWORD_DISABLE = 2,
        PCD_PASSWORD_ENABLE = 1,
        PCD_PASSWORD_NONE = 0
    }

    public enum enumPcdRestart
    {
        PCD_COLD,
        PCD_WARM
    }

    public enum enumProgressAction
    {
        PCD_CALLBACK_ACTION_CODE = 1,
        PCD_CALLBACK_ACTION_EMI = 4,
        PCD_CALLBACK_ACTION_EXT = 3,
        PCD_CALLBACK_ACTION_FLASH = 6,
        PCD_CALLBACK_ACTION_FLASHERASE = 9,
        PCD_CALLBACK_ACTION_INIT = 0,
        PCD_CALLBACK_ACTION_NONE = 7,
        PCD_CALLBACK_ACTION_REST = 5,
        PCD_CALLBACK_ACTION_SQL = 8,
        PCD_CALLBACK_ACTION_TEXT = 2
    }

    public enum enumProtocol
    {
        PCD_P800,
        PCD_SBUS
    }

    /// <summary>
    /// FORCE uses only the top bit, which is why the enum is backed by uint. It never overlaps
    /// levels 0–2, so it can be ORed with one of them (FORCE | FULL = 0x80000002) and removed again
    /// with &amp; ~FORCE to read the level.
    /// </summary>
    public enum enumProtocolLevel : uint
    {
        PCD_LEVEL_FORCE = 0x80000000,
        PCD_LEVEL_FULL = 2,
        PCD_LEVEL_INVALID = 0,
        PCD_LEVEL_REDUCED = 1
    }

    /// <summary>
    /// These mode numbers do not convert to enumSBusModesToTry by 1 &lt;&lt; mode. PARITY 0 maps to
    /// bit 4, BREAK 1 to bit 2, DATA 2 to bit 1 and SDATA 3 to bit 8, so any conversion needs an
    /// explicit mapping.
    /// </summary>
    public enum enumSBusModes
    {
        PCD_BREAK = 1,
        PCD_DATA = 2,
        PCD_PARITY = 0,
        PCD_SDATA = 3
    }

    public enum enumSBusModesToTry
    {
        PCD_MODEBREAK = 2,
        PCD_MODEDATA = 1,
        PCD_MODEPARITY = 4,
        PCD_MODESDATA = 8
    }

    /// <summary>
    /// Each kind of change has its own bit (1, 2, 4, 8, 0x10), so several settings can be requested
    /// together by ORing them.
    /// </summary>
    public enum enumSbusTypeToChange
    {
        PCD_CHG_SBUS_BAUDRATE = 1,
        PCD_CHG_SBUS_DATALEN = 2,
        PCD_CHG_SBUS_MODE = 0x10,
        PCD_CHG_SBUS_PARITY = 8,
        PCD_CHG_SBUS_STOP = 4
    }

    public enum enumSyncTraceCondition
    {
        PCD_SYNCTRACE_FUP = 1,
        PCD_SYNCTRACE_IL = 0
    }

    /// <summary>
    /// Each bit equals 1 shifted left by the enumSystemInformation value of the matching name. For
    /// example, MEMORYSIZE 2 = 1 &lt;&lt; PCD_SYSIMEMORYSIZE (1), EEPROMINFOB2 0x10 = 1 &lt;&lt; 4,
    /// and UNKNOWN1 1 = 1 &lt;&lt; PCD_SYSIIMPLEMENTATION (0).
    /// </summary>
    public enum enumSysImplementation
    {
        PCD_SYSIMP_EEPROMINFO = 8,
        PCD_SYSIMP_EEPROMINFOB2 = 0x10,
        PCD_SYSIMP_MEMORYSIZE = 2,
        PCD_SYSIMP_TRACEBUFFER = 4,
        PCD_SYSIMP_UNKNOWN1 = 1
    }

    public enum enumSystemInformation
    {
        PCD_SYSEXTSTATUS = 10,
        PCD_SYSICHGPGUSPEED = 5,
        PCD_SYSIEEPROMINFO = 3,
        PCD_SYSIEEPROMINFOB2 = 4,
        PCD_SYSIIMPLEMENTATION = 0,
        PCD_SYSIMEMORYSIZE = 1,
        PCD_SYSIONBOARDINFO = 6,
        PCD_SYSISAIANTINFO = 7,
        PCD_SYSISLOTINFO = 8,
        PCD_SYSITRACEBUFSIZE = 2
    }

    public enum enumTextType
    {
        PCD_TEXTTYPE_DB = 4,
        PCD_TEXTTYPE_ILAN = 3,
        PCD_TEXTTYPE_LAN = 2,
        PCD_TEXTTYPE_TEXT = 1,
        PCD_TEXTTYPE_UNDEF = 0
    }

    public enum enumTraceBuffer
    {
        PCD_TRACEBUFFER
    }

    public enum tagCHANNELDLGEXFLAGS
    {
        CHANNELEX_MERGE = 1
    }

    /// <summary>
    /// Pack=1 puts blockNumber directly after the one-byte blockType, giving a 3-byte record. With
    /// default packing the ushort would move to offset 2 and the record would grow to 4 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagDNLDBLOCKINFO
    {
        public byte blockType;
        public ushort blockNumber;
    }

    /// <summary>
    /// Six ushorts with no padding make a 12-byte record that the clock, halt and header records
    /// embed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagDateTime
    {
        public ushort Year;
        public ushort Month;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
    }

    /// <summary>
    /// These are distinct codes, not bits. NAK (0x80) and ABORT (0xff) sit apart from the progress
    /// codes 0–4.
    /// </summary>
    public enum tagPCDBLOCKRWSTATUS
    {
        PCDBLOCKSTATUSABORT = 0xff,
        PCDBLOCKSTATUSACK = 0,
        PCDBLOCKSTATUSBUSY = 2,
        PCDBLOCKSTATUSDATA = 1,
        PCDBLOCKSTATUSEND = 3,
        PCDBLOCKSTATUSEOF = 4,
        PCDBLOCKSTATUSNAK = 0x80
    }

    /// <summary>
    /// The codes are grouped by range: program blocks 0–9, 0x10–0x12, 0x20–0x22, and FILESY at
    /// 0x2f.
    /// </summary>
    public enum tagPCDBLOCKRWTYPES
    {
        PCDBLOCK_BAC = 0x10,
        PCDBLOCK_CAN = 0x11,
        PCDBLOCK_COB = 0,
        PCDBLOCK_CONF = 0x20,
        PCDBLOCK_DB = 7,
        PCDBLOCK_DBX = 9,
        PCDBLOCK_FB = 3,
        PCDBLOCK_FILE = 0x21,
        PCDBLOCK_FILESY = 0x2f,
        PCDBLOCK_LON = 0x12,
        PCDBLOCK_PB = 2,
        PCDBLOCK_SB = 8,
        PCDBLOCK_ST = 4,
        PCDBLOCK_TEXT = 6,
        PCDBLOCK_TR = 5,
        PCDBLOCK_WEB = 0x22,
        PCDBLOCK_XOB = 1
    }

    /// <summary>
    /// Packed to 10 bytes, with Param1 at offset 2 and Param2 at offset 6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDBPITEM
    {
        public byte Type;
        public byte Condition;
        public uint Param1;
        public uint Param2;
    }

    /// <summary>
    /// Two packed 10-byte items make a 20-byte record, with B starting at offset 10.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDBREAKPOINT
    {
        public SCommWrapper.tagPCDBPITEM A;
        public SCommWrapper.tagPCDBPITEM B;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDCALLBACK
    {
        public uint dwSize;
        public uint dwID;
        public uint dwData;
    }

    /// <summary>
    /// Packed to 7 bytes: BlockNumber at offset 1 and ReturnAdds at offset 3.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDCALLSTACK
    {
        public byte BlockType;
        public ushort BlockNumber;
        public uint ReturnAdds;
    }

    /// <summary>
    /// With no StructLayout attribute, the default sequential layout applies. All members are
    /// ushort, so no padding appears: 16 bytes in total, with DateTime at offset 4.
    /// </summary>
    public struct tagPCDCLOCK
    {
        public ushort WeekOfYear;
        public ushort DayOfWeek;
        public SCommWrapper.tagDateTime DateTime;
    }

    /// <summary>
    /// Four uints make 16 bytes. The default layout inserts no padding here.
    /// </summary>
    public struct tagPCDCOMSTATISTICS
    {
        public uint retryCount;
        public uint errorCount;
        public uint requestCount;
        public uint lastStatusCode;
    }

    /// <summary>
    /// Single bits 1, 2, 4 and 8, combinable into one uint mask.
    /// </summary>
    public enum tagPCDCONNFLAG : uint
    {
        PCD_FL_ISBUESPP = 1,
        PCD_FL_ISBUESUP = 2,
        PCD_FL_NOAUTODIAL = 4,
        PCD_FL_NOHANGUP = 8
    }

    /// <summary>
    /// Three uints make a 12-byte record, seven of which form tagPCDEXTMAP.Map.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDEXT
    {
        public uint ExtStart;
        public uint ExtUsed;
        public uint ExtFree;
    }

    /// <summary>
    /// The default ANSI char set makes each ByValTStr one byte per character, so the record is 383
    /// bytes: 295 bytes for the modem block, IP fields from offset 313, and nUnknownRecords at
    /// offset 381.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDEXTHDR
    {
        public byte bHasModem;
        /// <summary>
        /// ByValTStr reserves a fixed 36-character field. The marshaler truncates longer strings
        /// and keeps one slot for the terminating null, so at most 35 characters survive; the 0x81
        /// fields keep 128.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=36)]
        public string ModemName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x81)]
        public string PCDReset;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x81)]
        public string PCDInit;
        public byte bHasGway;
        public byte GwayPort;
        public byte GwayBaud;
        public byte GwayCpu;
        public byte GwayMode;
        public ushort GwayTout;
        public ushort GwayTSDel;
        public ushort GwayTNDel;
        public ushort Spare;
        public ushort GwayBreakLen;
        public byte bHasGwayStnRange;
        public byte GwayFromStn;
        public byte GwayToStn;
        public byte bHasIP;
        public byte IPVersion;
        public byte IPCpu;
        public byte IPSlot;
        public ushort IPNode;
        public byte IPType;
        public byte bIPDHCP;
        /// <summary>
        /// The marshaler copies a fixed 20 elements for each of these arrays. A struct sent to
        /// unmanaged code therefore needs them allocated with exactly 20 bytes, e.g. new byte[20].
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20, ArraySubType=UnmanagedType.I1)]
        public byte[] IPAddress;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20, ArraySubType=UnmanagedType.I1)]
        public byte[] IPSubnetMask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20, ArraySubType=UnmanagedType.I1)]
        public byte[] IPGateway;
        public ushort nUnknownRecords;
    }

    /// <summary>
    /// The layout matches tagPCDEXTHDR through IPGateway, the first 381 bytes. From there
    /// nUnknownRecords moves behind the added blocks, so the two records are not interchangeable
    /// past offset 381. Under ANSI the record totals 550 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDEXTHDR2
    {
        public byte bHasModem;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=36)]
        public string ModemName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x81)]
        public string PCDReset;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x81)]
        public string PCDInit;
        public byte bHasGway;
        public byte GwayPort;
        public byte GwayBaud;
        public byte GwayCpu;
        public byte GwayMode;
        public ushort GwayTout;
        public ushort GwayTSDel;
        public ushort GwayTNDel;
        public ushort Spare;
        public ushort GwayBreakLen;
        public byte bHasGwayStnRange;
        public byte GwayFromStn;
        public byte GwayToStn;
        public byte bHasIP;
        public byte IPVersion;
        public byte IPCpu;
        public byte IPSlot;
        public ushort IPNode;
        public byte IPType;
        public byte bIPDHCP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20, ArraySubType=UnmanagedType.I1)]
        public byte[] IPAddress;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20, ArraySubType=UnmanagedType.I1)]
        public byte[] IPSubnetMask;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20, ArraySubType=UnmanagedType.I1)]
        public byte[] IPGateway;
        /// <summary>
        /// IPModule2 occupies 81 bytes and each ProfiSbus record 18, so the modem fields begin at
        /// offset 516.
        /// </summary>
        public SCommWrapper.tagPCDIPMODULEDATA IPModule2;
        public SCommWrapper.tagPCDPROFISBUSDATA ProfiSbus1;
        public SCommWrapper.tagPCDPROFISBUSDATA ProfiSbus2;
        public SCommWrapper.tagPCDPROFISBUSDATA ProfiSbus3;
        public byte bHasSbusModem;
        public byte ModemPort;
        public byte ModemCpu;
        public byte ModemBaudRate;
        public byte ModemSbusMode;
        public ushort ModemTsDelay;
        public ushort ModemTnDelay;
        public ushort ModemTimeout;
        public byte bHasProfiSbusGway;
        public byte ProfiSbusGwayCpu;
        public byte ProfiSbusGwaySlot;
        public byte ProfiSbusGwayFromStn;
        public byte ProfiSbusGwayToStn;
        public ushort ProfiSbusGwayTimeout;
        public byte ProfiSbusGwaySAP;
        public byte ProfiSbusGwaySlaveSAP;
        public byte ProfiSbusGwayBCSAP;
        public byte bHasTcpipGway;
        public byte TcpipGwayCpu;
        public byte TcpipGwaySlot;
        public byte TcpipGwayFromStn;
        public byte TcpipGwayToStn;
        public ushort TcpipGwayTimeout;
        public ushort nUnknownRecords;
        public uint dwPcdOptFlags;
    }

    /// <summary>
    /// Seven 12-byte entries plus the checksum make 88 bytes. Map must hold exactly 7 elements
    /// before marshaling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDEXTMAP
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=7)]
        public SCommWrapper.tagPCDEXT[] Map;
        public uint Checksum;
    }

    /// <summary>
    /// The codes are grouped by range: block writes 0x00–0x08, reads 0x10–0x18, delete and size
    /// 0x20–0x21, download control 0x40–0x4f.
    /// </summary>
    public enum tagPCDFUNRWTYPES
    {
        PCDDELETEBLOCK = 0x20,
        PCDDNLDABORT = 0x4e,
        PCDDNLDENDCHG = 0x4a,
        PCDDNLDENDRUN = 0x48,
        PCDDNLDENDSTOP = 0x49,
        PCDDNLDPOLL = 0x4f,
        PCDDNLDSTARTCHG = 0x42,
        PCDDNLDSTARTINHLT = 0x40,
        PCDDNLDSTARTINRUN = 0x41,
        PCDREADABORT = 0x17,
        PCDREADBLOCKDATA = 0x18,
        PCDREADBLOCKDATASTREAM = 0x11,
        PCDREADBLOCKSTARTSTREAM = 0x10,
        PCDSIZEBLOCK = 0x21,
        PCDWRITEABORT = 7,
        PCDWRITEBLOCKDATA = 8,
        PCDWRITEBLOCKDATASTREAM = 1,
        PCDWRITEBLOCKENDSTREAM = 2,
        PCDWRITEBLOCKSTARTSTREAM = 0
    }

    /// <summary>
    /// Packed as 17 text bytes, then Adds at offset 17 and DateTime at offset 21, for 33 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDHALTREG
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x11)]
        public string Text;
        public uint Adds;
        public SCommWrapper.tagDateTime DateTime;
    }

    /// <summary>
    /// ProgName keeps at most 8 characters plus the null. MemAlloc follows at offset 9, DateTime at
    /// 21 and Checksum at 33, for 37 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDHEADER
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=9)]
        public string ProgName;
        public SCommWrapper.tagPCDMEMALLOC MemAlloc;
        public SCommWrapper.tagDateTime DateTime;
        public uint Checksum;
    }

    /// <summary>
    /// The embedded tagPCDCLOCK holds only ushorts, so Pack=1 changes nothing inside it: Location
    /// is at offset 17, Date at 21, 37 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDHISTORY
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x11)]
        public string Message;
        public uint Location;
        public SCommWrapper.tagPCDCLOCK Date;
    }

    /// <summary>
    /// UnmanagedType.Bool marshals each bool as a 4-byte value. Every member is 4 bytes wide except
    /// the 20-byte Reserved array, so the default layout adds no padding and the record is 96
    /// bytes.
    /// </summary>
    public struct tagPCDINTERNALDATA
    {
        public uint nLevel;
        public uint Cpu;
        public uint CpuType;
        public uint CpuSubType;
        public uint CpuStatus;
        public uint BaseAdds;
        public uint CodeStart;
        public uint CodeEnd;
        public uint CodeLast;
        public uint UserEnd;
        public uint UserLast;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bP800OldFW;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bEPROM;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bFlashEPROM;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bHasExt;
        public uint MaxCpu;
        public uint CpuCount;
        public uint PasswordState;
        public uint BuesFlags;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20, ArraySubType=UnmanagedType.I1)]
        public byte[] Reserved;
    }

    /// <summary>
    /// Packed to 81 bytes. The three address strings each keep at most 19 characters plus the null.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDIPMODULEDATA
    {
        public byte bIPModuleUsed;
        public byte Version;
        public byte IPType;
        public byte IPCpu;
        public int IPSlot;
        public int IPNode;
        public byte bIPDHCP;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=20)]
        public string szIPAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=20)]
        public string szIPSubnetMask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=20)]
        public string szIPGateway;
        public uint dwIPServerFlags;
        public uint dwIPClientFlags;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDMEMALLOC
    {
        public uint CodeSeg;
        public uint TextSeg;
        public uint ExtSeg;
    }

    /// <summary>
    /// Packed to 7 bytes, with blockAddress at offset 3.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDMULTIBLOCKADDRESS
    {
        public byte blockType;
        public ushort blockNumber;
        public uint blockAddress;
    }

    /// <summary>
    /// Default alignment applies, and the record contains an IntPtr, so its size depends on the
    /// process bitness: 512 bytes in a 32-bit process and 520 bytes in a 64-bit one. Reserved must
    /// hold exactly 70 bytes, and each 0x40 string keeps at most 63 characters.
    /// </summary>
    public struct tagPCDOPENDATA
    {
        public short Port;
        public short Device;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bPguMode;
        public uint SbusMode;
        public uint Protocol;
        public uint BaudRate;
        public uint TsDelay;
        public uint TnDelay;
        public uint Timeout;
        public uint BreakLen;
        public uint UartFifoLen;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bDontClose;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bPortOpen;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bConnected;
        public uint dwType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string Channel;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string Section;
        public uint ModeToTry;
        public uint Cpu;
        public int bAutoStn;
        public uint Retry;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string DeviceName;
        public int bUseModem;
        public int bAutoAnswer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string PhoneNumber;
        public uint CountryCode;
        public uint AreaCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string Location;
        public int bUseDialing;
        public uint DialRetry;
        public int bBues;
        /// <summary>
        /// The preceding members end at offset 420. In a 64-bit process this 8-byte handle aligns
        /// to 424, leaving 4 padding bytes, and every later field shifts by 8 relative to a 32-bit
        /// build.
        /// </summary>
        public IntPtr hPWDlgParentWnd;
        /// <summary>
        /// The embedded tagREQSTATION aligns to 4 and takes 12 bytes, at offset 424 in 32-bit and
        /// 432 in 64-bit processes.
        /// </summary>
        public SCommWrapper.tagREQSTATION ReqStation;
        public short SrcSap;
        public short DstSap;
        public short BDstSap;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=70, ArraySubType=UnmanagedType.I1)]
        public byte[] Reserved;
    }

    /// <summary>
    /// Single option bits from 1 to 0x20, ORed into one uint such as tagPCDEXTHDR2.dwPcdOptFlags.
    /// </summary>
    public enum tagPCDOPTFLAGS : uint
    {
        PCDOPTFLAG_ETHERNETRIO = 0x20,
        PCDOPTFLAG_FULLRS232 = 8,
        PCDOPTFLAG_RESETOUTPUTENABLE = 1,
        PCDOPTFLAG_RUNHALTENABLE = 4,
        PCDOPTFLAG_TERMINATION = 0x10,
        PCDOPTFLAG_XOB1ENABLE = 2
    }

    /// <summary>
    /// Read codes are 0x80 plus the tagPCDPERIFDATAMEDIATYPE value (DWORD 2 gives 130 = 0x82), and
    /// write codes are 0x84 plus it. DIAG breaks the pattern: its read code is 0x88 rather than
    /// 0x84, which is already the byte write code, and it has no write code.
    /// </summary>
    public enum tagPCDPERIFDATAMEDIACODE
    {
        PCD_READ_PERI_BUFFER = 0x83,
        PCD_READ_PERI_BYTE = 0x80,
        PCD_READ_PERI_DIAG = 0x88,
        PCD_READ_PERI_DWORD = 130,
        PCD_READ_PERI_WORD = 0x81,
        PCD_WRITE_PERI_BUFFER = 0x87,
        PCD_WRITE_PERI_BYTE = 0x84,
        PCD_WRITE_PERI_DWORD = 0x86,
        PCD_WRITE_PERI_WORD = 0x85
    }

    public enum tagPCDPERIFDATAMEDIATYPE
    {
        PCD_PERI_BUFFER = 3,
        PCD_PERI_BYTE = 0,
        PCD_PERI_DIAG = 4,
        PCD_PERI_DWORD = 2,
        PCD_PERI_WORD = 1
    }

    /// <summary>
    /// These fields have the same types and order as the dialing fields of tagPCDOPENDATA. There,
    /// however, bUseModem and bAutoAnswer sit between DeviceName and PhoneNumber, so values must be
    /// copied field by field, not as one block.
    /// </summary>
    public struct tagPCDPHONEBOOK
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string DeviceName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string PhoneNumber;
        public uint CountryCode;
        public uint AreaCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string Location;
        public int bUseDialing;
        public uint DialRetry;
    }

    public enum tagPCDPORTEXTSTATUS
    {
        PCD_EPS_FULL = 2,
        PCD_EPS_PASSWD = 1,
        PCD_EPS_REDUCED = 0
    }

    public enum tagPCDPORTEXTSYSTYPE
    {
        PCD_EST_CLASSIC = 1,
        PCD_EST_EL = 4,
        PCD_EST_MB = 3,
        PCD_EST_UNKN = 0,
        PCD_EST_XX7 = 2
    }

    /// <summary>
    /// Packed to 18 bytes, with the three ints and uint at offsets 3, 7 and 11, and the SAP bytes
    /// from offset 15.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDPROFISBUSDATA
    {
        public byte bProfiSbusUsed;
        public byte Version;
        public byte ProfiSbusCpu;
        public int ProfiSbusSlot;
        public int ProfiSbusStation;
        public uint BaudRate;
        public byte ProfiSbusSAP;
        public byte ProfiSbusSlaveSAP;
        public byte ProfiSbusBCSAP;
    }

    /// <summary>
    /// Packed to 20 bytes. Info must hold exactly 7 elements, and Checksum sits at offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct tagPCDSBUSDATA
    {
        public byte Station;
        public byte Baudrate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=7, ArraySubType=UnmanagedType.I1)]
        public byte[] Info;
        public byte Flags;
        public ushort TsDelay;
        public ushort Timeout;
        public ushort TnDelay;
        public uint Checksum;
    }

    public enum tagPCDTASKDATAMEDIATYPE
    {
        PCD_TASK_FLAG,
        PCD_TASK_REGISTER
    }

    /// <summary>
    /// Under default alignment, IpAddress moves from offset 6 to 8, so 2 padding bytes follow
    /// TcpPort and the record is 12 bytes.
    /// </summary>
    public struct tagREQSTATION
    {
        public ushort SbusStation;
        public ushort FdlStation;
        public ushort TcpPort;
        public uint IpAddress;
    }
}
