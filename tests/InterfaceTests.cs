/*
 * Tests how CSComm.CreateObject finds and binds the SComm DLLs, the interface start and exit
 * calls, and the static path helpers. Lookup runs inside a fresh AppDomain. It receives its folder
 * and working directory through SetData and hands back DllPath, or null, through GetData.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace ElveRo.SCommWrapper.Tests
{
    public class InterfaceTests : PcdTest
    {
        [Fact]
        public void CreateObject_binds_the_SComm_DLLs_of_the_folder()
        {
            var comm = (CSComm)api;
            Assert.Equal(Folder, api.DllPath);
            // Indexes 0 and 1 give the full paths of the two DLLs in the folder.
            Assert.Equal(Path.Combine(Folder, "SCommDll52.dll"), comm[0]);
            Assert.Equal(Path.Combine(Folder, "SCommUsr52.dll"), comm[1]);
            api.PcdInitInterface();
            Assert.NotEqual(0, api.PcdDllVersion());
            Assert.NotEqual(0, api.PcdDrvVersion());
            api.PcdComUnloadDrv(false);
        }

        [Fact]
        public void CreateObject_without_a_folder_looks_in_the_registry_then_the_current_folder()
        {
            var empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            const string key = @"SOFTWARE\ZALRIVO\PG5\2.3";
            try
            {
                // An explicit folder without the DLLs gives null. Without a folder, the current
                // directory is used until the registry AppsDir value is set; after that the
                // registry wins over the current directory, here the empty one.
                Assert.Null(InNewDomain(empty, null));
                Assert.Equal(Folder, InNewDomain(null, Folder));
                using (var global = Registry.LocalMachine.CreateSubKey(key + @"\Global"))
                    global.SetValue("AppsDir", Folder);
                Assert.Equal(Folder, InNewDomain(null, empty));
            }
            finally
            {
                // Removes the key tree and the temporary folder even when an assertion fails, so
                // later runs start without AppsDir.
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
                Directory.Delete(empty);
            }
        }

        [Fact]
        public void CreateObject_takes_a_folder_relative_to_the_current_one()
        {
            // A relative folder name resolves against the current directory, set here to Folder's
            // parent.
            Assert.Equal(Folder, InNewDomain(Path.GetFileName(Folder), Path.GetDirectoryName(Folder)));
        }

        // The DLL names are static: each lookup gets an AppDomain of its own.
        private static string InNewDomain(string folder, string currentFolder)
        {
            // ApplicationBase is Folder, so the new domain probes for assemblies there.
            var domain = AppDomain.CreateDomain("lookup", null, new AppDomainSetup { ApplicationBase = Folder });
            // The current directory belongs to the whole process, so it is saved before Lookup may
            // change it and restored afterwards.
            var before = Directory.GetCurrentDirectory();
            try
            {
                domain.SetData("folder", folder);
                domain.SetData("current", currentFolder);
                domain.DoCallBack(Lookup);
                return (string)domain.GetData("result");
            }
            finally
            {
                Directory.SetCurrentDirectory(before);
                AppDomain.Unload(domain);
            }
        }

        private static void Lookup()
        {
            var domain = AppDomain.CurrentDomain;
            if (domain.GetData("current") is string current)
                Directory.SetCurrentDirectory(current);
            var found = CSComm.CreateObject((string)domain.GetData("folder"));
            // When nothing is found, no call is made and null is stored as the result.
            found?.PcdDllVersion();
            domain.SetData("result", found == null ? null : found.DllPath);
        }

        [Fact]
        public void PcdExitInterface_closes_every_connection()
        {
            uint other = 0;
            var openData = SocketChannel();
            api.PcdComOpen(ref other, ref openData, 0, IntPtr.Zero);
            // One exit call closes both conn and the port opened just before.
            api.PcdExitInterface();
            Fails(enumComStatus.PCD_NOTOPEN, () => api.PcdPoll(conn));
            Fails(enumComStatus.PCD_NOTOPEN, () => api.PcdPoll(other));
        }

        [Fact]
        public void PathIsRoot_and_PathCombine_follow_Windows_paths()
        {
            // Drive roots and UNC shares count as roots, but a folder below a drive root does not.
            Assert.True(CSComm.PathIsRoot(@"C:\"));
            Assert.True(CSComm.PathIsRoot(@"\\server\share"));
            Assert.False(CSComm.PathIsRoot(@"C:\dir"));
            var path = new System.Text.StringBuilder(260);
            // The combination drops ".." together with the segment before it, and it drops ".". A
            // second path with its own drive replaces the first. A second path starting with a
            // backslash hangs from the drive root of the first, whatever folder that one names. A
            // trailing backslash is kept.
            Assert.True(CSComm.PathCombine(path, @"C:\dir", @"sub\..\file.txt"));
            Assert.Equal(@"C:\dir\file.txt", path.ToString());
            Assert.True(CSComm.PathCombine(path, @"\\server\share", @"a\.\b"));
            Assert.Equal(@"\\server\share\a\b", path.ToString());
            Assert.True(CSComm.PathCombine(path, @"C:\dir", @"D:\other"));
            Assert.Equal(@"D:\other", path.ToString());
            Assert.True(CSComm.PathCombine(path, @"C:\", @"\plant\cfg.ini"));
            Assert.Equal(@"C:\plant\cfg.ini", path.ToString());
            Assert.True(CSComm.PathCombine(path, @"C:\plant\line1", @"\logs\today.txt"));
            Assert.Equal(@"C:\logs\today.txt", path.ToString());
            Assert.True(CSComm.PathCombine(path, @"C:\plant", @"sub\"));
            Assert.Equal(@"C:\plant\sub\", path.ToString());
        }
    }
}
