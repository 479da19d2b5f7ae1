/*
 * Signs outgoing SOAP messages when a ServiceToken is set. The soap:Body inner XML plus the
 * token's Salt is hashed with TextHelper.MD5, and the lowercased digest and the ClientID go into a
 * BELDEVAN-SEC header element.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;
using Microsoft.Web.Services2;
using SoldaNex.Data;

namespace SoldaNex.WebService
{
	public class SecurityOutputFilter:SoapOutputFilter
	{
		private ServiceToken _token = null;
		public SecurityOutputFilter(ServiceToken token) {
			_token = token;
		}

		public override void ProcessMessage(SoapEnvelope envelope) {
			
			if (_token != null) {
				string postxml = "";

				Regex reg = new Regex(@"<soap:Body[^>]*>(.*)</soap:Body>",RegexOptions.IgnoreCase);
				Match ms = reg.Match(envelope.OuterXml);
				if(ms.Success) {
					try {
						postxml = ms.Groups[1].Captures[0].ToString();
					}
					catch {}
				}

				// If the regex finds nothing, postxml stays empty and only the Salt is hashed. The
				// body is read before the header is built, so the added element is not part of the
				// digest.
				postxml = postxml + _token.Salt;
				string sign = SoldaNex.TextLib.TextHelper.MD5(postxml).ToLower();
			
				//如果envelope的头部为空，创建头部，并插入到SOAPENV:Body的上面，成为envelope的第一个子节点
				XmlElement header = envelope.Header;
				if (envelope.Header == null) 
				{
					header = ((SoapEnvelope) envelope).CreateHeader();
					envelope.DocumentElement.InsertBefore(header, envelope.Body);
				}
			
				XmlNode user = ((XmlDocument) envelope).CreateNode(XmlNodeType.Element, "BELDEVAN-SEC", "");
				user.InnerXml = "<Signature><DigestMethod Algorithm=\"md5\" /><DigestValue>" + sign + "</DigestValue></Signature><ClientId>" + _token.ClientID + "</ClientId>";
				header.AppendChild(user);
				
			}
			
		}
	}
}
