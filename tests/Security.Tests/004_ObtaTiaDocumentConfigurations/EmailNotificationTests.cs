/*
 * A fake SMTP server and a subclass of the e-mail step let the test send one real message over
 * loopback. SmtpSink listens on a port the system picks and answers the commands on a background
 * thread, recording the RCPT TO addresses and the DATA body. Notification hands the step SMTP
 * settings that point at that port. The test creates the sink before the step so the port is
 * known, runs GenerateDocuments and then waits for the sink's thread before asserting on what it
 * captured.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using ObtaTia.DocumentConfigurations.DocumentConfigurations;
using Xunit;

namespace Security.Tests.DocumentConfigurationTests
{
    /// <summary>
    /// The e-mail step of a task mails the documents generated before it: the message is caught
    /// by a one-message SMTP listener on this machine.
    /// </summary>
    public class EmailNotificationTests
    {
        /// <summary>Accepts one SMTP conversation and keeps the envelope and the message text.</summary>
        class SmtpSink
        {
            /// <summary>
            /// Port 0 lets the system choose a free port, and Port reads back the real one, which
            /// is only meaningful after Start.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            readonly Thread thread;
            public readonly List<string> Recipients = new List<string>();
            public string Data = string.Empty;
            public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

            public SmtpSink()
            {
                listener.Start();
                // The thread is a background thread, so a client that never connects cannot keep
                // the test process alive.
                thread = new Thread(Serve) { IsBackground = true };
                thread.Start();
            }

            void Serve()
            {
                // Only the first connection is served, and the listener is stopped once it ends.
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    // The greeting has to come first, since an SMTP client waits for a 220 reply
                    // before it sends any command.
                    writer.WriteLine("220 localhost ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Commands are compared upper-cased, but the address is cut from the
                        // original line so its case is kept, and 'RCPT TO:<x>' gives x once spaces
                        // and angle brackets are trimmed.
                        string verb = line.ToUpperInvariant();
                        // A recorded RCPT TO still falls through to the generic 250 reply below,
                        // as every command other than DATA and QUIT does.
                        if (verb.StartsWith("RCPT TO:"))
                            Recipients.Add(line.Substring(8).Trim(' ', '<', '>'));
                        if (verb == "DATA")
                        {
                            writer.WriteLine("354 go ahead");
                            var data = new StringBuilder();
                            // The body runs until a line holding only a dot, and lines are stored
                            // as received, with no dot-unstuffing.
                            while ((line = reader.ReadLine()) != null && line != ".")
                                data.AppendLine(line);
                            Data = data.ToString();
                            writer.WriteLine("250 queued");
                        }
                        else if (verb == "QUIT")
                        {
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else
                            writer.WriteLine("250 ok");
                    }
                }
                listener.Stop();
            }

            /// <summary>
            /// This waits at most ten seconds, so if the client has not quit by then the asserts
            /// see whatever had been captured so far.
            /// </summary>
            public void Wait() { thread.Join(10000); }
        }

        /// <summary>The step with the SMTP settings of a saved e-mail settings section.</summary>
        class Notification : EmailNotificationConfiguration
        {
            readonly int port;
            /// <summary>
            /// Only GetEmailSmtpSettings is overridden, and everything else the step does runs
            /// unchanged.
            /// </summary>
            public Notification(int port) : base(null, "Daily") { this.port = port; }

            protected override EmailSmtpSettings GetEmailSmtpSettings()
            {
                var doc = new XmlDocument();
                // The settings section is built in memory so no saved settings file is needed, and
                // SSL stays off because the sink speaks plain text only.
                doc.LoadXml("<Configuration><EmailSettingsSection><SmtpServer>127.0.0.1</SmtpServer>" +
                    "<From>reports@example.test</From><SmtpPort>" + port + "</SmtpPort><EnableSsl>False</EnableSsl>" +
                    "<Authentication>0</Authentication></EmailSettingsSection></Configuration>");
                var settings = new EmailSmtpSettings();
                settings.Load(doc);
                return settings;
            }
        }

        [Fact]
        public void Documents_AreSentToEveryRecipient_AsAttachments_ThenTheListIsCleared()
        {
            string document = Path.Combine(Path.GetTempPath(), "SessionReport.pdf");
            File.WriteAllText(document, "report");
            // The sink must exist before the step, since its port is only known once it is
            // listening.
            var sink = new SmtpSink();
            var step = new Notification(sink.Port)
            {
                SendEmail = true,
                ClearList = true,
                To = "Admin [admin@example.test];audit@example.test",
                Cc = string.Empty,
                Bcc = string.Empty,
                Subject = "Nightly reports",
                Body = "See the attached documents.",
            };
            var files = new List<string> { document };

            try
            {
                step.GenerateDocuments(ref files);
                // Waiting after GenerateDocuments returns lets the sink's thread finish storing
                // the message before the asserts read its fields.
                sink.Wait();
            }
            finally
            {
                // The temporary document is deleted even when sending throws.
                File.Delete(document);
            }

            Assert.Equal(new[] { "admin@example.test", "audit@example.test" }, sink.Recipients.ToArray());
            Assert.Contains("Subject: Nightly reports", sink.Data);
            // The file name appearing in the message text shows that the document went out
            // attached.
            Assert.Contains("SessionReport.pdf", sink.Data);
            // ClearList is true, so the step is expected to empty the list it was given by ref.
            Assert.Empty(files);
        }
    }
}
