/*
 * Runs NativeLibrary.NamedPipe against a System.IO.Pipes server in the same process. One test
 * starts a one-shot peer that reads a length-prefixed UTF-8 request and echoes it back with "OK: "
 * in front. The other opens a pipe name that nobody serves. A fresh GUID in each name keeps runs
 * from meeting each other's pipes.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;
using NativeLibrary;
using Xunit;

namespace Security.Tests.NativeLibraryTests
{
    public class NamedPipeTests
    {
        [Fact]
        public async Task TransactNamedPipe_SendsOneFramedRequestAndReturnsTheFramedReply()
        {
            string pipeName = @"test\" + Guid.NewGuid().ToString("N");
            using (var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1))
            {
                // The peer answers "OK: " followed by the request it read.
                Task peer = Task.Run(() =>
                {
                    server.WaitForConnection();
                    // BitConverter reads the 4-byte length in the machine's byte order.
                    string request = Encoding.UTF8.GetString(Read(server, BitConverter.ToInt32(Read(server, 4), 0)));
                    byte[] reply = Encoding.UTF8.GetBytes("OK: " + request);
                    server.Write(BitConverter.GetBytes(reply.Length), 0, 4);
                    server.Write(reply, 0, reply.Length);
                    server.Flush();
                });

                using (var pipe = new NamedPipe(".", pipeName, OpenMode.ColorizeReadWrite))
                {
                    // The ë takes two bytes in UTF-8, so the reply matches only if the length
                    // prefix counts bytes and not characters.
                    Assert.Equal("OK: GET \"Zoë\" TYPE", pipe.TransactNamedPipe("GET \"Zoë\" TYPE"));
                }
                await peer;
            }
        }

        [Fact]
        public void OpeningAPipeThatDoesNotExist_ThrowsOpenPipeWithErrorCode2()
        {
            var ex = Assert.Throws<ConnectionException>(() => new NamedPipe(".", @"test\" + Guid.NewGuid().ToString("N"), OpenMode.ColorizeReadWrite));
            Assert.Equal(ConnectionException.Reason.OpenPipe, ex.ExceptionReason);
            // Code 2 is the Win32 error for a file that cannot be found.
            Assert.Equal(2, ex.ErrorCode);
        }

        static byte[] Read(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                // A return of 0 means the stream has ended, so a short message throws instead of
                // looping forever.
                if (read == 0)
                    throw new EndOfStreamException();
                offset += read;
            }
            return buffer;
        }
    }
}
