/*
 * The data contracts that the service sends to the field app, one a result type, each built from
 * its entity while the entity's context is still open. WebVorgang and WebAnforderung also travel
 * back from the app (SyncVorgaenge, SyncAnforderungen) and so can be made empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Daten.WebModels
{
    /// <summary>
    /// Only members marked [DataMember] travel to the app; each constructor runs on the service
    /// side, from an entity the caller has loaded.
    /// </summary>
    [DataContract]
    public class WebKunde
    {
        /// <summary>
        /// Copies only number and name; Inaktiv is not sent.
        /// </summary>
        public WebKunde(Kunde k)
        {
            ID = k.ID;
            Kundennummer = k.Kundennummer;
            Name = k.Name;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public string Kundennummer { get; set; }
        [DataMember] public string Name { get; set; }
    }

    [DataContract]
    public class WebContainer
    {
        /// <summary>
        /// As with WebKunde, the Inaktiv flag stays on the service side.
        /// </summary>
        public WebContainer(Container c)
        {
            ID = c.ID;
            Containernummer = c.Containernummer;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public string Containernummer { get; set; }
    }

    [DataContract]
    public class WebContaineraktion
    {
        /// <summary>
        /// IsHilfaktion is not sent.
        /// </summary>
        public WebContaineraktion(Containeraktion a)
        {
            ID = a.ID;
            Bezeichnung = a.Bezeichnung;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public string Bezeichnung { get; set; }
    }

    [DataContract]
    public class WebVernichtungsgrad
    {
        public WebVernichtungsgrad(Vernichtungsgrad v)
        {
            ID = v.ID;
            Bezeichnung = v.Bezeichnung;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public string Bezeichnung { get; set; }
    }

    [DataContract]
    public class WebSchicht
    {
        public WebSchicht(Schicht s)
        {
            ID = s.ID;
            Bezeichnung = s.Bezeichnung;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public string Bezeichnung { get; set; }
    }

    [DataContract]
    public class WebArtikel
    {
        public WebArtikel(Artikel a)
        {
            ID = a.ID;
            Artikelnummer = a.Artikelnummer;
            Bezeichnung = a.Bezeichnung;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public string Artikelnummer { get; set; }
        [DataMember] public string Bezeichnung { get; set; }
    }

    [DataContract]
    public class WebAnschrift
    {
        public WebAnschrift(Anschrift a)
        {
            ID = a.ID;
            KundenID = a.KundenID;
            // Follows the Kunde navigation of the address; a null Kunde throws a
            // NullReferenceException here, unlike the ?. reads in WebAnforderungsitem.
            Kundenname = a.Kunde.Name;
            Strasse = a.Strasse;
            PLZ = a.PLZ;
            Ort = a.Ort;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public int KundenID { get; set; }
        [DataMember] public string Kundenname { get; set; }
        [DataMember] public string Strasse { get; set; }
        [DataMember] public string PLZ { get; set; }
        [DataMember] public string Ort { get; set; }
    }

    [DataContract]
    public class WebAnforderungsitem
    {
        public WebAnforderungsitem(Anforderungsitem i)
        {
            ID = i.ID;
            ContainertypID = i.ContainertypID;
            // Each name comes from its optional reference through ?., so an item without a
            // container type, action, grade or article sends null for it; for a container item,
            // ReadTests expects Artikel to be null.
            Containertyp = i.Containertyp?.Bezeichnung;
            ContaineraktionID = i.ContaineraktionID;
            Containeraktion = i.Containeraktion?.Bezeichnung;
            VernichtungsgradID = i.VernichtungsgradID;
            Vernichtungsgrad = i.Vernichtungsgrad?.Bezeichnung;
            ArtikelID = i.ArtikelID;
            Artikel = i.Artikel?.Bezeichnung;
            Menge = i.Menge;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public int? ContainertypID { get; set; }
        [DataMember] public string Containertyp { get; set; }
        [DataMember] public int? ContaineraktionID { get; set; }
        [DataMember] public string Containeraktion { get; set; }
        [DataMember] public int? VernichtungsgradID { get; set; }
        [DataMember] public string Vernichtungsgrad { get; set; }
        [DataMember] public int? ArtikelID { get; set; }
        [DataMember] public string Artikel { get; set; }
        [DataMember] public int Menge { get; set; }
    }

    [DataContract]
    public class WebAnforderung
    {
        public WebAnforderung()
        {
        }

        public WebAnforderung(Anforderung a)
        {
            ID = a.ID;
            AnschriftID = a.AnschriftID;
            // KundenID and Kundenname come from the address, since the Anforderung has no customer
            // column; Anschrift and its Kunde each load lazily.
            KundenID = a.Anschrift.KundenID;
            Kundenname = a.Anschrift.Kunde.Name;
            // Street, PLZ and town in one line, as Anschrift.ToString builds them; the app gets no
            // separate address fields here.
            Anschrift = a.Anschrift.ToString();
            TourID = a.TourID;
            Datum = a.Datum;
            Referenz = a.Referenz;
            Unterschrift = a.Unterschrift;
            UnterschriftFahrer = a.UnterschriftFahrer;
            Bemerkung = a.Bemerkung;
            // ToList copies the items into the contract now; a lazy Select left unenumerated would
            // run only at serialization, after the context is gone.
            Anforderungsitems = a.Anforderungsitems.Select(i => new WebAnforderungsitem(i)).ToList();
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public int AnschriftID { get; set; }
        [DataMember] public int KundenID { get; set; }
        [DataMember] public string Kundenname { get; set; }
        [DataMember] public string Anschrift { get; set; }
        [DataMember] public int? TourID { get; set; }
        [DataMember] public DateTime? Datum { get; set; }
        [DataMember] public string Referenz { get; set; }
        [DataMember] public string Unterschrift { get; set; }
        [DataMember] public string UnterschriftFahrer { get; set; }
        [DataMember] public string Bemerkung { get; set; }
        /// <summary>
        /// Set by the app on the requests that it sends back to be stored.
        /// </summary>
        [DataMember] public bool IsSynchronisable { get; set; }
        [DataMember] public List<WebAnforderungsitem> Anforderungsitems { get; set; }
    }

    [DataContract]
    public class WebWiederkehrendeAnforderung
    {
        public WebWiederkehrendeAnforderung(WiederkehrendeAnforderung w)
        {
            ID = w.ID;
            AnschriftID = w.AnschriftID;
            // Needs both Anschrift and its Kunde; unlike WebAnforderung, it sends no KundenID.
            Kundenname = w.Anschrift.Kunde.Name;
            Anschrift = w.Anschrift.ToString();
            // Sent as the stored number, with no conversion to a day name.
            Wochentag = w.Wochentag;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public int AnschriftID { get; set; }
        [DataMember] public string Kundenname { get; set; }
        [DataMember] public string Anschrift { get; set; }
        [DataMember] public int Wochentag { get; set; }
    }

    [DataContract]
    public class WebTour
    {
        public WebTour(Tour t)
        {
            ID = t.ID;
            Bezeichnung = t.Bezeichnung;
            Datum = t.Datum;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public string Bezeichnung { get; set; }
        /// <summary>
        /// Not nullable, unlike Anforderung.Datum, so every tour carries a date.
        /// </summary>
        [DataMember] public DateTime Datum { get; set; }
    }

    /// <summary>
    /// Carries no Abgerechnet, so the app can neither see nor change whether a Vorgang has been
    /// invoiced.
    /// </summary>
    [DataContract]
    public class WebVorgang
    {
        public WebVorgang()
        {
        }

        /// <summary>
        /// Kunde and Anschrift must be present; Container is optional, so a Vorgang for an article
        /// sends a null Containernummer, as ReadTests checks for Vorgang 2.
        /// </summary>
        public WebVorgang(Vorgang v)
        {
            ID = v.ID;
            KundenID = v.KundenID;
            Kundenname = v.Kunde.Name;
            AnschriftID = v.AnschriftID;
            Anschrift = v.Anschrift.ToString();
            ContainerID = v.ContainerID;
            Containernummer = v.Container?.Containernummer;
            // Only the article's ID is sent, not its name, unlike the container, whose number is
            // sent as well.
            ArtikelID = v.ArtikelID;
            AnforderungID = v.AnforderungID;
            // Sent so that the app can return it; Vorgang.SetPropertiesFromWebVorgang does not
            // take it back, and only the constructor for a new Vorgang does.
            ReferenzAnforderungID = v.ReferenzAnforderungID;
            Menge = v.Menge;
            DatumAuslieferung = v.DatumAuslieferung;
            DatumAbholung = v.DatumAbholung;
        }

        [DataMember] public int ID { get; set; }
        [DataMember] public int KundenID { get; set; }
        [DataMember] public string Kundenname { get; set; }
        [DataMember] public int AnschriftID { get; set; }
        [DataMember] public string Anschrift { get; set; }
        [DataMember] public int? ContainerID { get; set; }
        [DataMember] public string Containernummer { get; set; }
        [DataMember] public int? ArtikelID { get; set; }
        [DataMember] public int? AnforderungID { get; set; }
        [DataMember] public int? ReferenzAnforderungID { get; set; }
        [DataMember] public int Menge { get; set; }
        [DataMember] public DateTime? DatumAuslieferung { get; set; }
        /// <summary>
        /// A value here marks the Vorgang finished; RunRechnungslauf then puts it into the next
        /// invoice file unless it has already been invoiced.
        /// </summary>
        [DataMember] public DateTime? DatumAbholung { get; set; }
    }
}
