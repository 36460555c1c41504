// Stand-in for the WhatsApp gateway (not part of the maker's library): a loopback HTTP server that answers
// every request with 200 and records its body, for runs and tests to read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace SST.WhatsApp
{
    public sealed class WhatsAppGatewayStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<string> received = new List<string>();

        // Listens on http://127.0.0.1:port/ (a free port when 0 is given).
        public WhatsAppGatewayStandIn(int port = 0)
        {
            if (port == 0)
            {
                var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Listen);
        }

        public string Url { get; }

        // The bodies received so far, oldest first.
        public List<string> Received
        {
            get
            {
                lock (received)
                    return new List<string>(received);
            }
        }

        private async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    var body = await reader.ReadToEndAsync();
                    lock (received)
                        received.Add(body);
                }
                context.Response.StatusCode = 200;
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }
    }
}
