/*
 * Client proxies for a SOAP RPC service in the urn:shopexapi namespace, plus the types its calls
 * carry. shopexapiwsdlWse derives from WSE's WebServicesClientProtocol, so its envelopes pass
 * through the WSE filter pipeline, and it also adjusts each HTTP request. shopexapiwsdl is a plain
 * SoapHttpClientProtocol with the same operations. Every operation comes three ways: a blocking
 * call that hands its arguments to Invoke in signature order and casts results[0], and a Begin/End
 * pair. End must receive the IAsyncResult that its Begin returned.
 */
namespace SoldaNex.WebService.beldevan {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="shopexapiwsdlBinding", Namespace="urn:shopexapi")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SyncItem))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(OrderByItem))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ConditionItem))]
    public class shopexapiwsdlWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        /// <summary>
        /// This value is in milliseconds and is copied to HttpWebRequest.Timeout for every request.
        /// The default 600000 ms is ten minutes, six times the 100000 ms framework default that
        /// shopexapiwsdl keeps.
        /// </summary>
        private int _requestTimeout = 600000;
        /// <summary>
        /// GetWebRequest compares this case-sensitively: only "http10" switches to HTTP/1.0. The
        /// default "http11", or any other value such as "HTTP10", leaves HttpWebRequest at its own
        /// HTTP/1.1.
        /// </summary>
        private string _httpVersion = "http11";
        
        /// <remarks/>
        public shopexapiwsdlWse() {
            // Url is an inherited public property, so the endpoint set here can be replaced after
            // construction and before the first call.
            this.Url = "http://localhost:8048/shopadmin/api.php";
        }

        /// <summary>
        /// GetWebRequest reads this afresh, so a new value affects the next request created and not
        /// one already sent. The setter does not validate; HttpWebRequest.Timeout itself rejects
        /// values below -1 when the next request is built.
        /// </summary>
        public int RequestTimeout {
            get { return _requestTimeout; }
            set { _requestTimeout = value; }
        }

        /// <summary>
        /// This is also read once per request. No value other than "http10" changes anything, so
        /// only HTTP/1.0 or the framework default can be chosen.
        /// </summary>
        public string HttpVersion
        {
            get { return _httpVersion; }
            set { _httpVersion = value; }
        }

        /// <summary>
        /// The base protocol calls this each time it needs a transport request, once per Invoke or
        /// BeginInvoke. WSE wraps the real request in a SoapWebRequest, so the settings below go to
        /// its inner Request and not to the wrapper.
        /// </summary>
        protected override System.Net.WebRequest GetWebRequest(Uri uri)
        {
            Microsoft.Web.Services2.SoapWebRequest request = (Microsoft.Web.Services2.SoapWebRequest)base.GetWebRequest(uri);
            // The settings apply only when the inner request is HTTP; for other schemes the
            // wrapper is returned as is and both properties are ignored. KeepAlive false sends
            // Connection: close, so every call opens a fresh connection.
            if (request.Request is System.Net.HttpWebRequest)
            {
                ((System.Net.HttpWebRequest)request.Request).KeepAlive = false;
                // Only this exact string downgrades the protocol version; the timeout below is
                // applied either way.
                if (HttpVersion == "http10") 
                {
                    ((System.Net.HttpWebRequest)request.Request).ProtocolVersion = System.Net.HttpVersion.Version10;
                }
                ((System.Net.WebRequest)request.Request).Timeout = this.RequestTimeout;
            }
            // The wrapper itself is returned, since it is the object the WSE base class created
            // and works with.
            return request;
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetRecordCount", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public int GetRecordCount(string table, ConditionItem[] cndarr) {
            // Invoke finds this method by name, reads its SoapRpcMethod attribute, and serializes
            // the array positionally. The element order must therefore follow the parameter list:
            // table first, then cndarr.
            object[] results = this.Invoke("GetRecordCount", new object[] {
                        table,
                        cndarr});
            // results[0] holds the return part, already deserialized as int from the declared
            // return type. A SOAP fault is thrown by Invoke as SoapException and never reaches
            // this cast.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRecordCount(string table, ConditionItem[] cndarr, System.AsyncCallback callback, object asyncState) {
            // This returns at once without waiting for the reply. The callback, if given, runs
            // when the call completes, and asyncState comes back through IAsyncResult.AsyncState.
            return this.BeginInvoke("GetRecordCount", new object[] {
                        table,
                        cndarr}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetRecordCount(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the reply arrives if it has not yet, and rethrows any fault
            // or transport error from the asynchronous call.
            object[] results = this.EndInvoke(asyncResult);
            // The asynchronous path yields the same int as GetRecordCount.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#DownloadRecord", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public int DownloadRecord(string table, string[] fields, ConditionItem[] cndarr, OrderByItem[] orders, bool limit, int offset, int rowcount, string delimiter, string enclosure) {
            // All nine values are sent even when limit is false. This proxy checks none of offset,
            // rowcount, delimiter or enclosure and passes them on exactly as given.
            object[] results = this.Invoke("DownloadRecord", new object[] {
                        table,
                        fields,
                        cndarr,
                        orders,
                        limit,
                        offset,
                        rowcount,
                        delimiter,
                        enclosure});
            // The int from the reply's return element is handed back without any range check.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDownloadRecord(string table, string[] fields, ConditionItem[] cndarr, OrderByItem[] orders, bool limit, int offset, int rowcount, string delimiter, string enclosure, System.AsyncCallback callback, object asyncState) {
            // The same nine arguments in the same order as DownloadRecord are sent. The callback
            // and asyncState are not part of the message; BeginInvoke keeps them for completion.
            return this.BeginInvoke("DownloadRecord", new object[] {
                        table,
                        fields,
                        cndarr,
                        orders,
                        limit,
                        offset,
                        rowcount,
                        delimiter,
                        enclosure}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndDownloadRecord(System.IAsyncResult asyncResult) {
            // The cast target matches DownloadRecord, so synchronous and asynchronous callers get
            // the same int.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#UploadRecord", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public SyncPack UploadRecord(string table, string[] fields, string guidfield, string idfield, string syncfield, string delimiter, string enclosure) {
            // The three strings after fields are sent in the order guidfield, idfield, syncfield,
            // then delimiter and enclosure. Swapping any two strings still compiles but changes
            // what the server receives.
            object[] results = this.Invoke("UploadRecord", new object[] {
                        table,
                        fields,
                        guidfield,
                        idfield,
                        syncfield,
                        delimiter,
                        enclosure});
            // The reply is deserialized into a SyncPack. The class-level SoapInclude for SyncItem
            // lets its encoded items array be read back as SyncItem objects, each with guid, id,
            // syncstate, succ and errmsg.
            return ((SyncPack)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadRecord(string table, string[] fields, string guidfield, string idfield, string syncfield, string delimiter, string enclosure, System.AsyncCallback callback, object asyncState) {
            // This takes the same seven arguments as UploadRecord; nothing is sent until
            // BeginInvoke starts the request.
            return this.BeginInvoke("UploadRecord", new object[] {
                        table,
                        fields,
                        guidfield,
                        idfield,
                        syncfield,
                        delimiter,
                        enclosure}, callback, asyncState);
        }
        
        /// <remarks/>
        public SyncPack EndUploadRecord(System.IAsyncResult asyncResult) {
            // The IAsyncResult must come from BeginUploadRecord on this same instance.
            object[] results = this.EndInvoke(asyncResult);
            return ((SyncPack)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetShopInfo", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public ShopInfo GetShopInfo() {
            // An empty argument array still produces an RPC request element, just with no child
            // parameters.
            object[] results = this.Invoke("GetShopInfo", new object[0]);
            // ShopInfo maps only timezone as an int; other elements the reply might carry are not
            // mapped to any field.
            return ((ShopInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetShopInfo(System.AsyncCallback callback, object asyncState) {
            // No parameters go into the message; only callback and asyncState are kept for
            // completion.
            return this.BeginInvoke("GetShopInfo", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public ShopInfo EndGetShopInfo(System.IAsyncResult asyncResult) {
            // This yields the same ShopInfo as the blocking call, or rethrows the call's fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((ShopInfo)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetVersion", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public Version GetVersion() {
            // Version here is this namespace's class with shopver and assisver, not
            // System.Version. Types of the enclosing namespace are found before the using System
            // directive inside it.
            object[] results = this.Invoke("GetVersion", new object[0]);
            return ((Version)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetVersion(System.AsyncCallback callback, object asyncState) {
            // The reply will later be read as the same nested Version type.
            return this.BeginInvoke("GetVersion", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public Version EndGetVersion(System.IAsyncResult asyncResult) {
            // The cast is to the nested Version class, matching GetVersion.
            object[] results = this.EndInvoke(asyncResult);
            return ((Version)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#Login", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public bool Login(string user, string pass, int loginas) {
            // user, pass and loginas are sent as three RPC parameters in that order. loginas is an
            // int whose values this proxy does not restrict.
            object[] results = this.Invoke("Login", new object[] {
                        user,
                        pass,
                        loginas});
            // The bool comes straight from the reply. A failure reported as a fault surfaces as an
            // exception from Invoke, not as false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogin(string user, string pass, int loginas, System.AsyncCallback callback, object asyncState) {
            // This takes the same argument order as Login.
            return this.BeginInvoke("Login", new object[] {
                        user,
                        pass,
                        loginas}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndLogin(System.IAsyncResult asyncResult) {
            // The reply is read as bool, the same as Login.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetRedirectToken", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetRedirectToken(string user, string pass, int loginas) {
            // This takes the same three arguments as Login but returns a string from the reply
            // instead of a bool.
            object[] results = this.Invoke("GetRedirectToken", new object[] {
                        user,
                        pass,
                        loginas});
            // The string is returned exactly as deserialized, with no trimming or checking.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRedirectToken(string user, string pass, int loginas, System.AsyncCallback callback, object asyncState) {
            // This sends the same message as GetRedirectToken without blocking.
            return this.BeginInvoke("GetRedirectToken", new object[] {
                        user,
                        pass,
                        loginas}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetRedirectToken(System.IAsyncResult asyncResult) {
            // This returns the same string that the blocking GetRedirectToken would.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetPartView", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetPartView(string ctl, string act, string arg) {
            // ctl, act and arg are passed through as three strings in that order. The result is
            // the reply's string, unchanged.
            object[] results = this.Invoke("GetPartView", new object[] {
                        ctl,
                        act,
                        arg});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPartView(string ctl, string act, string arg, System.AsyncCallback callback, object asyncState) {
            // The same three strings are sent, in the same order as GetPartView.
            return this.BeginInvoke("GetPartView", new object[] {
                        ctl,
                        act,
                        arg}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetPartView(System.IAsyncResult asyncResult) {
            // The cast is to string, matching GetPartView.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetFileSize", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public int GetFileSize(int baseType, string filename) {
            // baseType is sent before filename. The reply's int is returned with no interpretation
            // here.
            object[] results = this.Invoke("GetFileSize", new object[] {
                        baseType,
                        filename});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFileSize(int baseType, string filename, System.AsyncCallback callback, object asyncState) {
            // This takes the same two arguments as GetFileSize.
            return this.BeginInvoke("GetFileSize", new object[] {
                        baseType,
                        filename}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetFileSize(System.IAsyncResult asyncResult) {
            // This returns the int that the blocking GetFileSize would.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#DownloadFile", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        public void DownloadFile(int baseType, string filename) {
            // There is no return attribute, so the results array is ignored. The call still blocks
            // until the reply or a fault arrives.
            this.Invoke("DownloadFile", new object[] {
                        baseType,
                        filename});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDownloadFile(int baseType, string filename, System.AsyncCallback callback, object asyncState) {
            // This takes the same two arguments as DownloadFile.
            return this.BeginInvoke("DownloadFile", new object[] {
                        baseType,
                        filename}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDownloadFile(System.IAsyncResult asyncResult) {
            // End is still needed for a void operation, to finish the call and observe any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#UploadFile", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        public void UploadFile(int baseType, string filename, bool append) {
            // Only baseType, filename and append travel in this message, with append as a SOAP
            // boolean.
            this.Invoke("UploadFile", new object[] {
                        baseType,
                        filename,
                        append});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadFile(int baseType, string filename, bool append, System.AsyncCallback callback, object asyncState) {
            // This sends the same three arguments as UploadFile.
            return this.BeginInvoke("UploadFile", new object[] {
                        baseType,
                        filename,
                        append}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUploadFile(System.IAsyncResult asyncResult) {
            // Calling this completes the upload call and rethrows any error from it.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#UploadGoodsImage", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        public void UploadGoodsImage(int goods_id, int[] gimage_ids) {
            // goods_id is sent first, then gimage_ids as an encoded int array. Neither is checked
            // for null or emptiness here.
            this.Invoke("UploadGoodsImage", new object[] {
                        goods_id,
                        gimage_ids});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadGoodsImage(int goods_id, int[] gimage_ids, System.AsyncCallback callback, object asyncState) {
            // This sends the same two arguments as UploadGoodsImage.
            return this.BeginInvoke("UploadGoodsImage", new object[] {
                        goods_id,
                        gimage_ids}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUploadGoodsImage(System.IAsyncResult asyncResult) {
            // This is needed to complete the call and surface any fault, even though nothing is
            // returned.
            this.EndInvoke(asyncResult);
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="shopexapiwsdlBinding", Namespace="urn:shopexapi")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SyncItem))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(OrderByItem))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ConditionItem))]
    public class shopexapiwsdl : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public shopexapiwsdl() {
            // This class has neither a GetWebRequest override nor a WSE base. Its requests keep
            // SoapHttpClientProtocol defaults, a 100000 ms timeout and keep-alive on, and no WSE
            // output filter such as SecurityOutputFilter acts on its envelopes.
            this.Url = "http://localhost:8048/shopadmin/api.php";
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetRecordCount", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public int GetRecordCount(string table, ConditionItem[] cndarr) {
            // This uses the same RPC action and parameter order as the WSE proxy's GetRecordCount,
            // so both classes send the same body for the same arguments.
            object[] results = this.Invoke("GetRecordCount", new object[] {
                        table,
                        cndarr});
            // A SOAP fault is thrown by Invoke as SoapException before this cast runs.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRecordCount(string table, ConditionItem[] cndarr, System.AsyncCallback callback, object asyncState) {
            // With a null callback, completion is seen only through the returned IAsyncResult or
            // by calling EndGetRecordCount.
            return this.BeginInvoke("GetRecordCount", new object[] {
                        table,
                        cndarr}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetRecordCount(System.IAsyncResult asyncResult) {
            // This must receive the IAsyncResult from BeginGetRecordCount on this same instance;
            // EndInvoke waits on it and returns the deserialized parts.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#DownloadRecord", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public int DownloadRecord(string table, string[] fields, ConditionItem[] cndarr, OrderByItem[] orders, bool limit, int offset, int rowcount, string delimiter, string enclosure) {
            // limit, offset and rowcount are each sent as a typed parameter, bool then two ints,
            // exactly as passed.
            object[] results = this.Invoke("DownloadRecord", new object[] {
                        table,
                        fields,
                        cndarr,
                        orders,
                        limit,
                        offset,
                        rowcount,
                        delimiter,
                        enclosure});
            // The reply's int is returned without checks, the same as in the WSE proxy.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDownloadRecord(string table, string[] fields, ConditionItem[] cndarr, OrderByItem[] orders, bool limit, int offset, int rowcount, string delimiter, string enclosure, System.AsyncCallback callback, object asyncState) {
            // The callback and asyncState follow the nine message arguments and are not
            // serialized.
            return this.BeginInvoke("DownloadRecord", new object[] {
                        table,
                        fields,
                        cndarr,
                        orders,
                        limit,
                        offset,
                        rowcount,
                        delimiter,
                        enclosure}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndDownloadRecord(System.IAsyncResult asyncResult) {
            // This returns the same int that DownloadRecord would.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#UploadRecord", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public SyncPack UploadRecord(string table, string[] fields, string guidfield, string idfield, string syncfield, string delimiter, string enclosure) {
            // fields is serialized as a SOAP-encoded string array; this method does not check it
            // for null or emptiness.
            object[] results = this.Invoke("UploadRecord", new object[] {
                        table,
                        fields,
                        guidfield,
                        idfield,
                        syncfield,
                        delimiter,
                        enclosure});
            // Each SyncItem in the returned pack carries its own succ flag and errmsg, so one
            // reply can report mixed outcomes.
            return ((SyncPack)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadRecord(string table, string[] fields, string guidfield, string idfield, string syncfield, string delimiter, string enclosure, System.AsyncCallback callback, object asyncState) {
            // This sends the same seven arguments as UploadRecord.
            return this.BeginInvoke("UploadRecord", new object[] {
                        table,
                        fields,
                        guidfield,
                        idfield,
                        syncfield,
                        delimiter,
                        enclosure}, callback, asyncState);
        }
        
        /// <remarks/>
        public SyncPack EndUploadRecord(System.IAsyncResult asyncResult) {
            // This returns the same SyncPack shape as UploadRecord.
            object[] results = this.EndInvoke(asyncResult);
            return ((SyncPack)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetShopInfo", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public ShopInfo GetShopInfo() {
            // The request carries no parameters.
            object[] results = this.Invoke("GetShopInfo", new object[0]);
            // ShopInfo has a single int field, timezone.
            return ((ShopInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetShopInfo(System.AsyncCallback callback, object asyncState) {
            // This starts the parameterless GetShopInfo call.
            return this.BeginInvoke("GetShopInfo", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public ShopInfo EndGetShopInfo(System.IAsyncResult asyncResult) {
            // The cast target matches GetShopInfo.
            object[] results = this.EndInvoke(asyncResult);
            return ((ShopInfo)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetVersion", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public Version GetVersion() {
            // Version again resolves to the nested class, not System.Version.
            object[] results = this.Invoke("GetVersion", new object[0]);
            // Both shopver and assisver are strings and are not parsed further here.
            return ((Version)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetVersion(System.AsyncCallback callback, object asyncState) {
            // This starts the parameterless GetVersion call.
            return this.BeginInvoke("GetVersion", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public Version EndGetVersion(System.IAsyncResult asyncResult) {
            // This returns the nested Version, the same as GetVersion.
            object[] results = this.EndInvoke(asyncResult);
            return ((Version)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#Login", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public bool Login(string user, string pass, int loginas) {
            // The three arguments are sent in the same order as in the WSE proxy's Login, but
            // without any WSE header processing.
            object[] results = this.Invoke("Login", new object[] {
                        user,
                        pass,
                        loginas});
            // The reply's bool is returned as is; faults arrive as SoapException instead.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogin(string user, string pass, int loginas, System.AsyncCallback callback, object asyncState) {
            // This sends the same three arguments as Login.
            return this.BeginInvoke("Login", new object[] {
                        user,
                        pass,
                        loginas}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndLogin(System.IAsyncResult asyncResult) {
            // The cast is to bool, matching Login.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetRedirectToken", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetRedirectToken(string user, string pass, int loginas) {
            // This uses the same arguments as Login; the reply is read as a string.
            object[] results = this.Invoke("GetRedirectToken", new object[] {
                        user,
                        pass,
                        loginas});
            // The string is returned exactly as deserialized.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRedirectToken(string user, string pass, int loginas, System.AsyncCallback callback, object asyncState) {
            // This sends the same three arguments as GetRedirectToken.
            return this.BeginInvoke("GetRedirectToken", new object[] {
                        user,
                        pass,
                        loginas}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetRedirectToken(System.IAsyncResult asyncResult) {
            // This returns the string that the blocking call would.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetPartView", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetPartView(string ctl, string act, string arg) {
            // ctl, act and arg are sent unchanged, in that order.
            object[] results = this.Invoke("GetPartView", new object[] {
                        ctl,
                        act,
                        arg});
            // The reply's string is returned unchanged.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPartView(string ctl, string act, string arg, System.AsyncCallback callback, object asyncState) {
            // This sends the same three strings as GetPartView.
            return this.BeginInvoke("GetPartView", new object[] {
                        ctl,
                        act,
                        arg}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetPartView(System.IAsyncResult asyncResult) {
            // The cast is to string, matching GetPartView.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#GetFileSize", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public int GetFileSize(int baseType, string filename) {
            // baseType is sent before filename.
            object[] results = this.Invoke("GetFileSize", new object[] {
                        baseType,
                        filename});
            // The int from the reply is returned without interpretation.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFileSize(int baseType, string filename, System.AsyncCallback callback, object asyncState) {
            // This sends the same two arguments as GetFileSize.
            return this.BeginInvoke("GetFileSize", new object[] {
                        baseType,
                        filename}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetFileSize(System.IAsyncResult asyncResult) {
            // This returns the int that GetFileSize would.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#DownloadFile", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        public void DownloadFile(int baseType, string filename) {
            // This void operation still waits for the reply, so a fault throws here.
            this.Invoke("DownloadFile", new object[] {
                        baseType,
                        filename});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDownloadFile(int baseType, string filename, System.AsyncCallback callback, object asyncState) {
            // This sends the same two arguments as DownloadFile.
            return this.BeginInvoke("DownloadFile", new object[] {
                        baseType,
                        filename}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDownloadFile(System.IAsyncResult asyncResult) {
            // This finishes the call and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#UploadFile", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        public void UploadFile(int baseType, string filename, bool append) {
            // append is sent as a SOAP boolean after baseType and filename.
            this.Invoke("UploadFile", new object[] {
                        baseType,
                        filename,
                        append});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadFile(int baseType, string filename, bool append, System.AsyncCallback callback, object asyncState) {
            // This sends the same three arguments as UploadFile.
            return this.BeginInvoke("UploadFile", new object[] {
                        baseType,
                        filename,
                        append}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUploadFile(System.IAsyncResult asyncResult) {
            // This completes the call and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:shopexapi#UploadGoodsImage", RequestNamespace="urn:shopexapi", ResponseNamespace="urn:shopexapi")]
        public void UploadGoodsImage(int goods_id, int[] gimage_ids) {
            // goods_id comes first, then gimage_ids as an encoded int array.
            this.Invoke("UploadGoodsImage", new object[] {
                        goods_id,
                        gimage_ids});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadGoodsImage(int goods_id, int[] gimage_ids, System.AsyncCallback callback, object asyncState) {
            // This sends the same two arguments as UploadGoodsImage.
            return this.BeginInvoke("UploadGoodsImage", new object[] {
                        goods_id,
                        gimage_ids}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUploadGoodsImage(System.IAsyncResult asyncResult) {
            // This completes the call; nothing is returned, but faults are rethrown here.
            this.EndInvoke(asyncResult);
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("ConditionItem", "urn:shopexapi")]
    public class ConditionItem {
        /// <remarks/>
        public string fieldname;
        /// <remarks/>
        public string comparesign;
        /// <remarks/>
        public string fieldvalue;
        /// <remarks/>
        public string joinflag;
        /// <remarks/>
        public string groupfalg;
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("Version", "urn:shopexapi")]
    public class Version {
        /// <remarks/>
        public string shopver;
        /// <remarks/>
        public string assisver;
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("ShopInfo", "urn:shopexapi")]
    public class ShopInfo {
        /// <remarks/>
        public int timezone;
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("SyncItem", "urn:shopexapi")]
    public class SyncItem {
        /// <remarks/>
        public string guid;
        /// <remarks/>
        public string id;
        /// <remarks/>
        public int syncstate;
        /// <remarks/>
        public bool succ;
        /// <remarks/>
        public string errmsg;
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("SyncPack", "urn:shopexapi")]
    public class SyncPack {
        /// <remarks/>
        public SyncItem[] items;
    }

    /// <remarks/>
    [System.Xml.Serialization.SoapTypeAttribute("OrderByItem", "urn:shopexapi")]
    public class OrderByItem {
        /// <remarks/>
        public string fieldname;
        /// <remarks/>
        public string orderby;
    }
}
