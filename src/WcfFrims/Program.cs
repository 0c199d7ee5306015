/*
 * Hosts Service1 as a web service at the configured BaseAddress after creating the configured
 * upload folder, prints the address, then sleeps forever so the host stays open.
 */
using System;
using System.Configuration;
using System.IO;
using System.ServiceModel.Web;
using System.Threading;

namespace WcfFrims
{
    // 啟動服務 (原由 IIS 承載)，直到程式被停止
    class Program
    {
        static void Main()
        {
            Directory.CreateDirectory(ConfigurationManager.AppSettings["UploadPath"]);
            WebServiceHost host = new WebServiceHost(typeof(Service1), new Uri(ConfigurationManager.AppSettings["BaseAddress"]));
            host.Open();
            Console.WriteLine("WcfFrims: " + ConfigurationManager.AppSettings["BaseAddress"]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
