namespace nornelio.data {
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="renranorModel", Name="host")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class host : global::System.Data.Objects.DataClasses.EntityObject {
		/// <summary>
        /// Create a new host object.
        /// </summary>
        /// <param name="oid">Initial value of the oid property.</param>
        public static host Createhost(global::System.Guid oid) {
            host host = new host();
            host.oid = oid;
            return host;
        }
        
        private string _loginid;

      [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string loginid {
            get {
                return _loginid;
            }
            set {
                this.OnloginidChanging(value);
                this.ReportPropertyChanging("loginid");
                _loginid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("loginid");
                this.OnloginidChanged();
            }
        }
    
        private byte[] _password;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public byte[] password {
            get {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_password);
            }
            set {
                this.OnpasswordChanging(value);
                this.ReportPropertyChanging("password");
                _password = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("password");
                this.OnpasswordChanged();
            }
        }
    
        private string _source;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string source {
            get {
                return _source;
            }
            set {
                this.OnsourceChanging(value);
                this.ReportPropertyChanging("source");
                _source = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("source");
                this.OnsourceChanged();
            }
        }
    
        private string _id;

         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string id {
            get {
                return _id;
            }
            set {
                this.OnidChanging(value);
                this.ReportPropertyChanging("id");
                _id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("id");
                this.OnidChanged();
            }
        }
    
        private string _grade;

		[global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string grade {
            get {
                return _grade;
            }
            set {
                this.OngradeChanging(value);
                this.ReportPropertyChanging("grade");
                _grade = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("grade");
                this.OngradeChanged();
            }
        }
    
        private string _givenname;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string givenname {
            get {
                return _givenname;
            }
            set {
                this.OngivennameChanging(value);
                this.ReportPropertyChanging("givenname");
                _givenname = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("givenname");
                this.OngivennameChanged();
            }
        }
    
        private string _lastname;

         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string lastname {
            get {
                return _lastname;
            }
            set {
                this.OnlastnameChanging(value);
                this.ReportPropertyChanging("lastname");
                _lastname = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("lastname");
                this.OnlastnameChanged();
            }
        }
    
        private string _title;

         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string title {
            get {
                return _title;
            }
            set {
                this.OntitleChanging(value);
                this.ReportPropertyChanging("title");
                _title = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("title");
                this.OntitleChanged();
            }
        }
    
        private string _building;

         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string building {
            get {
                return _building;
            }
            set {
                this.OnbuildingChanging(value);
                this.ReportPropertyChanging("building");
                _building = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("building");
                this.OnbuildingChanged();
            }
        }
    
        private string _emailid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string emailid {
            get {
                return _emailid;
            }
            set {
                this.OnemailidChanging(value);
                this.ReportPropertyChanging("emailid");
                _emailid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("emailid");
                this.OnemailidChanged();
            }
        }
    
        private string _mobile;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string mobile {
            get {
                return _mobile;
            }
            set {
                this.OnmobileChanging(value);
                this.ReportPropertyChanging("mobile");
                _mobile = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("mobile");
                this.OnmobileChanged();
            }
        }
    
        private string _phone;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string phone {
            get {
                return _phone;
            }
            set {
                this.OnphoneChanging(value);
                this.ReportPropertyChanging("phone");
                _phone = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("phone");
                this.OnphoneChanged();
            }
        }
    
        private string _department;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string department {
            get {
                return _department;
            }
            set {
                this.OndepartmentChanging(value);
                this.ReportPropertyChanging("department");
                _department = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("department");
                this.OndepartmentChanged();
            }
        }
    
        private string _designation;

         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string designation {
            get {
                return _designation;
            }
            set {
                this.OndesignationChanging(value);
                this.ReportPropertyChanging("designation");
                _designation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("designation");
                this.OndesignationChanged();
            }
        }
    
        private string _website;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string website {
            get {
                return _website;
            }
            set {
                this.OnwebsiteChanging(value);
                this.ReportPropertyChanging("website");
                _website = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("website");
                this.OnwebsiteChanged();
            }
        }
    
        private string _address;

         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string address {
            get {
                return _address;
            }
            set {
                this.OnaddressChanging(value);
                this.ReportPropertyChanging("address");
                _address = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("address");
                this.OnaddressChanged();
            }
        }
    
        private string _country;

         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string country {
            get {
                return _country;
            }
            set {
                this.OncountryChanging(value);
                this.ReportPropertyChanging("country");
                _country = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("country");
                this.OncountryChanged();
            }
        }
    
        private string _state;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
       [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string state {
            get {
                return _state;
            }
            set {
                this.OnstateChanging(value);
                this.ReportPropertyChanging("state");
                _state = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("state");
                this.OnstateChanged();
            }
        }
    
        private string _city;

         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string city {
            get {
                return _city;
            }
            set {
                this.OncityChanging(value);
                this.ReportPropertyChanging("city");
                _city = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("city");
                this.OncityChanged();
            }
        }
    
        private string _zipcode;

         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string zipcode {
            get {
                return _zipcode;
            }
            set {
                this.OnzipcodeChanging(value);
                this.ReportPropertyChanging("zipcode");
                _zipcode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("zipcode");
                this.OnzipcodeChanged();
            }
        }
    
        private string _citizenship;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string citizenship {
            get {
                return _citizenship;
            }
            set {
                this.OncitizenshipChanging(value);
                this.ReportPropertyChanging("citizenship");
                _citizenship = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("citizenship");
                this.OncitizenshipChanged();
            }
        }
    
        private string _location;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
       [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string location {
            get {
                return _location;
            }
            set {
                this.OnlocationChanging(value);
                this.ReportPropertyChanging("location");
                _location = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("location");
                this.OnlocationChanged();
            }
        }
    
        private byte[] _photo;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public byte[] photo {
            get {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_photo);
            }
            set {
                this.OnphotoChanging(value);
                this.ReportPropertyChanging("photo");
                _photo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("photo");
                this.OnphotoChanged();
            }
        }
    
        private string _managerid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string managerid {
            get {
                return _managerid;
            }
            set {
                this.OnmanageridChanging(value);
                this.ReportPropertyChanging("managerid");
                _managerid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("managerid");
                this.OnmanageridChanged();
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _doj;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> doj {
            get {
                return _doj;
            }
            set {
                this.OndojChanging(value);
                this.ReportPropertyChanging("doj");
                _doj = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("doj");
                this.OndojChanged();
            }
        }
    
        private byte[] _sign;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public byte[] sign {
            get {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_sign);
            }
            set {
                this.OnsignChanging(value);
                this.ReportPropertyChanging("sign");
                _sign = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("sign");
                this.OnsignChanged();
            }
        }
    
        private string _make;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string make {
            get {
                return _make;
            }
            set {
                this.OnmakeChanging(value);
                this.ReportPropertyChanging("make");
                _make = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("make");
                this.OnmakeChanged();
            }
        }
    
        private string _model;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string model {
            get {
                return _model;
            }
            set {
                this.OnmodelChanging(value);
                this.ReportPropertyChanging("model");
                _model = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("model");
                this.OnmodelChanged();
            }
        }
    
        private string _year;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string year {
            get {
                return _year;
            }
            set {
                this.OnyearChanging(value);
                this.ReportPropertyChanging("year");
                _year = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("year");
                this.OnyearChanged();
            }
        }
    
        private string _color;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
          [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string color {
            get {
                return _color;
            }
            set {
                this.OncolorChanging(value);
                this.ReportPropertyChanging("color");
                _color = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("color");
                this.OncolorChanged();
            }
        }
    
        private string _plateno;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string plateno {
            get {
                return _plateno;
            }
            set {
                this.OnplatenoChanging(value);
                this.ReportPropertyChanging("plateno");
                _plateno = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("plateno");
                this.OnplatenoChanged();
            }
        }
    
        private string _type;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string type {
            get {
                return _type;
            }
            set {
                this.OntypeChanging(value);
                this.ReportPropertyChanging("type");
                _type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("type");
                this.OntypeChanged();
            }
        }
    
        private string _insurer;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string insurer {
            get {
                return _insurer;
            }
            set {
                this.OninsurerChanging(value);
                this.ReportPropertyChanging("insurer");
                _insurer = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("insurer");
                this.OninsurerChanged();
            }
        }
    
        private string _policyno;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string policyno {
            get {
                return _policyno;
            }
            set {
                this.OnpolicynoChanging(value);
                this.ReportPropertyChanging("policyno");
                _policyno = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("policyno");
                this.OnpolicynoChanged();
            }
        }
    
        private string _parkingspace;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string parkingspace {
            get {
                return _parkingspace;
            }
            set {
                this.OnparkingspaceChanging(value);
                this.ReportPropertyChanging("parkingspace");
                _parkingspace = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("parkingspace");
                this.OnparkingspaceChanged();
            }
        }
    
        private string _status;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string status {
            get {
                return _status;
            }
            set {
                this.OnstatusChanging(value);
                this.ReportPropertyChanging("status");
                _status = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("status");
                this.OnstatusChanged();
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _createdat;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> createdat {
            get {
                return _createdat;
            }
            set {
                this.OncreatedatChanging(value);
                this.ReportPropertyChanging("createdat");
                _createdat = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("createdat");
                this.OncreatedatChanged();
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _modifiedat;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> modifiedat {
            get {
                return _modifiedat;
            }
            set {
                this.OnmodifiedatChanging(value);
                this.ReportPropertyChanging("modifiedat");
                _modifiedat = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("modifiedat");
                this.OnmodifiedatChanged();
            }
        }
    
        private global::System.Nullable<global::System.Guid> _createdbyoid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> createdbyoid {
            get {
                return _createdbyoid;
            }
            set {
                this.OncreatedbyoidChanging(value);
                this.ReportPropertyChanging("createdbyoid");
                _createdbyoid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("createdbyoid");
                this.OncreatedbyoidChanged();
            }
        }
    
        private global::System.Nullable<global::System.Guid> _modifiedbyoid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
          [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> modifiedbyoid {
            get {
                return _modifiedbyoid;
            }
            set {
                this.OnmodifiedbyoidChanging(value);
                this.ReportPropertyChanging("modifiedbyoid");
                _modifiedbyoid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("modifiedbyoid");
                this.OnmodifiedbyoidChanged();
            }
        }
    
        private global::System.Guid _oid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid oid {
            get {
                return _oid;
            }
            set {
                if (_oid != value) {
                    this.OnoidChanging(value);
                    this.ReportPropertyChanging("oid");
                    _oid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("oid");
                    this.OnoidChanged();
                }
            }
        }

        #region Partial Methods
    
        partial void OnloginidChanging(string value);
        partial void OnloginidChanged();
        partial void OnpasswordChanging(byte[] value);
        partial void OnpasswordChanged();
        partial void OnsourceChanging(string value);
        partial void OnsourceChanged();
        partial void OnidChanging(string value);
        partial void OnidChanged();
        partial void OngradeChanging(string value);
        partial void OngradeChanged();
        partial void OngivennameChanging(string value);
        partial void OngivennameChanged();
        partial void OnlastnameChanging(string value);
        partial void OnlastnameChanged();
        partial void OntitleChanging(string value);
        partial void OntitleChanged();
        partial void OnbuildingChanging(string value);
        partial void OnbuildingChanged();
        partial void OnemailidChanging(string value);
        partial void OnemailidChanged();
        partial void OnmobileChanging(string value);
        partial void OnmobileChanged();
        partial void OnphoneChanging(string value);
        partial void OnphoneChanged();
        partial void OndepartmentChanging(string value);
        partial void OndepartmentChanged();
        partial void OndesignationChanging(string value);
        partial void OndesignationChanged();
        partial void OnwebsiteChanging(string value);
        partial void OnwebsiteChanged();
        partial void OnaddressChanging(string value);
        partial void OnaddressChanged();
        partial void OncountryChanging(string value);
        partial void OncountryChanged();
        partial void OnstateChanging(string value);
        partial void OnstateChanged();
        partial void OncityChanging(string value);
        partial void OncityChanged();
        partial void OnzipcodeChanging(string value);
        partial void OnzipcodeChanged();
        partial void OncitizenshipChanging(string value);
        partial void OncitizenshipChanged();
        partial void OnlocationChanging(string value);
        partial void OnlocationChanged();
        partial void OnphotoChanging(byte[] value);
        partial void OnphotoChanged();
        partial void OnmanageridChanging(string value);
        partial void OnmanageridChanged();
        partial void OndojChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OndojChanged();
        partial void OnsignChanging(byte[] value);
        partial void OnsignChanged();
        partial void OnmakeChanging(string value);
        partial void OnmakeChanged();
        partial void OnmodelChanging(string value);
        partial void OnmodelChanged();
        partial void OnyearChanging(string value);
        partial void OnyearChanged();
        partial void OncolorChanging(string value);
        partial void OncolorChanged();
        partial void OnplatenoChanging(string value);
        partial void OnplatenoChanged();
        partial void OntypeChanging(string value);
        partial void OntypeChanged();
        partial void OninsurerChanging(string value);
        partial void OninsurerChanged();
        partial void OnpolicynoChanging(string value);
        partial void OnpolicynoChanged();
        partial void OnparkingspaceChanging(string value);
        partial void OnparkingspaceChanged();
        partial void OnstatusChanging(string value);
        partial void OnstatusChanged();
        partial void OncreatedatChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OncreatedatChanged();
        partial void OnmodifiedatChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnmodifiedatChanged();
        partial void OncreatedbyoidChanging(global::System.Nullable<global::System.Guid> value);
        partial void OncreatedbyoidChanged();
        partial void OnmodifiedbyoidChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnmodifiedbyoidChanged();
        partial void OnoidChanging(global::System.Guid value);
        partial void OnoidChanged();
        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="renranorModel", Name="lang")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class lang : global::System.Data.Objects.DataClasses.EntityObject {
		/// <summary>
        /// Create a new lang object.
        /// </summary>
        /// <param name="oid">Initial value of the oid property.</param>
        public static lang Createlang(global::System.Guid oid) {
            lang lang = new lang();
            lang.oid = oid;
            return lang;
        }
        
        private string _value;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string value {
            get {
                return _value;
            }
            set {
                this.OnvalueChanging(value);
                this.ReportPropertyChanging("value");
                _value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("value");
                this.OnvalueChanged();
            }
        }
    
        private global::System.Nullable<long> _lcid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<long> lcid {
            get {
                return _lcid;
            }
            set {
                this.OnlcidChanging(value);
                this.ReportPropertyChanging("lcid");
                _lcid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("lcid");
                this.OnlcidChanged();
            }
        }
    
        private string _status;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string status {
            get {
                return _status;
            }
            set {
                this.OnstatusChanging(value);
                this.ReportPropertyChanging("status");
                _status = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("status");
                this.OnstatusChanged();
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _createdat;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> createdat {
            get {
                return _createdat;
            }
            set {
                this.OncreatedatChanging(value);
                this.ReportPropertyChanging("createdat");
                _createdat = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("createdat");
                this.OncreatedatChanged();
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _modifiedat;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> modifiedat {
            get {
                return _modifiedat;
            }
            set {
                this.OnmodifiedatChanging(value);
                this.ReportPropertyChanging("modifiedat");
                _modifiedat = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("modifiedat");
                this.OnmodifiedatChanged();
            }
        }
    
        private global::System.Nullable<global::System.Guid> _enoid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> enoid {
            get {
                return _enoid;
            }
            set {
                this.OnenoidChanging(value);
                this.ReportPropertyChanging("enoid");
                _enoid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("enoid");
                this.OnenoidChanged();
            }
        }
    
        private global::System.Guid _oid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
      [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid oid {
            get {
                return _oid;
            }
            set {
                if (_oid != value) {
                    this.OnoidChanging(value);
                    this.ReportPropertyChanging("oid");
                    _oid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("oid");
                    this.OnoidChanged();
                }
            }
        }
    
        private global::System.Nullable<global::System.Guid> _createdbyoid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> createdbyoid {
            get {
                return _createdbyoid;
            }
            set {
                this.OncreatedbyoidChanging(value);
                this.ReportPropertyChanging("createdbyoid");
                _createdbyoid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("createdbyoid");
                this.OncreatedbyoidChanged();
            }
        }
    
        private global::System.Nullable<global::System.Guid> _modifiedbyoid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> modifiedbyoid {
            get {
                return _modifiedbyoid;
            }
            set {
                this.OnmodifiedbyoidChanging(value);
                this.ReportPropertyChanging("modifiedbyoid");
                _modifiedbyoid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("modifiedbyoid");
                this.OnmodifiedbyoidChanged();
            }
        }

        #region Partial Methods
    
        partial void OnvalueChanging(string value);
        partial void OnvalueChanged();
        partial void OnlcidChanging(global::System.Nullable<long> value);
        partial void OnlcidChanged();
        partial void OnstatusChanging(string value);
        partial void OnstatusChanged();
        partial void OncreatedatChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OncreatedatChanged();
        partial void OnmodifiedatChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnmodifiedatChanged();
        partial void OnenoidChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnenoidChanged();
        partial void OnoidChanging(global::System.Guid value);
        partial void OnoidChanged();
        partial void OncreatedbyoidChanging(global::System.Nullable<global::System.Guid> value);
        partial void OncreatedbyoidChanged();
        partial void OnmodifiedbyoidChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnmodifiedbyoidChanged();
        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="renranorModel", Name="list")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class list : global::System.Data.Objects.DataClasses.EntityObject {
		/// <summary>
        /// Create a new list object.
        /// </summary>
        /// <param name="oid">Initial value of the oid property.</param>
        public static list Createlist(global::System.Guid oid) {
            list list = new list();
            list.oid = oid;
            return list;
        }
        
        private string _type;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string type {
            get {
                return _type;
            }
            set {
                this.OntypeChanging(value);
                this.ReportPropertyChanging("type");
                _type = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("type");
                this.OntypeChanged();
            }
        }
    
        private string _value;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string value {
            get {
                return _value;
            }
            set {
                this.OnvalueChanging(value);
                this.ReportPropertyChanging("value");
                _value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("value");
                this.OnvalueChanged();
            }
        }
    
        private string _status;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string status {
            get {
                return _status;
            }
            set {
                this.OnstatusChanging(value);
                this.ReportPropertyChanging("status");
                _status = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("status");
                this.OnstatusChanged();
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _createdat;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> createdat {
            get {
                return _createdat;
            }
            set {
                this.OncreatedatChanging(value);
                this.ReportPropertyChanging("createdat");
                _createdat = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("createdat");
                this.OncreatedatChanged();
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _modifiedat;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> modifiedat {
            get {
                return _modifiedat;
            }
            set {
                this.OnmodifiedatChanging(value);
                this.ReportPropertyChanging("modifiedat");
                _modifiedat = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("modifiedat");
                this.OnmodifiedatChanged();
            }
        }
    
        private global::System.Nullable<global::System.Guid> _createdbyoid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> createdbyoid {
            get {
                return _createdbyoid;
            }
            set {
                this.OncreatedbyoidChanging(value);
                this.ReportPropertyChanging("createdbyoid");
                _createdbyoid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("createdbyoid");
                this.OncreatedbyoidChanged();
            }
        }
    
        private global::System.Nullable<global::System.Guid> _modifiedbyoid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> modifiedbyoid {
            get {
                return _modifiedbyoid;
            }
            set {
                this.OnmodifiedbyoidChanging(value);
                this.ReportPropertyChanging("modifiedbyoid");
                _modifiedbyoid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("modifiedbyoid");
                this.OnmodifiedbyoidChanged();
            }
        }
    
        private global::System.Guid _oid;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
         [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid oid {
            get {
                return _oid;
            }
            set {
                if (_oid != value) {
                    this.OnoidChanging(value);
                    this.ReportPropertyChanging("oid");
                    _oid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("oid");
                    this.OnoidChanged();
                }
            }
        }

        #region Partial Methods
    
        partial void OntypeChanging(string value);
        partial void OntypeChanged();
        partial void OnvalueChanging(string value);
        partial void OnvalueChanged();
        partial void OnstatusChanging(string value);
        partial void OnstatusChanged();
        partial void OncreatedatChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OncreatedatChanged();
        partial void OnmodifiedatChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnmodifiedatChanged();
        partial void OncreatedbyoidChanging(global::System.Nullable<global::System.Guid> value);
        partial void OncreatedbyoidChanged();
        partial void OnmodifiedbyoidChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnmodifiedbyoidChanged();
        partial void OnoidChanging(global::System.Guid value);
        partial void OnoidChanged();
        #endregion

    }
}
