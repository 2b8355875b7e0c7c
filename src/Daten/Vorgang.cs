/*
 * A container operation: a delivery to a customer's address and, once the container or article is
 * picked up, its pickup date. IDs are handed out by ContainerService.SyncVorgaenge, not by the
 * database. The invoicing run sets Abgerechnet.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Daten.WebModels;

namespace Daten
{
    public partial class Vorgang
    {
        public Vorgang()
        {
        }

        public Vorgang(int id, WebVorgang v)
        {
            ID = id;
            SetPropertiesFromWebVorgang(v);
            ReferenzAnforderungID = v.ReferenzAnforderungID;
        }

        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ID { get; set; }
        public int KundenID { get; set; }
        public int AnschriftID { get; set; }
        public int? ContainerID { get; set; }
        public int? ArtikelID { get; set; }
        public int? AnforderungID { get; set; }
        public int? ReferenzAnforderungID { get; set; }
        public int Menge { get; set; }
        public DateTime? DatumAuslieferung { get; set; }
        public DateTime? DatumAbholung { get; set; }
        public bool Abgerechnet { get; set; }

        [ForeignKey("KundenID")]
        public virtual Kunde Kunde { get; set; }
        public virtual Anschrift Anschrift { get; set; }
        public virtual Container Container { get; set; }
        public virtual Artikel Artikel { get; set; }

        /// <summary>
        /// Takes the app's values; the ID and ReferenzAnforderungID are left to the caller.
        /// </summary>
        public void SetPropertiesFromWebVorgang(WebVorgang v)
        {
            KundenID = v.KundenID;
            AnschriftID = v.AnschriftID;
            ContainerID = v.ContainerID;
            ArtikelID = v.ArtikelID;
            AnforderungID = v.AnforderungID;
            Menge = v.Menge;
            DatumAuslieferung = v.DatumAuslieferung;
            DatumAbholung = v.DatumAbholung;
        }
    }
}
