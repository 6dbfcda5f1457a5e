/*
 * Checks InternetTools' e-mail rules and that a failed download gives null instead of an
 * exception.
 */
using System.Net;
using System.Net.Sockets;
using AbCommons.Internet;
using Xunit;

namespace Tests
{
    public class CommonsTests
    {
        [Fact]
        public void EmailRules()
        {
            Assert.True(InternetTools.IsEmailValidRegex("anna.berg@example.org"));
            Assert.False(InternetTools.IsEmailValidRegex("anna.berg@example"));
            Assert.False(InternetTools.IsEmailValidRegex("anna berg@example.org"));
            Assert.False(InternetTools.IsEmailValidRegex(""));
            // Mixed case still matches, because IsEmailSpam lowercases the domain first.
            Assert.True(InternetTools.IsEmailSpam("someone@Mailinator.com"));
            // A subdomain of a listed domain also counts as spam.
            Assert.True(InternetTools.IsEmailSpam("someone@eu.trashmail.com"));
            Assert.False(InternetTools.IsEmailSpam("someone@example.org"));
        }

        [Fact]
        public void FailedDownloadGivesNull()
        {
            // Port 0 lets the system choose a free port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // After Stop nothing listens on that port, so the request should fail with a
            // WebException, and DownloadURL turns that into null.
            listener.Stop();
            Assert.Null(InternetTools.DownloadURL("http://127.0.0.1:" + port + "/"));
        }
    }
}
