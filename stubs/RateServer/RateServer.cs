// Stand-in for the game's ad-rate server, not the server: on a loopback port it answers every GET,
// whatever its URL, with the text it was started with. The game reaches it as its HTTP proxy
// (http_proxy=http://127.0.0.1:PORT), so the URL in YAdsController stays as it is.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class RateServer : IDisposable
{
    readonly TcpListener listener;
    readonly string answer;

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    /// <summary>Listens on 127.0.0.1 at port, or at a free port for 0.</summary>
    public RateServer(string answer, int port = 0)
    {
        this.answer = answer;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await listener.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return;
            }
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var request = reader.ReadLine();
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                Console.WriteLine("rate server: " + request + " -> " + answer);
                var body = Encoding.UTF8.GetBytes(answer);
                var head = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                await stream.WriteAsync(head);
                await stream.WriteAsync(body);
            }
        }
    }

    public void Dispose() => listener.Stop();

    /// <summary>RateServer TEXT [PORT]: serves TEXT on 127.0.0.1:PORT (8090 by default) until stopped.</summary>
    public static void Main(string[] args)
    {
        var server = new RateServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 8090);
        Console.WriteLine($"rate server on http://127.0.0.1:{server.Port} answering {args[0]}");
        Task.Delay(-1).Wait();
    }
}
