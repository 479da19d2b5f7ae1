// Stands in for WSE 2.0's SoapWebRequest (Microsoft.Web.Services2.dll): the proxy writes its
// envelope here; on GetResponse the client's output filters run on it, it goes out through the
// inner Request (as DIME when the request context holds attachments), and the reply is read whole
// (a DIME reply is split into envelope and attachments).
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Text;
using Microsoft.Web.Services2.Dime;

namespace Microsoft.Web.Services2
{
	public class SoapWebRequest : WebRequest
	{
		private WebRequest _request;
		private WebServicesClientProtocol _client;
		private MemoryStream _body = new MemoryStream();

		internal SoapWebRequest(WebRequest request, WebServicesClientProtocol client)
		{
			_request = request;
			_client = client;
		}

		public WebRequest Request
		{
			get { return _request; }
		}

		public override string Method
		{
			get { return _request.Method; }
			set { _request.Method = value; }
		}

		public override WebHeaderCollection Headers
		{
			get { return _request.Headers; }
			set { _request.Headers = value; }
		}

		public override string ContentType
		{
			get { return _request.ContentType; }
			set { _request.ContentType = value; }
		}

		public override Uri RequestUri
		{
			get { return _request.RequestUri; }
		}

		public override Stream GetRequestStream()
		{
			return _body;
		}

		public override WebResponse GetResponse()
		{
			SoapEnvelope envelope = new SoapEnvelope();
			envelope.Load(new MemoryStream(_body.ToArray()));
			foreach (SoapOutputFilter filter in _client.Pipeline.OutputFilters)
			{
				filter.ProcessMessage(envelope);
			}
			byte[] data = new UTF8Encoding(false).GetBytes(envelope.OuterXml);
			List<DimeAttachment> attachments = _client.RequestSoapContext.Attachments;
			if (attachments.Count > 0)
			{
				// DIME: the envelope record, then each attachment, the last one marked ME
				MemoryStream dime = new MemoryStream();
				Record(dime, 0x04, TypeFormat.Uri, "http://schemas.xmlsoap.org/soap/envelope/", data);
				for (int i = 0; i < attachments.Count; i++)
				{
					MemoryStream payload = new MemoryStream();
					attachments[i].Stream.Position = 0;
					attachments[i].Stream.CopyTo(payload);
					Record(dime, i == attachments.Count - 1 ? 0x02 : 0, attachments[i].TypeFormat, attachments[i].Type, payload.ToArray());
				}
				data = dime.ToArray();
				_request.ContentType = "application/dime";
			}
			using (Stream s = _request.GetRequestStream())
			{
				s.Write(data, 0, data.Length);
			}
			// An error status (a fault) throws here; the proxy reads the reply from the exception.
			return new SoapWebResponse(_request.GetResponse(), _client);
		}

		// one DIME record: version 1 with the MB/ME flags, the type format, the lengths of options
		// (none), id (none), type and data, then the type and the data, each padded to 4 bytes
		private static void Record(Stream s, int flags, TypeFormat typeFormat, string type, byte[] data)
		{
			byte[] t = Encoding.ASCII.GetBytes(type);
			byte[] head = { (byte)(0x08 | flags), (byte)((int)typeFormat << 4), 0, 0, 0, 0, (byte)(t.Length >> 8), (byte)t.Length,
				(byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length };
			s.Write(head, 0, head.Length);
			s.Write(t, 0, t.Length);
			s.Write(new byte[(4 - t.Length % 4) % 4], 0, (4 - t.Length % 4) % 4);
			s.Write(data, 0, data.Length);
			s.Write(new byte[(4 - data.Length % 4) % 4], 0, (4 - data.Length % 4) % 4);
		}
	}

	internal class SoapWebResponse : WebResponse
	{
		private WebResponse _response;
		private byte[] _envelope;
		private string _contentType;

		public SoapWebResponse(WebResponse response, WebServicesClientProtocol client)
		{
			_response = response;
			_contentType = response.ContentType;
			MemoryStream ms = new MemoryStream();
			using (Stream s = response.GetResponseStream())
			{
				s.CopyTo(ms);
			}
			byte[] data = ms.ToArray();
			_envelope = data;
			SoapContext context = new SoapContext();
			if (_contentType.StartsWith("application/dime"))
			{
				// DIME records: flags (ME = 0x02), type format, then the options, id, type and
				// data lengths, each part padded to 4 bytes. The first record is the envelope.
				_envelope = null;
				int pos = 0;
				bool end = false;
				while (!end)
				{
					end = (data[pos] & 0x02) != 0;
					int length = (data[pos + 8] << 24) | (data[pos + 9] << 16) | (data[pos + 10] << 8) | data[pos + 11];
					pos += 12 + Padded(data, pos + 2) + Padded(data, pos + 4) + Padded(data, pos + 6);
					MemoryStream payload = new MemoryStream(data, pos, length, false);
					if (_envelope == null)
					{
						_envelope = payload.ToArray();
					}
					else
					{
						context.Attachments.Add(new DimeAttachment(payload));
					}
					pos += (length + 3) & ~3;
				}
				_contentType = "text/xml; charset=utf-8";
			}
			client.ResponseSoapContext = context;
		}

		private static int Padded(byte[] data, int pos)
		{
			return (((data[pos] << 8) | data[pos + 1]) + 3) & ~3;
		}

		public override string ContentType
		{
			get { return _contentType; }
			set { _contentType = value; }
		}

		public override WebHeaderCollection Headers
		{
			get { return _response.Headers; }
		}

		public override Stream GetResponseStream()
		{
			return new MemoryStream(_envelope);
		}

		public override void Close()
		{
			_response.Close();
		}
	}
}
