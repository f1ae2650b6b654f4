namespace MELNELIN.eInspection.ZensaTra.OrderHistory
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2053.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ESAOrderHistorySoapBinding", Namespace="http://www.infor.com/businessinterface/ESAOrderHistory")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Message))]
    public class ESAOrderHistoryService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private ActivationType activationField;
        
        private System.Threading.SendOrPostCallback FetchOrderHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEquipmentSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPartsSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRentalSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServiceSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecentEquipmentSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecentPartsSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecentRentalSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRecentServiceSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPendingEquipmentSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPendingRentalSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPendingPartsSalesOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPendingServiceSalesOrderOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public ESAOrderHistoryService() {
            this.Url = global::MELNELIN.eInspection.ZensaTra.Properties.Settings.Default.MELNELIN_eInspection_ZensaTra_OrderHistory_ESAOrderHistoryService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public ActivationType Activation {
            get {
                return this.activationField;
            }
            set {
                this.activationField = value;
            }
        }
        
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
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event FetchOrderHistoryCompletedEventHandler FetchOrderHistoryCompleted;
        
        public event GetEquipmentSalesOrderCompletedEventHandler GetEquipmentSalesOrderCompleted;
        
        public event GetPartsSalesOrderCompletedEventHandler GetPartsSalesOrderCompleted;
        
        public event GetRentalSalesOrderCompletedEventHandler GetRentalSalesOrderCompleted;
        
        public event GetServiceSalesOrderCompletedEventHandler GetServiceSalesOrderCompleted;
        
        public event GetRecentEquipmentSalesOrderCompletedEventHandler GetRecentEquipmentSalesOrderCompleted;
        
        public event GetRecentPartsSalesOrderCompletedEventHandler GetRecentPartsSalesOrderCompleted;
        
        public event GetRecentRentalSalesOrderCompletedEventHandler GetRecentRentalSalesOrderCompleted;
        
        public event GetRecentServiceSalesOrderCompletedEventHandler GetRecentServiceSalesOrderCompleted;
        
        public event GetPendingEquipmentSalesOrderCompletedEventHandler GetPendingEquipmentSalesOrderCompleted;
        
        public event GetPendingRentalSalesOrderCompletedEventHandler GetPendingRentalSalesOrderCompleted;
        
        public event GetPendingPartsSalesOrderCompletedEventHandler GetPendingPartsSalesOrderCompleted;
        
        public event GetPendingServiceSalesOrderCompletedEventHandler GetPendingServiceSalesOrderCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("FetchOrderHistoryResponse")]
        public FetchOrderHistoryResponseType FetchOrderHistory(FetchOrderHistoryRequestType FetchOrderHistoryRequest) {
            object[] results = this.Invoke("FetchOrderHistory", new object[] {
                        FetchOrderHistoryRequest});
            return ((FetchOrderHistoryResponseType)(results[0]));
        }
        
        public void FetchOrderHistoryAsync(FetchOrderHistoryRequestType FetchOrderHistoryRequest) {
            this.FetchOrderHistoryAsync(FetchOrderHistoryRequest, null);
        }
        
        public void FetchOrderHistoryAsync(FetchOrderHistoryRequestType FetchOrderHistoryRequest, object userState) {
            if ((this.FetchOrderHistoryOperationCompleted == null)) {
                this.FetchOrderHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchOrderHistoryOperationCompleted);
            }
            this.InvokeAsync("FetchOrderHistory", new object[] {
                        FetchOrderHistoryRequest}, this.FetchOrderHistoryOperationCompleted, userState);
        }
        
        private void OnFetchOrderHistoryOperationCompleted(object arg) {
            if ((this.FetchOrderHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FetchOrderHistoryCompleted(this, new FetchOrderHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetEquipmentSalesOrderResponse")]
        public GetEquipmentSalesOrderResponseType GetEquipmentSalesOrder(GetEquipmentSalesOrderRequestType GetEquipmentSalesOrderRequest) {
            object[] results = this.Invoke("GetEquipmentSalesOrder", new object[] {
                        GetEquipmentSalesOrderRequest});
            return ((GetEquipmentSalesOrderResponseType)(results[0]));
        }
        
        public void GetEquipmentSalesOrderAsync(GetEquipmentSalesOrderRequestType GetEquipmentSalesOrderRequest) {
            this.GetEquipmentSalesOrderAsync(GetEquipmentSalesOrderRequest, null);
        }
        
        public void GetEquipmentSalesOrderAsync(GetEquipmentSalesOrderRequestType GetEquipmentSalesOrderRequest, object userState) {
            if ((this.GetEquipmentSalesOrderOperationCompleted == null)) {
                this.GetEquipmentSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEquipmentSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetEquipmentSalesOrder", new object[] {
                        GetEquipmentSalesOrderRequest}, this.GetEquipmentSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetEquipmentSalesOrderOperationCompleted(object arg) {
            if ((this.GetEquipmentSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEquipmentSalesOrderCompleted(this, new GetEquipmentSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetPartsSalesOrderResponse")]
        public GetPartsSalesOrderResponseType GetPartsSalesOrder(GetPartsSalesOrderRequestType GetPartsSalesOrderRequest) {
            object[] results = this.Invoke("GetPartsSalesOrder", new object[] {
                        GetPartsSalesOrderRequest});
            return ((GetPartsSalesOrderResponseType)(results[0]));
        }
        
        public void GetPartsSalesOrderAsync(GetPartsSalesOrderRequestType GetPartsSalesOrderRequest) {
            this.GetPartsSalesOrderAsync(GetPartsSalesOrderRequest, null);
        }
        
        public void GetPartsSalesOrderAsync(GetPartsSalesOrderRequestType GetPartsSalesOrderRequest, object userState) {
            if ((this.GetPartsSalesOrderOperationCompleted == null)) {
                this.GetPartsSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPartsSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetPartsSalesOrder", new object[] {
                        GetPartsSalesOrderRequest}, this.GetPartsSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetPartsSalesOrderOperationCompleted(object arg) {
            if ((this.GetPartsSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPartsSalesOrderCompleted(this, new GetPartsSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRentalSalesOrderResponse")]
        public GetRentalSalesOrderResponseType GetRentalSalesOrder(GetRentalSalesOrderRequestType GetRentalSalesOrderRequest) {
            object[] results = this.Invoke("GetRentalSalesOrder", new object[] {
                        GetRentalSalesOrderRequest});
            return ((GetRentalSalesOrderResponseType)(results[0]));
        }
        
        public void GetRentalSalesOrderAsync(GetRentalSalesOrderRequestType GetRentalSalesOrderRequest) {
            this.GetRentalSalesOrderAsync(GetRentalSalesOrderRequest, null);
        }
        
        public void GetRentalSalesOrderAsync(GetRentalSalesOrderRequestType GetRentalSalesOrderRequest, object userState) {
            if ((this.GetRentalSalesOrderOperationCompleted == null)) {
                this.GetRentalSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRentalSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetRentalSalesOrder", new object[] {
                        GetRentalSalesOrderRequest}, this.GetRentalSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetRentalSalesOrderOperationCompleted(object arg) {
            if ((this.GetRentalSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRentalSalesOrderCompleted(this, new GetRentalSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetServiceSalesOrderResponse")]
        public GetServiceSalesOrderResponseType GetServiceSalesOrder(GetServiceSalesOrderRequestType GetServiceSalesOrderRequest) {
            object[] results = this.Invoke("GetServiceSalesOrder", new object[] {
                        GetServiceSalesOrderRequest});
            return ((GetServiceSalesOrderResponseType)(results[0]));
        }
        
        public void GetServiceSalesOrderAsync(GetServiceSalesOrderRequestType GetServiceSalesOrderRequest) {
            this.GetServiceSalesOrderAsync(GetServiceSalesOrderRequest, null);
        }
        
        public void GetServiceSalesOrderAsync(GetServiceSalesOrderRequestType GetServiceSalesOrderRequest, object userState) {
            if ((this.GetServiceSalesOrderOperationCompleted == null)) {
                this.GetServiceSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServiceSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetServiceSalesOrder", new object[] {
                        GetServiceSalesOrderRequest}, this.GetServiceSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetServiceSalesOrderOperationCompleted(object arg) {
            if ((this.GetServiceSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServiceSalesOrderCompleted(this, new GetServiceSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRecentEquipmentSalesOrderResponse")]
        public GetRecentEquipmentSalesOrderResponseType GetRecentEquipmentSalesOrder(GetRecentEquipmentSalesOrderRequestType GetRecentEquipmentSalesOrderRequest) {
            object[] results = this.Invoke("GetRecentEquipmentSalesOrder", new object[] {
                        GetRecentEquipmentSalesOrderRequest});
            return ((GetRecentEquipmentSalesOrderResponseType)(results[0]));
        }
        
        public void GetRecentEquipmentSalesOrderAsync(GetRecentEquipmentSalesOrderRequestType GetRecentEquipmentSalesOrderRequest) {
            this.GetRecentEquipmentSalesOrderAsync(GetRecentEquipmentSalesOrderRequest, null);
        }
        
        public void GetRecentEquipmentSalesOrderAsync(GetRecentEquipmentSalesOrderRequestType GetRecentEquipmentSalesOrderRequest, object userState) {
            if ((this.GetRecentEquipmentSalesOrderOperationCompleted == null)) {
                this.GetRecentEquipmentSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecentEquipmentSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetRecentEquipmentSalesOrder", new object[] {
                        GetRecentEquipmentSalesOrderRequest}, this.GetRecentEquipmentSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetRecentEquipmentSalesOrderOperationCompleted(object arg) {
            if ((this.GetRecentEquipmentSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRecentEquipmentSalesOrderCompleted(this, new GetRecentEquipmentSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRecentPartsSalesOrderResponse")]
        public GetRecentPartsSalesOrderResponseType GetRecentPartsSalesOrder(GetRecentPartsSalesOrderRequestType GetRecentPartsSalesOrderRequest) {
            object[] results = this.Invoke("GetRecentPartsSalesOrder", new object[] {
                        GetRecentPartsSalesOrderRequest});
            return ((GetRecentPartsSalesOrderResponseType)(results[0]));
        }
        
        public void GetRecentPartsSalesOrderAsync(GetRecentPartsSalesOrderRequestType GetRecentPartsSalesOrderRequest) {
            this.GetRecentPartsSalesOrderAsync(GetRecentPartsSalesOrderRequest, null);
        }
        
        public void GetRecentPartsSalesOrderAsync(GetRecentPartsSalesOrderRequestType GetRecentPartsSalesOrderRequest, object userState) {
            if ((this.GetRecentPartsSalesOrderOperationCompleted == null)) {
                this.GetRecentPartsSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecentPartsSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetRecentPartsSalesOrder", new object[] {
                        GetRecentPartsSalesOrderRequest}, this.GetRecentPartsSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetRecentPartsSalesOrderOperationCompleted(object arg) {
            if ((this.GetRecentPartsSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRecentPartsSalesOrderCompleted(this, new GetRecentPartsSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRecentRentalSalesOrderResponse")]
        public GetRecentRentalSalesOrderResponseType GetRecentRentalSalesOrder(GetRecentRentalSalesOrderRequestType GetRecentRentalSalesOrderRequest) {
            object[] results = this.Invoke("GetRecentRentalSalesOrder", new object[] {
                        GetRecentRentalSalesOrderRequest});
            return ((GetRecentRentalSalesOrderResponseType)(results[0]));
        }
        
        public void GetRecentRentalSalesOrderAsync(GetRecentRentalSalesOrderRequestType GetRecentRentalSalesOrderRequest) {
            this.GetRecentRentalSalesOrderAsync(GetRecentRentalSalesOrderRequest, null);
        }
        
        public void GetRecentRentalSalesOrderAsync(GetRecentRentalSalesOrderRequestType GetRecentRentalSalesOrderRequest, object userState) {
            if ((this.GetRecentRentalSalesOrderOperationCompleted == null)) {
                this.GetRecentRentalSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecentRentalSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetRecentRentalSalesOrder", new object[] {
                        GetRecentRentalSalesOrderRequest}, this.GetRecentRentalSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetRecentRentalSalesOrderOperationCompleted(object arg) {
            if ((this.GetRecentRentalSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRecentRentalSalesOrderCompleted(this, new GetRecentRentalSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetRecentServiceSalesOrderResponse")]
        public GetRecentServiceSalesOrderResponseType GetRecentServiceSalesOrder(GetRecentServiceSalesOrderRequestType GetRecentServiceSalesOrderRequest) {
            object[] results = this.Invoke("GetRecentServiceSalesOrder", new object[] {
                        GetRecentServiceSalesOrderRequest});
            return ((GetRecentServiceSalesOrderResponseType)(results[0]));
        }
        
        public void GetRecentServiceSalesOrderAsync(GetRecentServiceSalesOrderRequestType GetRecentServiceSalesOrderRequest) {
            this.GetRecentServiceSalesOrderAsync(GetRecentServiceSalesOrderRequest, null);
        }
        
        public void GetRecentServiceSalesOrderAsync(GetRecentServiceSalesOrderRequestType GetRecentServiceSalesOrderRequest, object userState) {
            if ((this.GetRecentServiceSalesOrderOperationCompleted == null)) {
                this.GetRecentServiceSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRecentServiceSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetRecentServiceSalesOrder", new object[] {
                        GetRecentServiceSalesOrderRequest}, this.GetRecentServiceSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetRecentServiceSalesOrderOperationCompleted(object arg) {
            if ((this.GetRecentServiceSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRecentServiceSalesOrderCompleted(this, new GetRecentServiceSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetPendingEquipmentSalesOrderResponse")]
        public GetPendingEquipmentSalesOrderResponseType GetPendingEquipmentSalesOrder(GetPendingEquipmentSalesOrderRequestType GetPendingEquipmentSalesOrderRequest) {
            object[] results = this.Invoke("GetPendingEquipmentSalesOrder", new object[] {
                        GetPendingEquipmentSalesOrderRequest});
            return ((GetPendingEquipmentSalesOrderResponseType)(results[0]));
        }
        
        public void GetPendingEquipmentSalesOrderAsync(GetPendingEquipmentSalesOrderRequestType GetPendingEquipmentSalesOrderRequest) {
            this.GetPendingEquipmentSalesOrderAsync(GetPendingEquipmentSalesOrderRequest, null);
        }
        
        public void GetPendingEquipmentSalesOrderAsync(GetPendingEquipmentSalesOrderRequestType GetPendingEquipmentSalesOrderRequest, object userState) {
            if ((this.GetPendingEquipmentSalesOrderOperationCompleted == null)) {
                this.GetPendingEquipmentSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPendingEquipmentSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetPendingEquipmentSalesOrder", new object[] {
                        GetPendingEquipmentSalesOrderRequest}, this.GetPendingEquipmentSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetPendingEquipmentSalesOrderOperationCompleted(object arg) {
            if ((this.GetPendingEquipmentSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPendingEquipmentSalesOrderCompleted(this, new GetPendingEquipmentSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetPendingRentalSalesOrderResponse")]
        public GetPendingRentalSalesOrderResponseType GetPendingRentalSalesOrder(GetPendingRentalSalesOrderRequestType GetPendingRentalSalesOrderRequest) {
            object[] results = this.Invoke("GetPendingRentalSalesOrder", new object[] {
                        GetPendingRentalSalesOrderRequest});
            return ((GetPendingRentalSalesOrderResponseType)(results[0]));
        }
        
        public void GetPendingRentalSalesOrderAsync(GetPendingRentalSalesOrderRequestType GetPendingRentalSalesOrderRequest) {
            this.GetPendingRentalSalesOrderAsync(GetPendingRentalSalesOrderRequest, null);
        }
        
        public void GetPendingRentalSalesOrderAsync(GetPendingRentalSalesOrderRequestType GetPendingRentalSalesOrderRequest, object userState) {
            if ((this.GetPendingRentalSalesOrderOperationCompleted == null)) {
                this.GetPendingRentalSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPendingRentalSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetPendingRentalSalesOrder", new object[] {
                        GetPendingRentalSalesOrderRequest}, this.GetPendingRentalSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetPendingRentalSalesOrderOperationCompleted(object arg) {
            if ((this.GetPendingRentalSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPendingRentalSalesOrderCompleted(this, new GetPendingRentalSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetPendingPartsSalesOrderResponse")]
        public GetPendingPartsSalesOrderResponseType GetPendingPartsSalesOrder(GetPendingPartsSalesOrderRequestType GetPendingPartsSalesOrderRequest) {
            object[] results = this.Invoke("GetPendingPartsSalesOrder", new object[] {
                        GetPendingPartsSalesOrderRequest});
            return ((GetPendingPartsSalesOrderResponseType)(results[0]));
        }
        
        public void GetPendingPartsSalesOrderAsync(GetPendingPartsSalesOrderRequestType GetPendingPartsSalesOrderRequest) {
            this.GetPendingPartsSalesOrderAsync(GetPendingPartsSalesOrderRequest, null);
        }
        
        public void GetPendingPartsSalesOrderAsync(GetPendingPartsSalesOrderRequestType GetPendingPartsSalesOrderRequest, object userState) {
            if ((this.GetPendingPartsSalesOrderOperationCompleted == null)) {
                this.GetPendingPartsSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPendingPartsSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetPendingPartsSalesOrder", new object[] {
                        GetPendingPartsSalesOrderRequest}, this.GetPendingPartsSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetPendingPartsSalesOrderOperationCompleted(object arg) {
            if ((this.GetPendingPartsSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPendingPartsSalesOrderCompleted(this, new GetPendingPartsSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("Activation")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", ResponseNamespace="http://www.infor.com/businessinterface/ESAOrderHistory", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetPendingServiceSalesOrderResponse")]
        public GetPendingServiceSalesOrderResponseType GetPendingServiceSalesOrder(GetPendingServiceSalesOrderRequestType GetPendingServiceSalesOrderRequest) {
            object[] results = this.Invoke("GetPendingServiceSalesOrder", new object[] {
                        GetPendingServiceSalesOrderRequest});
            return ((GetPendingServiceSalesOrderResponseType)(results[0]));
        }
        
        public void GetPendingServiceSalesOrderAsync(GetPendingServiceSalesOrderRequestType GetPendingServiceSalesOrderRequest) {
            this.GetPendingServiceSalesOrderAsync(GetPendingServiceSalesOrderRequest, null);
        }
        
        public void GetPendingServiceSalesOrderAsync(GetPendingServiceSalesOrderRequestType GetPendingServiceSalesOrderRequest, object userState) {
            if ((this.GetPendingServiceSalesOrderOperationCompleted == null)) {
                this.GetPendingServiceSalesOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPendingServiceSalesOrderOperationCompleted);
            }
            this.InvokeAsync("GetPendingServiceSalesOrder", new object[] {
                        GetPendingServiceSalesOrderRequest}, this.GetPendingServiceSalesOrderOperationCompleted, userState);
        }
        
        private void OnGetPendingServiceSalesOrderOperationCompleted(object arg) {
            if ((this.GetPendingServiceSalesOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPendingServiceSalesOrderCompleted(this, new GetPendingServiceSalesOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
