using System.Collections.Concurrent;
using System.Collections.Generic;
using ML.Service.Interface;
using ML;
using ML.Model;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace ResourceEditor.Repository
{
    public class ResourceRepository : System.IDisposable
    {
        private static Dictionary<string, Entry> _dict = new Dictionary<string, Entry>();
        private IEntryService service;
        public ResourceRepository()
        {
            // The local EntryService when IsLocal is set, else a channel to the entry service at
            // ServiceAddress.
            if (Setting.IsLocal)
            {
                service = new EntryService();
            }
            else
            {
                service = new ChannelFactory<IEntryService>(new BasicHttpBinding(), Setting.ServiceAddress).CreateChannel();
            }
        }

        /// <summary>
        /// The key is found in any case, or by its zh-CN text; callers treat a null result as no
        /// entry found.
        /// </summary>
        public Entry Get(string word)
        {
            return service.GetEntry(word);
        }

        /// <summary>
        /// The local EntryService is no channel and is only disposed. A faulted channel takes the
        /// Dispose path instead of Close, since WCF throws when closing a faulted channel.
        /// </summary>
        public void Dispose()
        {
            if (service != null)
            {
                var c = service as IChannel;
                if (c == null)
                {
                    (service as System.IDisposable)?.Dispose();
                }
                else if (c.State == CommunicationState.Faulted)
                {
                    (c as System.IDisposable).Dispose();
                }
                else
                {
                    c.Close();
                }

            }
        }
    }
}
