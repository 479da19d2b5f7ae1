/*
 * Stores and loads shop settings, mail settings, mailbox messages, orders with their items, and
 * admins with their permissions in a single OleDb database. Each of the seven tables has its own
 * adapter, whose commands locate rows by the key's original value. Reads fill a new AssisDB, and
 * writes push a dataset's changed rows back. Ad-hoc queries all reuse oleDbCommand1 through
 * oleDbDataAdapter1, so each method overwrites its CommandText and clears its parameters, and no
 * two calls may overlap. Set ConnectionString first, because the ExecuteNonQuery, ExecuteScalar
 * and transaction paths need an open connection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using SoldaNex.TypeLib;
using System.Xml;

namespace SoldaNex.DB
{
	/// <summary>
	/// Summary description for AssisAccessDataProvider.
	/// </summary>
	public class AssisAccessDataProvider : System.Windows.Forms.Form,IAssisDataProvider
	{
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbDataAdapter daShop;
		private System.Data.OleDb.OleDbDataAdapter daMailConfig;
		private System.Data.OleDb.OleDbDataAdapter daMailbox;
		/// <summary>
		/// Shared scratch command for every ad-hoc query below. Its text and parameters are
		/// replaced on each call.
		/// </summary>
		private System.Data.OleDb.OleDbCommand oleDbCommand1;

		private System.Data.OleDb.OleDbDataAdapter daOrderForm;
		private System.Data.OleDb.OleDbDataAdapter daOrderFormItems;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand2;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand2;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand3;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand3;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand4;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand4;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand4;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand5;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand5;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand5;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand5;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand6;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand6;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand6;
		private AssisDB assisDB1;
		/// <summary>
		/// Generic adapter whose SelectCommand is oleDbCommand1. Whatever text was last put on that
		/// command is what Fill runs.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand2;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand2;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Data.OleDb.OleDbDataAdapter daAdmin;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand6;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand4;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand3;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand3;
		private System.Data.OleDb.OleDbDataAdapter daAdminPerms;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand7;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand7;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand7;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand7;

		public AssisAccessDataProvider()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Writes the generated key back into each newly inserted Shop row during
			// daShop.Update.
			daShop.RowUpdated+=new OleDbRowUpdatedEventHandler(daShop_RowUpdated);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				// Errors from closing the connection are ignored so that disposal always reaches
				// base.Dispose.
				if(this.oleDbConnection1 !=null)
				{
					try
					{
						this.oleDbConnection1.Close();
					}
					catch{}
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.daShop = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.daMailConfig = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand2 = new System.Data.OleDb.OleDbCommand();
			this.daMailbox = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand4 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand3 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand3 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand4 = new System.Data.OleDb.OleDbCommand();
			this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
			this.daOrderForm = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand5 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand5 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand4 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand5 = new System.Data.OleDb.OleDbCommand();
			this.daOrderFormItems = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand6 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand6 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand5 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand6 = new System.Data.OleDb.OleDbCommand();
			this.assisDB1 = new SoldaNex.DB.AssisDB();
			this.daAdmin = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbSelectCommand6 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand4 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand3 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDeleteCommand3 = new System.Data.OleDb.OleDbCommand();
			this.daAdminPerms = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbSelectCommand7 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand7 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand7 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDeleteCommand7 = new System.Data.OleDb.OleDbCommand();
			((System.ComponentModel.ISupportInitialize)(this.assisDB1)).BeginInit();
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Lo" +
				"cking Mode=1;Jet OLEDB:Database Password=;Data Source=\"F:\\project\\solleren\\ShopAss" +
				"is3\\SoldaNex.MainApp\\bin\\Debug\\assis.mdb\";Password=;Jet OLEDB:Engine Type=5;Je" +
				"t OLEDB:Global Bulk Transactions=1;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:" +
				"System database=;Jet OLEDB:SFP=False;Extended Properties=;Mode=Share Deny None;Je" +
				"t OLEDB:New Database Password=;Jet OLEDB:Create System Database=False;Jet OLEDB:D" +
				"on\'t Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False" +
				";User ID=Admin;Jet OLEDB:Encrypt Database=False";
			// 
			// daShop
			// 
			this.daShop.DeleteCommand = this.oleDbDeleteCommand1;
			this.daShop.InsertCommand = this.oleDbInsertCommand1;
			this.daShop.SelectCommand = this.oleDbSelectCommand1;
			this.daShop.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							 new System.Data.Common.DataTableMapping("Table", "Shop", new System.Data.Common.DataColumnMapping[] {
																																																	 new System.Data.Common.DataColumnMapping("ApiURL", "ApiURL"),
																																																	 new System.Data.Common.DataColumnMapping("CertClientId", "CertClientId"),
																																																	 new System.Data.Common.DataColumnMapping("CertSalt", "CertSalt"),
																																																	 new System.Data.Common.DataColumnMapping("LoginAs", "LoginAs"),
																																																	 new System.Data.Common.DataColumnMapping("Password", "Password"),
																																																	 new System.Data.Common.DataColumnMapping("ProxyAddr", "ProxyAddr"),
																																																	 new System.Data.Common.DataColumnMapping("ProxyLoginName", "ProxyLoginName"),
																																																	 new System.Data.Common.DataColumnMapping("ProxyLoginPassword", "ProxyLoginPassword"),
																																																	 new System.Data.Common.DataColumnMapping("ProxyNeedLogin", "ProxyNeedLogin"),
																																																	 new System.Data.Common.DataColumnMapping("ProxyPort", "ProxyPort"),
																																																	 new System.Data.Common.DataColumnMapping("ServerShopId", "ServerShopId"),
																																																	 new System.Data.Common.DataColumnMapping("ShopID", "ShopID"),
																																																	 new System.Data.Common.DataColumnMapping("ShopName", "ShopName"),
																																																	 new System.Data.Common.DataColumnMapping("ShopType", "ShopType"),
																																																	 new System.Data.Common.DataColumnMapping("ShopURL", "ShopURL"),
																																																	 new System.Data.Common.DataColumnMapping("TimeZone", "TimeZone"),
																																																	 new System.Data.Common.DataColumnMapping("UseProxy", "UseProxy"),
																																																	 new System.Data.Common.DataColumnMapping("UserName", "UserName")})});
			this.daShop.UpdateCommand = this.oleDbUpdateCommand1;
			// 
			// oleDbDeleteCommand1
			// 
			this.oleDbDeleteCommand1.CommandText = "DELETE FROM Shop WHERE (ShopID = ?)";
			this.oleDbDeleteCommand1.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_ShopID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ShopID", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbInsertCommand1
			// 
			this.oleDbInsertCommand1.CommandText = "INSERT INTO Shop(ApiURL, CertClientId, CertSalt, LoginAs, [Password], ProxyAddr, Pr" +
				"oxyLoginName, ProxyLoginPassword, ProxyNeedLogin, ProxyPort, ServerShopId, ShopNa" +
				"me, ShopType, ShopURL, TimeZone, UseProxy, UserName) VALUES (?, ?, ?, ?, ?, ?, ?," +
				" ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			this.oleDbInsertCommand1.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ApiURL", System.Data.OleDb.OleDbType.VarWChar, 200, "ApiURL"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("CertClientId", System.Data.OleDb.OleDbType.VarWChar, 200, "CertClientId"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("CertSalt", System.Data.OleDb.OleDbType.VarWChar, 100, "CertSalt"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("LoginAs", System.Data.OleDb.OleDbType.Integer, 0, "LoginAs"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Password", System.Data.OleDb.OleDbType.VarWChar, 50, "Password"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ProxyAddr", System.Data.OleDb.OleDbType.VarWChar, 50, "ProxyAddr"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ProxyLoginName", System.Data.OleDb.OleDbType.VarWChar, 50, "ProxyLoginName"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ProxyLoginPassword", System.Data.OleDb.OleDbType.VarWChar, 50, "ProxyLoginPassword"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ProxyNeedLogin", System.Data.OleDb.OleDbType.Boolean, 2, "ProxyNeedLogin"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ProxyPort", System.Data.OleDb.OleDbType.Integer, 0, "ProxyPort"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ServerShopId", System.Data.OleDb.OleDbType.Integer, 0, "ServerShopId"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ShopName", System.Data.OleDb.OleDbType.VarWChar, 50, "ShopName"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ShopType", System.Data.OleDb.OleDbType.SmallInt, 0, "ShopType"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ShopURL", System.Data.OleDb.OleDbType.VarWChar, 200, "ShopURL"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("TimeZone", System.Data.OleDb.OleDbType.Integer, 0, "TimeZone"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("UseProxy", System.Data.OleDb.OleDbType.Boolean, 2, "UseProxy"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("UserName", System.Data.OleDb.OleDbType.VarWChar, 50, "UserName"));
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = @"SELECT ApiURL, CertClientId, CertSalt, LoginAs, [Password], ProxyAddr, ProxyLoginName, ProxyLoginPassword, ProxyNeedLogin, ProxyPort, ServerShopId, ShopID, ShopName, ShopType, ShopURL, TimeZone, UseProxy, UserName FROM Shop";
			this.oleDbSelectCommand1.Connection = this.oleDbConnection1;
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = @"UPDATE Shop SET ApiURL = ?, CertClientId = ?, CertSalt = ?, LoginAs = ?, [Password] = ?, ProxyAddr = ?, ProxyLoginName = ?, ProxyLoginPassword = ?, ProxyNeedLogin = ?, ProxyPort = ?, ServerShopId = ?, ShopName = ?, ShopType = ?, ShopURL = ?, TimeZone = ?, UseProxy = ?, UserName = ? WHERE (ShopID = ?)";
			this.oleDbUpdateCommand1.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ApiURL", System.Data.OleDb.OleDbType.VarWChar, 200, "ApiURL"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("CertClientId", System.Data.OleDb.OleDbType.VarWChar, 200, "CertClientId"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("CertSalt", System.Data.OleDb.OleDbType.VarWChar, 100, "CertSalt"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("LoginAs", System.Data.OleDb.OleDbType.Integer, 0, "LoginAs"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Password", System.Data.OleDb.OleDbType.VarWChar, 50, "Password"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ProxyAddr", System.Data.OleDb.OleDbType.VarWChar, 50, "ProxyAddr"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ProxyLoginName", System.Data.OleDb.OleDbType.VarWChar, 50, "ProxyLoginName"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ProxyLoginPassword", System.Data.OleDb.OleDbType.VarWChar, 50, "ProxyLoginPassword"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ProxyNeedLogin", System.Data.OleDb.OleDbType.Boolean, 2, "ProxyNeedLogin"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ProxyPort", System.Data.OleDb.OleDbType.Integer, 0, "ProxyPort"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ServerShopId", System.Data.OleDb.OleDbType.Integer, 0, "ServerShopId"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ShopName", System.Data.OleDb.OleDbType.VarWChar, 50, "ShopName"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ShopType", System.Data.OleDb.OleDbType.SmallInt, 0, "ShopType"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("ShopURL", System.Data.OleDb.OleDbType.VarWChar, 200, "ShopURL"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("TimeZone", System.Data.OleDb.OleDbType.Integer, 0, "TimeZone"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("UseProxy", System.Data.OleDb.OleDbType.Boolean, 2, "UseProxy"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("UserName", System.Data.OleDb.OleDbType.VarWChar, 50, "UserName"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_ShopID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ShopID", System.Data.DataRowVersion.Original, null));
			// 
			// daMailConfig
			// 
			this.daMailConfig.DeleteCommand = this.oleDbDeleteCommand2;
			this.daMailConfig.InsertCommand = this.oleDbInsertCommand2;
			this.daMailConfig.SelectCommand = this.oleDbSelectCommand2;
			this.daMailConfig.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									new System.Data.Common.DataTableMapping("Table", "MailConfig", new System.Data.Common.DataColumnMapping[] {
																																																				   new System.Data.Common.DataColumnMapping("MailAddr", "MailAddr"),
																																																				   new System.Data.Common.DataColumnMapping("MCID", "MCID"),
																																																				   new System.Data.Common.DataColumnMapping("Password", "Password"),
																																																				   new System.Data.Common.DataColumnMapping("PopHost", "PopHost"),
																																																				   new System.Data.Common.DataColumnMapping("ReserveMailOnServer", "ReserveMailOnServer"),
																																																				   new System.Data.Common.DataColumnMapping("ShopID", "ShopID"),
																																																				   new System.Data.Common.DataColumnMapping("SmtpHost", "SmtpHost"),
																																																				   new System.Data.Common.DataColumnMapping("SmtpNeedAuth", "SmtpNeedAuth"),
																																																				   new System.Data.Common.DataColumnMapping("UserName", "UserName")})});
			this.daMailConfig.UpdateCommand = this.oleDbUpdateCommand2;
			// 
			// oleDbDeleteCommand2
			// 
			this.oleDbDeleteCommand2.CommandText = "DELETE FROM MailConfig WHERE (MCID = ?)";
			this.oleDbDeleteCommand2.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_MCID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MCID", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbInsertCommand2
			// 
			this.oleDbInsertCommand2.CommandText = "INSERT INTO MailConfig(MailAddr, [Password], PopHost, ReserveMailOnServer, ShopID," +
				" SmtpHost, SmtpNeedAuth, UserName) VALUES (?, ?, ?, ?, ?, ?, ?, ?)";
			this.oleDbInsertCommand2.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("MailAddr", System.Data.OleDb.OleDbType.VarWChar, 50, "MailAddr"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("Password", System.Data.OleDb.OleDbType.VarWChar, 50, "Password"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("PopHost", System.Data.OleDb.OleDbType.VarWChar, 50, "PopHost"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("ReserveMailOnServer", System.Data.OleDb.OleDbType.Boolean, 2, "ReserveMailOnServer"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("ShopID", System.Data.OleDb.OleDbType.Integer, 0, "ShopID"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("SmtpHost", System.Data.OleDb.OleDbType.VarWChar, 50, "SmtpHost"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("SmtpNeedAuth", System.Data.OleDb.OleDbType.Boolean, 2, "SmtpNeedAuth"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("UserName", System.Data.OleDb.OleDbType.VarWChar, 50, "UserName"));
			// 
			// oleDbSelectCommand2
			// 
			this.oleDbSelectCommand2.CommandText = "SELECT MailAddr, MCID, [Password], PopHost, ReserveMailOnServer, ShopID, SmtpHost" +
				", SmtpNeedAuth, UserName FROM MailConfig";
			this.oleDbSelectCommand2.Connection = this.oleDbConnection1;
			// 
			// oleDbUpdateCommand2
			// 
			this.oleDbUpdateCommand2.CommandText = "UPDATE MailConfig SET MailAddr = ?, [Password] = ?, PopHost = ?, ReserveMailOnSer" +
				"ver = ?, ShopID = ?, SmtpHost = ?, SmtpNeedAuth = ?, UserName = ? WHERE (MCID = ?" +
				")";
			this.oleDbUpdateCommand2.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("MailAddr", System.Data.OleDb.OleDbType.VarWChar, 50, "MailAddr"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("Password", System.Data.OleDb.OleDbType.VarWChar, 50, "Password"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("PopHost", System.Data.OleDb.OleDbType.VarWChar, 50, "PopHost"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("ReserveMailOnServer", System.Data.OleDb.OleDbType.Boolean, 2, "ReserveMailOnServer"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("ShopID", System.Data.OleDb.OleDbType.Integer, 0, "ShopID"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("SmtpHost", System.Data.OleDb.OleDbType.VarWChar, 50, "SmtpHost"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("SmtpNeedAuth", System.Data.OleDb.OleDbType.Boolean, 2, "SmtpNeedAuth"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("UserName", System.Data.OleDb.OleDbType.VarWChar, 50, "UserName"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_MCID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MCID", System.Data.DataRowVersion.Original, null));
			// 
			// daMailbox
			// 
			this.daMailbox.DeleteCommand = this.oleDbDeleteCommand4;
			this.daMailbox.InsertCommand = this.oleDbInsertCommand3;
			this.daMailbox.SelectCommand = this.oleDbSelectCommand3;
			this.daMailbox.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								new System.Data.Common.DataTableMapping("Table", "Mailbox", new System.Data.Common.DataColumnMapping[] {
																																																		   new System.Data.Common.DataColumnMapping("Body", "Body"),
																																																		   new System.Data.Common.DataColumnMapping("DateReceived", "DateReceived"),
																																																		   new System.Data.Common.DataColumnMapping("MailID", "MailID"),
																																																		   new System.Data.Common.DataColumnMapping("MailType", "MailType"),
																																																		   new System.Data.Common.DataColumnMapping("MCID", "MCID"),
																																																		   new System.Data.Common.DataColumnMapping("OrderID", "OrderID"),
																																																		   new System.Data.Common.DataColumnMapping("Sender", "Sender"),
																																																		   new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																		   new System.Data.Common.DataColumnMapping("UniqueId", "UniqueId")})});
			this.daMailbox.UpdateCommand = this.oleDbUpdateCommand4;
			// 
			// oleDbDeleteCommand4
			// 
			this.oleDbDeleteCommand4.CommandText = "DELETE FROM Mailbox WHERE (MailID = ?)";
			this.oleDbDeleteCommand4.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_MailID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MailID", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbInsertCommand3
			// 
			this.oleDbInsertCommand3.CommandText = @"INSERT INTO Mailbox(Body, DateReceived, MailType, MCID, OrderID, Sender, Subject, UniqueId) VALUES (?, ?, ?, ?, ?, ?, ?, ?)";
			this.oleDbInsertCommand3.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("Body", System.Data.OleDb.OleDbType.VarWChar, 0, "Body"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("DateReceived", System.Data.OleDb.OleDbType.DBDate, 0, "DateReceived"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("MailType", System.Data.OleDb.OleDbType.SmallInt, 0, "MailType"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("MCID", System.Data.OleDb.OleDbType.Integer, 0, "MCID"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("OrderID", System.Data.OleDb.OleDbType.Integer, 0, "OrderID"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("Sender", System.Data.OleDb.OleDbType.VarWChar, 50, "Sender"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("Subject", System.Data.OleDb.OleDbType.VarWChar, 50, "Subject"));
			this.oleDbInsertCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("UniqueId", System.Data.OleDb.OleDbType.VarWChar, 50, "UniqueId"));
			// 
			// oleDbSelectCommand3
			// 
			this.oleDbSelectCommand3.CommandText = "SELECT Body, DateReceived, MailID, MailType, MCID, OrderID, Sender, Subject, Uniqu" +
				"eId FROM Mailbox";
			this.oleDbSelectCommand3.Connection = this.oleDbConnection1;
			// 
			// oleDbUpdateCommand4
			// 
			this.oleDbUpdateCommand4.CommandText = @"UPDATE Mailbox SET Body = ?, DateReceived = ?, MailType = ?, MCID = ?, OrderID = ?, Sender = ?, Subject = ?, UniqueId = ? WHERE (MailID = ?)";
			this.oleDbUpdateCommand4.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("Body", System.Data.OleDb.OleDbType.VarWChar, 0, "Body"));
			this.oleDbUpdateCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("DateReceived", System.Data.OleDb.OleDbType.DBDate, 0, "DateReceived"));
			this.oleDbUpdateCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("MailType", System.Data.OleDb.OleDbType.SmallInt, 0, "MailType"));
			this.oleDbUpdateCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("MCID", System.Data.OleDb.OleDbType.Integer, 0, "MCID"));
			this.oleDbUpdateCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("OrderID", System.Data.OleDb.OleDbType.Integer, 0, "OrderID"));
			this.oleDbUpdateCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("Sender", System.Data.OleDb.OleDbType.VarWChar, 50, "Sender"));
			this.oleDbUpdateCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("Subject", System.Data.OleDb.OleDbType.VarWChar, 50, "Subject"));
			this.oleDbUpdateCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("UniqueId", System.Data.OleDb.OleDbType.VarWChar, 50, "UniqueId"));
			this.oleDbUpdateCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_MailID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MailID", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbCommand1
			// 
			this.oleDbCommand1.Connection = this.oleDbConnection1;
			// 
			// oleDbDataAdapter1
			// 
			this.oleDbDataAdapter1.SelectCommand = this.oleDbCommand1;
			// 
			// daOrderForm
			// 
			this.daOrderForm.DeleteCommand = this.oleDbDeleteCommand5;
			this.daOrderForm.InsertCommand = this.oleDbInsertCommand5;
			this.daOrderForm.SelectCommand = this.oleDbSelectCommand4;
			this.daOrderForm.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								  new System.Data.Common.DataTableMapping("Table", "OrderForm", new System.Data.Common.DataColumnMapping[] {
																																																				new System.Data.Common.DataColumnMapping("Buyer", "Buyer"),
																																																				new System.Data.Common.DataColumnMapping("BuyerAddr", "BuyerAddr"),
																																																				new System.Data.Common.DataColumnMapping("Consignee", "Consignee"),
																																																				new System.Data.Common.DataColumnMapping("ConsigneeAddr", "ConsigneeAddr"),
																																																				new System.Data.Common.DataColumnMapping("ConsigneeMobile", "ConsigneeMobile"),
																																																				new System.Data.Common.DataColumnMapping("ConsigneePotalcode", "ConsigneePotalcode"),
																																																				new System.Data.Common.DataColumnMapping("ConsigneeTel", "ConsigneeTel"),
																																																				new System.Data.Common.DataColumnMapping("DateCreated", "DateCreated"),
																																																				new System.Data.Common.DataColumnMapping("DateUpdated", "DateUpdated"),
																																																				new System.Data.Common.DataColumnMapping("FreightFee", "FreightFee"),
																																																				new System.Data.Common.DataColumnMapping("FreightType", "FreightType"),
																																																				new System.Data.Common.DataColumnMapping("OrderID", "OrderID"),
																																																				new System.Data.Common.DataColumnMapping("OrderStatus", "OrderStatus"),
																																																				new System.Data.Common.DataColumnMapping("ShopID", "ShopID"),
																																																				new System.Data.Common.DataColumnMapping("TotalPrices", "TotalPrices"),
																																																				new System.Data.Common.DataColumnMapping("TradeNO", "TradeNO"),
																																																				new System.Data.Common.DataColumnMapping("UserID", "UserID"),
																																																				new System.Data.Common.DataColumnMapping("UserName", "UserName")})});
			this.daOrderForm.UpdateCommand = this.oleDbUpdateCommand5;
			// 
			// oleDbDeleteCommand5
			// 
			this.oleDbDeleteCommand5.CommandText = "DELETE FROM OrderForm WHERE (OrderID = ?)";
			this.oleDbDeleteCommand5.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_OrderID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderID", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbInsertCommand5
			// 
			this.oleDbInsertCommand5.CommandText = @"INSERT INTO OrderForm(Buyer, BuyerAddr, Consignee, ConsigneeAddr, ConsigneeMobile, ConsigneePotalcode, ConsigneeTel, DateCreated, DateUpdated, FreightFee, FreightType, OrderStatus, ShopID, TotalPrices, TradeNO, UserID, UserName) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			this.oleDbInsertCommand5.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("Buyer", System.Data.OleDb.OleDbType.VarWChar, 50, "Buyer"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("BuyerAddr", System.Data.OleDb.OleDbType.VarWChar, 200, "BuyerAddr"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("Consignee", System.Data.OleDb.OleDbType.VarWChar, 50, "Consignee"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("ConsigneeAddr", System.Data.OleDb.OleDbType.VarWChar, 200, "ConsigneeAddr"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("ConsigneeMobile", System.Data.OleDb.OleDbType.VarWChar, 50, "ConsigneeMobile"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("ConsigneePotalcode", System.Data.OleDb.OleDbType.VarWChar, 50, "ConsigneePotalcode"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("ConsigneeTel", System.Data.OleDb.OleDbType.VarWChar, 50, "ConsigneeTel"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("DateCreated", System.Data.OleDb.OleDbType.DBDate, 0, "DateCreated"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("DateUpdated", System.Data.OleDb.OleDbType.DBDate, 0, "DateUpdated"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("FreightFee", System.Data.OleDb.OleDbType.Currency, 0, "FreightFee"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("FreightType", System.Data.OleDb.OleDbType.VarWChar, 50, "FreightType"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("OrderStatus", System.Data.OleDb.OleDbType.Integer, 0, "OrderStatus"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("ShopID", System.Data.OleDb.OleDbType.Integer, 0, "ShopID"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("TotalPrices", System.Data.OleDb.OleDbType.Currency, 0, "TotalPrices"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("TradeNO", System.Data.OleDb.OleDbType.VarWChar, 50, "TradeNO"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("UserID", System.Data.OleDb.OleDbType.Integer, 0, "UserID"));
			this.oleDbInsertCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("UserName", System.Data.OleDb.OleDbType.VarWChar, 50, "UserName"));
			// 
			// oleDbSelectCommand4
			// 
			this.oleDbSelectCommand4.CommandText = @"SELECT Buyer, BuyerAddr, Consignee, ConsigneeAddr, ConsigneeMobile, ConsigneePotalcode, ConsigneeTel, DateCreated, DateUpdated, FreightFee, FreightType, OrderID, OrderStatus, ShopID, TotalPrices, TradeNO, UserID, UserName FROM OrderForm";
			this.oleDbSelectCommand4.Connection = this.oleDbConnection1;
			// 
			// oleDbUpdateCommand5
			// 
			this.oleDbUpdateCommand5.CommandText = @"UPDATE OrderForm SET Buyer = ?, BuyerAddr = ?, Consignee = ?, ConsigneeAddr = ?, ConsigneeMobile = ?, ConsigneePotalcode = ?, ConsigneeTel = ?, DateCreated = ?, DateUpdated = ?, FreightFee = ?, FreightType = ?, OrderStatus = ?, ShopID = ?, TotalPrices = ?, TradeNO = ?, UserID = ?, UserName = ? WHERE (OrderID = ?)";
			this.oleDbUpdateCommand5.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("Buyer", System.Data.OleDb.OleDbType.VarWChar, 50, "Buyer"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("BuyerAddr", System.Data.OleDb.OleDbType.VarWChar, 200, "BuyerAddr"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("Consignee", System.Data.OleDb.OleDbType.VarWChar, 50, "Consignee"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("ConsigneeAddr", System.Data.OleDb.OleDbType.VarWChar, 200, "ConsigneeAddr"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("ConsigneeMobile", System.Data.OleDb.OleDbType.VarWChar, 50, "ConsigneeMobile"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("ConsigneePotalcode", System.Data.OleDb.OleDbType.VarWChar, 50, "ConsigneePotalcode"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("ConsigneeTel", System.Data.OleDb.OleDbType.VarWChar, 50, "ConsigneeTel"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("DateCreated", System.Data.OleDb.OleDbType.DBDate, 0, "DateCreated"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("DateUpdated", System.Data.OleDb.OleDbType.DBDate, 0, "DateUpdated"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("FreightFee", System.Data.OleDb.OleDbType.Currency, 0, "FreightFee"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("FreightType", System.Data.OleDb.OleDbType.VarWChar, 50, "FreightType"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("OrderStatus", System.Data.OleDb.OleDbType.Integer, 0, "OrderStatus"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("ShopID", System.Data.OleDb.OleDbType.Integer, 0, "ShopID"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("TotalPrices", System.Data.OleDb.OleDbType.Currency, 0, "TotalPrices"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("TradeNO", System.Data.OleDb.OleDbType.VarWChar, 50, "TradeNO"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("UserID", System.Data.OleDb.OleDbType.Integer, 0, "UserID"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("UserName", System.Data.OleDb.OleDbType.VarWChar, 50, "UserName"));
			this.oleDbUpdateCommand5.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_OrderID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderID", System.Data.DataRowVersion.Original, null));
			// 
			// daOrderFormItems
			// 
			this.daOrderFormItems.DeleteCommand = this.oleDbDeleteCommand6;
			this.daOrderFormItems.InsertCommand = this.oleDbInsertCommand6;
			this.daOrderFormItems.SelectCommand = this.oleDbSelectCommand5;
			this.daOrderFormItems.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									   new System.Data.Common.DataTableMapping("Table", "OrderFormItems", new System.Data.Common.DataColumnMapping[] {
																																																						 new System.Data.Common.DataColumnMapping("GoodsID", "GoodsID"),
																																																						 new System.Data.Common.DataColumnMapping("GoodsName", "GoodsName"),
																																																						 new System.Data.Common.DataColumnMapping("ItemID", "ItemID"),
																																																						 new System.Data.Common.DataColumnMapping("ItemLink", "ItemLink"),
																																																						 new System.Data.Common.DataColumnMapping("OrderID", "OrderID"),
																																																						 new System.Data.Common.DataColumnMapping("Quantity", "Quantity"),
																																																						 new System.Data.Common.DataColumnMapping("SubtotalPrices", "SubtotalPrices"),
																																																						 new System.Data.Common.DataColumnMapping("UnitPrice", "UnitPrice")})});
			this.daOrderFormItems.UpdateCommand = this.oleDbUpdateCommand6;
			// 
			// oleDbDeleteCommand6
			// 
			this.oleDbDeleteCommand6.CommandText = "DELETE FROM OrderFormItems WHERE (ItemID = ?)";
			this.oleDbDeleteCommand6.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_ItemID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ItemID", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbInsertCommand6
			// 
			this.oleDbInsertCommand6.CommandText = @"INSERT INTO OrderFormItems(GoodsID, GoodsName, ItemLink, OrderID, Quantity, SubtotalPrices, UnitPrice) VALUES (?, ?, ?, ?, ?, ?, ?)";
			this.oleDbInsertCommand6.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("GoodsID", System.Data.OleDb.OleDbType.Integer, 0, "GoodsID"));
			this.oleDbInsertCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("GoodsName", System.Data.OleDb.OleDbType.VarWChar, 200, "GoodsName"));
			this.oleDbInsertCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("ItemLink", System.Data.OleDb.OleDbType.VarWChar, 255, "ItemLink"));
			this.oleDbInsertCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("OrderID", System.Data.OleDb.OleDbType.Integer, 0, "OrderID"));
			this.oleDbInsertCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("Quantity", System.Data.OleDb.OleDbType.Integer, 0, "Quantity"));
			this.oleDbInsertCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("SubtotalPrices", System.Data.OleDb.OleDbType.Currency, 0, "SubtotalPrices"));
			this.oleDbInsertCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("UnitPrice", System.Data.OleDb.OleDbType.Currency, 0, "UnitPrice"));
			// 
			// oleDbSelectCommand5
			// 
			this.oleDbSelectCommand5.CommandText = @"SELECT GoodsID, GoodsName, ItemID, ItemLink, OrderID, Quantity, SubtotalPrices, UnitPrice FROM OrderFormItems";
			this.oleDbSelectCommand5.Connection = this.oleDbConnection1;
			// 
			// oleDbUpdateCommand6
			// 
			this.oleDbUpdateCommand6.CommandText = "UPDATE OrderFormItems SET GoodsID = ?, GoodsName = ?, ItemLink = ?, OrderID = ?, " +
				"Quantity = ?, SubtotalPrices = ?, UnitPrice = ? WHERE (ItemID = ?)";
			this.oleDbUpdateCommand6.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("GoodsID", System.Data.OleDb.OleDbType.Integer, 0, "GoodsID"));
			this.oleDbUpdateCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("GoodsName", System.Data.OleDb.OleDbType.VarWChar, 200, "GoodsName"));
			this.oleDbUpdateCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("ItemLink", System.Data.OleDb.OleDbType.VarWChar, 255, "ItemLink"));
			this.oleDbUpdateCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("OrderID", System.Data.OleDb.OleDbType.Integer, 0, "OrderID"));
			this.oleDbUpdateCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("Quantity", System.Data.OleDb.OleDbType.Integer, 0, "Quantity"));
			this.oleDbUpdateCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("SubtotalPrices", System.Data.OleDb.OleDbType.Currency, 0, "SubtotalPrices"));
			this.oleDbUpdateCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("UnitPrice", System.Data.OleDb.OleDbType.Currency, 0, "UnitPrice"));
			this.oleDbUpdateCommand6.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_ItemID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ItemID", System.Data.DataRowVersion.Original, null));
			// 
			// assisDB1
			// 
			this.assisDB1.DataSetName = "AssisDB";
			this.assisDB1.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// daAdmin
			// 
			this.daAdmin.DeleteCommand = this.oleDbDeleteCommand3;
			this.daAdmin.InsertCommand = this.oleDbInsertCommand4;
			this.daAdmin.SelectCommand = this.oleDbSelectCommand6;
			this.daAdmin.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							  new System.Data.Common.DataTableMapping("Table", "Admin", new System.Data.Common.DataColumnMapping[] {
																																																	  new System.Data.Common.DataColumnMapping("AdminId", "AdminId"),
																																																	  new System.Data.Common.DataColumnMapping("AdminName", "AdminName"),
																																																	  new System.Data.Common.DataColumnMapping("AdminPass", "AdminPass"),
																																																	  new System.Data.Common.DataColumnMapping("IsSuperAdmin", "IsSuperAdmin")})});
			this.daAdmin.UpdateCommand = this.oleDbUpdateCommand3;
			// 
			// oleDbSelectCommand6
			// 
			this.oleDbSelectCommand6.CommandText = "SELECT AdminId, AdminName, AdminPass, IsSuperAdmin FROM Admin";
			this.oleDbSelectCommand6.Connection = this.oleDbConnection1;
			// 
			// oleDbInsertCommand4
			// 
			this.oleDbInsertCommand4.CommandText = "INSERT INTO Admin(AdminName, AdminPass, IsSuperAdmin) VALUES (?, ?, ?)";
			this.oleDbInsertCommand4.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("AdminName", System.Data.OleDb.OleDbType.VarWChar, 50, "AdminName"));
			this.oleDbInsertCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("AdminPass", System.Data.OleDb.OleDbType.VarWChar, 100, "AdminPass"));
			this.oleDbInsertCommand4.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsSuperAdmin", System.Data.OleDb.OleDbType.Boolean, 2, "IsSuperAdmin"));
			// 
			// oleDbUpdateCommand3
			// 
			this.oleDbUpdateCommand3.CommandText = "UPDATE Admin SET AdminName = ?, AdminPass = ?, IsSuperAdmin = ? WHERE (AdminId = " +
				"?)";
			this.oleDbUpdateCommand3.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("AdminName", System.Data.OleDb.OleDbType.VarWChar, 50, "AdminName"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("AdminPass", System.Data.OleDb.OleDbType.VarWChar, 100, "AdminPass"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("IsSuperAdmin", System.Data.OleDb.OleDbType.Boolean, 2, "IsSuperAdmin"));
			this.oleDbUpdateCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_AdminId", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AdminId", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbDeleteCommand3
			// 
			this.oleDbDeleteCommand3.CommandText = "DELETE FROM Admin WHERE (AdminId = ?)";
			this.oleDbDeleteCommand3.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand3.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_AdminId", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AdminId", System.Data.DataRowVersion.Original, null));
			// 
			// daAdminPerms
			// 
			this.daAdminPerms.DeleteCommand = this.oleDbDeleteCommand7;
			this.daAdminPerms.InsertCommand = this.oleDbInsertCommand7;
			this.daAdminPerms.SelectCommand = this.oleDbSelectCommand7;
			this.daAdminPerms.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								   new System.Data.Common.DataTableMapping("Table", "AdminPerms", new System.Data.Common.DataColumnMapping[] {
																																																				  new System.Data.Common.DataColumnMapping("AdminId", "AdminId"),
																																																				  new System.Data.Common.DataColumnMapping("PermId", "PermId")})});
			this.daAdminPerms.UpdateCommand = this.oleDbUpdateCommand7;
			// 
			// oleDbSelectCommand7
			// 
			this.oleDbSelectCommand7.CommandText = "SELECT AdminId, PermId FROM AdminPerms";
			this.oleDbSelectCommand7.Connection = this.oleDbConnection1;
			// 
			// oleDbInsertCommand7
			// 
			this.oleDbInsertCommand7.CommandText = "INSERT INTO AdminPerms(AdminId, PermId) VALUES (?, ?)";
			this.oleDbInsertCommand7.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand7.Parameters.Add(new System.Data.OleDb.OleDbParameter("AdminId", System.Data.OleDb.OleDbType.Integer, 0, "AdminId"));
			this.oleDbInsertCommand7.Parameters.Add(new System.Data.OleDb.OleDbParameter("PermId", System.Data.OleDb.OleDbType.Integer, 0, "PermId"));
			// 
			// oleDbUpdateCommand7
			// 
			this.oleDbUpdateCommand7.CommandText = "UPDATE AdminPerms SET AdminId = ?, PermId = ? WHERE (AdminId = ?) AND (PermId = ?" +
				")";
			this.oleDbUpdateCommand7.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand7.Parameters.Add(new System.Data.OleDb.OleDbParameter("AdminId", System.Data.OleDb.OleDbType.Integer, 0, "AdminId"));
			this.oleDbUpdateCommand7.Parameters.Add(new System.Data.OleDb.OleDbParameter("PermId", System.Data.OleDb.OleDbType.Integer, 0, "PermId"));
			this.oleDbUpdateCommand7.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_AdminId", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AdminId", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand7.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_PermId", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PermId", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbDeleteCommand7
			// 
			this.oleDbDeleteCommand7.CommandText = "DELETE FROM AdminPerms WHERE (AdminId = ?) AND (PermId = ?)";
			this.oleDbDeleteCommand7.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand7.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_AdminId", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AdminId", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand7.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_PermId", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PermId", System.Data.DataRowVersion.Original, null));
			// 
			// AssisAccessDataProvider
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(440, 342);
			this.Name = "AssisAccessDataProvider";
			this.Text = "AssisAccessDataProvider";
			this.Load += new System.EventHandler(this.AssisAccessDataProvider_Load);
			((System.ComponentModel.ISupportInitialize)(this.assisDB1)).EndInit();

		}
		#endregion

		private void AssisAccessDataProvider_Load(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// The setter closes the current connection, swaps the string and reopens. If Open throws,
		/// the connection is left closed with the new string.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return oleDbConnection1.ConnectionString;
			}
			set
			{
				oleDbConnection1.Close();
				oleDbConnection1.ConnectionString=value;
				oleDbConnection1.Open();
			}
		}

		#region Interface IAssisDataProvider
		public void UpdateMailbox(AssisDB db)
		{
			daMailbox.Update(db,"Mailbox");
		}

		public AssisDB GetMailByUniqueId(string UniqueId)
		{
			AssisDB db=new AssisDB();

			oleDbCommand1.CommandText="select * from Mailbox where UniqueId is not null and UniqueId=?";
			oleDbCommand1.Parameters.Clear();
			// OleDb parameters bind by position, so the "?" name has no effect. A null id is sent
			// as an empty string rather than as a null.
			oleDbCommand1.Parameters.AddWithValue("?",UniqueId ?? "");
			try
			{
				oleDbDataAdapter1.Fill(db,"Mailbox");
			}
			finally
			{
				// Clearing the parameters in finally stops them from binding into the next,
				// concatenated query that reuses this command.
				oleDbCommand1.Parameters.Clear();
			}
			return db;

		}

		public AssisDB GetAllShopConfig()
		{
			AssisDB db=new AssisDB();
			daShop.Fill(db,"Shop");
			return db;
		}
		
		public AssisDB GetAllMailConfig()
		{
			AssisDB db=new AssisDB();
			daMailConfig.Fill(db,"MailConfig");
			return db;
		}

		public AssisDB GetShopsByType(ShopTypes shopType)
		{
			AssisDB db=new AssisDB();

			// The enum is sent as its integer value.
			oleDbCommand1.CommandText="select * from Shop where ShopType="+Convert.ToInt32(shopType).ToString();
			oleDbDataAdapter1.Fill(db,"Shop");
			return db;
		}
		public AssisDB GetShopByID(int shopId)
		{
			AssisDB db=new AssisDB();

			oleDbCommand1.CommandText="select * from Shop where ShopID="+shopId.ToString();
			oleDbDataAdapter1.Fill(db,"Shop");
			return db;
		}
		public void UpdateShopConfig(AssisDB db)
		{
			daShop.Update(db,"Shop");
		}
		
		public void DeleteShopConfig(int shopId)
		{
			oleDbCommand1.CommandText="delete from Shop where ShopID="+shopId.ToString();
			oleDbCommand1.ExecuteNonQuery();
		}

		public AssisDB GetMailConfigByID(int mcid)
		{
			AssisDB db=new AssisDB();
			oleDbCommand1.CommandText="select * from MailConfig where MCID="+mcid.ToString();
			oleDbDataAdapter1.Fill(db,"MailConfig");
			return db;
		}
		public void UpdateMailConfig(AssisDB db)
		{
			daMailConfig.Update(db,"MailConfig");
		}
		public void DeleteMailConfig(int mcid)
		{
			oleDbCommand1.CommandText="delete from MailConfig where MCID="+mcid.ToString();
			oleDbCommand1.ExecuteNonQuery();
		}

		public int UpdateOrderForm(AssisDB db)
		{
			daOrderForm.Update(db,"OrderForm");
			// Returns the highest OrderID in the table after the update. For example, if new rows
			// received ids 41 and 42, it returns 42.
			return GetLastInsertId("[OrderForm]","OrderID");
		}

		public void UpdateOrderFormItems(AssisDB db)
		{
			daOrderFormItems.Update(db,"OrderFormItems");
		}


		public int GetOrderCount(string condition)
		{
			oleDbCommand1.CommandText="select count(*) from OrderForm";
			// condition is a raw WHERE fragment, and an empty string means no filter. The same
			// pattern is used by GetOrderList and GetOrderStats.
			if(condition!="")oleDbCommand1.CommandText+=" where "+condition;
			return Convert.ToInt32(oleDbCommand1.ExecuteScalar());
		}
		public AssisDB GetOrderList(string condition, int pageSize, int pageIndex)
		{
			AssisDB db=new AssisDB();
			oleDbCommand1.CommandText="select * from OrderForm";
			if(condition!="")oleDbCommand1.CommandText+=" where "+condition;
			oleDbCommand1.CommandText+=" order by DateCreated DESC";
			// pageIndex is 1-based. With pageSize 20 and pageIndex 3, the first 40 rows of the
			// newest-first result are read and discarded, and up to 20 rows are kept.
			oleDbDataAdapter1.Fill(db,(pageIndex-1)*pageSize,pageSize,"OrderForm");
			return db;
		}

		public DataSet GetOrderStats(string condition)
		{
			DataSet ds=new DataSet();
			oleDbCommand1.CommandText="select count(*) as order_count,sum(TotalPrices) as total_amount from OrderForm ";
			if(condition!="")oleDbCommand1.CommandText+=" where "+condition;
			// Reassigns the adapter's own command, so the effective SelectCommand is unchanged.
			oleDbDataAdapter1.SelectCommand=oleDbCommand1;
			// Yields a single row with order_count and total_amount. When no order matches,
			// total_amount is DBNull.
			oleDbDataAdapter1.Fill(ds,"orderstats");
			return ds;
		}

		public AssisDB GetOrderByTradeNO(string tradeNo)
		{
			AssisDB db=new AssisDB();
			oleDbCommand1.CommandText="select * from OrderForm where TradeNO=?";
			oleDbCommand1.Parameters.Clear();
			oleDbCommand1.Parameters.AddWithValue("?",tradeNo ?? "");
			try
			{
				oleDbDataAdapter1.Fill(db,"OrderForm");
			}
			finally
			{
				oleDbCommand1.Parameters.Clear();
			}
			return db;
		}

		public int GetOrderIDByTradeNO(string tradeNo)
		{
			oleDbCommand1.CommandText="select top 1 OrderID from OrderForm where TradeNO=?";
			oleDbCommand1.Parameters.Clear();
			oleDbCommand1.Parameters.AddWithValue("?",tradeNo ?? "");
			object obj;
			try
			{
				obj=oleDbCommand1.ExecuteScalar();
			}
			finally
			{
				oleDbCommand1.Parameters.Clear();
			}
			// ExecuteScalar gives null when no order has this TradeNO, and that case returns 0.
			if(obj!=null)
			{
				return Convert.ToInt32(obj);
			}
			else
			{
				return 0;
			}
		}

		public void DeleteOrderByOrderID(int orderId)
		{
			// Both deletes run in one transaction, so an order and its items are removed together
			// or not at all.
			OleDbTransaction trans=oleDbConnection1.BeginTransaction();
			
			try
			{
				// OleDb rejects commands on a connection that has a pending transaction unless
				// they are enlisted in it.
				oleDbCommand1.Transaction=trans;
				
				oleDbCommand1.CommandText="delete from OrderForm where OrderID="+orderId.ToString();
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.CommandText="delete from OrderFormItems where OrderID="+orderId.ToString();
				oleDbCommand1.ExecuteNonQuery();
				trans.Commit();
			}
			catch
			{
				trans.Rollback();
				throw;
			}
			finally
			{
				// Detaches the finished transaction so later uses of the shared command do not
				// refer to it.
				oleDbCommand1.Transaction=null;
			}
		}

		public bool IsNewStatusOrder(string tradeNo,int status)
		{
			// Returns true when a stored order with this TradeNO has a lower status. For example,
			// a stored status of 2 checked against 3 gives a count of 1, so the result is true.
			oleDbCommand1.CommandText="select count(*) from OrderForm where TradeNO=? and OrderStatus < "+status.ToString();
			oleDbCommand1.Parameters.Clear();
			oleDbCommand1.Parameters.AddWithValue("?",tradeNo ?? "");
			try
			{
				return Convert.ToInt32(oleDbCommand1.ExecuteScalar())>0;
			}
			finally
			{
				oleDbCommand1.Parameters.Clear();
			}
		}

		/// <summary>
		/// Builds an UPDATE from the first OrderForm row, setting only the non-null columns other
		/// than OrderID. For example, a row with Buyer "A" and OrderStatus 3 produces "update
		/// OrderForm set Buyer=?,OrderStatus=? where TradeNO=?".
		/// </summary>
		public void UpdateOrderInfoByTradeNO(string tradeNo, AssisDB db)
		{
			string condition="";
			oleDbCommand1.Parameters.Clear();

			if(db.OrderForm.Rows.Count>0)
			{
				DataRow row=db.OrderForm.Rows[0];
				foreach(DataColumn column in db.OrderForm.Columns)
				{
					if(!row.IsNull(column.ColumnName) && column.ColumnName!="OrderID")
					{
						// String and date values whose text is empty are skipped and leave the
						// stored value unchanged.
						if(column.DataType.Equals(typeof(string)) || column.DataType.Equals(typeof(DateTime)))
						{
							string sVal=row[column.ColumnName].ToString();
							if(sVal!="")
							{
								condition+=","+column.ColumnName+"=?";
								// Parameters are added in the same order as the placeholders are
								// appended to condition, which positional binding requires.
								OleDbParameter param=oleDbCommand1.Parameters.AddWithValue("?",row[column.ColumnName]);
								if(column.DataType.Equals(typeof(DateTime)))
									param.OleDbType=OleDbType.Date;
							}
						}
						else
						{
							condition+=","+column.ColumnName+"=?";
							oleDbCommand1.Parameters.AddWithValue("?",row[column.ColumnName]);
						}
					}
				}
			}
			
			if(condition!="")
			{
				condition="update OrderForm set "+condition.TrimStart(',')+" where TradeNO=?";
				// The TradeNO parameter goes last to match the trailing WHERE placeholder.
				oleDbCommand1.Parameters.AddWithValue("?",tradeNo ?? "");
			}

			// When no column had a value to set, nothing runs and the command keeps its previous
			// text.
			if(condition=="")
				return;
			oleDbCommand1.CommandText=condition;
			try
			{
				oleDbCommand1.ExecuteNonQuery();
			}
			finally
			{
				oleDbCommand1.Parameters.Clear();
			}
		}

		public AssisDB GetOrderItemsByOrderID(int orderId)
		{
			AssisDB db=new AssisDB();
			oleDbCommand1.CommandText="select * from OrderFormItems where OrderID="+orderId.ToString();
			oleDbDataAdapter1.Fill(db,"OrderFormItems");
			return db;
		}

		//auth
		public AssisDB GetAdmins()
		{
			AssisDB db=new AssisDB();
			// Both tables are filled into one dataset so that admins and their permission rows
			// come back together.
			daAdmin.Fill(db,"Admin");
			daAdminPerms.Fill(db,"AdminPerms");
			return db;
		}

		public void UpdateAdmins(AssisDB db)
		{
			// Admin rows are written before permission rows. Each adapter uses its own commands on
			// the shared connection.
			daAdmin.Update(db, "Admin");
			daAdminPerms.Update(db, "AdminPerms");
		}
		#endregion


		// set the new id after inserting a shop
		private void daShop_RowUpdated(object sender, OleDbRowUpdatedEventArgs e)
		{
			// Only inserts that affected at least one row get a key written back.
			if(e.StatementType==StatementType.Insert && e.RecordsAffected>=1)
			{
				e.Row["ShopId"]=this.GetLastInsertId("Shop","ShopId");
			}
		}

		public int GetLastInsertId(string table,string idField)
		{
			// Gives the largest value of idField in the table. For an empty table, ExecuteScalar
			// yields DBNull, and the method returns 0.
			oleDbCommand1.CommandText="select max("+idField+") from " + table;
			object obj= oleDbCommand1.ExecuteScalar();
			if(obj!=null && obj!=DBNull.Value)
			{
				return Convert.ToInt32(obj);
			}
			else
			{
				return 0;
			}
		}
	}
}
