/*
 * Wraps the generated SOAP client for the survey web service, building one client per instance in
 * the constructor for a given software name. The endpoint URL is a built-in default unless the
 * current user's registry holds an override for that software. The binding uses transport security
 * only for https URLs. Each call method forwards to the client and turns any exception into null,
 * false or nothing, so callers see failures only as empty results.
 */
using System;
using System.Net.Cache;
using System.ServiceModel;
using PLUGIN_SURVEY_WPF.WebService;
using PLUGIN_SURVEY_WPF.Helpers;

namespace PLUGIN_SURVEY_WPF.Model.Services
{
      class ServiceWeb
      {
            /// <summary>
            /// Same path template as in ServiceConditions, with {0} replaced by the software name.
            /// </summary>
            public const string REGISTRY_KEY_TEST_PATH = @"Software\ObtaTia\{0}\";
            public const string REGISTRY_KEY_WEBSERVICE = "SurveyWebService";

            WebServiceSoapClient WebService;

            internal ServiceWeb(string software)
            {
                  InitWebService(software);
            }

            private void InitWebService(string software)
            {
                  RegistryHelper oReg = new RegistryHelper();

                  string sRegValue = string.Empty;
                  string sURL = "https://www.obtatia.com/secure/SoftSurvey/WebService.asmx";

                  sRegValue = oReg.ReadRegistry(string.Format(REGISTRY_KEY_TEST_PATH, software), REGISTRY_KEY_WEBSERVICE);
                  // The registry value replaces the default only when its lower-cased text begins
                  // with "http", so both http and https overrides are accepted; anything else
                  // keeps the default.
                  if(!string.IsNullOrWhiteSpace(sRegValue) && sRegValue.ToLower().StartsWith("http"))
                  {
                        sURL = sRegValue;
                  }

                  BasicHttpBinding oBasicHttpBinding = new BasicHttpBinding();

                  oBasicHttpBinding.Name = "WebServiceSoap";
                  // TimeSpan.Parse reads hours:minutes:seconds, so open is 5 seconds, send 10
                  // seconds, receive 10 minutes and close 1 minute.
                  oBasicHttpBinding.CloseTimeout = TimeSpan.Parse("00:01:00");
                  oBasicHttpBinding.OpenTimeout = TimeSpan.Parse("00:00:05");
                  oBasicHttpBinding.ReceiveTimeout = TimeSpan.Parse("00:10:00");
                  oBasicHttpBinding.SendTimeout = TimeSpan.Parse("00:00:10");
                  oBasicHttpBinding.AllowCookies = false;
                  oBasicHttpBinding.BypassProxyOnLocal = false;
                  oBasicHttpBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
                  // In buffered mode WCF requires MaxBufferSize to equal MaxReceivedMessageSize,
                  // so replies above 65536 bytes are rejected and the two values must change
                  // together.
                  oBasicHttpBinding.MaxBufferSize = 65536;
                  oBasicHttpBinding.MaxBufferPoolSize = 524288;
                  oBasicHttpBinding.MaxReceivedMessageSize = 65536;
                  oBasicHttpBinding.MessageEncoding = WSMessageEncoding.Text;
                  oBasicHttpBinding.TextEncoding = System.Text.Encoding.UTF8;
                  oBasicHttpBinding.TransferMode = TransferMode.Buffered;
                  oBasicHttpBinding.UseDefaultWebProxy = true;

                  // Reader quotas cap incoming XML. Strings over 8192 characters or arrays over
                  // 16384 elements, such as a larger icon byte array, fail deserialization, and
                  // the call methods report that as null or false.
                  oBasicHttpBinding.ReaderQuotas.MaxDepth = 32;
                  oBasicHttpBinding.ReaderQuotas.MaxStringContentLength = 8192;
                  oBasicHttpBinding.ReaderQuotas.MaxArrayLength = 16384;
                  oBasicHttpBinding.ReaderQuotas.MaxBytesPerRead = 4096;
                  oBasicHttpBinding.ReaderQuotas.MaxNameTableCharCount = 16384;

                  // Transport security is chosen only for an https URL, so a plain http override
                  // sends without TLS.
                  oBasicHttpBinding.Security.Mode = sURL.ToLower().StartsWith("https") ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
                  oBasicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                  oBasicHttpBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
                  oBasicHttpBinding.Security.Transport.Realm = "";
                  oBasicHttpBinding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
                  oBasicHttpBinding.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;

                  EndpointAddress oEndpoint = new EndpointAddress(sURL);

                  WebService = new WebServiceSoapClient(oBasicHttpBinding, oEndpoint);
            }

            /// <summary>
            /// Conditions are converted first, which also reads the testing flag from the registry.
            /// Any exception from the conversion or from the call returns null.
            /// </summary>
            internal DTO_Survey LaunchSurvey(Model.Classes.Conditions conditions)
            {
                  try
                  {
                        ServiceConditions oSrvConditions = new ServiceConditions();
                        return WebService.LaunchSurvey(oSrvConditions.TransfertConditions(conditions));
                  }
                  catch(Exception)
                  {
                        return null;
                  }
            }

            internal DTO_Question GetNextQuestion(int idSurvey, int idAnswer)
            {
                  try
                  {
                        return WebService.GetNextQuestion(idSurvey, idAnswer);
                  }
                  catch(Exception)
                  {
                        return null;
                  }
            }

            /// <summary>
            /// Errors are discarded, so the caller cannot learn whether the feedback arrived.
            /// </summary>
            internal void SendFeedback(DTO_Feedback feedback)
            {
                  try
                  {
                        WebService.InsertFeedback(feedback);
                  }
                  catch(Exception) { }
            }

            /// <summary>
            /// Returns false on any failure, which looks the same as a false answer from the
            /// service.
            /// </summary>
            internal bool AskAnonymousResponses(string customerHash)
            {
                  try
                  {
                        return WebService.AskAnonymousResponses(customerHash);
                  }
                  catch(Exception)
                  {
                        return false;
                  }
            }
      }
}
