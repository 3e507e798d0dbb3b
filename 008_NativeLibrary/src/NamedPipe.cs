using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace NativeLibrary
{
    /// <summary>
    /// Client end of a message pipe (\\server\pipe\name). Each message, both ways, is a 4-byte
    /// little-endian byte count followed by that many bytes of UTF-8 text. One transaction is one
    /// request message followed by one reply message.
    /// </summary>
    public class NamedPipe : IDisposable
    {
        /// <summary>
        /// Milliseconds to wait for the pipe to accept the connection.
        /// </summary>
        private const int ConnectTimeout = 3000;

        private NamedPipeClientStream _pipe;
        private string _pipePath;

        /// <summary>
        /// Opens the pipe at once. A pipe that does not answer within the timeout raises
        /// ConnectionException OpenPipe with error 2 (not found); a server that cannot be
        /// reached, error 53 (network path not found).
        /// </summary>
        public NamedPipe(string server, string pipeName, OpenMode mode)
        {
            _pipePath = String.Format(@"\\{0}\pipe\{1}", server, pipeName);
            PipeDirection direction;
            if (mode == OpenMode.ReadOnly)
                direction = PipeDirection.In;
            else if (mode == OpenMode.WriteOnly)
                direction = PipeDirection.Out;
            else
                direction = PipeDirection.InOut;

            NamedPipeClientStream pipe = null;
            try
            {
                pipe = new NamedPipeClientStream(server, pipeName, direction);
                pipe.Connect(ConnectTimeout);
            }
            catch (TimeoutException)
            {
                pipe.Dispose();
                // ERROR_FILE_NOT_FOUND
                throw new ConnectionException(ConnectionException.Reason.OpenPipe, 2, _pipePath);
            }
            catch (PlatformNotSupportedException)
            {
                // Pipes of other computers cannot be reached from here: ERROR_BAD_NETPATH
                if (pipe != null)
                    pipe.Dispose();
                throw new ConnectionException(ConnectionException.Reason.OpenPipe, 53, _pipePath);
            }
            catch (UnauthorizedAccessException)
            {
                pipe.Dispose();
                // ERROR_ACCESS_DENIED
                throw new ConnectionException(ConnectionException.Reason.OpenPipe, 5, _pipePath);
            }
            catch (IOException ex)
            {
                pipe.Dispose();
                throw new ConnectionException(ConnectionException.Reason.OpenPipe, ex.HResult & 0xFFFF, _pipePath);
            }
            _pipe = pipe;
        }

        /// <summary>
        /// Sends the command as one message and returns the reply message. A pipe broken on
        /// either way raises ConnectionException WritePipe or ReadPipe with error 109.
        /// </summary>
        public string TransactNamedPipe(string command)
        {
            byte[] request = Encoding.UTF8.GetBytes(command);
            try
            {
                _pipe.Write(BitConverter.GetBytes(request.Length), 0, 4);
                _pipe.Write(request, 0, request.Length);
                _pipe.Flush();
            }
            catch (IOException)
            {
                // ERROR_BROKEN_PIPE
                throw new ConnectionException(ConnectionException.Reason.WritePipe, 109, _pipePath);
            }

            byte[] length = ReadExactly(4);
            byte[] reply = ReadExactly(BitConverter.ToInt32(length, 0));
            return Encoding.UTF8.GetString(reply);
        }

        /// <summary>
        /// Reads count bytes; the pipe closing or failing first raises ConnectionException
        /// ReadPipe with error 109 (broken pipe).
        /// </summary>
        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read;
                try
                {
                    read = _pipe.Read(buffer, offset, count - offset);
                }
                catch (IOException)
                {
                    read = 0;
                }
                if (read == 0)
                    throw new ConnectionException(ConnectionException.Reason.ReadPipe, 109, _pipePath);
                offset += read;
            }
            return buffer;
        }

        /// <summary>
        /// Agrees the encryption of the pipe with a remote server. The pipes opened here never
        /// leave this computer (remote servers raise ConnectionException when opened), so the
        /// exchange stays in plain text and there is nothing to negotiate.
        /// </summary>
        public void NegotiateClientEncryption()
        {
        }

        public void Dispose()
        {
            if (_pipe != null)
            {
                _pipe.Dispose();
                _pipe = null;
            }
        }
    }
}
