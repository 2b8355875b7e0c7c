/*
 * Declares the WCF service contract that field clients call. Read operations return lists or
 * single web model objects for customers, containers, container actions, Vernichtungsgrad entries,
 * shifts, articles, addresses, requests, recurring requests and tours. Sync operations send a
 * client's Vorgang and Anforderung records back. One operation asks the service to schedule the
 * invoicing run.
 */
using Daten;
using Daten.WebModels;
using System.Collections.Generic;
using System.Web;

namespace ContainerverwaltungService
{
    [System.ServiceModel.ServiceContract]
    public interface IContainerService
    {
        [System.ServiceModel.OperationContract]
        List<WebKunde> GetKundenList();

        [System.ServiceModel.OperationContract]
        WebKunde GetKunde(int id);

        [System.ServiceModel.OperationContract]
        List<WebContainer> GetContainerList();

        [System.ServiceModel.OperationContract]
        List<WebContaineraktion> GetContaineraktionenList();

        [System.ServiceModel.OperationContract]
        List<WebVernichtungsgrad> GetVernichtungsgradList();

        [System.ServiceModel.OperationContract]
        List<WebSchicht> GetSchichtenList();

        [System.ServiceModel.OperationContract]
        List<WebArtikel> GetArtikelList();

        [System.ServiceModel.OperationContract]
        WebContainer GetContainer(int id);

        /// <summary>
        /// Unlike the other list calls, this one returns only Vorgang records it counts as open.
        /// </summary>
        [System.ServiceModel.OperationContract]
        List<WebVorgang> GetOffeneVorgaenge();

        [System.ServiceModel.OperationContract]
        WebVorgang GetVorgang(int id);

        /// <summary>
        /// Takes the whole client list in one call and returns an int count or status chosen by the
        /// implementing class.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int SyncVorgaenge(List<WebVorgang> vorgaenge);
        
        [System.ServiceModel.OperationContract]
        void SyncAnforderungen(List<WebAnforderung> anforderungen);

        /// <summary>
        /// The file travels as a raw byte array in both directions, so the contract fixes no format
        /// for it.
        /// </summary>
        [System.ServiceModel.OperationContract]
        byte[] SyncVorgaengeFile(byte[] file);


        [System.ServiceModel.OperationContract]
        List<WebAnschrift> GetAnschriftenList();

        [System.ServiceModel.OperationContract]
        List<WebWiederkehrendeAnforderung> GetWiederkehrendeAnforderungenList();

        [System.ServiceModel.OperationContract]
        List<WebAnforderung> GetAnforderungenList();

        [System.ServiceModel.OperationContract]
        List<WebTour> GetTourenList();

        [System.ServiceModel.OperationContract]
        void ScheduleRechnungslauf();

    }
}
