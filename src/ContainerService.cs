using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Data.Entity;
using Daten.WebModels;
using Utils;

namespace ContainerverwaltungService
{
    public class ContainerService : IContainerService
    {
        #region IContainerService Members

        #region GET TourenApp

        #region Stammdaten

        public List<WebKunde> GetKundenList()
        {
            List<WebKunde> ret = new List<WebKunde>();

            // Retrieving Kunde
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                // Every context gets its connection string replaced before first use, so all
                // queries go to the database named in Global.ConnString.
                entities.Database.Connection.ConnectionString = Global.ConnString;

                var kundenList = (from i in entities.Kunde
                                  where (!i.Inaktiv)
                                  select i).ToList();

                foreach (var kunde in kundenList)
                {
                    ret.Add(new WebKunde(kunde));
                }
            }
            return ret;
        }


        public WebKunde GetKunde(int id)
        {
            WebKunde ret = null;

            // Retrieving Kunde
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                var kunde = (from i in entities.Kunde
                             where (i.ID == id)
                             select i).FirstOrDefault();

                // An unknown ID returns null rather than throwing. GetContainer and GetVorgang do
                // the same.
                if (kunde != null)
                    ret = new WebKunde(kunde);
            }
            return ret;
        }

        public List<WebContainer> GetContainerList()
        {
            List<WebContainer> ret = new List<WebContainer>();

            // Retrieving Container
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                var containers = (from i in entities.Container
                                  where (!i.Inaktiv)
                                  select i).ToList();

                foreach (var container in containers)
                {
                    ret.Add(new WebContainer(container));
                }
            }
            return ret;
        }

        public List<WebContaineraktion> GetContaineraktionenList()
        {
            List<WebContaineraktion> ret = new List<WebContaineraktion>();

            // Retrieving Containeraktionen
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                // Helper actions are left out of the list sent to the app.
                var containeraktionen = (from i in entities.Containeraktion
                                  where (!i.IsHilfaktion)
                                  select i).ToList();

                foreach (var containeraktion in containeraktionen)
                {
                    ret.Add(new WebContaineraktion(containeraktion));
                }
            }
            return ret;
        }

        public List<WebVernichtungsgrad> GetVernichtungsgradList()
        {
            List<WebVernichtungsgrad> ret = new List<WebVernichtungsgrad>();

            // Retrieving Vernichtungsgrad
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                var vernichtungsgrade = entities.Vernichtungsgrad.ToList();

                foreach (var vernichtungsgrad in vernichtungsgrade)
                {
                    ret.Add(new WebVernichtungsgrad(vernichtungsgrad));
                }
            }
            return ret;
        }

        public List<WebSchicht> GetSchichtenList()
        {
            List<WebSchicht> ret = new List<WebSchicht>();

            // Retrieving Schichten
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                var schichten = entities.Schicht.ToList();

                foreach (var schicht in schichten)
                {
                    ret.Add(new WebSchicht(schicht));
                }
            }
            return ret;
        }

        public List<WebArtikel> GetArtikelList()
        {
            List<WebArtikel> ret = new List<WebArtikel>();

            // Retrieving Artikel
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                // Only articles flagged Manuell are sent to the app.
                var artikelListe = (from i in entities.Artikel
                             where (i.Manuell)
                             select i).ToList();

                foreach (var a in artikelListe)
                {
                    ret.Add(new WebArtikel(a));
                }
            }
            return ret;
        }

        public WebContainer GetContainer(int id)
        {
            WebContainer ret = null;

            // Retrieving Container
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                var container = (from i in entities.Container
                                 where (i.ID == id)
                                 select i).FirstOrDefault();

                if (container != null)
                    ret = new WebContainer(container);
            }

            return ret;
        }

        public List<WebAnschrift> GetAnschriftenList()
        {
            List<WebAnschrift> ret = new List<WebAnschrift>();

            // Retrieving Anschriften
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                // Kunde is loaded eagerly because WebAnschrift is built after the query runs and
                // must not rely on lazy loading.
                var anschriften = (from i in entities.Anschrift.Include("Kunde")
                                      where (!i.Inaktiv && i.IsLieferanschrift)
                                      select i).ToList();


                ret = anschriften.ConvertAll(new Converter<Daten.Anschrift, WebAnschrift>(AnschriftToWebAnschriftConverter));
            }
            return ret;
        }

        WebAnschrift AnschriftToWebAnschriftConverter(Daten.Anschrift input)
        {
            return new WebAnschrift(input);
        }

        public List<WebAnforderung> GetAnforderungenList()
        {
            List<WebAnforderung> ret = new List<WebAnforderung>();

            // Retrieving Anforderungen
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                // Only orders already assigned to a tour are sent. The includes load customer,
                // container type, action, destruction grade and article in one query, because the
                // context is disposed before WebAnforderung is built.
                var entries = (from i in entities.Anforderung.Include("Anschrift.Kunde").Include("Anforderungsitems.Containertyp").Include("Anforderungsitems.Containeraktion").Include("Anforderungsitems.Vernichtungsgrad").Include("Anforderungsitems.Artikel")
                              where (i.TourID!=null) //wird erst auf der website gemacht
                              select i).ToList();


                ret = entries.ConvertAll(new Converter<Daten.Anforderung, WebAnforderung>(AnforderungToWebAnforderungConverter));
            }
            return ret;
        }

        WebAnforderung AnforderungToWebAnforderungConverter(Daten.Anforderung input)
        {
            return new WebAnforderung(input);
        }

        public List<WebWiederkehrendeAnforderung> GetWiederkehrendeAnforderungenList()
        {
            List<WebWiederkehrendeAnforderung> ret = new List<WebWiederkehrendeAnforderung>();

            // Retrieving WiederkehrendeAnforderungen
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                var entries = (from i in entities.WiederkehrendeAnforderung.Include("Anschrift.Kunde")
                               select i).ToList();

                ret = entries.ConvertAll(new Converter<Daten.WiederkehrendeAnforderung, WebWiederkehrendeAnforderung>(WiederkehrendeAnforderungToWebWiederkehrendeAnforderungConverter));
            }
            return ret;
        }

        WebWiederkehrendeAnforderung WiederkehrendeAnforderungToWebWiederkehrendeAnforderungConverter(Daten.WiederkehrendeAnforderung input)
        {
            return new WebWiederkehrendeAnforderung(input);
        }

        public List<WebTour> GetTourenList()
        {
            List<WebTour> ret = new List<WebTour>();

            // Retrieving Tour
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                DateTime today = DateTime.Now.Date;
                DateTime yesterday = today.AddDays(-1);

                // Tours from yesterday onward are sent, by calendar day in server local time.
                // TruncateTime keeps the date comparison inside SQL.
                var entries = (from i in entities.Tour
                               where (DbFunctions.TruncateTime(i.Datum) >= yesterday.Date)
                               select i).ToList();


                ret = entries.ConvertAll(new Converter<Daten.Tour, WebTour>(TourToWebTourConverter));
            }
            return ret;
        }
        WebTour TourToWebTourConverter(Daten.Tour input)
        {
            return new WebTour(input);
        }

        #endregion

        #region Vorgänge

        public List<WebVorgang> GetOffeneVorgaenge()
        {
            List<WebVorgang> ret = new List<WebVorgang>();

            // Retrieving Vergang
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                // A record is open as long as it has no pickup date.
                var vorgaenge = (from i in entities.Vorgang
                                 where (!i.DatumAbholung.HasValue)
                                 select i).ToList();

                foreach (var v in vorgaenge)
                {
                    ret.Add(new WebVorgang(v));
                }
            }
            return ret;
        }

        public WebVorgang GetVorgang(int id)
        {
            WebVorgang ret = null;

            // Retrieving Vorgang
            using (var entities = new Daten.ContainerverwaltungEntities())
            {
                entities.Database.Connection.ConnectionString = Global.ConnString;

                var v = (from i in entities.Vorgang
                         where (i.ID == id)
                         select i).FirstOrDefault();

                if (v != null)
                    ret = new WebVorgang(v);
            }
            return ret;
        }
        #endregion

        #endregion

        #region POST TourenApp
        static object locker = new object();
        
        /// <summary>
        /// Die bereits vorhandene Synchronisationslogik (zur Neunummerierung der Vorgangsnummer) in den Service verpflanzt, zusätzlich werden Prüfungen zur 
        /// Vermeidung leerer oder doppelter Datensätzen hinzugefügt (2019-10-01)
        /// Weitere Erklärung: Der erste Anlauf vom 30. September 2019 war leider nicht erfolgreich. Die Nummerierung der Vorgangsnummer schlug nach 
        /// Online-Abgabe wegen der nicht synchronisierten SQLite-Datenbank schlag. Außerdem war die versuchte Lösung auf einer Verordnung der WebVorgang-Klasse 
        /// basierend, so dass die zusätzlichen Informationen nicht synchronisiert wurden.
        /// </summary>
        /// <param name="vorgaenge">Zurückgelieferte Vorgänge</param>
        /// <returns>Anzahl der synchronisierten Vorgänge</returns>
        public int SyncVorgaenge(List<WebVorgang> vorgaenge)
        {
            // The whole sync runs under one static lock, so concurrent uploads cannot both read
            // the same maximum ID and hand out overlapping numbers. The lock covers this
            // instance's callers in this process only; other writers to the Vorgang table are not
            // held off.
            lock (locker)
            {
                // New records get IDs counted on from the current maximum. With IDs 1..41 stored,
                // the first insert gets 42, the next 43. An empty table starts at 1.
                int nextId = 0;
                // Ermitteln der höchsten verfügbaren Vorgangsnummer
                using (var entities = new Daten.ContainerverwaltungEntities())
                {
                    entities.Database.Connection.ConnectionString = Global.ConnString;

                    if (entities.Vorgang.Any())
                        nextId = entities.Vorgang.Max(i => i.ID);

                    nextId++;
                }

                // Each record is saved in its own context and its own try block, so one failing
                // record is logged and skipped while the rest still go through. A record whose save
                // fails has still used up its number.
                foreach (var v in vorgaenge)
                {
                    try
                    {
                        // Verarbeitung der einzelnen WebVorgang-Objekte des JSONs
                        using (var entities = new Daten.ContainerverwaltungEntities())
                        {
                            entities.Database.Connection.ConnectionString = Global.ConnString;

                            var vorgang = entities.Vorgang.Where(i => i.ID == v.ID).FirstOrDefault();                            

                            // Only an open server record (no pickup date yet) that comes back with
                            // a pickup date is updated. Any other record with a known ID falls to
                            // the insert branch, where a nonzero ID blocks the insert, so the
                            // record is silently ignored.
                            if (vorgang != null && !vorgang.DatumAbholung.HasValue && v.DatumAbholung.HasValue)
                            {                                
                                // Fall1: Vorgang wurde bereits auf dem Server vorhanden: Datensatz auf dem Server wurde vom Anwender mit Daten des zurück gelieferten JSON überschrieben
                                vorgang.SetPropertiesFromWebVorgang(v);

                                // The reference is copied only when that Anforderung exists on the
                                // server, so a reference the server does not know never overwrites
                                // the stored value.
                                if (v.ReferenzAnforderungID!=null)
                                {
                                    // Wenn eine Referenzanforderung im zurückgelieferten Vorgang-Datensatz hinterlegt wurde, aber diese auf dem Server noch nicht vorhanden ist wird der Wert im Server-Datensatz nicht überschrieben (2019-10-25)
                                    var anforderungSrv = entities.Anforderung.Where(i => i.ID == v.ReferenzAnforderungID).FirstOrDefault();

                                    if (anforderungSrv != null)
                                    {
                                        vorgang.ReferenzAnforderungID = v.ReferenzAnforderungID;
                                    }
                                }

                            }
                            else
                            {
                                // Fall2: Es ist ein reiner INSERT
                                // (allerdings wird zuvor die ID neu nummeriert)

                                // kein reiner INSERT bei bereits ausgelieferten Vorgängen (hat den Hintergrund, dass bereits einmal eine synchronisierten Abgabe fehlschlug, die dann doppelt eingetragen wurde) (2019-10-18)
                                // Wenn die Anforderung-Ref-Nr nicht existiert wird der Vorgang NICHT angelegt (2019-10-26, r683)

                                if(v.ID==0  && !IstDoppelt(v, entities))
                                { 
                                    // A new record is stored only if its Anforderung exists on the
                                    // server. Otherwise it is logged and dropped.
                                    var anforderung = entities.Anforderung.Where(i => i.ID == v.AnforderungID).FirstOrDefault();

                                    if (anforderung != null)
                                    {
                                        //nur echte Anforderungen sollen synchronisiert werden
                                        // Fall2: Es ist ein reiner INSERT
                                        // (allerdings wird zuvor die ID neu nummeriert)
                                        Daten.Vorgang newVorgang = new Daten.Vorgang(nextId, v);
                                        // nextId is raised only after a record is actually added.
                                        // Dropped or duplicate records use no number, so the
                                        // numbers stay consecutive within one call.
                                        entities.Vorgang.Add(newVorgang);
                                        // Inkrementieren der Vorgangsnummer, welche für jeden Datensatz des Servers muss,
                                        nextId++;
                                    }
                                    else
                                    {
                                        // Die Anforderung wird NICHT zurückgemeldet, der Vorgang somit nicht gespeichert, da es sich um einen Testvorgang handelt oder die gelieferten Daten fehlerhaft sind
                                        // 2019-11-09, r735

                                        var logMessage = "Vorgang ID = " + v.ID + " (ContainerNr: " + v.Containernummer + ", Kunde: " + v.Kundenname + ", Anschrift: " + v.Anschrift +
                                             ") kann nicht hinzugefügt werden, da die Anforderung Nr. " + v.AnforderungID + " nicht existiert";

                                        Logger.LogMessage(logMessage, Global._logsFilePath);

                                    }                                 
                                }
                            }

                            // Speichern der Vorgang
                            entities.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        var logMessage = "Fehler beim Synchronisieren der Vorgang ID = " + v.ID + " (neue ID = " + nextId + ") - (ContainerNr: " + v.Containernummer + ", Kunde: " + v.Kundenname + ", Anschrift: " + v.Anschrift + ")";
                        Logger.LogMessage(logMessage, Global._logsFilePath);
                        Logger.LogException(ex, Global._logsFilePath);
                    }
                }
                
            }

            // This returns the number of records received, not the number stored. Skipped,
            // duplicate and failed records are counted too.
            return vorgaenge.Count();
                       
        }


        /// <summary>
        /// Synchronisation der Vorgänge als JSON-Binärdatei
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public byte[] SyncVorgaengeFile(byte[] file)
        {
            // Erstellen der JSON-Datei
            DateTime time = DateTime.Now;
            // The file name holds the local time to the second and a new Guid, for example
            // Vorgaenge_20240305143007_<guid>.json, so two uploads in the same second keep their
            // own files.
            String fileName = "Vorgaenge_" + time.Year.ToString("D4") + time.Month.ToString("D2") + time.Day.ToString("D2") + time.Hour.ToString("D2") + time.Minute.ToString("D2") + time.Second.ToString("D2") + "_" + Guid.NewGuid().ToString("N") + ".json";

            File.WriteAllBytes(Path.Combine(Global._vorgaengeFilePath, fileName), file);

            // Datei verifizieren
            using (var stream = File.OpenRead(Path.Combine(Global._vorgaengeFilePath, fileName)))
            {
                // The hash is computed from the file read back from disk, not from the bytes that
                // came in, so the client can check what was actually stored. The shared SHA256
                // instance is not thread-safe, so parallel calls on the same service instance must
                // not share it.
                return Sha256.ComputeHash(stream);
            }
        }

        /// <summary>
        /// A record counts as a duplicate when a stored one matches customer, address, order,
        /// quantity and both dates to the second. The container decides when one is set, otherwise
        /// the article does. Two dates match only when both are null or both agree down to the
        /// second; milliseconds are ignored.
        /// </summary>
        private bool IstDoppelt(WebVorgang v, Daten.ContainerverwaltungEntities entities)
        {
            try
            {
                Daten.Vorgang vorg = null;
                // Vorhandensein von doppelten Containern: Anforderungen wurde in dieser Anforderung erneut erstellt. (2019-10-18)
                // Der Vorgang darf nur abgelegt werden, wenn kein Vorgang mit gleicher ContainerID, AnforderungID gefunden wird.  

                // Alternativ zum erneuten Eintreffen vom zu löschenden Container wird die Nichtablage gespeichert, falls Kundennummer, AnschriftenID, ArtikelID (bei Altpapier, vor allem mit der Menge 0), AnforderungID, Menge, DatumAuslieferung, DatumAbholung in Kombination noch nicht vorhanden sind
                // Hintergrund ist hier, dass z.B. bei manchen Kunden Container erst wochenweise abgeholt werden. Somit muss dann die Kombination aus mehreren Werten genommen werden. Eine anstehende Analyse des Vergaenge.json zeigt jedoch, dass weder Container-, noch Vorgang-Id, noch alternativ Containernummer geeignet sind, nienter sehr aufwendig ist. Außerdem ist es nicht möglich, dass identische JSON-Dateien zurückgeliefert werden, da die Synchronisation nicht abgeschlossen werden kann und neue Daten zurückgeliefert werden (2019-10-19)

                if (v.ContainerID.HasValue)
                {
                    // The date parts are compared one by one, so the whole query runs in SQL. Two
                    // deliveries at 10:15:30.2 and 10:15:30.9 count as the same.
                    vorg = entities.Vorgang.Where(i => (i.KundenID == v.KundenID) && (i.AnschriftID == v.AnschriftID) && (i.ContainerID == v.ContainerID) && (i.AnforderungID == v.AnforderungID) && (i.Menge == v.Menge) && (((i.DatumAuslieferung != null) && (v.DatumAuslieferung != null) && (i.DatumAuslieferung.Value.Year == v.DatumAuslieferung.Value.Year) && (i.DatumAuslieferung.Value.Month == v.DatumAuslieferung.Value.Month) && (i.DatumAuslieferung.Value.Day == v.DatumAuslieferung.Value.Day) && (i.DatumAuslieferung.Value.Hour == v.DatumAuslieferung.Value.Hour) && (i.DatumAuslieferung.Value.Minute == v.DatumAuslieferung.Value.Minute) && (i.DatumAuslieferung.Value.Second == v.DatumAuslieferung.Value.Second)) || ((i.DatumAuslieferung == null) && (v.DatumAuslieferung == null))) && (((i.DatumAbholung != null) && (v.DatumAbholung != null) && (i.DatumAbholung.Value.Year == v.DatumAbholung.Value.Year) && (i.DatumAbholung.Value.Month == v.DatumAbholung.Value.Month) && (i.DatumAbholung.Value.Day == v.DatumAbholung.Value.Day) && (i.DatumAbholung.Value.Hour == v.DatumAbholung.Value.Hour) && (i.DatumAbholung.Value.Minute == v.DatumAbholung.Value.Minute) && (i.DatumAbholung.Value.Second == v.DatumAbholung.Value.Second)) || ((i.DatumAbholung == null) && (v.DatumAbholung == null)))).FirstOrDefault(); 
                }
                else
                {
                    vorg = entities.Vorgang.Where(i => (i.KundenID == v.KundenID) && (i.AnschriftID == v.AnschriftID) && (i.ArtikelID == v.ArtikelID) && (i.AnforderungID == v.AnforderungID) && (i.Menge == v.Menge) && (((i.DatumAuslieferung != null) && (v.DatumAuslieferung != null) && (i.DatumAuslieferung.Value.Year == v.DatumAuslieferung.Value.Year) && (i.DatumAuslieferung.Value.Month == v.DatumAuslieferung.Value.Month) && (i.DatumAuslieferung.Value.Day == v.DatumAuslieferung.Value.Day) && (i.DatumAuslieferung.Value.Hour == v.DatumAuslieferung.Value.Hour) && (i.DatumAuslieferung.Value.Minute == v.DatumAuslieferung.Value.Minute) && (i.DatumAuslieferung.Value.Second == v.DatumAuslieferung.Value.Second)) || ((i.DatumAuslieferung == null) && (v.DatumAuslieferung == null))) && (((i.DatumAbholung != null) && (v.DatumAbholung != null) && (i.DatumAbholung.Value.Year == v.DatumAbholung.Value.Year) && (i.DatumAbholung.Value.Month == v.DatumAbholung.Value.Month) && (i.DatumAbholung.Value.Day == v.DatumAbholung.Value.Day) && (i.DatumAbholung.Value.Hour == v.DatumAbholung.Value.Hour) && (i.DatumAbholung.Value.Minute == v.DatumAbholung.Value.Minute) && (i.DatumAbholung.Value.Second == v.DatumAbholung.Value.Second)) || ((i.DatumAbholung == null) && (v.DatumAbholung == null)))).FirstOrDefault(); 
                }

                if (vorg != null)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                var logMessage = "Fehler beim Prüfen doppelten Vorgängen für den Vorgang ID = " + v.ID + " (ContainerNr: " + v.Containernummer + ", Kunde: " + v.Kundenname + ", Anschrift: " + v.Anschrift + ")";
                Logger.LogMessage(logMessage, Global._logsFilePath);
                Logger.LogException(ex, Global._logsFilePath);

                // If the check itself throws, the record is treated as not a duplicate, so it may
                // still be inserted.
                return false;
            }

            
        }


        public void SyncAnforderungen(List<WebAnforderung> anforderungen)
        {
            lock (locker)
            {
                // Die Anforderungen, welche synchronisiert werden dürfen sind nur die mit Unterschrift
                // 2019-11-10, r740 changed to Where

                foreach (var a in anforderungen.Where(a=> (a.IsSynchronisable && ((!String.IsNullOrEmpty(a.Referenz) || (!String.IsNullOrEmpty(a.Unterschrift)))))))
                {
                    try
                    {
                        using (var entities = new Daten.ContainerverwaltungEntities())
                        {
                            entities.Database.Connection.ConnectionString = Global.ConnString;

                            var anforderung = entities.Anforderung.Where(i => i.ID == a.ID).FirstOrDefault();

                            // Orders not on the server are skipped without a log entry. Nothing is
                            // ever inserted here.
                            if (anforderung != null)
                            {
                                // Die Anforderungen vom Server werden nur mit der Referenz, Unterschrift, Unterschrift Fahrer and Bemerkung aktualisiert
                                anforderung.Referenz = a.Referenz;
                                // Only these four fields are taken from the app. Every other field
                                // of the order stays as the server has it, even empty values sent
                                // back.
                                anforderung.Unterschrift = a.Unterschrift;
                                anforderung.UnterschriftFahrer = a.UnterschriftFahrer;
                                anforderung.Bemerkung = a.Bemerkung;
                            }

                            // Speichern der Anforderung
                            entities.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        var logMessage = "Fehler beim Synchronisieren der Anforderung ID = " + a.ID + "( Kunde: " + a.Kundenname + ", Anschrift: " + a.Anschrift + ")";
                        Logger.LogMessage(logMessage, Global._logsFilePath);
                        Logger.LogException(ex, Global._logsFilePath);
                    }
                }
            }
        }

        public void ScheduleRechnungslauf()
        {
            Global.SheduleRechnungslauf();
        }

        #endregion

        #endregion

        #region Check File/Send File

        // Define a SHA256 hash object we can re-use for creating hashes
        SHA256 Sha256 = SHA256.Create();

        #endregion
    }
}
