/*
 * Exercises the service's sync calls against the test database: inserting and updating Vorgang
 * records, taking over selected Anforderung fields, and storing an uploaded Vorgang file. Results
 * are checked through direct SQL and the service's own GetVorgang, so the assertions depend on
 * seeded data, such as five existing Vorgang rows with IDs up to 5 and Anforderung rows 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Daten.WebModels;
using Xunit;

namespace ContainerverwaltungService.Tests
{
    public class SyncTests : ServiceTest
    {
        /// <summary>
        /// Builds a new record with fixed customer, address and container IDs; only the request ID
        /// and delivery time change between tests.
        /// </summary>
        private static WebVorgang Neu(int anforderungID, DateTime auslieferung)
        {
            return new WebVorgang { KundenID = 1, AnschriftID = 1, ContainerID = 1, AnforderungID = anforderungID, Menge = 1, DatumAuslieferung = auslieferung };
        }

        [Fact]
        public void SyncVorgaenge_NumbersNewRecordsOnFromTheHighest()
        {
            // With existing IDs up to 5, the two new records are expected to get IDs 6 and 7 in
            // list order.
            int count = Service.SyncVorgaenge(new List<WebVorgang> { Neu(1, new DateTime(2026, 12, 10, 8, 0, 0)), Neu(2, new DateTime(2026, 12, 11, 8, 0, 0)) });

            Assert.Equal(2, count);
            Assert.Equal("2026-12-10 08:00:00", Scalar("SELECT DATE_FORMAT(DatumAuslieferung, '%Y-%m-%d %T') FROM Vorgang WHERE ID = 6"));
            Assert.Equal(2, Scalar("SELECT AnforderungID FROM Vorgang WHERE ID = 7"));
        }

        [Fact]
        public void SyncVorgaenge_DropsUnknownAnforderungAndDuplicates()
        {
            // The 500 ms offset checks that a record differing only in milliseconds is still
            // dropped as a duplicate.
            var doppelt = Neu(1, new DateTime(2026, 12, 1, 10, 0, 0, 500));
            int count = Service.SyncVorgaenge(new List<WebVorgang> { Neu(99, new DateTime(2026, 12, 10, 8, 0, 0)), doppelt });

            // The count is 2 although both records are dropped, so it counts records received, not
            // records inserted.
            Assert.Equal(2, count);
            Assert.Equal(5L, Scalar("SELECT COUNT(*) FROM Vorgang"));
            Assert.Contains("da die Anforderung Nr. 99 nicht existiert", Log());
        }

        [Fact]
        public void SyncVorgaenge_UpdatesOpenRecordSentBackWithPickupDate()
        {
            var v1 = Service.GetVorgang(1);
            v1.DatumAbholung = new DateTime(2026, 12, 12, 9, 30, 0);
            v1.Menge = 2;
            v1.ReferenzAnforderungID = 2;
            var v5 = Service.GetVorgang(5);
            v5.DatumAbholung = new DateTime(2026, 12, 12, 10, 0, 0);
            // Reference 99 names no existing request, so the stored reference is expected to stay
            // 1 while the pickup date is still taken over.
            v5.ReferenzAnforderungID = 99;

            Service.SyncVorgaenge(new List<WebVorgang> { v1, v5 });

            Assert.Equal(2, Scalar("SELECT Menge FROM Vorgang WHERE ID = 1"));
            Assert.Equal(2, Scalar("SELECT ReferenzAnforderungID FROM Vorgang WHERE ID = 1"));
            Assert.Equal(new DateTime(2026, 12, 12, 10, 0, 0), Service.GetVorgang(5).DatumAbholung);
            Assert.Equal(1, Scalar("SELECT ReferenzAnforderungID FROM Vorgang WHERE ID = 5"));
        }

        [Fact]
        public void SyncAnforderungen_TakesOnlyTheFourFieldsOfSynchronisableSignedRequests()
        {
            var a1 = new WebAnforderung { ID = 1, IsSynchronisable = true, Referenz = "NEU", Unterschrift = "sig", UnterschriftFahrer = "fahrer", Bemerkung = "ok", TourID = 3 };
            var a2 = new WebAnforderung { ID = 2, IsSynchronisable = false, Referenz = "NICHT" };

            Service.SyncAnforderungen(new List<WebAnforderung> { a1, a2 });

            // TourID 3 is sent but 1 stays stored, showing that only Referenz, the two signatures
            // and Bemerkung are written.
            Assert.Equal("NEU|sig|fahrer|ok|1", Scalar("SELECT CONCAT_WS('|', Referenz, Unterschrift, UnterschriftFahrer, Bemerkung, TourID) FROM Anforderung WHERE ID = 1"));
            // Record 2 is not synchronisable, so its Referenz stays NULL.
            Assert.Equal(DBNull.Value, Scalar("SELECT Referenz FROM Anforderung WHERE ID = 2"));
        }

        [Fact]
        public void SyncVorgaengeFile_StoresTheFileAndReturnsItsHash()
        {
            // A fresh GUID makes the content unique, so the file search below can only match the
            // file written by this test.
            byte[] file = System.Text.Encoding.UTF8.GetBytes("[{\"ID\":0}]" + Guid.NewGuid());

            byte[] hash = Service.SyncVorgaengeFile(file);

            // The returned value must be the SHA-256 hash of exactly the uploaded bytes.
            Assert.Equal(SHA256.Create().ComputeHash(file), hash);
            Assert.Contains(Directory.GetFiles(Path.Combine(Folder, "Vorgaenge"), "Vorgaenge_*.json"), f => File.ReadAllBytes(f).SequenceEqual(file));
        }
    }
}
