#pragma warning disable 1591

namespace TALRITIX.eHealth.IK.InteractionService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LexiInterakcijeSoap", Namespace="http://solvarex.it/")]
    public class LexiInterakcije : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private static readonly log4net.ILog Log = Logger.GetLogger(
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private System.Threading.SendOrPostCallback HelloWorldOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback AnalizaInterakcijZdravilStringPBOperationCompleted;
        
        private System.Threading.SendOrPostCallback AnalizaInterakcijZdravilStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback PridobiDokumentZaIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback AnalizaInterakcijZdravilOperationCompleted;
        
        private System.Threading.SendOrPostCallback AnalizaInterakcijZdravilInUcinkovinOperationCompleted;
        
        private System.Threading.SendOrPostCallback AnalizaInterakcijZdravilInUcinkovin2OperationCompleted;
        
        private System.Threading.SendOrPostCallback KontraindikacijeStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback KontraindikacijeOperationCompleted;
        
        private System.Threading.SendOrPostCallback WadaTestOperationCompleted;
        
        private System.Threading.SendOrPostCallback WadaOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            var result = base.GetWebRequest(uri);
            Log.Debug("URI = " + uri.AbsoluteUri);

            var fsp1 = System.Net.ServicePointManager.FindServicePoint(uri);
            if (fsp1 != null)
                Log.Debug("SP1.HC = " + 
                    fsp1.GetHashCode().ToString());
            Log.Debug("SP1.HC = " + 
                    (result as System.Net.HttpWebRequest).ServicePoint.GetHashCode().ToString());
            
            do
            {
                if (!TALRITIX.eHealth.IK.Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaInterakcije.Http10ProtokolSpecified)
                    break;
                if (!TALRITIX.eHealth.IK.Konfiguracija.IKConfig.Konfiguracija.KonfiguracijaInterakcije.Http10Protokol)
                    break;
                (result as System.Net.HttpWebRequest).ProtocolVersion = System.Net.HttpVersion.Version10;
            } while (false);

            Log.Debug("SPM.MSPIT = " + System.Net.ServicePointManager.MaxServicePointIdleTime.ToString());
            Log.Debug("SP.MIT = " + (result as System.Net.HttpWebRequest).ServicePoint.MaxIdleTime.ToString());
            Log.Debug("SP.CLT = " + (result as System.Net.HttpWebRequest).ServicePoint.ConnectionLeaseTimeout.ToString());
            Log.Debug("REQ.KA = " + (result as System.Net.HttpWebRequest).KeepAlive.ToString());
            Log.Debug("SP.E1C = " + (result as System.Net.HttpWebRequest).ServicePoint.Expect100Continue.ToString());

            (result as System.Net.HttpWebRequest).ServicePoint.MaxIdleTime = 300000;

            return result;
        }

        /// <remarks/>
        public LexiInterakcije() {
            this.Url = global::TALRITIX.eHealth.IK.Properties.Settings.Default.IKLib_InteractionService_LexiInterakcije;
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
        public event HelloWorldCompletedEventHandler HelloWorldCompleted;
        
        /// <remarks/>
        public event TestStringCompletedEventHandler TestStringCompleted;
        
        /// <remarks/>
        public event TestArrayCompletedEventHandler TestArrayCompleted;
        
        /// <remarks/>
        public event AnalizaInterakcijZdravilStringPBCompletedEventHandler AnalizaInterakcijZdravilStringPBCompleted;
        
        /// <remarks/>
        public event AnalizaInterakcijZdravilStringCompletedEventHandler AnalizaInterakcijZdravilStringCompleted;
        
        /// <remarks/>
        public event PridobiDokumentZaIdCompletedEventHandler PridobiDokumentZaIdCompleted;
        
        /// <remarks/>
        public event AnalizaInterakcijZdravilCompletedEventHandler AnalizaInterakcijZdravilCompleted;
        
        /// <remarks/>
        public event AnalizaInterakcijZdravilInUcinkovinCompletedEventHandler AnalizaInterakcijZdravilInUcinkovinCompleted;
        
        /// <remarks/>
        public event AnalizaInterakcijZdravilInUcinkovin2CompletedEventHandler AnalizaInterakcijZdravilInUcinkovin2Completed;
        
        /// <remarks/>
        public event KontraindikacijeStringCompletedEventHandler KontraindikacijeStringCompleted;
        
        /// <remarks/>
        public event KontraindikacijeCompletedEventHandler KontraindikacijeCompleted;
        
        /// <remarks/>
        public event WadaTestCompletedEventHandler WadaTestCompleted;
        
        /// <remarks/>
        public event WadaCompletedEventHandler WadaCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://solvarex.it/HelloWorld", RequestNamespace="http://solvarex.it/", ResponseNamespace="http://solvarex.it/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string HelloWorld() {
            object[] results = this.Invoke("HelloWorld", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void HelloWorldAsync() {
            this.HelloWorldAsync(null);
        }
        
        /// <remarks/>
        public void HelloWorldAsync(object userState) {
            if ((this.HelloWorldOperationCompleted == null)) {
                this.HelloWorldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHelloWorldOperationCompleted);
            }
            this.InvokeAsync("HelloWorld", new object[0], this.HelloWorldOperationCompleted, userState);
        }
        
        private void OnHelloWorldOperationCompleted(object arg) {
            if ((this.HelloWorldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HelloWorldCompleted(this, new HelloWorldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://solvarex.it/TestString", RequestNamespace="http://solvarex.it/", ResponseNamespace="http://solvarex.it/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestString(string text) {
            object[] results = this.Invoke("TestString", new object[] {
                        text});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestStringAsync(string text) {
            this.TestStringAsync(text, null);
        }
        
        /// <remarks/>
        public void TestStringAsync(string text, object userState) {
            if ((this.TestStringOperationCompleted == null)) {
                this.TestStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestStringOperationCompleted);
            }
            this.InvokeAsync("TestString", new object[] {
                        text}, this.TestStringOperationCompleted, userState);
        }
        
        private void OnTestStringOperationCompleted(object arg) {
            if ((this.TestStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestStringCompleted(this, new TestStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://solvarex.it/TestArray", RequestNamespace="http://solvarex.it/", ResponseNamespace="http://solvarex.it/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] TestArray(string[] seznam) {
            object[] results = this.Invoke("TestArray", new object[] {
                        seznam});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void TestArrayAsync(string[] seznam) {
            this.TestArrayAsync(seznam, null);
        }
        
        /// <remarks/>
        public void TestArrayAsync(string[] seznam, object userState) {
            if ((this.TestArrayOperationCompleted == null)) {
                this.TestArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestArrayOperationCompleted);
            }
            this.InvokeAsync("TestArray", new object[] {
                        seznam}, this.TestArrayOperationCompleted, userState);
        }
        
        private void OnTestArrayOperationCompleted(object arg) {
            if ((this.TestArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestArrayCompleted(this, new TestArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://solvarex.it/AnalizaInterakcijZdravilStringPB", RequestNamespace="http://solvarex.it/", ResponseNamespace="http://solvarex.it/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AnalizaInterakcijZdravilStringPB(string odjemalec, int mono, string[] zdravila) {
            object[] results = this.Invoke("AnalizaInterakcijZdravilStringPB", new object[] {
                        odjemalec,
                        mono,
                        zdravila});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AnalizaInterakcijZdravilStringPBAsync(string odjemalec, int mono, string[] zdravila) {
            this.AnalizaInterakcijZdravilStringPBAsync(odjemalec, mono, zdravila, null);
        }
        
        /// <remarks/>
        public void AnalizaInterakcijZdravilStringPBAsync(string odjemalec, int mono, string[] zdravila, object userState) {
            if ((this.AnalizaInterakcijZdravilStringPBOperationCompleted == null)) {
                this.AnalizaInterakcijZdravilStringPBOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAnalizaInterakcijZdravilStringPBOperationCompleted);
            }
            this.InvokeAsync("AnalizaInterakcijZdravilStringPB", new object[] {
                        odjemalec,
                        mono,
                        zdravila}, this.AnalizaInterakcijZdravilStringPBOperationCompleted, userState);
        }
        
        private void OnAnalizaInterakcijZdravilStringPBOperationCompleted(object arg) {
            if ((this.AnalizaInterakcijZdravilStringPBCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AnalizaInterakcijZdravilStringPBCompleted(this, new AnalizaInterakcijZdravilStringPBCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://solvarex.it/AnalizaInterakcijZdravilString", RequestNamespace="http://solvarex.it/", ResponseNamespace="http://solvarex.it/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Rezultat AnalizaInterakcijZdravilString(string odjemalec, int mono, string zdravila) {
            object[] results = this.Invoke("AnalizaInterakcijZdravilString", new object[] {
                        odjemalec,
                        mono,
                        zdravila});
            return ((Rezultat)(results[0]));
        }
        
        /// <remarks/>
        public void AnalizaInterakcijZdravilStringAsync(string odjemalec, int mono, string zdravila) {
            this.AnalizaInterakcijZdravilStringAsync(odjemalec, mono, zdravila, null);
        }
        
        /// <remarks/>
        public void AnalizaInterakcijZdravilStringAsync(string odjemalec, int mono, string zdravila, object userState) {
            if ((this.AnalizaInterakcijZdravilStringOperationCompleted == null)) {
                this.AnalizaInterakcijZdravilStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAnalizaInterakcijZdravilStringOperationCompleted);
            }
            this.InvokeAsync("AnalizaInterakcijZdravilString", new object[] {
                        odjemalec,
                        mono,
                        zdravila}, this.AnalizaInterakcijZdravilStringOperationCompleted, userState);
        }
        
        private void OnAnalizaInterakcijZdravilStringOperationCompleted(object arg) {
            if ((this.AnalizaInterakcijZdravilStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AnalizaInterakcijZdravilStringCompleted(this, new AnalizaInterakcijZdravilStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://clinicaldecision.eu/IService/PridobiDokumentZaId", RequestNamespace="http://clinicaldecision.eu/", ResponseNamespace="http://clinicaldecision.eu/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PridobiDokumentZaIdResponseI PridobiDokumentZaId(string odjemalec, string docID) {
            object[] results = this.Invoke("PridobiDokumentZaId", new object[] {
                        odjemalec,
                        docID});
            return ((PridobiDokumentZaIdResponseI)(results[0]));
        }
        
        /// <remarks/>
        public void PridobiDokumentZaIdAsync(string odjemalec, string docID) {
            this.PridobiDokumentZaIdAsync(odjemalec, docID, null);
        }
        
        /// <remarks/>
        public void PridobiDokumentZaIdAsync(string odjemalec, string docID, object userState) {
            if ((this.PridobiDokumentZaIdOperationCompleted == null)) {
                this.PridobiDokumentZaIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPridobiDokumentZaIdOperationCompleted);
            }
            this.InvokeAsync("PridobiDokumentZaId", new object[] {
                        odjemalec,
                        docID}, this.PridobiDokumentZaIdOperationCompleted, userState);
        }
        
        private void OnPridobiDokumentZaIdOperationCompleted(object arg) {
            if ((this.PridobiDokumentZaIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PridobiDokumentZaIdCompleted(this, new PridobiDokumentZaIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://solvarex.it/AnalizaInterakcijZdravil", RequestNamespace="http://solvarex.it/", ResponseNamespace="http://solvarex.it/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Rezultat AnalizaInterakcijZdravil(string odjemalec, int mono, string[] zdravila) {
            object[] results = this.Invoke("AnalizaInterakcijZdravil", new object[] {
                        odjemalec,
                        mono,
                        zdravila});
            return ((Rezultat)(results[0]));
        }
        
        /// <remarks/>
        public void AnalizaInterakcijZdravilAsync(string odjemalec, int mono, string[] zdravila) {
            this.AnalizaInterakcijZdravilAsync(odjemalec, mono, zdravila, null);
        }
        
        /// <remarks/>
        public void AnalizaInterakcijZdravilAsync(string odjemalec, int mono, string[] zdravila, object userState) {
            if ((this.AnalizaInterakcijZdravilOperationCompleted == null)) {
                this.AnalizaInterakcijZdravilOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAnalizaInterakcijZdravilOperationCompleted);
            }
            this.InvokeAsync("AnalizaInterakcijZdravil", new object[] {
                        odjemalec,
                        mono,
                        zdravila}, this.AnalizaInterakcijZdravilOperationCompleted, userState);
        }
        
        private void OnAnalizaInterakcijZdravilOperationCompleted(object arg) {
            if ((this.AnalizaInterakcijZdravilCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AnalizaInterakcijZdravilCompleted(this, new AnalizaInterakcijZdravilCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://clinicaldecision.eu/IService/AnalizaInterakcijZdravilInUcinkovin", RequestNamespace="http://clinicaldecision.eu/", ResponseNamespace="http://clinicaldecision.eu/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RezultatI AnalizaInterakcijZdravilInUcinkovin(string odjemalec, int mono, string xml) {
            object[] results = this.Invoke("AnalizaInterakcijZdravilInUcinkovin", new object[] {
                        odjemalec,
                        mono,
                        xml});
            return ((RezultatI)(results[0]));
        }
        
        /// <remarks/>
        public void AnalizaInterakcijZdravilInUcinkovinAsync(string odjemalec, int mono, string xml) {
            this.AnalizaInterakcijZdravilInUcinkovinAsync(odjemalec, mono, xml, null);
        }
        
        /// <remarks/>
        public void AnalizaInterakcijZdravilInUcinkovinAsync(string odjemalec, int mono, string xml, object userState) {
            if ((this.AnalizaInterakcijZdravilInUcinkovinOperationCompleted == null)) {
                this.AnalizaInterakcijZdravilInUcinkovinOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAnalizaInterakcijZdravilInUcinkovinOperationCompleted);
            }
            this.InvokeAsync("AnalizaInterakcijZdravilInUcinkovin", new object[] {
                        odjemalec,
                        mono,
                        xml}, this.AnalizaInterakcijZdravilInUcinkovinOperationCompleted, userState);
        }
        
        private void OnAnalizaInterakcijZdravilInUcinkovinOperationCompleted(object arg) {
            if ((this.AnalizaInterakcijZdravilInUcinkovinCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AnalizaInterakcijZdravilInUcinkovinCompleted(this, new AnalizaInterakcijZdravilInUcinkovinCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://clinicaldecision.eu/IService/AnalizaInterakcijZdravilInUcinkovin2", RequestNamespace="http://clinicaldecision.eu/", ResponseNamespace="http://clinicaldecision.eu/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RezultatI AnalizaInterakcijZdravilInUcinkovin2(string odjemalec, int resultType, int mono, int severity, int doclevel, int management, int onset, string xml) {
            object[] results = this.Invoke("AnalizaInterakcijZdravilInUcinkovin2", new object[] {
                        odjemalec,
                        resultType,
                        mono,
                        severity,
                        doclevel,
                        management,
                        onset,
                        xml});
            return ((RezultatI)(results[0]));
        }
        
        /// <remarks/>
        public void AnalizaInterakcijZdravilInUcinkovin2Async(string odjemalec, int resultType, int mono, int severity, int doclevel, int management, int onset, string xml) {
            this.AnalizaInterakcijZdravilInUcinkovin2Async(odjemalec, resultType, mono, severity, doclevel, management, onset, xml, null);
        }
        
        /// <remarks/>
        public void AnalizaInterakcijZdravilInUcinkovin2Async(string odjemalec, int resultType, int mono, int severity, int doclevel, int management, int onset, string xml, object userState) {
            if ((this.AnalizaInterakcijZdravilInUcinkovin2OperationCompleted == null)) {
                this.AnalizaInterakcijZdravilInUcinkovin2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnAnalizaInterakcijZdravilInUcinkovin2OperationCompleted);
            }
            this.InvokeAsync("AnalizaInterakcijZdravilInUcinkovin2", new object[] {
                        odjemalec,
                        resultType,
                        mono,
                        severity,
                        doclevel,
                        management,
                        onset,
                        xml}, this.AnalizaInterakcijZdravilInUcinkovin2OperationCompleted, userState);
        }
        
        private void OnAnalizaInterakcijZdravilInUcinkovin2OperationCompleted(object arg) {
            if ((this.AnalizaInterakcijZdravilInUcinkovin2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AnalizaInterakcijZdravilInUcinkovin2Completed(this, new AnalizaInterakcijZdravilInUcinkovin2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://solvarex.it/KontraindikacijeString", RequestNamespace="http://solvarex.it/", ResponseNamespace="http://solvarex.it/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Rezultat KontraindikacijeString(
                    string odjemalec,
                    string zdravilaJson,
                    string datRojstva,
                    string starostStopnja,
                    string priDatRojstva,
                    string spol,
                    string spolStopnja,
                    string nosecnost,
                    string nosecnostStopnja,
                    string dojenje,
                    string dojenjeStopnja,
                    string infoZdravila) {
            object[] results = this.Invoke("KontraindikacijeString", new object[] {
                        odjemalec,
                        zdravilaJson,
                        datRojstva,
                        starostStopnja,
                        priDatRojstva,
                        spol,
                        spolStopnja,
                        nosecnost,
                        nosecnostStopnja,
                        dojenje,
                        dojenjeStopnja,
                        infoZdravila});
            return ((Rezultat)(results[0]));
        }
        
        /// <remarks/>
        public void KontraindikacijeStringAsync(
                    string odjemalec,
                    string zdravilaJson,
                    string datRojstva,
                    string starostStopnja,
                    string priDatRojstva,
                    string spol,
                    string spolStopnja,
                    string nosecnost,
                    string nosecnostStopnja,
                    string dojenje,
                    string dojenjeStopnja,
                    string infoZdravila) {
            this.KontraindikacijeStringAsync(odjemalec, zdravilaJson, datRojstva, starostStopnja, priDatRojstva, spol, spolStopnja, nosecnost, nosecnostStopnja, dojenje, dojenjeStopnja, infoZdravila, null);
        }
        
        /// <remarks/>
        public void KontraindikacijeStringAsync(
                    string odjemalec,
                    string zdravilaJson,
                    string datRojstva,
                    string starostStopnja,
                    string priDatRojstva,
                    string spol,
                    string spolStopnja,
                    string nosecnost,
                    string nosecnostStopnja,
                    string dojenje,
                    string dojenjeStopnja,
                    string infoZdravila,
                    object userState) {
            if ((this.KontraindikacijeStringOperationCompleted == null)) {
                this.KontraindikacijeStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnKontraindikacijeStringOperationCompleted);
            }
            this.InvokeAsync("KontraindikacijeString", new object[] {
                        odjemalec,
                        zdravilaJson,
                        datRojstva,
                        starostStopnja,
                        priDatRojstva,
                        spol,
                        spolStopnja,
                        nosecnost,
                        nosecnostStopnja,
                        dojenje,
                        dojenjeStopnja,
                        infoZdravila}, this.KontraindikacijeStringOperationCompleted, userState);
        }
        
        private void OnKontraindikacijeStringOperationCompleted(object arg) {
            if ((this.KontraindikacijeStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.KontraindikacijeStringCompleted(this, new KontraindikacijeStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://solvarex.it/Kontraindikacije", RequestNamespace="http://solvarex.it/", ResponseNamespace="http://solvarex.it/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Rezultat Kontraindikacije(
                    string odjemalec,
                    string zdravilaJson,
                    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> datRojstva,
                    int starostStopnja,
                    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> priDatRojstva,
                    int spol,
                    int spolStopnja,
                    int nosecnost,
                    int nosecnostStopnja,
                    int dojenje,
                    int dojenjeStopnja,
                    int infoZdravila) {
            object[] results = this.Invoke("Kontraindikacije", new object[] {
                        odjemalec,
                        zdravilaJson,
                        datRojstva,
                        starostStopnja,
                        priDatRojstva,
                        spol,
                        spolStopnja,
                        nosecnost,
                        nosecnostStopnja,
                        dojenje,
                        dojenjeStopnja,
                        infoZdravila});
            return ((Rezultat)(results[0]));
        }
        
        /// <remarks/>
        public void KontraindikacijeAsync(
                    string odjemalec,
                    string zdravilaJson,
                    System.Nullable<System.DateTime> datRojstva,
                    int starostStopnja,
                    System.Nullable<System.DateTime> priDatRojstva,
                    int spol,
                    int spolStopnja,
                    int nosecnost,
                    int nosecnostStopnja,
                    int dojenje,
                    int dojenjeStopnja,
                    int infoZdravila) {
            this.KontraindikacijeAsync(odjemalec, zdravilaJson, datRojstva, starostStopnja, priDatRojstva, spol, spolStopnja, nosecnost, nosecnostStopnja, dojenje, dojenjeStopnja, infoZdravila, null);
        }
        
        /// <remarks/>
        public void KontraindikacijeAsync(
                    string odjemalec,
                    string zdravilaJson,
                    System.Nullable<System.DateTime> datRojstva,
                    int starostStopnja,
                    System.Nullable<System.DateTime> priDatRojstva,
                    int spol,
                    int spolStopnja,
                    int nosecnost,
                    int nosecnostStopnja,
                    int dojenje,
                    int dojenjeStopnja,
                    int infoZdravila,
                    object userState) {
            if ((this.KontraindikacijeOperationCompleted == null)) {
                this.KontraindikacijeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnKontraindikacijeOperationCompleted);
            }
            this.InvokeAsync("Kontraindikacije", new object[] {
                        odjemalec,
                        zdravilaJson,
                        datRojstva,
                        starostStopnja,
                        priDatRojstva,
                        spol,
                        spolStopnja,
                        nosecnost,
                        nosecnostStopnja,
                        dojenje,
                        dojenjeStopnja,
                        infoZdravila}, this.KontraindikacijeOperationCompleted, userState);
        }
        
        private void OnKontraindikacijeOperationCompleted(object arg) {
            if ((this.KontraindikacijeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.KontraindikacijeCompleted(this, new KontraindikacijeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://solvarex.it/WadaTest", RequestNamespace="http://solvarex.it/", ResponseNamespace="http://solvarex.it/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Rezultat WadaTest(string odjemalec, string sifre) {
            object[] results = this.Invoke("WadaTest", new object[] {
                        odjemalec,
                        sifre});
            return ((Rezultat)(results[0]));
        }
        
        /// <remarks/>
        public void WadaTestAsync(string odjemalec, string sifre) {
            this.WadaTestAsync(odjemalec, sifre, null);
        }
        
        /// <remarks/>
        public void WadaTestAsync(string odjemalec, string sifre, object userState) {
            if ((this.WadaTestOperationCompleted == null)) {
                this.WadaTestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWadaTestOperationCompleted);
            }
            this.InvokeAsync("WadaTest", new object[] {
                        odjemalec,
                        sifre}, this.WadaTestOperationCompleted, userState);
        }
        
        private void OnWadaTestOperationCompleted(object arg) {
            if ((this.WadaTestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WadaTestCompleted(this, new WadaTestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://solvarex.it/Wada", RequestNamespace="http://solvarex.it/", ResponseNamespace="http://solvarex.it/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Rezultat Wada(string odjemalec, string[] sifre) {
            object[] results = this.Invoke("Wada", new object[] {
                        odjemalec,
                        sifre});
            return ((Rezultat)(results[0]));
        }
        
        /// <remarks/>
        public void WadaAsync(string odjemalec, string[] sifre) {
            this.WadaAsync(odjemalec, sifre, null);
        }
        
        /// <remarks/>
        public void WadaAsync(string odjemalec, string[] sifre, object userState) {
            if ((this.WadaOperationCompleted == null)) {
                this.WadaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWadaOperationCompleted);
            }
            this.InvokeAsync("Wada", new object[] {
                        odjemalec,
                        sifre}, this.WadaOperationCompleted, userState);
        }
        
        private void OnWadaOperationCompleted(object arg) {
            if ((this.WadaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WadaCompleted(this, new WadaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://solvarex.it/")]
    public class Rezultat {
        
        private Analiza analizaField;
        
        private OpombeModel opombeField;
        
        private string dokumentField;
        
        private Kontraindikacije[] kontraindikacijeListField;
        
        private WadaItem[] zdravilaField;
        
        /// <remarks/>
        public Analiza Analiza {
            get {
                return this.analizaField;
            }
            set {
                this.analizaField = value;
            }
        }
        
        /// <remarks/>
        public OpombeModel Opombe {
            get {
                return this.opombeField;
            }
            set {
                this.opombeField = value;
            }
        }
        
        /// <remarks/>
        public string Dokument {
            get {
                return this.dokumentField;
            }
            set {
                this.dokumentField = value;
            }
        }
        
        /// <remarks/>
        public Kontraindikacije[] KontraindikacijeList {
            get {
                return this.kontraindikacijeListField;
            }
            set {
                this.kontraindikacijeListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Zdravilo", IsNullable=false)]
        public WadaItem[] Zdravila {
            get {
                return this.zdravilaField;
            }
            set {
                this.zdravilaField = value;
            }
        }
    }
}

#pragma warning restore 1591
