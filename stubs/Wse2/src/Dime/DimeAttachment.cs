// Stands in for WSE 2.0's Dime.DimeAttachment and TypeFormat (Microsoft.Web.Services2.dll): one
// payload of a DIME message, held in memory so its stream can be read more than once.
using System.IO;

namespace Microsoft.Web.Services2.Dime
{
	public enum TypeFormat
	{
		MediaType = 1,
		Uri = 2
	}

	public class DimeAttachment
	{
		private Stream _stream;
		private string _type = "";
		private TypeFormat _typeFormat = TypeFormat.MediaType;

		internal DimeAttachment(Stream stream)
		{
			_stream = stream;
		}

		public DimeAttachment(string type, TypeFormat typeFormat, Stream stream)
		{
			_type = type;
			_typeFormat = typeFormat;
			_stream = stream;
		}

		public Stream Stream
		{
			get { return _stream; }
		}

		public string Type
		{
			get { return _type; }
		}

		public TypeFormat TypeFormat
		{
			get { return _typeFormat; }
		}
	}
}
