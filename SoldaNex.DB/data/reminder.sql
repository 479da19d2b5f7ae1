-- reminder.mdb: the Reminder's per-shop watch settings and the messages they bring.
CREATE TABLE Config (
  ShopId INT NOT NULL PRIMARY KEY,
  Disabled BIT,
  RecNewOrder BIT,
  RecOrderAct BIT,
  RecBuyAsk BIT,
  RecShopBBS BIT,
  RecGoodsDiscuss BIT,
  RecSiteMsg BIT,
  CheckIntervalSeconds INT,
  CheckTimeoutSeconds INT,
  NotifySound TEXT,
  LastNewOrderTime DATETIME,
  LastOrderActTime DATETIME,
  LastBuyAskTime DATETIME,
  LastShopBBSTime DATETIME,
  LastGoodsDiscussTime DATETIME,
  LastSiteMsgTime DATETIME
);
CREATE TABLE Message (
  MsgId INTEGER PRIMARY KEY AUTOINCREMENT,
  ShopId INT,
  ShopName VARCHAR(50),
  MsgType INT,
  Content TEXT,
  Link TEXT,
  ReceiveTime DATETIME,
  Viewed BIT
);
