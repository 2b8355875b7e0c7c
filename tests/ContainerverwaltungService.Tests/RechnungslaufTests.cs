/*
 * Tests the invoicing run through the service's scheduling and through RechnungslaufHelper
 * directly: which Vorgänge reach the file, which are flagged invoiced, and that a second run finds
 * none.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Daten.Helpers;
using Xunit;

namespace ContainerverwaltungService.Tests
{
    public class RechnungslaufTests : ServiceTest
    {
        [Fact]
        public void ScheduleRechnungslauf_RunsAtOnceWhenTodaysTimeHasPassedAndItNeverRan()
        {
            string pfad = (string)Scalar("SELECT RechnungslaufPfad FROM Settings");
            // Today as the day and midnight as the time, with LastRun left as testdata.sql has it,
            // so today's time has passed and the run is due at once.
            Sql("UPDATE Settings SET RechnungslaufTag = @p0, RechnungslaufZeit = '00:00:00'", (int)DateTime.Today.DayOfWeek);
            Start();
            var before = Directory.GetFiles(pfad);
            int logLength = Log().Length;

            Service.ScheduleRechnungslauf();
            // Waits up to 60 × 500 ms, 30 s, for the log line planning next week's run, which is
            // written after the run itself.
            for (int i = 0; i < 60 && !Log().Substring(logLength).Contains("Rechnungslauf wird in 06Tage:"); i++) Thread.Sleep(500);

            string[] lines = File.ReadAllLines(Directory.GetFiles(pfad).Except(before).Single());
            Assert.Equal(new[] { "Müller GmbH", "Schmidt AG" }, lines.Skip(1).Select(l => l.Split(';')[0]));
            Assert.Contains("Rechnungslauf wird in 00Tage:00Std:00Min:001Sek ausgeführt", Log().Substring(logLength));
            // After the run the next one is planned a week later.
            Assert.Contains("Rechnungslauf wird in 06Tage:", Log().Substring(logLength));
        }

        [Fact]
        public void RunRechnungslauf_TakesFinishedNotInvoicedVorgaengeOnce()
        {
            string pfad = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

            RechnungslaufHelper.RunRechnungslauf(Global.ConnString, pfad);

            string[] lines = File.ReadAllLines(Directory.GetFiles(pfad).Single());
            Assert.Equal(new[]
            {
                "Kunde;Vorgang;Artikel/Container;Menge;Auslieferung;Abholung",
                "Müller GmbH;2;Altpapier;5;02.12.2026 09:00;03.12.2026 09:00",
                "Schmidt AG;3;C-001;1;02.12.2026 11:00;04.12.2026 12:00",
            }, lines);
            // Vorgang 4 is not in the file but is flagged: it was invoiced before and stays so.
            Assert.Equal("2,3,4", Scalar("SELECT GROUP_CONCAT(ID ORDER BY ID) FROM Vorgang WHERE Abgerechnet"));
            Assert.True((DateTime)Scalar("SELECT RechnungslaufLastRun FROM Settings") > DateTime.Now.AddMinutes(-1));

            // The file name has one-second resolution, so without this wait the second run could
            // overwrite the first file.
            Thread.Sleep(1000);
            RechnungslaufHelper.RunRechnungslauf(Global.ConnString, pfad);
            // The newest file sorts last because its name holds the timestamp; it has only the
            // header line, so nothing is invoiced twice.
            Assert.Single(File.ReadAllLines(Directory.GetFiles(pfad).Max()));
            Directory.Delete(pfad, true);
        }
    }
}
