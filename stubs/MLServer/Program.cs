// Stand-in for the product's entry server, which cannot be had here: it hosts the project's own
// EntryService over BasicHttpBinding and serves the .lng files of a folder.
using System;
using System.ServiceModel;
using ML.Service.Interface;
using ResourceEditor.Repository;

namespace MLServer
{
    public static class Program
    {
        /// <summary>
        /// Usage: MLServer.exe address folder, e.g. http://127.0.0.1:8733/ml ./lng
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: MLServer.exe <address> <folder of .lng files>");
                Environment.Exit(2);
            }
            using (ServiceHost host = Start(args[0], args[1]))
            {
                Console.WriteLine("Listening at " + args[0] + ", serving " + args[1] + "; Enter stops.");
                Console.ReadLine();
            }
        }

        public static ServiceHost Start(string address, string folder)
        {
            ResourceEditor.Setting.LocalResourceFolder = folder;
            var host = new ServiceHost(typeof(EntryService), new Uri(address));
            host.AddServiceEndpoint(typeof(IEntryService), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }
    }
}
