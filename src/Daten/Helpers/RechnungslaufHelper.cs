/*
 * The weekly invoicing run. It writes every finished Vorgang (pickup date set) that is not yet
 * invoiced into one semicolon-separated file of this run, marks those Vorgänge invoiced so that no
 * later run takes them again, and keeps the time of the run in the Settings row, which
 * Global.SheduleRechnungslauf reads to skip a week already invoiced.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ContainerverwaltungService;
using Utils;

namespace Daten.Helpers
{
    public static class RechnungslaufHelper
    {
        public static void RunRechnungslauf(string connString, string pfad)
        {
            try
            {
                using (var entities = new ContainerverwaltungEntities())
                {
                    entities.Database.Connection.ConnectionString = connString;
                    DateTime now = DateTime.Now;

                    var vorgaenge = entities.Vorgang.Include("Kunde").Include("Container").Include("Artikel")
                        .Where(i => i.DatumAbholung.HasValue && !i.Abgerechnet)
                        .OrderBy(i => i.KundenID).ThenBy(i => i.ID).ToList();

                    var file = new StringBuilder("Kunde;Vorgang;Artikel/Container;Menge;Auslieferung;Abholung" + Environment.NewLine);
                    foreach (var v in vorgaenge)
                    {
                        string artikelOderContainer = v.Container != null ? v.Container.Containernummer : v.Artikel?.Bezeichnung;
                        file.AppendLine(string.Join(";", v.Kunde.Name, v.ID, artikelOderContainer, v.Menge,
                            v.DatumAuslieferung?.ToString("dd.MM.yyyy HH:mm"), v.DatumAbholung.Value.ToString("dd.MM.yyyy HH:mm")));
                        v.Abgerechnet = true;
                    }

                    string fileName = Path.Combine(pfad, "Rechnungslauf_" + now.ToString("yyyyMMddHHmmss") + ".csv");
                    File.WriteAllText(fileName, file.ToString());

                    entities.Settings.First().RechnungslaufLastRun = now;
                    entities.SaveChanges();
                    Logger.LogMessage("Rechnungslauf beendet: " + vorgaenge.Count + " Vorgänge in " + fileName, Global._logsFilePath);
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Exception in RunRechnungslauf()", Global._logsFilePath);
                Logger.LogException(ex, Global._logsFilePath);
            }
        }
    }
}
