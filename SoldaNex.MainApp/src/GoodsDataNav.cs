/*
 * Copies the selected goods rows into its own data set and walks them with a 0-based index for the
 * goods edit window's previous and next buttons. Prev and Next never check bounds, so callers test
 * BOF and EOF first.
 */
using System;
using System.Collections;
using System.Data;
using SoldaNex.DB;
using SoldaNex.UI;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 商品编辑窗口的上一个、下一个：在选出的商品列表中移动；保存过的商品并回列表
	/// </summary>
	public class GoodsDataNav : IDataNav
	{
		private ShopDataSet _ds = new ShopDataSet();
		private int _index = 0;

		public GoodsDataNav(ArrayList goodsRows)
		{
			// The goods_guid key lets Merge update saved goods in place instead of appending
			// copies.
			_ds.goods.PrimaryKey = new DataColumn[] { _ds.goods.goods_guidColumn };
			foreach (ShopDataSet.goodsRow row in goodsRows)
			{
				_ds.goods.ImportRow(row);
			}
		}

		public bool DataNav_BOF()
		{
			return _index <= 0;
		}

		public bool DataNav_EOF()
		{
			// With a single row, BOF and EOF are both true.
			return _index >= _ds.goods.Count - 1;
		}

		public void DataNav_Prev()
		{
			_index--;
		}

		public void DataNav_Next()
		{
			_index++;
		}

		/// <summary>
		/// 从1开始
		/// </summary>
		public int DataNav_Index()
		{
			return _index + 1;
		}

		public int DataNav_Count()
		{
			return _ds.goods.Count;
		}

		public DataRow DataNav_CurrentRow()
		{
			return _ds.goods[_index];
		}

		public void DataNav_Merge(DataSet ds)
		{
			_ds.goods.Merge(((ShopDataSet)ds).goods);
		}
	}
}
