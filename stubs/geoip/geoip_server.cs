// Replacement for the geoip web service that GeoData asks, not the real service: an HTTP server
// on 127.0.0.1 that looks the caller's IPv4 address up in a ranges file (lines of
// "first address,last address,country code,country name") and answers /json/ in the service's
// JSON form. An address in no range gets "Not found".
// Start: dotnet run --project stubs/geoip -- PORT RANGES_FILE
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public static class geoip_server
{
    public static void Main(string[] args)
    {
        HttpListener listener = start(int.Parse(args[0]), args[1]);
        Console.WriteLine("geoip: listening on http://127.0.0.1:" + args[0] + "/json/");
        Task.Delay(-1).Wait();
    }

    public static HttpListener start(int port, string ranges_file)
    {
        string[][] ranges = File.ReadAllLines(ranges_file).Select(l => l.Split(',')).Where(r => r.Length == 4).ToArray();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); } catch (Exception) { return; }
                answer(context, ranges);
            }
        });
        return listener;
    }

    static void answer(HttpListenerContext context, string[][] ranges)
    {
        string ip = context.Request.RemoteEndPoint.Address.MapToIPv4().ToString();
        byte[] body;
        if (context.Request.Url.AbsolutePath != "/json/")
        {
            context.Response.StatusCode = 404;
            body = Encoding.UTF8.GetBytes("Not Found");
        }
        else
        {
            uint address = number(ip);
            string[] found = ranges.FirstOrDefault(r => number(r[0]) <= address && address <= number(r[1]));
            string code = found == null ? "Not found" : found[2], country = found == null ? "Not found" : found[3];
            body = Encoding.UTF8.GetBytes("{\"country_code\":\"" + code + "\",\"country_name\":\"" + country +
                "\",\"city\":null,\"postal\":null,\"latitude\":null,\"longitude\":null,\"IPv4\":\"" + ip + "\",\"state\":null}");
            context.Response.ContentType = "application/json";
        }
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }

    static uint number(string ip)
    {
        return IPAddress.Parse(ip.Trim()).GetAddressBytes().Aggregate(0u, (n, b) => n * 256 + b);
    }
}
