using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace nornelio.data {
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class renranorEntities : ObjectContext {
        #region Constructors
    
        /// <summary>
        /// Initializes a new renranorEntities object using the connection string found in the 'renranorEntities' section of the application configuration file.
        /// </summary>
        public renranorEntities() : base("name=renranorEntities", "renranorEntities") {
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new renranorEntities object.
        /// </summary>
        public renranorEntities(string connectionString) : base(connectionString, "renranorEntities") {
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new renranorEntities object.
        /// </summary>
        public renranorEntities(EntityConnection connection) : base(connection, "renranorEntities") {
            OnContextCreated();
        }
    
        #endregion
        #region Partial Methods
    
        partial void OnContextCreated();

        #endregion
    
        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<conf> confs {
            get {
                if ((_confs == null)) {
                    _confs = base.CreateObjectSet<conf>("confs");
                }
                return _confs;
            }
        }
        private ObjectSet<conf> _confs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<field> fields {
            get {
                if ((_fields == null)) {
                    _fields = base.CreateObjectSet<field>("fields");
                }
                return _fields;
            }
        }
        private ObjectSet<field> _fields;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<host> hosts {
            get {
                if ((_hosts == null)) {
                    _hosts = base.CreateObjectSet<host>("hosts");
                }
                return _hosts;
            }
        }
        private ObjectSet<host> _hosts;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<lang> langs {
            get {
                if ((_langs == null)) {
                    _langs = base.CreateObjectSet<lang>("langs");
                }
                return _langs;
            }
        }
        private ObjectSet<lang> _langs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<list> lists {
            get {
                if ((_lists == null)) {
                    _lists = base.CreateObjectSet<list>("lists");
                }
                return _lists;
            }
        }
        private ObjectSet<list> _lists;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<visit> visits {
            get {
                if ((_visits == null)) {
                    _visits = base.CreateObjectSet<visit>("visits");
                }
                return _visits;
            }
        }
        private ObjectSet<visit> _visits;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the confs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToconfs(conf conf) {
            base.AddObject("confs", conf);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the fields EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTofields(field field) {
            base.AddObject("fields", field);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the hosts EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTohosts(host host) {
            base.AddObject("hosts", host);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the langs EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTolangs(lang lang) {
            base.AddObject("langs", lang);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the lists EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTolists(list list) {
            base.AddObject("lists", list);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the visits EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTovisits(visit visit) {
            base.AddObject("visits", visit);
        }

        #endregion
    }
    

    #endregion
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="renranorModel", Name="conf")]
    public partial class conf : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new conf object.
        /// </summary>
        /// <param name="oid">Initial value of the oid property.</param>
        public static conf Createconf(global::System.Guid oid) {
            conf conf = new conf();
            conf.oid = oid;
            return conf;
        }
        #endregion
        #region Simple Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String name {
            get {
                return _name;
            }
            set {
                OnnameChanging(value);
                ReportPropertyChanging("name");
                _name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("name");
                OnnameChanged();
            }
        }
        private global::System.String _name;
        partial void OnnameChanging(global::System.String value);
        partial void OnnameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String value {
            get {
                return _value;
            }
            set {
                OnvalueChanging(value);
                ReportPropertyChanging("value");
                _value = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("value");
                OnvalueChanged();
            }
        }
        private global::System.String _value;
        partial void OnvalueChanging(global::System.String value);
        partial void OnvalueChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String type {
            get {
                return _type;
            }
            set {
                OntypeChanging(value);
                ReportPropertyChanging("type");
                _type = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("type");
                OntypeChanged();
            }
        }
        private global::System.String _type;
        partial void OntypeChanging(global::System.String value);
        partial void OntypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String status {
            get {
                return _status;
            }
            set {
                OnstatusChanging(value);
                ReportPropertyChanging("status");
                _status = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("status");
                OnstatusChanged();
            }
        }
        private global::System.String _status;
        partial void OnstatusChanging(global::System.String value);
        partial void OnstatusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> createdat {
            get {
                return _createdat;
            }
            set {
                OncreatedatChanging(value);
                ReportPropertyChanging("createdat");
                _createdat = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("createdat");
                OncreatedatChanged();
            }
        }
        private Nullable<global::System.DateTime> _createdat;
        partial void OncreatedatChanging(Nullable<global::System.DateTime> value);
        partial void OncreatedatChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> modifiedat {
            get {
                return _modifiedat;
            }
            set {
                OnmodifiedatChanging(value);
                ReportPropertyChanging("modifiedat");
                _modifiedat = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("modifiedat");
                OnmodifiedatChanged();
            }
        }
        private Nullable<global::System.DateTime> _modifiedat;
        partial void OnmodifiedatChanging(Nullable<global::System.DateTime> value);
        partial void OnmodifiedatChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> createdbyoid {
            get {
                return _createdbyoid;
            }
            set {
                OncreatedbyoidChanging(value);
                ReportPropertyChanging("createdbyoid");
                _createdbyoid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("createdbyoid");
                OncreatedbyoidChanged();
            }
        }
        private Nullable<global::System.Guid> _createdbyoid;
        partial void OncreatedbyoidChanging(Nullable<global::System.Guid> value);
        partial void OncreatedbyoidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> modifiedbyoid {
            get {
                return _modifiedbyoid;
            }
            set {
                OnmodifiedbyoidChanging(value);
                ReportPropertyChanging("modifiedbyoid");
                _modifiedbyoid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("modifiedbyoid");
                OnmodifiedbyoidChanged();
            }
        }
        private Nullable<global::System.Guid> _modifiedbyoid;
        partial void OnmodifiedbyoidChanging(Nullable<global::System.Guid> value);
        partial void OnmodifiedbyoidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid oid {
            get {
                return _oid;
            }
            set {
                if ((_oid != value)) {
                    OnoidChanging(value);
                    ReportPropertyChanging("oid");
                    _oid = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("oid");
                    OnoidChanged();
                }
            }
        }
        private global::System.Guid _oid;
        partial void OnoidChanging(global::System.Guid value);
        partial void OnoidChanged();

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="renranorModel", Name="field")]
    public partial class field : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new field object.
        /// </summary>
        /// <param name="oid">Initial value of the oid property.</param>
        public static field Createfield(global::System.Guid oid) {
            field field = new field();
            field.oid = oid;
            return field;
        }
        #endregion
        #region Simple Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String fieldname {
            get {
                return _fieldname;
            }
            set {
                OnfieldnameChanging(value);
                ReportPropertyChanging("fieldname");
                _fieldname = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("fieldname");
                OnfieldnameChanged();
            }
        }
        private global::System.String _fieldname;
        partial void OnfieldnameChanging(global::System.String value);
        partial void OnfieldnameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String displayname {
            get {
                return _displayname;
            }
            set {
                OndisplaynameChanging(value);
                ReportPropertyChanging("displayname");
                _displayname = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("displayname");
                OndisplaynameChanged();
            }
        }
        private global::System.String _displayname;
        partial void OndisplaynameChanging(global::System.String value);
        partial void OndisplaynameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String tablename {
            get {
                return _tablename;
            }
            set {
                OntablenameChanging(value);
                ReportPropertyChanging("tablename");
                _tablename = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("tablename");
                OntablenameChanged();
            }
        }
        private global::System.String _tablename;
        partial void OntablenameChanging(global::System.String value);
        partial void OntablenameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> isrequired {
            get {
                return _isrequired;
            }
            set {
                OnisrequiredChanging(value);
                ReportPropertyChanging("isrequired");
                _isrequired = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isrequired");
                OnisrequiredChanged();
            }
        }
        private Nullable<global::System.Boolean> _isrequired;
        partial void OnisrequiredChanging(Nullable<global::System.Boolean> value);
        partial void OnisrequiredChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String status {
            get {
                return _status;
            }
            set {
                OnstatusChanging(value);
                ReportPropertyChanging("status");
                _status = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("status");
                OnstatusChanged();
            }
        }
        private global::System.String _status;
        partial void OnstatusChanging(global::System.String value);
        partial void OnstatusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> createdat {
            get {
                return _createdat;
            }
            set {
                OncreatedatChanging(value);
                ReportPropertyChanging("createdat");
                _createdat = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("createdat");
                OncreatedatChanged();
            }
        }
        private Nullable<global::System.DateTime> _createdat;
        partial void OncreatedatChanging(Nullable<global::System.DateTime> value);
        partial void OncreatedatChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> modifiedat {
            get {
                return _modifiedat;
            }
            set {
                OnmodifiedatChanging(value);
                ReportPropertyChanging("modifiedat");
                _modifiedat = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("modifiedat");
                OnmodifiedatChanged();
            }
        }
        private Nullable<global::System.DateTime> _modifiedat;
        partial void OnmodifiedatChanging(Nullable<global::System.DateTime> value);
        partial void OnmodifiedatChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> createdbyoid {
            get {
                return _createdbyoid;
            }
            set {
                OncreatedbyoidChanging(value);
                ReportPropertyChanging("createdbyoid");
                _createdbyoid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("createdbyoid");
                OncreatedbyoidChanged();
            }
        }
        private Nullable<global::System.Guid> _createdbyoid;
        partial void OncreatedbyoidChanging(Nullable<global::System.Guid> value);
        partial void OncreatedbyoidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> modifiedbyoid {
            get {
                return _modifiedbyoid;
            }
            set {
                OnmodifiedbyoidChanging(value);
                ReportPropertyChanging("modifiedbyoid");
                _modifiedbyoid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("modifiedbyoid");
                OnmodifiedbyoidChanged();
            }
        }
        private Nullable<global::System.Guid> _modifiedbyoid;
        partial void OnmodifiedbyoidChanging(Nullable<global::System.Guid> value);
        partial void OnmodifiedbyoidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid oid {
            get {
                return _oid;
            }
            set {
                if ((_oid != value)) {
                    OnoidChanging(value);
                    ReportPropertyChanging("oid");
                    _oid = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("oid");
                    OnoidChanged();
                }
            }
        }
        private global::System.Guid _oid;
        partial void OnoidChanging(global::System.Guid value);
        partial void OnoidChanged();

        #endregion

    }

    #endregion
    
}
