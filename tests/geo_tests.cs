/*
 * Checks that the preloading scene stores the country name from a geoip lookup, and that it falls
 * back and asks again when the lookup fails.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class geo_tests
{
    [Fact]
    public void the_country_is_stored_from_the_lookup_and_asked_again_after_an_error()
    {
        // Binding port 0 lets the system pick a free port, which is released at once and passed to
        // geoip_server.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string ranges = Path.GetTempFileName();
        File.WriteAllText(ranges, "10.0.0.0,10.255.255.255,XX,Elsewhere\n127.0.0.0,127.255.255.255,NO,Norway\n");
        HttpListener server = geoip_server.start(port, ranges);
        try
        {
            game.start("preloading", geoip: "http://127.0.0.1:" + port + "/json/");
            game.type("wait 0.1", "preloadingscene yes_consent", "wait 0.1");
            Assert.Equal("Norway", PlayerPrefs.GetString("which_country"));
            Assert.Single(Host.lines, "log: Norway");
        }
        finally { server.Stop(); }

        // Without a geoip argument the lookup goes to port 9, where no server is expected, so the
        // fallback country is stored and the error is logged once more after consent.
        game.start("preloading");
        game.type("wait 0.1");
        Assert.Equal("Pakistan", PlayerPrefs.GetString("which_country"));
        game.type("preloadingscene yes_consent", "wait 0.1");
        Assert.Equal(2, Host.lines.Count(l => l.StartsWith("log: Done with Error")));
    }
}
