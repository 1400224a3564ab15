/*
 * Stand-in for MihaZupan's HttpToSocks5Proxy (NuGet package HttpToSocks5Proxy, not served here).
 * Only what 057's GlobalProxySettings calls: the constructor (host, port) and Credentials. It is a
 * plain IWebProxy that keeps the SOCKS5 server it was given and names it for every destination
 * except loopback ones; it does not tunnel traffic itself.
 */
using System;
using System.Net;

namespace MihaZupan
{
    public class HttpToSocks5Proxy : IWebProxy
    {
        private readonly Uri _socks5Uri;

        public HttpToSocks5Proxy(string socks5Hostname, int socks5Port)
        {
            if (string.IsNullOrEmpty(socks5Hostname)) throw new ArgumentNullException(nameof(socks5Hostname));
            if (socks5Port < 1 || socks5Port > 65535) throw new ArgumentOutOfRangeException(nameof(socks5Port));
            _socks5Uri = new UriBuilder("socks5", socks5Hostname, socks5Port).Uri;
        }

        public ICredentials Credentials { get; set; }

        public Uri GetProxy(Uri destination) => IsBypassed(destination) ? destination : _socks5Uri;

        public bool IsBypassed(Uri host) => host.IsLoopback;
    }
}
