// Stands in for WSE 2.0's WebServicesClientProtocol, Pipeline and SoapContext
// (Microsoft.Web.Services2.dll): output filters run on each outgoing envelope, a request with
// attachments goes out as DIME, and a DIME reply is split into the SOAP envelope and the response
// context's attachments.
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Services.Protocols;
using Microsoft.Web.Services2.Dime;

namespace Microsoft.Web.Services2
{
	public class WebServicesClientProtocol : SoapHttpClientProtocol
	{
		private Pipeline _pipeline = new Pipeline();
		private SoapContext _requestSoapContext = new SoapContext();
		private SoapContext _responseSoapContext = new SoapContext();

		public Pipeline Pipeline
		{
			get { return _pipeline; }
		}

		public SoapContext RequestSoapContext
		{
			get { return _requestSoapContext; }
		}

		public SoapContext ResponseSoapContext
		{
			get { return _responseSoapContext; }
			internal set { _responseSoapContext = value; }
		}

		protected override WebRequest GetWebRequest(Uri uri)
		{
			return new SoapWebRequest(base.GetWebRequest(uri), this);
		}
	}

	public class Pipeline
	{
		private List<SoapOutputFilter> _outputFilters = new List<SoapOutputFilter>();

		public List<SoapOutputFilter> OutputFilters
		{
			get { return _outputFilters; }
		}
	}

	public class SoapContext
	{
		private List<DimeAttachment> _attachments = new List<DimeAttachment>();

		public List<DimeAttachment> Attachments
		{
			get { return _attachments; }
		}
	}
}
