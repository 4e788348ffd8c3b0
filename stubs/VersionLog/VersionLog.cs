// Stand-in for the licence server's SOAP service VersionLog, which can't be had here. It is not the
// real server: it listens on localhost and answers every call (GetSPImage, InitSPImage or any other)
// with a SOAP fault saying that the request is refused. It never returns an image.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace VersionLog
{
    public static class VersionLogStub
    {
        public const string Prefix = "http://localhost:8731/VersionLog/";

        private const string Fault =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>" +
            "<faultcode>soap:Server</faultcode><faultstring>The request is refused: this licence server stand-in refuses every call.</faultstring>" +
            "</soap:Fault></soap:Body></soap:Envelope>";

        public static void Main()
        {
            Start();
            Console.WriteLine("VersionLog stand-in refusing every call at " + Prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens at Prefix and refuses each request as it comes, until the listener is closed.
        /// </summary>
        public static HttpListener Start()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(Prefix);
            listener.Start();
            RefuseNext(listener);
            return listener;
        }

        private static void RefuseNext(HttpListener listener)
        {
            listener.BeginGetContext(delegate (IAsyncResult ar)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.EndGetContext(ar);
                }
                catch (Exception)
                {
                    return;
                }
                RefuseNext(listener);
                Refuse(context);
            }, null);
        }

        private static void Refuse(HttpListenerContext context)
        {
            Console.WriteLine("refused: " + context.Request.Headers["SOAPAction"]);
            new StreamReader(context.Request.InputStream).ReadToEnd();
            byte[] body = Encoding.UTF8.GetBytes(Fault);
            context.Response.StatusCode = 500;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
