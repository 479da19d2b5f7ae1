-- template/article.mdb: a shop's sitemap nodes and articles.
CREATE TABLE sitemaps (
  node_guid TEXT NOT NULL PRIMARY KEY,
  node_id INT,
  parent_guid TEXT,
  path TEXT,
  sync_state INT
);
CREATE TABLE articles (
  article_guid TEXT NOT NULL PRIMARY KEY,
  article_id INT,
  node_guid TEXT,
  sync_state INT
);
