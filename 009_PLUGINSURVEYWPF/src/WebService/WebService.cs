using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.ServiceModel;

#pragma warning disable 1591

namespace PLUGIN_SURVEY_WPF.WebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.obtatia.com/", ConfigurationName="WebService.WebServiceSoap")]
    public interface WebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obtatia.com/LaunchSurvey", ReplyAction="*")]
        PLUGIN_SURVEY_WPF.WebService.LaunchSurveyResponse LaunchSurvey(PLUGIN_SURVEY_WPF.WebService.LaunchSurveyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obtatia.com/GetNextQuestion", ReplyAction="*")]
        PLUGIN_SURVEY_WPF.WebService.GetNextQuestionResponse GetNextQuestion(PLUGIN_SURVEY_WPF.WebService.GetNextQuestionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obtatia.com/InsertFeedback", ReplyAction="*")]
        PLUGIN_SURVEY_WPF.WebService.InsertFeedbackResponse InsertFeedback(PLUGIN_SURVEY_WPF.WebService.InsertFeedbackRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obtatia.com/AskAnonymousResponses", ReplyAction="*")]
        PLUGIN_SURVEY_WPF.WebService.AskAnonymousResponsesResponse AskAnonymousResponses(PLUGIN_SURVEY_WPF.WebService.AskAnonymousResponsesRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="enutargetSurvey", Namespace="http://www.obtatia.com/")]
    public enum enutargetSurvey {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ALL,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LEADS,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CLIENTS,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BETA,
    }
}
