-- assis.mdb: the assistant store (shops, mail accounts, mailbox, orders, operators), read by AssisAccessDataProvider.
CREATE TABLE Shop (
  ApiURL VARCHAR(200),
  CertClientId VARCHAR(200),
  CertSalt VARCHAR(100),
  LoginAs INT,
  Password VARCHAR(50),
  ProxyAddr VARCHAR(50),
  ProxyLoginName VARCHAR(50),
  ProxyLoginPassword VARCHAR(50),
  ProxyNeedLogin BIT,
  ProxyPort INT,
  ServerShopId INT,
  ShopID INTEGER PRIMARY KEY AUTOINCREMENT,
  ShopName VARCHAR(50),
  ShopType SMALLINT,
  ShopURL VARCHAR(200),
  TimeZone INT,
  UseProxy BIT,
  UserName VARCHAR(50)
);
CREATE TABLE MailConfig (
  MailAddr VARCHAR(50),
  MCID INTEGER PRIMARY KEY AUTOINCREMENT,
  Password VARCHAR(50),
  PopHost VARCHAR(50),
  ReserveMailOnServer BIT,
  ShopID INT,
  SmtpHost VARCHAR(50),
  SmtpNeedAuth BIT,
  UserName VARCHAR(50)
);
CREATE TABLE Mailbox (
  Body TEXT,
  DateReceived DATETIME,
  MailID INTEGER PRIMARY KEY AUTOINCREMENT,
  MailType SMALLINT,
  MCID INT,
  OrderID INT,
  Sender VARCHAR(50),
  Subject VARCHAR(50),
  UniqueId VARCHAR(50)
);
CREATE TABLE OrderForm (
  Buyer VARCHAR(50),
  BuyerAddr VARCHAR(200),
  Consignee VARCHAR(50),
  ConsigneeAddr VARCHAR(200),
  ConsigneeMobile VARCHAR(50),
  ConsigneePotalcode VARCHAR(50),
  ConsigneeTel VARCHAR(50),
  DateCreated DATETIME,
  DateUpdated DATETIME,
  FreightFee CURRENCY,
  FreightType VARCHAR(50),
  OrderID INTEGER PRIMARY KEY AUTOINCREMENT,
  OrderStatus INT,
  ShopID INT,
  TotalPrices CURRENCY,
  TradeNO VARCHAR(50),
  UserID INT,
  UserName VARCHAR(50)
);
CREATE TABLE OrderFormItems (
  GoodsID INT,
  GoodsName VARCHAR(200),
  ItemID INTEGER PRIMARY KEY AUTOINCREMENT,
  ItemLink VARCHAR(255),
  OrderID INT,
  Quantity INT,
  SubtotalPrices CURRENCY,
  UnitPrice CURRENCY
);
CREATE TABLE Admin (
  AdminId INTEGER PRIMARY KEY AUTOINCREMENT,
  AdminName VARCHAR(50),
  AdminPass VARCHAR(100),
  IsSuperAdmin BIT
);
CREATE TABLE AdminPerms (
  AdminId INT,
  PermId INT,
  PRIMARY KEY (AdminId, PermId)
);
