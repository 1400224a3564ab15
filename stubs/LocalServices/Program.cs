/*
 * Starts the local stand-in services (see LocalServer) until Enter is pressed, and prints the
 * appSettings values that point the add-in at them.
 *   LocalServices [--port N] [--release 1.2.0]... [--beta 1.3.0]... [--update-file F] [--beta-update-file F]
 */
using System;

namespace LocalServices
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = 0;
            var releases = new System.Collections.Generic.List<ReleaseInfo>();
            string updateFile = null, betaUpdateFile = null;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--release": releases.Add(new ReleaseInfo { VersionNumber = Version.Parse(args[i + 1]) }); break;
                    case "--beta": releases.Add(new ReleaseInfo { VersionNumber = Version.Parse(args[i + 1]), IsBeta = true }); break;
                    case "--update-file": updateFile = args[i + 1]; break;
                    case "--beta-update-file": betaUpdateFile = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine($"unknown option {args[i]}");
                        return 1;
                }
            }

            var server = new LocalServer(port > 0 ? port : LocalServer.GetFreePort())
            {
                UpdateFile = updateFile,
                BetaUpdateFile = betaUpdateFile
            };
            for (var i = 0; i < releases.Count; i++)
            {
                releases[i].Id = i + 1;
                releases[i].Date = DateTime.Today;
                server.Releases.Add(releases[i]);
            }
            server.Start();

            Console.WriteLine($"Listening on {server.BaseUrl}; appSettings:");
            Console.WriteLine($"  <add key=\"CurveServiceUrl\" value=\"{server.CurveServiceUrl}\" />");
            Console.WriteLine($"  <add key=\"UpdateServerUrl\" value=\"{server.UpdateServerUrl}\" />");
            Console.WriteLine($"  <add key=\"StatsUrl\" value=\"{server.StatsUrl}\" />");
            Console.WriteLine("Press Enter to stop.");
            // Without a console to read (input closed), it runs until the process is ended.
            if (Console.ReadLine() == null) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            server.Dispose();
            return 0;
        }
    }
}
