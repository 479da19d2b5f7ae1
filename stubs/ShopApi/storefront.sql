-- The shop's store front (stubs/ShopApi serves it as web pages): its categories, the goods each one
-- shows (spec: "name:value,value|name:value,..."), and the goods' pictures (type: png, jpg or gif).
CREATE TABLE sdb_site_cat (
  cat_id INTEGER PRIMARY KEY,
  parent_id INTEGER DEFAULT 0,
  cat_name TEXT,
  p_order INTEGER DEFAULT 0
);
CREATE TABLE sdb_site_goods (
  goods_id INTEGER PRIMARY KEY,
  cat_id INTEGER,
  name TEXT,
  price NUMERIC,
  mktprice NUMERIC,
  store INTEGER,
  weight NUMERIC,
  unit TEXT,
  spec TEXT,
  intro TEXT
);
CREATE TABLE sdb_site_images (
  image_id INTEGER PRIMARY KEY,
  goods_id INTEGER,
  type TEXT,
  data BLOB
);
