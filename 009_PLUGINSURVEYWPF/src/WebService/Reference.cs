/*
 * Declares the data contracts and message contracts of a SOAP survey service, and the
 * WebServiceSoapClient proxy that sends them. Each public proxy method wraps its arguments in a
 * request message and calls the explicit WebServiceSoap implementation, which forwards to the
 * channel of ClientBase; it then returns the single member of the response message. Order values
 * fix the element order in the XML. Members marked EmitDefaultValue=false are left out when null,
 * so a reader gets null back for any that are absent.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

#pragma warning disable 1591

namespace PLUGIN_SURVEY_WPF.WebService {
    // The rest of the service reference of WebService.cs: the data contracts, the request and
    // response messages of WebServiceSoap and its client proxy.

    [System.Runtime.Serialization.DataContractAttribute(Name="DTO_Conditions", Namespace="http://www.obtatia.com/")]
    public partial class DTO_Conditions {
        /// <summary>
        /// Sent to LaunchSurvey; a null string is left out of the message rather than written
        /// empty, so an empty string and null reach the service differently.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string customerHash { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string eventKey { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string language { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string software { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string version { get; set; }
        /// <summary>
        /// IsRequired members are always written, even when 0, and a message that lacks them fails
        /// to deserialize instead of taking a default.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int state { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public PLUGIN_SURVEY_WPF.WebService.enutargetSurvey target { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="DTO_Survey", Namespace="http://www.obtatia.com/")]
    public partial class DTO_Survey {
        /// <summary>
        /// Only ID is required; FirstQuestion and Message come back null when the service omits
        /// them, so callers must test both.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public PLUGIN_SURVEY_WPF.WebService.DTO_Question FirstQuestion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public PLUGIN_SURVEY_WPF.WebService.DTO_Message Message { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="DTO_Question", Namespace="http://www.obtatia.com/")]
    public partial class DTO_Question {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Description { get; set; }
        /// <summary>
        /// RequiredAnswer is always written, so false is sent explicitly rather than by omission.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public bool RequiredAnswer { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Type { get; set; }
        /// <summary>
        /// An absent answer list gives a null array, not an empty one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public PLUGIN_SURVEY_WPF.WebService.DTO_Answer[] Answers { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="DTO_Answer", Namespace="http://www.obtatia.com/")]
    public partial class DTO_Answer {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Action { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="DTO_Message", Namespace="http://www.obtatia.com/")]
    public partial class DTO_Message {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Text { get; set; }
        /// <summary>
        /// The image travels as raw bytes, written as base64 text in the XML, and is null when the
        /// service sends none.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] Icon { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string Facebook { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string Twitter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Linkedin { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string ExternalLink { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="DTO_Feedback", Namespace="http://www.obtatia.com/")]
    public partial class DTO_Feedback {
        /// <summary>
        /// Both ids are required ints; the three customer strings are optional and dropped when
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public int IDSurvey { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int IDAnswer { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string CustomerHash { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string CustomerKey { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string CustomerAnswer { get; set; }
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LaunchSurvey", WrapperNamespace="http://www.obtatia.com/", IsWrapped=true)]
    public partial class LaunchSurveyRequest {
        /// <summary>
        /// IsWrapped puts the body member inside an element named LaunchSurvey instead of sending
        /// it bare.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.obtatia.com/", Order=0)]
        public PLUGIN_SURVEY_WPF.WebService.DTO_Conditions conditions;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="LaunchSurveyResponse", WrapperNamespace="http://www.obtatia.com/", IsWrapped=true)]
    public partial class LaunchSurveyResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.obtatia.com/", Order=0)]
        public PLUGIN_SURVEY_WPF.WebService.DTO_Survey LaunchSurveyResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNextQuestion", WrapperNamespace="http://www.obtatia.com/", IsWrapped=true)]
    public partial class GetNextQuestionRequest {
        /// <summary>
        /// Order 0 and 1 keep idSurvey before idAnswer inside the GetNextQuestion wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.obtatia.com/", Order=0)]
        public int idSurvey;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.obtatia.com/", Order=1)]
        public int idAnswer;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetNextQuestionResponse", WrapperNamespace="http://www.obtatia.com/", IsWrapped=true)]
    public partial class GetNextQuestionResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.obtatia.com/", Order=0)]
        public PLUGIN_SURVEY_WPF.WebService.DTO_Question GetNextQuestionResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertFeedback", WrapperNamespace="http://www.obtatia.com/", IsWrapped=true)]
    public partial class InsertFeedbackRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.obtatia.com/", Order=0)]
        public PLUGIN_SURVEY_WPF.WebService.DTO_Feedback feedback;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertFeedbackResponse", WrapperNamespace="http://www.obtatia.com/", IsWrapped=true)]
    public partial class InsertFeedbackResponse {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AskAnonymousResponses", WrapperNamespace="http://www.obtatia.com/", IsWrapped=true)]
    public partial class AskAnonymousResponsesRequest {
        /// <summary>
        /// The hash is the only body member and is sent as given, null included.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.obtatia.com/", Order=0)]
        public string customerHash;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="AskAnonymousResponsesResponse", WrapperNamespace="http://www.obtatia.com/", IsWrapped=true)]
    public partial class AskAnonymousResponsesResponse {
        /// <summary>
        /// The result is a single bool inside the AskAnonymousResponsesResponse wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.obtatia.com/", Order=0)]
        public bool AskAnonymousResponsesResult;
    }

    public partial class WebServiceSoapClient : System.ServiceModel.ClientBase<PLUGIN_SURVEY_WPF.WebService.WebServiceSoap>, PLUGIN_SURVEY_WPF.WebService.WebServiceSoap {

        /// <summary>
        /// Binding and address go straight to ClientBase, which builds the channel from them; every
        /// call below uses that channel.
        /// </summary>
        public WebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// The explicit implementations are the only members that touch base.Channel; each call is
        /// one request and response over the binding given to the constructor.
        /// </summary>
        PLUGIN_SURVEY_WPF.WebService.LaunchSurveyResponse PLUGIN_SURVEY_WPF.WebService.WebServiceSoap.LaunchSurvey(PLUGIN_SURVEY_WPF.WebService.LaunchSurveyRequest request) {
            return base.Channel.LaunchSurvey(request);
        }

        public PLUGIN_SURVEY_WPF.WebService.DTO_Survey LaunchSurvey(PLUGIN_SURVEY_WPF.WebService.DTO_Conditions conditions) {
            PLUGIN_SURVEY_WPF.WebService.LaunchSurveyRequest inValue = new PLUGIN_SURVEY_WPF.WebService.LaunchSurveyRequest();
            inValue.conditions = conditions;
            // The cast selects the explicit implementation above. Without it the call would not
            // compile, since explicit members are reachable only through the interface.
            PLUGIN_SURVEY_WPF.WebService.LaunchSurveyResponse retVal = ((PLUGIN_SURVEY_WPF.WebService.WebServiceSoap)(this)).LaunchSurvey(inValue);
            // Null when the response body carries no result element.
            return retVal.LaunchSurveyResult;
        }

        PLUGIN_SURVEY_WPF.WebService.GetNextQuestionResponse PLUGIN_SURVEY_WPF.WebService.WebServiceSoap.GetNextQuestion(PLUGIN_SURVEY_WPF.WebService.GetNextQuestionRequest request) {
            return base.Channel.GetNextQuestion(request);
        }

        /// <summary>
        /// Same pattern as LaunchSurvey: both ids are copied into the request, and the returned
        /// question is null when the response carries none.
        /// </summary>
        public PLUGIN_SURVEY_WPF.WebService.DTO_Question GetNextQuestion(int idSurvey, int idAnswer) {
            PLUGIN_SURVEY_WPF.WebService.GetNextQuestionRequest inValue = new PLUGIN_SURVEY_WPF.WebService.GetNextQuestionRequest();
            inValue.idSurvey = idSurvey;
            inValue.idAnswer = idAnswer;
            PLUGIN_SURVEY_WPF.WebService.GetNextQuestionResponse retVal = ((PLUGIN_SURVEY_WPF.WebService.WebServiceSoap)(this)).GetNextQuestion(inValue);
            return retVal.GetNextQuestionResult;
        }

        PLUGIN_SURVEY_WPF.WebService.InsertFeedbackResponse PLUGIN_SURVEY_WPF.WebService.WebServiceSoap.InsertFeedback(PLUGIN_SURVEY_WPF.WebService.InsertFeedbackRequest request) {
            return base.Channel.InsertFeedback(request);
        }

        /// <summary>
        /// The response message has no members, so nothing is returned; a fault from the service
        /// surfaces as an exception thrown by the channel call.
        /// </summary>
        public void InsertFeedback(PLUGIN_SURVEY_WPF.WebService.DTO_Feedback feedback) {
            PLUGIN_SURVEY_WPF.WebService.InsertFeedbackRequest inValue = new PLUGIN_SURVEY_WPF.WebService.InsertFeedbackRequest();
            inValue.feedback = feedback;
            ((PLUGIN_SURVEY_WPF.WebService.WebServiceSoap)(this)).InsertFeedback(inValue);
        }

        PLUGIN_SURVEY_WPF.WebService.AskAnonymousResponsesResponse PLUGIN_SURVEY_WPF.WebService.WebServiceSoap.AskAnonymousResponses(PLUGIN_SURVEY_WPF.WebService.AskAnonymousResponsesRequest request) {
            return base.Channel.AskAnonymousResponses(request);
        }

        /// <summary>
        /// Returns the boolean the service sends for the given hash, unwrapped from its response
        /// message.
        /// </summary>
        public bool AskAnonymousResponses(string customerHash) {
            PLUGIN_SURVEY_WPF.WebService.AskAnonymousResponsesRequest inValue = new PLUGIN_SURVEY_WPF.WebService.AskAnonymousResponsesRequest();
            inValue.customerHash = customerHash;
            PLUGIN_SURVEY_WPF.WebService.AskAnonymousResponsesResponse retVal = ((PLUGIN_SURVEY_WPF.WebService.WebServiceSoap)(this)).AskAnonymousResponses(inValue);
            return retVal.AskAnonymousResponsesResult;
        }
    }
}
