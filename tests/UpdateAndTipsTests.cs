using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Notatnik;
using Xunit;

namespace CupNotes.Tests
{
    public class UpdateAndTipsTests
    {
        private const string ProductId = "1649C91B-7C9C-4442-B647-D6389614DAF0";

        private static string Document(string id, int build)
        {
            string content = Convert.ToBase64String(Encoding.UTF8.GetBytes("<p>Faster saving</p>"));
            return "<productinfo><id>" + id + "</id><version><number><major>0</major><minor>9</minor><build>" + build +
                "</build></number><whatsnew><build><default><title>CupNotes 0.9." + build + "</title><content>" + content +
                "</content></default></build></whatsnew><updatemethod><build>x</build></updatemethod>" +
                "<dlpageurl>x</dlpageurl></version></productinfo>";
        }

        /// <summary>
        /// Serves the document from a listener on 127.0.0.1 that the check reaches as its proxy;
        /// returns the title and content offered, or null.
        /// </summary>
        private static string[] Check(string document)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
            try
            {
                listener.BeginGetContext(delegate(IAsyncResult ar)
                {
                    HttpListenerContext context = listener.EndGetContext(ar);
                    byte[] buf = Encoding.UTF8.GetBytes(document);
                    context.Response.OutputStream.Write(buf, 0, buf.Length);
                    context.Response.Close();
                }, null);
                string[] offered = null;
                ManualResetEvent finished = new ManualResetEvent(false);
                NotatnikUpdateManager updater = new NotatnikUpdateManager();
                updater.UpdateAvailable += delegate(object sender, string title, string content, ref bool ok)
                {
                    offered = new string[] { title, content };
                    ok = false;
                };
                updater.UpdateFinished += delegate { finished.Set(); };
                updater.CheckForUpdates();
                Assert.True(finished.WaitOne(20000));
                return offered;
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                listener.Stop();
            }
        }

        [Fact]
        public void ANewerVersionIsOfferedWithItsTitleAndText()
        {
            Assert.Equal(new string[] { "CupNotes 0.9.2", "<p>Faster saving</p>" }, Check(Document(ProductId, 2)));
        }

        [Theory]
        [InlineData(ProductId, 1)]
        [InlineData("00000000-0000-0000-0000-000000000000", 2)]
        public void TheSameVersionOrAnotherProductIsNotOffered(string id, int build)
        {
            Assert.Null(Check(Document(id, build)));
        }

        [Fact]
        public void TipsGoRoundWithoutTheInstallTip()
        {
            int last = NotatnikStartupTips.GetCount() - 1;
            Assert.Equal(1, frmTips.NextTipIndex(0));
            Assert.Equal(2, frmTips.NextTipIndex(1));
            Assert.Equal(1, frmTips.NextTipIndex(last));
        }
    }
}
