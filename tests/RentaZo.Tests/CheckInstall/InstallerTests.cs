using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using CheckInstall;
using Microsoft.Win32;
using Xunit;

namespace RentaZo.Tests.CheckInstall
{
    // Installer1 hosted the way installutil hosts a custom action (an install context with the
    // /targ parameter, then Install and Commit), with Mono's registry emulation; the setup programs it starts from the
    // target's "Setup files" folder are plain shell stand-ins that log their call.
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// The service key that marks an installed PostgreSQL 8.3.
        /// </summary>
        const string OldService = "HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\Services\\pgsql-8.3";
        /// <summary>
        /// xunit makes a new instance per test, so each test gets its own folder. The trailing "/"
        /// lets paths be appended directly, and the installer receives this as /targ.
        /// </summary>
        readonly string _Target = Path.Combine(Path.GetTempPath(), "rentazo-install-" + Guid.NewGuid().ToString("N")) + "/";
        string Calls { get { return Path.Combine(_Target, "calls.log"); } }

        public InstallerTests()
        {
            Directory.CreateDirectory(_Target + "Setup files/Postgresql_8.3_fix");
            // pg_dump's stand-in writes the archive named after -f (a Windows path: backslashes)
            StandIn("Setup files/pg_dump.exe", "for a in \"$@\"; do [ \"$prev\" = -f ] && : > \"$(printf %s \"$a\" | tr '\\\\' /)\"; prev=$a; done");
            StandIn("Setup files/postgresql-8.4.9.exe", "");
            StandIn("Setup files/pg_restore.exe", "");
            StandIn("Setup files/Postgresql_8.3_fix/unins000.exe", "");
            File.WriteAllText(_Target + "Setup files/Postgresql_8.3_fix/unins000.dat", "");
        }

        void StandIn(string path, string body, int exitCode = 0)
        {
            File.WriteAllText(_Target + path, "#!/bin/sh\necho \"$(basename \"$0\") $*\" >> '" + Calls + "'\n" + body + "\nexit " + exitCode + "\n");
            Mono.Unix.Native.Syscall.chmod(_Target + path, Mono.Unix.Native.FilePermissions.ACCESSPERMS);
        }

        void RunInstall()
        {
            // Mono's InstallContext does not parse a command line, so the host sets /targ itself.
            var installer = new Installer1 { Context = new InstallContext() };
            installer.Context.Parameters["targ"] = _Target;
            var state = new Hashtable();
            // Install and Commit share one state table, as under installutil.
            installer.Install(state);
            installer.Commit(state);
        }

        /// <summary>
        /// No log means no setup program was started.
        /// </summary>
        string[] CallLog() { return File.Exists(Calls) ? File.ReadAllLines(Calls) : new string[0]; }

        [Fact]
        public void InstallWithoutOldPostgreSQLOnlyRecordsThePath()
        {
            RunInstall();
            // Without the 8.3 service key no setup program runs; only the install path is written
            // under HKCU.
            Assert.Empty(CallLog());
            Assert.Equal(_Target, Registry.GetValue("HKEY_CURRENT_USER\\Software\\MINENOR\\Ultranalysis Suite", "path", null));
        }

        [Fact]
        public void InstallOverOldPostgreSQLMigratesItsData()
        {
            string oldRoot = _Target + "pg83/";
            Directory.CreateDirectory(oldRoot + "bin");
            StandIn("pg83/unins000.exe", "");
            Registry.SetValue(OldService, "ImagePath", "\"" + oldRoot + "bin\\pg_ctl.exe\" runservice");

            RunInstall();

            var calls = CallLog();
            // Backup, uninstall of 8.3, install of 8.4.9, then restore; the restore has to come
            // after the new server is installed.
            Assert.Equal(4, calls.Length);
            Assert.StartsWith("pg_dump.exe -h localhost -U postgres -F c", calls[0]);
            Assert.StartsWith("unins000.exe", calls[1]);
            Assert.StartsWith("postgresql-8.4.9.exe", calls[2]);
            Assert.StartsWith("pg_restore.exe -h localhost -U postgres -c -d postgres", calls[3]);
        }

        [Fact]
        public void FailedBackupCancelsTheInstall()
        {
            StandIn("Setup files/pg_dump.exe", "", 1);
            Registry.SetValue(OldService, "ImagePath", "\"" + _Target + "pg83/bin\\pg_ctl.exe\"");
            var ex = Assert.ThrowsAny<Exception>(() => RunInstall());
            // The failure may come wrapped, so the inner message is checked first.
            Assert.Contains("backup of your data failed", ex.InnerException?.Message ?? ex.Message);
        }

        public void Dispose()
        {
            // false: no throw when the key is absent, as in tests that never create it.
            Registry.LocalMachine.DeleteSubKeyTree("System\\CurrentControlSet\\Services\\pgsql-8.3", false);
            Directory.Delete(_Target, true);
        }
    }
}
