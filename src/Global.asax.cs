/*
 * Starts the web service by reading file paths from the application settings, loading an external
 * configuration file for the database server, catalog, user and encrypted password, and building
 * the connection string from those values. It then opens the database once through Entity
 * Framework and keeps the first Settings row in a static field. That row drives the weekly
 * invoicing timer: SheduleRechnungslauf computes the delay to the configured weekday and time, and
 * the Elapsed handler runs the invoicing and calls SheduleRechnungslauf again. All state is static
 * and shared by every request.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Web;
using System.Web.SessionState;
using System.ServiceModel.Activation;
using Configuration;
using System.Timers;
using Daten;
using Configuration.Models;

namespace ContainerverwaltungService {
    public class Global : System.Web.HttpApplication {


        #region PRIVATE PROPERTIES

        // Encryption PW and Config Setttings

        private static string DbEncryptionPassword = "<DB_ENCRYPTION_PASSWORD>";

        /// <summary>
        /// Filled by InitWS from the external file and read only there.
        /// </summary>
        private static Config Config;
        /// <summary>
        /// Set by TestDBVerbindung from the first database row and read by the scheduler and the
        /// timer handler, which also keeps the time of each run in it; it is null when the table is
        /// empty.
        /// </summary>
        private static Daten.Settings Settings;

        /// <summary>
        /// These four fields stay empty until InitWS runs, so ConnString is only usable after that.
        /// </summary>
        private static string _ip = "";
        private static string _database = "";
        private static string _user = "";
        private static string _passw = "";

        // Logser konfigurieren
        public static string _logsFilePath = "";

        public static string _vorgaengeFilePath = "";

        // Rechnungslauf konfigurieren
        private static System.Timers.Timer _timer = null;
        // Timer anhalten wenn er bereits aktiv ist
        private static bool _isRLTimerAktiv = false;

        #endregion




        #region PRIVATE METHODS

        protected void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup
            InitWS();
            // This must follow InitWS, because the connection string it uses is built from the
            // fields InitWS sets.
            TestDBVerbindung();

            // Throwing here fails application start, so the service never runs without a Settings
            // row.
            if (Settings == null) throw new Exception("Settings für automatische Rechnungslauf wurden nicht gefunden!");
        }

        protected void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown

        }

        /// <summary>
        /// Rebuilt on every read from the static fields, in the form MariaDB's driver takes.
        /// </summary>
        public static string ConnString
        {
            get
            {
                return @"data source=" + _ip + ";initial catalog=" + _database + ";user id=" + _user + ";password=" + _passw;
            }
        }



        /// <summary>
        /// Only one timer runs at a time: while _timer is set, calls to this method do nothing;
        /// timer_Elapsed clears it to plan the next run.
        /// </summary>
        public static void SheduleRechnungslauf()
        {
            if (_timer == null)
            {
                try
                {
                    // Timer initialisieren
                    Utils.Logger.LogMessage("Initialisieren Rechnungslauf", _logsFilePath);
                    DateTime now = DateTime.Now;
                    int weekday = Settings.RechnungslaufTag;
                    // Example: today is Wednesday and RechnungslaufTag is 1 (Monday), so
                    // GetNextWeekday adds 5 days; if today is already the run day it adds 0 and
                    // nextRL is today at the configured time.
                    DateTime nextRLDay = GetNextWeekday(DateTime.Today, (DayOfWeek)weekday);
                    int hour = Settings.RechnungslaufZeit.Hours;
                    int minute = Settings.RechnungslaufZeit.Minutes;
                    DateTime nextRL = new DateTime(nextRLDay.Year, nextRLDay.Month, nextRLDay.Day, hour, minute, 0, 0);
                    Utils.Logger.LogMessage("Nächster Rechnungslauf wird am " + nextRL.ToString() + " automatisch ausgeführt", _logsFilePath);

                    double tickTime = 0;
                    // Because nextRLDay is never before today, now can only be later than nextRL
                    // when the run day is today and its time has passed.
                    if (now > nextRL)
                    {
                        // Hinweis: Wenn die Uhrzeit für den Rechnungslauf vorbei ist, dann soll er in 1000 Millisekunden ausgeführt werden
                        DateTime? rlLastRun = Settings.RechnungslaufLastRun;
                        if (rlLastRun != null)
                        {
                            // wenn der Rechnungslauf bereits ausgeführt wurde in dieser Woche -> Rechnungslauf erst in nächster Woche ausführen
                            if (((now - rlLastRun)?.TotalDays ?? 999) < 7)
                            {
                                // Example: the last run was 2 days ago, so this week's run is done
                                // and the timer targets the same weekday and time one week later.
                                nextRL = nextRL.AddDays(7);
                                tickTime = (nextRL - DateTime.Now).TotalMilliseconds;
                            }
                            else tickTime = 1000;
                        }
                        else tickTime = 1000;
                    }
                    else
                    {
                        tickTime = (nextRL - DateTime.Now).TotalMilliseconds;
                    }

                    // Example: 1 day, 2 hours, 3 minutes and 4 seconds formats as
                    // 01Tage:02Std:03Min:004Sek.
                    TimeSpan time = TimeSpan.FromMilliseconds(tickTime);
                    string rlTime = string.Format("{0:D2}Tage:{1:D2}Std:{2:D2}Min:{3:D3}Sek", time.Days, time.Hours, time.Minutes, time.Seconds);
                    Utils.Logger.LogMessage("Start Timer - Rechnungslauf wird in " + rlTime + " ausgeführt", _logsFilePath);
                    _timer = new System.Timers.Timer(tickTime);
                    _timer.Elapsed += timer_Elapsed;
                    _timer.Start();
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown; if the timer was not yet created, _timer
                    // stays null and a later call starts over.
                    Utils.Logger.LogMessage("Exception in ScheduleRechnungslauf()", _logsFilePath);
                    Utils.Logger.LogException(ex, _logsFilePath);
                }
            }
        }

        /// <summary>
        /// Example: start is a Friday (5) and day is Monday (1), so (1 - 5 + 7) % 7 = 3 days later;
        /// the same weekday gives 0.
        /// </summary>
        public static DateTime GetNextWeekday(DateTime start, DayOfWeek day)
        {
            // The (... + 7) % 7 ensures we end up with a value in the range [0, 6]
            int daysToAdd = ((int)day - (int)start.DayOfWeek + 7) % 7;
            return start.AddDays(daysToAdd);
        }

        private static void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A System.Timers.Timer repeats by default, so it is stopped first to keep the same
            // interval from firing again during the run.
            _timer.Stop();
            Utils.Logger.LogMessage("Starte Rechnungslauf", _logsFilePath);
            // Runs on a thread pool thread rather than a request, using the connection string and
            // the output path from the Settings row loaded at startup.
            Daten.Helpers.RechnungslaufHelper.RunRechnungslauf(ConnString, Global.Settings.RechnungslaufPfad);
            // The run of this week is kept in the loaded Settings and the timer is cleared, so that
            // SheduleRechnungslauf plans the next run one week later.
            Global.Settings.RechnungslaufLastRun = DateTime.Now;
            _timer = null;
            SheduleRechnungslauf();
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started

        }

        protected void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends.            
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.
        }


        /// <summary>
        /// Reads the three paths first so logging works even if the config file check below throws
        /// and aborts startup.
        /// </summary>
        private void InitWS()
        {
            string configLocation = Properties.Settings.Default.ConfigFilePath;
            _logsFilePath = Properties.Settings.Default.LogFilePath;
            _vorgaengeFilePath = Properties.Settings.Default.VorgaengeFilePath;

            if (!File.Exists(configLocation))
            {
                throw new Exception($"Konfigurationsdatei in Web-Service-Verzeichnis nicht gefunden!{Environment.NewLine}Pfad: {configLocation}");
            }
            Config = ConfigurationManager.LoadConfiguration(configLocation);
            _ip = Config.GetString("DbServer");
            _database = Config.GetString("DbDatabase");
            _user = Config.GetString("DbUser");

            // The password is decrypted only when one is configured; otherwise _passw keeps its
            // empty value.
            if (!string.IsNullOrEmpty(Config.GetString("DbPassword")))
                _passw = Daten.TripleDES.Decrypt(Config.GetString("DbPassword"), DbEncryptionPassword);
        }

        private void TestDBVerbindung()
        {
            using (ContainerverwaltungEntities db = new ContainerverwaltungEntities())
            {
                // The connection string is replaced before the first query so the context uses the
                // server and credentials from the external file; a failed connection throws out of
                // Application_Start.
                db.Database.Connection.ConnectionString = ConnString;
                Daten.Kunde testKunde = db.Kunde.FirstOrDefault();

                // FirstOrDefault yields null on an empty table, which Application_Start then
                // rejects.
                Settings = db.Settings.FirstOrDefault();
            }
        }


        #endregion
    }

}
