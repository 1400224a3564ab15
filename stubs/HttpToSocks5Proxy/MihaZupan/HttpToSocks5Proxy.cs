/*
 * Stand-in for MihaZupan's HttpToSocks5Proxy (NuGet package HttpToSocks5Proxy, not served here).
 * Only what 057's GlobalProxySettings and the HTTP client call: the constructor (host, port),
 * Credentials, GetProxy and IsBypassed. It is an HTTP proxy of its own on a loopback port, which
 * GetProxy names for every destination (none is bypassed): each request it gets, plain or CONNECT,
 * goes through the SOCKS5 server (RFC 1928, CONNECT command), logged in with the user name and
 * password of Credentials when they are set (RFC 1929), without authentication otherwise.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace MihaZupan
{
    public class HttpToSocks5Proxy : IWebProxy
    {
        private readonly string _socks5Hostname;
        private readonly int _socks5Port;
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Uri _proxyUri;

        public HttpToSocks5Proxy(string socks5Hostname, int socks5Port)
        {
            if (string.IsNullOrEmpty(socks5Hostname)) throw new ArgumentNullException(nameof(socks5Hostname));
            if (socks5Port < 1 || socks5Port > 65535) throw new ArgumentOutOfRangeException(nameof(socks5Port));
            _socks5Hostname = socks5Hostname;
            _socks5Port = socks5Port;
            _listener.Start();
            _proxyUri = new Uri("http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/");
            Task.Run(AcceptClients);
        }

        public ICredentials Credentials { get; set; }

        public Uri GetProxy(Uri destination) => _proxyUri;

        public bool IsBypassed(Uri host) => false;

        private async Task AcceptClients()
        {
            while (true)
            {
                var client = await _listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        }

        // One client connection: one request carried through the SOCKS5 server, then both connections are closed.
        private async Task Serve(TcpClient client)
        {
            using (client)
            {
                var clientStream = client.GetStream();
                try
                {
                    var (head, rest) = await ReadHead(clientStream, new byte[0]);
                    var lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    var requestLine = lines[0].Split(' ');
                    var isConnect = requestLine[0].Equals("CONNECT", StringComparison.OrdinalIgnoreCase);
                    var target = isConnect ? new Uri("tcp://" + requestLine[1]) : new Uri(requestLine[1]);
                    using (var server = await Connect(target.Host, target.Port))
                    {
                        var serverStream = server.GetStream();
                        if (isConnect)
                        {
                            await Write(clientStream, "HTTP/1.1 200 Connection established\r\n\r\n");
                            await serverStream.WriteAsync(rest, 0, rest.Length);
                            await Task.WhenAny(clientStream.CopyToAsync(serverStream), serverStream.CopyToAsync(clientStream));
                            return;
                        }

                        // The request goes on in origin form and asks the server to close after its answer.
                        var headers = lines.Skip(1).Where(n => n.Length > 0 && !IsHopByHop(n));
                        await Write(serverStream, string.Join("\r\n", new[] { $"{requestLine[0]} {target.PathAndQuery} {requestLine[2]}" }
                            .Concat(headers).Concat(new[] { "Connection: close", "", "" })));
                        await serverStream.WriteAsync(rest, 0, rest.Length);
                        _ = clientStream.CopyToAsync(serverStream);
                        await CopyResponse(serverStream, clientStream);
                    }
                }
                catch (Exception)
                {
                    // The SOCKS5 server or the destination could not be reached, or a message was cut short.
                    await Write(clientStream, "HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n").ContinueWith(_ => { });
                }
            }
        }

        // Interim (1xx) answers are passed on as they are; the final answer's head says that the connection closes, and
        // its body follows until the server closes.
        private static async Task CopyResponse(Stream serverStream, Stream clientStream)
        {
            var rest = new byte[0];
            while (true)
            {
                string head;
                (head, rest) = await ReadHead(serverStream, rest);
                var lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
                if (lines[0].Split(' ')[1].StartsWith("1"))
                {
                    await Write(clientStream, head + "\r\n\r\n");
                    continue;
                }
                await Write(clientStream, string.Join("\r\n", lines.Where(n => n.Length > 0 && !IsHopByHop(n)).Concat(new[] { "Connection: close", "", "" })));
                await clientStream.WriteAsync(rest, 0, rest.Length);
                await serverStream.CopyToAsync(clientStream);
                return;
            }
        }

        private static bool IsHopByHop(string header)
        {
            var name = header.Split(':')[0].Trim();
            return new[] { "Connection", "Proxy-Connection", "Keep-Alive", "Proxy-Authorization" }.Any(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        // The message head up to its empty line, from the bytes already read and then from the stream, and the bytes
        // read past it.
        private static async Task<(string Head, byte[] Remainder)> ReadHead(Stream stream, byte[] pending)
        {
            var buffer = new MemoryStream();
            buffer.Write(pending, 0, pending.Length);
            var chunk = new byte[8192];
            while (true)
            {
                var bytes = buffer.ToArray();
                for (var i = 3; i < bytes.Length; i++)
                {
                    if (bytes[i - 3] == '\r' && bytes[i - 2] == '\n' && bytes[i - 1] == '\r' && bytes[i] == '\n')
                        return (Encoding.ASCII.GetString(bytes, 0, i - 3), bytes.Skip(i + 1).ToArray());
                }
                var read = await stream.ReadAsync(chunk, 0, chunk.Length);
                if (read == 0) throw new IOException("The connection closed before the end of the message head.");
                buffer.Write(chunk, 0, read);
            }
        }

        // A connection to the destination through the SOCKS5 server: method negotiation, the user name/password login
        // when the server chooses it, then the CONNECT request with the destination as an address or a domain name.
        private async Task<TcpClient> Connect(string host, int port)
        {
            var server = new TcpClient();
            try
            {
                await server.ConnectAsync(_socks5Hostname, _socks5Port);
                var stream = server.GetStream();
                var credential = Credentials?.GetCredential(new Uri("socks5://" + _socks5Hostname + ":" + _socks5Port), "Basic");
                await stream.WriteAsync(credential == null ? new byte[] { 5, 1, 0 } : new byte[] { 5, 2, 0, 2 }, 0, credential == null ? 3 : 4);
                var method = await ReadExactly(stream, 2);
                if (method[0] != 5 || method[1] != 0 && (method[1] != 2 || credential == null))
                    throw new IOException("The SOCKS5 server accepts none of the offered authentication methods.");
                if (method[1] == 2)
                {
                    var userName = Encoding.UTF8.GetBytes(credential.UserName ?? "");
                    var password = Encoding.UTF8.GetBytes(credential.Password ?? "");
                    var login = new[] { (byte)1, (byte)userName.Length }.Concat(userName).Concat(new[] { (byte)password.Length }).Concat(password).ToArray();
                    await stream.WriteAsync(login, 0, login.Length);
                    if ((await ReadExactly(stream, 2))[1] != 0) throw new IOException("The SOCKS5 server refused the user name and password.");
                }

                var address = IPAddress.TryParse(host.Trim('[', ']'), out var ip)
                    ? new[] { (byte)(ip.AddressFamily == AddressFamily.InterNetwork ? 1 : 4) }.Concat(ip.GetAddressBytes())
                    : new[] { (byte)3, (byte)Encoding.ASCII.GetByteCount(host) }.Concat(Encoding.ASCII.GetBytes(host));
                var request = new byte[] { 5, 1, 0 }.Concat(address).Concat(new[] { (byte)(port >> 8), (byte)port }).ToArray();
                await stream.WriteAsync(request, 0, request.Length);
                var reply = await ReadExactly(stream, 4);
                if (reply[1] != 0) throw new IOException("The SOCKS5 server could not connect to " + host + ":" + port + " (reply " + reply[1] + ").");
                var boundAddressLength = reply[3] == 1 ? 4 : reply[3] == 4 ? 16 : (await ReadExactly(stream, 1))[0];
                await ReadExactly(stream, boundAddressLength + 2);
                return server;
            }
            catch
            {
                server.Dispose();
                throw;
            }
        }

        private static async Task<byte[]> ReadExactly(Stream stream, int count)
        {
            var bytes = new byte[count];
            for (var offset = 0; offset < count;)
            {
                var read = await stream.ReadAsync(bytes, offset, count - offset);
                if (read == 0) throw new IOException("The SOCKS5 server closed the connection.");
                offset += read;
            }
            return bytes;
        }

        private static Task Write(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            return stream.WriteAsync(bytes, 0, bytes.Length);
        }
    }
}
