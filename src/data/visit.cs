/*
 * Defines the visit entity that Entity Framework's object layer maps to the visit type of
 * renranorModel. A visit holds contact and address text, two images as byte arrays, meeting,
 * proof, dl and pp text fields, several date stamps and a set of Guid references. Instances come
 * either from Createvisit, which fills only the key and leaves every other property null, or from
 * the context when it materializes rows. Each setter reports the change to the change tracker
 * before and after writing its backing field, so the context can detect and save the edit. No
 * setter checks one property against another, and the class holds no navigation properties.
 */
namespace nornelio.data
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    /// <summary>
    /// Serializable allows binary serialization of the fields. IsReference=true makes the data
    /// contract serializer keep object identity, so a visit reached twice in one graph is written
    /// once and referenced after that instead of being duplicated.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="renranorModel", Name="visit")]
    public class visit : EntityObject
    {
        /// <summary>
        /// Builds a detached visit with only its key filled in. The object is not attached to any
        /// context, so it has to be added to one before it can be saved, and every nullable
        /// property stays null until it is assigned.
        /// </summary>
        public static nornelio.data.visit Createvisit(global::System.Guid oid)
        {
            nornelio.data.visit visit = new nornelio.data.visit();
            // Assigns through the oid property rather than the field, so the same equality guard
            // and change reports run as for any other write. Nothing tracks the new object yet, so
            // only PropertyChanging and PropertyChanged listeners could observe these reports.
            visit.oid = oid;
            return visit;
        }


        /// <summary>
        /// Shows the scalar pattern that every property below repeats. EdmScalarProperty maps the
        /// property to a member of the entity type, EntityKeyProperty=false keeps it out of the
        /// key, and IsNullable=true lets it hold null. DataMember includes it whenever the object
        /// is serialized by data contract.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string laststate
        {
            get
            {
                // Reads are not reported to the tracker; only writes are.
                return _laststate;
            }
            set
            {
                // ReportPropertyChanging has to run before the field changes. For a tracked
                // entity, this call is the point where the state entry keeps the current value as
                // the original one. If it ran after the write, the new value would be recorded as
                // the original and the edit would not show as a change.
                this.ReportPropertyChanging("laststate");
                // The true argument marks the value as nullable, so null is stored as is. Passing
                // false would make SetValidValue throw when the value is null.
                this._laststate = StructuralObject.SetValidValue(value, true);
                // ReportPropertyChanged runs after the write, so PropertyChanged listeners read
                // the new value, and the tracker marks this property as modified.
                this.ReportPropertyChanged("laststate");
            }
        }
        /// <summary>
        /// Any direct write to this field bypasses the change reports, so such an edit is neither
        /// marked modified nor saved.
        /// </summary>
        private string _laststate;


        /// <summary>
        /// A nullable DateTime, where null means no time is stored. lastsignin and lastsignout are
        /// set independently, and neither setter checks the other. A sign-out earlier than the
        /// sign-in, or a sign-out without any sign-in, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> lastsignin
        {
            get
            {
                return _lastsignin;
            }
            set
            {
                this.ReportPropertyChanging("lastsignin");
                // The nullable overload of SetValidValue takes no nullability flag, so null passes
                // straight through.
                this._lastsignin = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("lastsignin");
            }
        }
        private global::System.Nullable<global::System.DateTime> _lastsignin;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> lastsignout
        {
            get
            {
                return _lastsignout;
            }
            set
            {
                this.ReportPropertyChanging("lastsignout");
                this._lastsignout = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("lastsignout");
            }
        }
        private global::System.Nullable<global::System.DateTime> _lastsignout;


        /// <summary>
        /// Like every string property here, category accepts any text. This class checks no length
        /// limit and no set of allowed values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string category
        {
            get
            {
                return _category;
            }
            set
            {
                this.ReportPropertyChanging("category");
                this._category = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("category");
            }
        }
        private string _category;


        /// <summary>
        /// givenname and lastname are stored separately. Nothing here joins them or requires either
        /// one, so the mapping allows both to be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string givenname
        {
            get
            {
                return _givenname;
            }
            set
            {
                this.ReportPropertyChanging("givenname");
                this._givenname = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("givenname");
            }
        }
        private string _givenname;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string lastname
        {
            get
            {
                return _lastname;
            }
            set
            {
                this.ReportPropertyChanging("lastname");
                this._lastname = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("lastname");
            }
        }
        private string _lastname;


        /// <summary>
        /// title and company are stored exactly as given, with no trimming, so leading or trailing
        /// spaces in the input are kept.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string title
        {
            get
            {
                return _title;
            }
            set
            {
                this.ReportPropertyChanging("title");
                this._title = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("title");
            }
        }
        private string _title;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string company
        {
            get
            {
                return _company;
            }
            set
            {
                this.ReportPropertyChanging("company");
                this._company = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("company");
            }
        }
        private string _company;


        /// <summary>
        /// emailid is free text. No address format is checked, so malformed values and null reach
        /// the store unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string emailid
        {
            get
            {
                return _emailid;
            }
            set
            {
                this.ReportPropertyChanging("emailid");
                this._emailid = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("emailid");
            }
        }
        private string _emailid;


        /// <summary>
        /// mobile, phone and fax are strings rather than numbers, so leading zeros, plus signs,
        /// spaces and extensions are kept as typed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                this.ReportPropertyChanging("mobile");
                this._mobile = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("mobile");
            }
        }
        private string _mobile;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string phone
        {
            get
            {
                return _phone;
            }
            set
            {
                this.ReportPropertyChanging("phone");
                this._phone = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("phone");
            }
        }
        private string _phone;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string fax
        {
            get
            {
                return _fax;
            }
            set
            {
                this.ReportPropertyChanging("fax");
                this._fax = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("fax");
            }
        }
        private string _fax;


        /// <summary>
        /// website is not validated as a link, and any string is kept.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string website
        {
            get
            {
                return _website;
            }
            set
            {
                this.ReportPropertyChanging("website");
                this._website = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("website");
            }
        }
        private string _website;


        /// <summary>
        /// address, country, state, city and zipcode are independent strings, and no setter checks
        /// that they agree. Because zipcode is text, a value such as 01234 keeps its leading zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string address
        {
            get
            {
                return _address;
            }
            set
            {
                this.ReportPropertyChanging("address");
                this._address = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("address");
            }
        }
        private string _address;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string country
        {
            get
            {
                return _country;
            }
            set
            {
                this.ReportPropertyChanging("country");
                this._country = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("country");
            }
        }
        private string _country;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string state
        {
            get
            {
                return _state;
            }
            set
            {
                this.ReportPropertyChanging("state");
                this._state = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("state");
            }
        }
        private string _state;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string city
        {
            get
            {
                return _city;
            }
            set
            {
                this.ReportPropertyChanging("city");
                this._city = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("city");
            }
        }
        private string _city;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string zipcode
        {
            get
            {
                return _zipcode;
            }
            set
            {
                this.ReportPropertyChanging("zipcode");
                this._zipcode = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("zipcode");
            }
        }
        private string _zipcode;


        /// <summary>
        /// citizenship is separate from ppnationality and ppcountry, and nothing keeps the three in
        /// step.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string citizenship
        {
            get
            {
                return _citizenship;
            }
            set
            {
                this.ReportPropertyChanging("citizenship");
                this._citizenship = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("citizenship");
            }
        }
        private string _citizenship;


        /// <summary>
        /// Byte array property. Unlike the string and date properties, its getter passes the field
        /// through GetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public byte[] photo
        {
            get
            {
                // GetValidValue returns a copy of the array, so changing the returned bytes in
                // place does not alter the entity or mark it modified. To change the image, assign
                // a new array. Each read allocates a fresh copy, so code that uses the image
                // several times should read it once into a local.
                return StructuralObject.GetValidValue(_photo);
            }
            set
            {
                this.ReportPropertyChanging("photo");
                // SetValidValue also copies the array. Later edits to the caller's array therefore
                // do not leak into the entity without being reported. The true flag allows null.
                this._photo = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("photo");
            }
        }
        private byte[] _photo;


        /// <summary>
        /// signature follows the same copying rule as photo, on both get and set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public byte[] signature
        {
            get
            {
                return StructuralObject.GetValidValue(_signature);
            }
            set
            {
                this.ReportPropertyChanging("signature");
                this._signature = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("signature");
            }
        }
        private byte[] _signature;


        /// <summary>
        /// building, meetinglocation and meetingpurpose are plain text. They are not links to any
        /// other entity, because this class defines no navigation properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string building
        {
            get
            {
                return _building;
            }
            set
            {
                this.ReportPropertyChanging("building");
                this._building = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("building");
            }
        }
        private string _building;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string meetinglocation
        {
            get
            {
                return _meetinglocation;
            }
            set
            {
                this.ReportPropertyChanging("meetinglocation");
                this._meetinglocation = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("meetinglocation");
            }
        }
        private string _meetinglocation;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string meetingpurpose
        {
            get
            {
                return _meetingpurpose;
            }
            set
            {
                this.ReportPropertyChanging("meetingpurpose");
                this._meetingpurpose = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("meetingpurpose");
            }
        }
        private string _meetingpurpose;


        /// <summary>
        /// startdate and expirydate are not checked against each other. An expirydate before
        /// startdate, or either value null, is stored as given, so code that tests whether a visit
        /// is current has to handle both nulls.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> startdate
        {
            get
            {
                return _startdate;
            }
            set
            {
                this.ReportPropertyChanging("startdate");
                this._startdate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("startdate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _startdate;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> expirydate
        {
            get
            {
                return _expirydate;
            }
            set
            {
                this.ReportPropertyChanging("expirydate");
                this._expirydate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("expirydate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _expirydate;


        /// <summary>
        /// prooftype and proofid are two free strings. Nothing requires proofid when prooftype is
        /// set, or the reverse.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string prooftype
        {
            get
            {
                return _prooftype;
            }
            set
            {
                this.ReportPropertyChanging("prooftype");
                this._prooftype = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("prooftype");
            }
        }
        private string _prooftype;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string proofid
        {
            get
            {
                return _proofid;
            }
            set
            {
                this.ReportPropertyChanging("proofid");
                this._proofid = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("proofid");
            }
        }
        private string _proofid;


        /// <summary>
        /// license is a separate string, and nothing here ties it to the dl fields.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string license
        {
            get
            {
                return _license;
            }
            set
            {
                this.ReportPropertyChanging("license");
                this._license = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("license");
            }
        }
        private string _license;


        /// <summary>
        /// dlsocialsecurity carries DataMember like every other property, so it is included
        /// whenever a visit is serialized. This class applies no masking or exclusion to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string dlsocialsecurity
        {
            get
            {
                return _dlsocialsecurity;
            }
            set
            {
                this.ReportPropertyChanging("dlsocialsecurity");
                this._dlsocialsecurity = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("dlsocialsecurity");
            }
        }
        private string _dlsocialsecurity;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string dlsex
        {
            get
            {
                return _dlsex;
            }
            set
            {
                this.ReportPropertyChanging("dlsex");
                this._dlsex = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("dlsex");
            }
        }
        private string _dlsex;


        /// <summary>
        /// dldob, dlissuedate and dlexpirydate are strings, whereas startdate, expirydate and dob
        /// are nullable DateTime values. No parsing happens here, so comparing or sorting these
        /// fields compares text. For example, 10/01 sorts before 9/30 because the character 1 is
        /// lower than 9.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string dldob
        {
            get
            {
                return _dldob;
            }
            set
            {
                this.ReportPropertyChanging("dldob");
                this._dldob = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("dldob");
            }
        }
        private string _dldob;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string dlissuedate
        {
            get
            {
                return _dlissuedate;
            }
            set
            {
                this.ReportPropertyChanging("dlissuedate");
                this._dlissuedate = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("dlissuedate");
            }
        }
        private string _dlissuedate;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string dlexpirydate
        {
            get
            {
                return _dlexpirydate;
            }
            set
            {
                this.ReportPropertyChanging("dlexpirydate");
                this._dlexpirydate = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("dlexpirydate");
            }
        }
        private string _dlexpirydate;


        /// <summary>
        /// The pp fields follow the same pattern. ppdob, ppissuedate and ppexpirydate are text
        /// dates, and ppno and pppersonalno are text identifiers with no format check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ppno
        {
            get
            {
                return _ppno;
            }
            set
            {
                this.ReportPropertyChanging("ppno");
                this._ppno = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ppno");
            }
        }
        private string _ppno;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ppdob
        {
            get
            {
                return _ppdob;
            }
            set
            {
                this.ReportPropertyChanging("ppdob");
                this._ppdob = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ppdob");
            }
        }
        private string _ppdob;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ppissuedate
        {
            get
            {
                return _ppissuedate;
            }
            set
            {
                this.ReportPropertyChanging("ppissuedate");
                this._ppissuedate = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ppissuedate");
            }
        }
        private string _ppissuedate;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ppexpirydate
        {
            get
            {
                return _ppexpirydate;
            }
            set
            {
                this.ReportPropertyChanging("ppexpirydate");
                this._ppexpirydate = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ppexpirydate");
            }
        }
        private string _ppexpirydate;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string pppersonalno
        {
            get
            {
                return _pppersonalno;
            }
            set
            {
                this.ReportPropertyChanging("pppersonalno");
                this._pppersonalno = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("pppersonalno");
            }
        }
        private string _pppersonalno;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ppcountry
        {
            get
            {
                return _ppcountry;
            }
            set
            {
                this.ReportPropertyChanging("ppcountry");
                this._ppcountry = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ppcountry");
            }
        }
        private string _ppcountry;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ppnationality
        {
            get
            {
                return _ppnationality;
            }
            set
            {
                this.ReportPropertyChanging("ppnationality");
                this._ppnationality = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ppnationality");
            }
        }
        private string _ppnationality;


        /// <summary>
        /// note is free text with no length check in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string note
        {
            get
            {
                return _note;
            }
            set
            {
                this.ReportPropertyChanging("note");
                this._note = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("note");
            }
        }
        private string _note;


        /// <summary>
        /// make, model, year, color, plateno, type, insurer, policyno and parkingspace are all
        /// plain strings. Because year is text, ordering is only numeric while every value has four
        /// digits. For example, 999 sorts after 2010 because the character 9 is higher than 2.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string make
        {
            get
            {
                return _make;
            }
            set
            {
                this.ReportPropertyChanging("make");
                this._make = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("make");
            }
        }
        private string _make;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string model
        {
            get
            {
                return _model;
            }
            set
            {
                this.ReportPropertyChanging("model");
                this._model = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("model");
            }
        }
        private string _model;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string year
        {
            get
            {
                return _year;
            }
            set
            {
                this.ReportPropertyChanging("year");
                this._year = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("year");
            }
        }
        private string _year;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string color
        {
            get
            {
                return _color;
            }
            set
            {
                this.ReportPropertyChanging("color");
                this._color = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("color");
            }
        }
        private string _color;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string plateno
        {
            get
            {
                return _plateno;
            }
            set
            {
                this.ReportPropertyChanging("plateno");
                this._plateno = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("plateno");
            }
        }
        private string _plateno;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string type
        {
            get
            {
                return _type;
            }
            set
            {
                this.ReportPropertyChanging("type");
                this._type = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("type");
            }
        }
        private string _type;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string insurer
        {
            get
            {
                return _insurer;
            }
            set
            {
                this.ReportPropertyChanging("insurer");
                this._insurer = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("insurer");
            }
        }
        private string _insurer;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string policyno
        {
            get
            {
                return _policyno;
            }
            set
            {
                this.ReportPropertyChanging("policyno");
                this._policyno = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("policyno");
            }
        }
        private string _policyno;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string parkingspace
        {
            get
            {
                return _parkingspace;
            }
            set
            {
                this.ReportPropertyChanging("parkingspace");
                this._parkingspace = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("parkingspace");
            }
        }
        private string _parkingspace;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string source
        {
            get
            {
                return _source;
            }
            set
            {
                this.ReportPropertyChanging("source");
                this._source = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("source");
            }
        }
        private string _source;


        /// <summary>
        /// dob is a nullable DateTime, while dldob and ppdob hold text. Setting one of them does
        /// not update the others, so the three can disagree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> dob
        {
            get
            {
                return _dob;
            }
            set
            {
                this.ReportPropertyChanging("dob");
                this._dob = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("dob");
            }
        }
        private global::System.Nullable<global::System.DateTime> _dob;


        /// <summary>
        /// status and laststate are separate strings. No setter changes one when the other changes,
        /// and neither is checked against a set of allowed values, as is also true of source.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string status
        {
            get
            {
                return _status;
            }
            set
            {
                this.ReportPropertyChanging("status");
                this._status = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("status");
            }
        }
        private string _status;


        /// <summary>
        /// createdat and modifiedat are ordinary settable properties that this class never stamps.
        /// They stay null unless the code that creates or edits a visit assigns them, and the same
        /// holds for createdbyoid and modifiedbyoid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> createdat
        {
            get
            {
                return _createdat;
            }
            set
            {
                this.ReportPropertyChanging("createdat");
                this._createdat = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("createdat");
            }
        }
        private global::System.Nullable<global::System.DateTime> _createdat;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> modifiedat
        {
            get
            {
                return _modifiedat;
            }
            set
            {
                this.ReportPropertyChanging("modifiedat");
                this._modifiedat = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("modifiedat");
            }
        }
        private global::System.Nullable<global::System.DateTime> _modifiedat;


        /// <summary>
        /// createdbyoid and modifiedbyoid hold only Guids. This class has no navigation property
        /// for them and never looks up what they refer to.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Guid> createdbyoid
        {
            get
            {
                return _createdbyoid;
            }
            set
            {
                this.ReportPropertyChanging("createdbyoid");
                this._createdbyoid = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("createdbyoid");
            }
        }
        private global::System.Nullable<global::System.Guid> _createdbyoid;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Guid> modifiedbyoid
        {
            get
            {
                return _modifiedbyoid;
            }
            set
            {
                this.ReportPropertyChanging("modifiedbyoid");
                this._modifiedbyoid = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("modifiedbyoid");
            }
        }
        private global::System.Nullable<global::System.Guid> _modifiedbyoid;


        /// <summary>
        /// hostoid, manageroid and escortoid follow the same rule: plain nullable Guids with no
        /// link this class follows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Guid> hostoid
        {
            get
            {
                return _hostoid;
            }
            set
            {
                this.ReportPropertyChanging("hostoid");
                this._hostoid = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("hostoid");
            }
        }
        private global::System.Nullable<global::System.Guid> _hostoid;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Guid> manageroid
        {
            get
            {
                return _manageroid;
            }
            set
            {
                this.ReportPropertyChanging("manageroid");
                this._manageroid = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("manageroid");
            }
        }
        private global::System.Nullable<global::System.Guid> _manageroid;


        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.Guid> escortoid
        {
            get
            {
                return _escortoid;
            }
            set
            {
                this.ReportPropertyChanging("escortoid");
                this._escortoid = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("escortoid");
            }
        }
        private global::System.Nullable<global::System.Guid> _escortoid;


        /// <summary>
        /// The entity key. EntityKeyProperty=true makes oid the identity the context uses to track
        /// and update the row. IsNullable=false matches the non-nullable Guid field, so, unlike
        /// every other property, oid cannot be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid oid
        {
            get
            {
                return _oid;
            }
            set
            {
                // The equality guard skips the change reports when the same key is assigned again.
                // Entity Framework rejects a change to a key property of an entity it already
                // tracks and raises that error from ReportPropertyChanging. Without the guard,
                // even re-assigning the current oid to a tracked visit would throw.
                if (_oid != value)
                {
                    this.ReportPropertyChanging("oid");
                    this._oid = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("oid");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. The getter reads it, and in this class it is written only
        /// through the guarded setter.
        /// </summary>
        private global::System.Guid _oid;

    }
}
