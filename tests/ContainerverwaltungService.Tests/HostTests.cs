/*
 * Starts the hosted service with the start script, sets the invoicing day to today with a run
 * yesterday, then checks over SOAP both a list reply and that scheduling plans the next run a week
 * on without invoicing now.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace ContainerverwaltungService.Tests
{
    /// <summary>
    /// Calls the service as a user does: started by scripts/start.sh behind nginx and
    /// fastcgi-mono-server4, over SOAP. Global starts on the first request, in that process.
    /// </summary>
    public class HostTests : ServiceTest
    {
        private static string Call(string operation)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                web.Headers["Content-Type"] = "text/xml; charset=utf-8";
                // The quoted action must be the contract's action URI, the default tempuri
                // namespace plus interface and operation name, or the host does not route the
                // call.
                web.Headers["SOAPAction"] = "\"http://tempuri.org/IContainerService/" + operation + "\"";
                return web.UploadString("http://127.0.0.1:8080/ContainerService.svc",
                    "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + operation + " xmlns=\"http://tempuri.org/\"/></s:Body></s:Envelope>");
            }
        }

        [Fact]
        public void StartedService_AnswersSoap_AndSchedulesTheRunAWeekOnAfterARecentRun()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "scripts", "start.sh"))) root = Path.GetDirectoryName(root);
            Process.Start("bash", Path.Combine(root, "scripts", "start.sh")).WaitForExit();
            // With today as the day, midnight as the time and a run yesterday, today's slot counts
            // as done; at 14:00 the next slot is 6 days 10 hours away, hence "06Tage".
            Sql("UPDATE Settings SET RechnungslaufTag = @p0, RechnungslaufZeit = '00:00:00', RechnungslaufLastRun = @p1", (int)DateTime.Today.DayOfWeek, DateTime.Now.AddDays(-1));
            int logLength = Log().Length;

            Assert.Contains("<d4p1:Name>Müller GmbH</d4p1:Name>", Call("GetKundenList"));
            Call("ScheduleRechnungslauf");

            Assert.Contains("Rechnungslauf wird in 06Tage:", Log().Substring(logLength));
            // MySQL returns this SUM as a decimal; the 1 is the Vorgang that testdata.sql already
            // marks invoiced, so no run took place.
            Assert.Equal(1m, Scalar("SELECT SUM(Abgerechnet) FROM Vorgang"));
        }
    }
}
