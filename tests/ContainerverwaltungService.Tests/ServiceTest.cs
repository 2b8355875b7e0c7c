/*
 * Base of the tests: each test starts the service in-process through Global's own start, on the
 * MariaDB database that scripts/setup.sh sets up, and begins from the rows of testdata.sql.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using ContainerverwaltungService;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ContainerverwaltungService.Tests
{
    public abstract class ServiceTest
    {
        protected const string Folder = "/var/lib/containerverwaltung";
        protected readonly ContainerService Service = new ContainerService();

        static ServiceTest()
        {
            // Mono reads Properties.Settings from the entry assembly's config file, which a test run
            // lacks; as System.Web does for Web.config, it is pointed at this assembly's app.config.
            typeof(SettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider")
                .GetField("webConfigurationFileMapType", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, typeof(AppConfigFileMap));
        }

        protected ServiceTest()
        {
            Start();
            Sql(File.ReadAllText("testdata.sql"));
        }

        protected static void Start()
        {
            new StartedGlobal().Start();
        }

        protected static void Sql(string sql, params object[] values)
        {
            Scalar(sql, values);
        }

        protected static object Scalar(string sql, params object[] values)
        {
            using (var connection = new MySqlConnection(Global.ConnString))
            using (var command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        protected static string Log()
        {
            string file = Path.Combine(Folder, "Logs", "Log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        private class AppConfigFileMap : ConfigurationFileMap
        {
            public AppConfigFileMap() : base(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
            {
            }
        }

        private class StartedGlobal : Global
        {
            public void Start()
            {
                Application_Start(this, EventArgs.Empty);
            }
        }
    }
}
