/*
 * Tests the survey's SOAP calls against an HttpListener on localhost. Each test's SoapPeer writes
 * its URL into the registry under that test's own software subkey, answers one request with XML
 * built from the request, and returns the parsed request through its Request task. The calls under
 * test read that registry value to find the service, so the peer is created before them. Dispose
 * deletes the subkey afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.Win32;
using PLUGIN_SURVEY_WPF.Helpers;
using PLUGIN_SURVEY_WPF.Model.Classes;
using PLUGIN_SURVEY_WPF.Model.Services;
using PLUGIN_SURVEY_WPF.WebService;
using Xunit;

namespace Security.Tests.PluginSurveyTests
{
    /// <summary>
    /// Only the survey's non-WPF code runs here (Mono has no WPF). Each test uses its own software
    /// name, so its registry subkey under Software\ObtaTia is its own; the survey service is a
    /// small SOAP peer on localhost that the registry value SurveyWebService points at.
    /// </summary>
    public class SurveyServiceTests : IDisposable
    {
        const string Ns = "http://www.obtatia.com/";
        /// <summary>
        /// xUnit builds a new instance for each test, so this GUID gives every test its own
        /// registry subkey.
        /// </summary>
        readonly string software = "SurveyTest" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObtaTia\" + software, false);
        }

        [Fact]
        public async Task LaunchSurvey_SendsTheConditions_InTestStateWhenTheRegistrySaysSo()
        {
            var reg = new RegistryHelper();
            string path = string.Format(ServiceConditions.REGISTRY_KEY_TEST_PATH, software);
            // Writing "TRUE" here makes the conditions go out with state 2, and the later "no"
            // gives state 1.
            reg.WriteRegistry(path, ServiceConditions.REGISTRY_KEY_TEST, "TRUE");

            using (var peer = new SoapPeer(this, request =>
                "<LaunchSurveyResponse xmlns=\"" + Ns + "\"><LaunchSurveyResult><ID>9</ID></LaunchSurveyResult></LaunchSurveyResponse>"))
            {
                var conditions = new Conditions { customerHash = "h1", eventKey = "UL_ABOUT_DISPLAY", language = "fr", software = software, version = "9.1", target = enutargetSurvey.BETA };
                DTO_Survey survey = new ServiceWeb(software).LaunchSurvey(conditions);

                // Awaiting Request waits until the peer has parsed what LaunchSurvey sent, and
                // Single fails unless there is exactly one conditions element.
                XElement sent = (await peer.Request).Descendants(XName.Get("conditions", Ns)).Single();
                Assert.Equal("2", (string)sent.Element(XName.Get("state", Ns)));
                Assert.Equal("UL_ABOUT_DISPLAY", (string)sent.Element(XName.Get("eventKey", Ns)));
                Assert.Equal("BETA", (string)sent.Element(XName.Get("target", Ns)));
                Assert.Equal(9, survey.ID);
            }

            reg.WriteRegistry(path, ServiceConditions.REGISTRY_KEY_TEST, "no");
            // TransfertConditions on its own is enough to see the state change, with no second
            // HTTP round trip.
            Assert.Equal(1, new ServiceConditions().TransfertConditions(new Conditions { software = software }).state);
        }

        [Fact]
        public async Task NextQuestion_IsTheOneTheServiceGivesForTheAnswer_BuiltWithItsAnswers()
        {
            using (var peer = new SoapPeer(this, request =>
                "<GetNextQuestionResponse xmlns=\"" + Ns + "\"><GetNextQuestionResult>" +
                "<ID>12</ID><Name>after " + request.Descendants(XName.Get("idAnswer", Ns)).Single().Value + "</Name>" +
                "<Description>several</Description><RequiredAnswer>true</RequiredAnswer><Type>CHECK</Type><Answers>" +
                "<DTO_Answer><ID>5</ID><Name>web</Name><Action>go</Action></DTO_Answer>" +
                "<DTO_Answer><ID>0</ID><Name>none</Name></DTO_Answer>" +
                "<DTO_Answer><ID>6</ID><Name>friend</Name></DTO_Answer>" +
                "</Answers></GetNextQuestionResult></GetNextQuestionResponse>"))
            {
                Question question = new ServiceQuestion().GetNextQuestion(software, 3, 41);

                Assert.Equal("3", (await peer.Request).Descendants(XName.Get("idSurvey", Ns)).Single().Value);
                // The peer names the question after the idAnswer it read, so "after 41" proves
                // that 41 was sent as the answer id.
                Assert.Equal("after 41", question.Name);
                Assert.Equal(QuestionType.CHECK, question.Type);
                Assert.True(question.RequiredAnswer);
                Assert.Equal(3, question.Answers.Count);
                Assert.Equal("web", question.Answers[0].Name);
                Assert.Equal("go", question.Answers[0].Action);
                // The DTO_Answer with ID 0 turns into a null entry but keeps its slot, so the
                // count stays 3.
                Assert.Null(question.Answers[1]);
                Assert.Equal(6, question.Answers[2].ID);
            }

            // Nothing listens any more: the failed call gives no question.
            Assert.Null(new ServiceQuestion().GetNextQuestion(software, 3, 41));
        }

        /// <summary>
        /// Answers one SOAP 1.1 request with the body built from it, then stops listening.
        /// </summary>
        sealed class SoapPeer : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly Task<XDocument> Request;

            public SoapPeer(SurveyServiceTests test, Func<XDocument, string> answer)
            {
                // A TcpListener on port 0 lets the system pick a free port, and stopping it frees
                // the port for HttpListener to take.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                string url = "http://localhost:" + port + "/WebService.asmx";
                // HttpListener prefixes must end with a slash, and this one covers the .asmx path
                // below it.
                listener.Prefixes.Add("http://localhost:" + port + "/");
                listener.Start();
                // The URL goes into the registry before any call is made, at the key that the
                // survey code reads.
                new RegistryHelper().WriteRegistry(string.Format(ServiceWeb.REGISTRY_KEY_TEST_PATH, test.software), ServiceWeb.REGISTRY_KEY_WEBSERVICE, url);

                Request = Task.Run(() =>
                {
                    // GetContext blocks this task until the first request arrives, and only that
                    // one request is served.
                    HttpListenerContext context = listener.GetContext();
                    XDocument request;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        request = XDocument.Parse(reader.ReadToEnd());
                    byte[] reply = Encoding.UTF8.GetBytes(
                        "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                        answer(request) + "</soap:Body></soap:Envelope>");
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    // Setting ContentLength64 before the write sends a fixed-length body instead
                    // of a chunked one.
                    context.Response.ContentLength64 = reply.Length;
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                    return request;
                });
            }

            public void Dispose()
            {
                // Once the listener is closed, later calls fail, and the last assert of the
                // question test counts on that.
                listener.Close();
            }
        }
    }
}
