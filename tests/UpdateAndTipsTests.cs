using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Notatnik;
using Xunit;

namespace CupNotes.Tests
{
    public class UpdateAndTipsTests
    {
        private const string ProductId = "1649C91B-7C9C-4442-B647-D6389614DAF0";

        private static string Document(string id, int minor, int build)
        {
            // The content travels as Base64, yet the tests expect the plain HTML back, so a
            // passing test shows the updater decodes it.
            string content = Convert.ToBase64String(Encoding.UTF8.GetBytes("<p>Faster saving</p>"));
            return "<productinfo><id>" + id + "</id><version><number><major>0</major><minor>" + minor + "</minor><build>" + build +
                "</build></number><whatsnew><build><default><title>CupNotes 0." + minor + "." + build + "</title><content>" + content +
                "</content></default></build></whatsnew><updatemethod><build>x</build></updatemethod>" +
                "<dlpageurl>x</dlpageurl></version></productinfo>";
        }

        /// <summary>
        /// The certificate that the test's server shows for the vendor's server: self-signed, for
        /// www.vendor.example; the checks of this process trust it alone.
        /// </summary>
        private static readonly X509Certificate2 ServerCertificate =
            new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "update-server.pfx"), "");

        /// <summary>
        /// Serves the document over TLS from a listener on 127.0.0.1 that the check reaches as its
        /// proxy, through the tunnel that the check asks for; returns the title and content offered,
        /// or null.
        /// </summary>
        private static string[] Check(string document)
        {
            // Port 0 lets the system pick a free port, which is then read back from LocalEndpoint
            // for the proxy address.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The previous proxy is kept so the finally block can put it back for other tests.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
            {
                return certificate.GetCertHashString() == ServerCertificate.Thumbprint;
            };
            try
            {
                listener.BeginAcceptTcpClient(delegate(IAsyncResult ar)
                {
                    // a failure here leaves the check without a document, as a refused connection does
                    try
                    {
                        using (TcpClient client = listener.EndAcceptTcpClient(ar))
                        {
                            NetworkStream net = client.GetStream();
                            // Any other request head returns here, closing the connection so the
                            // check gets no document.
                            if (!ReadHead(net).StartsWith("CONNECT www.vendor.example:443 "))
                                return;
                            // This reply tells the client the tunnel is open; the TLS handshake
                            // then runs over the same socket.
                            Write(net, Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                            using (SslStream tls = new SslStream(net))
                            {
                                tls.AuthenticateAsServer(ServerCertificate);
                                // The tunnelled GET head is read and discarded; every request gets
                                // the same document.
                                ReadHead(tls);
                                byte[] body = Encoding.UTF8.GetBytes(document);
                                // Content-Length plus Connection: close let the client know where
                                // the body ends.
                                Write(tls, Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                                Write(tls, body);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }, null);
                string[] offered = null;
                ManualResetEvent finished = new ManualResetEvent(false);
                NotatnikUpdateManager updater = new NotatnikUpdateManager();
                updater.UpdateAvailable += delegate(object sender, string title, string content, ref bool ok)
                {
                    offered = new string[] { title, content };
                    // Declining stops the updater from going on to install, so the check only
                    // reports what it offered.
                    ok = false;
                };
                updater.UpdateFinished += delegate { finished.Set(); };
                updater.CheckForUpdates();
                // If UpdateFinished never fires, the test fails after 20 seconds instead of
                // hanging; offered stays null when UpdateAvailable was not raised.
                Assert.True(finished.WaitOne(20000));
                return offered;
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = null;
                WebRequest.DefaultWebProxy = proxy;
                listener.Stop();
            }
        }

        /// <summary>
        /// Reads one byte at a time so no body bytes are consumed past the blank line. Each byte
        /// becomes one char, which suits ASCII heads. At end of stream it returns whatever was
        /// read.
        /// </summary>
        private static string ReadHead(Stream stream)
        {
            StringBuilder head = new StringBuilder();
            int b;
            while (!head.ToString().EndsWith("\r\n\r\n") && (b = stream.ReadByte()) >= 0)
                head.Append((char)b);
            return head.ToString();
        }

        private static void Write(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        [Fact]
        public void ANewerVersionIsOfferedWithItsTitleAndText()
        {
            // The expected title is built from minor 9 and build 2, as Document does.
            Assert.Equal(new string[] { "CupNotes 0.9.2", "<p>Faster saving</p>" }, Check(Document(ProductId, 9, 2)));
        }

        [Theory]
        [InlineData(ProductId, 9, 1)]
        [InlineData(ProductId, 8, 5)]
        [InlineData("00000000-0000-0000-0000-000000000000", 9, 2)]
        public void TheSameOrAnOlderVersionOrAnotherProductIsNotOffered(string id, int minor, int build)
        {
            // Version 0.9.1 is not offered while 0.9.2 is, so these cases pin the cut-off between
            // them. A different product id is also refused.
            Assert.Null(Check(Document(id, minor, build)));
        }

        [Fact]
        public void TipsGoRoundWithoutTheInstallTip()
        {
            // From the last index the next tip wraps to 1, not 0, so index 0 is skipped on the way
            // round.
            int last = NotatnikStartupTips.GetCount() - 1;
            Assert.Equal(1, frmTips.NextTipIndex(0));
            Assert.Equal(2, frmTips.NextTipIndex(1));
            Assert.Equal(1, frmTips.NextTipIndex(last));
        }
    }
}
