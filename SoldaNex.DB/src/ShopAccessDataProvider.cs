/*
 * Reads and writes a shop's goods catalogue and its related tables through the inherited Fill,
 * Save, Run, Scalar and Where helpers. Every read comes back in a new ShopDataSet from GetPage.
 * Writes go through Save, keyed on guid columns for local rows or on id columns for rows whose
 * shop ids are known. The Sync methods pass a guid, the id to pair with it, a state and the tables
 * that carry that guid to SyncRow or SetIds. MarkGoodsModified runs before bulk goods changes so
 * the changed goods are flagged. UpdateGoodsOnly stores its callback in a field that the adapter's
 * RowUpdated handler reads.
 */
using System;
using System.Data;
using System.Data.OleDb;
using SoldaNex.TypeLib;

namespace SoldaNex.DB
{
	/// <summary>
	/// A shop's goods store: goods, categories, products, images, brands, types, specs and tags in
	/// the shop's shop.mdb.
	/// </summary>
	public class ShopAccessDataProvider : AccessDataProvider,IShopDataProvider
	{
		// the tables holding a goods row and its parts by goods_guid, the goods row last
		private static readonly string[] GOODS_TABLES=new string[]{"products","gimages","goods_memo","goods_keywords","goods_lv_price","goods_spec_index","goods"};

		/// <summary>
		/// This is set by UpdateGoodsOnly and read by adapter_RowUpdated. It lives on the instance,
		/// so overlapping calls on one provider share the last callback given.
		/// </summary>
		private EventHandler _onGoodsRowUpdated;

		#region Interface IShopDataProvider
		/// <summary>
		/// Passes 0 and 0 as start and count, as every unpaged read here does. GetGoodsByCatGuid
		/// calls it with a null condition to load every goods_cat row.
		/// </summary>
		public ShopDataSet GetTable(string tablename,string condition,params SyncStates[] states)
		{
			return GetPage(tablename,Where(condition,states),0,0);
		}

		// recordCount is not needed: the adapter skips to the page itself.
		public ShopDataSet GetProducts(string condition,SyncStates[] states,int pageIndex,int pageSize,int recordCount)
		{
			// Page numbers start at 1. For example, pageIndex 3 with pageSize 20 starts at record
			// (3-1)*20 = 40 and reads up to 20 rows, while pageIndex 1 starts at 0.
			return GetPage("products",Where(condition,states),(pageIndex-1)*pageSize,pageSize);
		}

		public ShopDataSet GetGoods(string condition,SyncStates[] states,int pageIndex,int pageSize,int recordCount)
		{
			// This uses the same paging arithmetic as GetProducts, on the goods table.
			return GetPage("goods",Where(condition,states),(pageIndex-1)*pageSize,pageSize);
		}

		public ShopDataSet GetGoodsByCatGuid(string guid,bool getAllSubData)
		{
			ShopDataSet ds=GetPage("goods"," where cat_guid=?",0,0,guid);
			if(getAllSubData)
			{
				// The whole goods_cat table is read so the tree can be walked in memory. The goods
				// of each category found are filled into the same ds, so they pile up in ds.goods
				// after the direct ones.
				foreach(ShopDataSet.goods_catRow cat in GetSubCatRowsByGuid(GetTable("goods_cat",null).goods_cat,guid))
					Fill(ds,"goods"," where cat_guid=?",0,0,cat.cat_guid);
			}
			return ds;
		}

		public int GetGoodsIdByGuid(string goods_guid)
		{
			return Convert.ToInt32(Scalar("select goods_id from goods where goods_guid=?",goods_guid));
		}

		public int GetMemberLevelIdByGuid(string level_guid)
		{
			return Convert.ToInt32(Scalar("select member_lv_id from member_lv where member_lv_guid=?",level_guid));
		}

		public ShopDataSet.goods_catRow[] GetSubCatRowsByGuid(ShopDataSet.goods_catDataTable cats,string guid)
		{
			// All three lookups keep cat_guid as the first column and differ only in the column
			// matched against the given values: parent_guid here, then cat_id and cat_guid.
			// ToArray with the row type turns the returned list into a typed array.
			return (ShopDataSet.goods_catRow[])FindWithSubRows(cats,"cat_guid","parent_guid",new string[]{guid}).ToArray(typeof(ShopDataSet.goods_catRow));
		}

		public ShopDataSet.goods_catRow[] GetAllCatsByIds(ShopDataSet.goods_catDataTable cats,int[] catid)
		{
			return (ShopDataSet.goods_catRow[])FindWithSubRows(cats,"cat_guid","cat_id",catid).ToArray(typeof(ShopDataSet.goods_catRow));
		}

		public ShopDataSet.goods_catRow[] GetAllCatsByGuids(ShopDataSet.goods_catDataTable cats,string[] guids)
		{
			return (ShopDataSet.goods_catRow[])FindWithSubRows(cats,"cat_guid","cat_guid",guids).ToArray(typeof(ShopDataSet.goods_catRow));
		}

		// Goods without times get the shop server's present time.
		public void InitGoodsTimeData(ShopDataSet ds)
		{
			// Takes DateTimeToSeconds of local now and subtracts the server's zone hours times
			// 3600. For example, a zone of 8 takes 28800 seconds off.
			int now=ConvertHelper.DateTimeToSeconds(DateTime.Now)-ShopInfoProvider.GetShopServerTimeZone(ShopId)*3600;
			foreach(ShopDataSet.goodsRow gr in ds.goods.Select())
			{
				// Only empty fields are filled, so goods that already carry times keep them.
				// uptime is tested by column name and last_modify by its typed check.
				if(gr.IsNull("uptime"))
					gr.uptime=now;
				if(gr.Islast_modifyNull())
					gr.last_modify=now;
			}
		}

		// Goods with a brand get its stored name and id.
		public void InitGoodsBrandData(ShopDataSet ds)
		{
			// Runs one brand query per goods row that has a brand_guid. A guid with no stored
			// brand leaves that row's brand and brand_id as they were.
			foreach(ShopDataSet.goodsRow gr in ds.goods.Select("brand_guid is not null"))
			{
				ShopDataSet dsBrand=GetPage("brand"," where brand_guid=?",0,0,gr.brand_guid);
				if(dsBrand.brand.Count>0)
				{
					// Only the first matching brand row is copied.
					gr["brand"]=dsBrand.brand[0]["brand_name"];
					gr["brand_id"]=dsBrand.brand[0]["brand_id"];
				}
			}
		}

		public void UpdateGoodsCatPath(string cat_guid)
		{
			UpdatePath("goods_cat","cat_guid","cat_path",cat_guid);
		}

		public void UpdateGoodsType(ShopDataSet ds)
		{
			Save(ds.goods_type,false,"type_guid");
		}

		// The products merged into the goods data set are saved with the goods.
		public void UpdateGoods(ShopDataSet ds)
		{
			// Goods are written before products, and both are keyed on guid.
			Save(ds.goods,false,"goods_guid");
			Save(ds.products,false,"product_guid");
		}

		public void UpdateGoodsCat(ShopDataSet ds)
		{
			Save(ds.goods_cat,false,"cat_guid");
		}

		public void UpdateBrand(ShopDataSet ds)
		{
			Save(ds.brand,false,"brand_guid");
		}

		public void UpdateMemberLV(ShopDataSet ds)
		{
			Save(ds.member_lv,false,"member_lv_guid");
		}

		public void UpdateGoodsMemo(ShopDataSet dsGoodsMemo)
		{
			// goods_guid and p_key together pick the row, so one goods can hold several memo rows.
			Save(dsGoodsMemo.goods_memo,false,"goods_guid","p_key");
		}

		public void UpdateTags(ShopDataSet ds)
		{
			Save(ds.tags,false,"tag_guid");
		}

		public void UpdateTagRel(ShopDataSet ds)
		{
			Save(ds.tag_rel,false,"tag_guid","rel_guid");
		}

		public void UpdateGoodsRate(ShopDataSet ds)
		{
			Save(ds.goods_rate,false,"goods_guid1","goods_guid2");
		}

		public void UpdateGoodsLVPrice(ShopDataSet ds)
		{
			Save(ds.goods_lv_price,false,"product_guid","level_guid");
		}

		public void UpdateSpec(ShopDataSet ds)
		{
			Save(ds.specification,false,"spec_guid");
		}

		public void UpdateSpecValues(ShopDataSet ds)
		{
			Save(ds.spec_values,false,"spec_value_guid");
		}

		public void UpdateProducts(ShopDataSet ds)
		{
			Save(ds.products,false,"product_guid");
		}

		public void UpdateGoodsById(ShopDataSet ds)
		{
			// The Id variants pass id columns as keys, for rows whose shop ids are already set.
			Save(ds.goods,false,"goods_id");
			Save(ds.products,false,"product_id");
		}

		public void UpdateGoodsCatById(ShopDataSet ds)
		{
			Save(ds.goods_cat,false,"cat_id");
		}

		public void UpdateGoodsTypeById(ShopDataSet ds)
		{
			Save(ds.goods_type,false,"type_id");
		}

		public void UpdateBrandById(ShopDataSet ds)
		{
			Save(ds.brand,false,"brand_id");
		}

		public void UpdateMemberLVById(ShopDataSet ds)
		{
			Save(ds.member_lv,false,"member_lv_id");
		}

		public void UpdateTagsById(ShopDataSet ds)
		{
			Save(ds.tags,false,"tag_id");
		}

		public void UpdateSpecById(ShopDataSet ds)
		{
			Save(ds.specification,false,"spec_id");
		}

		// Categories already stored under their guid are updated; with updateParentCat their
		// parents are no longer leaves.
		public void UpdateGoodsCatByGuid(ShopDataSet ds,bool updateParentCat)
		{
			// The flag is true here, unlike in UpdateGoodsCat. Each saved category with a parent
			// then clears that parent's is_leaf with one statement per row, so a parent named by
			// three rows is updated three times.
			Save(ds.goods_cat,true,"cat_guid");
			if(updateParentCat)
			{
				foreach(ShopDataSet.goods_catRow cat in ds.goods_cat.Select("parent_guid is not null"))
					Run("update goods_cat set is_leaf=? where cat_guid=?",false,cat.parent_guid);
			}
		}

		// Goods and their parts already stored under their guids are updated, the others added.
		public void UpdateGoodsByGuid(ShopDataSet ds)
		{
			// The single-key tables are keyed on their own guid, and the link tables on the two
			// columns that make up the pair.
			Save(ds.goods,true,"goods_guid");
			Save(ds.products,true,"product_guid");
			Save(ds.gimages,true,"gimage_guid");
			Save(ds.goods_memo,true,"goods_guid","p_key");
			Save(ds.goods_lv_price,true,"product_guid","level_guid");
			Save(ds.goods_rate,true,"goods_guid1","goods_guid2");
			Save(ds.tag_rel,true,"tag_guid","rel_guid");
			Save(ds.goods_keywords,true,"goods_guid","keyword");
			Save(ds.goods_spec_index,true,"product_guid","spec_value_guid");
		}

		// Goods edited here wait to be uploaded.
		public void UpdateLocalGoods(ShopDataSet ds)
		{
			// Rows are marked before UpdateGoods writes them, so the marks are saved with the
			// rows.
			MarkLocalChanges(ds.goods);
			MarkLocalChanges(ds.products);
			UpdateGoods(ds);
		}

		public void DeleteGoodsByGuid(string goods_guid,SyncStates state,bool realDelete)
		{
			if(realDelete)
			{
				// GOODS_TABLES ends with goods, so the parts go before the goods row. Each
				// statement binds goods_guid to its one mark.
				foreach(string table in GOODS_TABLES)
					Run("delete from "+table+" where goods_guid=?",goods_guid);
			}
			else
			{
				// Without realDelete only goods.sync_state changes, and the part tables are left
				// untouched.
				UpdateGoodsSyncState(goods_guid,state);
			}
		}

		public void RestoreGoodsByGuid(string goods_guid,SyncStates state)
		{
			UpdateGoodsSyncState(goods_guid,state);
		}

		public void SyncGoodsType(string type_guid,int type_id,SyncStates state)
		{
			SyncRow("goods_type","type_guid",type_guid,"type_id",type_id,state,"goods","goods_cat","goods_type_spec","type_brand","goods_spec_index");
		}

		public void SyncGoodsCat(string cat_guid,int cat_id,SyncStates state)
		{
			SyncRow("goods_cat","cat_guid",cat_guid,"cat_id",cat_id,state,"goods");
			// Child categories point at this one by parent_guid, so their parent_id gets the new
			// id here, beside the goods updated by SyncRow.
			Run("update goods_cat set parent_id=? where parent_guid=?",cat_id,cat_guid);
		}

		public void SyncBrand(string brand_guid,int brand_id,SyncStates state)
		{
			SyncRow("brand","brand_guid",brand_guid,"brand_id",brand_id,state,"goods","type_brand");
		}

		public void SyncGoods(string goods_guid,int goods_id,SyncStates state,bool updateState)
		{
			// goods_rate refers to goods twice and tag_rel through rel_guid, so each column pair
			// gets its own SetIds call. With updateState false, sync_state is left as it was.
			SetIds("goods_guid",goods_guid,"goods_id",goods_id,GOODS_TABLES);
			SetIds("goods_guid1",goods_guid,"goods_1",goods_id,"goods_rate");
			SetIds("goods_guid2",goods_guid,"goods_2",goods_id,"goods_rate");
			SetIds("rel_guid",goods_guid,"rel_id",goods_id,"tag_rel");
			if(updateState)
				UpdateGoodsSyncState(goods_guid,state);
		}

		// The product rows of dsGoods get the id too, so that saving them again keeps it.
		public void SyncProducts(ShopDataSet dsGoods,string product_guid,int product_id,SyncStates state)
		{
			SyncRow("products","product_guid",product_guid,"product_id",product_id,state,"goods_lv_price","goods_spec_index");
			// Single quotes are doubled for the DataTable filter. For example, a'b becomes the
			// filter product_guid='a''b'.
			foreach(ShopDataSet.productsRow pr in dsGoods.products.Select("product_guid='"+product_guid.Replace("'","''")+"'"))
			{
				pr.product_id=product_id;
				pr.sync_state=(int)state;
			}
		}

		public void SyncGoodsMemberPrice(int product_id,int goods_id,int level_id,SyncStates state)
		{
			// Rows are matched on ids, so they must already have been written by the guid-based
			// Sync calls: SyncProducts, SyncGoods and SyncMemberLV.
			Run("update goods_lv_price set sync_state=? where product_id=? and goods_id=? and level_id=?",(int)state,product_id,goods_id,level_id);
		}

		public void SyncGoodsMemo(string goods_guid,string p_key,SyncStates state)
		{
			Run("update goods_memo set sync_state=? where goods_guid=? and p_key=?",(int)state,goods_guid,p_key);
		}

		public void SyncGoodsRate(int goods_1,int goods_2,SyncStates state)
		{
			Run("update goods_rate set sync_state=? where goods_1=? and goods_2=?",(int)state,goods_1,goods_2);
		}

		public void SyncSpecification(string spec_guid,int spec_id,SyncStates state)
		{
			SyncRow("specification","spec_guid",spec_guid,"spec_id",spec_id,state,"spec_values","goods_type_spec","goods_spec_index");
		}

		public void SyncSpecValues(string spec_value_guid,int spec_value_id,SyncStates state)
		{
			SyncRow("spec_values","spec_value_guid",spec_value_guid,"spec_value_id",spec_value_id,state,"goods_spec_index");
		}

		public void SyncTags(string tag_guid,int tag_id,SyncStates state)
		{
			SyncRow("tags","tag_guid",tag_guid,"tag_id",tag_id,state,"tag_rel");
		}

		public void SyncMemberLV(string member_lv_guid,int member_lv_id,SyncStates state)
		{
			SyncRow("member_lv","member_lv_guid",member_lv_guid,"member_lv_id",member_lv_id,state);
			// goods_lv_price refers to levels by level_guid, not member_lv_guid, so its level_id
			// is set here rather than through SyncRow.
			Run("update goods_lv_price set level_id=? where level_guid=?",member_lv_id,member_lv_guid);
		}

		public void SyncTagRel(int tag_id,int rel_id,SyncStates state)
		{
			Run("update tag_rel set sync_state=? where tag_id=? and rel_id=?",(int)state,tag_id,rel_id);
		}

		public void SyncGimages(string gimage_guid,int gimage_id,SyncStates state)
		{
			SyncRow("gimages","gimage_guid",gimage_guid,"gimage_id",gimage_id,state);
		}

		public void SyncTypeBrand(int type_id,int brand_id,SyncStates state)
		{
			Run("update type_brand set sync_state=? where type_id=? and brand_id=?",(int)state,type_id,brand_id);
		}

		public void SyncTypeSpec(int type_id,int spec_id,SyncStates state)
		{
			Run("update goods_type_spec set sync_state=? where type_id=? and spec_id=?",(int)state,type_id,spec_id);
		}

		public void UpdateGoodsSyncState(string goods_guid,SyncStates state)
		{
			Run("update goods set sync_state=? where goods_guid=?",(int)state,goods_guid);
		}

		public void ClearGoodsType()
		{
			Run("delete from goods_type");
		}

		public void ClearGoodsCat()
		{
			Run("delete from goods_cat");
		}

		public void ClearBrand()
		{
			Run("delete from brand");
		}

		public void ClearMemberLv()
		{
			Run("delete from member_lv");
		}

		public ShopDataSet GetAlibabaGoodsType()
		{
			// Each Get/Create pair for a predefined type differs only in the guid from
			// PreDefinedGoodsTypes and the name stored.
			return GetGoodsType(PreDefinedGoodsTypes.AlibabaGuid);
		}

		public string CreateAlibabaGoodsType()
		{
			return CreateGoodsType(PreDefinedGoodsTypes.AlibabaGuid,"阿里巴巴商品类型");
		}

		public ShopDataSet GetTaobaoGoodsType()
		{
			return GetGoodsType(PreDefinedGoodsTypes.TaobaoGuid);
		}

		public string CreateTaobaoGoodsType()
		{
			return CreateGoodsType(PreDefinedGoodsTypes.TaobaoGuid,"淘宝商品类型");
		}

		public ShopDataSet GetPaipaiGoodsType()
		{
			return GetGoodsType(PreDefinedGoodsTypes.PaipaiGuid);
		}

		public string CreatePaipaiGoodsType()
		{
			return CreateGoodsType(PreDefinedGoodsTypes.PaipaiGuid,"拍拍商品类型");
		}

		public ShopDataSet GetEbaycnGoodsType()
		{
			return GetGoodsType(PreDefinedGoodsTypes.EbaycnGuid);
		}

		public string CreateEbaycnGoodsType()
		{
			return CreateGoodsType(PreDefinedGoodsTypes.EbaycnGuid,"Ebaycn商品类型");
		}

		public ShopDataSet GetAssisCustomGoodsType()
		{
			return GetGoodsType(PreDefinedGoodsTypes.AssisCustomGoods);
		}

		public string CreateAssisCustomGoodsType()
		{
			return CreateGoodsType(PreDefinedGoodsTypes.AssisCustomGoods,"定制类型");
		}

		public ShopDataSet GetYouaGoodsType()
		{
			return GetGoodsType(PreDefinedGoodsTypes.YouaGuid);
		}

		public string CreateYouaGoodsType()
		{
			return CreateGoodsType(PreDefinedGoodsTypes.YouaGuid,"有啊商品类型");
		}

		public void UpdateGoodsPOrder(string goods_guid,int porder)
		{
			// MarkGoodsModified passes Unchanged to Where, so goods in other states keep their
			// state while p_order still changes.
			MarkGoodsModified("goods_guid=?",goods_guid);
			Run("update goods set p_order=? where goods_guid=?",porder,goods_guid);
		}

		public void Execute(string sql)
		{
			// Runs the text exactly as given, with no parameters bound.
			Run(sql);
		}

		#region 商品图片

		public ShopDataSet GetGimagesByGoodsGuid(string goods_guid)
		{
			return GetPage("gimages"," where goods_guid=?",0,0,goods_guid);
		}

		public void UpdateGimages(ShopDataSet dsGimages)
		{
			Save(dsGimages.gimages,false,"gimage_guid");
		}

		#endregion

		#region 关联品牌/规格

		// type_brand is no typed table: it is the one GetTable("type_brand",...) adds.
		public void UpdateGoodsTypeBrands(ShopDataSet ds)
		{
			Save(ds.Tables["type_brand"],false,"type_guid","brand_guid");
		}

		public void UpdateGoodsTypeSpec(ShopDataSet ds)
		{
			Save(ds.goods_type_spec,false,"type_guid","spec_guid");
		}

		public void UpdateGoodsTypeBrandsById(ShopDataSet ds)
		{
			// Looks up the same untyped table by name, keyed on the type_id and brand_id pair.
			Save(ds.Tables["type_brand"],false,"type_id","brand_id");
		}

		public void UpdateGoodsTypeSpecById(ShopDataSet ds)
		{
			Save(ds.goods_type_spec,false,"type_id","spec_id");
		}

		public string GetSpecNameBySpecId(int spec_id)
		{
			return Convert.ToString(Scalar("select spec_name from specification where spec_id=?",spec_id));
		}

		#endregion

		public void SyncGoodsSpecIndex(int spec_value_id,int product_id,SyncStates state)
		{
			Run("update goods_spec_index set sync_state=? where spec_value_id=? and product_id=?",(int)state,spec_value_id,product_id);
		}

		public string GetSpecGuidById(int spec_id)
		{
			return Convert.ToString(Scalar("select spec_guid from specification where spec_id=?",spec_id));
		}

		public string GetSpecValueGuidById(int spec_value_id)
		{
			return Convert.ToString(Scalar("select spec_value_guid from spec_values where spec_value_id=?",spec_value_id));
		}

		public string GetSpecValueNameById(int spec_value_id)
		{
			return Convert.ToString(Scalar("select spec_value from spec_values where spec_value_id=?",spec_value_id));
		}

		public void UpdateGoodsSpecIndex(ShopDataSet ds)
		{
			// Each product and spec value pair forms one index row.
			Save(ds.goods_spec_index,false,"product_guid","spec_value_guid");
		}

		public void UpdateGoodKeyword(ShopDataSet ds)
		{
			Save(ds.goods_keywords,false,"goods_guid","keyword");
		}

		public void SyncGoodsKeywords(int goods_id,string keyword,SyncStates state)
		{
			Run("update goods_keywords set sync_state=? where goods_id=? and keyword=?",(int)state,goods_id,keyword);
		}

		// An empty parent_guid stands for the top categories, whose parent_guid may be null.
		public int GetMaxGoodsCatPOrder(string parent_guid)
		{
			parent_guid=parent_guid ?? "";
			// The value is bound twice, once per mark. For "" the second test lets rows with a
			// null parent match. For a guid g, only rows whose parent_guid is g match, since g is
			// not ''.
			return Convert.ToInt32(Scalar("select max(p_order) from goods_cat where parent_guid=? or (parent_guid is null and ?='')",parent_guid,parent_guid));
		}

		// Goods deleted here are marked Deleted until the delete is uploaded; restored ones wait
		// to be uploaded again.
		public void DeleteGoodsByCondition(string condition,bool realDelete)
		{
			if(realDelete)
			{
				foreach(string table in GOODS_TABLES)
					Run("delete from "+table+" where goods_guid in (select goods_guid from goods"+Where(condition)+")");
			}
			else
			{
				Run("update goods set sync_state=?"+Where(condition),(int)SyncStates.Deleted);
			}
		}

		public void RestoreGoodsByCondition(string condition)
		{
			// Only goods within the condition that are currently Deleted become Modified.
			Run("update goods set sync_state=?"+Where(condition,SyncStates.Deleted),(int)SyncStates.Modified);
		}

		// The goods are marked before the change, as the condition may name what changes.
		public void MoveGoodsByCondition(string condition,string cat_guid,int cat_id)
		{
			MarkGoodsModified(condition);
			Run("update goods set cat_guid=?,cat_id=?"+Where(condition),cat_guid,cat_id);
		}

		public void BatchUpdateGoods(string update_exp,string condition)
		{
			// update_exp and condition are joined into the SQL text. Marking runs first under the
			// same condition, before the update can change what it selects.
			MarkGoodsModified(condition);
			Run("update goods set "+update_exp+Where(condition));
		}

		public void UpdateGoodsOnly(ShopDataSet dsGoods,EventHandler OnGoodsRowUpdated)
		{
			// Each call builds its own adapter, so the handler is attached once per Update.
			OleDbDataAdapter adapter=CreateAdapter(dsGoods.goods,"goods_guid");
			// The field is set before Update starts, so adapter_RowUpdated sees this call's
			// callback for every goods row written.
			_onGoodsRowUpdated=OnGoodsRowUpdated;
			adapter.RowUpdated+=new OleDbRowUpdatedEventHandler(adapter_RowUpdated);
			adapter.Update(dsGoods,"goods");
		}

		public int GetSpecIdBySpecValueId(int spec_value_id)
		{
			return Convert.ToInt32(Scalar("select spec_id from spec_values where spec_value_id=?",spec_value_id));
		}

		// The product's spec index rows go from the store and from db.
		public void SyncGoodsSpecRemove(ShopDataSet db,string product_guid)
		{
			Run("delete from goods_spec_index where product_guid=?",product_guid);
			// Asking for both current and Deleted rows also catches rows already marked for
			// deletion. Rows.Remove drops them from db outright, so no pending delete is left for
			// a later Save.
			foreach(DataRow row in db.goods_spec_index.Select("product_guid='"+product_guid.Replace("'","''")+"'","",DataViewRowState.CurrentRows|DataViewRowState.Deleted))
				db.goods_spec_index.Rows.Remove(row);
		}
		#endregion

		private ShopDataSet GetPage(string table,string where,int startRecord,int maxRecords,params object[] values)
		{
			// Each read gets a new data set. The values bind in order to the marks in where.
			ShopDataSet ds=new ShopDataSet();
			Fill(ds,table,where,startRecord,maxRecords,values);
			return ds;
		}

		private ShopDataSet GetGoodsType(string type_guid)
		{
			return GetPage("goods_type"," where type_guid=?",0,0,type_guid);
		}

		// The fixed type is stored once, as a new type to upload.
		private string CreateGoodsType(string type_guid,string name)
		{
			// The type is looked up first, so a repeated call inserts nothing and returns the same
			// guid. The inserted row is physical, not disabled, and Added.
			if(GetGoodsType(type_guid).goods_type.Count==0)
				Run("insert into goods_type (type_guid,name,is_physical,disabled,sync_state) values (?,?,?,?,?)",type_guid,name,true,false,(int)SyncStates.Added);
			return type_guid;
		}

		// Goods in step with the shop become Modified.
		private void MarkGoodsModified(string condition,params object[] values)
		{
			// The Modified number is written into the SQL text, so values bind only to the
			// condition's marks. For example, UpdateGoodsPOrder's goods_guid=? receives the guid.
			Run("update goods set sync_state="+(int)SyncStates.Modified+Where(condition,SyncStates.Unchanged),values);
		}

		private void adapter_RowUpdated(object sender,OleDbRowUpdatedEventArgs e)
		{
			// With no callback nothing is raised. Otherwise the updated row goes as the sender and
			// the adapter's event args as the second argument.
			if(_onGoodsRowUpdated!=null)
				_onGoodsRowUpdated(e.Row,e);
		}
	}
}
