using System;
using System.IO;

namespace SoldaNex.DB
{
	/// <summary>
	/// Summary description for ImageStoreItem.
	/// </summary>
	public class ImageStoreItem
	{
		#region IMPL

		public const string FileEngine = "fs_storage";

		private string _store_file;
		private string _store_id;
		private string _store_engine;
		private bool _isLocal = false;
		private bool _isHttp = false;

		public ImageStoreItem(bool isLocal, string file, string id, string engine)
		{
			_isLocal		= isLocal;
			_store_file		= file;
			_store_id		= id;
			_store_engine	= engine;

			if( _store_file.ToLower().StartsWith("http://") ) // http directly img are required to refer to
			{
				_isHttp = true;
			}
		}

		/// <summary>
		/// Return a ImageStoreItem by parse a string pattern
		/// </summary>
		/// <param name="serialized_item"></param>
		/// <returns></returns>
		public static ImageStoreItem Parse(string serialized_item)
		{
			return Parse(serialized_item, true);
		}


		/// <summary>
		/// Items have the form store_file|store_id|store_engine; store_file may start with local:
		/// to mark a local file.
		/// </summary>
		public static ImageStoreItem Parse(string serialized_item, bool fileMustExist)
		{
			if( serialized_item != null )
			{
				serialized_item = serialized_item.Trim();
				if( serialized_item != "" )
				{
					string[] part = serialized_item.Split('|');
					// A three-part item needs a nonempty file and id; the engine part may be
					// empty.
					if( part.Length == 3 && part[0] != "" && part[1] != "" ) // store_file "|" store_id "|" store_engine
					{
						bool isLocal = false;
						if( part[0].Length >= 6 && part[0].Substring(0, 6).ToLower() == "local:" ) // local image file
						{
							isLocal = true;
							part[0] = part[0].Substring(6, part[0].Length - 6);
						}
						return new ImageStoreItem(isLocal, part[0], part[1], part[2]);
					}
					else if( part[0].ToLower().StartsWith("http://") )  // http directly
					{
						return new ImageStoreItem(false, part[0], "", "");
					}
					else if( part[0].ToLower().StartsWith("local:") ) // local image file
					{
						string file = part[0].Substring(6, part[0].Length - 6);
						return new ImageStoreItem(true, file, "", "");
					}
					else if( part[0] != "" ) // local image file or http link
					{
						// When fileMustExist is false this check is skipped, so even an existing
						// file is recorded as non-local.
						if( fileMustExist && File.Exists(part[0]) ) // this is a local file
						{
							return new ImageStoreItem(true, part[0], part[0], FileEngine);
						}
						else // not a local file or does not exist
						{
							return new ImageStoreItem(false, part[0], part[0], FileEngine);
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Serialize a ImageStoreItem object to store string format
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// HTTP items are written as "url||", which Parse reads back as a three-part item with
			// an empty id and is therefore sent to the http branch.
			if( _isHttp )
				return _store_file+"||";
			else
				return (_isLocal? "local:"+_store_file : _store_file) + "|" + _store_id + "|" + _store_engine;
		}

		/// <summary>
		/// Non-local stored files are resolved against basedir, with forward slashes turned into
		/// backslashes, so a/b.jpg becomes basedir\a\b.jpg.
		/// </summary>
		public string GetLocalFilename(string basedir)
		{
			if( _isHttp || _isLocal )
				return _store_file;
			else
				return Path.Combine(basedir, _store_file.Replace("/","\\"));
		}

		public bool IsHttp
		{
			get
			{
				return _isHttp;
			}
		}

		public bool IsLocal
		{
			get
			{
				return _isLocal;
			}
		}

		public string StoreFile
		{
			get
			{
				return _store_file;
			}
		}

		public string StoreID
		{
			get
			{
				return _store_id;
			}
		}
		
		public string StoreEngine
		{
			get
			{
				return _store_engine;
			}
		}
		
		#endregion
	}
}
