/*
 * Declares the Win32 shell, kernel and user32 entry points called directly here, plus the
 * SHFILEINFO layout that SHGetFileInfo fills.
 */
namespace ElveRo.SCommWrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// CharSet.Auto makes the ByValTStr buffers count characters in the platform's width. The sizes
    /// 260 and 80 are the native field lengths, so the layout matches only with them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    // Local declarations for the Win32-APIs.
    [ComVisibleAttribute(false)]
    internal class Win32
    {
        public const uint SHGFI_ICON = 0x100;     // get icon
        /// <summary>
        /// Combined with FILE_ATTRIBUTE_NORMAL, this makes SHGetFileInfo work from the attributes
        /// passed in instead of reading the file.
        /// </summary>
        public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        public const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
        public const uint SHGFI_SMALLICON = 0x000000001;     // get small icon
        public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(
            string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi,
            uint cbSizeFileInfo,
            uint uFlags
            );
        
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a load failed.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary([In] string lpFileName);
        /// <summary>
        /// The default ANSI marshaling suits GetProcAddress, which accepts procedure names only as
        /// ANSI strings.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress([In] IntPtr hModule, [In] string lpProcName);
        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern UInt16 GlobalAddAtom([In] string lpString);
        [DllImport("User32.dll", SetLastError = true)]
        public static extern IntPtr FindWindow([In] string lpClassName, [In] string lpWindowName);
        [DllImport("User32.dll")]
        public static extern bool SendMessage([In] IntPtr hWnd, [In] uint Msg, [In] UIntPtr wParam, [In] IntPtr lParam);
        [DllImport("User32.dll")]
        public static extern bool PostMessage([In] IntPtr hWnd, [In] uint Msg, [In] UIntPtr wParam, [In] IntPtr lParam);
        /// <summary>
        /// The same string yields the same message number in every process, so separate programs
        /// agree on an id without sharing a constant.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint RegisterWindowMessage([In] string lpString);
    }
}
