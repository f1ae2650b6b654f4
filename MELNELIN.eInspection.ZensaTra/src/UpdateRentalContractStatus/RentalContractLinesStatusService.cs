namespace MELNELIN.eInspection.ZensaTra.UpdateRentalContractStatus {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RentalContractLinesStatusSoapBinding", Namespace="http://www.infor.com/businessinterface/RentalContractLinesStatus")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Message))]
    public partial class RentalContractLinesStatusService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private ActivationType activationField;
        
        private System.Threading.SendOrPostCallback changeStatusOfRentalLinesOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public RentalContractLinesStatusService() {
            this.Url = global::MELNELIN.eInspection.ZensaTra.Properties.Settings.Default.MELNELIN_eInspection_ZensaTra_UpdateRentalContractStatus_RentalContractLinesStatusService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public ActivationType Activation {
            get {
                return this.activationField;
            }
            set {
                this.activationField = value;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event changeStatusOfRentalLinesCompletedEventHandler changeStatusOfRentalLinesCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/RentalContractLinesStatus", ResponseNamespace="http://www.infor.com/businessinterface/RentalContractLinesStatus", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("changeStatusOfRentalLinesResponse")]
        public changeStatusOfRentalLinesResponseType changeStatusOfRentalLines(changeStatusOfRentalLinesRequestType changeStatusOfRentalLinesRequest) {
            object[] results = this.Invoke("changeStatusOfRentalLines", new object[] {
                        changeStatusOfRentalLinesRequest});
            return ((changeStatusOfRentalLinesResponseType)(results[0]));
        }
        
        /// <remarks/>
        public void changeStatusOfRentalLinesAsync(changeStatusOfRentalLinesRequestType changeStatusOfRentalLinesRequest) {
            this.changeStatusOfRentalLinesAsync(changeStatusOfRentalLinesRequest, null);
        }
        
        /// <remarks/>
        public void changeStatusOfRentalLinesAsync(changeStatusOfRentalLinesRequestType changeStatusOfRentalLinesRequest, object userState) {
            if ((this.changeStatusOfRentalLinesOperationCompleted == null)) {
                this.changeStatusOfRentalLinesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnchangeStatusOfRentalLinesOperationCompleted);
            }
            this.InvokeAsync("changeStatusOfRentalLines", new object[] {
                        changeStatusOfRentalLinesRequest}, this.changeStatusOfRentalLinesOperationCompleted, userState);
        }
        
        private void OnchangeStatusOfRentalLinesOperationCompleted(object arg) {
            if ((this.changeStatusOfRentalLinesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.changeStatusOfRentalLinesCompleted(this, new changeStatusOfRentalLinesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
