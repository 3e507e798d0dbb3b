namespace ObtaTia.DocumentLibrary.CheckNewVersionService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewVersion", Namespace="http://www.obtatia.example/")]
    [System.SerializableAttribute()]
    public class NewVersion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool IsNewVersionExistingField;
        
        private bool DownloadAllowedByMaintenanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NewVersionNumberField;
        
        private int NewVersionIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DownloadLinkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcedureLinkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HistoryLinkField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool IsNewVersionExisting {
            get {
                return this.IsNewVersionExistingField;
            }
            set {
                if ((this.IsNewVersionExistingField.Equals(value) != true)) {
                    this.IsNewVersionExistingField = value;
                    this.RaisePropertyChanged("IsNewVersionExisting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public bool DownloadAllowedByMaintenance {
            get {
                return this.DownloadAllowedByMaintenanceField;
            }
            set {
                if ((this.DownloadAllowedByMaintenanceField.Equals(value) != true)) {
                    this.DownloadAllowedByMaintenanceField = value;
                    this.RaisePropertyChanged("DownloadAllowedByMaintenance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string NewVersionNumber {
            get {
                return this.NewVersionNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.NewVersionNumberField, value) != true)) {
                    this.NewVersionNumberField = value;
                    this.RaisePropertyChanged("NewVersionNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public int NewVersionId {
            get {
                return this.NewVersionIdField;
            }
            set {
                if ((this.NewVersionIdField.Equals(value) != true)) {
                    this.NewVersionIdField = value;
                    this.RaisePropertyChanged("NewVersionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string DownloadLink {
            get {
                return this.DownloadLinkField;
            }
            set {
                if ((object.ReferenceEquals(this.DownloadLinkField, value) != true)) {
                    this.DownloadLinkField = value;
                    this.RaisePropertyChanged("DownloadLink");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ProcedureLink {
            get {
                return this.ProcedureLinkField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcedureLinkField, value) != true)) {
                    this.ProcedureLinkField = value;
                    this.RaisePropertyChanged("ProcedureLink");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string HistoryLink {
            get {
                return this.HistoryLinkField;
            }
            set {
                if ((object.ReferenceEquals(this.HistoryLinkField, value) != true)) {
                    this.HistoryLinkField = value;
                    this.RaisePropertyChanged("HistoryLink");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CheckIfNewVersionExistsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckIfNewVersionExists", Namespace="http://www.obtatia.example/", Order=0)]
        public ObtaTia.DocumentLibrary.CheckNewVersionService.CheckIfNewVersionExistsRequestBody Body;
        
        public CheckIfNewVersionExistsRequest() {
        }
        
        public CheckIfNewVersionExistsRequest(ObtaTia.DocumentLibrary.CheckNewVersionService.CheckIfNewVersionExistsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.obtatia.example/")]
    public class CheckIfNewVersionExistsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string productName;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public float actualVersion;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.DateTime maintenanceExpiration;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string language;
        
        public CheckIfNewVersionExistsRequestBody() {
        }
        
        public CheckIfNewVersionExistsRequestBody(string productName, float actualVersion, System.DateTime maintenanceExpiration, string language) {
            this.productName = productName;
            this.actualVersion = actualVersion;
            this.maintenanceExpiration = maintenanceExpiration;
            this.language = language;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CheckIfNewVersionExistsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckIfNewVersionExistsResponse", Namespace="http://www.obtatia.example/", Order=0)]
        public ObtaTia.DocumentLibrary.CheckNewVersionService.CheckIfNewVersionExistsResponseBody Body;
        
        public CheckIfNewVersionExistsResponse() {
        }
        
        public CheckIfNewVersionExistsResponse(ObtaTia.DocumentLibrary.CheckNewVersionService.CheckIfNewVersionExistsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.obtatia.example/")]
    public class CheckIfNewVersionExistsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ObtaTia.DocumentLibrary.CheckNewVersionService.NewVersion CheckIfNewVersionExistsResult;
        
        public CheckIfNewVersionExistsResponseBody() {
        }
        
        public CheckIfNewVersionExistsResponseBody(ObtaTia.DocumentLibrary.CheckNewVersionService.NewVersion CheckIfNewVersionExistsResult) {
            this.CheckIfNewVersionExistsResult = CheckIfNewVersionExistsResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveDownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveDownload", Namespace="http://www.obtatia.example/", Order=0)]
        public ObtaTia.DocumentLibrary.CheckNewVersionService.SaveDownloadRequestBody Body;
        
        public SaveDownloadRequest() {
        }
        
        public SaveDownloadRequest(ObtaTia.DocumentLibrary.CheckNewVersionService.SaveDownloadRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.obtatia.example/")]
    public class SaveDownloadRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string licenceKey;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int versionId;
        
        public SaveDownloadRequestBody() {
        }
        
        public SaveDownloadRequestBody(string licenceKey, int versionId) {
            this.licenceKey = licenceKey;
            this.versionId = versionId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SaveDownloadResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SaveDownloadResponse", Namespace="http://www.obtatia.example/", Order=0)]
        public ObtaTia.DocumentLibrary.CheckNewVersionService.SaveDownloadResponseBody Body;
        
        public SaveDownloadResponse() {
        }
        
        public SaveDownloadResponse(ObtaTia.DocumentLibrary.CheckNewVersionService.SaveDownloadResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SaveDownloadResponseBody {
        
        public SaveDownloadResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CheckNewVersionSoapClient : System.ServiceModel.ClientBase<ObtaTia.DocumentLibrary.CheckNewVersionService.CheckNewVersionSoap>, ObtaTia.DocumentLibrary.CheckNewVersionService.CheckNewVersionSoap {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckNewVersionSoapClient"/> class.
        /// </summary>
        public CheckNewVersionSoapClient() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckNewVersionSoapClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name</param>
        public CheckNewVersionSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckNewVersionSoapClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name</param>
        /// <param name="remoteAddress">The remote address</param>
        public CheckNewVersionSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckNewVersionSoapClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration name</param>
        /// <param name="remoteAddress">The remote address</param>
        public CheckNewVersionSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckNewVersionSoapClient"/> class.
        /// </summary>
        /// <param name="binding">The binding to use</param>
        /// <param name="remoteAddress">The remote address</param>
        public CheckNewVersionSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObtaTia.DocumentLibrary.CheckNewVersionService.CheckIfNewVersionExistsResponse CheckNewVersionSoap.CheckIfNewVersionExists(ObtaTia.DocumentLibrary.CheckNewVersionService.CheckIfNewVersionExistsRequest request)
        {
            return base.Channel.CheckIfNewVersionExists(request);
        }
        
        public ObtaTia.DocumentLibrary.CheckNewVersionService.NewVersion CheckIfNewVersionExists(string productName, float actualVersion, System.DateTime maintenanceExpiration, string language)
        {
            ObtaTia.DocumentLibrary.CheckNewVersionService.CheckIfNewVersionExistsRequest inValue = new ObtaTia.DocumentLibrary.CheckNewVersionService.CheckIfNewVersionExistsRequest();
            inValue.Body = new ObtaTia.DocumentLibrary.CheckNewVersionService.CheckIfNewVersionExistsRequestBody();
            inValue.Body.productName = productName;
            inValue.Body.actualVersion = actualVersion;
            inValue.Body.maintenanceExpiration = maintenanceExpiration;
            inValue.Body.language = language;
            ObtaTia.DocumentLibrary.CheckNewVersionService.CheckIfNewVersionExistsResponse retVal = ((ObtaTia.DocumentLibrary.CheckNewVersionService.CheckNewVersionSoap)(this)).CheckIfNewVersionExists(inValue);
            return retVal.Body.CheckIfNewVersionExistsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ObtaTia.DocumentLibrary.CheckNewVersionService.SaveDownloadResponse ObtaTia.DocumentLibrary.CheckNewVersionService.CheckNewVersionSoap.SaveDownload(ObtaTia.DocumentLibrary.CheckNewVersionService.SaveDownloadRequest request)
        {
            return base.Channel.SaveDownload(request);
        }
        
        public void SaveDownload(string licenceKey, int versionId)
        {
            ObtaTia.DocumentLibrary.CheckNewVersionService.SaveDownloadRequest inValue = new ObtaTia.DocumentLibrary.CheckNewVersionService.SaveDownloadRequest();
            inValue.Body = new ObtaTia.DocumentLibrary.CheckNewVersionService.SaveDownloadRequestBody();
            inValue.Body.licenceKey = licenceKey;
            inValue.Body.versionId = versionId;
            ((ObtaTia.DocumentLibrary.CheckNewVersionService.CheckNewVersionSoap)(this)).SaveDownload(inValue);
        }
    }
}
