namespace ObtaTia.DocumentLibrary.CheckNewVersionService {
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://www.obtatia.com/", ConfigurationName="CheckNewVersionService.CheckNewVersionSoap")]
    public interface CheckNewVersionSoap {
        
        // CODEGEN: Generating message contract since the wrapper name (CheckIfNewVersionExistsRequest) of message CheckIfNewVersionExistsRequest does not match the default value (CheckIfNewVersionExists)
        [OperationContractAttribute(Action="http://www.obtatia.com/CheckIfNewVersionExists", ReplyAction="*")]
        CheckIfNewVersionExistsResponse CheckIfNewVersionExists(CheckIfNewVersionExistsRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SaveDownloadRequest) of message SaveDownloadRequest does not match the default value (SaveDownload)
        [OperationContractAttribute(Action="http://www.obtatia.com/SaveDownload", ReplyAction="*")]
        SaveDownloadResponse SaveDownload(SaveDownloadRequest request);
    }
}
