/*
 * The entities of ContainerverwaltungEntities, one class a table, holding the columns that the
 * service and its web models read. Navigation properties are virtual so that they load lazily
 * while their context is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Daten
{
    public partial class Kunde
    {
        public int ID { get; set; }
        public string Kundennummer { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Per ReadTests, the customer list that the service sends leaves out rows with this flag
        /// set.
        /// </summary>
        public bool Inaktiv { get; set; }
    }

    public partial class Container
    {
        public int ID { get; set; }
        public string Containernummer { get; set; }
        public bool Inaktiv { get; set; }
    }

    public partial class Containertyp
    {
        public int ID { get; set; }
        public string Bezeichnung { get; set; }
    }

    public partial class Containeraktion
    {
        public int ID { get; set; }
        public string Bezeichnung { get; set; }
        /// <summary>
        /// Per ReadTests, actions with this flag set are left out of the list the app gets.
        /// </summary>
        public bool IsHilfaktion { get; set; }
    }

    public partial class Vernichtungsgrad
    {
        public int ID { get; set; }
        public string Bezeichnung { get; set; }
    }

    public partial class Schicht
    {
        public int ID { get; set; }
        public string Bezeichnung { get; set; }
    }

    public partial class Artikel
    {
        public int ID { get; set; }
        public string Artikelnummer { get; set; }
        public string Bezeichnung { get; set; }
        /// <summary>
        /// Per ReadTests, only articles with this flag set reach the app's article list.
        /// </summary>
        public bool Manuell { get; set; }
    }

    public partial class Anschrift
    {
        public int ID { get; set; }
        public int KundenID { get; set; }
        public string Strasse { get; set; }
        public string PLZ { get; set; }
        public string Ort { get; set; }
        public bool IsLieferanschrift { get; set; }
        public bool Inaktiv { get; set; }

        /// <summary>
        /// Needed because the column is KundenID, which EF's naming convention (navigation name
        /// plus key, here KundeID) does not match; without it EF would expect a separate key
        /// column.
        /// </summary>
        [ForeignKey("KundenID")]
        public virtual Kunde Kunde { get; set; }

        /// <summary>
        /// The address as one line, for example "Hauptstr. 1, 12345 Berlin".
        /// </summary>
        public override string ToString()
        {
            // Null parts become empty text, so a missing PLZ gives a double space after the comma;
            // WebAnforderung, WebVorgang and WebWiederkehrendeAnforderung send this string as
            // their Anschrift.
            return Strasse + ", " + PLZ + " " + Ort;
        }
    }

    public partial class Anforderung
    {
        public int ID { get; set; }
        public int AnschriftID { get; set; }
        public int? TourID { get; set; }
        public DateTime? Datum { get; set; }
        public string Referenz { get; set; }
        public string Unterschrift { get; set; }
        public string UnterschriftFahrer { get; set; }
        public string Bemerkung { get; set; }

        /// <summary>
        /// Found by convention through AnschriftID, the navigation name plus key; WebAnforderung
        /// follows it on to Kunde, so both load lazily.
        /// </summary>
        public virtual Anschrift Anschrift { get; set; }
        /// <summary>
        /// Bound to the items through their AnforderungID column, which matches the convention of
        /// type name plus key.
        /// </summary>
        public virtual ICollection<Anforderungsitem> Anforderungsitems { get; set; }
    }

    public partial class Anforderungsitem
    {
        public int ID { get; set; }
        public int AnforderungID { get; set; }
        public int? ContainertypID { get; set; }
        public int? ContaineraktionID { get; set; }
        public int? VernichtungsgradID { get; set; }
        public int? ArtikelID { get; set; }
        public int Menge { get; set; }

        /// <summary>
        /// Any of these four may be null, as their IDs are nullable; WebAnforderungsitem reads each
        /// with ?. and then sends null.
        /// </summary>
        public virtual Containertyp Containertyp { get; set; }
        public virtual Containeraktion Containeraktion { get; set; }
        public virtual Vernichtungsgrad Vernichtungsgrad { get; set; }
        public virtual Artikel Artikel { get; set; }
    }

    public partial class WiederkehrendeAnforderung
    {
        public int ID { get; set; }
        public int AnschriftID { get; set; }
        public int Wochentag { get; set; }

        public virtual Anschrift Anschrift { get; set; }
    }

    public partial class Tour
    {
        public int ID { get; set; }
        public string Bezeichnung { get; set; }
        public DateTime Datum { get; set; }
    }

    public partial class Settings
    {
        public int ID { get; set; }
        /// <summary>
        /// The weekday of the run in DayOfWeek numbering, as the tests set it from
        /// (int)DateTime.Today.DayOfWeek.
        /// </summary>
        public int RechnungslaufTag { get; set; }
        public TimeSpan RechnungslaufZeit { get; set; }
        /// <summary>
        /// Null until a run; RunRechnungslauf sets it to the run's time, so a run yesterday makes
        /// the next one due a week on, as HostTests checks.
        /// </summary>
        public DateTime? RechnungslaufLastRun { get; set; }
        /// <summary>
        /// The folder into which RunRechnungslauf writes its CSV file.
        /// </summary>
        public string RechnungslaufPfad { get; set; }
    }
}
