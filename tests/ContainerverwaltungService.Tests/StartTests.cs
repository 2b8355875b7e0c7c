/*
 * Checks that service startup builds its connection string from the settings file in the service
 * folder and a row in the Settings table, and that it throws when either is missing. The failure
 * tests change shared state and undo it in finally blocks so later tests still find the file and
 * the row.
 */
using System;
using System.IO;
using Xunit;

namespace ContainerverwaltungService.Tests
{
    public class StartTests : ServiceTest
    {
        [Fact]
        public void Start_BuildsConnectionStringFromConfigFileWithDecryptedPassword()
        {
            Assert.Equal("data source=localhost;initial catalog=containerverwaltung;user id=containerverwaltung;password=Container-2026", Global.ConnString);
        }

        [Fact]
        public void Start_FailsWithoutConfigFile()
        {
            string file = Path.Combine(Folder, "Settings.xml");
            // Renaming instead of deleting keeps the file, so the finally block can move it back.
            File.Move(file, file + ".weg");
            try
            {
                var ex = Assert.Throws<Exception>(() => Start());
                Assert.StartsWith("Konfigurationsdatei in Web-Service-Verzeichnis nicht gefunden!", ex.Message);
            }
            finally
            {
                File.Move(file + ".weg", file);
            }
        }

        [Fact]
        public void Start_FailsWithoutSettingsRow()
        {
            // The path is saved first because the restoring insert writes fixed day and time
            // values and needs only the original path back.
            object pfad = Scalar("SELECT RechnungslaufPfad FROM Settings");
            Sql("DELETE FROM Settings");
            try
            {
                var ex = Assert.Throws<Exception>(() => Start());
                Assert.Equal("Settings für automatische Rechnungslauf wurden nicht gefunden!", ex.Message);
            }
            finally
            {
                Sql("INSERT INTO Settings (RechnungslaufTag, RechnungslaufZeit, RechnungslaufPfad) VALUES (1, '06:00:00', @p0)", pfad);
            }
        }
    }
}
