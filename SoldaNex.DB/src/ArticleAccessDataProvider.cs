/*
 * Reads and writes one shop's sitemap nodes and articles by turning each call into a shared
 * base-class helper with a fixed table and key column. Reads always fill a new ArticleDataSet, and
 * writes save its "sitemaps" or "articles" table keyed by either the guid or the numeric id.
 */
using System;
using System.Data;

namespace SoldaNex.DB
{
	/// <summary>
	/// A shop's article store: sitemap nodes and the articles under them, in the shop's article.mdb.
	/// </summary>
	public class ArticleAccessDataProvider : AccessDataProvider,IArticleDataProvider
	{
		#region Interface IArticleDataProvider
		/// <summary>
		/// The states are handed to Where together with the condition, so rows are filtered by
		/// sync_state as well as the caller's text.
		/// </summary>
		public ArticleDataSet GetTable(string tablename,string condition,params SyncStates[] states)
		{
			ArticleDataSet ds=new ArticleDataSet();
			Fill(ds,tablename,Where(condition,states),0,0);
			return ds;
		}

		public ArticleDataSet.sitemapsRow[] GetSubNodeRowsByGuid(ArticleDataSet.sitemapsDataTable cats,string guid)
		{
			// Rows are matched on parent_guid against the given guid. ToArray throws
			// InvalidCastException if any element found is not a sitemapsRow.
			return (ArticleDataSet.sitemapsRow[])FindWithSubRows(cats,"node_guid","parent_guid",new string[]{guid}).ToArray(typeof(ArticleDataSet.sitemapsRow));
		}

		public ArticleDataSet.sitemapsRow[] GetAllNodesByIds(ArticleDataSet.sitemapsDataTable cats,int[] nodeid)
		{
			// Same search as GetSubNodeRowsByGuid, but the starting nodes are matched on node_id.
			return (ArticleDataSet.sitemapsRow[])FindWithSubRows(cats,"node_guid","node_id",nodeid).ToArray(typeof(ArticleDataSet.sitemapsRow));
		}

		public ArticleDataSet.sitemapsRow[] GetAllNodesByGuids(ArticleDataSet.sitemapsDataTable cats,string[] guids)
		{
			return (ArticleDataSet.sitemapsRow[])FindWithSubRows(cats,"node_guid","node_guid",guids).ToArray(typeof(ArticleDataSet.sitemapsRow));
		}

		// recordCount is not needed: the adapter skips to the page itself.
		public ArticleDataSet GetArticles(string condition,SyncStates[] states,int pageIndex,int pageSize,int recordCount)
		{
			ArticleDataSet ds=new ArticleDataSet();
			// pageIndex counts from 1, so pageIndex 3 with pageSize 20 skips 40 rows and takes 20.
			Fill(ds,"articles",Where(condition,states),(pageIndex-1)*pageSize,pageSize);
			return ds;
		}

		public void UpdateSitemaps(ArticleDataSet ds)
		{
			// The guid-keyed and id-keyed saves differ only in which column identifies existing
			// rows.
			Save(ds.Tables["sitemaps"],false,"node_guid");
		}

		public void UpdateSitemapsById(ArticleDataSet ds)
		{
			Save(ds.Tables["sitemaps"],false,"node_id");
		}

		public void UpdateArticle(ArticleDataSet ds)
		{
			Save(ds.Tables["articles"],false,"article_guid");
		}

		public void UpdateArticleById(ArticleDataSet ds)
		{
			Save(ds.Tables["articles"],false,"article_id");
		}

		public void UpdateSitemapPath(string node_guid)
		{
			UpdatePath("sitemaps","node_guid","path",node_guid);
		}

		public void SyncSitemap(string node_guid,int node_id,SyncStates state)
		{
			SyncRow("sitemaps","node_guid",node_guid,"node_id",node_id,state);
		}

		public void SyncArticle(string article_guid,int article_id,SyncStates state,bool updateState)
		{
			// When updateState is false, the ids are written but sync_state is not set.
			if(updateState)
				SyncRow("articles","article_guid",article_guid,"article_id",article_id,state);
			else
				SetIds("article_guid",article_guid,"article_id",article_id,"articles");
		}

		// The article is marked with the state (Deleted) until the delete is uploaded.
		public void DeleteArticleByGuid(string article_guid,SyncStates state)
		{
			// The ? placeholders are positional, so the state must come before the guid.
			Run("update articles set sync_state=? where article_guid=?",(int)state,article_guid);
		}

		// Articles edited here wait to be uploaded.
		public void UpdateLocalArticles(ArticleDataSet ds)
		{
			// Marking comes first so that the save writes the rows in their marked state.
			MarkLocalChanges(ds.Tables["articles"]);
			UpdateArticle(ds);
		}
		#endregion
	}
}
