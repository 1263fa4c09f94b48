namespace ProspectorOffline {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("WebSyncContactsMasterDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class WebSyncContactsMasterDataSet : global::System.Data.DataSet {
        
        private WebContactsMasterDataTable tableWebContactsMaster;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public WebSyncContactsMasterDataSet() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler1;
            this.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected WebSyncContactsMasterDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["WebContactsMaster"] != null)) {
                    this.Tables.Add(new WebContactsMasterDataTable(ds.Tables["WebContactsMaster"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public WebContactsMasterDataTable WebContactsMaster {
            get {
                return this.tableWebContactsMaster;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            WebSyncContactsMasterDataSet cln = ((WebSyncContactsMasterDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["WebContactsMaster"] != null)) {
                    this.Tables.Add(new WebContactsMasterDataTable(ds.Tables["WebContactsMaster"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableWebContactsMaster = ((WebContactsMasterDataTable)(base.Tables["WebContactsMaster"]));
            if ((initTable == true)) {
                if ((this.tableWebContactsMaster != null)) {
                    this.tableWebContactsMaster.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "WebSyncContactsMasterDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/WebSyncContactsMasterDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableWebContactsMaster = new WebContactsMasterDataTable();
            base.Tables.Add(this.tableWebContactsMaster);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeWebContactsMaster() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            WebSyncContactsMasterDataSet ds = new WebSyncContactsMasterDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class WebContactsMasterDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnWebMailID;
            
            private global::System.Data.DataColumn columnUserName;
            
            private global::System.Data.DataColumn columnEmail;
            
            private global::System.Data.DataColumn columnContactID;
            
            private global::System.Data.DataColumn columnWebPage;
            
            private global::System.Data.DataColumn columnPrivate;
            
            private global::System.Data.DataColumn columnDescription;
            
            private global::System.Data.DataColumn columnCategories;
            
            private global::System.Data.DataColumn columnPrefix;
            
            private global::System.Data.DataColumn columnFirst_Name;
            
            private global::System.Data.DataColumn columnLast_Name;
            
            private global::System.Data.DataColumn columnMiddle_Name;
            
            private global::System.Data.DataColumn columnSuffix;
            
            private global::System.Data.DataColumn columnTitle;
            
            private global::System.Data.DataColumn columnAccount_Name;
            
            private global::System.Data.DataColumn columnDepartment;
            
            private global::System.Data.DataColumn columnBizStreet;
            
            private global::System.Data.DataColumn columnBizStreet2;
            
            private global::System.Data.DataColumn columnBizStreet3;
            
            private global::System.Data.DataColumn columnBizCity;
            
            private global::System.Data.DataColumn _columnBizState_Province;

            private global::System.Data.DataColumn _columnBizZIP_Postal_Code;

            private global::System.Data.DataColumn _columnBizCountry_Region;

            private global::System.Data.DataColumn columnBusiness_Telephone;

            private global::System.Data.DataColumn columnBusiness_Fax;

            private global::System.Data.DataColumn columnHome_Telephone;

            private global::System.Data.DataColumn columnOther_Telephone;

            private global::System.Data.DataColumn columnPrimary_Telephone;

            private global::System.Data.DataColumn columnPager_Telephone;

            private global::System.Data.DataColumn columnMobile_Telephone;

            private global::System.Data.DataColumn columnHmeStreet;

            private global::System.Data.DataColumn columnHmeStreet2;

            private global::System.Data.DataColumn columnHmeStreet3;

            private global::System.Data.DataColumn _columnHmeZIP_Postal_Code;

            private global::System.Data.DataColumn _columnHmeState_Province;

            private global::System.Data.DataColumn columnHmeCity;

            private global::System.Data.DataColumn _columnHmeCountry_Region;

            private global::System.Data.DataColumn columnBirthday;

            private global::System.Data.DataColumn columnSpouse_Name;

            private global::System.Data.DataColumn columnAnniversary;

            private global::System.Data.DataColumn columnProfession;

            private global::System.Data.DataColumn columnEmail2;

            private global::System.Data.DataColumn columnEmail3;

            private global::System.Data.DataColumn columnIM_Address;

            private global::System.Data.DataColumn columnNickname;

            private global::System.Data.DataColumn columnBusiness2_Telephone;

            private global::System.Data.DataColumn columnHome2_Telephone;

            private global::System.Data.DataColumn columnHome_Fax;

            private global::System.Data.DataColumn columnAssistant_Telephone;

            private global::System.Data.DataColumn columnLast_Modification_Time;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebContactsMasterDataTable() {
                this.TableName = "WebContactsMaster";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WebContactsMasterDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected WebContactsMasterDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WebMailIDColumn {
                get {
                    return this.columnWebMailID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserNameColumn {
                get {
                    return this.columnUserName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EmailColumn {
                get {
                    return this.columnEmail;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContactIDColumn {
                get {
                    return this.columnContactID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WebPageColumn {
                get {
                    return this.columnWebPage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PrivateColumn {
                get {
                    return this.columnPrivate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CategoriesColumn {
                get {
                    return this.columnCategories;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PrefixColumn {
                get {
                    return this.columnPrefix;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn First_NameColumn {
                get {
                    return this.columnFirst_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last_NameColumn {
                get {
                    return this.columnLast_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Middle_NameColumn {
                get {
                    return this.columnMiddle_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuffixColumn {
                get {
                    return this.columnSuffix;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TitleColumn {
                get {
                    return this.columnTitle;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Account_NameColumn {
                get {
                    return this.columnAccount_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DepartmentColumn {
                get {
                    return this.columnDepartment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BizStreetColumn {
                get {
                    return this.columnBizStreet;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BizStreet2Column {
                get {
                    return this.columnBizStreet2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BizStreet3Column {
                get {
                    return this.columnBizStreet3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BizCityColumn {
                get {
                    return this.columnBizCity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn _BizState_ProvinceColumn {
                get {
                    return this._columnBizState_Province;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn _BizZIP_Postal_CodeColumn {
                get {
                    return this._columnBizZIP_Postal_Code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn _BizCountry_RegionColumn {
                get {
                    return this._columnBizCountry_Region;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Business_TelephoneColumn {
                get {
                    return this.columnBusiness_Telephone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Business_FaxColumn {
                get {
                    return this.columnBusiness_Fax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Home_TelephoneColumn {
                get {
                    return this.columnHome_Telephone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Other_TelephoneColumn {
                get {
                    return this.columnOther_Telephone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Primary_TelephoneColumn {
                get {
                    return this.columnPrimary_Telephone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Pager_TelephoneColumn {
                get {
                    return this.columnPager_Telephone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Mobile_TelephoneColumn {
                get {
                    return this.columnMobile_Telephone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HmeStreetColumn {
                get {
                    return this.columnHmeStreet;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HmeStreet2Column {
                get {
                    return this.columnHmeStreet2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HmeStreet3Column {
                get {
                    return this.columnHmeStreet3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn _HmeZIP_Postal_CodeColumn {
                get {
                    return this._columnHmeZIP_Postal_Code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn _HmeState_ProvinceColumn {
                get {
                    return this._columnHmeState_Province;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HmeCityColumn {
                get {
                    return this.columnHmeCity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn _HmeCountry_RegionColumn {
                get {
                    return this._columnHmeCountry_Region;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BirthdayColumn {
                get {
                    return this.columnBirthday;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Spouse_NameColumn {
                get {
                    return this.columnSpouse_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AnniversaryColumn {
                get {
                    return this.columnAnniversary;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProfessionColumn {
                get {
                    return this.columnProfession;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Email2Column {
                get {
                    return this.columnEmail2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Email3Column {
                get {
                    return this.columnEmail3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IM_AddressColumn {
                get {
                    return this.columnIM_Address;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NicknameColumn {
                get {
                    return this.columnNickname;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Business2_TelephoneColumn {
                get {
                    return this.columnBusiness2_Telephone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Home2_TelephoneColumn {
                get {
                    return this.columnHome2_Telephone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Home_FaxColumn {
                get {
                    return this.columnHome_Fax;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Assistant_TelephoneColumn {
                get {
                    return this.columnAssistant_Telephone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last_Modification_TimeColumn {
                get {
                    return this.columnLast_Modification_Time;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebContactsMasterRow this[int index] {
                get {
                    return ((WebContactsMasterRow)(this.Rows[index]));
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event WebContactsMasterRowChangeEventHandler WebContactsMasterRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event WebContactsMasterRowChangeEventHandler WebContactsMasterRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event WebContactsMasterRowChangeEventHandler WebContactsMasterRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
            public event WebContactsMasterRowChangeEventHandler WebContactsMasterRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddWebContactsMasterRow(WebContactsMasterRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebContactsMasterRow AddWebContactsMasterRow(long WebMailID, string UserName, string Email, long ContactID, string WebPage, bool Private, string Description, string Categories, string Prefix, string First_Name, string Last_Name, string Middle_Name, string Suffix, string Title, string Account_Name, string Department, string BizStreet, string BizStreet2, string BizStreet3, string BizCity, string _BizState_Province, string _BizZIP_Postal_Code, string _BizCountry_Region, string Business_Telephone, string Business_Fax, string Home_Telephone, string Other_Telephone, string Primary_Telephone, string Pager_Telephone, string Mobile_Telephone, string HmeStreet, string HmeStreet2, string HmeStreet3, string _HmeZIP_Postal_Code, string _HmeState_Province, string HmeCity, string _HmeCountry_Region, System.DateTime Birthday, string Spouse_Name, System.DateTime Anniversary, string Profession, string Email2, string Email3, string IM_Address, string Nickname, string Business2_Telephone, string Home2_Telephone, string Home_Fax, string Assistant_Telephone, System.DateTime Last_Modification_Time) {
                WebContactsMasterRow rowWebContactsMasterRow = ((WebContactsMasterRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        WebMailID,
                        UserName,
                        Email,
                        ContactID,
                        WebPage,
                        Private,
                        Description,
                        Categories,
                        Prefix,
                        First_Name,
                        Last_Name,
                        Middle_Name,
                        Suffix,
                        Title,
                        Account_Name,
                        Department,
                        BizStreet,
                        BizStreet2,
                        BizStreet3,
                        BizCity,
                        _BizState_Province,
                        _BizZIP_Postal_Code,
                        _BizCountry_Region,
                        Business_Telephone,
                        Business_Fax,
                        Home_Telephone,
                        Other_Telephone,
                        Primary_Telephone,
                        Pager_Telephone,
                        Mobile_Telephone,
                        HmeStreet,
                        HmeStreet2,
                        HmeStreet3,
                        _HmeZIP_Postal_Code,
                        _HmeState_Province,
                        HmeCity,
                        _HmeCountry_Region,
                        Birthday,
                        Spouse_Name,
                        Anniversary,
                        Profession,
                        Email2,
                        Email3,
                        IM_Address,
                        Nickname,
                        Business2_Telephone,
                        Home2_Telephone,
                        Home_Fax,
                        Assistant_Telephone,
                        Last_Modification_Time};
                rowWebContactsMasterRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowWebContactsMasterRow);
                return rowWebContactsMasterRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebContactsMasterRow FindByWebMailIDUserNameEmail(long WebMailID, string UserName, string Email) {
                return ((WebContactsMasterRow)(this.Rows.Find(new object[] {
                            WebMailID,
                            UserName,
                            Email})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                WebContactsMasterDataTable cln = ((WebContactsMasterDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new WebContactsMasterDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnWebMailID = base.Columns["WebMailID"];
                this.columnUserName = base.Columns["UserName"];
                this.columnEmail = base.Columns["Email"];
                this.columnContactID = base.Columns["ContactID"];
                this.columnWebPage = base.Columns["WebPage"];
                this.columnPrivate = base.Columns["Private"];
                this.columnDescription = base.Columns["Description"];
                this.columnCategories = base.Columns["Categories"];
                this.columnPrefix = base.Columns["Prefix"];
                this.columnFirst_Name = base.Columns["First Name"];
                this.columnLast_Name = base.Columns["Last Name"];
                this.columnMiddle_Name = base.Columns["Middle Name"];
                this.columnSuffix = base.Columns["Suffix"];
                this.columnTitle = base.Columns["Title"];
                this.columnAccount_Name = base.Columns["Account Name"];
                this.columnDepartment = base.Columns["Department"];
                this.columnBizStreet = base.Columns["BizStreet"];
                this.columnBizStreet2 = base.Columns["BizStreet2"];
                this.columnBizStreet3 = base.Columns["BizStreet3"];
                this.columnBizCity = base.Columns["BizCity"];
                this._columnBizState_Province = base.Columns["BizState/Province"];
                this._columnBizZIP_Postal_Code = base.Columns["BizZIP/Postal Code"];
                this._columnBizCountry_Region = base.Columns["BizCountry/Region"];
                this.columnBusiness_Telephone = base.Columns["Business Telephone"];
                this.columnBusiness_Fax = base.Columns["Business Fax"];
                this.columnHome_Telephone = base.Columns["Home Telephone"];
                this.columnOther_Telephone = base.Columns["Other Telephone"];
                this.columnPrimary_Telephone = base.Columns["Primary Telephone"];
                this.columnPager_Telephone = base.Columns["Pager Telephone"];
                this.columnMobile_Telephone = base.Columns["Mobile Telephone"];
                this.columnHmeStreet = base.Columns["HmeStreet"];
                this.columnHmeStreet2 = base.Columns["HmeStreet2"];
                this.columnHmeStreet3 = base.Columns["HmeStreet3"];
                this._columnHmeZIP_Postal_Code = base.Columns["HmeZIP/Postal Code"];
                this._columnHmeState_Province = base.Columns["HmeState/Province"];
                this.columnHmeCity = base.Columns["HmeCity"];
                this._columnHmeCountry_Region = base.Columns["HmeCountry/Region"];
                this.columnBirthday = base.Columns["Birthday"];
                this.columnSpouse_Name = base.Columns["Spouse Name"];
                this.columnAnniversary = base.Columns["Anniversary"];
                this.columnProfession = base.Columns["Profession"];
                this.columnEmail2 = base.Columns["Email2"];
                this.columnEmail3 = base.Columns["Email3"];
                this.columnIM_Address = base.Columns["IM Address"];
                this.columnNickname = base.Columns["Nickname"];
                this.columnBusiness2_Telephone = base.Columns["Business2 Telephone"];
                this.columnHome2_Telephone = base.Columns["Home2 Telephone"];
                this.columnHome_Fax = base.Columns["Home Fax"];
                this.columnAssistant_Telephone = base.Columns["Assistant Telephone"];
                this.columnLast_Modification_Time = base.Columns["Last Modification Time"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnWebMailID = new global::System.Data.DataColumn("WebMailID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWebMailID);
                this.columnUserName = new global::System.Data.DataColumn("UserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserName);
                this.columnEmail = new global::System.Data.DataColumn("Email", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmail);
                this.columnContactID = new global::System.Data.DataColumn("ContactID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContactID);
                this.columnWebPage = new global::System.Data.DataColumn("WebPage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWebPage);
                this.columnPrivate = new global::System.Data.DataColumn("Private", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrivate);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnCategories = new global::System.Data.DataColumn("Categories", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategories);
                this.columnPrefix = new global::System.Data.DataColumn("Prefix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrefix);
                this.columnFirst_Name = new global::System.Data.DataColumn("First Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "First_Name");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "First_NameColumn");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnFirst_Name");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_UserColumnName", "First Name");
                base.Columns.Add(this.columnFirst_Name);
                this.columnLast_Name = new global::System.Data.DataColumn("Last Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Last_Name");
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Last_NameColumn");
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnLast_Name");
                this.columnLast_Name.ExtendedProperties.Add("Generator_UserColumnName", "Last Name");
                base.Columns.Add(this.columnLast_Name);
                this.columnMiddle_Name = new global::System.Data.DataColumn("Middle Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnMiddle_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Middle_Name");
                this.columnMiddle_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Middle_NameColumn");
                this.columnMiddle_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnMiddle_Name");
                this.columnMiddle_Name.ExtendedProperties.Add("Generator_UserColumnName", "Middle Name");
                base.Columns.Add(this.columnMiddle_Name);
                this.columnSuffix = new global::System.Data.DataColumn("Suffix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuffix);
                this.columnTitle = new global::System.Data.DataColumn("Title", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTitle);
                this.columnAccount_Name = new global::System.Data.DataColumn("Account Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnAccount_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Account_Name");
                this.columnAccount_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Account_NameColumn");
                this.columnAccount_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnAccount_Name");
                this.columnAccount_Name.ExtendedProperties.Add("Generator_UserColumnName", "Account Name");
                base.Columns.Add(this.columnAccount_Name);
                this.columnDepartment = new global::System.Data.DataColumn("Department", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepartment);
                this.columnBizStreet = new global::System.Data.DataColumn("BizStreet", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBizStreet);
                this.columnBizStreet2 = new global::System.Data.DataColumn("BizStreet2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBizStreet2);
                this.columnBizStreet3 = new global::System.Data.DataColumn("BizStreet3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBizStreet3);
                this.columnBizCity = new global::System.Data.DataColumn("BizCity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBizCity);
                this._columnBizState_Province = new global::System.Data.DataColumn("BizState/Province", typeof(string), null, global::System.Data.MappingType.Element);
                this._columnBizState_Province.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "_BizState_Province");
                this._columnBizState_Province.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "_BizState_ProvinceColumn");
                this._columnBizState_Province.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "_columnBizState_Province");
                this._columnBizState_Province.ExtendedProperties.Add("Generator_UserColumnName", "BizState/Province");
                base.Columns.Add(this._columnBizState_Province);
                this._columnBizZIP_Postal_Code = new global::System.Data.DataColumn("BizZIP/Postal Code", typeof(string), null, global::System.Data.MappingType.Element);
                this._columnBizZIP_Postal_Code.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "_BizZIP_Postal_Code");
                this._columnBizZIP_Postal_Code.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "_BizZIP_Postal_CodeColumn");
                this._columnBizZIP_Postal_Code.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "_columnBizZIP_Postal_Code");
                this._columnBizZIP_Postal_Code.ExtendedProperties.Add("Generator_UserColumnName", "BizZIP/Postal Code");
                base.Columns.Add(this._columnBizZIP_Postal_Code);
                this._columnBizCountry_Region = new global::System.Data.DataColumn("BizCountry/Region", typeof(string), null, global::System.Data.MappingType.Element);
                this._columnBizCountry_Region.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "_BizCountry_Region");
                this._columnBizCountry_Region.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "_BizCountry_RegionColumn");
                this._columnBizCountry_Region.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "_columnBizCountry_Region");
                this._columnBizCountry_Region.ExtendedProperties.Add("Generator_UserColumnName", "BizCountry/Region");
                base.Columns.Add(this._columnBizCountry_Region);
                this.columnBusiness_Telephone = new global::System.Data.DataColumn("Business Telephone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnBusiness_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Business_Telephone");
                this.columnBusiness_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Business_TelephoneColumn");
                this.columnBusiness_Telephone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnBusiness_Telephone");
                this.columnBusiness_Telephone.ExtendedProperties.Add("Generator_UserColumnName", "Business Telephone");
                base.Columns.Add(this.columnBusiness_Telephone);
                this.columnBusiness_Fax = new global::System.Data.DataColumn("Business Fax", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnBusiness_Fax.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Business_Fax");
                this.columnBusiness_Fax.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Business_FaxColumn");
                this.columnBusiness_Fax.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnBusiness_Fax");
                this.columnBusiness_Fax.ExtendedProperties.Add("Generator_UserColumnName", "Business Fax");
                base.Columns.Add(this.columnBusiness_Fax);
                this.columnHome_Telephone = new global::System.Data.DataColumn("Home Telephone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnHome_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Home_Telephone");
                this.columnHome_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Home_TelephoneColumn");
                this.columnHome_Telephone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnHome_Telephone");
                this.columnHome_Telephone.ExtendedProperties.Add("Generator_UserColumnName", "Home Telephone");
                base.Columns.Add(this.columnHome_Telephone);
                this.columnOther_Telephone = new global::System.Data.DataColumn("Other Telephone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnOther_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Other_Telephone");
                this.columnOther_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Other_TelephoneColumn");
                this.columnOther_Telephone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnOther_Telephone");
                this.columnOther_Telephone.ExtendedProperties.Add("Generator_UserColumnName", "Other Telephone");
                base.Columns.Add(this.columnOther_Telephone);
                this.columnPrimary_Telephone = new global::System.Data.DataColumn("Primary Telephone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnPrimary_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Primary_Telephone");
                this.columnPrimary_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Primary_TelephoneColumn");
                this.columnPrimary_Telephone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnPrimary_Telephone");
                this.columnPrimary_Telephone.ExtendedProperties.Add("Generator_UserColumnName", "Primary Telephone");
                base.Columns.Add(this.columnPrimary_Telephone);
                this.columnPager_Telephone = new global::System.Data.DataColumn("Pager Telephone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnPager_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Pager_Telephone");
                this.columnPager_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Pager_TelephoneColumn");
                this.columnPager_Telephone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnPager_Telephone");
                this.columnPager_Telephone.ExtendedProperties.Add("Generator_UserColumnName", "Pager Telephone");
                base.Columns.Add(this.columnPager_Telephone);
                this.columnMobile_Telephone = new global::System.Data.DataColumn("Mobile Telephone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnMobile_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Mobile_Telephone");
                this.columnMobile_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Mobile_TelephoneColumn");
                this.columnMobile_Telephone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnMobile_Telephone");
                this.columnMobile_Telephone.ExtendedProperties.Add("Generator_UserColumnName", "Mobile Telephone");
                base.Columns.Add(this.columnMobile_Telephone);
                this.columnHmeStreet = new global::System.Data.DataColumn("HmeStreet", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHmeStreet);
                this.columnHmeStreet2 = new global::System.Data.DataColumn("HmeStreet2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHmeStreet2);
                this.columnHmeStreet3 = new global::System.Data.DataColumn("HmeStreet3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHmeStreet3);
                this._columnHmeZIP_Postal_Code = new global::System.Data.DataColumn("HmeZIP/Postal Code", typeof(string), null, global::System.Data.MappingType.Element);
                this._columnHmeZIP_Postal_Code.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "_HmeZIP_Postal_Code");
                this._columnHmeZIP_Postal_Code.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "_HmeZIP_Postal_CodeColumn");
                this._columnHmeZIP_Postal_Code.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "_columnHmeZIP_Postal_Code");
                this._columnHmeZIP_Postal_Code.ExtendedProperties.Add("Generator_UserColumnName", "HmeZIP/Postal Code");
                base.Columns.Add(this._columnHmeZIP_Postal_Code);
                this._columnHmeState_Province = new global::System.Data.DataColumn("HmeState/Province", typeof(string), null, global::System.Data.MappingType.Element);
                this._columnHmeState_Province.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "_HmeState_Province");
                this._columnHmeState_Province.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "_HmeState_ProvinceColumn");
                this._columnHmeState_Province.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "_columnHmeState_Province");
                this._columnHmeState_Province.ExtendedProperties.Add("Generator_UserColumnName", "HmeState/Province");
                base.Columns.Add(this._columnHmeState_Province);
                this.columnHmeCity = new global::System.Data.DataColumn("HmeCity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHmeCity);
                this._columnHmeCountry_Region = new global::System.Data.DataColumn("HmeCountry/Region", typeof(string), null, global::System.Data.MappingType.Element);
                this._columnHmeCountry_Region.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "_HmeCountry_Region");
                this._columnHmeCountry_Region.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "_HmeCountry_RegionColumn");
                this._columnHmeCountry_Region.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "_columnHmeCountry_Region");
                this._columnHmeCountry_Region.ExtendedProperties.Add("Generator_UserColumnName", "HmeCountry/Region");
                base.Columns.Add(this._columnHmeCountry_Region);
                this.columnBirthday = new global::System.Data.DataColumn("Birthday", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBirthday);
                this.columnSpouse_Name = new global::System.Data.DataColumn("Spouse Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnSpouse_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Spouse_Name");
                this.columnSpouse_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Spouse_NameColumn");
                this.columnSpouse_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnSpouse_Name");
                this.columnSpouse_Name.ExtendedProperties.Add("Generator_UserColumnName", "Spouse Name");
                base.Columns.Add(this.columnSpouse_Name);
                this.columnAnniversary = new global::System.Data.DataColumn("Anniversary", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnniversary);
                this.columnProfession = new global::System.Data.DataColumn("Profession", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProfession);
                this.columnEmail2 = new global::System.Data.DataColumn("Email2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmail2);
                this.columnEmail3 = new global::System.Data.DataColumn("Email3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmail3);
                this.columnIM_Address = new global::System.Data.DataColumn("IM Address", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnIM_Address.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "IM_Address");
                this.columnIM_Address.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "IM_AddressColumn");
                this.columnIM_Address.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnIM_Address");
                this.columnIM_Address.ExtendedProperties.Add("Generator_UserColumnName", "IM Address");
                base.Columns.Add(this.columnIM_Address);
                this.columnNickname = new global::System.Data.DataColumn("Nickname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNickname);
                this.columnBusiness2_Telephone = new global::System.Data.DataColumn("Business2 Telephone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnBusiness2_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Business2_Telephone");
                this.columnBusiness2_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Business2_TelephoneColumn");
                this.columnBusiness2_Telephone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnBusiness2_Telephone");
                this.columnBusiness2_Telephone.ExtendedProperties.Add("Generator_UserColumnName", "Business2 Telephone");
                base.Columns.Add(this.columnBusiness2_Telephone);
                this.columnHome2_Telephone = new global::System.Data.DataColumn("Home2 Telephone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnHome2_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Home2_Telephone");
                this.columnHome2_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Home2_TelephoneColumn");
                this.columnHome2_Telephone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnHome2_Telephone");
                this.columnHome2_Telephone.ExtendedProperties.Add("Generator_UserColumnName", "Home2 Telephone");
                base.Columns.Add(this.columnHome2_Telephone);
                this.columnHome_Fax = new global::System.Data.DataColumn("Home Fax", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnHome_Fax.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Home_Fax");
                this.columnHome_Fax.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Home_FaxColumn");
                this.columnHome_Fax.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnHome_Fax");
                this.columnHome_Fax.ExtendedProperties.Add("Generator_UserColumnName", "Home Fax");
                base.Columns.Add(this.columnHome_Fax);
                this.columnAssistant_Telephone = new global::System.Data.DataColumn("Assistant Telephone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnAssistant_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Assistant_Telephone");
                this.columnAssistant_Telephone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Assistant_TelephoneColumn");
                this.columnAssistant_Telephone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnAssistant_Telephone");
                this.columnAssistant_Telephone.ExtendedProperties.Add("Generator_UserColumnName", "Assistant Telephone");
                base.Columns.Add(this.columnAssistant_Telephone);
                this.columnLast_Modification_Time = new global::System.Data.DataColumn("Last Modification Time", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                this.columnLast_Modification_Time.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Last_Modification_Time");
                this.columnLast_Modification_Time.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Last_Modification_TimeColumn");
                this.columnLast_Modification_Time.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnLast_Modification_Time");
                this.columnLast_Modification_Time.ExtendedProperties.Add("Generator_UserColumnName", "Last Modification Time");
                base.Columns.Add(this.columnLast_Modification_Time);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PK_WebContactsMaster", new global::System.Data.DataColumn[] {
                                this.columnWebMailID,
                                this.columnUserName,
                                this.columnEmail}, true));
                this.columnWebMailID.AllowDBNull = false;
                this.columnUserName.AllowDBNull = false;
                this.columnUserName.MaxLength = 255;
                this.columnEmail.AllowDBNull = false;
                this.columnEmail.MaxLength = 60;
                this.columnWebPage.MaxLength = 255;
                this.columnDescription.MaxLength = 1073741823;
                this.columnCategories.MaxLength = 255;
                this.columnPrefix.MaxLength = 20;
                this.columnFirst_Name.MaxLength = 20;
                this.columnLast_Name.MaxLength = 20;
                this.columnMiddle_Name.MaxLength = 20;
                this.columnSuffix.MaxLength = 20;
                this.columnTitle.MaxLength = 50;
                this.columnAccount_Name.MaxLength = 50;
                this.columnDepartment.MaxLength = 50;
                this.columnBizStreet.MaxLength = 50;
                this.columnBizStreet2.MaxLength = 50;
                this.columnBizStreet3.MaxLength = 50;
                this.columnBizCity.MaxLength = 50;
                this._columnBizState_Province.MaxLength = 50;
                this._columnBizZIP_Postal_Code.MaxLength = 50;
                this._columnBizCountry_Region.MaxLength = 50;
                this.columnBusiness_Telephone.MaxLength = 50;
                this.columnBusiness_Fax.MaxLength = 50;
                this.columnHome_Telephone.MaxLength = 50;
                this.columnOther_Telephone.MaxLength = 50;
                this.columnPrimary_Telephone.MaxLength = 50;
                this.columnPager_Telephone.MaxLength = 50;
                this.columnMobile_Telephone.MaxLength = 50;
                this.columnHmeStreet.MaxLength = 50;
                this.columnHmeStreet2.MaxLength = 50;
                this.columnHmeStreet3.MaxLength = 50;
                this._columnHmeZIP_Postal_Code.MaxLength = 50;
                this._columnHmeState_Province.MaxLength = 50;
                this.columnHmeCity.MaxLength = 50;
                this._columnHmeCountry_Region.MaxLength = 50;
                this.columnSpouse_Name.MaxLength = 50;
                this.columnProfession.MaxLength = 50;
                this.columnEmail2.MaxLength = 60;
                this.columnEmail3.MaxLength = 60;
                this.columnIM_Address.MaxLength = 50;
                this.columnNickname.MaxLength = 50;
                this.columnBusiness2_Telephone.MaxLength = 50;
                this.columnHome2_Telephone.MaxLength = 50;
                this.columnHome_Fax.MaxLength = 50;
                this.columnAssistant_Telephone.MaxLength = 50;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebContactsMasterRow NewWebContactsMasterRow() {
                return ((WebContactsMasterRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WebContactsMasterRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(WebContactsMasterRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.WebContactsMasterRowChanged != null)) {
                    this.WebContactsMasterRowChanged(this, new WebContactsMasterRowChangeEvent(((WebContactsMasterRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.WebContactsMasterRowChanging != null)) {
                    this.WebContactsMasterRowChanging(this, new WebContactsMasterRowChangeEvent(((WebContactsMasterRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.WebContactsMasterRowDeleted != null)) {
                    this.WebContactsMasterRowDeleted(this, new WebContactsMasterRowChangeEvent(((WebContactsMasterRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.WebContactsMasterRowDeleting != null)) {
                    this.WebContactsMasterRowDeleting(this, new WebContactsMasterRowChangeEvent(((WebContactsMasterRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveWebContactsMasterRow(WebContactsMasterRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                WebSyncContactsMasterDataSet ds = new WebSyncContactsMasterDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "WebContactsMasterDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class WebContactsMasterRow : global::System.Data.DataRow {
            
            private WebContactsMasterDataTable tableWebContactsMaster;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WebContactsMasterRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWebContactsMaster = ((WebContactsMasterDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long WebMailID {
                get {
                    return ((long)(this[this.tableWebContactsMaster.WebMailIDColumn]));
                }
                set {
                    this[this.tableWebContactsMaster.WebMailIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserName {
                get {
                    return ((string)(this[this.tableWebContactsMaster.UserNameColumn]));
                }
                set {
                    this[this.tableWebContactsMaster.UserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Email {
                get {
                    return ((string)(this[this.tableWebContactsMaster.EmailColumn]));
                }
                set {
                    this[this.tableWebContactsMaster.EmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ContactID {
                get {
                    try {
                        return ((long)(this[this.tableWebContactsMaster.ContactIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ContactID\' in table \'WebContactsMaster\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWebContactsMaster.ContactIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WebPage {
                get {
                    if (this.IsWebPageNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.WebPageColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.WebPageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Private {
                get {
                    try {
                        return ((bool)(this[this.tableWebContactsMaster.PrivateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Private\' in table \'WebContactsMaster\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWebContactsMaster.PrivateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    if (this.IsDescriptionNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.DescriptionColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Categories {
                get {
                    if (this.IsCategoriesNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.CategoriesColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.CategoriesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Prefix {
                get {
                    if (this.IsPrefixNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.PrefixColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.PrefixColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string First_Name {
                get {
                    if (this.IsFirst_NameNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.First_NameColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.First_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Last_Name {
                get {
                    if (this.IsLast_NameNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Last_NameColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Last_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Middle_Name {
                get {
                    if (this.IsMiddle_NameNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Middle_NameColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Middle_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Suffix {
                get {
                    if (this.IsSuffixNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.SuffixColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.SuffixColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Title {
                get {
                    if (this.IsTitleNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.TitleColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.TitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Account_Name {
                get {
                    if (this.IsAccount_NameNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Account_NameColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Account_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Department {
                get {
                    if (this.IsDepartmentNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.DepartmentColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.DepartmentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BizStreet {
                get {
                    if (this.IsBizStreetNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.BizStreetColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.BizStreetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BizStreet2 {
                get {
                    if (this.IsBizStreet2Null()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.BizStreet2Column]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.BizStreet2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BizStreet3 {
                get {
                    if (this.IsBizStreet3Null()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.BizStreet3Column]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.BizStreet3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BizCity {
                get {
                    if (this.IsBizCityNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.BizCityColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.BizCityColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _BizState_Province {
                get {
                    if (this.Is_BizState_ProvinceNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster._BizState_ProvinceColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster._BizState_ProvinceColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _BizZIP_Postal_Code {
                get {
                    if (this.Is_BizZIP_Postal_CodeNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster._BizZIP_Postal_CodeColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster._BizZIP_Postal_CodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _BizCountry_Region {
                get {
                    if (this.Is_BizCountry_RegionNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster._BizCountry_RegionColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster._BizCountry_RegionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Business_Telephone {
                get {
                    if (this.IsBusiness_TelephoneNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Business_TelephoneColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Business_TelephoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Business_Fax {
                get {
                    if (this.IsBusiness_FaxNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Business_FaxColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Business_FaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Home_Telephone {
                get {
                    if (this.IsHome_TelephoneNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Home_TelephoneColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Home_TelephoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Other_Telephone {
                get {
                    if (this.IsOther_TelephoneNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Other_TelephoneColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Other_TelephoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Primary_Telephone {
                get {
                    if (this.IsPrimary_TelephoneNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Primary_TelephoneColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Primary_TelephoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Pager_Telephone {
                get {
                    if (this.IsPager_TelephoneNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Pager_TelephoneColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Pager_TelephoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Mobile_Telephone {
                get {
                    if (this.IsMobile_TelephoneNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Mobile_TelephoneColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Mobile_TelephoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HmeStreet {
                get {
                    if (this.IsHmeStreetNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.HmeStreetColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.HmeStreetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HmeStreet2 {
                get {
                    if (this.IsHmeStreet2Null()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.HmeStreet2Column]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.HmeStreet2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HmeStreet3 {
                get {
                    if (this.IsHmeStreet3Null()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.HmeStreet3Column]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.HmeStreet3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _HmeZIP_Postal_Code {
                get {
                    if (this.Is_HmeZIP_Postal_CodeNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster._HmeZIP_Postal_CodeColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster._HmeZIP_Postal_CodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _HmeState_Province {
                get {
                    if (this.Is_HmeState_ProvinceNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster._HmeState_ProvinceColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster._HmeState_ProvinceColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HmeCity {
                get {
                    if (this.IsHmeCityNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.HmeCityColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.HmeCityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string _HmeCountry_Region {
                get {
                    if (this.Is_HmeCountry_RegionNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster._HmeCountry_RegionColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster._HmeCountry_RegionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Birthday {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableWebContactsMaster.BirthdayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Birthday\' in table \'WebContactsMaster\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWebContactsMaster.BirthdayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Spouse_Name {
                get {
                    if (this.IsSpouse_NameNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Spouse_NameColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Spouse_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Anniversary {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableWebContactsMaster.AnniversaryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Anniversary\' in table \'WebContactsMaster\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWebContactsMaster.AnniversaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Profession {
                get {
                    if (this.IsProfessionNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.ProfessionColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.ProfessionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Email2 {
                get {
                    if (this.IsEmail2Null()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Email2Column]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Email2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Email3 {
                get {
                    if (this.IsEmail3Null()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Email3Column]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Email3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IM_Address {
                get {
                    if (this.IsIM_AddressNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.IM_AddressColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.IM_AddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Nickname {
                get {
                    if (this.IsNicknameNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.NicknameColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.NicknameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Business2_Telephone {
                get {
                    if (this.IsBusiness2_TelephoneNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Business2_TelephoneColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Business2_TelephoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Home2_Telephone {
                get {
                    if (this.IsHome2_TelephoneNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Home2_TelephoneColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Home2_TelephoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Home_Fax {
                get {
                    if (this.IsHome_FaxNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Home_FaxColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Home_FaxColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Assistant_Telephone {
                get {
                    if (this.IsAssistant_TelephoneNull()) {
                        return null;
                    }
                    else {
                        return ((string)(this[this.tableWebContactsMaster.Assistant_TelephoneColumn]));
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Assistant_TelephoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modification_Time {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableWebContactsMaster.Last_Modification_TimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Last Modification Time\' in table \'WebContactsMaster\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableWebContactsMaster.Last_Modification_TimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsContactIDNull() {
                return this.IsNull(this.tableWebContactsMaster.ContactIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetContactIDNull() {
                this[this.tableWebContactsMaster.ContactIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWebPageNull() {
                return this.IsNull(this.tableWebContactsMaster.WebPageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWebPageNull() {
                this[this.tableWebContactsMaster.WebPageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrivateNull() {
                return this.IsNull(this.tableWebContactsMaster.PrivateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrivateNull() {
                this[this.tableWebContactsMaster.PrivateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableWebContactsMaster.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableWebContactsMaster.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCategoriesNull() {
                return this.IsNull(this.tableWebContactsMaster.CategoriesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCategoriesNull() {
                this[this.tableWebContactsMaster.CategoriesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrefixNull() {
                return this.IsNull(this.tableWebContactsMaster.PrefixColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrefixNull() {
                this[this.tableWebContactsMaster.PrefixColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFirst_NameNull() {
                return this.IsNull(this.tableWebContactsMaster.First_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFirst_NameNull() {
                this[this.tableWebContactsMaster.First_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLast_NameNull() {
                return this.IsNull(this.tableWebContactsMaster.Last_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLast_NameNull() {
                this[this.tableWebContactsMaster.Last_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMiddle_NameNull() {
                return this.IsNull(this.tableWebContactsMaster.Middle_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMiddle_NameNull() {
                this[this.tableWebContactsMaster.Middle_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSuffixNull() {
                return this.IsNull(this.tableWebContactsMaster.SuffixColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSuffixNull() {
                this[this.tableWebContactsMaster.SuffixColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTitleNull() {
                return this.IsNull(this.tableWebContactsMaster.TitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTitleNull() {
                this[this.tableWebContactsMaster.TitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccount_NameNull() {
                return this.IsNull(this.tableWebContactsMaster.Account_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccount_NameNull() {
                this[this.tableWebContactsMaster.Account_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepartmentNull() {
                return this.IsNull(this.tableWebContactsMaster.DepartmentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepartmentNull() {
                this[this.tableWebContactsMaster.DepartmentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBizStreetNull() {
                return this.IsNull(this.tableWebContactsMaster.BizStreetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBizStreetNull() {
                this[this.tableWebContactsMaster.BizStreetColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBizStreet2Null() {
                return this.IsNull(this.tableWebContactsMaster.BizStreet2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBizStreet2Null() {
                this[this.tableWebContactsMaster.BizStreet2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBizStreet3Null() {
                return this.IsNull(this.tableWebContactsMaster.BizStreet3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBizStreet3Null() {
                this[this.tableWebContactsMaster.BizStreet3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBizCityNull() {
                return this.IsNull(this.tableWebContactsMaster.BizCityColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBizCityNull() {
                this[this.tableWebContactsMaster.BizCityColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_BizState_ProvinceNull() {
                return this.IsNull(this.tableWebContactsMaster._BizState_ProvinceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_BizState_ProvinceNull() {
                this[this.tableWebContactsMaster._BizState_ProvinceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_BizZIP_Postal_CodeNull() {
                return this.IsNull(this.tableWebContactsMaster._BizZIP_Postal_CodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_BizZIP_Postal_CodeNull() {
                this[this.tableWebContactsMaster._BizZIP_Postal_CodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_BizCountry_RegionNull() {
                return this.IsNull(this.tableWebContactsMaster._BizCountry_RegionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_BizCountry_RegionNull() {
                this[this.tableWebContactsMaster._BizCountry_RegionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBusiness_TelephoneNull() {
                return this.IsNull(this.tableWebContactsMaster.Business_TelephoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBusiness_TelephoneNull() {
                this[this.tableWebContactsMaster.Business_TelephoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBusiness_FaxNull() {
                return this.IsNull(this.tableWebContactsMaster.Business_FaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBusiness_FaxNull() {
                this[this.tableWebContactsMaster.Business_FaxColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHome_TelephoneNull() {
                return this.IsNull(this.tableWebContactsMaster.Home_TelephoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHome_TelephoneNull() {
                this[this.tableWebContactsMaster.Home_TelephoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOther_TelephoneNull() {
                return this.IsNull(this.tableWebContactsMaster.Other_TelephoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOther_TelephoneNull() {
                this[this.tableWebContactsMaster.Other_TelephoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrimary_TelephoneNull() {
                return this.IsNull(this.tableWebContactsMaster.Primary_TelephoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrimary_TelephoneNull() {
                this[this.tableWebContactsMaster.Primary_TelephoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPager_TelephoneNull() {
                return this.IsNull(this.tableWebContactsMaster.Pager_TelephoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPager_TelephoneNull() {
                this[this.tableWebContactsMaster.Pager_TelephoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMobile_TelephoneNull() {
                return this.IsNull(this.tableWebContactsMaster.Mobile_TelephoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMobile_TelephoneNull() {
                this[this.tableWebContactsMaster.Mobile_TelephoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHmeStreetNull() {
                return this.IsNull(this.tableWebContactsMaster.HmeStreetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHmeStreetNull() {
                this[this.tableWebContactsMaster.HmeStreetColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHmeStreet2Null() {
                return this.IsNull(this.tableWebContactsMaster.HmeStreet2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHmeStreet2Null() {
                this[this.tableWebContactsMaster.HmeStreet2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHmeStreet3Null() {
                return this.IsNull(this.tableWebContactsMaster.HmeStreet3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHmeStreet3Null() {
                this[this.tableWebContactsMaster.HmeStreet3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_HmeZIP_Postal_CodeNull() {
                return this.IsNull(this.tableWebContactsMaster._HmeZIP_Postal_CodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_HmeZIP_Postal_CodeNull() {
                this[this.tableWebContactsMaster._HmeZIP_Postal_CodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_HmeState_ProvinceNull() {
                return this.IsNull(this.tableWebContactsMaster._HmeState_ProvinceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_HmeState_ProvinceNull() {
                this[this.tableWebContactsMaster._HmeState_ProvinceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHmeCityNull() {
                return this.IsNull(this.tableWebContactsMaster.HmeCityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHmeCityNull() {
                this[this.tableWebContactsMaster.HmeCityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Is_HmeCountry_RegionNull() {
                return this.IsNull(this.tableWebContactsMaster._HmeCountry_RegionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Set_HmeCountry_RegionNull() {
                this[this.tableWebContactsMaster._HmeCountry_RegionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBirthdayNull() {
                return this.IsNull(this.tableWebContactsMaster.BirthdayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBirthdayNull() {
                this[this.tableWebContactsMaster.BirthdayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSpouse_NameNull() {
                return this.IsNull(this.tableWebContactsMaster.Spouse_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSpouse_NameNull() {
                this[this.tableWebContactsMaster.Spouse_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAnniversaryNull() {
                return this.IsNull(this.tableWebContactsMaster.AnniversaryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAnniversaryNull() {
                this[this.tableWebContactsMaster.AnniversaryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProfessionNull() {
                return this.IsNull(this.tableWebContactsMaster.ProfessionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfessionNull() {
                this[this.tableWebContactsMaster.ProfessionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmail2Null() {
                return this.IsNull(this.tableWebContactsMaster.Email2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmail2Null() {
                this[this.tableWebContactsMaster.Email2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmail3Null() {
                return this.IsNull(this.tableWebContactsMaster.Email3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmail3Null() {
                this[this.tableWebContactsMaster.Email3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIM_AddressNull() {
                return this.IsNull(this.tableWebContactsMaster.IM_AddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIM_AddressNull() {
                this[this.tableWebContactsMaster.IM_AddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNicknameNull() {
                return this.IsNull(this.tableWebContactsMaster.NicknameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNicknameNull() {
                this[this.tableWebContactsMaster.NicknameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBusiness2_TelephoneNull() {
                return this.IsNull(this.tableWebContactsMaster.Business2_TelephoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBusiness2_TelephoneNull() {
                this[this.tableWebContactsMaster.Business2_TelephoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHome2_TelephoneNull() {
                return this.IsNull(this.tableWebContactsMaster.Home2_TelephoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHome2_TelephoneNull() {
                this[this.tableWebContactsMaster.Home2_TelephoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHome_FaxNull() {
                return this.IsNull(this.tableWebContactsMaster.Home_FaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHome_FaxNull() {
                this[this.tableWebContactsMaster.Home_FaxColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAssistant_TelephoneNull() {
                return this.IsNull(this.tableWebContactsMaster.Assistant_TelephoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAssistant_TelephoneNull() {
                this[this.tableWebContactsMaster.Assistant_TelephoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLast_Modification_TimeNull() {
                return this.IsNull(this.tableWebContactsMaster.Last_Modification_TimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLast_Modification_TimeNull() {
                this[this.tableWebContactsMaster.Last_Modification_TimeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class WebContactsMasterRowChangeEvent : global::System.EventArgs {
            
            private WebContactsMasterRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebContactsMasterRowChangeEvent(WebContactsMasterRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WebContactsMasterRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void WebContactsMasterRowChangeEventHandler(object sender, WebContactsMasterRowChangeEvent e);
    }
}

#pragma warning restore 1591
