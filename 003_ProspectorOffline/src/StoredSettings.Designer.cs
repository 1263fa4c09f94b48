namespace ProspectorOffline {
    using System;


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("StoredSettings")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class StoredSettings : global::System.Data.DataSet {
        
        private settingsDataTable tablesettings;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public StoredSettings() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected StoredSettings(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
                if ((ds.Tables["settings"] != null)) {
                    base.Tables.Add(new settingsDataTable(ds.Tables["settings"]));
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
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public settingsDataTable settings {
            get {
                return this.tablesettings;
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
            StoredSettings cln = ((StoredSettings)(base.Clone()));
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
                if ((ds.Tables["settings"] != null)) {
                    base.Tables.Add(new settingsDataTable(ds.Tables["settings"]));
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
            this.tablesettings = ((settingsDataTable)(base.Tables["settings"]));
            if ((initTable == true)) {
                if ((this.tablesettings != null)) {
                    this.tablesettings.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "StoredSettings";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/StoredSettings.xsd";
            this.Locale = new global::System.Globalization.CultureInfo("");
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tablesettings = new settingsDataTable();
            base.Tables.Add(this.tablesettings);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializesettings() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            StoredSettings ds = new StoredSettings();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void settingsRowChangeEventHandler(object sender, settingsRowChangeEvent e);
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class settingsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnUserID;
            
            private global::System.Data.DataColumn columnLicenseID;
            
            private global::System.Data.DataColumn columnCustomProducts;

            private global::System.Data.DataColumn columnOutlookCalendar;

            private global::System.Data.DataColumn columnAttachments;
            
            private global::System.Data.DataColumn columnVersion;

            private global::System.Data.DataColumn columnOutlookContacts;
            
            private global::System.Data.DataColumn columnContactsOnly;
            
            private global::System.Data.DataColumn columnLinkAvailable;
            
            private global::System.Data.DataColumn columnCustomerService;
            
            private global::System.Data.DataColumn columnAccounting;

            private global::System.Data.DataColumn columnAccountingAccess;

            private global::System.Data.DataColumn columnColorBackHome;
            
            private global::System.Data.DataColumn columnColorBackContact;
            
            private global::System.Data.DataColumn columnColorBackOrder;
            
            private global::System.Data.DataColumn columnColorBackCase;
            
            private global::System.Data.DataColumn columnColorBackCalendar;
            
            private global::System.Data.DataColumn columnTranslationID;
            
            private global::System.Data.DataColumn columnPassword;
            
            private global::System.Data.DataColumn columnSavePassword;
            
            private global::System.Data.DataColumn columnOrder_Columns;
            
            private global::System.Data.DataColumn columnOrder_CF;
            
            private global::System.Data.DataColumn columnOrder_CF2;
            
            private global::System.Data.DataColumn columnCase_Columns;
            
            private global::System.Data.DataColumn columnCase_CF;

            private global::System.Data.DataColumn columnCase_CF2;

            private global::System.Data.DataColumn columnContact_Columns;

            private global::System.Data.DataColumn columnContact_CF;

            private global::System.Data.DataColumn columnContact_CF2;

            private global::System.Data.DataColumn columnOrder_Item_Columns;

            private global::System.Data.DataColumn columnOrder_Item_CF;

            private global::System.Data.DataColumn columnCase_Item_Columns;

            private global::System.Data.DataColumn columnCase_Item_CF;
            
            private global::System.Data.DataColumn columnSalesLocationsID;

            private global::System.Data.DataColumn columnSyncID;
            
            private global::System.Data.DataColumn columnDefaultContactFolderID;
            
            private global::System.Data.DataColumn columnContactEntryID;
            
            private global::System.Data.DataColumn columnCategoryUnassigned;
            
            private global::System.Data.DataColumn columnMaxRequestLength;
            
            private global::System.Data.DataColumn columnProxyServer;
            
            private global::System.Data.DataColumn columnProxyServerAddress;
            
            private global::System.Data.DataColumn columnProxyServerAddressSecure;
            
            private global::System.Data.DataColumn columnOfflineURL;

            private global::System.Data.DataColumn columnUpgradeURL;

            private settingsRowChangeEventHandler settingsRowChangingHandler;

            private settingsRowChangeEventHandler settingsRowChangedHandler;

            private settingsRowChangeEventHandler settingsRowDeletingHandler;

            private settingsRowChangeEventHandler settingsRowDeletedHandler;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public settingsDataTable() {
                this.TableName = "settings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal settingsDataTable(global::System.Data.DataTable table) {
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
            protected settingsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserIDColumn {
                get {
                    return this.columnUserID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LicenseIDColumn {
                get {
                    return this.columnLicenseID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CustomProductsColumn {
                get {
                    return this.columnCustomProducts;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlookCalendarColumn {
                get {
                    return this.columnOutlookCalendar;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AttachmentsColumn {
                get {
                    return this.columnAttachments;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VersionColumn {
                get {
                    return this.columnVersion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OutlookContactsColumn {
                get {
                    return this.columnOutlookContacts;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContactsOnlyColumn {
                get {
                    return this.columnContactsOnly;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LinkAvailableColumn {
                get {
                    return this.columnLinkAvailable;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CustomerServiceColumn {
                get {
                    return this.columnCustomerService;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccountingColumn {
                get {
                    return this.columnAccounting;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccountingAccessColumn {
                get {
                    return this.columnAccountingAccess;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColorBackHomeColumn {
                get {
                    return this.columnColorBackHome;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColorBackContactColumn {
                get {
                    return this.columnColorBackContact;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColorBackOrderColumn {
                get {
                    return this.columnColorBackOrder;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColorBackCaseColumn {
                get {
                    return this.columnColorBackCase;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ColorBackCalendarColumn {
                get {
                    return this.columnColorBackCalendar;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TranslationIDColumn {
                get {
                    return this.columnTranslationID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PasswordColumn {
                get {
                    return this.columnPassword;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SavePasswordColumn {
                get {
                    return this.columnSavePassword;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Order_ColumnsColumn {
                get {
                    return this.columnOrder_Columns;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Order_CFColumn {
                get {
                    return this.columnOrder_CF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Order_CF2Column {
                get {
                    return this.columnOrder_CF2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Case_ColumnsColumn {
                get {
                    return this.columnCase_Columns;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Case_CFColumn {
                get {
                    return this.columnCase_CF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Case_CF2Column {
                get {
                    return this.columnCase_CF2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Contact_ColumnsColumn {
                get {
                    return this.columnContact_Columns;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Contact_CFColumn {
                get {
                    return this.columnContact_CF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Contact_CF2Column {
                get {
                    return this.columnContact_CF2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Order_Item_ColumnsColumn {
                get {
                    return this.columnOrder_Item_Columns;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Order_Item_CFColumn {
                get {
                    return this.columnOrder_Item_CF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Case_Item_ColumnsColumn {
                get {
                    return this.columnCase_Item_Columns;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Case_Item_CFColumn {
                get {
                    return this.columnCase_Item_CF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SalesLocationsIDColumn {
                get {
                    return this.columnSalesLocationsID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SyncIDColumn {
                get {
                    return this.columnSyncID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DefaultContactFolderIDColumn {
                get {
                    return this.columnDefaultContactFolderID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContactEntryIDColumn {
                get {
                    return this.columnContactEntryID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CategoryUnassignedColumn {
                get {
                    return this.columnCategoryUnassigned;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MaxRequestLengthColumn {
                get {
                    return this.columnMaxRequestLength;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProxyServerColumn {
                get {
                    return this.columnProxyServer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProxyServerAddressColumn {
                get {
                    return this.columnProxyServerAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProxyServerAddressSecureColumn {
                get {
                    return this.columnProxyServerAddressSecure;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OfflineURLColumn {
                get {
                    return this.columnOfflineURL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UpgradeURLColumn {
                get {
                    return this.columnUpgradeURL;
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
            public settingsRow this[int index] {
                get {
                    return ((settingsRow)(this.Rows[index]));
                }
            }

            public event settingsRowChangeEventHandler settingsRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.settingsRowChangingHandler = ((settingsRowChangeEventHandler)(global::System.Delegate.Combine(this.settingsRowChangingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.settingsRowChangingHandler = ((settingsRowChangeEventHandler)(global::System.Delegate.Remove(this.settingsRowChangingHandler, value)));
                }
            }
            
            public event settingsRowChangeEventHandler settingsRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.settingsRowChangedHandler = ((settingsRowChangeEventHandler)(global::System.Delegate.Combine(this.settingsRowChangedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.settingsRowChangedHandler = ((settingsRowChangeEventHandler)(global::System.Delegate.Remove(this.settingsRowChangedHandler, value)));
                }
            }
            
            public event settingsRowChangeEventHandler settingsRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.settingsRowDeletingHandler = ((settingsRowChangeEventHandler)(global::System.Delegate.Combine(this.settingsRowDeletingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.settingsRowDeletingHandler = ((settingsRowChangeEventHandler)(global::System.Delegate.Remove(this.settingsRowDeletingHandler, value)));
                }
            }
            
            public event settingsRowChangeEventHandler settingsRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.settingsRowDeletedHandler = ((settingsRowChangeEventHandler)(global::System.Delegate.Combine(this.settingsRowDeletedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.settingsRowDeletedHandler = ((settingsRowChangeEventHandler)(global::System.Delegate.Remove(this.settingsRowDeletedHandler, value)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddsettingsRow(settingsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public settingsRow AddsettingsRow(long UserID, long LicenseID, bool CustomProducts, bool OutlookCalendar, bool Attachments, string Version, bool OutlookContacts, bool ContactsOnly, bool LinkAvailable, bool CustomerService, bool Accounting, int AccountingAccess, string ColorBackHome, string ColorBackContact, string ColorBackOrder, string ColorBackCase, string ColorBackCalendar, long TranslationID, string Password, bool SavePassword, string Order_Columns, string Order_CF, string Order_CF2, string Case_Columns, string Case_CF, string Case_CF2, string Contact_Columns, string Contact_CF, string Contact_CF2, string Order_Item_Columns, string Order_Item_CF, string Case_Item_Columns, string Case_Item_CF, long SalesLocationsID, long SyncID, long DefaultContactFolderID, string ContactEntryID, bool CategoryUnassigned, int MaxRequestLength, bool ProxyServer, string ProxyServerAddress, string ProxyServerAddressSecure, string OfflineURL, string UpgradeURL) {
                settingsRow rowsettingsRow = ((settingsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        UserID,
                        LicenseID,
                        CustomProducts,
                        OutlookCalendar,
                        Attachments,
                        Version,
                        OutlookContacts,
                        ContactsOnly,
                        LinkAvailable,
                        CustomerService,
                        Accounting,
                        AccountingAccess,
                        ColorBackHome,
                        ColorBackContact,
                        ColorBackOrder,
                        ColorBackCase,
                        ColorBackCalendar,
                        TranslationID,
                        Password,
                        SavePassword,
                        Order_Columns,
                        Order_CF,
                        Order_CF2,
                        Case_Columns,
                        Case_CF,
                        Case_CF2,
                        Contact_Columns,
                        Contact_CF,
                        Contact_CF2,
                        Order_Item_Columns,
                        Order_Item_CF,
                        Case_Item_Columns,
                        Case_Item_CF,
                        SalesLocationsID,
                        SyncID,
                        DefaultContactFolderID,
                        ContactEntryID,
                        CategoryUnassigned,
                        MaxRequestLength,
                        ProxyServer,
                        ProxyServerAddress,
                        ProxyServerAddressSecure,
                        OfflineURL,
                        UpgradeURL};
                rowsettingsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowsettingsRow);
                return rowsettingsRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                settingsDataTable cln = ((settingsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new settingsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnUserID = base.Columns["UserID"];
                this.columnLicenseID = base.Columns["LicenseID"];
                this.columnCustomProducts = base.Columns["CustomProducts"];
                this.columnOutlookCalendar = base.Columns["OutlookCalendar"];
                this.columnAttachments = base.Columns["Attachments"];
                this.columnVersion = base.Columns["Version"];
                this.columnOutlookContacts = base.Columns["OutlookContacts"];
                this.columnContactsOnly = base.Columns["ContactsOnly"];
                this.columnLinkAvailable = base.Columns["LinkAvailable"];
                this.columnCustomerService = base.Columns["CustomerService"];
                this.columnAccounting = base.Columns["Accounting"];
                this.columnAccountingAccess = base.Columns["AccountingAccess"];
                this.columnColorBackHome = base.Columns["ColorBackHome"];
                this.columnColorBackContact = base.Columns["ColorBackContact"];
                this.columnColorBackOrder = base.Columns["ColorBackOrder"];
                this.columnColorBackCase = base.Columns["ColorBackCase"];
                this.columnColorBackCalendar = base.Columns["ColorBackCalendar"];
                this.columnTranslationID = base.Columns["TranslationID"];
                this.columnPassword = base.Columns["Password"];
                this.columnSavePassword = base.Columns["SavePassword"];
                this.columnOrder_Columns = base.Columns["Order Columns"];
                this.columnOrder_CF = base.Columns["Order CF"];
                this.columnOrder_CF2 = base.Columns["Order CF2"];
                this.columnCase_Columns = base.Columns["Case Columns"];
                this.columnCase_CF = base.Columns["Case CF"];
                this.columnCase_CF2 = base.Columns["Case CF2"];
                this.columnContact_Columns = base.Columns["Contact Columns"];
                this.columnContact_CF = base.Columns["Contact CF"];
                this.columnContact_CF2 = base.Columns["Contact CF2"];
                this.columnOrder_Item_Columns = base.Columns["Order Item Columns"];
                this.columnOrder_Item_CF = base.Columns["Order Item CF"];
                this.columnCase_Item_Columns = base.Columns["Case Item Columns"];
                this.columnCase_Item_CF = base.Columns["Case Item CF"];
                this.columnSalesLocationsID = base.Columns["SalesLocationsID"];
                this.columnSyncID = base.Columns["SyncID"];
                this.columnDefaultContactFolderID = base.Columns["DefaultContactFolderID"];
                this.columnContactEntryID = base.Columns["ContactEntryID"];
                this.columnCategoryUnassigned = base.Columns["CategoryUnassigned"];
                this.columnMaxRequestLength = base.Columns["MaxRequestLength"];
                this.columnProxyServer = base.Columns["ProxyServer"];
                this.columnProxyServerAddress = base.Columns["ProxyServerAddress"];
                this.columnProxyServerAddressSecure = base.Columns["ProxyServerAddressSecure"];
                this.columnOfflineURL = base.Columns["OfflineURL"];
                this.columnUpgradeURL = base.Columns["UpgradeURL"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnUserID = new global::System.Data.DataColumn("UserID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserID);
                this.columnLicenseID = new global::System.Data.DataColumn("LicenseID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLicenseID);
                this.columnCustomProducts = new global::System.Data.DataColumn("CustomProducts", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomProducts);
                this.columnOutlookCalendar = new global::System.Data.DataColumn("OutlookCalendar", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlookCalendar);
                this.columnAttachments = new global::System.Data.DataColumn("Attachments", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAttachments);
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.columnOutlookContacts = new global::System.Data.DataColumn("OutlookContacts", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOutlookContacts);
                this.columnContactsOnly = new global::System.Data.DataColumn("ContactsOnly", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContactsOnly);
                this.columnLinkAvailable = new global::System.Data.DataColumn("LinkAvailable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLinkAvailable);
                this.columnCustomerService = new global::System.Data.DataColumn("CustomerService", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCustomerService);
                this.columnAccounting = new global::System.Data.DataColumn("Accounting", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccounting);
                this.columnAccountingAccess = new global::System.Data.DataColumn("AccountingAccess", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccountingAccess);
                this.columnColorBackHome = new global::System.Data.DataColumn("ColorBackHome", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColorBackHome);
                this.columnColorBackContact = new global::System.Data.DataColumn("ColorBackContact", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColorBackContact);
                this.columnColorBackOrder = new global::System.Data.DataColumn("ColorBackOrder", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColorBackOrder);
                this.columnColorBackCase = new global::System.Data.DataColumn("ColorBackCase", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColorBackCase);
                this.columnColorBackCalendar = new global::System.Data.DataColumn("ColorBackCalendar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnColorBackCalendar);
                this.columnTranslationID = new global::System.Data.DataColumn("TranslationID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTranslationID);
                this.columnPassword = new global::System.Data.DataColumn("Password", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPassword);
                this.columnSavePassword = new global::System.Data.DataColumn("SavePassword", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSavePassword);
                this.columnOrder_Columns = new global::System.Data.DataColumn("Order Columns", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnOrder_Columns.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Order_Columns");
                this.columnOrder_Columns.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Order_ColumnsColumn");
                this.columnOrder_Columns.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnOrder_Columns");
                this.columnOrder_Columns.ExtendedProperties.Add("Generator_UserColumnName", "Order Columns");
                base.Columns.Add(this.columnOrder_Columns);
                this.columnOrder_CF = new global::System.Data.DataColumn("Order CF", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnOrder_CF.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Order_CF");
                this.columnOrder_CF.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Order_CFColumn");
                this.columnOrder_CF.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnOrder_CF");
                this.columnOrder_CF.ExtendedProperties.Add("Generator_UserColumnName", "Order CF");
                base.Columns.Add(this.columnOrder_CF);
                this.columnOrder_CF2 = new global::System.Data.DataColumn("Order CF2", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnOrder_CF2.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Order_CF2");
                this.columnOrder_CF2.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Order_CF2Column");
                this.columnOrder_CF2.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnOrder_CF2");
                this.columnOrder_CF2.ExtendedProperties.Add("Generator_UserColumnName", "Order CF2");
                base.Columns.Add(this.columnOrder_CF2);
                this.columnCase_Columns = new global::System.Data.DataColumn("Case Columns", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnCase_Columns.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Case_Columns");
                this.columnCase_Columns.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Case_ColumnsColumn");
                this.columnCase_Columns.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnCase_Columns");
                this.columnCase_Columns.ExtendedProperties.Add("Generator_UserColumnName", "Case Columns");
                base.Columns.Add(this.columnCase_Columns);
                this.columnCase_CF = new global::System.Data.DataColumn("Case CF", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnCase_CF.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Case_CF");
                this.columnCase_CF.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Case_CFColumn");
                this.columnCase_CF.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnCase_CF");
                this.columnCase_CF.ExtendedProperties.Add("Generator_UserColumnName", "Case CF");
                base.Columns.Add(this.columnCase_CF);
                this.columnCase_CF2 = new global::System.Data.DataColumn("Case CF2", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnCase_CF2.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Case_CF2");
                this.columnCase_CF2.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Case_CF2Column");
                this.columnCase_CF2.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnCase_CF2");
                this.columnCase_CF2.ExtendedProperties.Add("Generator_UserColumnName", "Case CF2");
                base.Columns.Add(this.columnCase_CF2);
                this.columnContact_Columns = new global::System.Data.DataColumn("Contact Columns", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnContact_Columns.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Contact_Columns");
                this.columnContact_Columns.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Contact_ColumnsColumn");
                this.columnContact_Columns.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnContact_Columns");
                this.columnContact_Columns.ExtendedProperties.Add("Generator_UserColumnName", "Contact Columns");
                base.Columns.Add(this.columnContact_Columns);
                this.columnContact_CF = new global::System.Data.DataColumn("Contact CF", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnContact_CF.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Contact_CF");
                this.columnContact_CF.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Contact_CFColumn");
                this.columnContact_CF.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnContact_CF");
                this.columnContact_CF.ExtendedProperties.Add("Generator_UserColumnName", "Contact CF");
                base.Columns.Add(this.columnContact_CF);
                this.columnContact_CF2 = new global::System.Data.DataColumn("Contact CF2", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnContact_CF2.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Contact_CF2");
                this.columnContact_CF2.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Contact_CF2Column");
                this.columnContact_CF2.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnContact_CF2");
                this.columnContact_CF2.ExtendedProperties.Add("Generator_UserColumnName", "Contact CF2");
                base.Columns.Add(this.columnContact_CF2);
                this.columnOrder_Item_Columns = new global::System.Data.DataColumn("Order Item Columns", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnOrder_Item_Columns.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Order_Item_Columns");
                this.columnOrder_Item_Columns.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Order_Item_ColumnsColumn");
                this.columnOrder_Item_Columns.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnOrder_Item_Columns");
                this.columnOrder_Item_Columns.ExtendedProperties.Add("Generator_UserColumnName", "Order Item Columns");
                base.Columns.Add(this.columnOrder_Item_Columns);
                this.columnOrder_Item_CF = new global::System.Data.DataColumn("Order Item CF", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnOrder_Item_CF.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Order_Item_CF");
                this.columnOrder_Item_CF.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Order_Item_CFColumn");
                this.columnOrder_Item_CF.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnOrder_Item_CF");
                this.columnOrder_Item_CF.ExtendedProperties.Add("Generator_UserColumnName", "Order Item CF");
                base.Columns.Add(this.columnOrder_Item_CF);
                this.columnCase_Item_Columns = new global::System.Data.DataColumn("Case Item Columns", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnCase_Item_Columns.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Case_Item_Columns");
                this.columnCase_Item_Columns.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Case_Item_ColumnsColumn");
                this.columnCase_Item_Columns.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnCase_Item_Columns");
                this.columnCase_Item_Columns.ExtendedProperties.Add("Generator_UserColumnName", "Case Item Columns");
                base.Columns.Add(this.columnCase_Item_Columns);
                this.columnCase_Item_CF = new global::System.Data.DataColumn("Case Item CF", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnCase_Item_CF.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Case_Item_CF");
                this.columnCase_Item_CF.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Case_Item_CFColumn");
                this.columnCase_Item_CF.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnCase_Item_CF");
                this.columnCase_Item_CF.ExtendedProperties.Add("Generator_UserColumnName", "Case Item CF");
                base.Columns.Add(this.columnCase_Item_CF);
                this.columnSalesLocationsID = new global::System.Data.DataColumn("SalesLocationsID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSalesLocationsID);
                this.columnSyncID = new global::System.Data.DataColumn("SyncID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSyncID);
                this.columnDefaultContactFolderID = new global::System.Data.DataColumn("DefaultContactFolderID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDefaultContactFolderID);
                this.columnContactEntryID = new global::System.Data.DataColumn("ContactEntryID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContactEntryID);
                this.columnCategoryUnassigned = new global::System.Data.DataColumn("CategoryUnassigned", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCategoryUnassigned);
                this.columnMaxRequestLength = new global::System.Data.DataColumn("MaxRequestLength", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxRequestLength);
                this.columnProxyServer = new global::System.Data.DataColumn("ProxyServer", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProxyServer);
                this.columnProxyServerAddress = new global::System.Data.DataColumn("ProxyServerAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProxyServerAddress);
                this.columnProxyServerAddressSecure = new global::System.Data.DataColumn("ProxyServerAddressSecure", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProxyServerAddressSecure);
                this.columnOfflineURL = new global::System.Data.DataColumn("OfflineURL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOfflineURL);
                this.columnUpgradeURL = new global::System.Data.DataColumn("UpgradeURL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpgradeURL);
                this.columnUserID.AllowDBNull = false;
                this.columnLicenseID.AllowDBNull = false;
                this.columnCustomProducts.AllowDBNull = false;
                this.columnOutlookCalendar.AllowDBNull = false;
                this.columnAttachments.AllowDBNull = false;
                this.columnVersion.AllowDBNull = false;
                this.columnOutlookContacts.AllowDBNull = false;
                this.columnContactsOnly.AllowDBNull = false;
                this.columnLinkAvailable.AllowDBNull = false;
                this.columnCustomerService.AllowDBNull = false;
                this.columnAccounting.AllowDBNull = false;
                this.columnAccountingAccess.AllowDBNull = false;
                this.columnColorBackHome.AllowDBNull = false;
                this.columnColorBackContact.AllowDBNull = false;
                this.columnColorBackOrder.AllowDBNull = false;
                this.columnColorBackCase.AllowDBNull = false;
                this.columnColorBackCalendar.AllowDBNull = false;
                this.columnTranslationID.AllowDBNull = false;
                this.columnPassword.AllowDBNull = false;
                this.columnSavePassword.AllowDBNull = false;
                this.columnSalesLocationsID.AllowDBNull = false;
                this.columnSyncID.AllowDBNull = false;
                this.columnDefaultContactFolderID.AllowDBNull = false;
                this.columnContactEntryID.AllowDBNull = false;
                this.columnCategoryUnassigned.AllowDBNull = false;
                this.columnMaxRequestLength.AllowDBNull = false;
                this.columnProxyServer.AllowDBNull = false;
                this.columnProxyServerAddress.AllowDBNull = false;
                this.columnProxyServerAddressSecure.AllowDBNull = false;
                this.columnOfflineURL.AllowDBNull = false;
                this.columnUpgradeURL.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public settingsRow NewsettingsRow() {
                return ((settingsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new settingsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(settingsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.settingsRowChangedHandler != null)) {
                    this.settingsRowChangedHandler(this, new settingsRowChangeEvent(((settingsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.settingsRowChangingHandler != null)) {
                    this.settingsRowChangingHandler(this, new settingsRowChangeEvent(((settingsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.settingsRowDeletedHandler != null)) {
                    this.settingsRowDeletedHandler(this, new settingsRowChangeEvent(((settingsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.settingsRowDeletingHandler != null)) {
                    this.settingsRowDeletingHandler(this, new settingsRowChangeEvent(((settingsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovesettingsRow(settingsRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                StoredSettings ds = new StoredSettings();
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
                attribute2.FixedValue = "settingsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class settingsRow : global::System.Data.DataRow {
            
            private settingsDataTable tablesettings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal settingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablesettings = ((settingsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long UserID {
                get {
                    return ((long)(this[this.tablesettings.UserIDColumn]));
                }
                set {
                    this[this.tablesettings.UserIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long LicenseID {
                get {
                    return ((long)(this[this.tablesettings.LicenseIDColumn]));
                }
                set {
                    this[this.tablesettings.LicenseIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CustomProducts {
                get {
                    return ((bool)(this[this.tablesettings.CustomProductsColumn]));
                }
                set {
                    this[this.tablesettings.CustomProductsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool OutlookCalendar {
                get {
                    return ((bool)(this[this.tablesettings.OutlookCalendarColumn]));
                }
                set {
                    this[this.tablesettings.OutlookCalendarColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Attachments {
                get {
                    return ((bool)(this[this.tablesettings.AttachmentsColumn]));
                }
                set {
                    this[this.tablesettings.AttachmentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Version {
                get {
                    return ((string)(this[this.tablesettings.VersionColumn]));
                }
                set {
                    this[this.tablesettings.VersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool OutlookContacts {
                get {
                    return ((bool)(this[this.tablesettings.OutlookContactsColumn]));
                }
                set {
                    this[this.tablesettings.OutlookContactsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ContactsOnly {
                get {
                    return ((bool)(this[this.tablesettings.ContactsOnlyColumn]));
                }
                set {
                    this[this.tablesettings.ContactsOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool LinkAvailable {
                get {
                    return ((bool)(this[this.tablesettings.LinkAvailableColumn]));
                }
                set {
                    this[this.tablesettings.LinkAvailableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CustomerService {
                get {
                    return ((bool)(this[this.tablesettings.CustomerServiceColumn]));
                }
                set {
                    this[this.tablesettings.CustomerServiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Accounting {
                get {
                    return ((bool)(this[this.tablesettings.AccountingColumn]));
                }
                set {
                    this[this.tablesettings.AccountingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AccountingAccess {
                get {
                    return ((int)(this[this.tablesettings.AccountingAccessColumn]));
                }
                set {
                    this[this.tablesettings.AccountingAccessColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ColorBackHome {
                get {
                    return ((string)(this[this.tablesettings.ColorBackHomeColumn]));
                }
                set {
                    this[this.tablesettings.ColorBackHomeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ColorBackContact {
                get {
                    return ((string)(this[this.tablesettings.ColorBackContactColumn]));
                }
                set {
                    this[this.tablesettings.ColorBackContactColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ColorBackOrder {
                get {
                    return ((string)(this[this.tablesettings.ColorBackOrderColumn]));
                }
                set {
                    this[this.tablesettings.ColorBackOrderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ColorBackCase {
                get {
                    return ((string)(this[this.tablesettings.ColorBackCaseColumn]));
                }
                set {
                    this[this.tablesettings.ColorBackCaseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ColorBackCalendar {
                get {
                    return ((string)(this[this.tablesettings.ColorBackCalendarColumn]));
                }
                set {
                    this[this.tablesettings.ColorBackCalendarColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long TranslationID {
                get {
                    return ((long)(this[this.tablesettings.TranslationIDColumn]));
                }
                set {
                    this[this.tablesettings.TranslationIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Password {
                get {
                    return ((string)(this[this.tablesettings.PasswordColumn]));
                }
                set {
                    this[this.tablesettings.PasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SavePassword {
                get {
                    return ((bool)(this[this.tablesettings.SavePasswordColumn]));
                }
                set {
                    this[this.tablesettings.SavePasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Order_Columns {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Order_ColumnsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Order Columns\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Order_ColumnsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Order_CF {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Order_CFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Order CF\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Order_CFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Order_CF2 {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Order_CF2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Order CF2\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Order_CF2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Case_Columns {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Case_ColumnsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Case Columns\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Case_ColumnsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Case_CF {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Case_CFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Case CF\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Case_CFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Case_CF2 {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Case_CF2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Case CF2\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Case_CF2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Contact_Columns {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Contact_ColumnsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Contact Columns\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Contact_ColumnsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Contact_CF {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Contact_CFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Contact CF\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Contact_CFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Contact_CF2 {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Contact_CF2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Contact CF2\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Contact_CF2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Order_Item_Columns {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Order_Item_ColumnsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Order Item Columns\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Order_Item_ColumnsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Order_Item_CF {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Order_Item_CFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Order Item CF\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Order_Item_CFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Case_Item_Columns {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Case_Item_ColumnsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Case Item Columns\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Case_Item_ColumnsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Case_Item_CF {
                get {
                    try {
                        return ((string)(this[this.tablesettings.Case_Item_CFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Case Item CF\' in table \'settings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesettings.Case_Item_CFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SalesLocationsID {
                get {
                    return ((long)(this[this.tablesettings.SalesLocationsIDColumn]));
                }
                set {
                    this[this.tablesettings.SalesLocationsIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SyncID {
                get {
                    return ((long)(this[this.tablesettings.SyncIDColumn]));
                }
                set {
                    this[this.tablesettings.SyncIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long DefaultContactFolderID {
                get {
                    return ((long)(this[this.tablesettings.DefaultContactFolderIDColumn]));
                }
                set {
                    this[this.tablesettings.DefaultContactFolderIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ContactEntryID {
                get {
                    return ((string)(this[this.tablesettings.ContactEntryIDColumn]));
                }
                set {
                    this[this.tablesettings.ContactEntryIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CategoryUnassigned {
                get {
                    return ((bool)(this[this.tablesettings.CategoryUnassignedColumn]));
                }
                set {
                    this[this.tablesettings.CategoryUnassignedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxRequestLength {
                get {
                    return ((int)(this[this.tablesettings.MaxRequestLengthColumn]));
                }
                set {
                    this[this.tablesettings.MaxRequestLengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ProxyServer {
                get {
                    return ((bool)(this[this.tablesettings.ProxyServerColumn]));
                }
                set {
                    this[this.tablesettings.ProxyServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProxyServerAddress {
                get {
                    return ((string)(this[this.tablesettings.ProxyServerAddressColumn]));
                }
                set {
                    this[this.tablesettings.ProxyServerAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProxyServerAddressSecure {
                get {
                    return ((string)(this[this.tablesettings.ProxyServerAddressSecureColumn]));
                }
                set {
                    this[this.tablesettings.ProxyServerAddressSecureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OfflineURL {
                get {
                    return ((string)(this[this.tablesettings.OfflineURLColumn]));
                }
                set {
                    this[this.tablesettings.OfflineURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UpgradeURL {
                get {
                    return ((string)(this[this.tablesettings.UpgradeURLColumn]));
                }
                set {
                    this[this.tablesettings.UpgradeURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrder_ColumnsNull() {
                return this.IsNull(this.tablesettings.Order_ColumnsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrder_ColumnsNull() {
                this[this.tablesettings.Order_ColumnsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrder_CFNull() {
                return this.IsNull(this.tablesettings.Order_CFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrder_CFNull() {
                this[this.tablesettings.Order_CFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrder_CF2Null() {
                return this.IsNull(this.tablesettings.Order_CF2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrder_CF2Null() {
                this[this.tablesettings.Order_CF2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCase_ColumnsNull() {
                return this.IsNull(this.tablesettings.Case_ColumnsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCase_ColumnsNull() {
                this[this.tablesettings.Case_ColumnsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCase_CFNull() {
                return this.IsNull(this.tablesettings.Case_CFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCase_CFNull() {
                this[this.tablesettings.Case_CFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCase_CF2Null() {
                return this.IsNull(this.tablesettings.Case_CF2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCase_CF2Null() {
                this[this.tablesettings.Case_CF2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsContact_ColumnsNull() {
                return this.IsNull(this.tablesettings.Contact_ColumnsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetContact_ColumnsNull() {
                this[this.tablesettings.Contact_ColumnsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsContact_CFNull() {
                return this.IsNull(this.tablesettings.Contact_CFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetContact_CFNull() {
                this[this.tablesettings.Contact_CFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsContact_CF2Null() {
                return this.IsNull(this.tablesettings.Contact_CF2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetContact_CF2Null() {
                this[this.tablesettings.Contact_CF2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrder_Item_ColumnsNull() {
                return this.IsNull(this.tablesettings.Order_Item_ColumnsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrder_Item_ColumnsNull() {
                this[this.tablesettings.Order_Item_ColumnsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrder_Item_CFNull() {
                return this.IsNull(this.tablesettings.Order_Item_CFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrder_Item_CFNull() {
                this[this.tablesettings.Order_Item_CFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCase_Item_ColumnsNull() {
                return this.IsNull(this.tablesettings.Case_Item_ColumnsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCase_Item_ColumnsNull() {
                this[this.tablesettings.Case_Item_ColumnsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCase_Item_CFNull() {
                return this.IsNull(this.tablesettings.Case_Item_CFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCase_Item_CFNull() {
                this[this.tablesettings.Case_Item_CFColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class settingsRowChangeEvent : global::System.EventArgs {
            
            private settingsRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public settingsRowChangeEvent(settingsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public settingsRow Row {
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
    }
}
