/*
 * Answers category tree questions over three lookups given at construction: category rows with the
 * link in column 0, parent rows pairing a parent link with a key in column 1, and a table mapping
 * that key to child rows, which are matched back to category rows by link.
 */
using System;
using System.Collections;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// CatDwonHelper 的摘要说明。
	/// </summary>
	public class CatDownHelper
	{
		private ArrayList _catlist;
		private ArrayList _catlist_p;
		private Hashtable _catlist_i;

		public CatDownHelper(ArrayList catlist,ArrayList catlist_p,Hashtable catlist_i)
		{
			this._catlist = catlist;
			this._catlist_p = catlist_p;
			this._catlist_i = catlist_i;
		}

		public string[] GetListCat(string catlink)
		{
			// Linear scan; the first row whose trimmed link equals the trimmed argument wins, and
			// null means no match.
			foreach(string[] c in this._catlist)
			{
				if (c[0].Trim() == catlink.Trim())
				{
					return c;
				}
			}

			return null;
		}

		public string GetParentCatLink(string catlink)
		{
			// Without parent rows or the child table no relation is known, so the result is an
			// empty string.
			if (_catlist_p != null && _catlist_i != null)
			{
				foreach( string[] cat in _catlist_p)
				{
					string catlinkp = cat[0].Trim();
					string imgp = cat[1];
					if (_catlist_i.Contains(imgp))
					{
						ArrayList cat_i = (ArrayList)this._catlist_i[imgp];
						foreach(string[] catimg in cat_i)
						{
							if (catimg[0].Trim() == catlink)
							{
								return catlinkp;
							}
						}
					}
				}
			}

			return "";
		}

		public bool HasSubCat(string pcatlink)
		{
			return GetSubCat(pcatlink).Count > 0;
		}

		public ArrayList GetSubCat(string pcatlink)
		{
			ArrayList res = new ArrayList();

			if (_catlist_p != null && _catlist_i != null)
			{
				foreach( string[] cat in _catlist_p)
				{
					string catlinkp = cat[0];
					string imgp = cat[1];
					if (catlinkp.Trim() == pcatlink.Trim() && _catlist_i.Contains(imgp))
					{
						ArrayList cat_i = (ArrayList)this._catlist_i[imgp];
						foreach(string[] catimg in cat_i)
						{
							// A child with no matching category row is skipped; if several
							// category rows share the link, each is added.
							foreach(string[] c in this._catlist)
							{
								if (catimg[0].Trim() == c[0].Trim())
								{
									res.Add(c);
								}
							}
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// True if the link appears as a child under any parent, whichever parent that is.
		/// </summary>
		public bool IsSubCat(string catlink)
		{
			if (_catlist_p != null && _catlist_i != null)
			{
				foreach( string[] cat in _catlist_p)
				{
					string catlinkp = cat[0];
					string imgp = cat[1];
					if (_catlist_i.Contains(imgp))
					{
						ArrayList cat_i = (ArrayList)this._catlist_i[imgp];
						foreach(string[] catimg in cat_i)
						{
							if (catimg[0].Trim() == catlink.Trim())
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}
	}
}
