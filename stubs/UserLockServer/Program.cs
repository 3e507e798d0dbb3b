// Stand-in for the product's server, a Windows service that commands the agents on the
// workstations and answers the consoles over the named pipe "userlock\admin". This console program
// listens on that pipe (System.IO.Pipes; a Unix socket under Mono), keeps its computers, sessions,
// protected accounts, messages and properties in memory (Store.cs) and answers the text protocol
// the client code of 012 (UserLockPipe, UlConnection, UserLockServer) sends (Commands.cs).
// Framing, both directions: 4-byte little-endian Int32 byte count, then that many bytes of UTF-8.
//
// Usage: mono UserLockServer.exe [pipeName] [dataFile]
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace UserLockServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            var pipeName = args.Length > 0 ? args[0] : @"userlock\admin";
            var dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserLockServer.xml");
            Store store;
            try
            {
                store = Store.Load(dataFile);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Cannot read {0}: {1}", dataFile, ex.Message);
                return 1;
            }
            var commands = new Commands(store);
            Console.WriteLine("UserLock server stand-in listening on pipe \"{0}\" ({1} computers, {2} sessions, {3} protected accounts)",
                pipeName, store.Computers.Count, store.Sessions.Count, store.Accounts.Count);
            while (true)
            {
                var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                    PipeTransmissionMode.Byte, PipeOptions.None);
                pipe.WaitForConnection();
                var thread = new Thread(() => Serve(pipe, commands)) { IsBackground = true };
                thread.Start();
            }
        }

        /// <summary>One connection: many requests, one reply each, until the client closes.</summary>
        static void Serve(NamedPipeServerStream pipe, Commands commands)
        {
            using (pipe)
            {
                try
                {
                    while (true)
                    {
                        var request = ReadMessage(pipe);
                        if (request == null)
                            break;
                        string reply;
                        try
                        {
                            reply = commands.Execute(request);
                        }
                        catch (Exception ex)
                        {
                            reply = "KO: " + ex.Message;
                        }
                        if (Environment.GetEnvironmentVariable("USERLOCK_TRACE") == "1")
                            Console.WriteLine("> {0}\n< {1}", request, reply);
                        WriteMessage(pipe, reply);
                    }
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        static string ReadMessage(Stream s)
        {
            var head = ReadExactly(s, 4);
            if (head == null)
                return null;
            var length = head[0] | head[1] << 8 | head[2] << 16 | head[3] << 24;
            if (length < 0)
                return null;
            var body = ReadExactly(s, length);
            return body == null ? null : Encoding.UTF8.GetString(body);
        }

        static byte[] ReadExactly(Stream s, int count)
        {
            var buffer = new byte[count];
            var done = 0;
            while (done < count)
            {
                var n = s.Read(buffer, done, count - done);
                if (n <= 0)
                    return null;
                done += n;
            }
            return buffer;
        }

        static void WriteMessage(Stream s, string text)
        {
            var body = Encoding.UTF8.GetBytes(text ?? "");
            var message = new byte[4 + body.Length];
            for (int i = 0; i < 4; i++)
                message[i] = (byte)(body.Length >> (8 * i));
            body.CopyTo(message, 4);
            s.Write(message, 0, message.Length);
            s.Flush();
        }
    }
}
