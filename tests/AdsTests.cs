/*
 * Checks which interstitial ad unit id adsManager shows. On Android and iPhone the scene fetches a
 * remote config over real HTTP, and the test answers it from a one-shot TCP listener on loopback
 * that HttpClient reaches as its default proxy. Other platforms make no request and show no ad.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// The ad unit id. The remote ad config is a loopback stand-in that this test starts,
/// reached over real HTTP through a proxy setting that points at this machine.
/// </summary>
public class AdsTests : SceneTest, IDisposable
{
    /// <summary>
    /// Port 0 lets the system pick a free port, which Serve reads back from LocalEndpoint.
    /// </summary>
    readonly TcpListener config = new TcpListener(IPAddress.Loopback, 0);
    readonly IWebProxy proxy = HttpClient.DefaultProxy;

    public void Dispose()
    {
        config.Stop();
        HttpClient.DefaultProxy = proxy;
    }

    /// <summary>Answers one request with the status and body; its result is the request line.</summary>
    Task<string> Serve(int status, string body)
    {
        config.Start();
        // The proxy is set before the scene is built, so the WWW request made while stepping goes
        // through this listener.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)config.LocalEndpoint).Port);
        return Task.Run(() =>
        {
            using (TcpClient client = config.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream);
                string request = reader.ReadLine();
                // Skips the headers up to the blank line that ends them before replying.
                while (reader.ReadLine() != "") { }
                byte[] content = Encoding.UTF8.GetBytes(body);
                stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " Config\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n"));
                stream.Write(content);
                return request;
            }
        });
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, 200, "{\"status\":\"0\"}", "ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_INTERSTITIAL_ID")]
    [InlineData(RuntimePlatform.IPhonePlayer, 200, "{\"status\":\"1\",\"admob_id\":\"ca-app-pub-remote/42\"}", "ca-app-pub-remote/42")]
    [InlineData(RuntimePlatform.Android, 500, "", "ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_INTERSTITIAL_ID")]
    public async Task MobileTakesItsUnitIdFromTheRemoteConfigOrKeepsTheDefault(RuntimePlatform platform, int status, string body, string shown)
    {
        Task<string> served = Serve(status, body);
        Host.Clear();
        Host.Log = log;
        // The platform is set after Host.Clear, which resets it to LinuxPlayer.
        Application.platform = platform;
        GameScene.Build();
        Stopwatch clock = Stopwatch.StartNew();
        while (clock.ElapsedMilliseconds < 10000 && !served.IsCompleted) Host.Step();
        // 300 ms more lets the HTTP task complete and the coroutine that yielded the WWW resume.
        for (clock.Restart(); clock.ElapsedMilliseconds < 300; Thread.Sleep(5)) Host.Step();

        // Through a proxy the request line carries the absolute URL, so host, path and the device
        // query are all checked.
        Assert.Equal("GET http://adconfig.example/export/oyun_adscode?device=" + (platform == RuntimePlatform.Android ? "android" : "ios") + " HTTP/1.1", await served);
        adsManager ads = Get<adsManager>("adsManager");
        ads.requestIntAd();
        ads.showIntAd();
        Assert.Contains("Ad shown: " + shown + Environment.NewLine, log.ToString());
    }

    [Fact]
    public void OtherPlatformsAskNothingAndTheirEmptyIdShowsNoAd()
    {
        Host.Run(0.5f);
        adsManager ads = Get<adsManager>("adsManager");
        ads.requestIntAd();
        ads.showIntAd();
        Assert.Contains("Ad failed to load", log.ToString());
        Assert.DoesNotContain("Ad shown", log.ToString());
    }
}
