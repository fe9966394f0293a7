using System.Collections.Generic;
using System.ServiceModel;
using ML.Model;

namespace ML.Service.Interface
{
    /// <summary>
    /// The entry service, served by the local .lng files or at the service address.
    /// </summary>
    [ServiceContract]
    public interface IEntryService
    {
        [OperationContract]
        void AddEntry(Entry entry);

        [OperationContract(Name = "GetEntries")]
        IEnumerable<Entry> GetEntry();

        [OperationContract]
        Entry GetEntry(string key);

        [OperationContract]
        void Remove(Entry entry);

        [OperationContract]
        List<Item> GetLanguageList();

        [OperationContract]
        void Save(Entry entry);
    }
}
