/*
 * Runs account actions (login, logout, password change, token refresh and statistics sending) in a
 * separate helper executable and reports a yes/no result through a callback. Each public method
 * stores the callback and starts a new thread running ServerThread with an action keyword.
 * ServerThread opens a named pipe, starts the helper, sends a sync message followed by "<key>
 * <action>", reads one reply and then waits for the helper to exit. Messages on the pipe are
 * framed by StreamString as a two-byte length followed by UTF-16 text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Threading;

namespace DraneDex.AddIn
{
    // authentication server
    public class AuthManager : global::AuthManager.Controllers.Interface.IAuthManager
    {
        /// <summary>
        /// The helper executable is looked up in the same directory as this assembly.
        /// </summary>
        private const string ClientApp = "TalraVia.Infrastructure.Net.AuthClient.exe";
        /// <summary>
        /// The helper must connect to this exact pipe name; because the server allows only one
        /// instance, a second request running at the same time fails to create the pipe, the
        /// exception is written to debug output and that request's callback is never invoked.
        /// </summary>
        private const string PipeName = "se_auth_pipe";
        
        private const string Sync = "sync";
        private const string _login = "login";
        private const string _logout = "logout";
        private const string _password = "password";
        private const string _refreshToken = "refresh_token";
        private const string _sendStats = "stats";

        private readonly string _applicationKey;
        /// <summary>
        /// A single field shared by all actions, so each call replaces the callback of the previous
        /// one on the same instance.
        /// </summary>
        private Action<bool> _callback;

        public AuthManager(string applicationKey)
        {
            _applicationKey = applicationKey;
        }

        /// <summary>
        /// All public actions return right away; the result reaches the callback later, on the
        /// worker thread.
        /// </summary>
        public void Login(Action<bool> callback)
        {
            _callback = callback;
            var t = new Thread(ServerThread);
            t.Start(_login);
        }

        public void Logout(Action<bool> callback)
        {
            _callback = callback;
            var t = new Thread(ServerThread);
            t.Start(_logout);
        }

        public void ChangePassword(Action<bool> callback = null)
        {
            _callback = callback;
            var t = new Thread(ServerThread);
            t.Start(_password);
        }

        public void RefreshToken(Action<bool> callback)
        {
            _callback = callback;
            var t = new Thread(ServerThread);
            t.Start(_refreshToken);
        }

        public void SendStats(Action<bool> callback)
        {
            _callback = callback;
            var t = new Thread(ServerThread);
            t.Start(_sendStats);
        }

        private void ServerThread(object data)
        {
            try
            {
                Debug.WriteLine($"[SERVER] Start");
                var action = data?.ToString();
                if (string.IsNullOrWhiteSpace(action))
                {
                    // Reached when a thread is started without an action keyword; the outer catch
                    // only writes the exception to debug output.
                    throw new ArgumentNullException(nameof(action));
                }

                using (var pipeServer = new NamedPipeServerStream(PipeName, PipeDirection.InOut, 1))
                {
                    // The helper starts hidden and without the shell, so it runs as a plain child
                    // process of Revit.
                    var clientApp = new Process
                    {
                        StartInfo =
                        {
                            FileName = Path.Combine(GetExecutingAssemblyDirectory(), ClientApp),
                            CreateNoWindow = true,
                            UseShellExecute = false
                        }
                    };

                    using (clientApp)
                    {
                        clientApp.Start();

                        // Blocks the worker thread until the helper connects; if the helper never
                        // connects, the thread waits indefinitely.
                        pipeServer.WaitForConnection();

                        using (var ss = new StreamString(pipeServer))
                        {
                            // The sync message is sent and drained before the request, so the
                            // helper reads exactly two messages in this order.
                            ss.WriteString(Sync);
                            pipeServer.WaitForPipeDrain();
                            // The request is the application key and action separated by a space,
                            // for example "SYTADOR refresh_token".
                            ss.WriteString($"{_applicationKey} {action}");
                            pipeServer.WaitForPipeDrain();
                            try
                            {
                                string response;
                                while ((response = ss.ReadString()) != null)
                                {
                                    Debug.WriteLine($"[SERVER] Message: {response}");
                                    // Only the first reply is used; the callback gets true only
                                    // when the text equals "True", the string form of the boolean.
                                    _callback?.Invoke(response == $"{true}");
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                Debug.WriteLine(e);
                            }
                            finally
                            {
                                Debug.WriteLine($"[SERVER] Waiting for client exit...");
                                // The helper is always waited for, even after a read error, before
                                // the pipe is disposed.
                                clientApp.WaitForExit();
                                clientApp.Close();
                                Debug.WriteLine($"[SERVER] Client quit. Server terminating.");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
            }
        }

        public static string GetExecutingAssemblyDirectory()
        {
            var executingAssembly = Assembly.GetExecutingAssembly();
            var codeBase = executingAssembly.CodeBase.Replace("file:///", string.Empty);
            return Path.GetDirectoryName(codeBase);
        }

        /// <summary>
        /// Owns the stream it wraps: disposing it also disposes the pipe.
        /// </summary>
        private class StreamString : IDisposable
        {
            private readonly Stream _ioStream;
            private readonly System.Text.UnicodeEncoding _streamEncoding;

            public StreamString(Stream ioStream)
            {
                _ioStream = ioStream;
                _streamEncoding = new System.Text.UnicodeEncoding();
            }

            public string ReadString()
            {
                // The length prefix is big-endian. If the pipe has closed, ReadByte returns -1,
                // the length becomes negative and allocating the buffer throws, which
                // ServerThread's inner catch records.
                int bytesLength = _ioStream.ReadByte() * 256;
                bytesLength += _ioStream.ReadByte();
                byte[] buffer = new byte[bytesLength];
                _ioStream.Read(buffer, 0, bytesLength);
                return _streamEncoding.GetString(buffer);
            }

            public int WriteString(string outString)
            {
                byte[] outBuffer = _streamEncoding.GetBytes(outString);
                int length = outBuffer.Length;
                // The two-byte prefix can hold at most 65535, so longer payloads are truncated to
                // that many bytes.
                if (length > UInt16.MaxValue)
                    length = UInt16.MaxValue;
                // Example: "sync" encodes to 8 UTF-16 bytes, so the prefix bytes are 0 and 8.
                _ioStream.WriteByte((byte)(length / 256));
                _ioStream.WriteByte((byte)(length & 255));
                _ioStream.Write(outBuffer, 0, length);
                _ioStream.Flush();
                return outBuffer.Length + 2;
            }

            public void Dispose()
            {
                _ioStream.Dispose();
            }
        }
    }
}
