// Stand-in for the sign-in helper (TalraVia.Infrastructure.Net.AuthClient.exe) that 001's AuthManager
// starts beside the add-in and talks to over the named pipe "se_auth_pipe". It speaks the same protocol
// (messages framed as a two-byte big-endian length and UTF-16 text): it connects, reads "sync", reads
// the request "<application key> <action>" and answers. It is a sign-in service that cannot be had here,
// so it refuses every request: the answer is always "False".
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace TalraVia.Infrastructure.Net.AuthClient
{
    internal static class Program
    {
        private const string PipeName = "se_auth_pipe";
        private const string Sync = "sync";

        private static int Main()
        {
            try
            {
                using (var pipeClient = new NamedPipeClientStream(".", PipeName, PipeDirection.InOut))
                {
                    pipeClient.Connect(10000);

                    if (ReadString(pipeClient) != Sync)
                        return 1;

                    var request = ReadString(pipeClient);
                    Console.WriteLine($"Refused: {request}");
                    WriteString(pipeClient, $"{false}");
                    return 0;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        private static string ReadString(Stream stream)
        {
            var high = stream.ReadByte();
            var low = stream.ReadByte();
            if (high < 0 || low < 0)
                throw new EndOfStreamException();

            var buffer = new byte[high * 256 + low];
            var read = 0;
            while (read < buffer.Length)
            {
                var count = stream.Read(buffer, read, buffer.Length - read);
                if (count == 0)
                    throw new EndOfStreamException();
                read += count;
            }

            return Encoding.Unicode.GetString(buffer);
        }

        private static void WriteString(Stream stream, string text)
        {
            var buffer = Encoding.Unicode.GetBytes(text);
            stream.WriteByte((byte)(buffer.Length / 256));
            stream.WriteByte((byte)(buffer.Length & 255));
            stream.Write(buffer, 0, buffer.Length);
            stream.Flush();
        }
    }
}
