/*
 * Starts the WinForms application and runs its startup checks in order: cultures, log observers,
 * the license (with a dialog when none is active), a serial-number check against an embedded XML
 * resource, the database settings file and connection, and then the login or login bypass before
 * the main form runs. Each failed check ends startup by exiting or returning, and any exception
 * escaping these steps is caught once at the end of Main, shown to the user, and the log is
 * terminated. Culture choices are kept in static BLShared properties so later code reads the same
 * values. MyHandler has the signature of an unhandled-exception handler and appends the whole
 * exception chain to a text log.
 */
namespace RentaZo {
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Threading;
    using System.Globalization;
    using System.ServiceProcess;
    using System.Security.Permissions;

    using System.Diagnostics;

    using RentaZo;
    using RentaZo.Database;
    using RentaZo.Base_Classes;
    using RentaZo.Base_Classes.XML;
    using RentaZo.Base_Classes.License;
    using RentaZo.Base_Forms;
    using RentaZo.Login;
    using RentaZo.DatabaseSetup;



    internal static class PredMainStart {

        /// <summary>
        /// Builds the log text first and writes it in one call, so a failure while formatting
        /// leaves the file untouched.
        /// </summary>
        private static void MyHandler(object sender, UnhandledExceptionEventArgs args) {
            Exception e = (Exception)args.ExceptionObject;
            // The folder path is fixed under the all-users public folder; FileMode.Append creates
            // the file if it is missing, but the folder must already exist or the FileStream
            // constructor throws.
            string appData = BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UAS\\Log";
            string filterLogFile = appData + "\\generalErrorLog.txt";

            FileStream fs = new FileStream(filterLogFile, FileMode.Append);
            StreamWriter s = new StreamWriter(fs);
            StringBuilder sb = new StringBuilder();
            // Walks from the outer exception down through each InnerException, so the file lists
            // the outermost exception first and the root cause last.
            for (; e != null; e = e.InnerException) {
                sb.AppendLine("Exception type: " + e.GetType().FullName);
                sb.AppendLine("Message       : " + e.Message);
                sb.AppendLine("Stacktrace:");
                sb.AppendLine(e.StackTrace);
                sb.AppendLine();
            }

            s.Write(sb.ToString());
            // Closing the StreamWriter flushes the text and also closes the underlying FileStream.
            s.Close();
        }

        [STAThread]
        static void Main() {
            // Declared outside the try so the catch and finally blocks can tell whether
            // Log.Instance was reached before a failure.
            Log log = null;

            try {
                // Save the default current culture
                BLShared.PCCulture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();

                // Start the application 
                if (BLShared.StartConfigurations != null) {
                    // A stored culture ID sets both the formatting and UI cultures to that
                    // culture; without one, formatting keeps the thread's culture and the UI uses
                    // BLShared.DefaultCulture.
                    if (BLShared.StartConfigurations.CultureID.HasValue) {
                        BLShared.CurrentCulture = new CultureInfo(BLShared.StartConfigurations.CultureID.Value);
                        BLShared.CurrentUICulture = BLShared.CurrentCulture;
                    } else {
                        BLShared.CurrentCulture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                        BLShared.CurrentUICulture = BLShared.DefaultCulture;
                    }
                } else {
                    BLShared.CurrentCulture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                    BLShared.CurrentUICulture = BLShared.DefaultCulture;
                }
                // Whichever branch ran above, the UI culture ends up as the culture named "no",
                // both in BLShared and on the thread.
                BLShared.CurrentUICulture = new CultureInfo("no");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("no");

                // Both calls must come before any window is created;
                // SetCompatibleTextRenderingDefault throws once the first window exists, and the
                // license dialog below is the first one.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                log = Log.Instance;

                Logger.FileLogger fileLogger = new Logger.FileLogger();
                Logger.DebugLogger debugLogger = new Logger.DebugLogger();
                Logger.SplashLogger splashLogger = new Logger.SplashLogger();

                // Every message passed to LogMsg is delivered to all three registered observers.
                log.RegisterObserver(debugLogger);
                log.RegisterObserver(fileLogger);
                log.RegisterObserver(splashLogger);
                log.LogMsg("Starting application.", Log.Level.Verbose);

                log.LogMsg("Checking license information.", Log.Level.SplashMessage);
                LicenseLogic license = new LicenseLogic();
                if (!license.CheckActiveLicence()) {
                    log.LogMsg("No valid software license.", Log.Level.Warning);


                    // Shown only when no license is active at startup.
                    LicenceForm licenceForm = new LicenceForm();
                    licenceForm.ShowLanguageList = false;

                    DialogResult dresult = licenceForm.ShowDialog();
                    // Cancel and Ignore both skip the checks below, and Main goes on to the test
                    // after this block, which decides whether startup continues.
                    if (dresult == DialogResult.Cancel) {
                        log.Terminate();
                        Application.Exit();
                        Application.DoEvents();
                    } else if (dresult != DialogResult.Ignore) {
                        if (BLShared.IsTrialMode) {
                            log.LogMsg("No valid software license provided. running as trial mode.", Log.Level.Verbose);
                        } else {
                            // After CheckForValidLicence the active state is read again; if it is
                            // still inactive the process is ended.
                            license.CheckForValidLicence();
                            if (!license.CheckActiveLicence()) {
                                MessageBox.Show("No valid software license active.",
                                                 "License warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // No Application.Run has started on this thread yet, so
                                // MessageLoop is false here and the else branch ends the process
                                // through Environment.Exit with code 1.
                                if (Application.MessageLoop) {
                                    // WinForms app
                                    log.Terminate();
                                    Application.Exit();
                                } else {
                                    // Console app
                                    log.Terminate();
                                    SecurityPermission permission1 = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                    // Demand throws a SecurityException if the callers lack
                                    // unmanaged-code permission; that exception reaches the outer
                                    // catch instead of exiting.
                                    permission1.Demand();
                                    Environment.Exit(1);
                                }
                            }
                        }
                    }
                }


                // With neither an active license nor trial mode, nothing below runs and Main falls
                // through to the finally block.
                if (license.CheckActiveLicence() || BLShared.IsTrialMode) {
                    // The serial-number check runs only for an active license, not in trial mode.
                    if (license.CheckActiveLicence()) {
                        // License Ok ;
                        Assembly thisExe;
                        thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                        // The resource name must match the embedded file's namespace-qualified
                        // name; if no such resource exists the stream is null and the StreamReader
                        // constructor throws into the outer catch.
                        System.IO.Stream file = thisExe.GetManifestResourceStream("RentaZo.Resources.Auth.xml");
                        System.IO.StreamReader sr = new System.IO.StreamReader(file);
                        string XMLSTR = sr.ReadToEnd();
                        sr.Close();
                        file.Close();

                        if (BLShared.IsBlackListed(LicenseLogic.p_SerialNumber, XMLSTR)) {
                            MessageBox.Show("You are not allowed to use this UAS version.\n" +
                                             "Please contact your dealer to extend your support contract.",
                                             "License warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            if (Application.MessageLoop) {
                                // WinForms app
                                log.Terminate();
                                Application.Exit();
                            } else {
                                // Console app
                                log.Terminate();
                                SecurityPermission permission1 = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                permission1.Demand();
                                Environment.Exit(1);
                            }
                        }
                    }

                    // Check database setup
                    log.LogMsg("Checking database information.", Log.Level.SplashMessage);

                    // A missing settings file means the database has never been configured; the
                    // setup form runs in its own message loop and the application then exits on
                    // both outcomes, so the new settings are used only on the next start.
                    if (!File.Exists(XMLAppConfig.m_FileName)) {
                        MessageBox.Show("Please initialize the database parameters.", "Database Settings",
                                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                        log.LogMsg("Database parameters are not initialized.", Log.Level.Verbose);

                        DatabaseSetup.frmDbSetup frm = new RentaZo.DatabaseSetup.frmDbSetup();
                        Application.Run(frm);

                        // The two branches differ only in the logged message; both terminate the
                        // log and return.
                        if (frm.CurrentStatus == BLShared.UIStatus.Completted) {
                            log.LogMsg("Database setup correctly with given parameters. Restart the application.", Log.Level.Verbose);
                            log.Terminate();
                            Application.Exit();
                            Application.DoEvents();
                            return;
                        } else {
                            log.LogMsg("No correct database setup with given parameters. Exiting application.", Log.Level.Verbose);
                            log.Terminate();
                            Application.Exit();
                            Application.DoEvents();
                            return;
                        }
                    } else {
                        // The connection is checked only after CreateDatabase, and checked a
                        // second time if MovePublicSchemaToDefault reports that it moved the
                        // schema.
                        DAShared.CreateDatabase();
                        try {
                            log.LogMsg("Checking database connection.", Log.Level.SplashMessage);
                            DAShared.CheckDatabaseIsReady();
                            BLShared.ReadCurrentVersion();
                            if (BLShared.MovePublicSchemaToDefault())
                            {
                                log.LogMsg("Moved public schema to default during start.", Log.Level.Verbose);
                                log.LogMsg("Checking database connection after moving public schema to default.", Log.Level.SplashMessage);
                                DAShared.CheckDatabaseIsReady();
                            }
                        } catch (DBUsedException dbUsdEx) {
                            MessageBox.Show(dbUsdEx.Message);
                            if (Application.MessageLoop) {
                                log.Terminate();
                                Application.Exit();
                            } else {
                                log.Terminate();
                                SecurityPermission permission1 = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                permission1.Demand();
                                Environment.Exit(1);
                            }
                            return;
                        } catch (Exception dbEx) {
                            log.LogMsg("Cannot connect to database: " + dbEx.Message, Log.Level.Error);
                            MessageBox.Show("Can not connect to the database. Please verify the database settings",
                                             "Database Exception", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            frmDbSetup frm = new RentaZo.DatabaseSetup.frmDbSetup();
                            Application.Run(frm);

                            if (frm.CurrentStatus == BLShared.UIStatus.Completted) {
                                if (Application.MessageLoop) {
                                    log.Terminate();
                                    Application.Exit();
                                } else {
                                    log.Terminate();
                                    SecurityPermission permission1 = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                    permission1.Demand();
                                    Environment.Exit(1);
                                }
                                return;
                            }

                            if (Application.MessageLoop) {
                                log.Terminate();
                                Application.Exit();
                            } else {
                                log.Terminate();
                                SecurityPermission permission1 = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                permission1.Demand();
                                Environment.Exit(1);
                            }
                            return;
                        }
                    }

                    try {
                        // IsPossibleToByPass decides whether the login dialog is shown; both
                        // branches save the start configuration and apply the culture before the
                        // main form is built.
                        if (!frmLogin.IsPossibleToByPass()) {
                            log.LogMsg("Authenticate user login.", Log.Level.SplashMessage);

                            frmLogin frm = new frmLogin();
                            frm.ShowDialog();

                            // IsLoginSucess is read after the modal dialog has closed.
                            if (frm.IsLoginSucess) {

                                // Saves the configuration before SetCulture, and SetCulture runs
                                // before MainForm is constructed, so the form is created under the
                                // final cultures.
                                BLShared.SaveStartConfiguration();
                                SetCulture();

                                log.LogMsg("login succeeded.", Log.Level.SplashMessage);
                                MainForm mainForm = new MainForm();

                                mainForm.WindowState = FormWindowState.Minimized;
                                mainForm.Text = "Ultranalysis Suite";
                                // LoadUserLicenceString is called once to test for an empty value
                                // and again for the text; the title gets the suffix only when the
                                // value is non-empty.
                                if (license.LoadUserLicenceString() != string.Empty) {
                                    mainForm.Text += " Licensed to " + license.LoadUserLicenceString();
                                }

                                // Blocks until the main form closes, after which the finally block
                                // terminates the log.
                                Application.Run(mainForm);
                            } else {
                                log.LogMsg("login failed.", Log.Level.SplashMessage);

                                if (Application.MessageLoop) {
                                    log.Terminate();
                                    Application.Exit();
                                } else {
                                    log.Terminate();
                                    SecurityPermission permission1 = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                    permission1.Demand();
                                    Environment.Exit(1);
                                }
                                return;
                            }
                        } else {
                            // Show the main form while the login is bypassed.
                            BLShared.SaveStartConfiguration();
                            SetCulture();

                            MainForm mainForm = new MainForm();

                            mainForm.WindowState = FormWindowState.Minimized;
                            mainForm.Text = "Ultranalysis Suite";
                            if (license.LoadUserLicenceString() != string.Empty) {
                                mainForm.Text += " Licensed to " + license.LoadUserLicenceString();
                            }

                            Application.Run(mainForm);
                        }
                    } catch (Exception exp) {
                        // Passes any exception from the login or main-form stage to the outer
                        // catch, which logs it and shows it.
                        throw exp;
                    }
                }
            } catch (Exception ex) {
                // log stays null when the failure happened before Log.Instance was assigned, so
                // only the message box is shown then.
                if (log != null) {
                    log.LogMsg(ex.Message, Log.Level.Error);
                }
                MessageBox.Show("Error - " + ex.Message.ToString() + "\n\n Application will exit.", "Application Error");
                return;
            } finally {
                // Runs on every exit from the try, including the returns above, so Terminate can
                // be called after an earlier Terminate on the same path.
                if (log != null) {
                    log.Terminate();
                }
            }
        }


        /// <summary>
        /// Reads the stored layout settings, then takes the formatting culture from the thread and
        /// sets the UI culture to the culture named "no". If anything throws, the same thread UI
        /// culture is set, but BLShared.CurrentUICulture keeps its previous value.
        /// </summary>
        private static void SetCulture() {
            try {
                BLShared.ReadLayoutSettings();
                // Set the current culture for common components
                BLShared.CurrentCulture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                BLShared.CurrentUICulture = new CultureInfo("no");
                System.Threading.Thread.CurrentThread.CurrentUICulture = BLShared.CurrentUICulture;
            } catch (Exception) {
                BLShared.CurrentCulture = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("no");
            }
        }
    }
}
