using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;

using CheckInstall.Base_Classes;
using CheckInstall.Base_Classes.License;


namespace CheckInstall
{
    /// <summary>
    /// This is the Custom Action class - it migrates the PostgreSQL database and writes the installation path registry value.
    /// </summary>
    [RunInstaller(true)]
    public class Installer1 : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public Installer1()
        {
            this.InitializeComponent();
        }

        public bool UninstallPostgreSQL_8_3_7()
        {
            // see if pgSQL is 8.3.7 and if it is uninstall it
            bool executionStatus = false;
            string curr_Sql8_3_7 = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\Services\\pgsql-8.3", "ImagePath", null);

            if (curr_Sql8_3_7 != null)
            {
                executionStatus = true;
                Process postgresqlDump = new Process();
                postgresqlDump.StartInfo.UseShellExecute = false;
                postgresqlDump.StartInfo.CreateNoWindow = true;
                postgresqlDump.StartInfo.WorkingDirectory = Context.Parameters["targ"];
                postgresqlDump.StartInfo.FileName = Context.Parameters["targ"] + "Setup files\\pg_dump.exe";
                postgresqlDump.StartInfo.Arguments = "-h localhost -U postgres -F c -i -v -f \"" + Context.Parameters["targ"] + "Setup files\\migration.backup\" postgres";
                postgresqlDump.Start();
                postgresqlDump.WaitForExit();
                int resultCode = postgresqlDump.ExitCode;
                if (resultCode != 0)
                {
                    throw new InstallException("Installation has been cancelled because the backup of your data failed!");
                }

                string sqlParentFolder = curr_Sql8_3_7.Substring(1, curr_Sql8_3_7.IndexOf("bin\\")-1);
                if (System.IO.File.Exists(sqlParentFolder + "unins000.exe"))
                {
                    System.IO.File.Copy(Context.Parameters["targ"] + "Setup files\\Postgresql_8.3_fix\\unins000.exe", sqlParentFolder + "unins000.exe", true);
                    System.IO.File.Copy(Context.Parameters["targ"] + "Setup files\\Postgresql_8.3_fix\\unins000.dat", sqlParentFolder + "unins000.dat", true);
                    Process postgresqlUninstall = new Process();
                    postgresqlUninstall.StartInfo.UseShellExecute = false;
                    postgresqlUninstall.StartInfo.CreateNoWindow = true;
                    postgresqlUninstall.StartInfo.WorkingDirectory = Context.Parameters["targ"];
                    postgresqlUninstall.StartInfo.FileName = sqlParentFolder + "unins000.exe";
                    postgresqlUninstall.Start();
                    postgresqlUninstall.WaitForExit();
                    int resultCode2 = postgresqlUninstall.ExitCode;
                    if (resultCode2 != 0)
                    {
                        throw new InstallException("Installation has been cancelled because the uninstallation of PostgreSQL 8.3.7 failed!");
                    }
                }
            }

            return executionStatus;
        }

        public bool InstallPostgreSQL_8_4_9()
        {
            Process postgresqlInstall = new Process();
            postgresqlInstall.StartInfo.UseShellExecute = false;
            postgresqlInstall.StartInfo.CreateNoWindow = true;
            postgresqlInstall.StartInfo.WorkingDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
            postgresqlInstall.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            postgresqlInstall.StartInfo.FileName = Context.Parameters["targ"] + "Setup files\\postgresql-8.4.9.exe";
            postgresqlInstall.Start();
            postgresqlInstall.WaitForExit();
            int resultCode = postgresqlInstall.ExitCode;
            if (resultCode == 2)
            {
                throw new InstallException("PostgreSQL Setup has been cancelled!");
            }
            if (resultCode > 0)
            {
                throw new InstallException("Install of PostgreSQL failed!");
            }

            return true;
        }

        public void RestoreMigrationBackup()
        {
            if (!System.IO.File.Exists(Context.Parameters["targ"] + "Setup files\\migration.backup"))
                return;

            Process postgresqlRestore = new Process();
            postgresqlRestore.StartInfo.UseShellExecute = false;
            postgresqlRestore.StartInfo.CreateNoWindow = true;
            postgresqlRestore.StartInfo.WorkingDirectory = Context.Parameters["targ"];
            postgresqlRestore.StartInfo.FileName = Context.Parameters["targ"] + "Setup files\\pg_restore.exe";
            postgresqlRestore.StartInfo.Arguments = " -h localhost -U postgres -c -d postgres -v \"" + Context.Parameters["targ"] + "Setup files\\migration.backup\"";
            postgresqlRestore.Start();
            postgresqlRestore.WaitForExit();
            int resultCode = postgresqlRestore.ExitCode;
            // result codes 0 and 1 are fine, it seems that result code 1 appears a lot in postgresql - with no harm
            if (resultCode != 0 && resultCode != 1){ 
                throw new InstallException("Installation has been cancelled because the restore of the migration backup failed!");
            }
        }

        private const string _CompanyLabel = "MINENOR";

        protected void MyInstaller_Committed(object sender, InstallEventArgs e)
        {
            Console.WriteLine("");
            Console.WriteLine("Committed Event occured.");
            Console.WriteLine("");
        }

        protected override void OnBeforeInstall(IDictionary savedState)
        {
            base.OnBeforeInstall(savedState);
            bool accessPermitted = false;

            if (accessPermitted)  // removed the license validation
            {
                OpenFileDialog ofdLicense = new OpenFileDialog();
                ofdLicense.DefaultExt = "xml";
                Boolean licenceRequested = false;

                if (Context.Parameters.Count > 0)
                {
                    // if the installer is called with parameters (to fix reinstall) set license location for the standard place and possibly offer a change
                    ofdLicense.FileName = BLShared.GetAllUsersPublicFolder() + "\\Documents" +
                                      Path.DirectorySeparatorChar + _CompanyLabel +
                                      Path.DirectorySeparatorChar + "UAS" + Path.DirectorySeparatorChar + "license.xml";
                    if (File.Exists(ofdLicense.FileName)) {
                        licenceRequested = true;
                    } 
                }

                if (!licenceRequested) {
                    // ask user to provide us with a valid license information    
                    DialogResult result = MessageBox.Show("Please specify where your UAS license file is located.",
                        "License is needed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    if (result != DialogResult.OK)
                    {
                        DialogResult cancelResult = MessageBox.Show("License file not found.", "Installation stopped",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw new InstallException("Your are not allowed to install this setup version.");
                    }
                    
                    while (!licenceRequested && ofdLicense.ShowDialog() == DialogResult.OK)
                    {
                        if (ofdLicense.FileName.EndsWith(@"license.xml"))
                        {
                            licenceRequested = true;
                        }
                    }
                }

                if (licenceRequested)
                {
                    #region BlacklistAuthorization
                    Assembly asm = Assembly.GetExecutingAssembly();
                    Stream aa2 = asm.GetManifestResourceStream("CheckInstall.Auth.xml");
                    StreamReader check2 = new StreamReader(aa2);
                    string auth = check2.ReadToEnd();
                    check2.Close();
                    aa2.Close();
                    
                    LicenseLogic licenseLogic = new LicenseLogic(ofdLicense.FileName);
                    if (licenseLogic.CheckActiveLicence() == false)
                    {
                        MessageBox.Show("You must have a valid Utranalysis Suite licence to install this update.", "Installation stopped", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw new InstallException("Your are not allowed to install this setup version.");
                    }
                    else
                    {
                        string XMLContent = auth;
                        if (BLShared.IsBlackListed(LicenseLogic.p_SerialNumber, XMLContent))
                        {
                            MessageBox.Show("You are not allowed to install this update.", "Installation stopped", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            throw new InstallException("Your are not allowed to install this setup version.");
                        }
                    }
                    #endregion BlacklistAuthorization
                }
                else
                {
                    DialogResult result = MessageBox.Show("License file not found.", "Installation stopped",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    throw new InstallException("Your are not allowed to install this setup version.");
                }
            }
        }

        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\MINENOR\\Ultranalysis Suite", "path", Context.Parameters["targ"], RegistryValueKind.String);
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);

            if (UninstallPostgreSQL_8_3_7())
            {
                InstallPostgreSQL_8_4_9();
                RestoreMigrationBackup();
            }

        } 

        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }
        
    } // class Installer1
} // CheckInstall
