-- template/shop.mdb: a shop's goods, categories, products, images, brands, types, specs and tags, copied to shop/<id>/shop.mdb.
CREATE TABLE goods (
  big_pic TEXT,
  bn TEXT,
  brand TEXT,
  brand_guid TEXT,
  brand_id INT,
  brief TEXT,
  buy_count INT,
  buy_w_count INT,
  cat_guid TEXT,
  cat_id INT,
  comments_count INT,
  cost DECIMAL,
  count_stat TEXT,
  d_order INT,
  disabled BIT,
  downtime INT,
  goods_guid TEXT NOT NULL PRIMARY KEY,
  goods_id INT,
  goods_info_update_status BIT,
  goods_type TEXT,
  image_default TEXT,
  image_file TEXT,
  img_update_status BIT,
  intro TEXT,
  last_modify INT,
  marketable BIT,
  marketable_update_status BIT,
  mktprice DECIMAL,
  name TEXT,
  notify_num INT,
  p_1 INT,
  p_10 INT,
  p_11 INT,
  p_12 INT,
  p_13 INT,
  p_14 INT,
  p_15 INT,
  p_16 INT,
  p_17 INT,
  p_18 INT,
  p_19 INT,
  p_2 INT,
  p_20 INT,
  p_21 TEXT,
  p_22 TEXT,
  p_23 TEXT,
  p_24 TEXT,
  p_25 TEXT,
  p_26 TEXT,
  p_27 TEXT,
  p_28 TEXT,
  p_3 INT,
  p_4 INT,
  p_5 INT,
  p_6 INT,
  p_7 INT,
  p_8 INT,
  p_9 INT,
  p_order INT,
  params TEXT,
  pdt_desc TEXT,
  price DECIMAL,
  rank DECIMAL,
  rank_count INT,
  score INT,
  score_setting TEXT,
  small_pic TEXT,
  spec TEXT,
  spec_desc TEXT,
  stock_update_status BIT,
  store INT,
  supplier_goods_id INT,
  supplier_id INT,
  sync_state INT,
  thumbnail_pic TEXT,
  type_guid TEXT,
  type_id INT,
  udfimg BIT,
  unit TEXT,
  uptime INT,
  view_count INT,
  view_w_count INT,
  weight DECIMAL,
  ws_params TEXT,
  ws_policy TEXT
);
CREATE TABLE goods_cat (
  cat_guid TEXT NOT NULL PRIMARY KEY,
  cat_id INT,
  cat_name TEXT,
  parent_guid TEXT,
  parent_id INT,
  type_guid TEXT,
  type_id INT,
  is_leaf BIT,
  p_order INT,
  disabled BIT,
  cat_path TEXT,
  sync_state INT
);
CREATE TABLE products (
  product_guid TEXT NOT NULL PRIMARY KEY,
  product_id INT,
  goods_guid TEXT,
  goods_id INT,
  bn TEXT,
  name TEXT,
  title TEXT,
  price DECIMAL,
  mktprice DECIMAL,
  cost DECIMAL,
  weight DECIMAL,
  unit TEXT,
  store INT,
  disabled BIT,
  marketable BIT,
  last_modify INT,
  pdt_desc TEXT,
  props TEXT,
  sync_state INT
);
CREATE TABLE gimages (
  gimage_guid TEXT NOT NULL PRIMARY KEY,
  gimage_id INT,
  goods_guid TEXT,
  goods_id INT,
  is_remote BIT,
  source TEXT,
  big TEXT,
  small TEXT,
  thumbnail TEXT,
  src_size_width INT,
  src_size_height INT,
  up_time INT,
  sync_state INT
);
CREATE TABLE brand (
  brand_guid TEXT NOT NULL PRIMARY KEY,
  brand_id INT,
  brand_name TEXT,
  brand_url TEXT,
  brand_keywords TEXT,
  brand_desc TEXT,
  disabled BIT,
  sync_state INT
);
CREATE TABLE goods_type (
  type_guid TEXT NOT NULL PRIMARY KEY,
  type_id INT,
  name TEXT,
  alias TEXT,
  is_physical BIT,
  schema_id TEXT,
  props TEXT,
  setting TEXT,
  minfo TEXT,
  params TEXT,
  disabled BIT,
  sync_state INT
);
CREATE TABLE goods_type_spec (
  type_guid TEXT,
  type_id INT,
  spec_guid TEXT,
  spec_id INT,
  sync_state INT
);
CREATE TABLE member_lv (
  member_lv_guid TEXT NOT NULL PRIMARY KEY,
  member_lv_id INT,
  name TEXT,
  dis_count DECIMAL,
  default_lv BIT,
  point INT,
  disabled BIT,
  sync_state INT
);
CREATE TABLE goods_lv_price (
  goods_guid TEXT,
  goods_id INT,
  product_guid TEXT,
  product_id INT,
  level_guid TEXT,
  level_id INT,
  price DECIMAL,
  sync_state INT
);
CREATE TABLE goods_memo (
  goods_guid TEXT,
  goods_id INT,
  p_key TEXT,
  p_value TEXT,
  sync_state INT
);
CREATE TABLE goods_rate (
  goods_guid1 TEXT,
  goods_guid2 TEXT,
  goods_1 INT,
  goods_2 INT,
  rate INT,
  manual TEXT,
  sync_state INT
);
CREATE TABLE goods_keywords (
  goods_guid TEXT,
  goods_id INT,
  keyword TEXT,
  sync_state INT
);
CREATE TABLE goods_spec_index (
  goods_guid TEXT,
  goods_id INT,
  product_guid TEXT,
  product_id INT,
  spec_guid TEXT,
  spec_id INT,
  spec_value_guid TEXT,
  spec_value_id INT,
  type_guid TEXT,
  type_id INT,
  sync_state INT
);
CREATE TABLE specification (
  spec_guid TEXT NOT NULL PRIMARY KEY,
  spec_id INT,
  spec_name TEXT,
  spec_memo TEXT,
  spec_type TEXT,
  spec_show_type TEXT,
  p_order INT,
  sync_state INT
);
CREATE TABLE spec_values (
  spec_value_guid TEXT NOT NULL PRIMARY KEY,
  spec_value_id INT,
  spec_guid TEXT,
  spec_id INT,
  spec_value TEXT,
  spec_image TEXT,
  p_order INT,
  sync_state INT
);
CREATE TABLE tags (
  tag_guid TEXT NOT NULL PRIMARY KEY,
  tag_id INT,
  tag_name TEXT,
  tag_type TEXT,
  rel_count INT,
  sync_state INT
);
CREATE TABLE tag_rel (
  rel_guid TEXT,
  rel_id INT,
  sync_state INT,
  tag_guid TEXT,
  tag_id INT
);
CREATE TABLE type_brand (
  type_guid TEXT,
  type_id INT,
  brand_guid TEXT,
  brand_id INT,
  sync_state INT
);
