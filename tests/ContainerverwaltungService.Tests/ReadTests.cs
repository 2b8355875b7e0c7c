/*
 * Checks each read operation of ContainerService against the rows of testdata.sql: which rows a
 * list leaves out, which names it joins in from related rows, and null for an unknown ID.
 */
using System.Linq;
using Xunit;

namespace ContainerverwaltungService.Tests
{
    public class ReadTests : ServiceTest
    {
        [Fact]
        public void Kunden_LeavesInactiveOut_AndGivesOneById()
        {
            Assert.Equal(new[] { "Müller GmbH", "Schmidt AG" }, Service.GetKundenList().Select(k => k.Name));
            Assert.Equal("K2", Service.GetKunde(2).Kundennummer);
            // An unknown ID gives null, not an exception.
            Assert.Null(Service.GetKunde(99));
        }

        [Fact]
        public void Container_ActiveOnly_AndOneById()
        {
            Assert.Equal(new[] { "C-001" }, Service.GetContainerList().Select(c => c.Containernummer));
            // Container 2 is missing from the list but is returned by ID, so the single lookup
            // does not apply the list's filter.
            Assert.Equal("C-002", Service.GetContainer(2).Containernummer);
        }

        [Fact]
        public void Containeraktionen_LeaveHelperActionsOut()
        {
            Assert.Equal(new[] { "Stellen" }, Service.GetContaineraktionenList().Select(a => a.Bezeichnung));
        }

        [Fact]
        public void VernichtungsgradeAndSchichten()
        {
            Assert.Equal("P-4", Service.GetVernichtungsgradList().Single().Bezeichnung);
            Assert.Equal("Frühschicht", Service.GetSchichtenList().Single().Bezeichnung);
        }

        [Fact]
        public void Artikel_OnlyManuell()
        {
            Assert.Equal(new[] { "Altpapier" }, Service.GetArtikelList().Select(a => a.Bezeichnung));
        }

        [Fact]
        public void Anschriften_ActiveDeliveryAddressesWithCustomer()
        {
            var anschriften = Service.GetAnschriftenList();
            // The IDs come in order 1, 2, so index 1 is the second address.
            Assert.Equal(new[] { 1, 2 }, anschriften.Select(a => a.ID));
            Assert.Equal("Schmidt AG", anschriften[1].Kundenname);
        }

        [Fact]
        public void Anforderungen_OnlyOnATour_WithAddressCustomerAndItems()
        {
            var anforderung = Service.GetAnforderungenList().Single();
            Assert.Equal(1, anforderung.ID);
            Assert.Equal("Müller GmbH", anforderung.Kundenname);
            Assert.Equal("Hauptstr. 1, 10115 Berlin", anforderung.Anschrift);
            var items = anforderung.Anforderungsitems.OrderBy(i => i.ID).ToList();
            // The first item is a container line, so its article reads as null through the ?. in
            // WebAnforderungsitem.
            Assert.Equal(new[] { "240 l Tonne", "Stellen", "P-4", null }, new[] { items[0].Containertyp, items[0].Containeraktion, items[0].Vernichtungsgrad, items[0].Artikel });
            // The second item is an article line.
            Assert.Equal("Altpapier", items[1].Artikel);
        }

        [Fact]
        public void WiederkehrendeAnforderungen_WithAddressAndCustomer()
        {
            var w = Service.GetWiederkehrendeAnforderungenList().Single();
            Assert.Equal("Schmidt AG", w.Kundenname);
            Assert.Equal("Ringweg 2, 20095 Hamburg", w.Anschrift);
        }

        [Fact]
        public void Touren_FromYesterdayOn()
        {
            // Sorted here, since the test does not rely on the order in which the service returns
            // tours.
            Assert.Equal(new[] { "Gestern", "Morgen" }, Service.GetTourenList().Select(t => t.Bezeichnung).OrderBy(b => b));
        }

        [Fact]
        public void Vorgaenge_OpenOnesOnly_AndOneById()
        {
            // Vorgänge 2 and 3 have a pickup date, as RechnungslaufTests shows, and are not in
            // this list.
            Assert.Equal(new[] { 1, 5 }, Service.GetOffeneVorgaenge().Select(v => v.ID).OrderBy(id => id));
            var v2 = Service.GetVorgang(2);
            // GetVorgang also returns Vorgang 2, which the open list leaves out; it is an article
            // Vorgang, so its Containernummer is null.
            Assert.Equal(new object[] { "Müller GmbH", "Hauptstr. 1, 10115 Berlin", null }, new object[] { v2.Kundenname, v2.Anschrift, v2.Containernummer });
            Assert.Equal("C-001", Service.GetVorgang(1).Containernummer);
            Assert.Null(Service.GetVorgang(99));
        }
    }
}
