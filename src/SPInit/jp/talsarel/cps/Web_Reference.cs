namespace SPInit.jp.talsarel.cps {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VersionLogSoap", Namespace="http://cps.talsarel.jp/")]
    public class VersionLog : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback UpdateLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLog2OperationCompleted;
        
        private System.Threading.SendOrPostCallback InitSPImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSPImageOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckDataVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateVersionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public VersionLog() {
            this.Url = global::SPInit.Properties.Settings.Default.SPInit_jp_talsarel_cps_VersionLog;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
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
        
        /// <remarks/>
        public event UpdateLogCompletedEventHandler UpdateLogCompleted;
        
        /// <remarks/>
        public event UpdateLog2CompletedEventHandler UpdateLog2Completed;
        
        /// <remarks/>
        public event InitSPImageCompletedEventHandler InitSPImageCompleted;
        
        /// <remarks/>
        public event GetSPImageCompletedEventHandler GetSPImageCompleted;
        
        /// <remarks/>
        public event CheckVersionCompletedEventHandler CheckVersionCompleted;
        
        /// <remarks/>
        public event CheckDataVersionCompletedEventHandler CheckDataVersionCompleted;
        
        /// <remarks/>
        public event GetUpdateVersionCompletedEventHandler GetUpdateVersionCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cps.talsarel.jp/UpdateLog", RequestNamespace="http://cps.talsarel.jp/", ResponseNamespace="http://cps.talsarel.jp/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLog(int CustomerCode, int Major, int Minor, int Revision, int Build, string PcName, int Check) {
            this.Invoke("UpdateLog", new object[] {
                        CustomerCode,
                        Major,
                        Minor,
                        Revision,
                        Build,
                        PcName,
                        Check});
        }
        
        /// <remarks/>
        public void UpdateLogAsync(int CustomerCode, int Major, int Minor, int Revision, int Build, string PcName, int Check) {
            this.UpdateLogAsync(CustomerCode, Major, Minor, Revision, Build, PcName, Check, null);
        }
        
        /// <remarks/>
        public void UpdateLogAsync(int CustomerCode, int Major, int Minor, int Revision, int Build, string PcName, int Check, object userState) {
            if ((this.UpdateLogOperationCompleted == null)) {
                this.UpdateLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLogOperationCompleted);
            }
            this.InvokeAsync("UpdateLog", new object[] {
                        CustomerCode,
                        Major,
                        Minor,
                        Revision,
                        Build,
                        PcName,
                        Check}, this.UpdateLogOperationCompleted, userState);
        }
        
        private void OnUpdateLogOperationCompleted(object arg) {
            if ((this.UpdateLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLogCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cps.talsarel.jp/UpdateLog2", RequestNamespace="http://cps.talsarel.jp/", ResponseNamespace="http://cps.talsarel.jp/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateLog2(int CustomerCode, int Major, int Minor, int Revision, int Build, string PcName, int SecurityID, string SPImage) {
            object[] results = this.Invoke("UpdateLog2", new object[] {
                        CustomerCode,
                        Major,
                        Minor,
                        Revision,
                        Build,
                        PcName,
                        SecurityID,
                        SPImage});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateLog2Async(int CustomerCode, int Major, int Minor, int Revision, int Build, string PcName, int SecurityID, string SPImage) {
            this.UpdateLog2Async(CustomerCode, Major, Minor, Revision, Build, PcName, SecurityID, SPImage, null);
        }
        
        /// <remarks/>
        public void UpdateLog2Async(int CustomerCode, int Major, int Minor, int Revision, int Build, string PcName, int SecurityID, string SPImage, object userState) {
            if ((this.UpdateLog2OperationCompleted == null)) {
                this.UpdateLog2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLog2OperationCompleted);
            }
            this.InvokeAsync("UpdateLog2", new object[] {
                        CustomerCode,
                        Major,
                        Minor,
                        Revision,
                        Build,
                        PcName,
                        SecurityID,
                        SPImage}, this.UpdateLog2OperationCompleted, userState);
        }
        
        private void OnUpdateLog2OperationCompleted(object arg) {
            if ((this.UpdateLog2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLog2Completed(this, new UpdateLog2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cps.talsarel.jp/InitSPImage", RequestNamespace="http://cps.talsarel.jp/", ResponseNamespace="http://cps.talsarel.jp/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InitSPImage(int SecurityID, string SPImage) {
            object[] results = this.Invoke("InitSPImage", new object[] {
                        SecurityID,
                        SPImage});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void InitSPImageAsync(int SecurityID, string SPImage) {
            this.InitSPImageAsync(SecurityID, SPImage, null);
        }
        
        /// <remarks/>
        public void InitSPImageAsync(int SecurityID, string SPImage, object userState) {
            if ((this.InitSPImageOperationCompleted == null)) {
                this.InitSPImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitSPImageOperationCompleted);
            }
            this.InvokeAsync("InitSPImage", new object[] {
                        SecurityID,
                        SPImage}, this.InitSPImageOperationCompleted, userState);
        }
        
        private void OnInitSPImageOperationCompleted(object arg) {
            if ((this.InitSPImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InitSPImageCompleted(this, new InitSPImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cps.talsarel.jp/GetSPImage", RequestNamespace="http://cps.talsarel.jp/", ResponseNamespace="http://cps.talsarel.jp/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSPImage(int CustomerCode, int KyotenCode, int PCCode) {
            object[] results = this.Invoke("GetSPImage", new object[] {
                        CustomerCode,
                        KyotenCode,
                        PCCode});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetSPImageAsync(int CustomerCode, int KyotenCode, int PCCode) {
            this.GetSPImageAsync(CustomerCode, KyotenCode, PCCode, null);
        }
        
        /// <remarks/>
        public void GetSPImageAsync(int CustomerCode, int KyotenCode, int PCCode, object userState) {
            if ((this.GetSPImageOperationCompleted == null)) {
                this.GetSPImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSPImageOperationCompleted);
            }
            this.InvokeAsync("GetSPImage", new object[] {
                        CustomerCode,
                        KyotenCode,
                        PCCode}, this.GetSPImageOperationCompleted, userState);
        }
        
        private void OnGetSPImageOperationCompleted(object arg) {
            if ((this.GetSPImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSPImageCompleted(this, new GetSPImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cps.talsarel.jp/CheckVersion", RequestNamespace="http://cps.talsarel.jp/", ResponseNamespace="http://cps.talsarel.jp/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckVersion(int CustomerCode, int Major, int Minor, int Build, int Revision, ref int NewMajor, ref int NewMinor, ref int NewBuild, ref int NewRevision) {
            object[] results = this.Invoke("CheckVersion", new object[] {
                        CustomerCode,
                        Major,
                        Minor,
                        Build,
                        Revision,
                        NewMajor,
                        NewMinor,
                        NewBuild,
                        NewRevision});
            NewMajor = ((int)(results[1]));
            NewMinor = ((int)(results[2]));
            NewBuild = ((int)(results[3]));
            NewRevision = ((int)(results[4]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckVersionAsync(int CustomerCode, int Major, int Minor, int Build, int Revision, int NewMajor, int NewMinor, int NewBuild, int NewRevision) {
            this.CheckVersionAsync(CustomerCode, Major, Minor, Build, Revision, NewMajor, NewMinor, NewBuild, NewRevision, null);
        }
        
        /// <remarks/>
        public void CheckVersionAsync(int CustomerCode, int Major, int Minor, int Build, int Revision, int NewMajor, int NewMinor, int NewBuild, int NewRevision, object userState) {
            if ((this.CheckVersionOperationCompleted == null)) {
                this.CheckVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckVersionOperationCompleted);
            }
            this.InvokeAsync("CheckVersion", new object[] {
                        CustomerCode,
                        Major,
                        Minor,
                        Build,
                        Revision,
                        NewMajor,
                        NewMinor,
                        NewBuild,
                        NewRevision}, this.CheckVersionOperationCompleted, userState);
        }
        
        private void OnCheckVersionOperationCompleted(object arg) {
            if ((this.CheckVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckVersionCompleted(this, new CheckVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cps.talsarel.jp/CheckDataVersion", RequestNamespace="http://cps.talsarel.jp/", ResponseNamespace="http://cps.talsarel.jp/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckDataVersion(int CustomerCode, int Kubun, int Year, int Month, int Index, ref int NewYear, ref int NewMonth, ref int NewIndex) {
            object[] results = this.Invoke("CheckDataVersion", new object[] {
                        CustomerCode,
                        Kubun,
                        Year,
                        Month,
                        Index,
                        NewYear,
                        NewMonth,
                        NewIndex});
            NewYear = ((int)(results[1]));
            NewMonth = ((int)(results[2]));
            NewIndex = ((int)(results[3]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckDataVersionAsync(int CustomerCode, int Kubun, int Year, int Month, int Index, int NewYear, int NewMonth, int NewIndex) {
            this.CheckDataVersionAsync(CustomerCode, Kubun, Year, Month, Index, NewYear, NewMonth, NewIndex, null);
        }
        
        /// <remarks/>
        public void CheckDataVersionAsync(int CustomerCode, int Kubun, int Year, int Month, int Index, int NewYear, int NewMonth, int NewIndex, object userState) {
            if ((this.CheckDataVersionOperationCompleted == null)) {
                this.CheckDataVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckDataVersionOperationCompleted);
            }
            this.InvokeAsync("CheckDataVersion", new object[] {
                        CustomerCode,
                        Kubun,
                        Year,
                        Month,
                        Index,
                        NewYear,
                        NewMonth,
                        NewIndex}, this.CheckDataVersionOperationCompleted, userState);
        }
        
        private void OnCheckDataVersionOperationCompleted(object arg) {
            if ((this.CheckDataVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckDataVersionCompleted(this, new CheckDataVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cps.talsarel.jp/GetUpdateVersion", RequestNamespace="http://cps.talsarel.jp/", ResponseNamespace="http://cps.talsarel.jp/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUpdateVersion(int SecurityCode, int Major, int Minor, string VersionInfo) {
            object[] results = this.Invoke("GetUpdateVersion", new object[] {
                        SecurityCode,
                        Major,
                        Minor,
                        VersionInfo});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetUpdateVersionAsync(int SecurityCode, int Major, int Minor, string VersionInfo) {
            this.GetUpdateVersionAsync(SecurityCode, Major, Minor, VersionInfo, null);
        }
        
        /// <remarks/>
        public void GetUpdateVersionAsync(int SecurityCode, int Major, int Minor, string VersionInfo, object userState) {
            if ((this.GetUpdateVersionOperationCompleted == null)) {
                this.GetUpdateVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUpdateVersionOperationCompleted);
            }
            this.InvokeAsync("GetUpdateVersion", new object[] {
                        SecurityCode,
                        Major,
                        Minor,
                        VersionInfo}, this.GetUpdateVersionOperationCompleted, userState);
        }
        
        private void OnGetUpdateVersionOperationCompleted(object arg) {
            if ((this.GetUpdateVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUpdateVersionCompleted(this, new GetUpdateVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateLog2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal UpdateLog2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InitSPImageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal InitSPImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSPImageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetSPImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal CheckVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public int NewMajor {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public int NewMinor {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[2]));
            }
        }
        
        /// <remarks/>
        public int NewBuild {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[3]));
            }
        }
        
        /// <remarks/>
        public int NewRevision {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[4]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckDataVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal CheckDataVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public int NewYear {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public int NewMonth {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[2]));
            }
        }
        
        /// <remarks/>
        public int NewIndex {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[3]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetUpdateVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetUpdateVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
