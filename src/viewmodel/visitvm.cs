/*
 * Wraps one visit entity for a WPF visitor registration form. Every bound property reads and
 * writes straight through to that entity, title-casing many text fields and raising change
 * notifications. Lookup lists for the combo boxes, and the host, manager, escort and author names,
 * are fetched from Helper.DBContext again on every read. Validation runs through IDataErrorInfo:
 * each per-property check asks the database fields table whether that entry is required, and the
 * save command stays disabled until every name in the validation list passes. Saving either
 * inserts a new visit signed in now, mails the host and may print a badge, or writes edits to an
 * already tracked visit, then raises SaveHandler when objects were written.
 */
using nornelio.common;
using nornelio.data;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Windows.Input;
using DesktopAlert;
namespace nornelio.viewmodel
{
    /// <summary>
    /// Implements IDataErrorInfo so WPF bindings can ask for one error message per property through
    /// the indexer. OnPropertyChanged is not defined here, so it comes from the base class basevm.
    /// </summary>
    public class visitvm : basevm, IDataErrorInfo
    {

        //event raised after a visit is saved
        public event EventHandler<SaveEventArgs> SaveHandler;

        #region Command Handlers
        /// <summary>
        /// Created lazily by their command property getters and then cached, so every binding
        /// receives the same command instance for the life of the view model.
        /// </summary>
        RelayCommand _saveCommand;
        RelayCommand _scanDLCommand;
        RelayCommand _scanPPCommand;
        RelayCommand _scanBCCommand;
        #endregion

        /// <summary>
        /// Reader objects for the three document kinds. Each scan command's can-execute checks the
        /// matching object's errors collection, and each scan method passes this view model to that
        /// object's ExtractData.
        /// </summary>
        private drivinglicense dl = new drivinglicense();
        private passport pp = new passport();
        private businesscard bc = new businesscard();

        //visit data objeect
        visit _visit;
        //End Time of the Visit
        double _endTime;

        //End Times
        Dictionary<double, string> _endTimes;

        //States after selecting country
        string[] _states;
        
        //print visitor badge after registeration
        bool? _printvbafterregister = null;

        /// <summary>
        /// Starts a blank visit. The start time is now, and the end time defaults to two hours
        /// after the current hour, rounded down to the half hour.
        /// </summary>
        public visitvm()
        {
            // _visit is the single entity behind every bound property. It must exist before
            // expirytime is assigned below, because that setter writes into it.
            _visit = new visit();

            //get current hour
            double hours = (DateTime.Now.Minute > 30) ? DateTime.Now.Hour + .5 : DateTime.Now.Hour;
            // Rounds to the half hour only when past the half: at 14:45 hours is 14.5, but at
            // 14:30 or 14:10 it is 14, because the test is strictly greater than 30. The value
            // goes to TimeListWithHour, while the loaded-visit constructor calls TimeList with no
            // argument.
            endTimes = Helper.TimeListWithHour(hours);

            // Assigned through the property rather than the field. _endTime starts at 0 and hours
            // + 2 is at least 2, so the setter always runs and stores expirydate as today plus
            // that many hours; for example, 14.5 + 2 = 16.5 gives today at 16:30. Save later
            // relies on this, because its badge copy reads expirydate.Value.
            expirytime = hours + 2;
            // Set on the entity directly, so no startdate change notification is raised during
            // construction.
            _visit.startdate = DateTime.Now;
            // Raises a change notification because the backing field starts out null. Save prints
            // a badge only when this value is true.
            printvbafterregister = false;
            
        }
        /// <summary>
        /// Wraps an existing visit for editing or badge printing. The visit must already carry an
        /// expirydate, because its Value is read to derive the end time.
        /// </summary>
        public visitvm(visit visit)
        {
            // Keeps a reference to the passed entity, so edits made through this view model change
            // that same object, and it is saved by whichever context tracks it.
            _visit = visit;

            // Here 30 minutes or more counts as the half hour: an expiry at 17:30 gives 17.5 and
            // one at 17:29 gives 17. Only the hour and minute are used; the date part of
            // expirydate plays no role in the end time.
            double hours = (this.expirydate.Value.Minute >= 30) ? this.expirydate.Value.Hour + .5 : this.expirydate.Value.Hour;
            endTimes = Helper.TimeList();

            // Set on the field, not the property, so the stored expirydate stays as loaded.
            _endTime = hours;
            // Fills the state list from the loaded country, so the state box has choices before
            // the user ever changes the country.
            states = Helper.StatesByCountry(visit.country);
            printvbafterregister = false;
        } 

        #region Properties
        /// <summary>
        /// Guid.Empty marks a visit that has not been inserted yet. Save branches on this value and
        /// assigns a new Guid only in that case.
        /// </summary>
        public Guid oid
        {
            get
            {
                return _visit.oid;
            }
            set
            {
                if (value != _visit.oid)
                {
                    _visit.oid = value;
                    OnPropertyChanged("oid");
                }
            }
        }
        /// <summary>
        /// The setter compares the raw input with the stored value and then stores the title-cased
        /// form. So typing a lower-case variant over an already title-cased name counts as a
        /// change, stores the title-cased form again and still raises a notification. Every
        /// title-cased property below follows the same pattern.
        /// </summary>
        [Excel("Given Name")]
        public string givenname
        {
            get
            {
                return _visit.givenname;
            }
            set
            {
                if (value != _visit.givenname)
                {
                    _visit.givenname = Helper.ToTitleCase(value);
                    OnPropertyChanged("givenname");
                }
            }
        }
        [Excel("Last Name")]
        public string lastname
        {
            get
            {
                return _visit.lastname;
            }
            set
            {
                if (value != _visit.lastname)
                {
                    _visit.lastname = Helper.ToTitleCase(value);
                    OnPropertyChanged("lastname");
                }
            }
        }
        [Excel("Category")]
        public string category
        {
            get
            {
                return _visit.category;
            }
            set
            {
                if (value != _visit.category)
                {
                    _visit.category = Helper.ToTitleCase(value);
                    OnPropertyChanged("category");
                }
            }
        }
        [Excel("Title")]
        public string title
        {
            get
            {
                return _visit.title;
            }
            set
            {
                if (value != _visit.title)
                {
                    _visit.title = Helper.ToTitleCase(value);
                    OnPropertyChanged("title");
                }
            }
        }
        [Excel("Company")]
        public String company
        {
            get
            {
                return _visit.company;
            }
            set
            {
                if (value != _visit.company)
                {
                    _visit.company = Helper.ToTitleCase(value);
                    OnPropertyChanged("company");
                }
            }
        }
        /// <summary>
        /// Stored exactly as entered, without title-casing. Its format is checked only in
        /// GetValidationError, never in the setter.
        /// </summary>
        [Excel("Email")]
        public string emailid
        {
            get
            {
                return _visit.emailid;
            }
            set
            {
                if (value != _visit.emailid)
                {
                    _visit.emailid = value;
                    OnPropertyChanged("emailid");
                }
            }
        }
        [Excel("Mobile")]
        public string mobile
        {
            get
            {
                return _visit.mobile;
            }
            set
            {
                if (value != _visit.mobile)
                {
                    _visit.mobile = value;
                    OnPropertyChanged("mobile");
                }
            }
        }
        [Excel("Phone")]
        public string phone
        {
            get
            {
                return _visit.phone;
            }
            set
            {
                if (value != _visit.phone)
                {
                    _visit.phone = value;
                    OnPropertyChanged("phone");
                }
            }
        }
        [Excel("Fax")]
        public string fax
        {
            get
            {
                return _visit.fax;
            }
            set
            {
                if (value != _visit.fax)
                {
                    _visit.fax = value;
                    OnPropertyChanged("fax");
                }
            }
        }
        [Excel("Website")]
        public string website
        {
            get
            {
                return _visit.website;
            }
            set
            {
                if (value != _visit.website)
                {
                    _visit.website = value;
                    OnPropertyChanged("website");
                }
            }
        }
        [Excel("Address")]
        public string address
        {
            get
            {
                return _visit.address;
            }
            set
            {
                if (value != _visit.address)
                {
                    _visit.address = value;
                    OnPropertyChanged("address");
                }
            }
        }
        /// <summary>
        /// The country setter also replaces the state list before the country notification goes
        /// out, so a bound state box already holds the new choices when it reacts.
        /// </summary>
        [Excel("Country")]
        public string country
        {
            get
            {
                return _visit.country;
            }
            set
            {
                if (value != _visit.country)
                {
                    _visit.country = Helper.ToTitleCase(value);
                    // The state lookup receives the value as typed, while the entity keeps the
                    // title-cased form stored on the line above.
                    states = Helper.StatesByCountry(value);
                    OnPropertyChanged("country");
                }
            }
        }
        [Excel("State")]
        public string state
        {
            get
            {
                return _visit.state;
            }
            set
            {
                if (value != _visit.state)
                {
                    _visit.state = Helper.ToTitleCase(value);
                    OnPropertyChanged("state");
                }
            }
        }
        [Excel("City")]
        public string city
        {
            get
            {
                return _visit.city;
            }
            set
            {
                if (value != _visit.city)
                {
                    _visit.city = Helper.ToTitleCase(value);
                    OnPropertyChanged("city");
                }
            }
        }
        [Excel("Postal Code")]
        public string zipcode
        {
            get
            {
                return _visit.zipcode;
            }
            set
            {
                if (value != _visit.zipcode)
                {
                    _visit.zipcode = value;
                    OnPropertyChanged("zipcode");
                }
            }
        }
        [Excel("Note")]
        public string note
        {
            get
            {
                return _visit.note;
            }
            set
            {
                if (value != _visit.note)
                {
                    _visit.note = value;
                    OnPropertyChanged("note");
                }
            }
        }
        #region Vehicle
        /// <summary>
        /// Vehicle fields use the same write-through pattern. Make, model, color, type, insurer and
        /// parking space are title-cased; year, plate number and policy number are kept as typed.
        /// </summary>
        [Excel("Vehicle Model")]
        public string model
        {
            get
            {
                return _visit.model;
            }
            set
            {
                if (value != _visit.model)
                {
                    _visit.model = Helper.ToTitleCase(value);
                    OnPropertyChanged("model");
                }
            }
        }
        [Excel("Vehicle Make")]
        public string make
        {
            get
            {
                return _visit.make;
            }
            set
            {
                if (value != _visit.make)
                {
                    _visit.make = Helper.ToTitleCase(value);
                    OnPropertyChanged("make");
                }
            }
        }
        [Excel("Vehicle Year")]
        public string year
        {
            get
            {
                return _visit.year;
            }
            set
            {
                if (value != _visit.year)
                {
                    _visit.year = value;
                    OnPropertyChanged("year");
                }
            }
        }
        [Excel("Vehicle Color")]
        public string color
        {
            get
            {
                return _visit.color;
            }
            set
            {
                if (value != _visit.color)
                {
                    _visit.color = Helper.ToTitleCase(value);
                    OnPropertyChanged("color");
                }
            }
        }
        [Excel("Vehicle Plate Number")]
        public string plateno
        {
            get
            {
                return _visit.plateno;
            }
            set
            {
                if (value != _visit.plateno)
                {
                    _visit.plateno = value;
                    OnPropertyChanged("plateno");
                }
            }
        }
        [Excel("Vehicle Type")]
        public string type
        {
            get
            {
                return _visit.type;
            }
            set
            {
                if (value != _visit.type)
                {
                    _visit.type = Helper.ToTitleCase(value);
                    OnPropertyChanged("type");
                }
            }
        }
        [Excel("Vehicle Insurer")]
        public string insurer
        {
            get
            {
                return _visit.insurer;
            }
            set
            {
                if (value != _visit.insurer)
                {
                    _visit.insurer = Helper.ToTitleCase(value);
                    OnPropertyChanged("insurer");
                }
            }
        }
        [Excel("Vehicle Policy No")]
        public string policyno
        {
            get
            {
                return _visit.policyno;
            }
            set
            {
                if (value != _visit.policyno)
                {
                    _visit.policyno = value;
                    OnPropertyChanged("policyno");
                }
            }
        }
        [Excel("Vehicle Parking Space")]
        public string parkingspace
        {
            get
            {
                return _visit.parkingspace;
            }
            set
            {
                if (value != _visit.parkingspace)
                {
                    _visit.parkingspace = Helper.ToTitleCase(value);
                    OnPropertyChanged("parkingspace");
                }
            }
        }

        #endregion
        /// <summary>
        /// Byte arrays are compared by reference, so assigning a new array with identical bytes
        /// still counts as a change. When a new visit is inserted without a photo, Save substitutes
        /// a stored blank face image.
        /// </summary>
        public byte[] photo
        {
            get
            {
                return _visit.photo;
            }
            set
            {
                if (value != _visit.photo)
                {
                    _visit.photo = value;
                    OnPropertyChanged("photo");
                }
            }
        }
        /// <summary>
        /// Compared by reference, like photo. A null signature fails validation only when the
        /// fields table marks it as required.
        /// </summary>
        public byte[] signature
        {
            get
            {
                return _visit.signature;
            }
            set
            {
                if (value != _visit.signature)
                {
                    _visit.signature = value;
                    OnPropertyChanged("signature");
                }
            }
        }
        [Excel("Building")]
        public string building
        {
            get
            {
                return _visit.building;
            }
            set
            {
                if (value != _visit.building)
                {
                    _visit.building = Helper.ToTitleCase(value);
                    OnPropertyChanged("building");
                }
            }
        }
        /// <summary>
        /// Read by the host property, by hostname and by validation. Null means no host is chosen,
        /// and that is what the required check tests for.
        /// </summary>
        public Guid? hostoid
        {
            get
            {
                return _visit.hostoid;
            }
            set
            {
                if (value != _visit.hostoid)
                {
                    _visit.hostoid = value;
                    OnPropertyChanged("hostoid");
                }
            }
        }
        /// <summary>
        /// Turned into a display name by hostmanager on each read.
        /// </summary>
        public Guid? manageroid //manager of the host
        {
            get
            {
                return _visit.manageroid;
            }
            set
            {
                if (value != _visit.manageroid)
                {
                    _visit.manageroid = value;
                    OnPropertyChanged("manageroid");
                }
            }
        }
        public Guid? escortoid //Escort of the visitor
        {
            get
            {
                return _visit.escortoid;
            }
            set
            {
                if (value != _visit.escortoid)
                {
                    _visit.escortoid = value;
                    OnPropertyChanged("escortoid");
                }
            }
        }
        /// <summary>
        /// Read-only and recomputed on every access by querying hosts for the manager id. Returns
        /// the given and last name joined by a space when a host is found, and null otherwise.
        /// </summary>
        [Excel("Manager")]
        public string hostmanager
        {
            get
            {
                var manager = Helper.DBContext.hosts.Where(e => e.oid == _visit.manageroid).FirstOrDefault();
                return (manager != null) ? string.Format("{0} {1}", manager.givenname, manager.lastname) : null;
            }
        }
        /// <summary>
        /// Same lookup as hostmanager, keyed on escortoid instead.
        /// </summary>
        [Excel("Escorted By")]
        public string escortby
        {
            get
            {
                var escort = Helper.DBContext.hosts.Where(e => e.oid == _visit.escortoid).FirstOrDefault();
                return (escort != null) ? string.Format("{0} {1}", escort.givenname, escort.lastname) : null;
            }
        }
        /// <summary>
        /// Resolves the creator id that Save stamps when inserting. For a visit not yet saved, that
        /// id has not been set, so the lookup finds whatever matches the unset value.
        /// </summary>
        [Excel("Created By")]
        public string createdby
        {
            get
            {
                var host = Helper.DBContext.hosts.Where(e => e.oid == _visit.createdbyoid).FirstOrDefault();
                return (host != null) ? string.Format("{0} {1}", host.givenname, host.lastname) : null;
            }
        }
        /// <summary>
        /// Resolves the id that the update branch of Save stamps on every edit.
        /// </summary>
        [Excel("Modified By")]
        public string modifiedby
        {
            get
            {
                var host = Helper.DBContext.hosts.Where(e => e.oid == _visit.modifiedbyoid).FirstOrDefault();
                return (host != null) ? string.Format("{0} {1}", host.givenname, host.lastname) : null;
            }
        }
        /// <summary>
        /// Read-only here. Only Save assigns the creation and modification times, each to
        /// DateTime.Now.
        /// </summary>
        public DateTime? createdat
        {
            get
            {
                return _visit.createdat;
            }
        }
        public DateTime? modifiedat
        {
            get
            {
                return _visit.modifiedat;
            }
        }
        [Excel("Meeting Location")]
        public string meetinglocation
        {
            get
            {
                return _visit.meetinglocation;
            }
            set
            {
                if (value != _visit.meetinglocation)
                {
                    _visit.meetinglocation = Helper.ToTitleCase(value);
                    OnPropertyChanged("meetinglocation");
                }
            }
        }
        [Excel("Meeting Purpose")]
        public string meetingpurpose
        {
            get
            {
                return _visit.meetingpurpose;
            }
            set
            {
                if (value != _visit.meetingpurpose)
                {
                    _visit.meetingpurpose = Helper.ToTitleCase(value);
                    OnPropertyChanged("meetingpurpose");
                }
            }
        }
        /// <summary>
        /// The new-visit constructor sets this to the moment of construction. Otherwise it changes
        /// only through this setter.
        /// </summary>
        [Excel("Start Time")]
        public DateTime? startdate
        {
            get
            {
                return _visit.startdate;
            }
            set
            {
                if (value != _visit.startdate)
                {
                    _visit.startdate = value;
                    OnPropertyChanged("startdate");
                }
            }
        }
        /// <summary>
        /// Separate from the driver licence and passport blocks below. The visitors list collapses
        /// visits that share a proofid.
        /// </summary>
        [Excel("Proof Type")]
        public string prooftype
        {
            get
            {
                return _visit.prooftype;
            }
            set
            {
                if (value != _visit.prooftype)
                {
                    _visit.prooftype = Helper.ToTitleCase(value);
                    OnPropertyChanged("prooftype");
                }
            }
        }
        [Excel("Proof Identifier")]
        public string proofid
        {
            get
            {
                return _visit.proofid;
            }
            set
            {
                if (value != _visit.proofid)
                {
                    _visit.proofid = value;
                    OnPropertyChanged("proofid");
                }
            }
        }
        [Excel("Citizenship")]
        public string citizenship
        {
            get
            {
                return _visit.citizenship;
            }
            set
            {
                if (value != _visit.citizenship)
                {
                    _visit.citizenship = Helper.ToTitleCase(value);
                    OnPropertyChanged("citizenship");
                }
            }
        }

        #region Driver License
        /// <summary>
        /// Driver licence fields are stored as entered, including dates, which are plain strings.
        /// GetValidationError has no case for them, so they never produce an error even though they
        /// are in the validation list.
        /// </summary>
        [Excel("Driver License No")]
        public string license
        {
            get
            {
                return _visit.license;
            }
            set
            {
                if (value != _visit.license)
                {
                    _visit.license = value;
                    OnPropertyChanged("license");
                }
            }
        }
        [Excel("Driver Social Security No")]
        public string dlsocialsecurity
        {
            get
            {
                return _visit.dlsocialsecurity;
            }
            set
            {
                if (value != _visit.dlsocialsecurity)
                {
                    _visit.dlsocialsecurity = value;
                    OnPropertyChanged("dlsocialsecurity");
                }
            }
        }
        [Excel("Driver License Sex")]
        public string dlsex
        {
            get
            {
                return _visit.dlsex;
            }
            set
            {
                if (value != _visit.dlsex)
                {
                    _visit.dlsex = value;
                    OnPropertyChanged("dlsex");
                }
            }
        }
        [Excel("Driver License Date Of Birth")]
        public string dldob
        {
            get
            {
                return _visit.dldob;
            }
            set
            {
                if (value != _visit.dldob)
                {
                    _visit.dldob = value;
                    OnPropertyChanged("dldob");
                }
            }
        }
        [Excel("Driver License Issue Date")]
        public string dlissuedate
        {
            get
            {
                return _visit.dlissuedate;
            }
            set
            {
                if (value != _visit.dlissuedate)
                {
                    _visit.dlissuedate = value;
                    OnPropertyChanged("dlissuedate");
                }
            }
        }
        [Excel("Driver License Expiry Date")]
        public string dlexpirydate
        {
            get
            {
                return _visit.dlexpirydate;
            }
            set
            {
                if (value != _visit.dlexpirydate)
                {
                    _visit.dlexpirydate = value;
                    OnPropertyChanged("dlexpirydate");
                }
            }
        }
        #endregion

        #region Passport
        /// <summary>
        /// Passport fields, like the licence ones, are plain strings kept as typed. They are listed
        /// for validation but have no matching case, so they always pass.
        /// </summary>
        [Excel("Passport Country")]
        public string ppcountry
        {
            get
            {
                return _visit.ppcountry;
            }
            set
            {
                if (value != _visit.ppcountry)
                {
                    _visit.ppcountry = value;
                    OnPropertyChanged("ppcountry");
                }
            }
        }
        [Excel("Passport DOB")]
        public string ppdob
        {
            get
            {
                return _visit.ppdob;
            }
            set
            {
                if (value != _visit.ppdob)
                {
                    _visit.ppdob = value;
                    OnPropertyChanged("ppdob");
                }
            }
        }
        [Excel("Passport Expiry Date")]
        public string ppexpirydate
        {
            get
            {
                return _visit.ppexpirydate;
            }
            set
            {
                if (value != _visit.ppexpirydate)
                {
                    _visit.ppexpirydate = value;
                    OnPropertyChanged("ppexpirydate");
                }
            }
        }
        [Excel("Passport Issue Date")]
        public string ppissuedate
        {
            get
            {
                return _visit.ppissuedate;
            }
            set
            {
                if (value != _visit.ppissuedate)
                {
                    _visit.ppissuedate = value;
                    OnPropertyChanged("ppissuedate");
                }
            }
        }
        [Excel("Passport Nationality")]
        public string ppnationality
        {
            get
            {
                return _visit.ppnationality;
            }
            set
            {
                if (value != _visit.ppnationality)
                {
                    _visit.ppnationality = value;
                    OnPropertyChanged("ppnationality");
                }
            }
        }
        [Excel("Passport No")]
        public string ppno
        {
            get
            {
                return _visit.ppno;
            }
            set
            {
                if (value != _visit.ppno)
                {
                    _visit.ppno = value;
                    OnPropertyChanged("ppno");
                }
            }
        }
        [Excel("Passport Personal No")]
        public string pppersonalno
        {
            get
            {
                return _visit.pppersonalno;
            }
            set
            {
                if (value != _visit.pppersonalno)
                {
                    _visit.pppersonalno = value;
                    OnPropertyChanged("pppersonalno");
                }
            }
        }
        #endregion
        /// <summary>
        /// For a new visit, Save sets this to the insert time together with laststate "I".
        /// </summary>
        [Excel("Last Sign In Time")]
        public DateTime? lastsignin
        {
            get
            {
                return _visit.lastsignin;
            }
            set
            {
                if (value != _visit.lastsignin)
                {
                    _visit.lastsignin = value;
                    OnPropertyChanged("lastsignin");
                }
            }
        }
        [Excel("Last Sign Out Time")]
        public DateTime? lastsignout
        {
            get
            {
                return _visit.lastsignout;
            }
            set
            {
                if (value != _visit.lastsignout)
                {
                    _visit.lastsignout = value;
                    OnPropertyChanged("lastsignout");
                }
            }
        }

        /// <summary>
        /// Returns the localized built-in categories, followed by any others taken from active
        /// "Visitor Category" list rows and from categories already used on visits not marked "D".
        /// Each read queries the database again.
        /// </summary>
        public string[] categories
        {
            get
            {
                string[] categories  = 
                {
                      LangHelper.ToLocal("Visitor")
                    , LangHelper.ToLocal("Contractor")
                    , LangHelper.ToLocal("Supplier")
                    , LangHelper.ToLocal("Courier Delivery")
                    , LangHelper.ToLocal("Pizza Delivery")
                    , LangHelper.ToLocal("Milk Delivery")
                    , LangHelper.ToLocal("Newspaper Delivery")
                    , LangHelper.ToLocal("Family Member")
                };
                // The inner Union is composed into the database query. The outer Union merges the
                // fetched values with the fixed array in memory using the default string
                // comparison, which is case-sensitive, so two values differing only in case both
                // appear.
                var custom = Helper.DBContext.lists.Where(e => e.type == "Visitor Category" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v=>v.category !=null && v.status!="D").Select(v => v.category));
                return categories.Union(custom).ToArray();
            }
        }

        /// <summary>
        /// Fetches every visit with status "A" on each read.
        /// </summary>
        public visit[] visitors
        {
            get
            {
                visit[] visits = Helper.DBContext.visits.Where(e => e.status == "A").ToArray();
                if (visits != null)
                {
                    // Distinct with a PropertyComparer built on "proofid" leaves one entry per
                    // proof identifier in the returned array.
                    visits = visits.Distinct(new PropertyComparer<visit>("proofid")).ToArray();
                }
                return visits;
            }
        }

        /// <summary>
        /// Has no built-in entries: only active "Building" list rows and buildings already used on
        /// visits not marked "D".
        /// </summary>
        public string[] buildings
        {
            get
            {
                var custom = Helper.DBContext.lists.Where(e => e.type == "Building" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v=>v.building !=null && v.status!="D").Select(v => v.building));
                return custom.ToArray();
            }
        }

        /// <summary>
        /// Same shape as buildings, drawing on "Citizenship" list rows and the citizenships of
        /// visits not marked "D".
        /// </summary>
        public string[] citizenships
        {
            get
            {
                var custom = Helper.DBContext.lists.Where(e => e.type == "Citizenship" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v=>v.citizenship !=null && v.status != "D").Select(v => v.citizenship));
                return custom.ToArray();
            }
        }

        /// <summary>
        /// Same shape again, for "City" list rows and the cities on visits not marked "D".
        /// </summary>
        public string[] cities
        {
            get
            {
                var custom = Helper.DBContext.lists.Where(e => e.type == "City" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v => v.city != null && v.status != "D").Select(v => v.city));
                return custom.ToArray();
            }
        }

        /// <summary>
        /// Unlike the other lists, this one reads only from visits and applies no status filter, so
        /// companies on visits marked "D" are included.
        /// </summary>
        public string[] companies
        {
            get
            {
                var custom = Helper.DBContext.visits.Where(e => (e.company != null)).Select(e => e.company).Distinct();
                return custom.ToArray();
            }
        }

        /// <summary>
        /// Localized built-in purposes come first, then values from active "Meeting Purpose" list
        /// rows and from purposes used on visits not marked "D".
        /// </summary>
        public string[] purposes
        {
            get
            {
                string[] purpose = 
                {
                    LangHelper.ToLocal("Interview")
                   ,LangHelper.ToLocal("OnSite Work")
                   ,LangHelper.ToLocal("Official")
                   ,LangHelper.ToLocal("Personal")
                   ,LangHelper.ToLocal("Family Function")
                   ,LangHelper.ToLocal("Conference")
                   ,LangHelper.ToLocal("Events")
                };
                var custom = Helper.DBContext.lists.Where(e => e.type == "Meeting Purpose" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v=>v.meetingpurpose !=null && v.status !="D").Select(v => v.meetingpurpose));
                return purpose.Union(custom).ToArray();
            }
        }

        /// <summary>
        /// Draws only on "Meeting Location" list rows and on locations used on visits not marked
        /// "D"; there are no built-in entries.
        /// </summary>
        public string[] meetinglocations
        {
            get
            {
                var custom = Helper.DBContext.lists.Where(e => e.type == "Meeting Location" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v=>v.meetinglocation !=null && v.status !="D").Select(v => v.meetinglocation)).Distinct();
                return custom.ToArray();
            }
        }

        /// <summary>
        /// Five localized built-in makes, merged with "Vehicle Make" list rows and makes used on
        /// visits not marked "D".
        /// </summary>
        public string[] makes
        {
            get
            {
                string[] make = 
                {
                    LangHelper.ToLocal("Volkswagen")
                    , LangHelper.ToLocal("Ford")
                    , LangHelper.ToLocal("TATA")
                    , LangHelper.ToLocal("Nissan")
                    , LangHelper.ToLocal("BMW")
                };
                var custom = Helper.DBContext.lists.Where(e => e.type == "Vehicle Make" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v=>v.make !=null && v.status != "D").Select(v => v.make)).Distinct();
                return make.Union(custom).ToArray();
            }
        }

        /// <summary>
        /// Built-in models are merged in the same way with "Vehicle Model" list rows and the models
        /// on visits.
        /// </summary>
        public string[] models
        {
            get
            {
                string[] model = 
                {
                    LangHelper.ToLocal("Sports Bike"), 
                    LangHelper.ToLocal("New Beetle"), 
                    LangHelper.ToLocal("Vento"), 
                    LangHelper.ToLocal("Polo")
                };
                var custom = Helper.DBContext.lists.Where(e => e.type == "Vehicle Model" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v => v.model != null && v.status != "D").Select(v => v.model)).Distinct();
                return model.Union(custom).ToArray();
            }
        }

        /// <summary>
        /// Three built-in vehicle types, merged with "Vehicle Type" list rows and the types on
        /// visits not marked "D".
        /// </summary>
        public string[] types
        {
            get
            {
                string[] type = 
                {
                    LangHelper.ToLocal("Bike"), 
                    LangHelper.ToLocal("Car"), 
                    LangHelper.ToLocal("Bus")
                };
                var custom = Helper.DBContext.lists.Where(e => e.type == "Vehicle Type" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v => v.type != null && v.status != "D").Select(v => v.type)).Distinct();
                return type.Union(custom).ToArray();
            }
        }

        /// <summary>
        /// Has no built-in entries: only "Parking Space" list rows and parking spaces already used
        /// on visits not marked "D".
        /// </summary>
        public string[] parkingspaces
        {
            get
            {
                var custom = Helper.DBContext.lists.Where(e => e.type == "Parking Space" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v => v.parkingspace != null && v.status != "D").Select(v => v.parkingspace)).Distinct();
                return custom.ToArray();
            }
        }

        /// <summary>
        /// Built-in proof types come first. Custom ones come from list rows typed "Gov Proof Type"
        /// and from proof types already used on visits.
        /// </summary>
        public string[] prooftypes
        {
            get
            {
                string[] prooftype = 
                {
                    LangHelper.ToLocal("Driver License"), 
                    LangHelper.ToLocal("Pan Card"), 
                    LangHelper.ToLocal("Passport"), 
                    LangHelper.ToLocal("Insurance Card"),
                };
                var custom = Helper.DBContext.lists.Where(e => e.type == "Gov Proof Type" && e.status == "A").Select(e => e.value).Distinct().Union(Helper.DBContext.visits.Where(v => v.prooftype !=null && v.status !="D").Select(v => v.prooftype)).Distinct();
                return prooftype.Union(custom).ToArray();
            }
        }

        /// <summary>
        /// Offers hosts with status "A" whose source is not "lf". A new query runs on every read.
        /// </summary>
        public host[] hosts
        {
            get
            {
                return Helper.DBContext.hosts.Where(e => e.status == "A" && e.source!="lf").ToArray();
            }
        }

        public string[] countries
        {
            get
            {
                return Helper.Countries();
            }
        }
        /// <summary>
        /// Holds the end time as a number of hours after midnight. Setting it rewrites expirydate
        /// to today plus that many hours, whatever date the visit had before: 9.5 becomes today at
        /// 09:30, and 24.5 rolls over to 00:30 tomorrow.
        /// </summary>
        public double expirytime
        {
            get
            {
                return _endTime;
            }
            set
            {
                if (value != _endTime)
                {
                    _endTime = value;
                    _visit.expirydate = DateTime.Today.AddHours(_endTime);
                    OnPropertyChanged("expirytime");
                }
            }
        }
        /// <summary>
        /// Setting expirydate directly does not update expirytime. Only the loaded-visit
        /// constructor derives the end time from it.
        /// </summary>
        public DateTime? expirydate
        {
            get
            {
                return _visit.expirydate;
            }
            set
            {
                if (value != _visit.expirydate)
                {
                    _visit.expirydate = value;
                    OnPropertyChanged("expirydate");
                }
            }
        }
        /// <summary>
        /// Keyed by double, the same type as expirytime. Each constructor fills it once, and
        /// nothing here changes it afterwards.
        /// </summary>
        public Dictionary<double, string> endTimes
        {
            get
            {
                return _endTimes;
            }
            set
            {
                if (value != _endTimes)
                {
                    _endTimes = value;
                    OnPropertyChanged("endTimes");
                }
            }
        }
        /// <summary>
        /// Replaced whenever country changes, and filled once by the loaded-visit constructor. The
        /// new-visit constructor leaves it null until a country is chosen.
        /// </summary>
        public string[] states
        {
            get
            {
                return _states;
            }
            set
            {
                if (value != _states)
                {
                    _states = value;
                    OnPropertyChanged("states");
                }
            }
        }
        /// <summary>
        /// Not cached: every access runs a new lookup by hostoid and returns null when no host
        /// matches.
        /// </summary>
        public host host
        {
            get
            {
                return Helper.DBContext.hosts.Where(e => e.oid == _visit.hostoid).FirstOrDefault();                
            }
        }
        public string status
        {
            get
            {
                return _visit.status;
            }
        }
        /// <summary>
        /// Returns an empty string rather than null when no host is found, unlike hostmanager and
        /// escortby.
        /// </summary>
        [Excel("Host Name")]
        public string hostname
        {
            get
            {
                if (host == null)
                    return string.Empty;

                return string.Format("{0} {1}", host.givenname, host.lastname);
            }
        }
        public string laststate
        {
            get
            {
                return _visit.laststate;
            }
        }
        /// <summary>
        /// Maps laststate "I" and "O" to localized text. Any other value, including null, gives
        /// null.
        /// </summary>
        [Excel("Current Status")]
        public string CurrentStatus
        {
            get
            {
                switch (_visit.laststate)
                {
                    case "I":
                        return LangHelper.ToLocal("Signed In");
                    case "O":
                        return LangHelper.ToLocal("Signed Out");
                }
                return null;
            }
        }
        [Excel("Source")]
        public string source
        {
            get
            {
                return _visit.source;
            }
            set
            {
                if (value != _visit.source)
                {
                    _visit.source = Helper.ToTitleCase(value);
                    OnPropertyChanged("source");
                }
            }
        }
        [Excel("Date Of Birth")]
        public DateTime? dob
        {
            get
            {
                return _visit.dob;
            }
            set
            {
                if (value != _visit.dob)
                {
                    _visit.dob = value;
                    OnPropertyChanged("dob");
                }
            }
        }
        /// <summary>
        /// Nullable, but Save compares it with true, so null behaves like false.
        /// </summary>
        public bool? printvbafterregister
        {
            get
            {
                return _printvbafterregister;
            }
            set
            {
                if (value != _printvbafterregister)
                {
                    _printvbafterregister = value;
                    OnPropertyChanged("printvbafterregister");
                }
            }
        }
        #endregion
        #region function
        #region Command Functions
        /// <summary>
        /// Rebuilt on each read. These names decide what CanSave checks, so a property left out of
        /// this list would never block saving, even if GetValidationError had a case for it.
        /// </summary>
        private string[] _propertyToValidate
        {
            get
            {
                return new string[]{"category",
                            "givenname",
                            "lastname",
                            "title",
                            "company",
                            "emailid",
                            "mobile",
                            "phone",
                            "fax",
                            "website",
                            "address",
                            "country",
                            "state",
                            "city",
                            "zipcode",
                            "building",
                            "meetinglocation",
                            "meetingpurpose",
                            "hostoid",
                            "citizenship",
                            "expirytime",
                            "license",
                            "dlsocialsecurity",
                            "dlsex",
                            "dldob",
                            "dlissuedate",
                            "dlexpirydate",
                            "ppno",
                            "ppdob",
                            "ppissuedate",
                            "ppexpirydate",
                            "pppersonalno",
                            "ppcountry",
                            "ppnationality",
                            "prooftype",
                            "proofid",
                            "make",
                            "model",
                            "year",
                            "color",
                            "plateno",
                            "type",
                            "insurer",
                            "policyno",
                            "parkingspace",
                            "note",
                            "photo",
                            "escortoid",
                            "signature"
                        };
            }
        }
        /// <summary>
        /// True only when every listed name yields no error. Each evaluation calls
        /// GetValidationError once per name, and each of those calls runs its own fields query.
        /// </summary>
        private bool CanSave
        {
            get
            {
                return (from e in _propertyToValidate
                        where GetValidationError(e) != null
                        select e).Count() <= 0;
            }
        }
        /// <summary>
        /// Inserts or updates the visit depending on whether it already has an id, then reports
        /// through SaveHandler.
        /// </summary>
        private void Save()
        {
            // An empty oid means insert. Any other value means the entity was loaded and is
            // updated in place.
            if (oid == Guid.Empty)
            {
                _visit.createdat = DateTime.Now;
                // Requires a host stored under "LoggedInUser" in Cons; that host's oid is recorded
                // as the creator.
                _visit.createdbyoid = Cons.GetValue<host>("LoggedInUser").oid;
                // The id is assigned before the entity is added, so the inserted row, the host
                // mail and the badge all use the same key.
                _visit.oid = Guid.NewGuid();
                _visit.status = "A";

                // Falls back to the "blank_face" resource, so an inserted visit always stores some
                // photo even when the photo is not required.
                if (_visit.photo == null)
                {
                    _visit.photo = Helper.GetResourceValue<byte[]>("blank_face");
                }
                // A newly registered visit starts signed in at the moment it is created, which
                // CurrentStatus shows as signed in.
                _visit.laststate = "I";
                _visit.lastsignin = DateTime.Now;
                Helper.DBContext.AddTovisits(_visit);
                // AcceptAllChangesAfterSave marks the tracked entries as unchanged after writing.
                // The returned count of written objects decides only whether the event below is
                // raised.
                var result = Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);

                //send mail notification to host
                var mailvm = new mailvm();
                // The mail and badge steps run after SaveChanges returns, whatever count it
                // returns. If SaveChanges throws, neither of them runs.
                mailvm.SendNotifyMailToHost(_visit, "mailtmplregemp");

                //print visitor badge if requested
                if (printvbafterregister == true)
                {
                    var rh = new ReportHelper();
                    // The badge is built from a second view model over the same entity through the
                    // loaded-visit constructor. That constructor reads expirydate.Value, which the
                    // new-visit constructor has already set.
                    var v = new visitvm(_visit);
                    rh.RunReport<visitvm>(v, @".\reports\badgevh.rdlc");
                }

                // SaveHandler fires only when at least one object was written. Subscribers receive
                // the localized title and message.
                if (result > 0)
                {
                    if (SaveHandler != null)
                    {
                        SaveHandler(this, new SaveEventArgs { IsSaved = true, Title = LangHelper.ToLocal("Visit"), Message = LangHelper.ToLocal("Visit Added Successfully") });                        
                    }
                }
            }
            else
            {
                // The edit path adds nothing to the context, so only changes on an entity that
                // Helper.DBContext already tracks reach the database.
                _visit.modifiedat = DateTime.Now;
                _visit.modifiedbyoid = Cons.GetValue<host>("LoggedInUser").oid;
                var result = Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                if (result > 0)
                {
                    if (SaveHandler != null)
                    {
                        // Raised only when SaveChanges reports written objects. An edit that
                        // changed nothing writes none, so no event is raised.
                        SaveHandler(this, new SaveEventArgs { IsSaved = true, Title = LangHelper.ToLocal("Visit"), Message = LangHelper.ToLocal("Visit Updated Sucessfully") });                        
                    }
                }
            }
        }
        #endregion
        #region Commands
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // The execute lambda ignores its parameter. The can-execute lambda, which WPF
                    // polls, delegates to CanSave.
                    _saveCommand = new RelayCommand(param =>
                    {
                        this.Save();
                    }, param =>
                    {
                        return this.CanSave;
                    });
                }
                return _saveCommand;
            }
        }
        /// <summary>
        /// Enabled while the licence reader reports no errors. The reader's own errors collection
        /// decides this, not the form's validation.
        /// </summary>
        public ICommand ScanDLCommand
        {
            get
            {
                if (_scanDLCommand == null)
                {
                    _scanDLCommand = new RelayCommand(param =>
                    {
                        this.ScanDL();
                    }, param =>
                    {
                        return dl.errors.Count <= 0;
                    });
                }
                return _scanDLCommand;
            }
        }
        /// <summary>
        /// Enabled while the business card reader's errors collection is empty.
        /// </summary>
        public ICommand ScanBCCommand
        {
            get
            {
                if (_scanBCCommand == null)
                {
                    _scanBCCommand = new RelayCommand(param =>
                    {
                        this.ScanBC();
                    }, param =>
                    {
                        return bc.errors.Count <= 0;
                    });
                }
                return _scanBCCommand;
            }
        }
        /// <summary>
        /// Enabled while the passport reader's errors collection is empty.
        /// </summary>
        public ICommand ScanPPCommand
        {
            get
            {
                if (_scanPPCommand == null)
                {
                    _scanPPCommand = new RelayCommand(param =>
                    {
                        this.ScanPP();
                    }, param =>
                    {
                        return pp.errors.Count <= 0;
                    });
                }
                return _scanPPCommand;
            }
        }
        #endregion
        #region Scan
        /// <summary>
        /// `this` cannot be passed by ref inside a class, so it is copied to a local first. If
        /// ExtractData assigned a different view model to the ref parameter, only the local would
        /// change, and it is discarded.
        /// </summary>
        private void ScanDL()
        {
            visitvm vm = this;
            dl.ExtractData(ref vm, "United States");
        }
        /// <summary>
        /// Uses the same local copy for the by-ref call as ScanDL, without a country argument.
        /// </summary>
        private void ScanBC()
        {
            visitvm vm = this;
            bc.ExtractData(ref vm);
        }
        /// <summary>
        /// Uses the same local copy for the by-ref call, passing only the view model.
        /// </summary>
        private void ScanPP()
        {
            visitvm vm = this;
            pp.ExtractData(ref vm);
        }
        #endregion
        #region Validation
        /// <summary>
        /// Returning null reports no object-level error; all messages come per property through the
        /// indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }
        /// <summary>
        /// Called by WPF for each bound property that validates. After computing the message, it
        /// asks CommandManager to re-query every command's CanExecute, which is how SaveCommand
        /// becomes enabled or disabled as the user types.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = GetValidationError(columnName);
                CommandManager.InvalidateRequerySuggested();
                return result;
            }
        }
        private string GetValidationError(string propertyName)
        {
            string error = null;

            // The fields table decides, property by property, whether a value is required. The row
            // is matched by property name and by table "Visit", and when isrequired is false or
            // null the required check never fires.
            var field = (from f in Helper.DBContext.fields
                         where f.fieldname == propertyName && f.tablename =="Visit"
                         select f).FirstOrDefault();

            switch (propertyName)
            {
                case "category":
                    // Every required check treats null and the empty string alike. Whitespace is
                    // not empty, so a value made of a single space passes.
                    if (field.isrequired == true && String.IsNullOrEmpty(this.category))
                        error = LangHelper.ToLocal("Visitor Category is required");
                    break;
                case "givenname":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.givenname))
                        error = LangHelper.ToLocal("Given Name is required");

                    break;
                case "lastname":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.lastname))
                        error = LangHelper.ToLocal("Last Name is required");

                    break;
                case "title":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.title))
                        error = LangHelper.ToLocal("Title is required");

                    break;
                case "company":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.company))
                        error = LangHelper.ToLocal("Company is required");

                    break;
                case "emailid":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.emailid))
                    {
                        error = LangHelper.ToLocal("Email is required");
                    }                    
                    // The format is checked whenever an address is present, even when the field is
                    // optional. An empty value can trigger only the required message; a non-empty
                    // invalid one always gets the validity message.
                    if (!String.IsNullOrEmpty(this.emailid) && !Helper.IsValidEmail(this.emailid))
                    {
                        error = LangHelper.ToLocal("Email is not valid");
                    }
                    break;
                case "mobile":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.mobile))
                    {
                        error = LangHelper.ToLocal("Mobile is required");
                    }                    
                    break;
                case "phone":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.phone))
                    {
                        error = LangHelper.ToLocal("Telephone is required");
                    }                    
                    break;
                case "fax":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.fax))
                    {
                        error = LangHelper.ToLocal("Fax is required");
                    }                    
                    break;
                case "website":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.website))
                    {
                        error = LangHelper.ToLocal("Website is required");
                    }
                    break;
                case "address":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.address))
                    {
                        error = LangHelper.ToLocal("Address is required");
                    }
                    break;
                case "country":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.country))
                    {
                        error = LangHelper.ToLocal("Country is required");
                    }
                    break;
                case "state":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.state))
                    {
                        error = LangHelper.ToLocal("State is required");
                    }
                    break;
                case "city":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.city))
                    {
                        error = LangHelper.ToLocal("City is required");
                    }
                    break;
                case "zipcode":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.zipcode))
                    {
                        error = LangHelper.ToLocal("Postal Code is required");
                    }
                    break;                
                case "citizenship":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.citizenship))
                        error = LangHelper.ToLocal("Citizenship is required");
                    break;
                case "building":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.building))
                        error = LangHelper.ToLocal("Building is required");
                    break;
                case "hostoid":
                    // Id fields are checked for null only, not for Guid.Empty.
                    if (field.isrequired == true && this.hostoid == null)
                        error = LangHelper.ToLocal("Host Name is required");
                    break;
                case "meetinglocation":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.meetinglocation))
                        error = LangHelper.ToLocal("Meeting Location is required");
                    break;
                case "meetingpurpose":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.meetingpurpose))
                        error = LangHelper.ToLocal("Meeting Purpose is required");
                    break;
                case "escortoid":
                    if (field.isrequired == true && this.escortoid == null)
                        error = LangHelper.ToLocal("Escort is required");
                    break;
                case "prooftype":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.prooftype))
                        error = LangHelper.ToLocal("Proof Type is required");
                    break;
                case "proofid":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.proofid))
                        error = LangHelper.ToLocal("Proof Identifier is required");
                    break;               
                case "make":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.make))
                        error = LangHelper.ToLocal("Vehicle Make is required");
                    break;
                case "model":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.model))
                        error = LangHelper.ToLocal("Vehicle Model is required");
                    break;
                case "year":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.year))
                        error = LangHelper.ToLocal("Vehicle Year is required");
                    break;
                case "color":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.color))
                        error = LangHelper.ToLocal("Vehicle Color is required");
                    break;
                case "plateno":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.plateno))
                        error = LangHelper.ToLocal("Vehicle Plate Number is required");
                    break;
                case "type":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.type))
                        error = LangHelper.ToLocal("Vehicle Type is required");
                    break;
                case "insurer":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.insurer))
                        error = LangHelper.ToLocal("Vehicle Insurer Number is required");
                    break;
                case "policyno":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.policyno))
                        error = LangHelper.ToLocal("Vehicle Policy Number is required");
                    break;
                case "parkingspace":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.parkingspace))
                        error = LangHelper.ToLocal("Vehicle Parking Space is required");
                    break;
                case "note":
                    if (field.isrequired == true && String.IsNullOrEmpty(this.note))
                        error = LangHelper.ToLocal("Note is required");
                    break;
                case "expirytime":
                    // Only a negative end time fails; 0, meaning midnight, passes. The new-visit
                    // constructor never yields a value below 2.
                    if (field.isrequired == true && this.expirytime < 0)
                        error = LangHelper.ToLocal("End Time is required");
                    break;
                case "photo":
                    // A missing photo fails only when it is required. Otherwise, on insert, Save
                    // substitutes the blank face resource.
                    if (field.isrequired == true && this.photo == null)
                        error = LangHelper.ToLocal("Photograph is required");
                    break;
                case "signature":
                    if (field.isrequired == true && this.signature == null)
                        error = LangHelper.ToLocal("Signature is required");
                    break;
            }
            // Names with no case, such as the licence and passport fields, fall through with error
            // still null, so they count as valid.
            return error;
        }
        #endregion
        #endregion
    }
}
