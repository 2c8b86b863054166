using System.Net;
using System.Net.Sockets;

// The loopback servers the tests start.
internal static class Loopback
{
    // A port free on loopback when asked.
    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }
}
