/*
 * Keeps an ordered list of image store items and converts it to and from a comma-separated string.
 * Each entry is an item's pipe-separated text, written by ImageStoreItem.ToString and read by
 * ImageStoreItem.Parse. Entries that Parse rejects are dropped without notice, so a round trip can
 * lose malformed entries. Index-based access ignores indexes that are out of range instead of
 * throwing.
 */
using System;
using System.IO;
using System.Collections;

namespace SoldaNex.DB
{
	/// <summary>
	/// Summary description for ImageStoreField.
	/// </summary>
	public class ImageStoreField
	{		
		#region IMPL

		public ImageStoreField() : this("")
		{
		}

		/// <summary>
		/// Items returns this same list, so changes a caller makes through it affect the field
		/// directly.
		/// </summary>
		private ArrayList _items = new ArrayList();

		/// <summary>
		/// Splitting on commas means a file name containing a comma is broken into separate
		/// entries. A null argument throws at Trim.
		/// </summary>
		public ImageStoreField(string serialized_str)
		{
			if( serialized_str.Trim() != "" )
			{
				serialized_str = serialized_str.Trim();
				string[] ss = serialized_str.Split(',');
				ImageStoreItem si;
				foreach(string a in ss)
				{
					// de-serialize items
					si = ImageStoreItem.Parse(a);
					if( si != null )
						_items.Add(si);
				}
			}
		}

		public ImageStoreField(string[] serialized_strs)
		{
			ImageStoreItem si;
			foreach(string a in serialized_strs)
			{
				si = ImageStoreItem.Parse(a);
				if( si != null )
					_items.Add(si);
			}
		}

		public void AddItem(ImageStoreItem item)
		{
			_items.Add(item);
		}

		public void AddItemFromFile(string filename)
		{
			// A file that does not exist is not added. An existing file's name serves as both the
			// store file and the id, under FileEngine.
			if( File.Exists(filename) )
			{
				ImageStoreItem item = new ImageStoreItem(true, filename, filename, ImageStoreItem.FileEngine);
				_items.Add(item);
			}
		}

		public void AddItemFromUrl(string url)
		{
			ImageStoreItem item = new ImageStoreItem(false, url, url, "");
			_items.Add(item);
		}
		
		/// <summary>
		/// Returns null when the index is out of range.
		/// </summary>
		public ImageStoreItem GetItemAt(int itemIndex)
		{
			ImageStoreItem item = null;
			if( itemIndex >= 0 && itemIndex < _items.Count )
			{
				item = (ImageStoreItem) _items[itemIndex];
			}
			return item;
		}

		public void RemoveItemAt(int itemIndex)
		{
			if( itemIndex >= 0 && itemIndex < _items.Count )
			{
				_items.RemoveAt(itemIndex);
			}
		}

		public int ItemCount
		{
			get
			{
				return _items.Count;
			}
		}

		public ArrayList Items
		{
			get
			{
				return _items;
			}
		}


		/// <summary>
		/// Return store_file_name|store_id|store_engine pattern string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Items are joined with commas; for example, two stored items give "a|1|x,b|2|y".
			string os = ""; // result string
			// loop through each item and serialize
			foreach(ImageStoreItem si in _items)
			{
				// 1. append a "," before process this item if result string is not empty
				if( os != "" )
					os += ",";
				// 2. serialize current item
				os += si.ToString();
			}

			return os;
		}

		#endregion
	}
}
