namespace SoldaNex.DB {
            
            
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ShopDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class goodsRow : global::System.Data.DataRow {
            
            public int p_20 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_20Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_20Column] = value;
                }
            }
            
            public string p_21 {
                get {
                    try {
                        return ((string)(this[this.tablegoods.p_21Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_21Column] = value;
                }
            }
            
            public string p_22 {
                get {
                    try {
                        return ((string)(this[this.tablegoods.p_22Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_22Column] = value;
                }
            }
            
            public string p_23 {
                get {
                    try {
                        return ((string)(this[this.tablegoods.p_23Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_23Column] = value;
                }
            }
            
            public string p_24 {
                get {
                    try {
                        return ((string)(this[this.tablegoods.p_24Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_24Column] = value;
                }
            }
            
            public string p_25 {
                get {
                    try {
                        return ((string)(this[this.tablegoods.p_25Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_25Column] = value;
                }
            }
            
            public string p_26 {
                get {
                    try {
                        return ((string)(this[this.tablegoods.p_26Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_26Column] = value;
                }
            }
            
            public string p_27 {
                get {
                    try {
                        return ((string)(this[this.tablegoods.p_27Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_27Column] = value;
                }
            }
            
            public string p_28 {
                get {
                    try {
                        return ((string)(this[this.tablegoods.p_28Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_28Column] = value;
                }
            }
            
            public int p_3 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_3Column] = value;
                }
            }
            
            public int p_4 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_4Column] = value;
                }
            }
            
            public int p_5 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_5Column] = value;
                }
            }
            
            public int p_6 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_6Column] = value;
                }
            }
            
            public int p_7 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_7Column] = value;
                }
            }
            
            public int p_8 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_8Column] = value;
                }
            }
            
            public int p_9 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_9Column] = value;
                }
            }
            
            public int p_order {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_orderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_orderColumn] = value;
                }
            }
            
            public string _params {
                get {
                    try {
                        return ((string)(this[this.tablegoods._paramsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods._paramsColumn] = value;
                }
            }
            
            public string pdt_desc {
                get {
                    try {
                        return ((string)(this[this.tablegoods.pdt_descColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.pdt_descColumn] = value;
                }
            }
            
            public decimal price {
                get {
                    try {
                        return ((decimal)(this[this.tablegoods.priceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.priceColumn] = value;
                }
            }
            
            public decimal rank {
                get {
                    try {
                        return ((decimal)(this[this.tablegoods.rankColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.rankColumn] = value;
                }
            }
            
            public int rank_count {
                get {
                    try {
                        return ((int)(this[this.tablegoods.rank_countColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.rank_countColumn] = value;
                }
            }
            
            public int score {
                get {
                    try {
                        return ((int)(this[this.tablegoods.scoreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.scoreColumn] = value;
                }
            }
            
            public string score_setting {
                get {
                    try {
                        return ((string)(this[this.tablegoods.score_settingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.score_settingColumn] = value;
                }
            }
            
            public string small_pic {
                get {
                    try {
                        return ((string)(this[this.tablegoods.small_picColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.small_picColumn] = value;
                }
            }
            
            public string spec {
                get {
                    try {
                        return ((string)(this[this.tablegoods.specColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.specColumn] = value;
                }
            }
            
            public string spec_desc {
                get {
                    try {
                        return ((string)(this[this.tablegoods.spec_descColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.spec_descColumn] = value;
                }
            }
            
            public bool stock_update_status {
                get {
                    try {
                        return ((bool)(this[this.tablegoods.stock_update_statusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.stock_update_statusColumn] = value;
                }
            }
            
            public int store {
                get {
                    try {
                        return ((int)(this[this.tablegoods.storeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.storeColumn] = value;
                }
            }
            
            public int supplier_goods_id {
                get {
                    try {
                        return ((int)(this[this.tablegoods.supplier_goods_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.supplier_goods_idColumn] = value;
                }
            }
            
            public int supplier_id {
                get {
                    try {
                        return ((int)(this[this.tablegoods.supplier_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.supplier_idColumn] = value;
                }
            }
            
            public int sync_state {
                get {
                    try {
                        return ((int)(this[this.tablegoods.sync_stateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.sync_stateColumn] = value;
                }
            }
            
            public string thumbnail_pic {
                get {
                    try {
                        return ((string)(this[this.tablegoods.thumbnail_picColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.thumbnail_picColumn] = value;
                }
            }
            
            public string type_guid {
                get {
                    try {
                        return ((string)(this[this.tablegoods.type_guidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.type_guidColumn] = value;
                }
            }
            
            public int type_id {
                get {
                    try {
                        return ((int)(this[this.tablegoods.type_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.type_idColumn] = value;
                }
            }
            
            public bool udfimg {
                get {
                    try {
                        return ((bool)(this[this.tablegoods.udfimgColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.udfimgColumn] = value;
                }
            }
            
            public string unit {
                get {
                    try {
                        return ((string)(this[this.tablegoods.unitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.unitColumn] = value;
                }
            }
            
            public int uptime {
                get {
                    try {
                        return ((int)(this[this.tablegoods.uptimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.uptimeColumn] = value;
                }
            }
            
            public int view_count {
                get {
                    try {
                        return ((int)(this[this.tablegoods.view_countColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.view_countColumn] = value;
                }
            }
            
            public int view_w_count {
                get {
                    try {
                        return ((int)(this[this.tablegoods.view_w_countColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.view_w_countColumn] = value;
                }
            }
            
            public decimal weight {
                get {
                    try {
                        return ((decimal)(this[this.tablegoods.weightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.weightColumn] = value;
                }
            }
            
            public string ws_params {
                get {
                    try {
                        return ((string)(this[this.tablegoods.ws_paramsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.ws_paramsColumn] = value;
                }
            }
            
            public string ws_policy {
                get {
                    try {
                        return ((string)(this[this.tablegoods.ws_policyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.ws_policyColumn] = value;
                }
            }
            
            public bool selected {
                get {
                    try {
                        return ((bool)(this[this.tablegoods.selectedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.selectedColumn] = value;
                }
            }
            
            public string goods_type_name {
                get {
                    try {
                        return ((string)(this[this.tablegoods.goods_type_nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.goods_type_nameColumn] = value;
                }
            }
            
            public bool Isbig_picNull() {
                return this.IsNull(this.tablegoods.big_picColumn);
            }
            
            public void Setbig_picNull() {
                this[this.tablegoods.big_picColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsbnNull() {
                return this.IsNull(this.tablegoods.bnColumn);
            }
            
            public void SetbnNull() {
                this[this.tablegoods.bnColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsbrandNull() {
                return this.IsNull(this.tablegoods.brandColumn);
            }
            
            public void SetbrandNull() {
                this[this.tablegoods.brandColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isbrand_guidNull() {
                return this.IsNull(this.tablegoods.brand_guidColumn);
            }
            
            public void Setbrand_guidNull() {
                this[this.tablegoods.brand_guidColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isbrand_idNull() {
                return this.IsNull(this.tablegoods.brand_idColumn);
            }
            
            public void Setbrand_idNull() {
                this[this.tablegoods.brand_idColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsbriefNull() {
                return this.IsNull(this.tablegoods.briefColumn);
            }
            
            public void SetbriefNull() {
                this[this.tablegoods.briefColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isbuy_countNull() {
                return this.IsNull(this.tablegoods.buy_countColumn);
            }
            
            public void Setbuy_countNull() {
                this[this.tablegoods.buy_countColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isbuy_w_countNull() {
                return this.IsNull(this.tablegoods.buy_w_countColumn);
            }
            
            public void Setbuy_w_countNull() {
                this[this.tablegoods.buy_w_countColumn] = global::System.Convert.DBNull;
            }
            
            public bool Iscat_guidNull() {
                return this.IsNull(this.tablegoods.cat_guidColumn);
            }
            
            public void Setcat_guidNull() {
                this[this.tablegoods.cat_guidColumn] = global::System.Convert.DBNull;
            }
            
            public bool Iscat_idNull() {
                return this.IsNull(this.tablegoods.cat_idColumn);
            }
            
            public void Setcat_idNull() {
                this[this.tablegoods.cat_idColumn] = global::System.Convert.DBNull;
            }
            
            public bool Iscomments_countNull() {
                return this.IsNull(this.tablegoods.comments_countColumn);
            }
            
            public void Setcomments_countNull() {
                this[this.tablegoods.comments_countColumn] = global::System.Convert.DBNull;
            }
            
            public bool IscostNull() {
                return this.IsNull(this.tablegoods.costColumn);
            }
            
            public void SetcostNull() {
                this[this.tablegoods.costColumn] = global::System.Convert.DBNull;
            }
            
            public bool Iscount_statNull() {
                return this.IsNull(this.tablegoods.count_statColumn);
            }
            
            public void Setcount_statNull() {
                this[this.tablegoods.count_statColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isd_orderNull() {
                return this.IsNull(this.tablegoods.d_orderColumn);
            }
            
            public void Setd_orderNull() {
                this[this.tablegoods.d_orderColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsdisabledNull() {
                return this.IsNull(this.tablegoods.disabledColumn);
            }
            
            public void SetdisabledNull() {
                this[this.tablegoods.disabledColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsdowntimeNull() {
                return this.IsNull(this.tablegoods.downtimeColumn);
            }
            
            public void SetdowntimeNull() {
                this[this.tablegoods.downtimeColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isgoods_idNull() {
                return this.IsNull(this.tablegoods.goods_idColumn);
            }
            
            public void Setgoods_idNull() {
                this[this.tablegoods.goods_idColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isgoods_info_update_statusNull() {
                return this.IsNull(this.tablegoods.goods_info_update_statusColumn);
            }
            
            public void Setgoods_info_update_statusNull() {
                this[this.tablegoods.goods_info_update_statusColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isgoods_typeNull() {
                return this.IsNull(this.tablegoods.goods_typeColumn);
            }
            
            public void Setgoods_typeNull() {
                this[this.tablegoods.goods_typeColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isimage_defaultNull() {
                return this.IsNull(this.tablegoods.image_defaultColumn);
            }
            
            public void Setimage_defaultNull() {
                this[this.tablegoods.image_defaultColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isimage_fileNull() {
                return this.IsNull(this.tablegoods.image_fileColumn);
            }
            
            public void Setimage_fileNull() {
                this[this.tablegoods.image_fileColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isimg_update_statusNull() {
                return this.IsNull(this.tablegoods.img_update_statusColumn);
            }
            
            public void Setimg_update_statusNull() {
                this[this.tablegoods.img_update_statusColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsintroNull() {
                return this.IsNull(this.tablegoods.introColumn);
            }
            
            public void SetintroNull() {
                this[this.tablegoods.introColumn] = global::System.Convert.DBNull;
            }
            
            public bool Islast_modifyNull() {
                return this.IsNull(this.tablegoods.last_modifyColumn);
            }
            
            public void Setlast_modifyNull() {
                this[this.tablegoods.last_modifyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsmarketableNull() {
                return this.IsNull(this.tablegoods.marketableColumn);
            }
            
            public void SetmarketableNull() {
                this[this.tablegoods.marketableColumn] = global::System.Convert.DBNull;
            }
            
            public bool Ismarketable_update_statusNull() {
                return this.IsNull(this.tablegoods.marketable_update_statusColumn);
            }
            
            public void Setmarketable_update_statusNull() {
                this[this.tablegoods.marketable_update_statusColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsmktpriceNull() {
                return this.IsNull(this.tablegoods.mktpriceColumn);
            }
            
            public void SetmktpriceNull() {
                this[this.tablegoods.mktpriceColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsnameNull() {
                return this.IsNull(this.tablegoods.nameColumn);
            }
            
            public void SetnameNull() {
                this[this.tablegoods.nameColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isnotify_numNull() {
                return this.IsNull(this.tablegoods.notify_numColumn);
            }
            
            public void Setnotify_numNull() {
                this[this.tablegoods.notify_numColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isp_1Null() {
                return this.IsNull(this.tablegoods.p_1Column);
            }
            
            public void Setp_1Null() {
                this[this.tablegoods.p_1Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_10Null() {
                return this.IsNull(this.tablegoods.p_10Column);
            }
            
            public void Setp_10Null() {
                this[this.tablegoods.p_10Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_11Null() {
                return this.IsNull(this.tablegoods.p_11Column);
            }
            
            public void Setp_11Null() {
                this[this.tablegoods.p_11Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_12Null() {
                return this.IsNull(this.tablegoods.p_12Column);
            }
            
            public void Setp_12Null() {
                this[this.tablegoods.p_12Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_13Null() {
                return this.IsNull(this.tablegoods.p_13Column);
            }
            
            public void Setp_13Null() {
                this[this.tablegoods.p_13Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_14Null() {
                return this.IsNull(this.tablegoods.p_14Column);
            }
            
            public void Setp_14Null() {
                this[this.tablegoods.p_14Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_15Null() {
                return this.IsNull(this.tablegoods.p_15Column);
            }
            
            public void Setp_15Null() {
                this[this.tablegoods.p_15Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_16Null() {
                return this.IsNull(this.tablegoods.p_16Column);
            }
            
            public void Setp_16Null() {
                this[this.tablegoods.p_16Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_17Null() {
                return this.IsNull(this.tablegoods.p_17Column);
            }
            
            public void Setp_17Null() {
                this[this.tablegoods.p_17Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_18Null() {
                return this.IsNull(this.tablegoods.p_18Column);
            }
            
            public void Setp_18Null() {
                this[this.tablegoods.p_18Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_19Null() {
                return this.IsNull(this.tablegoods.p_19Column);
            }
            
            public void Setp_19Null() {
                this[this.tablegoods.p_19Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_2Null() {
                return this.IsNull(this.tablegoods.p_2Column);
            }
            
            public void Setp_2Null() {
                this[this.tablegoods.p_2Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_20Null() {
                return this.IsNull(this.tablegoods.p_20Column);
            }
            
            public void Setp_20Null() {
                this[this.tablegoods.p_20Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_21Null() {
                return this.IsNull(this.tablegoods.p_21Column);
            }
            
            public void Setp_21Null() {
                this[this.tablegoods.p_21Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_22Null() {
                return this.IsNull(this.tablegoods.p_22Column);
            }
            
            public void Setp_22Null() {
                this[this.tablegoods.p_22Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_23Null() {
                return this.IsNull(this.tablegoods.p_23Column);
            }
            
            public void Setp_23Null() {
                this[this.tablegoods.p_23Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_24Null() {
                return this.IsNull(this.tablegoods.p_24Column);
            }
            
            public void Setp_24Null() {
                this[this.tablegoods.p_24Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_25Null() {
                return this.IsNull(this.tablegoods.p_25Column);
            }
            
            public void Setp_25Null() {
                this[this.tablegoods.p_25Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_26Null() {
                return this.IsNull(this.tablegoods.p_26Column);
            }
            
            public void Setp_26Null() {
                this[this.tablegoods.p_26Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_27Null() {
                return this.IsNull(this.tablegoods.p_27Column);
            }
            
            public void Setp_27Null() {
                this[this.tablegoods.p_27Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_28Null() {
                return this.IsNull(this.tablegoods.p_28Column);
            }
            
            public void Setp_28Null() {
                this[this.tablegoods.p_28Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_3Null() {
                return this.IsNull(this.tablegoods.p_3Column);
            }
            
            public void Setp_3Null() {
                this[this.tablegoods.p_3Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_4Null() {
                return this.IsNull(this.tablegoods.p_4Column);
            }
            
            public void Setp_4Null() {
                this[this.tablegoods.p_4Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_5Null() {
                return this.IsNull(this.tablegoods.p_5Column);
            }
            
            public void Setp_5Null() {
                this[this.tablegoods.p_5Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_6Null() {
                return this.IsNull(this.tablegoods.p_6Column);
            }
            
            public void Setp_6Null() {
                this[this.tablegoods.p_6Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_7Null() {
                return this.IsNull(this.tablegoods.p_7Column);
            }
            
            public void Setp_7Null() {
                this[this.tablegoods.p_7Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_8Null() {
                return this.IsNull(this.tablegoods.p_8Column);
            }
            
            public void Setp_8Null() {
                this[this.tablegoods.p_8Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_9Null() {
                return this.IsNull(this.tablegoods.p_9Column);
            }
            
            public void Setp_9Null() {
                this[this.tablegoods.p_9Column] = global::System.Convert.DBNull;
            }
            
            public bool Isp_orderNull() {
                return this.IsNull(this.tablegoods.p_orderColumn);
            }
            
            public void Setp_orderNull() {
                this[this.tablegoods.p_orderColumn] = global::System.Convert.DBNull;
            }
            
            public bool Is_paramsNull() {
                return this.IsNull(this.tablegoods._paramsColumn);
            }
            
            public void Set_paramsNull() {
                this[this.tablegoods._paramsColumn] = global::System.Convert.DBNull;
            }
            
            public bool Ispdt_descNull() {
                return this.IsNull(this.tablegoods.pdt_descColumn);
            }
            
            public void Setpdt_descNull() {
                this[this.tablegoods.pdt_descColumn] = global::System.Convert.DBNull;
            }
            
            public bool IspriceNull() {
                return this.IsNull(this.tablegoods.priceColumn);
            }
            
            public void SetpriceNull() {
                this[this.tablegoods.priceColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsrankNull() {
                return this.IsNull(this.tablegoods.rankColumn);
            }
            
            public void SetrankNull() {
                this[this.tablegoods.rankColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isrank_countNull() {
                return this.IsNull(this.tablegoods.rank_countColumn);
            }
            
            public void Setrank_countNull() {
                this[this.tablegoods.rank_countColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsscoreNull() {
                return this.IsNull(this.tablegoods.scoreColumn);
            }
            
            public void SetscoreNull() {
                this[this.tablegoods.scoreColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isscore_settingNull() {
                return this.IsNull(this.tablegoods.score_settingColumn);
            }
            
            public void Setscore_settingNull() {
                this[this.tablegoods.score_settingColumn] = global::System.Convert.DBNull;
            }
            
            public bool Issmall_picNull() {
                return this.IsNull(this.tablegoods.small_picColumn);
            }
            
            public void Setsmall_picNull() {
                this[this.tablegoods.small_picColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsspecNull() {
                return this.IsNull(this.tablegoods.specColumn);
            }
            
            public void SetspecNull() {
                this[this.tablegoods.specColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isspec_descNull() {
                return this.IsNull(this.tablegoods.spec_descColumn);
            }
            
            public void Setspec_descNull() {
                this[this.tablegoods.spec_descColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isstock_update_statusNull() {
                return this.IsNull(this.tablegoods.stock_update_statusColumn);
            }
            
            public void Setstock_update_statusNull() {
                this[this.tablegoods.stock_update_statusColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsstoreNull() {
                return this.IsNull(this.tablegoods.storeColumn);
            }
            
            public void SetstoreNull() {
                this[this.tablegoods.storeColumn] = global::System.Convert.DBNull;
            }
            
            public bool Issupplier_goods_idNull() {
                return this.IsNull(this.tablegoods.supplier_goods_idColumn);
            }
            
            public void Setsupplier_goods_idNull() {
                this[this.tablegoods.supplier_goods_idColumn] = global::System.Convert.DBNull;
            }
            
            public bool Issupplier_idNull() {
                return this.IsNull(this.tablegoods.supplier_idColumn);
            }
            
            public void Setsupplier_idNull() {
                this[this.tablegoods.supplier_idColumn] = global::System.Convert.DBNull;
            }
            
            public bool Issync_stateNull() {
                return this.IsNull(this.tablegoods.sync_stateColumn);
            }
            
            public void Setsync_stateNull() {
                this[this.tablegoods.sync_stateColumn] = global::System.Convert.DBNull;
            }
            
            public bool Isthumbnail_picNull() {
                return this.IsNull(this.tablegoods.thumbnail_picColumn);
            }
            
            public void Setthumbnail_picNull() {
                this[this.tablegoods.thumbnail_picColumn] = global::System.Convert.DBNull;
            }
            
            public bool Istype_guidNull() {
                return this.IsNull(this.tablegoods.type_guidColumn);
            }

            public bool Istype_idNull() {
                return this.IsNull(this.tablegoods.type_idColumn);
            }

            public bool IsudfimgNull() {
                return this.IsNull(this.tablegoods.udfimgColumn);
            }

            public bool IsunitNull() {
                return this.IsNull(this.tablegoods.unitColumn);
            }

            public bool IsweightNull() {
                return this.IsNull(this.tablegoods.weightColumn);
            }
        }

        private goodsDataTable tablegoods;

        private goods_catDataTable tablegoods_cat;

        private productsDataTable tableproducts;

        private gimagesDataTable tablegimages;

        private brandDataTable tablebrand;

        private goods_typeDataTable tablegoods_type;

        private goods_type_specDataTable tablegoods_type_spec;

        private member_lvDataTable tablemember_lv;

        private goods_lv_priceDataTable tablegoods_lv_price;

        private goods_memoDataTable tablegoods_memo;

        private goods_rateDataTable tablegoods_rate;

        private goods_keywordsDataTable tablegoods_keywords;

        private goods_spec_indexDataTable tablegoods_spec_index;

        private specificationDataTable tablespecification;

        private spec_valuesDataTable tablespec_values;

        private tagsDataTable tabletags;

        private tag_relDataTable tabletag_rel;

        public ShopDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public goodsDataTable goods {
            get {
                return this.tablegoods;
            }
        }

        public goods_catDataTable goods_cat {
            get {
                return this.tablegoods_cat;
            }
        }

        public productsDataTable products {
            get {
                return this.tableproducts;
            }
        }

        public gimagesDataTable gimages {
            get {
                return this.tablegimages;
            }
        }

        public brandDataTable brand {
            get {
                return this.tablebrand;
            }
        }

        public goods_typeDataTable goods_type {
            get {
                return this.tablegoods_type;
            }
        }

        public goods_type_specDataTable goods_type_spec {
            get {
                return this.tablegoods_type_spec;
            }
        }

        public member_lvDataTable member_lv {
            get {
                return this.tablemember_lv;
            }
        }

        public goods_lv_priceDataTable goods_lv_price {
            get {
                return this.tablegoods_lv_price;
            }
        }

        public goods_memoDataTable goods_memo {
            get {
                return this.tablegoods_memo;
            }
        }

        public goods_rateDataTable goods_rate {
            get {
                return this.tablegoods_rate;
            }
        }

        public goods_keywordsDataTable goods_keywords {
            get {
                return this.tablegoods_keywords;
            }
        }

        public goods_spec_indexDataTable goods_spec_index {
            get {
                return this.tablegoods_spec_index;
            }
        }

        public specificationDataTable specification {
            get {
                return this.tablespecification;
            }
        }

        public spec_valuesDataTable spec_values {
            get {
                return this.tablespec_values;
            }
        }

        public tagsDataTable tags {
            get {
                return this.tabletags;
            }
        }

        public tag_relDataTable tag_rel {
            get {
                return this.tabletag_rel;
            }
        }

        private void InitClass() {
            this.DataSetName = "ShopDataSet";
            this.tablegoods = new goodsDataTable();
            base.Tables.Add(this.tablegoods);
            this.tablegoods_cat = new goods_catDataTable();
            base.Tables.Add(this.tablegoods_cat);
            this.tableproducts = new productsDataTable();
            base.Tables.Add(this.tableproducts);
            this.tablegimages = new gimagesDataTable();
            base.Tables.Add(this.tablegimages);
            this.tablebrand = new brandDataTable();
            base.Tables.Add(this.tablebrand);
            this.tablegoods_type = new goods_typeDataTable();
            base.Tables.Add(this.tablegoods_type);
            this.tablegoods_type_spec = new goods_type_specDataTable();
            base.Tables.Add(this.tablegoods_type_spec);
            this.tablemember_lv = new member_lvDataTable();
            base.Tables.Add(this.tablemember_lv);
            this.tablegoods_lv_price = new goods_lv_priceDataTable();
            base.Tables.Add(this.tablegoods_lv_price);
            this.tablegoods_memo = new goods_memoDataTable();
            base.Tables.Add(this.tablegoods_memo);
            this.tablegoods_rate = new goods_rateDataTable();
            base.Tables.Add(this.tablegoods_rate);
            this.tablegoods_keywords = new goods_keywordsDataTable();
            base.Tables.Add(this.tablegoods_keywords);
            this.tablegoods_spec_index = new goods_spec_indexDataTable();
            base.Tables.Add(this.tablegoods_spec_index);
            this.tablespecification = new specificationDataTable();
            base.Tables.Add(this.tablespecification);
            this.tablespec_values = new spec_valuesDataTable();
            base.Tables.Add(this.tablespec_values);
            this.tabletags = new tagsDataTable();
            base.Tables.Add(this.tabletags);
            this.tabletag_rel = new tag_relDataTable();
            base.Tables.Add(this.tabletag_rel);
        }

        public delegate void goodsRowChangeEventHandler(object sender, goodsRowChangeEvent e);

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class goodsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnbig_pic;

            private global::System.Data.DataColumn columnbn;

            private global::System.Data.DataColumn columnbrand;

            private global::System.Data.DataColumn columnbrand_guid;

            private global::System.Data.DataColumn columnbrand_id;

            private global::System.Data.DataColumn columnbrief;

            private global::System.Data.DataColumn columnbuy_count;

            private global::System.Data.DataColumn columnbuy_w_count;

            private global::System.Data.DataColumn columncat_guid;

            private global::System.Data.DataColumn columncat_id;

            private global::System.Data.DataColumn columncomments_count;

            private global::System.Data.DataColumn columncost;

            private global::System.Data.DataColumn columncount_stat;

            private global::System.Data.DataColumn columnd_order;

            private global::System.Data.DataColumn columndisabled;

            private global::System.Data.DataColumn columndowntime;

            private global::System.Data.DataColumn columngoods_guid;

            private global::System.Data.DataColumn columngoods_id;

            private global::System.Data.DataColumn columngoods_info_update_status;

            private global::System.Data.DataColumn columngoods_type;

            private global::System.Data.DataColumn columnimage_default;

            private global::System.Data.DataColumn columnimage_file;

            private global::System.Data.DataColumn columnimg_update_status;

            private global::System.Data.DataColumn columnintro;

            private global::System.Data.DataColumn columnlast_modify;

            private global::System.Data.DataColumn columnmarketable;

            private global::System.Data.DataColumn columnmarketable_update_status;

            private global::System.Data.DataColumn columnmktprice;

            private global::System.Data.DataColumn columnname;

            private global::System.Data.DataColumn columnnotify_num;

            private global::System.Data.DataColumn columnp_1;

            private global::System.Data.DataColumn columnp_10;

            private global::System.Data.DataColumn columnp_11;

            private global::System.Data.DataColumn columnp_12;

            private global::System.Data.DataColumn columnp_13;

            private global::System.Data.DataColumn columnp_14;

            private global::System.Data.DataColumn columnp_15;

            private global::System.Data.DataColumn columnp_16;

            private global::System.Data.DataColumn columnp_17;

            private global::System.Data.DataColumn columnp_18;

            private global::System.Data.DataColumn columnp_19;

            private global::System.Data.DataColumn columnp_2;

            private global::System.Data.DataColumn columnp_20;

            private global::System.Data.DataColumn columnp_21;

            private global::System.Data.DataColumn columnp_22;

            private global::System.Data.DataColumn columnp_23;

            private global::System.Data.DataColumn columnp_24;

            private global::System.Data.DataColumn columnp_25;

            private global::System.Data.DataColumn columnp_26;

            private global::System.Data.DataColumn columnp_27;

            private global::System.Data.DataColumn columnp_28;

            private global::System.Data.DataColumn columnp_3;

            private global::System.Data.DataColumn columnp_4;

            private global::System.Data.DataColumn columnp_5;

            private global::System.Data.DataColumn columnp_6;

            private global::System.Data.DataColumn columnp_7;

            private global::System.Data.DataColumn columnp_8;

            private global::System.Data.DataColumn columnp_9;

            private global::System.Data.DataColumn columnp_order;

            private global::System.Data.DataColumn column_params;

            private global::System.Data.DataColumn columnpdt_desc;

            private global::System.Data.DataColumn columnprice;

            private global::System.Data.DataColumn columnrank;

            private global::System.Data.DataColumn columnrank_count;

            private global::System.Data.DataColumn columnscore;

            private global::System.Data.DataColumn columnscore_setting;

            private global::System.Data.DataColumn columnsmall_pic;

            private global::System.Data.DataColumn columnspec;

            private global::System.Data.DataColumn columnspec_desc;

            private global::System.Data.DataColumn columnstock_update_status;

            private global::System.Data.DataColumn columnstore;

            private global::System.Data.DataColumn columnsupplier_goods_id;

            private global::System.Data.DataColumn columnsupplier_id;

            private global::System.Data.DataColumn columnsync_state;

            private global::System.Data.DataColumn columnthumbnail_pic;

            private global::System.Data.DataColumn columntype_guid;

            private global::System.Data.DataColumn columntype_id;

            private global::System.Data.DataColumn columnudfimg;

            private global::System.Data.DataColumn columnunit;

            private global::System.Data.DataColumn columnuptime;

            private global::System.Data.DataColumn columnview_count;

            private global::System.Data.DataColumn columnview_w_count;

            private global::System.Data.DataColumn columnweight;

            private global::System.Data.DataColumn columnws_params;

            private global::System.Data.DataColumn columnws_policy;

            private global::System.Data.DataColumn columnselected;

            private global::System.Data.DataColumn columngoods_type_name;

            public const string TABLE_NAME = "goods";

            public event goodsRowChangeEventHandler goodsRowChanging;

            public event goodsRowChangeEventHandler goodsRowChanged;

            public event goodsRowChangeEventHandler goodsRowDeleting;

            public event goodsRowChangeEventHandler goodsRowDeleted;

            public goodsDataTable() {
                this.TableName = "goods";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn big_picColumn {
                get { return this.columnbig_pic; }
            }

            public global::System.Data.DataColumn bnColumn {
                get { return this.columnbn; }
            }

            public global::System.Data.DataColumn brandColumn {
                get { return this.columnbrand; }
            }

            public global::System.Data.DataColumn brand_guidColumn {
                get { return this.columnbrand_guid; }
            }

            public global::System.Data.DataColumn brand_idColumn {
                get { return this.columnbrand_id; }
            }

            public global::System.Data.DataColumn briefColumn {
                get { return this.columnbrief; }
            }

            public global::System.Data.DataColumn buy_countColumn {
                get { return this.columnbuy_count; }
            }

            public global::System.Data.DataColumn buy_w_countColumn {
                get { return this.columnbuy_w_count; }
            }

            public global::System.Data.DataColumn cat_guidColumn {
                get { return this.columncat_guid; }
            }

            public global::System.Data.DataColumn cat_idColumn {
                get { return this.columncat_id; }
            }

            public global::System.Data.DataColumn comments_countColumn {
                get { return this.columncomments_count; }
            }

            public global::System.Data.DataColumn costColumn {
                get { return this.columncost; }
            }

            public global::System.Data.DataColumn count_statColumn {
                get { return this.columncount_stat; }
            }

            public global::System.Data.DataColumn d_orderColumn {
                get { return this.columnd_order; }
            }

            public global::System.Data.DataColumn disabledColumn {
                get { return this.columndisabled; }
            }

            public global::System.Data.DataColumn downtimeColumn {
                get { return this.columndowntime; }
            }

            public global::System.Data.DataColumn goods_guidColumn {
                get { return this.columngoods_guid; }
            }

            public global::System.Data.DataColumn goods_idColumn {
                get { return this.columngoods_id; }
            }

            public global::System.Data.DataColumn goods_info_update_statusColumn {
                get { return this.columngoods_info_update_status; }
            }

            public global::System.Data.DataColumn goods_typeColumn {
                get { return this.columngoods_type; }
            }

            public global::System.Data.DataColumn image_defaultColumn {
                get { return this.columnimage_default; }
            }

            public global::System.Data.DataColumn image_fileColumn {
                get { return this.columnimage_file; }
            }

            public global::System.Data.DataColumn img_update_statusColumn {
                get { return this.columnimg_update_status; }
            }

            public global::System.Data.DataColumn introColumn {
                get { return this.columnintro; }
            }

            public global::System.Data.DataColumn last_modifyColumn {
                get { return this.columnlast_modify; }
            }

            public global::System.Data.DataColumn marketableColumn {
                get { return this.columnmarketable; }
            }

            public global::System.Data.DataColumn marketable_update_statusColumn {
                get { return this.columnmarketable_update_status; }
            }

            public global::System.Data.DataColumn mktpriceColumn {
                get { return this.columnmktprice; }
            }

            public global::System.Data.DataColumn nameColumn {
                get { return this.columnname; }
            }

            public global::System.Data.DataColumn notify_numColumn {
                get { return this.columnnotify_num; }
            }

            public global::System.Data.DataColumn p_1Column {
                get { return this.columnp_1; }
            }

            public global::System.Data.DataColumn p_10Column {
                get { return this.columnp_10; }
            }

            public global::System.Data.DataColumn p_11Column {
                get { return this.columnp_11; }
            }

            public global::System.Data.DataColumn p_12Column {
                get { return this.columnp_12; }
            }

            public global::System.Data.DataColumn p_13Column {
                get { return this.columnp_13; }
            }

            public global::System.Data.DataColumn p_14Column {
                get { return this.columnp_14; }
            }

            public global::System.Data.DataColumn p_15Column {
                get { return this.columnp_15; }
            }

            public global::System.Data.DataColumn p_16Column {
                get { return this.columnp_16; }
            }

            public global::System.Data.DataColumn p_17Column {
                get { return this.columnp_17; }
            }

            public global::System.Data.DataColumn p_18Column {
                get { return this.columnp_18; }
            }

            public global::System.Data.DataColumn p_19Column {
                get { return this.columnp_19; }
            }

            public global::System.Data.DataColumn p_2Column {
                get { return this.columnp_2; }
            }

            public global::System.Data.DataColumn p_20Column {
                get { return this.columnp_20; }
            }

            public global::System.Data.DataColumn p_21Column {
                get { return this.columnp_21; }
            }

            public global::System.Data.DataColumn p_22Column {
                get { return this.columnp_22; }
            }

            public global::System.Data.DataColumn p_23Column {
                get { return this.columnp_23; }
            }

            public global::System.Data.DataColumn p_24Column {
                get { return this.columnp_24; }
            }

            public global::System.Data.DataColumn p_25Column {
                get { return this.columnp_25; }
            }

            public global::System.Data.DataColumn p_26Column {
                get { return this.columnp_26; }
            }

            public global::System.Data.DataColumn p_27Column {
                get { return this.columnp_27; }
            }

            public global::System.Data.DataColumn p_28Column {
                get { return this.columnp_28; }
            }

            public global::System.Data.DataColumn p_3Column {
                get { return this.columnp_3; }
            }

            public global::System.Data.DataColumn p_4Column {
                get { return this.columnp_4; }
            }

            public global::System.Data.DataColumn p_5Column {
                get { return this.columnp_5; }
            }

            public global::System.Data.DataColumn p_6Column {
                get { return this.columnp_6; }
            }

            public global::System.Data.DataColumn p_7Column {
                get { return this.columnp_7; }
            }

            public global::System.Data.DataColumn p_8Column {
                get { return this.columnp_8; }
            }

            public global::System.Data.DataColumn p_9Column {
                get { return this.columnp_9; }
            }

            public global::System.Data.DataColumn p_orderColumn {
                get { return this.columnp_order; }
            }

            public global::System.Data.DataColumn _paramsColumn {
                get { return this.column_params; }
            }

            public global::System.Data.DataColumn pdt_descColumn {
                get { return this.columnpdt_desc; }
            }

            public global::System.Data.DataColumn priceColumn {
                get { return this.columnprice; }
            }

            public global::System.Data.DataColumn rankColumn {
                get { return this.columnrank; }
            }

            public global::System.Data.DataColumn rank_countColumn {
                get { return this.columnrank_count; }
            }

            public global::System.Data.DataColumn scoreColumn {
                get { return this.columnscore; }
            }

            public global::System.Data.DataColumn score_settingColumn {
                get { return this.columnscore_setting; }
            }

            public global::System.Data.DataColumn small_picColumn {
                get { return this.columnsmall_pic; }
            }

            public global::System.Data.DataColumn specColumn {
                get { return this.columnspec; }
            }

            public global::System.Data.DataColumn spec_descColumn {
                get { return this.columnspec_desc; }
            }

            public global::System.Data.DataColumn stock_update_statusColumn {
                get { return this.columnstock_update_status; }
            }

            public global::System.Data.DataColumn storeColumn {
                get { return this.columnstore; }
            }

            public global::System.Data.DataColumn supplier_goods_idColumn {
                get { return this.columnsupplier_goods_id; }
            }

            public global::System.Data.DataColumn supplier_idColumn {
                get { return this.columnsupplier_id; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public global::System.Data.DataColumn thumbnail_picColumn {
                get { return this.columnthumbnail_pic; }
            }

            public global::System.Data.DataColumn type_guidColumn {
                get { return this.columntype_guid; }
            }

            public global::System.Data.DataColumn type_idColumn {
                get { return this.columntype_id; }
            }

            public global::System.Data.DataColumn udfimgColumn {
                get { return this.columnudfimg; }
            }

            public global::System.Data.DataColumn unitColumn {
                get { return this.columnunit; }
            }

            public global::System.Data.DataColumn uptimeColumn {
                get { return this.columnuptime; }
            }

            public global::System.Data.DataColumn view_countColumn {
                get { return this.columnview_count; }
            }

            public global::System.Data.DataColumn view_w_countColumn {
                get { return this.columnview_w_count; }
            }

            public global::System.Data.DataColumn weightColumn {
                get { return this.columnweight; }
            }

            public global::System.Data.DataColumn ws_paramsColumn {
                get { return this.columnws_params; }
            }

            public global::System.Data.DataColumn ws_policyColumn {
                get { return this.columnws_policy; }
            }

            public global::System.Data.DataColumn selectedColumn {
                get { return this.columnselected; }
            }

            public global::System.Data.DataColumn goods_type_nameColumn {
                get { return this.columngoods_type_name; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public goodsRow this[int index] {
                get {
                    return ((goodsRow)(this.Rows[index]));
                }
            }

            public void AddgoodsRow(goodsRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class goods_catDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columncat_guid;

            private global::System.Data.DataColumn columncat_id;

            private global::System.Data.DataColumn columncat_name;

            private global::System.Data.DataColumn columnparent_guid;

            private global::System.Data.DataColumn columnparent_id;

            private global::System.Data.DataColumn columntype_guid;

            private global::System.Data.DataColumn columntype_id;

            private global::System.Data.DataColumn columnis_leaf;

            private global::System.Data.DataColumn columnp_order;

            private global::System.Data.DataColumn columndisabled;

            private global::System.Data.DataColumn columnsync_state;

            public const string TABLE_NAME = "goods_cat";

            public goods_catDataTable() {
                this.TableName = "goods_cat";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn cat_guidColumn {
                get { return this.columncat_guid; }
            }

            public global::System.Data.DataColumn cat_idColumn {
                get { return this.columncat_id; }
            }

            public global::System.Data.DataColumn cat_nameColumn {
                get { return this.columncat_name; }
            }

            public global::System.Data.DataColumn parent_guidColumn {
                get { return this.columnparent_guid; }
            }

            public global::System.Data.DataColumn parent_idColumn {
                get { return this.columnparent_id; }
            }

            public global::System.Data.DataColumn type_guidColumn {
                get { return this.columntype_guid; }
            }

            public global::System.Data.DataColumn type_idColumn {
                get { return this.columntype_id; }
            }

            public global::System.Data.DataColumn is_leafColumn {
                get { return this.columnis_leaf; }
            }

            public global::System.Data.DataColumn p_orderColumn {
                get { return this.columnp_order; }
            }

            public global::System.Data.DataColumn disabledColumn {
                get { return this.columndisabled; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public goods_catRow this[int index] {
                get {
                    return ((goods_catRow)(this.Rows[index]));
                }
            }

            public void Addgoods_catRow(goods_catRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columncat_guid = new global::System.Data.DataColumn("cat_guid", typeof(string));
                base.Columns.Add(this.columncat_guid);
                this.columncat_id = new global::System.Data.DataColumn("cat_id", typeof(int));
                base.Columns.Add(this.columncat_id);
                this.columncat_name = new global::System.Data.DataColumn("cat_name", typeof(string));
                base.Columns.Add(this.columncat_name);
                this.columnparent_guid = new global::System.Data.DataColumn("parent_guid", typeof(string));
                base.Columns.Add(this.columnparent_guid);
                this.columnparent_id = new global::System.Data.DataColumn("parent_id", typeof(int));
                base.Columns.Add(this.columnparent_id);
                this.columntype_guid = new global::System.Data.DataColumn("type_guid", typeof(string));
                base.Columns.Add(this.columntype_guid);
                this.columntype_id = new global::System.Data.DataColumn("type_id", typeof(int));
                base.Columns.Add(this.columntype_id);
                this.columnis_leaf = new global::System.Data.DataColumn("is_leaf", typeof(bool));
                base.Columns.Add(this.columnis_leaf);
                this.columnp_order = new global::System.Data.DataColumn("p_order", typeof(int));
                base.Columns.Add(this.columnp_order);
                this.columndisabled = new global::System.Data.DataColumn("disabled", typeof(bool));
                base.Columns.Add(this.columndisabled);
                base.Columns.Add(new global::System.Data.DataColumn("cat_path", typeof(string)));
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columncat_guid}, true));
                this.columncat_guid.AllowDBNull = false;
                this.columncat_guid.Unique = true;
            }

            public goods_catRow Newgoods_catRow() {
                return ((goods_catRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new goods_catRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(goods_catRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class productsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnproduct_guid;

            private global::System.Data.DataColumn columnproduct_id;

            private global::System.Data.DataColumn columngoods_guid;

            private global::System.Data.DataColumn columngoods_id;

            private global::System.Data.DataColumn columnbn;

            private global::System.Data.DataColumn columnname;

            private global::System.Data.DataColumn columntitle;

            private global::System.Data.DataColumn columnprice;

            private global::System.Data.DataColumn columnmktprice;

            private global::System.Data.DataColumn columncost;

            private global::System.Data.DataColumn columnweight;

            private global::System.Data.DataColumn columnunit;

            private global::System.Data.DataColumn columnstore;

            private global::System.Data.DataColumn columndisabled;

            private global::System.Data.DataColumn columnmarketable;

            private global::System.Data.DataColumn columnlast_modify;

            private global::System.Data.DataColumn columnpdt_desc;

            private global::System.Data.DataColumn columnprops;

            private global::System.Data.DataColumn columnsync_state;

            public const string TABLE_NAME = "products";

            public productsDataTable() {
                this.TableName = "products";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn product_guidColumn {
                get { return this.columnproduct_guid; }
            }

            public global::System.Data.DataColumn product_idColumn {
                get { return this.columnproduct_id; }
            }

            public global::System.Data.DataColumn goods_guidColumn {
                get { return this.columngoods_guid; }
            }

            public global::System.Data.DataColumn goods_idColumn {
                get { return this.columngoods_id; }
            }

            public global::System.Data.DataColumn bnColumn {
                get { return this.columnbn; }
            }

            public global::System.Data.DataColumn nameColumn {
                get { return this.columnname; }
            }

            public global::System.Data.DataColumn titleColumn {
                get { return this.columntitle; }
            }

            public global::System.Data.DataColumn priceColumn {
                get { return this.columnprice; }
            }

            public global::System.Data.DataColumn mktpriceColumn {
                get { return this.columnmktprice; }
            }

            public global::System.Data.DataColumn costColumn {
                get { return this.columncost; }
            }

            public global::System.Data.DataColumn weightColumn {
                get { return this.columnweight; }
            }

            public global::System.Data.DataColumn unitColumn {
                get { return this.columnunit; }
            }

            public global::System.Data.DataColumn storeColumn {
                get { return this.columnstore; }
            }

            public global::System.Data.DataColumn disabledColumn {
                get { return this.columndisabled; }
            }

            public global::System.Data.DataColumn marketableColumn {
                get { return this.columnmarketable; }
            }

            public global::System.Data.DataColumn last_modifyColumn {
                get { return this.columnlast_modify; }
            }

            public global::System.Data.DataColumn pdt_descColumn {
                get { return this.columnpdt_desc; }
            }

            public global::System.Data.DataColumn propsColumn {
                get { return this.columnprops; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public productsRow this[int index] {
                get {
                    return ((productsRow)(this.Rows[index]));
                }
            }

            public void AddproductsRow(productsRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnproduct_guid = new global::System.Data.DataColumn("product_guid", typeof(string));
                base.Columns.Add(this.columnproduct_guid);
                this.columnproduct_id = new global::System.Data.DataColumn("product_id", typeof(int));
                base.Columns.Add(this.columnproduct_id);
                this.columngoods_guid = new global::System.Data.DataColumn("goods_guid", typeof(string));
                base.Columns.Add(this.columngoods_guid);
                this.columngoods_id = new global::System.Data.DataColumn("goods_id", typeof(int));
                base.Columns.Add(this.columngoods_id);
                this.columnbn = new global::System.Data.DataColumn("bn", typeof(string));
                base.Columns.Add(this.columnbn);
                this.columnname = new global::System.Data.DataColumn("name", typeof(string));
                base.Columns.Add(this.columnname);
                this.columntitle = new global::System.Data.DataColumn("title", typeof(string));
                base.Columns.Add(this.columntitle);
                this.columnprice = new global::System.Data.DataColumn("price", typeof(decimal));
                base.Columns.Add(this.columnprice);
                this.columnmktprice = new global::System.Data.DataColumn("mktprice", typeof(decimal));
                base.Columns.Add(this.columnmktprice);
                this.columncost = new global::System.Data.DataColumn("cost", typeof(decimal));
                base.Columns.Add(this.columncost);
                this.columnweight = new global::System.Data.DataColumn("weight", typeof(decimal));
                base.Columns.Add(this.columnweight);
                this.columnunit = new global::System.Data.DataColumn("unit", typeof(string));
                base.Columns.Add(this.columnunit);
                this.columnstore = new global::System.Data.DataColumn("store", typeof(int));
                base.Columns.Add(this.columnstore);
                this.columndisabled = new global::System.Data.DataColumn("disabled", typeof(bool));
                base.Columns.Add(this.columndisabled);
                this.columnmarketable = new global::System.Data.DataColumn("marketable", typeof(bool));
                base.Columns.Add(this.columnmarketable);
                this.columnlast_modify = new global::System.Data.DataColumn("last_modify", typeof(int));
                base.Columns.Add(this.columnlast_modify);
                this.columnpdt_desc = new global::System.Data.DataColumn("pdt_desc", typeof(string));
                base.Columns.Add(this.columnpdt_desc);
                this.columnprops = new global::System.Data.DataColumn("props", typeof(string));
                base.Columns.Add(this.columnprops);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnproduct_guid}, true));
                this.columnproduct_guid.AllowDBNull = false;
                this.columnproduct_guid.Unique = true;
            }

            public productsRow NewproductsRow() {
                return ((productsRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new productsRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(productsRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class gimagesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columngimage_guid;

            private global::System.Data.DataColumn columngimage_id;

            private global::System.Data.DataColumn columngoods_guid;

            private global::System.Data.DataColumn columngoods_id;

            private global::System.Data.DataColumn columnis_remote;

            private global::System.Data.DataColumn columnsource;

            private global::System.Data.DataColumn columnbig;

            private global::System.Data.DataColumn columnsmall;

            private global::System.Data.DataColumn columnthumbnail;

            private global::System.Data.DataColumn columnsrc_size_width;

            private global::System.Data.DataColumn columnsrc_size_height;

            private global::System.Data.DataColumn columnup_time;

            private global::System.Data.DataColumn columnsync_state;

            public gimagesDataTable() {
                this.TableName = "gimages";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn gimage_guidColumn {
                get { return this.columngimage_guid; }
            }

            public global::System.Data.DataColumn gimage_idColumn {
                get { return this.columngimage_id; }
            }

            public global::System.Data.DataColumn goods_guidColumn {
                get { return this.columngoods_guid; }
            }

            public global::System.Data.DataColumn goods_idColumn {
                get { return this.columngoods_id; }
            }

            public global::System.Data.DataColumn is_remoteColumn {
                get { return this.columnis_remote; }
            }

            public global::System.Data.DataColumn sourceColumn {
                get { return this.columnsource; }
            }

            public global::System.Data.DataColumn bigColumn {
                get { return this.columnbig; }
            }

            public global::System.Data.DataColumn smallColumn {
                get { return this.columnsmall; }
            }

            public global::System.Data.DataColumn thumbnailColumn {
                get { return this.columnthumbnail; }
            }

            public global::System.Data.DataColumn src_size_widthColumn {
                get { return this.columnsrc_size_width; }
            }

            public global::System.Data.DataColumn src_size_heightColumn {
                get { return this.columnsrc_size_height; }
            }

            public global::System.Data.DataColumn up_timeColumn {
                get { return this.columnup_time; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public gimagesRow this[int index] {
                get {
                    return ((gimagesRow)(this.Rows[index]));
                }
            }

            public void AddgimagesRow(gimagesRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columngimage_guid = new global::System.Data.DataColumn("gimage_guid", typeof(string));
                base.Columns.Add(this.columngimage_guid);
                this.columngimage_id = new global::System.Data.DataColumn("gimage_id", typeof(int));
                base.Columns.Add(this.columngimage_id);
                this.columngoods_guid = new global::System.Data.DataColumn("goods_guid", typeof(string));
                base.Columns.Add(this.columngoods_guid);
                this.columngoods_id = new global::System.Data.DataColumn("goods_id", typeof(int));
                base.Columns.Add(this.columngoods_id);
                this.columnis_remote = new global::System.Data.DataColumn("is_remote", typeof(bool));
                base.Columns.Add(this.columnis_remote);
                this.columnsource = new global::System.Data.DataColumn("source", typeof(string));
                base.Columns.Add(this.columnsource);
                this.columnbig = new global::System.Data.DataColumn("big", typeof(string));
                base.Columns.Add(this.columnbig);
                this.columnsmall = new global::System.Data.DataColumn("small", typeof(string));
                base.Columns.Add(this.columnsmall);
                this.columnthumbnail = new global::System.Data.DataColumn("thumbnail", typeof(string));
                base.Columns.Add(this.columnthumbnail);
                this.columnsrc_size_width = new global::System.Data.DataColumn("src_size_width", typeof(int));
                base.Columns.Add(this.columnsrc_size_width);
                this.columnsrc_size_height = new global::System.Data.DataColumn("src_size_height", typeof(int));
                base.Columns.Add(this.columnsrc_size_height);
                this.columnup_time = new global::System.Data.DataColumn("up_time", typeof(int));
                base.Columns.Add(this.columnup_time);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columngimage_guid}, true));
                this.columngimage_guid.AllowDBNull = false;
                this.columngimage_guid.Unique = true;
            }

            public gimagesRow NewgimagesRow() {
                return ((gimagesRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new gimagesRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(gimagesRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class brandDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnbrand_guid;

            private global::System.Data.DataColumn columnbrand_id;

            private global::System.Data.DataColumn columnbrand_name;

            private global::System.Data.DataColumn columndisabled;

            private global::System.Data.DataColumn columnsync_state;

            private global::System.Data.DataColumn columnselected;

            public brandDataTable() {
                this.TableName = "brand";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn brand_guidColumn {
                get { return this.columnbrand_guid; }
            }

            public global::System.Data.DataColumn brand_idColumn {
                get { return this.columnbrand_id; }
            }

            public global::System.Data.DataColumn brand_nameColumn {
                get { return this.columnbrand_name; }
            }

            public global::System.Data.DataColumn disabledColumn {
                get { return this.columndisabled; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public brandRow this[int index] {
                get {
                    return ((brandRow)(this.Rows[index]));
                }
            }

            public void AddbrandRow(brandRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnbrand_guid = new global::System.Data.DataColumn("brand_guid", typeof(string));
                base.Columns.Add(this.columnbrand_guid);
                this.columnbrand_id = new global::System.Data.DataColumn("brand_id", typeof(int));
                base.Columns.Add(this.columnbrand_id);
                this.columnbrand_name = new global::System.Data.DataColumn("brand_name", typeof(string));
                base.Columns.Add(this.columnbrand_name);
                base.Columns.Add(new global::System.Data.DataColumn("brand_url", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("brand_keywords", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("brand_desc", typeof(string)));
                this.columndisabled = new global::System.Data.DataColumn("disabled", typeof(bool));
                base.Columns.Add(this.columndisabled);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
                this.columnselected = new global::System.Data.DataColumn("selected", typeof(bool));
                base.Columns.Add(this.columnselected);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnbrand_guid}, true));
                this.columnbrand_guid.AllowDBNull = false;
                this.columnbrand_guid.Unique = true;
                this.columnselected.DefaultValue = ((bool)(false));
            }

            public brandRow NewbrandRow() {
                return ((brandRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new brandRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(brandRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class goods_typeDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columntype_guid;

            private global::System.Data.DataColumn columntype_id;

            private global::System.Data.DataColumn columnname;

            private global::System.Data.DataColumn columnalias;

            private global::System.Data.DataColumn columnis_physical;

            private global::System.Data.DataColumn columnschema_id;

            private global::System.Data.DataColumn columnprops;

            private global::System.Data.DataColumn columnsetting;

            private global::System.Data.DataColumn columnminfo;

            private global::System.Data.DataColumn column_params;

            private global::System.Data.DataColumn columndisabled;

            private global::System.Data.DataColumn columnsync_state;

            private global::System.Data.DataColumn columnselected;

            public goods_typeDataTable() {
                this.TableName = "goods_type";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn type_guidColumn {
                get { return this.columntype_guid; }
            }

            public global::System.Data.DataColumn type_idColumn {
                get { return this.columntype_id; }
            }

            public global::System.Data.DataColumn nameColumn {
                get { return this.columnname; }
            }

            public global::System.Data.DataColumn aliasColumn {
                get { return this.columnalias; }
            }

            public global::System.Data.DataColumn is_physicalColumn {
                get { return this.columnis_physical; }
            }

            public global::System.Data.DataColumn schema_idColumn {
                get { return this.columnschema_id; }
            }

            public global::System.Data.DataColumn propsColumn {
                get { return this.columnprops; }
            }

            public global::System.Data.DataColumn settingColumn {
                get { return this.columnsetting; }
            }

            public global::System.Data.DataColumn minfoColumn {
                get { return this.columnminfo; }
            }

            public global::System.Data.DataColumn _paramsColumn {
                get { return this.column_params; }
            }

            public global::System.Data.DataColumn disabledColumn {
                get { return this.columndisabled; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public goods_typeRow this[int index] {
                get {
                    return ((goods_typeRow)(this.Rows[index]));
                }
            }

            public void Addgoods_typeRow(goods_typeRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columntype_guid = new global::System.Data.DataColumn("type_guid", typeof(string));
                base.Columns.Add(this.columntype_guid);
                this.columntype_id = new global::System.Data.DataColumn("type_id", typeof(int));
                base.Columns.Add(this.columntype_id);
                this.columnname = new global::System.Data.DataColumn("name", typeof(string));
                base.Columns.Add(this.columnname);
                this.columnalias = new global::System.Data.DataColumn("alias", typeof(string));
                base.Columns.Add(this.columnalias);
                this.columnis_physical = new global::System.Data.DataColumn("is_physical", typeof(bool));
                base.Columns.Add(this.columnis_physical);
                this.columnschema_id = new global::System.Data.DataColumn("schema_id", typeof(string));
                base.Columns.Add(this.columnschema_id);
                this.columnprops = new global::System.Data.DataColumn("props", typeof(string));
                base.Columns.Add(this.columnprops);
                this.columnsetting = new global::System.Data.DataColumn("setting", typeof(string));
                base.Columns.Add(this.columnsetting);
                this.columnminfo = new global::System.Data.DataColumn("minfo", typeof(string));
                base.Columns.Add(this.columnminfo);
                this.column_params = new global::System.Data.DataColumn("params", typeof(string));
                base.Columns.Add(this.column_params);
                this.columndisabled = new global::System.Data.DataColumn("disabled", typeof(bool));
                base.Columns.Add(this.columndisabled);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
                this.columnselected = new global::System.Data.DataColumn("selected", typeof(bool));
                base.Columns.Add(this.columnselected);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columntype_guid}, true));
                this.columntype_guid.AllowDBNull = false;
                this.columntype_guid.Unique = true;
                this.columnselected.DefaultValue = ((bool)(false));
            }

            public goods_typeRow Newgoods_typeRow() {
                return ((goods_typeRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new goods_typeRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(goods_typeRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class goods_type_specDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnspec_guid;

            private global::System.Data.DataColumn columnspec_id;

            public goods_type_specDataTable() {
                this.TableName = "goods_type_spec";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn spec_guidColumn {
                get { return this.columnspec_guid; }
            }

            public global::System.Data.DataColumn spec_idColumn {
                get { return this.columnspec_id; }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("type_guid", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("type_id", typeof(int)));
                this.columnspec_guid = new global::System.Data.DataColumn("spec_guid", typeof(string));
                base.Columns.Add(this.columnspec_guid);
                this.columnspec_id = new global::System.Data.DataColumn("spec_id", typeof(int));
                base.Columns.Add(this.columnspec_id);
                base.Columns.Add(new global::System.Data.DataColumn("sync_state", typeof(int)));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new goods_type_specRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(goods_type_specRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class member_lvDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnmember_lv_guid;

            private global::System.Data.DataColumn columnmember_lv_id;

            private global::System.Data.DataColumn columnname;

            private global::System.Data.DataColumn columndis_count;

            private global::System.Data.DataColumn columnsync_state;

            private global::System.Data.DataColumn columnselected;

            public member_lvDataTable() {
                this.TableName = "member_lv";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn member_lv_guidColumn {
                get { return this.columnmember_lv_guid; }
            }

            public global::System.Data.DataColumn member_lv_idColumn {
                get { return this.columnmember_lv_id; }
            }

            public global::System.Data.DataColumn nameColumn {
                get { return this.columnname; }
            }

            public global::System.Data.DataColumn dis_countColumn {
                get { return this.columndis_count; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public member_lvRow this[int index] {
                get {
                    return ((member_lvRow)(this.Rows[index]));
                }
            }

            public void Addmember_lvRow(member_lvRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnmember_lv_guid = new global::System.Data.DataColumn("member_lv_guid", typeof(string));
                base.Columns.Add(this.columnmember_lv_guid);
                this.columnmember_lv_id = new global::System.Data.DataColumn("member_lv_id", typeof(int));
                base.Columns.Add(this.columnmember_lv_id);
                this.columnname = new global::System.Data.DataColumn("name", typeof(string));
                base.Columns.Add(this.columnname);
                this.columndis_count = new global::System.Data.DataColumn("dis_count", typeof(decimal));
                base.Columns.Add(this.columndis_count);
                base.Columns.Add(new global::System.Data.DataColumn("default_lv", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("point", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("disabled", typeof(bool)));
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
                this.columnselected = new global::System.Data.DataColumn("selected", typeof(bool));
                base.Columns.Add(this.columnselected);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnmember_lv_guid}, true));
                this.columnmember_lv_guid.AllowDBNull = false;
                this.columnmember_lv_guid.Unique = true;
                this.columnselected.DefaultValue = ((bool)(false));
            }

            public member_lvRow Newmember_lvRow() {
                return ((member_lvRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new member_lvRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(member_lvRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class goods_lv_priceDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columngoods_guid;

            private global::System.Data.DataColumn columngoods_id;

            private global::System.Data.DataColumn columnproduct_guid;

            private global::System.Data.DataColumn columnproduct_id;

            private global::System.Data.DataColumn columnlevel_guid;

            private global::System.Data.DataColumn columnlevel_id;

            private global::System.Data.DataColumn columnprice;

            private global::System.Data.DataColumn columnsync_state;

            public goods_lv_priceDataTable() {
                this.TableName = "goods_lv_price";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn goods_guidColumn {
                get { return this.columngoods_guid; }
            }

            public global::System.Data.DataColumn goods_idColumn {
                get { return this.columngoods_id; }
            }

            public global::System.Data.DataColumn product_guidColumn {
                get { return this.columnproduct_guid; }
            }

            public global::System.Data.DataColumn product_idColumn {
                get { return this.columnproduct_id; }
            }

            public global::System.Data.DataColumn level_guidColumn {
                get { return this.columnlevel_guid; }
            }

            public global::System.Data.DataColumn level_idColumn {
                get { return this.columnlevel_id; }
            }

            public global::System.Data.DataColumn priceColumn {
                get { return this.columnprice; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public goods_lv_priceRow this[int index] {
                get {
                    return ((goods_lv_priceRow)(this.Rows[index]));
                }
            }

            public void Addgoods_lv_priceRow(goods_lv_priceRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columngoods_guid = new global::System.Data.DataColumn("goods_guid", typeof(string));
                base.Columns.Add(this.columngoods_guid);
                this.columngoods_id = new global::System.Data.DataColumn("goods_id", typeof(int));
                base.Columns.Add(this.columngoods_id);
                this.columnproduct_guid = new global::System.Data.DataColumn("product_guid", typeof(string));
                base.Columns.Add(this.columnproduct_guid);
                this.columnproduct_id = new global::System.Data.DataColumn("product_id", typeof(int));
                base.Columns.Add(this.columnproduct_id);
                this.columnlevel_guid = new global::System.Data.DataColumn("level_guid", typeof(string));
                base.Columns.Add(this.columnlevel_guid);
                this.columnlevel_id = new global::System.Data.DataColumn("level_id", typeof(int));
                base.Columns.Add(this.columnlevel_id);
                this.columnprice = new global::System.Data.DataColumn("price", typeof(decimal));
                base.Columns.Add(this.columnprice);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
            }

            public goods_lv_priceRow Newgoods_lv_priceRow() {
                return ((goods_lv_priceRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new goods_lv_priceRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(goods_lv_priceRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class goods_memoDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columngoods_guid;

            private global::System.Data.DataColumn columngoods_id;

            private global::System.Data.DataColumn columnp_key;

            private global::System.Data.DataColumn columnp_value;

            private global::System.Data.DataColumn columnsync_state;

            public goods_memoDataTable() {
                this.TableName = "goods_memo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn goods_guidColumn {
                get { return this.columngoods_guid; }
            }

            public global::System.Data.DataColumn goods_idColumn {
                get { return this.columngoods_id; }
            }

            public global::System.Data.DataColumn p_keyColumn {
                get { return this.columnp_key; }
            }

            public global::System.Data.DataColumn p_valueColumn {
                get { return this.columnp_value; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public void Addgoods_memoRow(goods_memoRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columngoods_guid = new global::System.Data.DataColumn("goods_guid", typeof(string));
                base.Columns.Add(this.columngoods_guid);
                this.columngoods_id = new global::System.Data.DataColumn("goods_id", typeof(int));
                base.Columns.Add(this.columngoods_id);
                this.columnp_key = new global::System.Data.DataColumn("p_key", typeof(string));
                base.Columns.Add(this.columnp_key);
                this.columnp_value = new global::System.Data.DataColumn("p_value", typeof(string));
                base.Columns.Add(this.columnp_value);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
            }

            public goods_memoRow Newgoods_memoRow() {
                return ((goods_memoRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new goods_memoRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(goods_memoRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class goods_rateDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columngoods_guid1;

            private global::System.Data.DataColumn columngoods_guid2;

            private global::System.Data.DataColumn columngoods_1;

            private global::System.Data.DataColumn columngoods_2;

            private global::System.Data.DataColumn columnrate;

            private global::System.Data.DataColumn columnmanual;

            private global::System.Data.DataColumn columnsync_state;

            public goods_rateDataTable() {
                this.TableName = "goods_rate";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn goods_guid1Column {
                get { return this.columngoods_guid1; }
            }

            public global::System.Data.DataColumn goods_guid2Column {
                get { return this.columngoods_guid2; }
            }

            public global::System.Data.DataColumn goods_1Column {
                get { return this.columngoods_1; }
            }

            public global::System.Data.DataColumn goods_2Column {
                get { return this.columngoods_2; }
            }

            public global::System.Data.DataColumn rateColumn {
                get { return this.columnrate; }
            }

            public global::System.Data.DataColumn manualColumn {
                get { return this.columnmanual; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public void Addgoods_rateRow(goods_rateRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columngoods_guid1 = new global::System.Data.DataColumn("goods_guid1", typeof(string));
                base.Columns.Add(this.columngoods_guid1);
                this.columngoods_guid2 = new global::System.Data.DataColumn("goods_guid2", typeof(string));
                base.Columns.Add(this.columngoods_guid2);
                this.columngoods_1 = new global::System.Data.DataColumn("goods_1", typeof(int));
                base.Columns.Add(this.columngoods_1);
                this.columngoods_2 = new global::System.Data.DataColumn("goods_2", typeof(int));
                base.Columns.Add(this.columngoods_2);
                this.columnrate = new global::System.Data.DataColumn("rate", typeof(int));
                base.Columns.Add(this.columnrate);
                this.columnmanual = new global::System.Data.DataColumn("manual", typeof(string));
                base.Columns.Add(this.columnmanual);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
            }

            public goods_rateRow Newgoods_rateRow() {
                return ((goods_rateRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new goods_rateRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(goods_rateRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class goods_keywordsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columngoods_guid;

            private global::System.Data.DataColumn columngoods_id;

            private global::System.Data.DataColumn columnkeyword;

            private global::System.Data.DataColumn columnsync_state;

            public goods_keywordsDataTable() {
                this.TableName = "goods_keywords";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn goods_guidColumn {
                get { return this.columngoods_guid; }
            }

            public global::System.Data.DataColumn goods_idColumn {
                get { return this.columngoods_id; }
            }

            public global::System.Data.DataColumn keywordColumn {
                get { return this.columnkeyword; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public void Addgoods_keywordsRow(goods_keywordsRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columngoods_guid = new global::System.Data.DataColumn("goods_guid", typeof(string));
                base.Columns.Add(this.columngoods_guid);
                this.columngoods_id = new global::System.Data.DataColumn("goods_id", typeof(int));
                base.Columns.Add(this.columngoods_id);
                this.columnkeyword = new global::System.Data.DataColumn("keyword", typeof(string));
                base.Columns.Add(this.columnkeyword);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
            }

            public goods_keywordsRow Newgoods_keywordsRow() {
                return ((goods_keywordsRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new goods_keywordsRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(goods_keywordsRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class goods_spec_indexDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columngoods_guid;

            private global::System.Data.DataColumn columngoods_id;

            private global::System.Data.DataColumn columnproduct_guid;

            private global::System.Data.DataColumn columnproduct_id;

            private global::System.Data.DataColumn columnspec_guid;

            private global::System.Data.DataColumn columnspec_id;

            private global::System.Data.DataColumn columnspec_value_guid;

            private global::System.Data.DataColumn columnspec_value_id;

            private global::System.Data.DataColumn columntype_guid;

            private global::System.Data.DataColumn columntype_id;

            private global::System.Data.DataColumn columnsync_state;

            public goods_spec_indexDataTable() {
                this.TableName = "goods_spec_index";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn goods_guidColumn {
                get { return this.columngoods_guid; }
            }

            public global::System.Data.DataColumn goods_idColumn {
                get { return this.columngoods_id; }
            }

            public global::System.Data.DataColumn product_guidColumn {
                get { return this.columnproduct_guid; }
            }

            public global::System.Data.DataColumn product_idColumn {
                get { return this.columnproduct_id; }
            }

            public global::System.Data.DataColumn spec_guidColumn {
                get { return this.columnspec_guid; }
            }

            public global::System.Data.DataColumn spec_idColumn {
                get { return this.columnspec_id; }
            }

            public global::System.Data.DataColumn spec_value_guidColumn {
                get { return this.columnspec_value_guid; }
            }

            public global::System.Data.DataColumn spec_value_idColumn {
                get { return this.columnspec_value_id; }
            }

            public global::System.Data.DataColumn type_guidColumn {
                get { return this.columntype_guid; }
            }

            public global::System.Data.DataColumn type_idColumn {
                get { return this.columntype_id; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public void Addgoods_spec_indexRow(goods_spec_indexRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columngoods_guid = new global::System.Data.DataColumn("goods_guid", typeof(string));
                base.Columns.Add(this.columngoods_guid);
                this.columngoods_id = new global::System.Data.DataColumn("goods_id", typeof(int));
                base.Columns.Add(this.columngoods_id);
                this.columnproduct_guid = new global::System.Data.DataColumn("product_guid", typeof(string));
                base.Columns.Add(this.columnproduct_guid);
                this.columnproduct_id = new global::System.Data.DataColumn("product_id", typeof(int));
                base.Columns.Add(this.columnproduct_id);
                this.columnspec_guid = new global::System.Data.DataColumn("spec_guid", typeof(string));
                base.Columns.Add(this.columnspec_guid);
                this.columnspec_id = new global::System.Data.DataColumn("spec_id", typeof(int));
                base.Columns.Add(this.columnspec_id);
                this.columnspec_value_guid = new global::System.Data.DataColumn("spec_value_guid", typeof(string));
                base.Columns.Add(this.columnspec_value_guid);
                this.columnspec_value_id = new global::System.Data.DataColumn("spec_value_id", typeof(int));
                base.Columns.Add(this.columnspec_value_id);
                this.columntype_guid = new global::System.Data.DataColumn("type_guid", typeof(string));
                base.Columns.Add(this.columntype_guid);
                this.columntype_id = new global::System.Data.DataColumn("type_id", typeof(int));
                base.Columns.Add(this.columntype_id);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
            }

            public goods_spec_indexRow Newgoods_spec_indexRow() {
                return ((goods_spec_indexRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new goods_spec_indexRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(goods_spec_indexRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class specificationDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnspec_guid;

            private global::System.Data.DataColumn columnspec_id;

            private global::System.Data.DataColumn columnspec_name;

            private global::System.Data.DataColumn columnspec_memo;

            private global::System.Data.DataColumn columnspec_type;

            private global::System.Data.DataColumn columnspec_show_type;

            private global::System.Data.DataColumn columnp_order;

            private global::System.Data.DataColumn columnsync_state;

            public specificationDataTable() {
                this.TableName = "specification";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn spec_guidColumn {
                get { return this.columnspec_guid; }
            }

            public global::System.Data.DataColumn spec_idColumn {
                get { return this.columnspec_id; }
            }

            public global::System.Data.DataColumn spec_nameColumn {
                get { return this.columnspec_name; }
            }

            public global::System.Data.DataColumn spec_memoColumn {
                get { return this.columnspec_memo; }
            }

            public global::System.Data.DataColumn spec_typeColumn {
                get { return this.columnspec_type; }
            }

            public global::System.Data.DataColumn spec_show_typeColumn {
                get { return this.columnspec_show_type; }
            }

            public global::System.Data.DataColumn p_orderColumn {
                get { return this.columnp_order; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public specificationRow this[int index] {
                get {
                    return ((specificationRow)(this.Rows[index]));
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnspec_guid = new global::System.Data.DataColumn("spec_guid", typeof(string));
                base.Columns.Add(this.columnspec_guid);
                this.columnspec_id = new global::System.Data.DataColumn("spec_id", typeof(int));
                base.Columns.Add(this.columnspec_id);
                this.columnspec_name = new global::System.Data.DataColumn("spec_name", typeof(string));
                base.Columns.Add(this.columnspec_name);
                this.columnspec_memo = new global::System.Data.DataColumn("spec_memo", typeof(string));
                base.Columns.Add(this.columnspec_memo);
                this.columnspec_type = new global::System.Data.DataColumn("spec_type", typeof(string));
                base.Columns.Add(this.columnspec_type);
                this.columnspec_show_type = new global::System.Data.DataColumn("spec_show_type", typeof(string));
                base.Columns.Add(this.columnspec_show_type);
                this.columnp_order = new global::System.Data.DataColumn("p_order", typeof(int));
                base.Columns.Add(this.columnp_order);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnspec_guid}, true));
                this.columnspec_guid.AllowDBNull = false;
                this.columnspec_guid.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new specificationRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(specificationRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class spec_valuesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnspec_value_guid;

            private global::System.Data.DataColumn columnspec_value_id;

            private global::System.Data.DataColumn columnspec_guid;

            private global::System.Data.DataColumn columnspec_value;

            private global::System.Data.DataColumn columnspec_image;

            private global::System.Data.DataColumn columnp_order;

            private global::System.Data.DataColumn columnsync_state;

            public spec_valuesDataTable() {
                this.TableName = "spec_values";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn spec_value_guidColumn {
                get { return this.columnspec_value_guid; }
            }

            public global::System.Data.DataColumn spec_value_idColumn {
                get { return this.columnspec_value_id; }
            }

            public global::System.Data.DataColumn spec_guidColumn {
                get { return this.columnspec_guid; }
            }

            public global::System.Data.DataColumn spec_valueColumn {
                get { return this.columnspec_value; }
            }

            public global::System.Data.DataColumn spec_imageColumn {
                get { return this.columnspec_image; }
            }

            public global::System.Data.DataColumn p_orderColumn {
                get { return this.columnp_order; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public spec_valuesRow this[int index] {
                get {
                    return ((spec_valuesRow)(this.Rows[index]));
                }
            }

            public void Addspec_valuesRow(spec_valuesRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnspec_value_guid = new global::System.Data.DataColumn("spec_value_guid", typeof(string));
                base.Columns.Add(this.columnspec_value_guid);
                this.columnspec_value_id = new global::System.Data.DataColumn("spec_value_id", typeof(int));
                base.Columns.Add(this.columnspec_value_id);
                this.columnspec_guid = new global::System.Data.DataColumn("spec_guid", typeof(string));
                base.Columns.Add(this.columnspec_guid);
                base.Columns.Add(new global::System.Data.DataColumn("spec_id", typeof(int)));
                this.columnspec_value = new global::System.Data.DataColumn("spec_value", typeof(string));
                base.Columns.Add(this.columnspec_value);
                this.columnspec_image = new global::System.Data.DataColumn("spec_image", typeof(string));
                base.Columns.Add(this.columnspec_image);
                this.columnp_order = new global::System.Data.DataColumn("p_order", typeof(int));
                base.Columns.Add(this.columnp_order);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnspec_value_guid}, true));
                this.columnspec_value_guid.AllowDBNull = false;
                this.columnspec_value_guid.Unique = true;
            }

            public spec_valuesRow Newspec_valuesRow() {
                return ((spec_valuesRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new spec_valuesRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(spec_valuesRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tagsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columntag_guid;

            private global::System.Data.DataColumn columntag_id;

            private global::System.Data.DataColumn columntag_name;

            private global::System.Data.DataColumn columntag_type;

            private global::System.Data.DataColumn columnrel_count;

            private global::System.Data.DataColumn columnsync_state;

            public tagsDataTable() {
                this.TableName = "tags";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn tag_guidColumn {
                get { return this.columntag_guid; }
            }

            public global::System.Data.DataColumn tag_idColumn {
                get { return this.columntag_id; }
            }

            public global::System.Data.DataColumn tag_nameColumn {
                get { return this.columntag_name; }
            }

            public global::System.Data.DataColumn tag_typeColumn {
                get { return this.columntag_type; }
            }

            public global::System.Data.DataColumn rel_countColumn {
                get { return this.columnrel_count; }
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public void AddtagsRow(tagsRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columntag_guid = new global::System.Data.DataColumn("tag_guid", typeof(string));
                base.Columns.Add(this.columntag_guid);
                this.columntag_id = new global::System.Data.DataColumn("tag_id", typeof(int));
                base.Columns.Add(this.columntag_id);
                this.columntag_name = new global::System.Data.DataColumn("tag_name", typeof(string));
                base.Columns.Add(this.columntag_name);
                this.columntag_type = new global::System.Data.DataColumn("tag_type", typeof(string));
                base.Columns.Add(this.columntag_type);
                this.columnrel_count = new global::System.Data.DataColumn("rel_count", typeof(int));
                base.Columns.Add(this.columnrel_count);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columntag_guid}, true));
                this.columntag_guid.AllowDBNull = false;
                this.columntag_guid.Unique = true;
            }

            public tagsRow NewtagsRow() {
                return ((tagsRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tagsRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(tagsRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tag_relDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnsync_state;

            private global::System.Data.DataColumn columntag_guid;

            public tag_relDataTable() {
                this.TableName = "tag_rel";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn sync_stateColumn {
                get { return this.columnsync_state; }
            }

            public global::System.Data.DataColumn tag_guidColumn {
                get { return this.columntag_guid; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public tag_relRow this[int index] {
                get {
                    return ((tag_relRow)(this.Rows[index]));
                }
            }

            public tag_relRow Addtag_relRow(string rel_guid, int rel_id, int sync_state, string tag_guid, int tag_id) {
                tag_relRow rowtag_relRow = ((tag_relRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        rel_guid,
                        rel_id,
                        sync_state,
                        tag_guid,
                        tag_id};
                rowtag_relRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtag_relRow);
                return rowtag_relRow;
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("rel_guid", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("rel_id", typeof(int)));
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int));
                base.Columns.Add(this.columnsync_state);
                this.columntag_guid = new global::System.Data.DataColumn("tag_guid", typeof(string));
                base.Columns.Add(this.columntag_guid);
                base.Columns.Add(new global::System.Data.DataColumn("tag_id", typeof(int)));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tag_relRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(tag_relRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class goods_catRow : global::System.Data.DataRow {

            private goods_catDataTable tablegoods_cat;

            internal goods_catRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablegoods_cat = ((goods_catDataTable)(this.Table));
            }

            public string cat_guid {
                get { return ((string)(this[this.tablegoods_cat.cat_guidColumn])); }
                set { this[this.tablegoods_cat.cat_guidColumn] = value; }
            }

            public int cat_id {
                get {
                    try { return ((int)(this[this.tablegoods_cat.cat_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_cat.cat_idColumn] = value; }
            }

            public string cat_name {
                get {
                    try { return ((string)(this[this.tablegoods_cat.cat_nameColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_cat.cat_nameColumn] = value; }
            }

            public string parent_guid {
                get {
                    try { return ((string)(this[this.tablegoods_cat.parent_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_cat.parent_guidColumn] = value; }
            }

            public int parent_id {
                get {
                    try { return ((int)(this[this.tablegoods_cat.parent_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_cat.parent_idColumn] = value; }
            }

            public string type_guid {
                get {
                    try { return ((string)(this[this.tablegoods_cat.type_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_cat.type_guidColumn] = value; }
            }

            public int type_id {
                get {
                    try { return ((int)(this[this.tablegoods_cat.type_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_cat.type_idColumn] = value; }
            }

            public bool is_leaf {
                get {
                    try { return ((bool)(this[this.tablegoods_cat.is_leafColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_cat.is_leafColumn] = value; }
            }

            public int p_order {
                get {
                    try { return ((int)(this[this.tablegoods_cat.p_orderColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_cat.p_orderColumn] = value; }
            }

            public bool disabled {
                get {
                    try { return ((bool)(this[this.tablegoods_cat.disabledColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_cat.disabledColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablegoods_cat.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_cat.sync_stateColumn] = value; }
            }

            public bool Iscat_idNull() {
                return this.IsNull(this.tablegoods_cat.cat_idColumn);
            }

            public bool Iscat_nameNull() {
                return this.IsNull(this.tablegoods_cat.cat_nameColumn);
            }

            public bool Istype_guidNull() {
                return this.IsNull(this.tablegoods_cat.type_guidColumn);
            }

            public bool Istype_idNull() {
                return this.IsNull(this.tablegoods_cat.type_idColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class productsRow : global::System.Data.DataRow {

            private productsDataTable tableproducts;

            internal productsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableproducts = ((productsDataTable)(this.Table));
            }

            public string product_guid {
                get { return ((string)(this[this.tableproducts.product_guidColumn])); }
                set { this[this.tableproducts.product_guidColumn] = value; }
            }

            public int product_id {
                get {
                    try { return ((int)(this[this.tableproducts.product_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.product_idColumn] = value; }
            }

            public string goods_guid {
                get {
                    try { return ((string)(this[this.tableproducts.goods_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.goods_guidColumn] = value; }
            }

            public int goods_id {
                get {
                    try { return ((int)(this[this.tableproducts.goods_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.goods_idColumn] = value; }
            }

            public string bn {
                get {
                    try { return ((string)(this[this.tableproducts.bnColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.bnColumn] = value; }
            }

            public string name {
                get {
                    try { return ((string)(this[this.tableproducts.nameColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.nameColumn] = value; }
            }

            public string title {
                get {
                    try { return ((string)(this[this.tableproducts.titleColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.titleColumn] = value; }
            }

            public decimal price {
                get {
                    try { return ((decimal)(this[this.tableproducts.priceColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.priceColumn] = value; }
            }

            public decimal mktprice {
                get {
                    try { return ((decimal)(this[this.tableproducts.mktpriceColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.mktpriceColumn] = value; }
            }

            public decimal cost {
                get {
                    try { return ((decimal)(this[this.tableproducts.costColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.costColumn] = value; }
            }

            public decimal weight {
                get {
                    try { return ((decimal)(this[this.tableproducts.weightColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.weightColumn] = value; }
            }

            public string unit {
                get {
                    try { return ((string)(this[this.tableproducts.unitColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.unitColumn] = value; }
            }

            public int store {
                get {
                    try { return ((int)(this[this.tableproducts.storeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.storeColumn] = value; }
            }

            public bool disabled {
                get {
                    try { return ((bool)(this[this.tableproducts.disabledColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.disabledColumn] = value; }
            }

            public bool marketable {
                get {
                    try { return ((bool)(this[this.tableproducts.marketableColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.marketableColumn] = value; }
            }

            public int last_modify {
                get {
                    try { return ((int)(this[this.tableproducts.last_modifyColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.last_modifyColumn] = value; }
            }

            public string pdt_desc {
                get {
                    try { return ((string)(this[this.tableproducts.pdt_descColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.pdt_descColumn] = value; }
            }

            public string props {
                get {
                    try { return ((string)(this[this.tableproducts.propsColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.propsColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tableproducts.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableproducts.sync_stateColumn] = value; }
            }

            public bool Isproduct_idNull() {
                return this.IsNull(this.tableproducts.product_idColumn);
            }

            public bool IsbnNull() {
                return this.IsNull(this.tableproducts.bnColumn);
            }

            public bool IsnameNull() {
                return this.IsNull(this.tableproducts.nameColumn);
            }

            public bool IspriceNull() {
                return this.IsNull(this.tableproducts.priceColumn);
            }

            public bool IsmktpriceNull() {
                return this.IsNull(this.tableproducts.mktpriceColumn);
            }

            public bool IscostNull() {
                return this.IsNull(this.tableproducts.costColumn);
            }

            public bool IsweightNull() {
                return this.IsNull(this.tableproducts.weightColumn);
            }

            public bool IsstoreNull() {
                return this.IsNull(this.tableproducts.storeColumn);
            }

            public bool IsmarketableNull() {
                return this.IsNull(this.tableproducts.marketableColumn);
            }

            public bool Ispdt_descNull() {
                return this.IsNull(this.tableproducts.pdt_descColumn);
            }

            public bool Issync_stateNull() {
                return this.IsNull(this.tableproducts.sync_stateColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class gimagesRow : global::System.Data.DataRow {

            private gimagesDataTable tablegimages;

            internal gimagesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablegimages = ((gimagesDataTable)(this.Table));
            }

            public string gimage_guid {
                get { return ((string)(this[this.tablegimages.gimage_guidColumn])); }
                set { this[this.tablegimages.gimage_guidColumn] = value; }
            }

            public int gimage_id {
                get {
                    try { return ((int)(this[this.tablegimages.gimage_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.gimage_idColumn] = value; }
            }

            public string goods_guid {
                get {
                    try { return ((string)(this[this.tablegimages.goods_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.goods_guidColumn] = value; }
            }

            public int goods_id {
                get {
                    try { return ((int)(this[this.tablegimages.goods_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.goods_idColumn] = value; }
            }

            public bool is_remote {
                get {
                    try { return ((bool)(this[this.tablegimages.is_remoteColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.is_remoteColumn] = value; }
            }

            public string source {
                get {
                    try { return ((string)(this[this.tablegimages.sourceColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.sourceColumn] = value; }
            }

            public string big {
                get {
                    try { return ((string)(this[this.tablegimages.bigColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.bigColumn] = value; }
            }

            public string small {
                get {
                    try { return ((string)(this[this.tablegimages.smallColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.smallColumn] = value; }
            }

            public string thumbnail {
                get {
                    try { return ((string)(this[this.tablegimages.thumbnailColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.thumbnailColumn] = value; }
            }

            public int src_size_width {
                get {
                    try { return ((int)(this[this.tablegimages.src_size_widthColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.src_size_widthColumn] = value; }
            }

            public int src_size_height {
                get {
                    try { return ((int)(this[this.tablegimages.src_size_heightColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.src_size_heightColumn] = value; }
            }

            public int up_time {
                get {
                    try { return ((int)(this[this.tablegimages.up_timeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.up_timeColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablegimages.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegimages.sync_stateColumn] = value; }
            }

            public bool Isgimage_idNull() {
                return this.IsNull(this.tablegimages.gimage_idColumn);
            }

            public bool Isis_remoteNull() {
                return this.IsNull(this.tablegimages.is_remoteColumn);
            }

            public bool IsbigNull() {
                return this.IsNull(this.tablegimages.bigColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class brandRow : global::System.Data.DataRow {

            private brandDataTable tablebrand;

            internal brandRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablebrand = ((brandDataTable)(this.Table));
            }

            public string brand_guid {
                get { return ((string)(this[this.tablebrand.brand_guidColumn])); }
                set { this[this.tablebrand.brand_guidColumn] = value; }
            }

            public int brand_id {
                get {
                    try { return ((int)(this[this.tablebrand.brand_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablebrand.brand_idColumn] = value; }
            }

            public string brand_name {
                get {
                    try { return ((string)(this[this.tablebrand.brand_nameColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablebrand.brand_nameColumn] = value; }
            }

            public bool disabled {
                get {
                    try { return ((bool)(this[this.tablebrand.disabledColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablebrand.disabledColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablebrand.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablebrand.sync_stateColumn] = value; }
            }

            public bool Isbrand_idNull() {
                return this.IsNull(this.tablebrand.brand_idColumn);
            }

            public bool Issync_stateNull() {
                return this.IsNull(this.tablebrand.sync_stateColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class goods_typeRow : global::System.Data.DataRow {

            private goods_typeDataTable tablegoods_type;

            internal goods_typeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablegoods_type = ((goods_typeDataTable)(this.Table));
            }

            public string type_guid {
                get { return ((string)(this[this.tablegoods_type.type_guidColumn])); }
                set { this[this.tablegoods_type.type_guidColumn] = value; }
            }

            public int type_id {
                get {
                    try { return ((int)(this[this.tablegoods_type.type_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type.type_idColumn] = value; }
            }

            public string name {
                get {
                    try { return ((string)(this[this.tablegoods_type.nameColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type.nameColumn] = value; }
            }

            public string alias {
                get {
                    try { return ((string)(this[this.tablegoods_type.aliasColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type.aliasColumn] = value; }
            }

            public bool is_physical {
                get {
                    try { return ((bool)(this[this.tablegoods_type.is_physicalColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type.is_physicalColumn] = value; }
            }

            public string schema_id {
                get {
                    try { return ((string)(this[this.tablegoods_type.schema_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type.schema_idColumn] = value; }
            }

            public string props {
                get {
                    try { return ((string)(this[this.tablegoods_type.propsColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type.propsColumn] = value; }
            }

            public string setting {
                get {
                    try { return ((string)(this[this.tablegoods_type.settingColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type.settingColumn] = value; }
            }

            public string minfo {
                get {
                    try { return ((string)(this[this.tablegoods_type.minfoColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type.minfoColumn] = value; }
            }

            public string _params {
                get {
                    try { return ((string)(this[this.tablegoods_type._paramsColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type._paramsColumn] = value; }
            }

            public bool disabled {
                get {
                    try { return ((bool)(this[this.tablegoods_type.disabledColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type.disabledColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablegoods_type.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type.sync_stateColumn] = value; }
            }

            public bool Istype_idNull() {
                return this.IsNull(this.tablegoods_type.type_idColumn);
            }

            public bool IsnameNull() {
                return this.IsNull(this.tablegoods_type.nameColumn);
            }

            public bool Is_paramsNull() {
                return this.IsNull(this.tablegoods_type._paramsColumn);
            }

            public bool Issync_stateNull() {
                return this.IsNull(this.tablegoods_type.sync_stateColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class goods_type_specRow : global::System.Data.DataRow {

            private goods_type_specDataTable tablegoods_type_spec;

            internal goods_type_specRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablegoods_type_spec = ((goods_type_specDataTable)(this.Table));
            }

            public string spec_guid {
                get {
                    try { return ((string)(this[this.tablegoods_type_spec.spec_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type_spec.spec_guidColumn] = value; }
            }

            public int spec_id {
                get {
                    try { return ((int)(this[this.tablegoods_type_spec.spec_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_type_spec.spec_idColumn] = value; }
            }

            public bool Isspec_idNull() {
                return this.IsNull(this.tablegoods_type_spec.spec_idColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class member_lvRow : global::System.Data.DataRow {

            private member_lvDataTable tablemember_lv;

            internal member_lvRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablemember_lv = ((member_lvDataTable)(this.Table));
            }

            public string member_lv_guid {
                get { return ((string)(this[this.tablemember_lv.member_lv_guidColumn])); }
                set { this[this.tablemember_lv.member_lv_guidColumn] = value; }
            }

            public int member_lv_id {
                get {
                    try { return ((int)(this[this.tablemember_lv.member_lv_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablemember_lv.member_lv_idColumn] = value; }
            }

            public string name {
                get {
                    try { return ((string)(this[this.tablemember_lv.nameColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablemember_lv.nameColumn] = value; }
            }

            public decimal dis_count {
                get {
                    try { return ((decimal)(this[this.tablemember_lv.dis_countColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablemember_lv.dis_countColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablemember_lv.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablemember_lv.sync_stateColumn] = value; }
            }

            public bool Ismember_lv_idNull() {
                return this.IsNull(this.tablemember_lv.member_lv_idColumn);
            }

            public bool Isdis_countNull() {
                return this.IsNull(this.tablemember_lv.dis_countColumn);
            }

            public bool Issync_stateNull() {
                return this.IsNull(this.tablemember_lv.sync_stateColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class goods_lv_priceRow : global::System.Data.DataRow {

            private goods_lv_priceDataTable tablegoods_lv_price;

            internal goods_lv_priceRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablegoods_lv_price = ((goods_lv_priceDataTable)(this.Table));
            }

            public string goods_guid {
                get {
                    try { return ((string)(this[this.tablegoods_lv_price.goods_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_lv_price.goods_guidColumn] = value; }
            }

            public int goods_id {
                get {
                    try { return ((int)(this[this.tablegoods_lv_price.goods_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_lv_price.goods_idColumn] = value; }
            }

            public string product_guid {
                get {
                    try { return ((string)(this[this.tablegoods_lv_price.product_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_lv_price.product_guidColumn] = value; }
            }

            public int product_id {
                get {
                    try { return ((int)(this[this.tablegoods_lv_price.product_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_lv_price.product_idColumn] = value; }
            }

            public string level_guid {
                get {
                    try { return ((string)(this[this.tablegoods_lv_price.level_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_lv_price.level_guidColumn] = value; }
            }

            public int level_id {
                get {
                    try { return ((int)(this[this.tablegoods_lv_price.level_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_lv_price.level_idColumn] = value; }
            }

            public decimal price {
                get {
                    try { return ((decimal)(this[this.tablegoods_lv_price.priceColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_lv_price.priceColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablegoods_lv_price.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_lv_price.sync_stateColumn] = value; }
            }

            public bool IspriceNull() {
                return this.IsNull(this.tablegoods_lv_price.priceColumn);
            }

            public bool Issync_stateNull() {
                return this.IsNull(this.tablegoods_lv_price.sync_stateColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class goods_memoRow : global::System.Data.DataRow {

            private goods_memoDataTable tablegoods_memo;

            internal goods_memoRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablegoods_memo = ((goods_memoDataTable)(this.Table));
            }

            public string goods_guid {
                get {
                    try { return ((string)(this[this.tablegoods_memo.goods_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_memo.goods_guidColumn] = value; }
            }

            public int goods_id {
                get {
                    try { return ((int)(this[this.tablegoods_memo.goods_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_memo.goods_idColumn] = value; }
            }

            public string p_key {
                get {
                    try { return ((string)(this[this.tablegoods_memo.p_keyColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_memo.p_keyColumn] = value; }
            }

            public string p_value {
                get {
                    try { return ((string)(this[this.tablegoods_memo.p_valueColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_memo.p_valueColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablegoods_memo.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_memo.sync_stateColumn] = value; }
            }

            public bool Isp_valueNull() {
                return this.IsNull(this.tablegoods_memo.p_valueColumn);
            }

            public bool Issync_stateNull() {
                return this.IsNull(this.tablegoods_memo.sync_stateColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class goods_rateRow : global::System.Data.DataRow {

            private goods_rateDataTable tablegoods_rate;

            internal goods_rateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablegoods_rate = ((goods_rateDataTable)(this.Table));
            }

            public string goods_guid1 {
                get {
                    try { return ((string)(this[this.tablegoods_rate.goods_guid1Column])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_rate.goods_guid1Column] = value; }
            }

            public string goods_guid2 {
                get {
                    try { return ((string)(this[this.tablegoods_rate.goods_guid2Column])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_rate.goods_guid2Column] = value; }
            }

            public int goods_1 {
                get {
                    try { return ((int)(this[this.tablegoods_rate.goods_1Column])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_rate.goods_1Column] = value; }
            }

            public int goods_2 {
                get {
                    try { return ((int)(this[this.tablegoods_rate.goods_2Column])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_rate.goods_2Column] = value; }
            }

            public int rate {
                get {
                    try { return ((int)(this[this.tablegoods_rate.rateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_rate.rateColumn] = value; }
            }

            public string manual {
                get {
                    try { return ((string)(this[this.tablegoods_rate.manualColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_rate.manualColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablegoods_rate.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_rate.sync_stateColumn] = value; }
            }

            public bool IsmanualNull() {
                return this.IsNull(this.tablegoods_rate.manualColumn);
            }

            public bool Issync_stateNull() {
                return this.IsNull(this.tablegoods_rate.sync_stateColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class goods_keywordsRow : global::System.Data.DataRow {

            private goods_keywordsDataTable tablegoods_keywords;

            internal goods_keywordsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablegoods_keywords = ((goods_keywordsDataTable)(this.Table));
            }

            public string goods_guid {
                get {
                    try { return ((string)(this[this.tablegoods_keywords.goods_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_keywords.goods_guidColumn] = value; }
            }

            public int goods_id {
                get {
                    try { return ((int)(this[this.tablegoods_keywords.goods_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_keywords.goods_idColumn] = value; }
            }

            public string keyword {
                get {
                    try { return ((string)(this[this.tablegoods_keywords.keywordColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_keywords.keywordColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablegoods_keywords.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_keywords.sync_stateColumn] = value; }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class goods_spec_indexRow : global::System.Data.DataRow {

            private goods_spec_indexDataTable tablegoods_spec_index;

            internal goods_spec_indexRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablegoods_spec_index = ((goods_spec_indexDataTable)(this.Table));
            }

            public string goods_guid {
                get {
                    try { return ((string)(this[this.tablegoods_spec_index.goods_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.goods_guidColumn] = value; }
            }

            public int goods_id {
                get {
                    try { return ((int)(this[this.tablegoods_spec_index.goods_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.goods_idColumn] = value; }
            }

            public string product_guid {
                get {
                    try { return ((string)(this[this.tablegoods_spec_index.product_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.product_guidColumn] = value; }
            }

            public int product_id {
                get {
                    try { return ((int)(this[this.tablegoods_spec_index.product_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.product_idColumn] = value; }
            }

            public string spec_guid {
                get {
                    try { return ((string)(this[this.tablegoods_spec_index.spec_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.spec_guidColumn] = value; }
            }

            public int spec_id {
                get {
                    try { return ((int)(this[this.tablegoods_spec_index.spec_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.spec_idColumn] = value; }
            }

            public string spec_value_guid {
                get {
                    try { return ((string)(this[this.tablegoods_spec_index.spec_value_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.spec_value_guidColumn] = value; }
            }

            public int spec_value_id {
                get {
                    try { return ((int)(this[this.tablegoods_spec_index.spec_value_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.spec_value_idColumn] = value; }
            }

            public string type_guid {
                get {
                    try { return ((string)(this[this.tablegoods_spec_index.type_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.type_guidColumn] = value; }
            }

            public int type_id {
                get {
                    try { return ((int)(this[this.tablegoods_spec_index.type_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.type_idColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablegoods_spec_index.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablegoods_spec_index.sync_stateColumn] = value; }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class specificationRow : global::System.Data.DataRow {

            private specificationDataTable tablespecification;

            internal specificationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablespecification = ((specificationDataTable)(this.Table));
            }

            public string spec_guid {
                get { return ((string)(this[this.tablespecification.spec_guidColumn])); }
                set { this[this.tablespecification.spec_guidColumn] = value; }
            }

            public int spec_id {
                get {
                    try { return ((int)(this[this.tablespecification.spec_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespecification.spec_idColumn] = value; }
            }

            public string spec_name {
                get {
                    try { return ((string)(this[this.tablespecification.spec_nameColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespecification.spec_nameColumn] = value; }
            }

            public string spec_memo {
                get {
                    try { return ((string)(this[this.tablespecification.spec_memoColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespecification.spec_memoColumn] = value; }
            }

            public string spec_type {
                get {
                    try { return ((string)(this[this.tablespecification.spec_typeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespecification.spec_typeColumn] = value; }
            }

            public string spec_show_type {
                get {
                    try { return ((string)(this[this.tablespecification.spec_show_typeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespecification.spec_show_typeColumn] = value; }
            }

            public int p_order {
                get {
                    try { return ((int)(this[this.tablespecification.p_orderColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespecification.p_orderColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablespecification.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespecification.sync_stateColumn] = value; }
            }

            public bool Isspec_nameNull() {
                return this.IsNull(this.tablespecification.spec_nameColumn);
            }

            public bool Isspec_memoNull() {
                return this.IsNull(this.tablespecification.spec_memoColumn);
            }

            public bool Isspec_typeNull() {
                return this.IsNull(this.tablespecification.spec_typeColumn);
            }

            public bool Isspec_show_typeNull() {
                return this.IsNull(this.tablespecification.spec_show_typeColumn);
            }

            public bool Isp_orderNull() {
                return this.IsNull(this.tablespecification.p_orderColumn);
            }

            public bool Issync_stateNull() {
                return this.IsNull(this.tablespecification.sync_stateColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class spec_valuesRow : global::System.Data.DataRow {

            private spec_valuesDataTable tablespec_values;

            internal spec_valuesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablespec_values = ((spec_valuesDataTable)(this.Table));
            }

            public string spec_value_guid {
                get { return ((string)(this[this.tablespec_values.spec_value_guidColumn])); }
                set { this[this.tablespec_values.spec_value_guidColumn] = value; }
            }

            public int spec_value_id {
                get {
                    try { return ((int)(this[this.tablespec_values.spec_value_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespec_values.spec_value_idColumn] = value; }
            }

            public string spec_guid {
                get {
                    try { return ((string)(this[this.tablespec_values.spec_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespec_values.spec_guidColumn] = value; }
            }

            public string spec_value {
                get {
                    try { return ((string)(this[this.tablespec_values.spec_valueColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespec_values.spec_valueColumn] = value; }
            }

            public string spec_image {
                get {
                    try { return ((string)(this[this.tablespec_values.spec_imageColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespec_values.spec_imageColumn] = value; }
            }

            public int p_order {
                get {
                    try { return ((int)(this[this.tablespec_values.p_orderColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespec_values.p_orderColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tablespec_values.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tablespec_values.sync_stateColumn] = value; }
            }

            public bool Isspec_value_idNull() {
                return this.IsNull(this.tablespec_values.spec_value_idColumn);
            }

            public bool Isspec_valueNull() {
                return this.IsNull(this.tablespec_values.spec_valueColumn);
            }

            public bool Isspec_imageNull() {
                return this.IsNull(this.tablespec_values.spec_imageColumn);
            }

            public bool Isp_orderNull() {
                return this.IsNull(this.tablespec_values.p_orderColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tagsRow : global::System.Data.DataRow {

            private tagsDataTable tabletags;

            internal tagsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletags = ((tagsDataTable)(this.Table));
            }

            public string tag_guid {
                get { return ((string)(this[this.tabletags.tag_guidColumn])); }
                set { this[this.tabletags.tag_guidColumn] = value; }
            }

            public int tag_id {
                get {
                    try { return ((int)(this[this.tabletags.tag_idColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tabletags.tag_idColumn] = value; }
            }

            public string tag_name {
                get {
                    try { return ((string)(this[this.tabletags.tag_nameColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tabletags.tag_nameColumn] = value; }
            }

            public string tag_type {
                get {
                    try { return ((string)(this[this.tabletags.tag_typeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tabletags.tag_typeColumn] = value; }
            }

            public int rel_count {
                get {
                    try { return ((int)(this[this.tabletags.rel_countColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tabletags.rel_countColumn] = value; }
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tabletags.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tabletags.sync_stateColumn] = value; }
            }

            public bool Istag_idNull() {
                return this.IsNull(this.tabletags.tag_idColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tag_relRow : global::System.Data.DataRow {

            private tag_relDataTable tabletag_rel;

            internal tag_relRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletag_rel = ((tag_relDataTable)(this.Table));
            }

            public int sync_state {
                get {
                    try { return ((int)(this[this.tabletag_rel.sync_stateColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tabletag_rel.sync_stateColumn] = value; }
            }

            public string tag_guid {
                get {
                    try { return ((string)(this[this.tabletag_rel.tag_guidColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tabletag_rel.tag_guidColumn] = value; }
            }

            public bool Issync_stateNull() {
                return this.IsNull(this.tabletag_rel.sync_stateColumn);
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class goodsRowChangeEvent : global::System.EventArgs {

            private goodsRow eventRow;

            public goodsRowChangeEvent(goodsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
            }

            public goodsRow Row {
                get {
                    return this.eventRow;
                }
            }
        }
    }
}
