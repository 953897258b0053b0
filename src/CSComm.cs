/*
 * Wraps two native libraries behind the ISComm interface. Each public Pcd method resolves the
 * export with its own name on first use, calls it through a cached delegate and, for most calls,
 * turns a nonzero status into an SCommErrorException. CreateObject must run first in the process.
 * It picks a folder from its argument, the registry or the current directory, and records the two
 * library paths in static arrays. Load then loads each library once per process for all instances,
 * while Helper caches resolved delegates per instance. Convenience overloads allocate the buffer
 * or array, call the raw wrapper and return what it filled.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace ElveRo.SCommWrapper
{
    /// <summary>
    /// COM activation finds this class through the fixed GUID and ProgId. ClassInterfaceType.None
    /// exposes no generated class interface, so COM clients reach it only through ISComm.
    /// Activation uses the implicit parameterless constructor, which fills none of the statics.
    /// CreateObject therefore still has to run once in the process before any Pcd call can resolve
    /// an export.
    /// </summary>
    [Guid("A1307AB7-03C2-459E-B5FF-85C454442406")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Lanverex.SComm.Api")]
    public class CSComm : ISComm
    {
        #region member

        /// <summary>
        /// Module handles indexed by Dll and Usr, shared by every instance. IntPtr.Zero means not
        /// yet loaded, or a load that gave no handle, so Load tries again on the next unresolved
        /// function. No code in this class frees a handle, so once loaded a library stays in the
        /// process.
        /// </summary>
        private static IntPtr[] m_hModule;
        
        /// <summary>
        /// Full paths of the two libraries, one per slot. getDllPath sets both together, and the
        /// indexer can also replace them. A null array means CreateObject has never run. A null
        /// slot makes CreateObject look the paths up again.
        /// </summary>
        private static String[] m_dllNames;
        /// <summary>
        /// Folder that the latest getDllPath run settled on. It is kept even when no library was
        /// found there, and it is exposed through DllPath.
        /// </summary>
        private static String m_dllPath;

        /// <summary>
        /// Slot indexes into m_dllNames and m_hModule, passed to Helper to choose which library an
        /// export comes from. Both arrays have length 2, so only 0 and 1 are valid.
        /// </summary>
        private const int Dll = 0;
        private const int Usr = 1;

        /// <summary>
        /// One cached delegate per native export, null until Helper first resolves it and then
        /// reused for later calls on this instance. The field's delegate type is the signature
        /// GetDelegateForFunctionPointer binds to, so it has to match the export's real parameters
        /// and return type.
        /// </summary>
        private LP_Pcd68000ToUser m_Pcd68000ToUser;
        private LP_PcdAToFFP m_PcdAToFFP;
        private LP_PcdBDataDelete m_PcdBDataDelete;
        private LP_PcdBDataSize m_PcdBDataSize;
        private LP_PcdBDnld m_PcdBDnld;
        private LP_PcdBDnldChgEnd m_PcdBDnldChgEnd;
        private LP_PcdBreakpoint m_PcdBreakpoint;
        private LP_PcdBuesDownload m_PcdBuesDownload;
        private LP_PcdBuesExecSql m_PcdBuesExecSql;
        private LP_PcdBuesFreeSql m_PcdBuesFreeSql;
        private LP_PcdBuesSendFrame m_PcdBuesSendFrame;
        private LP_PcdBuesSpecial m_PcdBuesSpecial;
        private LP_PcdBuesSqlCmd m_PcdBuesSqlCmd;
        private LP_PcdChangeBlock m_PcdChangeBlock;
        private LP_PcdChangeBlockEx m_PcdChangeBlockEx;
        private LP_PcdChannelList m_PcdChannelList;
        private LP_PcdChannelListEx m_PcdChannelListEx;
        private LP_PcdCheckInternalData m_PcdCheckInternalData;
        private LP_PcdCheckRun m_PcdCheckRun;
        private LP_PcdClear m_PcdClear;
        private LP_PcdClearDB m_PcdClearDB;
        private LP_PcdClearText m_PcdClearText;
        private LP_PcdCloseStatusWindow m_PcdCloseStatusWindow;
        private LP_PcdComClose m_PcdComClose;
        private LP_PcdComLock m_PcdComLock;
        private LP_PcdComOpen m_PcdComOpen;
        private LP_PcdComUnloadDrv m_PcdComUnloadDrv;
        private LP_PcdComUnlock m_PcdComUnlock;
        private LP_PcdCompare m_PcdCompare;
        private LP_PcdConnect m_PcdConnect;
        private LP_PcdConnectChannel m_PcdConnectChannel;
        private LP_PcdConnectEx m_PcdConnectEx;
        private LP_PcdConnectionDialog m_PcdConnectionDialog;
        private LP_PcdConnectionDialogEx m_PcdConnectionDialogEx;
        private LP_PcdConnectionDialogEx2 m_PcdConnectionDialogEx2;
        private LP_PcdCopyToFlashEx m_PcdCopyToFlashEx;
        private LP_PcdDelete m_PcdDelete;
        private LP_PcdDeleteLine m_PcdDeleteLine;
        private LP_PcdDialDialog m_PcdDialDialog;
        private LP_PcdDisconnectChannel m_PcdDisconnectChannel;
        private LP_PcdDllVersion m_PcdDllVersion;
        private LP_PcdCopyToFlash m_PcdCopyToFlash;
        private LP_PcdDownload m_PcdDownload;
        private LP_PcdDownloadBlock m_PcdDownloadBlock;
        private LP_PcdDrvVersion m_PcdDrvVersion;
        private LP_PcdEnterPassword m_PcdEnterPassword;
        private LP_PcdExecute m_PcdExecute;
        private LP_PcdExecuteXob m_PcdExecuteXob;
        private LP_PcdExitInterface m_PcdExitInterface;
        private LP_PcdExtHdrOk m_PcdExtHdrOk;
        private LP_PcdFBDataDelete m_PcdFBDataDelete;
        private LP_PcdFBDataSize m_PcdFBDataSize;
        private LP_PcdFFPToA m_PcdFFPToA;
        private LP_PcdFFPToIEEE m_PcdFFPToIEEE;
        private LP_PcdFlashErase m_PcdFlashErase;
        private LP_PcdFlashcard m_PcdFlashcard;
        private LP_PcdFwDownload m_PcdFwDownload;
        private LP_PcdFwDownloadData m_PcdFwDownloadData;
        private LP_PcdGetBaudrateName m_PcdGetBaudrateName;
        private LP_PcdGetChannel m_PcdGetChannel;
        private LP_PcdGetChannelList m_PcdGetChannelList;
        private LP_PcdGetChannelSetup m_PcdGetChannelSetup;
        private LP_PcdGetChannelSetupEx m_PcdGetChannelSetupEx;
        private LP_PcdGetComStatistics m_PcdGetComStatistics;
        private LP_PcdGetComStatus m_PcdGetComStatus;
        private LP_PcdGetComStatusString m_PcdGetComStatusString;
        private LP_PcdGetDiagnostics m_PcdGetDiagnostics;
        private LP_PcdGetFwFeatures m_PcdGetFwFeatures;
        private LP_PcdGetInternalData m_PcdGetInternalData;
        private LP_PcdGetOpenData m_PcdGetOpenData;
        private LP_PcdGetPassword m_PcdGetPassword;
        private LP_PcdGetPortName m_PcdGetPortName;
        private LP_PcdGetProtocolName m_PcdGetProtocolName;
        private LP_PcdHangup m_PcdHangup;
        private LP_PcdIEEEToFFP m_PcdIEEEToFFP;
        private LP_PcdInitInterface m_PcdInitInterface;
        private LP_PcdInsertLine m_PcdInsertLine;
        private LP_PcdMakeDB m_PcdMakeDB;
        private LP_PcdMakeText m_PcdMakeText;
        private LP_PcdMessage m_PcdMessage;
        private LP_PcdMessageBox m_PcdMessageBox;
        private LP_PcdModified m_PcdModified;
        private LP_PcdMultiMedia m_PcdMultiMedia;
        private LP_PcdPhonebookDialog m_PcdPhonebookDialog;
        private LP_PcdPoll m_PcdPoll;
        private LP_PcdRDBData m_PcdRDBData;
        private LP_PcdRDBDataStream m_PcdRDBDataStream;
        private LP_PcdRDFBData m_PcdRDFBData;
        private LP_PcdRDFBDataStream m_PcdRDFBDataStream;
        private LP_PcdRWBlock m_PcdRWBlock;
        private LP_PcdRawXmit m_PcdRawXmit;
        private LP_PcdRdAccu m_PcdRdAccu;
        private LP_PcdRdActiveTRs m_PcdRdActiveTRs;
        private LP_PcdRdBlockAddress m_PcdRdBlockAddress;
        private LP_PcdRdBlockSize m_PcdRdBlockSize;
        private LP_PcdRdByte m_PcdRdByte;
        private LP_PcdRdCallStack m_PcdRdCallStack;
        private LP_PcdRdChanSetupFromIni m_PcdRdChanSetupFromIni;
        private LP_PcdRdChanSetupFromIniEx m_PcdRdChanSetupFromIniEx;
        private LP_PcdRdClock m_PcdRdClock;
        private LP_PcdRdConnectedCpu m_PcdRdConnectedCpu;
        private LP_PcdRdCurrentBlock m_PcdRdCurrentBlock;
        private LP_PcdRdDB m_PcdRdDB;
        private LP_PcdRdDBBytes m_PcdRdDBBytes;
        private LP_PcdRdDBItem m_PcdRdDBItem;
        private LP_PcdRdDBX m_PcdRdDBX;
        private LP_PcdRdDispReg m_PcdRdDispReg;
        private LP_PcdRdEEPROM m_PcdRdEEPROM;
        private LP_PcdRdExtHeader m_PcdRdExtHeader;
        private LP_PcdRdExtHeader2 m_PcdRdExtHeader2;
        private LP_PcdRdExtMap m_PcdRdExtMap;
        private LP_PcdRdFWVersions m_PcdRdFWVersions;
        private LP_PcdRdHalt m_PcdRdHalt;
        private LP_PcdRdHeader m_PcdRdHeader;
        private LP_PcdRdHistory m_PcdRdHistory;
        private LP_PcdRdIOF m_PcdRdIOF;
        private LP_PcdRdIP m_PcdRdIP;
        private LP_PcdRdIndex m_PcdRdIndex;
        private LP_PcdRdLAN m_PcdRdLAN;
        private LP_PcdRdMemory m_PcdRdMemory;
        private LP_PcdRdMemoryMap m_PcdRdMemoryMap;
        private LP_PcdRdP1Password m_PcdRdP1Password;
        private LP_PcdRdP8Version m_PcdRdP8Version;
        private LP_PcdRdParameter m_PcdRdParameter;
        private LP_PcdRdProgram m_PcdRdProgram;
        private LP_PcdRdRTC m_PcdRdRTC;
        private LP_PcdRdSbusData m_PcdRdSbusData;
        private LP_PcdRdStation m_PcdRdStation;
        private LP_PcdRdStatus m_PcdRdStatus;
        private LP_PcdRdSystemBuffer m_PcdRdSystemBuffer;
        private LP_PcdRdSystemInfo m_PcdRdSystemInfo;
        private LP_PcdRdTaskData m_PcdRdTaskData;
        private LP_PcdRdTempFlag m_PcdRdTempFlag;
        private LP_PcdRdTempReg m_PcdRdTempReg;
        private LP_PcdRdText m_PcdRdText;
        private LP_PcdRdTextChar m_PcdRdTextChar;
        private LP_PcdRdTextType m_PcdRdTextType;
        private LP_PcdRdVersion m_PcdRdVersion;
        private LP_PcdReadOpendata m_PcdReadOpendata;
        private LP_PcdRestart m_PcdRestart;
        private LP_PcdRun m_PcdRun;
        private LP_PcdSelectCpu m_PcdSelectCpu;
        private LP_PcdSetChannel m_PcdSetChannel;
        private LP_PcdSetClockDialog m_PcdSetClockDialog;
        private LP_PcdSetNoClearOutputs m_PcdSetNoClearOutputs;
        private LP_PcdSetParentWnd m_PcdSetParentWnd;
        private LP_PcdSetStation m_PcdSetStation;
        private LP_PcdSetStationEx m_PcdSetStationEx;
        private LP_PcdSetStepMode m_PcdSetStepMode;
        private LP_PcdSingleStep m_PcdSingleStep;
        private LP_PcdStatusDialog m_PcdStatusDialog;
        private LP_PcdStop m_PcdStop;
        private LP_PcdSyncTrace m_PcdSyncTrace;
        private LP_PcdTestP800 m_PcdTestP800;
        private LP_PcdUpload m_PcdUpload;
        private LP_PcdWRBData m_PcdWRBData;
        private LP_PcdWRBDataStream m_PcdWRBDataStream;
        private LP_PcdWRFBData m_PcdWRFBData;
        private LP_PcdWRFBDataStream m_PcdWRFBDataStream;
        private LP_PcdWebServerSComm m_PcdWebServerSComm;
        private LP_PcdWrAccu m_PcdWrAccu;
        private LP_PcdWrAllocation m_PcdWrAllocation;
        private LP_PcdWrByte m_PcdWrByte;
        private LP_PcdWrChanSetupToIni m_PcdWrChanSetupToIni;
        private LP_PcdWrClock m_PcdWrClock;
        private LP_PcdWrDB m_PcdWrDB;
        private LP_PcdWrDBBytes m_PcdWrDBBytes;
        private LP_PcdWrDBItem m_PcdWrDBItem;
        private LP_PcdWrEEPROM m_PcdWrEEPROM;
        private LP_PcdWrExtHeader m_PcdWrExtHeader;
        private LP_PcdWrExtHeader2 m_PcdWrExtHeader2;
        private LP_PcdWrExtMap m_PcdWrExtMap;
        private LP_PcdWrHeader m_PcdWrHeader;
        private LP_PcdWrIP m_PcdWrIP;
        private LP_PcdWrIndex m_PcdWrIndex;
        private LP_PcdWrMemory m_PcdWrMemory;
        private LP_PcdWrOF m_PcdWrOF;
        private LP_PcdWrP1Password m_PcdWrP1Password;
        private LP_PcdWrPassword m_PcdWrPassword;
        private LP_PcdWrPasswordDw m_PcdWrPasswordDw;
        private LP_PcdWrProgram m_PcdWrProgram;
        private LP_PcdWrRTC m_PcdWrRTC;
        private LP_PcdWrSbusData m_PcdWrSbusData;
        private LP_PcdWrStation m_PcdWrStation;
        private LP_PcdWrSystemBuffer m_PcdWrSystemBuffer;
        private LP_PcdWrTaskData m_PcdWrTaskData;
        private LP_PcdWrTempFlag m_PcdWrTempFlag;
        private LP_PcdWrTempReg m_PcdWrTempReg;
        private LP_PcdWrText m_PcdWrText;
        private LP_PcdWrTextChar m_PcdWrTextChar;
        private LP_PcdWriteOpendata m_PcdWriteOpendata;
        /// <summary>
        /// Cache for the export named like the callback delegate type. The RWPCDBLOCK_NOTIFY method
        /// at the end calls it like any other export. It is separate from the notify delegates that
        /// callers pass into the block read and write calls.
        /// </summary>
        private LP_RWPCDBLOCK_NOTIFY m_RWPCDBLOCK_NOTIFY;

        /// <summary>
        /// No CharSet is given, so default Ansi marshalling applies and the runtime looks for the
        /// A-suffixed export. pszPath must come from the caller with enough capacity for a full
        /// path.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern uint SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [Out] StringBuilder pszPath);

        /// <summary>
        /// Binds the wide-character export by its exact name, so strings marshal as UTF-16 and no
        /// A/W suffix search happens. nSize counts characters and should not exceed
        /// lpReturnString's capacity. SetLastError lets a caller read the Win32 error through
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true,
            CharSet = CharSet.Unicode, SetLastError = true,
            CallingConvention = CallingConvention.StdCall)]
        private static extern int GetPrivateProfileString(string lpAppName,
            string lpKeyName,
            string lpDefault,
            [Out] StringBuilder lpReturnString,
            int nSize,
            string lpFilename);

        /// <summary>
        /// Uses the same exact-name Unicode binding as the read side. Because SetLastError is on, a
        /// failing call leaves its reason for Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringW", ExactSpelling = true,
            CharSet = CharSet.Unicode, SetLastError = true,
            CallingConvention = CallingConvention.StdCall)]
        private static extern int WritePrivateProfileString(string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFilename);

        /// <summary>
        /// CharSet.Auto selects the Unicode export on Windows. The native BOOL result is marshalled
        /// to a managed bool.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern bool PathIsRoot(string path);

        /// <summary>
        /// outPath receives the joined path. The native side writes into it without being told its
        /// size, so the StringBuilder needs enough capacity beforehand.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern bool PathCombine(StringBuilder outPath, String file1, String file2);

        #endregion

        #region accessors

        /// <summary>
        /// Factory for managed callers, hidden from COM. pathName matters only while the library
        /// paths are unset, because the first successful call fixes them for the whole process.
        /// Example: CreateObject on folder A finds the library there; a later call with folder B
        /// skips getDllPath and still uses folder A's files. A null or empty pathName falls back to
        /// the registry, then to the current directory. Returns null when neither library variant
        /// exists in the chosen folder.
        /// </summary>
        [ComVisible(false)]
        public static ISComm CreateObject(String pathName)
        {
            // On the first call in the process both static arrays are still null. The handles
            // start at IntPtr.Zero so that Load knows each library still has to be loaded.
            if (m_dllNames == null)
            {
                // loading first time
                m_dllNames = new String[2];
                m_hModule = new IntPtr[] { IntPtr.Zero, IntPtr.Zero };
            }

            // A fresh lookup runs when either slot is null. That happens on the first call, after
            // an earlier failed lookup, or after a slot was cleared through the indexer. A
            // successful lookup overwrites both slots.
            if ((m_dllNames[Dll] == null) || (m_dllNames[Usr] == null))
            {
                // not initialized
                if (!getDllPath(pathName))
                {
                    // No instance is created on failure. m_dllPath still holds the folder that was
                    // tried, so DllPath shows where the lookup looked.
                    return null;
                }
            }

            // A new instance starts with every delegate field null and resolves exports again
            // through GetProcAddress. It reuses the static handles, so no library is loaded a
            // second time.
            return new CSComm();
        }

        /// <summary>
        /// Reads or replaces one library path in the shared static array, so a change made through
        /// one instance applies to all. Index 0 is Dll and 1 is Usr; any other index throws
        /// IndexOutOfRangeException. Before CreateObject has run, the array is null and access
        /// throws NullReferenceException. Replacing a path after its library is loaded has no
        /// effect, because Load reads the path only while the handle is still IntPtr.Zero.
        /// </summary>
        public string this[int index]
        {
            get
            {
                return m_dllNames[index];
            }
            set
            {
                m_dllNames[index] = value;
            }
        }

        /// <summary>
        /// Folder chosen by the last getDllPath run, or null if it has never run. Changing paths
        /// through the indexer does not update it.
        /// </summary>
        public string DllPath
        {
            get
            {
                return m_dllPath;
            }

        }

        /// <summary>
        /// Maps a native status to an exception. A status of 0 passes; any other value, negative
        /// ones included, throws SCommErrorException with this instance, the export name and the
        /// raw code. Wrappers whose return value is not a status call the delegate without PStatus.
        /// </summary>
        private void PStatus(string functionName, int status)
        {
            if (status != 0)
            {
                throw new SCommErrorException(this, functionName, status);
            }
        }

        /// <summary>
        /// Returns the cached delegate for functionName, resolving it on the first call. The field
        /// is passed by ref so the resolved delegate is stored in it and later calls skip Load. If
        /// resolution fails, the field stays null and FunctionNotFoundException is thrown, so the
        /// next call tries Load again. The class constraint allows the as cast, which gives null
        /// rather than an exception when Load returns nothing.
        /// </summary>
        private T Helper<T>(string functionName, ref T functionDelegate, int dllIndex)
        where T : class
        {
            if (functionDelegate == null)
            {
                functionDelegate = Load(functionName, typeof(T), dllIndex) as T;
                if (functionDelegate == null)
                {
                    throw new FunctionNotFoundException(this, dllIndex);
                }
            }

            return functionDelegate;
        }

        /// <summary>
        /// Name of the export that Load last tried to resolve. It changes only on the first use of
        /// an export, so once every export in use is cached it no longer follows the latest call.
        /// </summary>
        [ComVisible(false)]
        public String CurrentFunctionName
        {
            get;
            private set;
        }

        // Why the last Load failed, when it threw: FunctionNotFoundException carries it on.
        internal Exception LoadException { get; private set; }

        /// <summary>
        /// Loads the library for dllIndex if its handle is still IntPtr.Zero, then looks up
        /// fonctionName and wraps the address in a delegate of functionType. Any exception on the
        /// way is caught, stored in LoadException and turned into a null return, so callers see
        /// null for every kind of failure. That includes a null m_hModule when CreateObject has
        /// never run. The name and LoadException are reset first so that they describe only this
        /// attempt.
        /// </summary>
        [ComVisible(false)]
        private Delegate Load(string fonctionName, Type functionType, int dllIndex)
        {
            Delegate del = null;
            CurrentFunctionName = fonctionName;
            LoadException = null;

            try
            {
                // Each slot is loaded at most once. After a non-zero handle is stored, later
                // resolutions for the same slot go straight to GetProcAddress.
                if (m_hModule[dllIndex] == IntPtr.Zero)
                {
                    // LoadLibrary dase not load dlls in the specified directory for dependencies... SET path
                    string currentDirectory = Directory.GetCurrentDirectory();
                    // Path.GetDirectoryName of the stored full path gives the library's own
                    // folder, which is made current only for the duration of the load. The
                    // previous directory, saved just above, is put back on the next line.
                    Directory.SetCurrentDirectory(Path.GetDirectoryName(this[dllIndex]));
                    m_hModule[dllIndex] = Win32.LoadLibrary(this[dllIndex]);
                    Directory.SetCurrentDirectory(currentDirectory);
                }

                // A zero handle means the load produced no module. del then stays null, and Helper
                // turns that into FunctionNotFoundException.
                if (m_hModule[dllIndex] != IntPtr.Zero)
                {
                    // The export is looked up by exact name, so the string given to Helper must
                    // equal the exported symbol. Every wrapper passes its own method name.
                    IntPtr pFunction = Win32.GetProcAddress(m_hModule[dllIndex], fonctionName);

                    if (pFunction != IntPtr.Zero)
                    {
                        // Builds a delegate of functionType around the raw address. The calling
                        // convention and parameter marshalling come from that delegate type's
                        // declaration, not from anything here.
                        del = Marshal.GetDelegateForFunctionPointer(pFunction, functionType);
                    }
                }
            }
            catch (Exception e)
            {
                LoadException = e;
            }

            return del;
        }

        /// <summary>
        /// Chooses a folder and, if one of two known library pairs is there, writes both full paths
        /// into m_dllNames. The folder comes from, in order: an explicit defaultPath made absolute;
        /// the AppsDir value under an HKLM key built from the version constant; the same key built
        /// from an assembly version; the current directory. Returns false when neither pair's
        /// primary file exists and leaves the name slots unchanged.
        /// </summary>
        private static bool getDllPath(string defaultPath)
        {
            if (String.IsNullOrEmpty(defaultPath))
            {
                // Registry.LocalMachine opens the registry view that matches the process bitness,
                // so a 32-bit process reads the redirected branch.
                RegistryKey localMachineRegistry = Registry.LocalMachine;
                string keyName = string.Format(@"SOFTWARE\ZALRIVO\PG5\{0}\Global", PG5.VERSION_INFO.PG5_MAJOR_DOT_MINOR);
                // OpenSubKey returns null for a missing key instead of throwing, and that null
                // drives the fallback below.
                RegistryKey programDataKey = localMachineRegistry.OpenSubKey(keyName);

                if (programDataKey != null)
                {
                    // The as cast gives null when AppsDir is missing or not a string value. The
                    // empty check below then falls back to the current directory.
                    m_dllPath = programDataKey.GetValue("AppsDir") as string;
                }
                else
                {
                    // try with the calling assembly's major.minor
                    Version version = Assembly.GetCallingAssembly().GetName().Version;
                    keyName = string.Format(@"SOFTWARE\ZALRIVO\PG5\{0}.{1}\Global", version.Major , version.Minor);
                    programDataKey = localMachineRegistry.OpenSubKey(keyName);

                    if (programDataKey != null)
                    {
                        m_dllPath = programDataKey.GetValue("AppsDir") as string;
                    }
                }
                // The null-conditional call closes whichever key was opened, and does nothing when
                // both lookups missed.
                programDataKey?.Close();

                if (String.IsNullOrEmpty(m_dllPath))
                {
                    // Path.GetFullPath(".") is the process's current directory at this moment,
                    // which depends on how the host was started.
                    m_dllPath = Path.GetFullPath(".");
                }
            }
            else
            {
                // A relative defaultPath is resolved against the current directory; an absolute
                // one is only normalised.
                m_dllPath = Path.GetFullPath(defaultPath);
            }

            // Only the Dll-slot file is checked for existence. The Usr-slot path is built from the
            // same folder by name and is not tested here.
            if (File.Exists(Path.Combine(m_dllPath, "SCommDll52.dll")))
            {
                m_dllNames[Dll] = Path.Combine(m_dllPath, "SCommDll52.dll");
                m_dllNames[Usr] = Path.Combine(m_dllPath, "SCommUsr52.dll");
                return true;
            }
            else if (File.Exists(Path.Combine(m_dllPath, "SCommDll52D.dll")))
            {
                m_dllNames[Dll] = Path.Combine(m_dllPath, "SCommDll52D.dll");
                m_dllNames[Usr] = Path.Combine(m_dllPath, "SCommUsr52D.dll");
                return true;
            }

            // m_dllPath stays set to the folder just tried, even though the name slots remain
            // unset.
            return false;
        }

        /// <summary>
        /// The export writes the text into an 11-character buffer, so its output has to fit there.
        /// PStatus runs before the text is read, so a failing status throws and no string is
        /// returned.
        /// </summary>
        public String Pcd68000ToUser(uint PcdConn, uint Address)
        {
            var sb = new StringBuilder(11);
            PStatus("Pcd68000ToUser", Helper("Pcd68000ToUser", ref m_Pcd68000ToUser, Dll)(PcdConn, Address, sb));
            return sb.ToString() ;
        }

        /// <summary>
        /// No PStatus here, because the return value is the converted number. The outcome comes
        /// back through lpStatus, which the caller has to check.
        /// </summary>
        public uint PcdAToFFP(string lpAscii, ref int lpStatus)
        {
            return Helper("PcdAToFFP", ref m_PcdAToFFP, Dll)(lpAscii, ref lpStatus);
        }

        /// <summary>
        /// Block-data calls come from the Usr slot. notify is marshalled as a function pointer, so
        /// if the native side calls it after this call returns, the caller must keep the delegate
        /// referenced until then or the garbage collector may collect it.
        /// </summary>
        public void PcdBDataDelete(uint PcdConn, uint blockType, uint blockNumber, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdBDataDelete", Helper("PcdBDataDelete", ref m_PcdBDataDelete, Usr)(PcdConn, blockType, blockNumber, cookie, notify));
        }

        public void PcdBDataSize(uint PcdConn, uint blockType, uint blockNumber, ref uint lpSize, ref uint lpCrc32)
        {
            PStatus("PcdBDataSize", Helper("PcdBDataSize", ref m_PcdBDataSize, Usr)(PcdConn, blockType, blockNumber, ref lpSize, ref lpCrc32));
        }

        /// <summary>
        /// status is passed by ref so the export can update it. It is separate from the return
        /// value that PStatus checks.
        /// </summary>
        public void PcdBDnld(uint PcdConn, uint command, uint option, ref uint status, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdBDnld", Helper("PcdBDnld", ref m_PcdBDnld, Usr)(PcdConn, command, option, ref status, cookie, notify));
        }

        /// <summary>
        /// count and lpBlockInfo are forwarded unchanged; the wrapper does not check one against
        /// the other.
        /// </summary>
        public void PcdBDnldChgEnd(uint PcdConn, uint count, ref tagDNLDBLOCKINFO lpBlockInfo, ref uint status, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdBDnldChgEnd", Helper("PcdBDnldChgEnd", ref m_PcdBDnldChgEnd, Usr)(PcdConn, count, ref lpBlockInfo, ref status, cookie, notify));
        }

        public void PcdBreakpoint(uint PcdConn, ref tagPCDBREAKPOINT lpBkpt)
        {
            PStatus("PcdBreakpoint", Helper("PcdBreakpoint", ref m_PcdBreakpoint, Dll)(PcdConn, ref lpBkpt));
        }

        /// <summary>
        /// Each string is followed by its own companion uint, forwarded untouched. lpszError is a
        /// caller-allocated StringBuilder whose size the caller states in ErrorSize, so ErrorSize
        /// should not exceed its capacity. ErrorCode is passed by ref for the export to fill.
        /// </summary>
        public void PcdBuesDownload(uint PcdConn,
                                  uint Flags,
                                  string lpPcdInfo, uint PcdInfoVs,
                                  string lpszPcdFileName, uint PcdFileNameVs,
                                  string lpszFwBuFileName, uint FwBuFileVs,
                                  string lpszFwIsFileName, uint FwIsFileNameVs,
                                  string lpszOutputFileName,
                                  ref uint ErrorCode,
                                  StringBuilder lpszError, uint ErrorSize,
                                  IntPtr hCallbackWnd)
        {
            PStatus("PcdBuesDownload", Helper("PcdBuesDownload", ref m_PcdBuesDownload, Usr)(PcdConn,
                                  Flags,
                                  lpPcdInfo, PcdInfoVs,
                                  lpszPcdFileName, PcdFileNameVs,
                                  lpszFwBuFileName, FwBuFileVs,
                                  lpszFwIsFileName, FwIsFileNameVs,
                                  lpszOutputFileName,
                                  ref ErrorCode,
                                  lpszError, ErrorSize,
                                  hCallbackWnd));
        }

        /// <summary>
        /// The result and the error come back as native pointers with their sizes. The wrapper
        /// neither reads nor releases them: the caller converts them and then passes the same pair
        /// to PcdBuesFreeSql.
        /// </summary>
        public void PcdBuesExecSql(uint PcdConn,
                                 string lpszSqlCmd,
                                 ref IntPtr pSqlResult,
                                 ref uint lpSqlResultSize,
                                 ref uint lpErrorCode,
                                 ref IntPtr pError,
                                 ref uint lpErrorSize)
        {
            PStatus("PcdBuesExecSql", Helper("PcdBuesExecSql", ref m_PcdBuesExecSql, Usr)(PcdConn,
                                 lpszSqlCmd,
                                 ref pSqlResult,
                                 ref lpSqlResultSize,
                                 ref lpErrorCode,
                                 ref pError,
                                 ref lpErrorSize));
        }

        /// <summary>
        /// Takes the two pointers that PcdBuesExecSql fills. A nonzero status from this call throws
        /// like any other checked call.
        /// </summary>
        public void PcdBuesFreeSql(IntPtr lpszSqlResult, IntPtr lpszError)
        {
            PStatus("PcdBuesFreeSql", Helper("PcdBuesFreeSql", ref m_PcdBuesFreeSql, Usr)(lpszSqlResult, lpszError));
        }

        /// <summary>
        /// lpDst is the first byte of the caller's receive buffer, and DstCnt carries its size in.
        /// Both are refs, so the caller reads back whatever the export leaves in DstCnt.
        /// </summary>
        public void PcdBuesSendFrame(uint PcdConn,
                                   uint Flags,
                                   uint SrcCnt,
                                   string lpSrc,
                                   ref uint DstCnt,
                                   ref byte lpDst)
        {
            PStatus("PcdBuesSendFrame", Helper("PcdBuesSendFrame", ref m_PcdBuesSendFrame, Usr)(PcdConn,
                                   Flags,
                                   SrcCnt,
                                   lpSrc,
                                   ref DstCnt,
                                   ref lpDst));
        }

        public void PcdBuesSpecial(uint PcdConn, uint Command)
        {
            PStatus("PcdBuesSpecial", Helper("PcdBuesSpecial", ref m_PcdBuesSpecial, Usr)(PcdConn, Command));
        }

        public void PcdBuesSqlCmd(uint PcdConn, uint Command)
        {
            PStatus("PcdBuesSqlCmd", Helper("PcdBuesSqlCmd", ref m_PcdBuesSqlCmd, Usr)(PcdConn, Command));
        }

        public void PcdChangeBlock(uint PcdConn, uint BlockType, uint BlockNumber, uint Address)
        {
            PStatus("PcdChangeBlock", Helper("PcdChangeBlock", ref m_PcdChangeBlock, Dll)(PcdConn, BlockType, BlockNumber, Address));
        }

        /// <summary>
        /// blockCount and the struct ref are forwarded as given. lpResult is passed by ref for the
        /// export to fill.
        /// </summary>
        public void PcdChangeBlockEx(uint PcdConn, uint command, uint timeout, uint blockCount, ref tagPCDMULTIBLOCKADDRESS block, ref uint lpResult)
        {
            PStatus("PcdChangeBlockEx", Helper("PcdChangeBlockEx", ref m_PcdChangeBlockEx, Dll)(PcdConn, command, timeout, blockCount, ref block, ref lpResult));
        }

        /// <summary>
        /// The channel-list and dialog calls come from the Usr slot and take a parent window
        /// handle; IntPtr.Zero passes no parent.
        /// </summary>
        public void PcdChannelList(IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData)
        {
            PStatus("PcdChannelList", Helper("PcdChannelList", ref m_PcdChannelList, Usr)(hParentWnd, ref lpOpenData));
        }

        public void PcdChannelListEx(IntPtr hParentWnd,
                                string chanIniFileName,
                                uint dwFlags,
                                ref tagPCDOPENDATA lpOpenData)
        {
            PStatus("PcdChannelListEx", Helper("PcdChannelListEx", ref m_PcdChannelListEx, Usr)(hParentWnd, chanIniFileName, dwFlags, ref lpOpenData));
        }

        public void PcdCheckInternalData(uint PcdConn, uint nLevel, ref tagPCDINTERNALDATA lpInternalData)
        {
            PStatus("PcdCheckInternalData", Helper("PcdCheckInternalData", ref m_PcdCheckInternalData, Dll)(PcdConn, nLevel, ref lpInternalData));
        }

        public void PcdCheckRun(uint PcdConn, ref int lpCpuRun)
        {
            PStatus("PcdCheckRun", Helper("PcdCheckRun", ref m_PcdCheckRun, Dll)(PcdConn, ref lpCpuRun));
        }

        /// <summary>
        /// lpCpuRun starts at 0, so an export that writes nothing reads as false. Any nonzero value
        /// becomes true through Convert.ToBoolean, so both 1 and -1 give true. A failing status
        /// throws from the inner call before the conversion.
        /// </summary>
        public bool PcdCheckRun(uint PcdConn)
        {
            var lpCpuRun = 0;
            PcdCheckRun(PcdConn, ref lpCpuRun);
            return Convert.ToBoolean(lpCpuRun);
        }

        public void PcdClear(uint PcdConn, uint Type)
        {
            PStatus("PcdClear", Helper("PcdClear", ref m_PcdClear, Dll)(PcdConn, Type));
        }

        public void PcdClearDB(uint PcdConn, uint Number)
        {
            PStatus("PcdClearDB", Helper("PcdClearDB", ref m_PcdClearDB, Dll)(PcdConn, Number));
        }

        public void PcdClearText(uint PcdConn, uint Number)
        {
            PStatus("PcdClearText", Helper("PcdClearText", ref m_PcdClearText, Dll)(PcdConn, Number));
        }

        /// <summary>
        /// No status check: whatever the export returns is discarded.
        /// </summary>
        public void PcdCloseStatusWindow(IntPtr hStatusWnd)
        {
            Helper("PcdCloseStatusWindow", ref m_PcdCloseStatusWindow, Usr)(hStatusWnd);
        }

        public void PcdComClose(uint PcdConn, uint wFlags, IntPtr hCallbackWnd)
        {
            PStatus("PcdComClose", Helper("PcdComClose", ref m_PcdComClose, Dll)(PcdConn, wFlags, hCallbackWnd));
        }

        /// <summary>
        /// Lock and unlock are separate checked calls. If code between them throws, the unlock is
        /// skipped unless the caller puts it in a finally block.
        /// </summary>
        public void PcdComLock(uint PcdConn)
        {
            PStatus("PcdComLock", Helper("PcdComLock", ref m_PcdComLock, Dll)(PcdConn));
        }

        /// <summary>
        /// lpPcdConn is filled through the ref. A nonzero status throws after the call, so the
        /// caller never gets back a value from a failed open.
        /// </summary>
        public void PcdComOpen(ref uint lpPcdConn, ref tagPCDOPENDATA lpOpenData, uint wFlags, IntPtr hCallbackWnd)
        {
            PStatus("PcdComOpen", Helper("PcdComOpen", ref m_PcdComOpen, Dll)(ref lpPcdConn, ref lpOpenData, wFlags, hCallbackWnd));
        }

        /// <summary>
        /// Unchecked call; the export gives no status to test.
        /// </summary>
        public void PcdComUnloadDrv(bool bUnloadOnLastClose)
        {
            Helper("PcdComUnloadDrv", ref m_PcdComUnloadDrv, Dll)(bUnloadOnLastClose);
        }

        public void PcdComUnlock(uint PcdConn)
        {
            PStatus("PcdComUnlock", Helper("PcdComUnlock", ref m_PcdComUnlock, Dll)(PcdConn));
        }

        public void PcdCompare(uint PcdConn, uint Cpu, string lpszFileName)
        {
            PStatus("PcdCompare", Helper("PcdCompare", ref m_PcdCompare, Usr)(PcdConn, Cpu, lpszFileName));
        }

        /// <summary>
        /// bGetPassword is a managed bool, forwarded as the delegate type marshals it.
        /// </summary>
        public void PcdConnect(uint PcdConn, uint Cpu, uint Station, bool bGetPassword)
        {
            PStatus("PcdConnect", Helper("PcdConnect", ref m_PcdConnect, Dll)(PcdConn, Cpu, Station, bGetPassword));
        }

        public void PcdConnectChannel(ref uint lpPcdConn, ref tagPCDOPENDATA lpOpenData, uint dwFlags, IntPtr hCallbackWnd)
        {
            PStatus("PcdConnectChannel", Helper("PcdConnectChannel", ref m_PcdConnectChannel, Dll)(ref lpPcdConn, ref lpOpenData, dwFlags, hCallbackWnd));
        }

        public void PcdConnectEx(uint PcdConn, uint Cpu, uint Station, string ExtraStation, bool bGetPassword)
        {
            PStatus("PcdConnectEx", Helper("PcdConnectEx", ref m_PcdConnectEx, Dll)(PcdConn, Cpu, Station, ExtraStation, bGetPassword));
        }

        /// <summary>
        /// Returns the export's int unchanged, with no PStatus, so the caller interprets it.
        /// lpOpenData is passed by ref for the dialog to fill.
        /// </summary>
        public int PcdConnectionDialog(IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData)
        {
            return Helper("PcdConnectionDialog", ref m_PcdConnectionDialog, Usr)(hParentWnd, ref lpOpenData);
        }

        public int PcdConnectionDialogEx(IntPtr hParentWnd,
                                    string chanIniFileName,
                                    uint dwFlags,
                                    ref tagPCDOPENDATA lpOpenData)
        {
            return Helper("PcdConnectionDialogEx", ref m_PcdConnectionDialogEx, Usr)(hParentWnd, chanIniFileName, dwFlags, ref lpOpenData);
        }

        public int PcdConnectionDialogEx2(IntPtr hParentWnd,
                                      string persIniFileName,
                                      string chanIniFileName,
                                      uint dwFlags,
                                      ref tagPCDOPENDATA lpOpenData)
        {
            return Helper("PcdConnectionDialogEx2", ref m_PcdConnectionDialogEx2, Usr)(hParentWnd, persIniFileName, chanIniFileName, dwFlags, ref lpOpenData);
        }

        /// <summary>
        /// Usr-slot call whose int result comes back unchecked.
        /// </summary>
        public int PcdCopyToFlash(uint PcdConn, uint dwFlags, IntPtr hCallbackWnd)
        {
            return Helper("PcdCopyToFlash", ref m_PcdCopyToFlash, Usr)(PcdConn, dwFlags, hCallbackWnd);
        }

        /// <summary>
        /// lpDataDst is the first byte of a caller buffer, and lpcDataDst carries its size in by
        /// ref. The int result comes back unchecked, like PcdCopyToFlash.
        /// </summary>
        public int PcdCopyToFlashEx(uint PcdConn,
                              uint command,
                              uint options,
                              string directory,
                              string file,
                              ref byte lpDataDst,
                              ref uint lpcDataDst,
                              uint dwFlags,
                              IntPtr hCallbackWnd)
        {
            return Helper("PcdCopyToFlashEx", ref m_PcdCopyToFlashEx, Usr)(PcdConn, command, options, directory, file, ref lpDataDst, ref lpcDataDst, dwFlags, hCallbackWnd);
        }

        public void PcdDelete(uint PcdConn, uint Cpu, uint Control)
        {
            PStatus("PcdDelete", Helper("PcdDelete", ref m_PcdDelete, Dll)(PcdConn, Cpu, Control));
        }

        public void PcdDeleteLine(uint PcdConn, uint Address)
        {
            PStatus("PcdDeleteLine", Helper("PcdDeleteLine", ref m_PcdDeleteLine, Dll)(PcdConn, Address));
        }

        public void PcdDialDialog(IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData)
        {
            PStatus("PcdDialDialog", Helper("PcdDialDialog", ref m_PcdDialDialog, Dll)(hParentWnd, ref lpOpenData));
        }

        public void PcdDisconnectChannel(uint PcdConn, uint dwFlags, IntPtr hCallbackWnd)
        {
            PStatus("PcdDisconnectChannel", Helper("PcdDisconnectChannel", ref m_PcdDisconnectChannel, Dll)(PcdConn, dwFlags, hCallbackWnd));
        }

        /// <summary>
        /// Returns the export's value directly. Like every wrapper, it throws
        /// FunctionNotFoundException if the Dll-slot library or export cannot be resolved.
        /// </summary>
        public int PcdDllVersion()
        {
            return Helper("PcdDllVersion", ref m_PcdDllVersion, Dll)();
        }

        /// <summary>
        /// File download comes from the Usr slot. hCallbackWnd is passed through unchanged.
        /// </summary>
        public void PcdDownload(uint PcdConn, string lpszFileName, uint Cpu, uint Control, IntPtr hCallbackWnd)
        {
            PStatus("PcdDownload", Helper("PcdDownload", ref m_PcdDownload, Usr)(PcdConn, lpszFileName, Cpu, Control, hCallbackWnd));
        }

        public void PcdDownloadBlock(uint PcdConn, string lpszFileName, uint BlockType, uint BlockNumber, uint Control, IntPtr hCallbackWnd)
        {
            PStatus("PcdDownloadBlock", Helper("PcdDownloadBlock", ref m_PcdDownloadBlock, Usr)(PcdConn, lpszFileName, BlockType, BlockNumber, Control, hCallbackWnd));
        }

        public int PcdDrvVersion()
        {
            return Helper("PcdDrvVersion", ref m_PcdDrvVersion, Dll)();
        }

        public void PcdEnterPassword(uint PcdConn, string lpszPassword)
        {
            PStatus("PcdEnterPassword", Helper("PcdEnterPassword", ref m_PcdEnterPassword, Dll)(PcdConn, lpszPassword));
        }

        /// <summary>
        /// lpInst is the first of Length instruction words, read from there by the export.
        /// </summary>
        public void PcdExecute(uint PcdConn, ref int lpInst, uint Length)
        {
            PStatus("PcdExecute", Helper("PcdExecute", ref m_PcdExecute, Dll)(PcdConn, ref lpInst, Length));
        }

        /// <summary>
        /// Passes the first element by ref with the array's length; a 3-element array sends Length
        /// 3. The int array is pinned for the call, so the export sees every element in place. An
        /// empty array throws IndexOutOfRangeException at lpInst[0] before the export is reached,
        /// and a null array throws NullReferenceException at Length.
        /// </summary>
        public void PcdExecute(uint PcdConn, int[] lpInst)
        {
            var length = Convert.ToUInt32(lpInst.Length);
            PcdExecute(PcdConn, ref lpInst[0], length);
        }

        public void PcdExecuteXob(uint PcdConn, uint Xob)
        {
            PStatus("PcdExecuteXob", Helper("PcdExecuteXob", ref m_PcdExecuteXob, Dll)(PcdConn, Xob));
        }

        /// <summary>
        /// Unchecked call; nothing is read back.
        /// </summary>
        public void PcdExitInterface()
        {
            Helper("PcdExitInterface", ref m_PcdExitInterface, Dll)();
        }

        public void PcdExtHdrOk(uint PcdConn, ref int lpExtHdrOk)
        {
            PStatus("PcdExtHdrOk", Helper("PcdExtHdrOk", ref m_PcdExtHdrOk, Dll)(PcdConn, ref lpExtHdrOk));
        }

        /// <summary>
        /// Follows the same pattern as the bool PcdCheckRun overload: the value starts at 0, any
        /// nonzero result gives true, and a failing status throws first.
        /// </summary>
        public bool PcdExtHdrOk(uint PcdConn)
        {
            int lpExtHdrOk = 0;
            PcdExtHdrOk(PcdConn, ref lpExtHdrOk);
            return Convert.ToBoolean(lpExtHdrOk);
        }

        /// <summary>
        /// Same flow as PcdBDataDelete, but the block is identified by a name string instead of a
        /// number.
        /// </summary>
        public void PcdFBDataDelete(uint PcdConn, uint blockType, string blockName, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdFBDataDelete", Helper("PcdFBDataDelete", ref m_PcdFBDataDelete, Usr)(PcdConn, blockType, blockName, cookie, notify));
        }

        public void PcdFBDataSize(uint PcdConn, uint blockType, string blockName, ref uint lpSize, ref uint lpCrc32)
        {
            PStatus("PcdFBDataSize", Helper("PcdFBDataSize", ref m_PcdFBDataSize, Usr)(PcdConn, blockType, blockName, ref lpSize, ref lpCrc32));
        }

        /// <summary>
        /// The export's return value is ignored and no status is checked. The result is whatever it
        /// writes into the 16-character buffer, or an empty string if it writes nothing.
        /// </summary>
        public String PcdFFPToA(uint ffp)
        {
            StringBuilder df = new StringBuilder(16);
            Helper("PcdFFPToA", ref m_PcdFFPToA, Dll)(ffp, df);
            return df.ToString();
        }

        public float PcdFFPToIEEE(uint ffp)
        {
            return Helper("PcdFFPToIEEE", ref m_PcdFFPToIEEE, Dll)(ffp);
        }

        public void PcdFlashErase(uint PcdConn, uint EraseType)
        {
            PStatus("PcdFlashErase", Helper("PcdFlashErase", ref m_PcdFlashErase, Dll)(PcdConn, EraseType));
        }

        /// <summary>
        /// cDataSrc tells the export how many bytes of lpDataSrc to read, and lpcDataDst carries
        /// lpDataDst's size in. Byte arrays are pinned for the call, so the export writes straight
        /// into lpDataDst.
        /// </summary>
        public void PcdFlashcard(uint PcdConn, uint Type, byte[] lpDataSrc, uint cDataSrc, byte[] lpDataDst, ref uint lpcDataDst)
        {
            PStatus("PcdFlashcard", Helper("PcdFlashcard", ref m_PcdFlashcard, Dll)(PcdConn, Type, lpDataSrc, cDataSrc, lpDataDst, ref lpcDataDst));
        }

        public void PcdFwDownload(uint PcdConn, uint Code, uint Count, byte[] lpData)
        {
            PStatus("PcdFwDownload", Helper("PcdFwDownload", ref m_PcdFwDownload, Dll)(PcdConn, Code, Count, lpData));
        }

        public void PcdFwDownloadData(uint PcdConn, uint Address, uint Count, byte[] lpData)
        {
            PStatus("PcdFwDownloadData", Helper("PcdFwDownloadData", ref m_PcdFwDownloadData, Dll)(PcdConn, Address, Count, lpData));
        }

        /// <summary>
        /// MaxNameSize should not exceed lpszName's capacity, since that capacity is the only room
        /// the export has.
        /// </summary>
        public void PcdGetBaudrateName(ref tagPCDOPENDATA lpcOpenData, StringBuilder lpszName, uint MaxNameSize)
        {
            PStatus("PcdGetBaudrateName", Helper("PcdGetBaudrateName", ref m_PcdGetBaudrateName, Dll)(ref lpcOpenData, lpszName, MaxNameSize));
        }

        public void PcdGetChannel(string lpszIniFile, string lpszChannelName, ref tagPCDOPENDATA lpOpenData)
        {
            PStatus("PcdGetChannel", Helper("PcdGetChannel", ref m_PcdGetChannel, Dll)(lpszIniFile, lpszChannelName, ref lpOpenData));
        }

        /// <summary>
        /// lpChannelList is the first byte of the caller's buffer, and maxSize its length.
        /// </summary>
        public void PcdGetChannelList(string lpszIniFile, ref byte lpChannelList, uint maxSize)
        {
            PStatus("PcdGetChannelList", Helper("PcdGetChannelList", ref m_PcdGetChannelList, Dll)(lpszIniFile, ref lpChannelList, maxSize));
        }

        /// <summary>
        /// Returns the raw int with no status check, like PcdGetChannelSetupEx.
        /// </summary>
        public int PcdGetChannelSetup(string lpszChannel, ref tagPCDOPENDATA lpOpenData)
        {
            return Helper("PcdGetChannelSetup", ref m_PcdGetChannelSetup, Dll)(lpszChannel, ref lpOpenData);
        }

        public int PcdGetChannelSetupEx(string chanIniFileName, string lpszChannel, ref tagPCDOPENDATA lpOpenData)
        {
            return Helper("PcdGetChannelSetupEx", ref m_PcdGetChannelSetupEx, Dll)(chanIniFileName, lpszChannel, ref lpOpenData);
        }

        public void PcdGetComStatistics(uint PcdConn, ref tagPCDCOMSTATISTICS lpComStatistics, bool bClear)
        {
            PStatus("PcdGetComStatistics", Helper("PcdGetComStatistics", ref m_PcdGetComStatistics, Dll)(PcdConn, ref lpComStatistics, bClear));
        }

        /// <summary>
        /// Only the status matters: PStatus throws on a nonzero code, and a zero return just
        /// returns.
        /// </summary>
        public void PcdGetComStatus(uint PcdConn)
        {
            PStatus("PcdGetComStatus", Helper("PcdGetComStatus", ref m_PcdGetComStatus, Dll)(PcdConn));
        }

        /// <summary>
        /// The export returns a pointer to an ANSI string held by the native side. PtrToStringAnsi
        /// copies it into a managed string, and gives null if the pointer is IntPtr.Zero. No status
        /// is checked.
        /// </summary>
        public String PcdGetComStatusString(uint PcdConn)
        {
            return Marshal.PtrToStringAnsi(Helper("PcdGetComStatusString", ref m_PcdGetComStatusString, Dll)(PcdConn));
        }

        public void PcdGetDiagnostics(uint PcdConn, uint Code, uint Count, byte[] lpParams, ref uint lpRresult)
        {
            PStatus("PcdGetDiagnostics", Helper("PcdGetDiagnostics", ref m_PcdGetDiagnostics, Dll)(PcdConn, Code, Count, lpParams, ref lpRresult));
        }

        /// <summary>
        /// Returns the export's ushort unchanged.
        /// </summary>
        public ushort PcdGetFwFeatures(string lpszVersion)
        {
            return Helper("PcdGetFwFeatures", ref m_PcdGetFwFeatures, Dll)(lpszVersion);
        }

        public void PcdGetInternalData(uint PcdConn, ref tagPCDINTERNALDATA lpInternalData)
        {
            PStatus("PcdGetInternalData", Helper("PcdGetInternalData", ref m_PcdGetInternalData, Dll)(PcdConn, ref lpInternalData));
        }

        /// <summary>
        /// Starts from a default-initialised struct and returns the copy the export filled. A
        /// failing status throws before anything is returned.
        /// </summary>
        public tagPCDINTERNALDATA PcdGetInternalData(uint PcdConn)
        {
            var internalData = new tagPCDINTERNALDATA();
            PcdGetInternalData(PcdConn, ref internalData);
            return internalData;
        }

        public void PcdGetOpenData(uint PcdConn, ref tagPCDOPENDATA lpOpenData)
        {
            PStatus("PcdGetOpenData", Helper("PcdGetOpenData", ref m_PcdGetOpenData, Dll)(PcdConn, ref lpOpenData));
        }

        /// <summary>
        /// Same pattern as the PcdGetInternalData overload, for the open data of a connection.
        /// </summary>
        public tagPCDOPENDATA PcdGetOpenData(uint PcdConn)
        {
            var openData = new tagPCDOPENDATA();
            PcdGetOpenData(PcdConn, ref openData);
            return openData;
        }

        public void PcdGetPassword(uint PcdConn, IntPtr hPWDlgParentWnd)
        {
            PStatus("PcdGetPassword", Helper("PcdGetPassword", ref m_PcdGetPassword, Dll)(PcdConn, hPWDlgParentWnd));
        }

        public void PcdGetPortName(ref tagPCDOPENDATA lpcOpenData, StringBuilder lpszName, uint MaxNameSize)
        {
            PStatus("PcdGetPortName", Helper("PcdGetPortName", ref m_PcdGetPortName, Dll)(ref lpcOpenData, lpszName, MaxNameSize));
        }

        /// <summary>
        /// The capacity and MaxNameSize are both 512, so the size the export is told matches the
        /// real buffer.
        /// </summary>
        public String PcdGetPortName(ref tagPCDOPENDATA lpcOpenData)
        {
            var portName = new StringBuilder(512);
            PcdGetPortName(ref lpcOpenData, portName, 512);
            return portName.ToString();
        }

        public void PcdGetProtocolName(ref tagPCDOPENDATA lpcOpenData, StringBuilder lpName, uint MaxNameSize)
        {
            PStatus("PcdGetProtocolName", Helper("PcdGetProtocolName", ref m_PcdGetProtocolName, Dll)(ref lpcOpenData, lpName, MaxNameSize));
        }

        /// <summary>
        /// Same 512/512 buffer pattern as the PcdGetPortName overload.
        /// </summary>
        public String PcdGetProtocolName(ref tagPCDOPENDATA lpcOpenData)
        {
            var portName = new StringBuilder(512);
            PcdGetProtocolName(ref lpcOpenData, portName, 512);
            return portName.ToString();
        }

        /// <summary>
        /// Unchecked; lpOpenData is passed by ref and whatever the export writes stays in the
        /// caller's struct.
        /// </summary>
        public void PcdHangup(ref tagPCDOPENDATA lpOpenData, uint dwFlags, IntPtr hParentWnd)
        {
            Helper("PcdHangup", ref m_PcdHangup, Dll)(ref lpOpenData, dwFlags, hParentWnd);
        }

        public uint PcdIEEEToFFP(float f)
        {
            return Helper("PcdIEEEToFFP", ref m_PcdIEEEToFFP, Dll)(f);
        }

        /// <summary>
        /// Unchecked call with no arguments; nothing is read back.
        /// </summary>
        public void PcdInitInterface()
        {
            Helper("PcdInitInterface", ref m_PcdInitInterface, Dll)();
        }

        public void PcdInsertLine(uint PcdConn, uint Address)
        {
            PStatus("PcdInsertLine", Helper("PcdInsertLine", ref m_PcdInsertLine, Dll)(PcdConn, Address));
        }

        public void PcdMakeDB(uint PcdConn, uint Number, uint Size)
        {
            PStatus("PcdMakeDB", Helper("PcdMakeDB", ref m_PcdMakeDB, Dll)(PcdConn, Number, Size));
        }

        public void PcdMakeText(uint PcdConn, uint Number, uint Size)
        {
            PStatus("PcdMakeText", Helper("PcdMakeText", ref m_PcdMakeText, Dll)(PcdConn, Number, Size));
        }

        /// <summary>
        /// Turns a status code into ANSI text from the native side, copied by PtrToStringAnsi. It
        /// accepts the same kind of code that PStatus rejects. Like the other string-returning
        /// calls, it has no status check of its own.
        /// </summary>
        public String PcdMessage(uint Status)
        {
            return Marshal.PtrToStringAnsi(Helper("PcdMessage", ref m_PcdMessage, Dll)(Status));
        }

        /// <summary>
        /// Usr-slot message box. The call is unchecked, and nType is forwarded as a ushort.
        /// </summary>
        public void PcdMessageBox(string lpszTitle, string lpszText, ushort nType)
        {
            Helper("PcdMessageBox", ref m_PcdMessageBox, Usr)(lpszTitle, lpszText, nType);
        }

        public void PcdModified(uint PcdConn, uint Cpu)
        {
            PStatus("PcdModified", Helper("PcdModified", ref m_PcdModified, Dll)(PcdConn, Cpu));
        }

        /// <summary>
        /// ResponseMaxSize goes in as the room available in lpResponse and is passed by ref for the
        /// export to update.
        /// </summary>
        public void PcdMultiMedia(uint PcdConn, string lpcRequest, ref uint ResponseMaxSize, StringBuilder lpResponse)
        {
            PStatus("PcdMultiMedia", Helper("PcdMultiMedia", ref m_PcdMultiMedia, Dll)(PcdConn, lpcRequest, ref ResponseMaxSize, lpResponse));
        }

        public void PcdPhonebookDialog(IntPtr hParentWnd, uint Flags, ref tagPCDPHONEBOOK lpPhonebook)
        {
            PStatus("PcdPhonebookDialog", Helper("PcdPhonebookDialog", ref m_PcdPhonebookDialog, Usr)(hParentWnd, Flags, ref lpPhonebook));
        }

        public void PcdPoll(uint PcdConn)
        {
            PStatus("PcdPoll", Helper("PcdPoll", ref m_PcdPoll, Dll)(PcdConn));
        }

        /// <summary>
        /// lpData is the first byte of the receive buffer, and lpDataSize carries its size in,
        /// updated through the ref. cookie and notify go straight to the export.
        /// </summary>
        public void PcdRDBData(uint PcdConn, uint blockType, uint blockNumber, uint blockAddress, ref uint lpDataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdRDBData", Helper("PcdRDBData", ref m_PcdRDBData, Usr)(PcdConn, blockType, blockNumber, blockAddress, ref lpDataSize, ref lpData, cookie, notify));
        }

        public void PcdRDBDataStream(uint PcdConn, uint blockType, uint blockNumber, ref uint dataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdRDBDataStream", Helper("PcdRDBDataStream", ref m_PcdRDBDataStream, Usr)(PcdConn, blockType, blockNumber, ref dataSize, ref lpData, cookie, notify));
        }

        public void PcdRDFBData(uint PcdConn, uint blockType, string blockName, uint blockAddress, ref uint lpDataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdRDFBData", Helper("PcdRDFBData", ref m_PcdRDFBData, Usr)(PcdConn, blockType, blockName, blockAddress, ref lpDataSize, ref lpData, cookie, notify));
        }

        /// <summary>
        /// Streamed variant for named blocks. dataSize and lpData follow the same ref buffer
        /// pattern as PcdRDBData.
        /// </summary>
        public void PcdRDFBDataStream(uint PcdConn, uint blockType, string blockName, ref uint dataSize, ref byte lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdRDFBDataStream", Helper("PcdRDFBDataStream", ref m_PcdRDFBDataStream, Usr)(PcdConn, blockType, blockName, ref dataSize, ref lpData, cookie, notify));
        }

        /// <summary>
        /// SrcCnt bytes of lpSrc go out, and lpDstCnt carries lpDst's size in. Both byte arrays are
        /// pinned for the call.
        /// </summary>
        public void PcdRWBlock(uint PcdConn, uint FunType, uint SrcCnt, byte[] lpSrc, ref uint lpDstCnt, byte[] lpDst)
        {
            PStatus("PcdRWBlock", Helper("PcdRWBlock", ref m_PcdRWBlock, Dll)(PcdConn, FunType, SrcCnt, lpSrc, ref lpDstCnt, lpDst));
        }

        /// <summary>
        /// Same pinned source and destination pattern as PcdRWBlock, without a function type.
        /// </summary>
        public void PcdRawXmit(uint PcdConn, uint SrcCnt, byte[] lpSrc, ref uint DstCnt, byte[] lpDst)
        {
            PStatus("PcdRawXmit", Helper("PcdRawXmit", ref m_PcdRawXmit, Dll)(PcdConn, SrcCnt, lpSrc, ref DstCnt, lpDst));
        }

        public void PcdRdAccu(uint PcdConn, ref uint lpFlags)
        {
            PStatus("PcdRdAccu", Helper("PcdRdAccu", ref m_PcdRdAccu, Dll)(PcdConn, ref lpFlags));
        }

        public void PcdRdActiveTRs(uint PcdConn, uint nSB, ref ushort ActiveTRs, ref uint lpLength)
        {
            PStatus("PcdRdActiveTRs", Helper("PcdRdActiveTRs", ref m_PcdRdActiveTRs, Dll)(PcdConn, nSB, ref ActiveTRs, ref lpLength));
        }

        public void PcdRdBlockAddress(uint PcdConn, uint BlockType, uint BlockNumber, uint Count, ref uint lpAddress)
        {
            PStatus("PcdRdBlockAddress", Helper("PcdRdBlockAddress", ref m_PcdRdBlockAddress, Dll)(PcdConn, BlockType, BlockNumber, Count, ref lpAddress));
        }

        public void PcdRdBlockSize(uint PcdConn, uint BlockType, uint BlockNumber, uint Count, ref uint lpSize)
        {
            PStatus("PcdRdBlockSize", Helper("PcdRdBlockSize", ref m_PcdRdBlockSize, Dll)(PcdConn, BlockType, BlockNumber, Count, ref lpSize));
        }

        /// <summary>
        /// The export writes Count bytes starting at lpData, so the caller passes the first element
        /// of an array holding at least Count bytes.
        /// </summary>
        public void PcdRdByte(uint PcdConn, uint Adds, uint Count, ref byte lpData)
        {
            PStatus("PcdRdByte", Helper("PcdRdByte", ref m_PcdRdByte, Dll)(PcdConn, Adds, Count, ref lpData));
        }

        /// <summary>
        /// lpDepth and lpCallStack are both passed by ref. Reading more than one entry depends on
        /// lpCallStack being the start of enough storage.
        /// </summary>
        public void PcdRdCallStack(uint PcdConn, ref uint lpDepth, ref tagPCDCALLSTACK lpCallStack)
        {
            PStatus("PcdRdCallStack", Helper("PcdRdCallStack", ref m_PcdRdCallStack, Dll)(PcdConn, ref lpDepth, ref lpCallStack));
        }

        public void PcdRdChanSetupFromIni(string lpszIniFile, string lpszAppName, ref tagPCDOPENDATA lpOpenData)
        {
            PStatus("PcdRdChanSetupFromIni", Helper("PcdRdChanSetupFromIni", ref m_PcdRdChanSetupFromIni, Dll)(lpszIniFile, lpszAppName, ref lpOpenData));
        }

        public void PcdRdChanSetupFromIniEx(string lpszChanIniFile, string lpszIniFile, string lpszAppName, ref tagPCDOPENDATA lpOpenData)
        {
            PStatus("PcdRdChanSetupFromIniEx", Helper("PcdRdChanSetupFromIniEx", ref m_PcdRdChanSetupFromIniEx, Dll)(lpszChanIniFile, lpszIniFile, lpszAppName, ref lpOpenData));
        }

        public void PcdRdClock(uint PcdConn, ref tagPCDCLOCK lpClock)
        {
            PStatus("PcdRdClock", Helper("PcdRdClock", ref m_PcdRdClock, Dll)(PcdConn, ref lpClock));
        }

        /// <summary>
        /// Returns a clock struct filled by the export. A failing status throws before the return.
        /// </summary>
        public tagPCDCLOCK PcdRdClock(uint PcdConn)
        {
            var clock = new tagPCDCLOCK();
            PcdRdClock(PcdConn, ref clock);
            return clock;
        }

        public void PcdRdConnectedCpu(uint PcdConn, ref uint lpCpu, ref uint lpCpuType)
        {
            PStatus("PcdRdConnectedCpu", Helper("PcdRdConnectedCpu", ref m_PcdRdConnectedCpu, Dll)(PcdConn, ref lpCpu, ref lpCpuType));
        }

        public void PcdRdCurrentBlock(uint PcdConn, ref uint lpBlockType, ref uint lpBlockNumber)
        {
            PStatus("PcdRdCurrentBlock", Helper("PcdRdCurrentBlock", ref m_PcdRdCurrentBlock, Dll)(PcdConn, ref lpBlockType, ref lpBlockNumber));
        }

        /// <summary>
        /// lpItems and lpData are refs. Item data beyond the first uint needs lpData to be the
        /// first element of an array.
        /// </summary>
        public void PcdRdDB(uint PcdConn, uint Number, ref uint lpItems, ref uint lpData)
        {
            PStatus("PcdRdDB", Helper("PcdRdDB", ref m_PcdRdDB, Dll)(PcdConn, Number, ref lpItems, ref lpData));
        }

        public void PcdRdDBBytes(uint PcdConn, uint Number, uint Offset, uint nBytes, ref byte lpData)
        {
            PStatus("PcdRdDBBytes", Helper("PcdRdDBBytes", ref m_PcdRdDBBytes, Dll)(PcdConn, Number, Offset, nBytes, ref lpData));
        }

        public void PcdRdDBItem(uint PcdConn, uint Number, uint Item, ref uint lpItems, ref uint lpData)
        {
            PStatus("PcdRdDBItem", Helper("PcdRdDBItem", ref m_PcdRdDBItem, Dll)(PcdConn, Number, Item, ref lpItems, ref lpData));
        }

        public void PcdRdDBX(uint PcdConn, uint Number, uint Offset, uint nBytes, ref byte lpData)
        {
            PStatus("PcdRdDBX", Helper("PcdRdDBX", ref m_PcdRdDBX, Dll)(PcdConn, Number, Offset, nBytes, ref lpData));
        }

        public void PcdRdDispReg(uint PcdConn, ref uint lpDispReg)
        {
            PStatus("PcdRdDispReg", Helper("PcdRdDispReg", ref m_PcdRdDispReg, Dll)(PcdConn, ref lpDispReg));
        }

        public void PcdRdEEPROM(uint PcdConn, uint Address, uint Count, ref uint lpData)
        {
            PStatus("PcdRdEEPROM", Helper("PcdRdEEPROM", ref m_PcdRdEEPROM, Dll)(PcdConn, Address, Count, ref lpData));
        }

        public void PcdRdExtHeader(uint PcdConn, ref tagPCDEXTHDR lpExtHdr)
        {
            PStatus("PcdRdExtHeader", Helper("PcdRdExtHeader", ref m_PcdRdExtHeader, Dll)(PcdConn, ref lpExtHdr));
        }

        public void PcdRdExtHeader2(uint PcdConn, ref tagPCDEXTHDR2 lpExtHdr)
        {
            PStatus("PcdRdExtHeader2", Helper("PcdRdExtHeader2", ref m_PcdRdExtHeader2, Dll)(PcdConn, ref lpExtHdr));
        }

        public void PcdRdExtMap(uint PcdConn, ref tagPCDEXTMAP lpExtMap)
        {
            PStatus("PcdRdExtMap", Helper("PcdRdExtMap", ref m_PcdRdExtMap, Dll)(PcdConn, ref lpExtMap));
        }

        /// <summary>
        /// Receives a native pointer that the wrapper neither reads nor frees.
        /// </summary>
        public void PcdRdFWVersions(uint PcdConn, ref IntPtr pFWVers)
        {
            PStatus("PcdRdFWVersions", Helper("PcdRdFWVersions", ref m_PcdRdFWVersions, Dll)(PcdConn, ref pFWVers));
        }

        public void PcdRdHalt(uint PcdConn, ref tagPCDHALTREG lpHalt)
        {
            PStatus("PcdRdHalt", Helper("PcdRdHalt", ref m_PcdRdHalt, Dll)(PcdConn, ref lpHalt));
        }

        public void PcdRdHeader(uint PcdConn, uint Cpu, ref tagPCDHEADER lpHeader)
        {
            PStatus("PcdRdHeader", Helper("PcdRdHeader", ref m_PcdRdHeader, Dll)(PcdConn, Cpu, ref lpHeader));
        }

        public void PcdRdHistory(uint PcdConn, ref tagPCDHISTORY lpHist, ref uint lpEntries, ref uint lpLast)
        {
            PStatus("PcdRdHistory", Helper("PcdRdHistory", ref m_PcdRdHistory, Dll)(PcdConn, ref lpHist, ref lpEntries, ref lpLast));
        }

        public void PcdRdIOF(uint PcdConn, uint Type, uint Address, uint Count, StringBuilder lpData)
        {
            PStatus("PcdRdIOF", Helper("PcdRdIOF", ref m_PcdRdIOF, Dll)(PcdConn, Type, Address, Count, lpData));
        }

        /// <summary>
        /// The StringBuilder gets capacity Count, so Count 8 gives room for 8 characters, matching
        /// the Count the export is told. A Count above int.MaxValue turns negative in the cast, and
        /// the StringBuilder constructor throws ArgumentOutOfRangeException.
        /// </summary>
        public String PcdRdIOF(uint PcdConn, uint Typ, uint Address, uint Count)
        {
            var ioData = new StringBuilder((int)Count);
            PcdRdIOF(PcdConn, Typ, Address, Count, ioData);
            return ioData.ToString();
        }

        public void PcdRdIP(uint PcdConn, ref uint lpIP)
        {
            PStatus("PcdRdIP", Helper("PcdRdIP", ref m_PcdRdIP, Dll)(PcdConn, ref lpIP));
        }

        public void PcdRdIndex(uint PcdConn, ref uint lpIndex)
        {
            PStatus("PcdRdIndex", Helper("PcdRdIndex", ref m_PcdRdIndex, Dll)(PcdConn, ref lpIndex));
        }

        /// <summary>
        /// No size is passed along with lpszInfo, so the caller's StringBuilder capacity must cover
        /// whatever the export writes.
        /// </summary>
        public void PcdRdLAN(uint PcdConn, StringBuilder lpszInfo)
        {
            PStatus("PcdRdLAN", Helper("PcdRdLAN", ref m_PcdRdLAN, Dll)(PcdConn, lpszInfo));
        }

        public void PcdRdMemory(uint PcdConn, uint Address, uint Count, ref uint lpData)
        {
            PStatus("PcdRdMemory", Helper("PcdRdMemory", ref m_PcdRdMemory, Dll)(PcdConn, Address, Count, ref lpData));
        }

        /// <summary>
        /// Usr-slot call. lpszProgNames comes back as a raw pointer that the wrapper does not
        /// convert.
        /// </summary>
        public void PcdRdMemoryMap(uint PcdConn, ref uint lpMemSize, ref uint lpExtSize, ref tagPCDMEMALLOC lpMemAlloc, ref IntPtr lpszProgNames)
        {
            PStatus("PcdRdMemoryMap", Helper("PcdRdMemoryMap", ref m_PcdRdMemoryMap, Usr)(PcdConn, ref lpMemSize, ref lpExtSize, ref lpMemAlloc, ref lpszProgNames));
        }

        /// <summary>
        /// Like PcdRdLAN, lpszPassword travels without a size, so its capacity must fit the
        /// export's output. lpAccess is filled through the ref.
        /// </summary>
        public void PcdRdP1Password(uint PcdConn, StringBuilder lpszPassword, ref uint lpAccess)
        {
            PStatus("PcdRdP1Password", Helper("PcdRdP1Password", ref m_PcdRdP1Password, Dll)(PcdConn, lpszPassword, ref lpAccess));
        }

        public void PcdRdP8Version(uint PcdConn, StringBuilder lpszVersion)
        {
            PStatus("PcdRdP8Version", Helper("PcdRdP8Version", ref m_PcdRdP8Version, Dll)(PcdConn, lpszVersion));
        }

        public void PcdRdParameter(uint PcdConn, uint ParmNum, StringBuilder lpszParm, bool bInit)
        {
            PStatus("PcdRdParameter", Helper("PcdRdParameter", ref m_PcdRdParameter, Dll)(PcdConn, ParmNum, lpszParm, bInit));
        }

        public void PcdRdProgram(uint PcdConn, uint LineNo, uint nLines, ref uint lpProg)
        {
            PStatus("PcdRdProgram", Helper("PcdRdProgram", ref m_PcdRdProgram, Dll)(PcdConn, LineNo, nLines, ref lpProg));
        }

        public void PcdRdRTC(uint PcdConn, uint Type, uint Address, uint Count, ref uint lpData)
        {
            PStatus("PcdRdRTC", Helper("PcdRdRTC", ref m_PcdRdRTC, Dll)(PcdConn, Type, Address, Count, ref lpData));
        }

        /// <summary>
        /// Allocates Count uints and passes the first one by ref, so Count 4 returns a 4-element
        /// array filled in place. Count 0 makes an empty array, and uData[0] then throws
        /// IndexOutOfRangeException before the export is reached.
        /// </summary>
        public uint[] PcdRdRTC(uint PcdConn, uint Type, uint Address, uint Count)
        {
            var uData = new uint[Count];
            PcdRdRTC(PcdConn, Type, Address, Count, ref uData[0]);
            return uData;
        }

        public void PcdRdSbusData(uint PcdConn, ref tagPCDSBUSDATA lpSbusData)
        {
            PStatus("PcdRdSbusData", Helper("PcdRdSbusData", ref m_PcdRdSbusData, Dll)(PcdConn, ref lpSbusData));
        }

        public void PcdRdStation(uint PcdConn, ref uint lpStation)
        {
            PStatus("PcdRdStation", Helper("PcdRdStation", ref m_PcdRdStation, Dll)(PcdConn, ref lpStation));
        }

        /// <summary>
        /// lpStation starts at 0 and is returned as the export leaves it. A failing status throws
        /// first.
        /// </summary>
        public uint PcdRdStation(uint PcdConn)
        {
            uint lpStation = 0;
            PcdRdStation(PcdConn, ref lpStation);
            return lpStation;
        }

        public void PcdRdStatus(uint PcdConn, uint Cpu, ref uint lpStatus)
        {
            PStatus("PcdRdStatus", Helper("PcdRdStatus", ref m_PcdRdStatus, Dll)(PcdConn, Cpu, ref lpStatus));
        }

        /// <summary>
        /// Same pattern as the PcdRdStation overload, with the CPU number forwarded.
        /// </summary>
        public uint PcdRdStatus(uint PcdConn, uint Cpu)
        {
            uint lpStatus = 0;
            PcdRdStatus(PcdConn, Cpu, ref lpStatus);
            return lpStatus;
        }

        public void PcdRdSystemBuffer(uint PcdConn, uint Type, uint Address, uint Count, ref uint lpData)
        {
            PStatus("PcdRdSystemBuffer", Helper("PcdRdSystemBuffer", ref m_PcdRdSystemBuffer, Dll)(PcdConn, Type, Address, Count, ref lpData));
        }

        public void PcdRdSystemInfo(uint PcdConn, uint Type, ref byte lpDataSrc, uint cDataSrc, ref byte lpDataDst, ref uint lpcDataDst)
        {
            PStatus("PcdRdSystemInfo", Helper("PcdRdSystemInfo", ref m_PcdRdSystemInfo, Dll)(PcdConn, Type, ref lpDataSrc, cDataSrc, ref lpDataDst, ref lpcDataDst));
        }

        /// <summary>
        /// Sends lpDataSrc with its length and reads the reply into a 256-byte buffer. Whatever
        /// count the export leaves in cDataDstMaximum sets the returned length: a reply count of 40
        /// gives a 40-byte array. A null lpDataSrc throws NullReferenceException at Length.
        /// </summary>
        public byte[] PcdRdSystemInfo(uint PcdConn, uint Type, byte[] lpDataSrc)
        {
            var cDataSrc = Convert.ToUInt32(lpDataSrc.Length);
            if (cDataSrc == 0) lpDataSrc = new byte[1];     // no parameters: a buffer to point at, count 0
            // 256 is both the buffer's size and the count passed in, so the two have to change
            // together.
            uint cDataDstMaximum = 256;
            var data = new byte[cDataDstMaximum];
            // ref lpDataSrc[0] and ref data[0] pass each array's first element. That is why an
            // empty source is replaced above.
            PcdRdSystemInfo(PcdConn, Type, ref lpDataSrc[0], cDataSrc, ref data[0], ref cDataDstMaximum);
            Array.Resize(ref data, Convert.ToInt32(cDataDstMaximum));
            return data;
        }

        public void PcdRdTaskData(uint PcdConn, uint Type, uint TaskId, uint Address, uint Count, ref byte lpData)
        {
            PStatus("PcdRdTaskData", Helper("PcdRdTaskData", ref m_PcdRdTaskData, Dll)(PcdConn, Type, TaskId, Address, Count, ref lpData));
        }

        /// <summary>
        /// lpData receives the flags as characters. The caller sizes the StringBuilder to at least
        /// Count.
        /// </summary>
        public void PcdRdTempFlag(uint PcdConn, uint Address, uint Count, StringBuilder lpData)
        {
            PStatus("PcdRdTempFlag", Helper("PcdRdTempFlag", ref m_PcdRdTempFlag, Dll)(PcdConn, Address, Count, lpData));
        }

        public void PcdRdTempReg(uint PcdConn, uint Address, uint Count, ref uint lpData)
        {
            PStatus("PcdRdTempReg", Helper("PcdRdTempReg", ref m_PcdRdTempReg, Dll)(PcdConn, Address, Count, ref lpData));
        }

        /// <summary>
        /// lpLength is passed by ref for the export to update. lpszText has to be large enough for
        /// the text being read.
        /// </summary>
        public void PcdRdText(uint PcdConn, uint Number, ref uint lpLength, StringBuilder lpszText)
        {
            PStatus("PcdRdText", Helper("PcdRdText", ref m_PcdRdText, Dll)(PcdConn, Number, ref lpLength, lpszText));
        }

        public void PcdRdTextChar(uint PcdConn, uint Number, uint Offset, ref uint lpLength, StringBuilder lpszText)
        {
            PStatus("PcdRdTextChar", Helper("PcdRdTextChar", ref m_PcdRdTextChar, Dll)(PcdConn, Number, Offset, ref lpLength, lpszText));
        }

        public void PcdRdTextType(uint PcdConn, uint Number, ref uint lpType)
        {
            PStatus("PcdRdTextType", Helper("PcdRdTextType", ref m_PcdRdTextType, Dll)(PcdConn, Number, ref lpType));
        }

        public void PcdRdVersion(uint PcdConn, StringBuilder lpszVersion)
        {
            PStatus("PcdRdVersion", Helper("PcdRdVersion", ref m_PcdRdVersion, Dll)(PcdConn, lpszVersion));
        }

        /// <summary>
        /// A 16-character buffer is the only room the export gets for the version text.
        /// </summary>
        public String PcdRdVersion(uint PcdConn)
        {
            var lpszVersion = new StringBuilder(16);
            PcdRdVersion(PcdConn, lpszVersion);
            return lpszVersion.ToString();
        }

        /// <summary>
        /// lpOpenData is a ref for the export to fill from the named file and section.
        /// PcdWriteOpendata takes the same arguments.
        /// </summary>
        public void PcdReadOpendata(ref tagPCDOPENDATA lpOpenData, string lpFileName, string lpSectionName, uint Flags)
        {
            PStatus("PcdReadOpendata", Helper("PcdReadOpendata", ref m_PcdReadOpendata, Dll)(ref lpOpenData, lpFileName, lpSectionName, Flags));
        }

        public void PcdRestart(uint PcdConn, uint Cpu, uint Type)
        {
            PStatus("PcdRestart", Helper("PcdRestart", ref m_PcdRestart, Dll)(PcdConn, Cpu, Type));
        }

        public void PcdRun(uint PcdConn, uint Cpu)
        {
            PStatus("PcdRun", Helper("PcdRun", ref m_PcdRun, Dll)(PcdConn, Cpu));
        }

        public void PcdSelectCpu(uint PcdConn, uint Cpu)
        {
            PStatus("PcdSelectCpu", Helper("PcdSelectCpu", ref m_PcdSelectCpu, Dll)(PcdConn, Cpu));
        }

        /// <summary>
        /// Takes the same ini, channel and open-data arguments as PcdGetChannel. The struct is
        /// passed by ref.
        /// </summary>
        public void PcdSetChannel(string lpszIniFile, string lpszChannelName, ref tagPCDOPENDATA lpOpenData)
        {
            PStatus("PcdSetChannel", Helper("PcdSetChannel", ref m_PcdSetChannel, Dll)(lpszIniFile, lpszChannelName, ref lpOpenData));
        }

        public void PcdSetClockDialog(uint PcdConn, IntPtr hParentWnd)
        {
            PStatus("PcdSetClockDialog", Helper("PcdSetClockDialog", ref m_PcdSetClockDialog, Usr)(PcdConn, hParentWnd));
        }

        public void PcdSetNoClearOutputs(uint PcdConn, bool bNoClearOutputs)
        {
            PStatus("PcdSetNoClearOutputs", Helper("PcdSetNoClearOutputs", ref m_PcdSetNoClearOutputs, Dll)(PcdConn, bNoClearOutputs));
        }

        public void PcdSetParentWnd(uint PcdConn, IntPtr hPWDlgParentWnd)
        {
            PStatus("PcdSetParentWnd", Helper("PcdSetParentWnd", ref m_PcdSetParentWnd, Dll)(PcdConn, hPWDlgParentWnd));
        }

        public void PcdSetStation(uint PcdConn, uint Station)
        {
            PStatus("PcdSetStation", Helper("PcdSetStation", ref m_PcdSetStation, Dll)(PcdConn, Station));
        }

        public void PcdSetStationEx(uint PcdConn, uint Station, string ExtraStation)
        {
            PStatus("PcdSetStationEx", Helper("PcdSetStationEx", ref m_PcdSetStationEx, Dll)(PcdConn, Station, ExtraStation));
        }

        public void PcdSetStepMode(uint PcdConn, uint StepMode)
        {
            PStatus("PcdSetStepMode", Helper("PcdSetStepMode", ref m_PcdSetStepMode, Dll)(PcdConn, StepMode));
        }

        public void PcdSingleStep(uint PcdConn)
        {
            PStatus("PcdSingleStep", Helper("PcdSingleStep", ref m_PcdSingleStep, Dll)(PcdConn));
        }

        /// <summary>
        /// Returns the Usr export's window handle unchecked. PcdCloseStatusWindow takes a handle of
        /// this type.
        /// </summary>
        public IntPtr PcdStatusDialog(IntPtr hParentWnd, ref tagPCDOPENDATA lpOpenData)
        {
            return Helper("PcdStatusDialog", ref m_PcdStatusDialog, Usr)(hParentWnd, ref lpOpenData);
        }

        public void PcdStop(uint PcdConn, uint Cpu)
        {
            PStatus("PcdStop", Helper("PcdStop", ref m_PcdStop, Dll)(PcdConn, Cpu));
        }

        public void PcdSyncTrace(uint PcdConn, uint condition, uint address, uint size)
        {
            PStatus("PcdSyncTrace", Helper("PcdSyncTrace", ref m_PcdSyncTrace, Dll)(PcdConn, condition, address, size));
        }

        public void PcdTestP800(uint PcdConn)
        {
            PStatus("PcdTestP800", Helper("PcdTestP800", ref m_PcdTestP800, Dll)(PcdConn));
        }

        /// <summary>
        /// File upload comes from the Usr slot, like PcdDownload. hCallbackWnd is passed through
        /// unchanged.
        /// </summary>
        public void PcdUpload(uint PcdConn, uint Cpu, string lpszFilename, uint Control, IntPtr hCallbackWnd)
        {
            PStatus("PcdUpload", Helper("PcdUpload", ref m_PcdUpload, Usr)(PcdConn, Cpu, lpszFilename, Control, hCallbackWnd));
        }

        /// <summary>
        /// dataSize tells the export how many bytes of lpData to send. The array is pinned, and the
        /// wrapper does not compare dataSize with lpData.Length.
        /// </summary>
        public void PcdWRBData(uint PcdConn, uint blockType, uint blockNumber, uint blockAddress, uint dataSize, byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdWRBData", Helper("PcdWRBData", ref m_PcdWRBData, Usr)(PcdConn, blockType, blockNumber, blockAddress, dataSize, lpData, cookie, notify));
        }

        public void PcdWRBDataStream(uint PcdConn, uint blockType, uint blockNumber, uint blockSize, byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdWRBDataStream", Helper("PcdWRBDataStream", ref m_PcdWRBDataStream, Usr)(PcdConn, blockType, blockNumber, blockSize, lpData, cookie, notify));
        }

        public void PcdWRFBData(uint PcdConn, uint blockType, string blockName, uint blockAddress, uint dataSize, byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdWRFBData", Helper("PcdWRFBData", ref m_PcdWRFBData, Usr)(PcdConn, blockType, blockName, blockAddress, dataSize, lpData, cookie, notify));
        }

        public void PcdWRFBDataStream(uint PcdConn, uint blockType, string blockName, uint blockSize, byte[] lpData, uint cookie, LP_RWPCDBLOCK_NOTIFY notify)
        {
            PStatus("PcdWRFBDataStream", Helper("PcdWRFBDataStream", ref m_PcdWRFBDataStream, Usr)(PcdConn, blockType, blockName, blockSize, lpData, cookie, notify));
        }

        /// <summary>
        /// lpDestSize carries lpDestData's size in and is updated through the ref; lpAidNumber is
        /// also filled through its ref. Both byte arrays are pinned for the call.
        /// </summary>
        public void PcdWebServerSComm(uint PcdConn, uint RidNumber, uint PackN, byte[] lpSrcData, uint SrcSize, ref uint lpAidNumber, byte[] lpDestData, ref uint lpDestSize)
        {
            PStatus("PcdWebServerSComm", Helper("PcdWebServerSComm", ref m_PcdWebServerSComm, Dll)(PcdConn, RidNumber, PackN, lpSrcData, SrcSize, ref lpAidNumber, lpDestData, ref lpDestSize));
        }

        public void PcdWrAccu(uint PcdConn, uint Flags)
        {
            PStatus("PcdWrAccu", Helper("PcdWrAccu", ref m_PcdWrAccu, Dll)(PcdConn, Flags));
        }

        /// <summary>
        /// Usr-slot call taking three structs by ref together with a control word.
        /// </summary>
        public void PcdWrAllocation(uint PcdConn, ref tagPCDMEMALLOC lpMemAlloc, ref tagPCDSBUSDATA lpSbusData, ref tagPCDEXTHDR2 lpExtHeader, uint Control)
        {
            PStatus("PcdWrAllocation", Helper("PcdWrAllocation", ref m_PcdWrAllocation, Usr)(PcdConn, ref lpMemAlloc, ref lpSbusData, ref lpExtHeader, Control));
        }

        public void PcdWrByte(uint PcdConn, uint Adds, uint Count, byte[] lpData)
        {
            PStatus("PcdWrByte", Helper("PcdWrByte", ref m_PcdWrByte, Dll)(PcdConn, Adds, Count, lpData));
        }

        public void PcdWrChanSetupToIni(string lpszIniFile, string lpszAppName, ref tagPCDOPENDATA lpOpenData)
        {
            PStatus("PcdWrChanSetupToIni", Helper("PcdWrChanSetupToIni", ref m_PcdWrChanSetupToIni, Dll)(lpszIniFile, lpszAppName, ref lpOpenData));
        }

        public void PcdWrClock(uint PcdConn, ref tagPCDCLOCK lpClock)
        {
            PStatus("PcdWrClock", Helper("PcdWrClock", ref m_PcdWrClock, Dll)(PcdConn, ref lpClock));
        }

        /// <summary>
        /// ref int lpData points at the first of the Size items. To send more than one item, pass
        /// the first element of an int array.
        /// </summary>
        public void PcdWrDB(uint PcdConn, uint Number, uint Size, ref int lpData)
        {
            PStatus("PcdWrDB", Helper("PcdWrDB", ref m_PcdWrDB, Dll)(PcdConn, Number, Size, ref lpData));
        }

        public void PcdWrDBBytes(uint PcdConn, uint Number, uint Offset, uint nBytes, byte[] lpData)
        {
            PStatus("PcdWrDBBytes", Helper("PcdWrDBBytes", ref m_PcdWrDBBytes, Dll)(PcdConn, Number, Offset, nBytes, lpData));
        }

        public void PcdWrDBItem(uint PcdConn, uint Number, uint Item, uint nItems, ref int lpData)
        {
            PStatus("PcdWrDBItem", Helper("PcdWrDBItem", ref m_PcdWrDBItem, Dll)(PcdConn, Number, Item, nItems, ref lpData));
        }

        public void PcdWrEEPROM(uint PcdConn, uint Address, uint Data)
        {
            PStatus("PcdWrEEPROM", Helper("PcdWrEEPROM", ref m_PcdWrEEPROM, Dll)(PcdConn, Address, Data));
        }

        public void PcdWrExtHeader(uint PcdConn, ref tagPCDEXTHDR lpExtHdr)
        {
            PStatus("PcdWrExtHeader", Helper("PcdWrExtHeader", ref m_PcdWrExtHeader, Dll)(PcdConn, ref lpExtHdr));
        }

        public void PcdWrExtHeader2(uint PcdConn, ref tagPCDEXTHDR2 lpExtHdr)
        {
            PStatus("PcdWrExtHeader2", Helper("PcdWrExtHeader2", ref m_PcdWrExtHeader2, Dll)(PcdConn, ref lpExtHdr));
        }

        public void PcdWrExtMap(uint PcdConn, ref tagPCDEXTMAP lpExtMap)
        {
            PStatus("PcdWrExtMap", Helper("PcdWrExtMap", ref m_PcdWrExtMap, Dll)(PcdConn, ref lpExtMap));
        }

        public void PcdWrHeader(uint PcdConn, uint Cpu, ref tagPCDHEADER lpHeader)
        {
            PStatus("PcdWrHeader", Helper("PcdWrHeader", ref m_PcdWrHeader, Dll)(PcdConn, Cpu, ref lpHeader));
        }

        public void PcdWrIP(uint PcdConn, uint IP)
        {
            PStatus("PcdWrIP", Helper("PcdWrIP", ref m_PcdWrIP, Dll)(PcdConn, IP));
        }

        public void PcdWrIndex(uint PcdConn, uint Index)
        {
            PStatus("PcdWrIndex", Helper("PcdWrIndex", ref m_PcdWrIndex, Dll)(PcdConn, Index));
        }

        public void PcdWrMemory(uint PcdConn, uint Address, uint Count, ref int lpData)
        {
            PStatus("PcdWrMemory", Helper("PcdWrMemory", ref m_PcdWrMemory, Dll)(PcdConn, Address, Count, ref lpData));
        }

        /// <summary>
        /// Count is passed exactly as given, next to the string.
        /// </summary>
        public void PcdWrOF(uint PcdConn, uint Type, uint Address, uint Count,string lpData)
        {
            PStatus("PcdWrOF", Helper("PcdWrOF", ref m_PcdWrOF, Dll)(PcdConn, Type, Address, Count, lpData));
        }
        
        /// <summary>
        /// Count is the string's length, so "1010" sends Count 4. A null lpData throws
        /// NullReferenceException at Length before any call.
        /// </summary>
        public void PcdWrOF(uint PcdConn, uint Type, uint Address, String lpData)
        {
            PcdWrOF(PcdConn, Type, Address, (uint) lpData.Length, lpData);
        }

        public void PcdWrP1Password(uint PcdConn, string Password, uint Access)
        {
            PStatus("PcdWrP1Password", Helper("PcdWrP1Password", ref m_PcdWrP1Password, Dll)(PcdConn, Password, Access));
        }

        public void PcdWrPassword(uint PcdConn, string lpszPassword, uint Timeout)
        {
            PStatus("PcdWrPassword", Helper("PcdWrPassword", ref m_PcdWrPassword, Dll)(PcdConn, lpszPassword, Timeout));
        }

        /// <summary>
        /// Takes the password as a uint instead of a string, with the same Timeout argument.
        /// </summary>
        public void PcdWrPasswordDw(uint PcdConn, uint dwPassword, uint Timeout)
        {
            PStatus("PcdWrPasswordDw", Helper("PcdWrPasswordDw", ref m_PcdWrPasswordDw, Dll)(PcdConn, dwPassword, Timeout));
        }

        /// <summary>
        /// nLines words are read from lpProg, so it must be the first element of an array of at
        /// least that many ints.
        /// </summary>
        public void PcdWrProgram(uint PcdConn, uint LineNo, uint nLines, ref int lpProg)
        {
            PStatus("PcdWrProgram", Helper("PcdWrProgram", ref m_PcdWrProgram, Dll)(PcdConn, LineNo, nLines, ref lpProg));
        }

        public void PcdWrRTC(uint PcdConn, uint Type, uint Address, uint Count, ref int lpData)
        {
            PStatus("PcdWrRTC", Helper("PcdWrRTC", ref m_PcdWrRTC, Dll)(PcdConn, Type, Address, Count, ref lpData));
        }

        /// <summary>
        /// Count is the array's length, and its first element is passed by ref. An empty array
        /// throws IndexOutOfRangeException at lpData[0] before any call.
        /// </summary>
        public void PcdWrRTC(uint PcdConn, uint Type, uint Address, int[] lpData)
        {
            PcdWrRTC(PcdConn, Type, Address, (uint) lpData.Length, ref lpData[0]);
        }

        public void PcdWrSbusData(uint PcdConn, ref tagPCDSBUSDATA lpSbusData)
        {
            PStatus("PcdWrSbusData", Helper("PcdWrSbusData", ref m_PcdWrSbusData, Dll)(PcdConn, ref lpSbusData));
        }

        public void PcdWrStation(uint PcdConn, uint Station)
        {
            PStatus("PcdWrStation", Helper("PcdWrStation", ref m_PcdWrStation, Dll)(PcdConn, Station));
        }

        /// <summary>
        /// ref int lpData is the first of Count values, like PcdWrMemory.
        /// </summary>
        public void PcdWrSystemBuffer(uint PcdConn, uint Type, uint Address, uint Count, ref int lpData)
        {
            PStatus("PcdWrSystemBuffer", Helper("PcdWrSystemBuffer", ref m_PcdWrSystemBuffer, Dll)(PcdConn, Type, Address, Count, ref lpData));
        }

        public void PcdWrTaskData(uint PcdConn, uint Type, uint TaskId, uint Address, uint Count, byte[] lpData)
        {
            PStatus("PcdWrTaskData", Helper("PcdWrTaskData", ref m_PcdWrTaskData, Dll)(PcdConn, Type, TaskId, Address, Count, lpData));
        }

        /// <summary>
        /// Count is passed as given rather than taken from the string's length, unlike the PcdWrOF
        /// overload.
        /// </summary>
        public void PcdWrTempFlag(uint PcdConn, uint Address, uint Count, string lpData)
        {
            PStatus("PcdWrTempFlag", Helper("PcdWrTempFlag", ref m_PcdWrTempFlag, Dll)(PcdConn, Address, Count, lpData));
        }

        public void PcdWrTempReg(uint PcdConn, uint Address, uint Count, ref int lpData)
        {
            PStatus("PcdWrTempReg", Helper("PcdWrTempReg", ref m_PcdWrTempReg, Dll)(PcdConn, Address, Count, ref lpData));
        }

        /// <summary>
        /// Size is forwarded separately from lpszText and is not derived from it.
        /// </summary>
        public void PcdWrText(uint PcdConn, uint Number, uint Size, string lpszText)
        {
            PStatus("PcdWrText", Helper("PcdWrText", ref m_PcdWrText, Dll)(PcdConn, Number, Size, lpszText));
        }

        /// <summary>
        /// Offset and Length are forwarded as given, next to the text.
        /// </summary>
        public void PcdWrTextChar(uint PcdConn, uint Number, uint Offset, uint Length, string lpszText)
        {
            PStatus("PcdWrTextChar", Helper("PcdWrTextChar", ref m_PcdWrTextChar, Dll)(PcdConn, Number, Offset, Length, lpszText));
        }

        /// <summary>
        /// Mirror of PcdReadOpendata: the same file and section arguments, with the struct passed
        /// by ref.
        /// </summary>
        public void PcdWriteOpendata(ref tagPCDOPENDATA lpOpenData, string lpFileName, string lpSectionName, uint Flags)
        {
            PStatus("PcdWriteOpendata", Helper("PcdWriteOpendata", ref m_PcdWriteOpendata, Dll)(ref lpOpenData, lpFileName, lpSectionName, Flags));
        }

        /// <summary>
        /// Calls the Dll-slot export named like the callback type, with the usual status check.
        /// lpData is the first byte of the data and sizeData its length.
        /// </summary>
        public void RWPCDBLOCK_NOTIFY(ref byte lpData, uint sizeData, uint cookie, uint lParam)
        {
            PStatus("RWPCDBLOCK_NOTIFY", Helper("RWPCDBLOCK_NOTIFY", ref m_RWPCDBLOCK_NOTIFY, Dll)(ref lpData, sizeData, cookie, lParam));
        }

        #endregion
    }

}
