/*
 * Wraps one host entity for an editing view. Each public property reads and writes a field of the
 * wrapped _host, title-casing most name-like text, and raises a change notification only when the
 * incoming value differs from the stored one. Pick-list arrays are rebuilt on every read by
 * querying the shared Helper.DBContext, which merges active list entries of one type with values
 * already saved on hosts or visits. GetValidationError holds the rules: the IDataErrorInfo indexer
 * calls it for one field, and CanSave calls it for every name in _propertyToValidate. Save inserts
 * a new host while oid is still Guid.Empty, or otherwise commits edits through the same context,
 * then raises SaveHandler if rows were written.
 */
using System;
using nornelio.common;
using System.Windows.Input;
using System.ComponentModel;
using System.Linq;

using System.Data.Objects.DataClasses;
using nornelio.data;

namespace nornelio.viewmodel
{
    /// <summary>
    /// Implements IDataErrorInfo, so bindings that report errors get a message or null for each
    /// property name through the indexer. The whole-object Error is always null.
    /// </summary>
    public class hostvm : basevm, IDataErrorInfo
    {          

        #region Members
        /// <summary>
        /// The wrapped entity. Every getter and setter goes straight to it, so an edit lands on the
        /// entity at once but reaches the database only when Save calls SaveChanges. The field is
        /// public, so any holder of this view model can reach the entity directly.
        /// </summary>
        public host _host;
        #endregion

        #region Constructor

        /// <summary>
        /// Wraps an existing host and fills states from its stored country, so the state pick list
        /// is ready before country is touched. host must not be null, because host.country is read
        /// at once.
        /// </summary>
        public hostvm(nornelio.data.host host)
        {
            // Stored by reference, not copied, so edits made here change the caller's entity
            // object too.
            _host = host;
            states = Helper.StatesByCountry(host.country);
        }

        /// <summary>
        /// Starts a blank host for the add path. Save treats an oid of Guid.Empty as a record not
        /// yet inserted. states stays null until country is set.
        /// </summary>
        public hostvm()
        {
            _host = new nornelio.data.host();
        }

        #endregion

        #region Command Properties

        /// <summary>
        /// Created on the first read of SaveCommand and reused afterwards.
        /// </summary>
        RelayCommand _saveCommand;
        public ICommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    // The first lambda runs Save and the second asks CanSave whether the command
                    // may run. The command manager asks again after each indexer read, because the
                    // indexer calls InvalidateRequerySuggested.
                    _saveCommand = new RelayCommand(
                        param => this.Save(), param => this.CanSave);
                }
                return _saveCommand;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised by Save only when SaveChanges reports at least one written row and a handler is
        /// attached. The insert path and the update path pass different Message texts.
        /// </summary>
        public event EventHandler<SaveEventArgs> SaveHandler;
        #endregion

        #region Public Properties

        /// <summary>
        /// oid is the record identity and decides whether Save inserts or updates. Save assigns a
        /// new Guid to _host.oid directly, bypassing this setter, so no "oid" notification is
        /// raised then.
        /// </summary>
        public Guid oid         
        {
            get
            {
                return _host.oid;
            }
            set
            {
                if (value == _host.oid)
                {
                    return;
                }

                _host.oid = value;

                base.OnPropertyChanged("oid");
            } 
        }
        /// <summary>
        /// id is stored as typed, without title-casing. GetValidationError checks it for uniqueness
        /// against other hosts whenever it is non-empty.
        /// </summary>
        [Excel("Identifier")]
        public string id         
        {
            get
            {
                return _host.id;
            }
            set
            {
                if (value == _host.id)
                {
                    return;
                }

                _host.id = value;

                base.OnPropertyChanged("id");
            } 
        }
        /// <summary>
        /// Properties with an Excel attribute carry a caption string. oid, photo, sign, managerid
        /// and the two timestamps carry none.
        /// </summary>
        [Excel("Grade")]
        public string grade         
        {
            get
            {
                return _host.grade;
            }
            set
            {
                // The comparison uses the raw value, but the stored text is whatever
                // Helper.ToTitleCase returns. When the two differ, setting the same raw text again
                // still counts as a change: it is rewritten and the notification fires again. This
                // holds for every title-casing setter below.
                if (value == _host.grade)
                {
                    return;
                }

                _host.grade = Helper.ToTitleCase(value);

                base.OnPropertyChanged("grade");
            } 
        }
        /// <summary>
        /// givenname and lastname of other host rows are also what manager, createdby and
        /// modifiedby display when this record is referenced.
        /// </summary>
        [Excel("Given Name")]
        public string givenname         
        {
            get
            {
                return _host.givenname;
            }
            set
            {
                if (value == _host.givenname)
                {
                    return;
                }

                _host.givenname = Helper.ToTitleCase(value);

                base.OnPropertyChanged("givenname");
            } 
        }
        [Excel("Last Name")]
        public string lastname         
        {
            get
            {
                return _host.lastname;
            }
            set
            {
                if (value == _host.lastname)
                {
                    return;
                }

                _host.lastname = Helper.ToTitleCase(value);

                base.OnPropertyChanged("lastname");
            } 
        }
        [Excel("Title")]
        public string title         
        {
            get
            {
                return _host.title;
            }
            set
            {
                if (value == _host.title)
                {
                    return;
                }

                _host.title = Helper.ToTitleCase(value);

                base.OnPropertyChanged("title");
            } 
        }
        [Excel("Designation")]
        public string designation         
        {
            get
            {
                return _host.designation;
            }
            set
            {
                if (value == _host.designation)
                {
                    return;
                }

                _host.designation = Helper.ToTitleCase(value);

                base.OnPropertyChanged("designation");
            } 
        }
        /// <summary>
        /// Nullable and stored unchanged. GetValidationError rejects any value later than the
        /// current local time, and rejects null only when the field is marked required.
        /// </summary>
        [Excel("Date Of Birth")]
        public DateTime? doj         
        {
            get
            {
                return _host.doj;
            }
            set
            {
                if (value == _host.doj)
                {
                    return;
                }

                _host.doj = value;

                base.OnPropertyChanged("doj");
            } 
        }
        /// <summary>
        /// Stored as typed. For a new host, Save copies it into loginid, and GetValidationError
        /// checks its format whenever it is non-empty.
        /// </summary>
        [Excel("Email")]
        public string emailid         
        {
            get
            {
                return _host.emailid;
            }
            set
            {
                if (value == _host.emailid)
                {
                    return;
                }

                _host.emailid = value;

                base.OnPropertyChanged("emailid");
            } 
        }
        /// <summary>
        /// mobile and phone are stored as typed. Only their presence is validated, and only when
        /// required.
        /// </summary>
        [Excel("Mobile")]
        public string mobile         
        {
            get
            {
                return _host.mobile;
            }
            set
            {
                if (value == _host.mobile)
                {
                    return;
                }

                _host.mobile = value;

                base.OnPropertyChanged("mobile");
            } 
        }
        /// <summary>
        /// The caption says Phone, while the required message in GetValidationError says Telephone.
        /// </summary>
        [Excel("Phone")]
        public string phone         
        {
            get
            {
                return _host.phone;
            }
            set
            {
                if (value == _host.phone)
                {
                    return;
                }

                _host.phone = value;

                base.OnPropertyChanged("phone");
            } 
        }
        /// <summary>
        /// website is stored as typed. Only a required check applies, with no format check.
        /// </summary>
        [Excel("Website")]
        public string website         
        {
            get
            {
                return _host.website;
            }
            set
            {
                if (value == _host.website)
                {
                    return;
                }

                _host.website = value;

                base.OnPropertyChanged("website");
            } 
        }
        /// <summary>
        /// address is stored as typed, with no title-casing, unlike city and state.
        /// </summary>
        [Excel("Address")]
        public string address         
        {
            get
            {
                return _host.address;
            }
            set
            {
                if (value == _host.address)
                {
                    return;
                }

                _host.address = value;

                base.OnPropertyChanged("address");
            } 
        }
        /// <summary>
        /// Setting country also rebuilds the state pick list.
        /// </summary>
        [Excel("Country")]
        public string country         
        {
            get
            {
                return _host.country;
            }
            set
            {
                if (value == _host.country)
                {
                    return;
                }

                // The stored country is title-cased, but the states lookup below is fed the value
                // as passed in.
                _host.country = Helper.ToTitleCase(value);

                // The states setter raises its own notification before the one for country. The
                // current state value is left as it was.
                states = Helper.StatesByCountry(value);

                base.OnPropertyChanged("country");
            } 
        }
        /// <summary>
        /// This setter does not tie state to the states array. Any text is title-cased and stored.
        /// </summary>
        [Excel("State")]
        public string state         
        {
            get
            {
                return _host.state;
            }
            set
            {
                if (value == _host.state)
                {
                    return;
                }

                _host.state = Helper.ToTitleCase(value);

                base.OnPropertyChanged("state");
            } 
        }
        [Excel("City")]
        public string city         
        {
            get
            {
                return _host.city;
            }
            set
            {
                if (value == _host.city)
                {
                    return;
                }

                _host.city = Helper.ToTitleCase(value);

                base.OnPropertyChanged("city");
            } 
        }
        /// <summary>
        /// zipcode is kept as typed, so leading zeros and spacing survive.
        /// </summary>
        [Excel("Postal Code")]
        public string zipcode         
        {
            get
            {
                return _host.zipcode;
            }
            set
            {
                if (value == _host.zipcode)
                {
                    return;
                }

                _host.zipcode = value;

                base.OnPropertyChanged("zipcode");
            } 
        }
        /// <summary>
        /// citizenship and location are stored as typed. Their pick lists come from list entries
        /// and from values on existing hosts.
        /// </summary>
        [Excel("Citizenship")]
        public string citizenship         
        {
            get
            {
                return _host.citizenship;
            }
            set
            {
                if (value == _host.citizenship)
                {
                    return;
                }

                _host.citizenship = value;

                base.OnPropertyChanged("citizenship");
            } 
        }
        [Excel("Location")]
        public string location         
        {
            get
            {
                return _host.location;
            }
            set
            {
                if (value == _host.location)
                {
                    return;
                }

                _host.location = value;

                base.OnPropertyChanged("location");
            } 
        }
        /// <summary>
        /// Among the vehicle fields, make, model, color, type and insurer are title-cased, while
        /// year, plateno and policyno are kept as typed. year is plain text, so no numeric range is
        /// enforced here.
        /// </summary>
        [Excel("Vehicle Model")]
        public string model         
        {
            get
            {
                return _host.model;
            }
            set
            {
                if (value == _host.model)
                {
                    return;
                }

                _host.model = Helper.ToTitleCase(value);

                base.OnPropertyChanged("model");
            } 
        }
        [Excel("Vehicel Make")]
        public string make         
        {
            get
            {
                return _host.make;
            }
            set
            {
                if (value == _host.make)
                {
                    return;
                }

                _host.make = Helper.ToTitleCase(value);

                base.OnPropertyChanged("make");
            } 
        }
        [Excel("Vehicel Year")]
        public string year         
        {
            get
            {
                return _host.year;
            }
            set
            {
                if (value == _host.year)
                {
                    return;
                }

                _host.year = value;

                base.OnPropertyChanged("year");
            } 
        }
        [Excel("Vehicel Color")]
        public string color         
        {
            get
            {
                return _host.color;
            }
            set
            {
                if (value == _host.color)
                {
                    return;
                }

                _host.color = Helper.ToTitleCase(value);

                base.OnPropertyChanged("color");
            } 
        }
        [Excel("Vehicel Plate Number")]
        public string plateno         
        {
            get
            {
                return _host.plateno;
            }
            set
            {
                if (value == _host.plateno)
                {
                    return;
                }

                _host.plateno = value;

                base.OnPropertyChanged("plateno");
            } 
        }
        [Excel("Vehicel Type")]
        public string type         
        {
            get
            {
                return _host.type;
            }
            set
            {
                if (value == _host.type)
                {
                    return;
                }

                _host.type = Helper.ToTitleCase(value);

                base.OnPropertyChanged("type");
            } 
        }
        [Excel("Vehicel Insurer")]
        public string insurer         
        {
            get
            {
                return _host.insurer;
            }
            set
            {
                if (value == _host.insurer)
                {
                    return;
                }

                _host.insurer = Helper.ToTitleCase(value);

                base.OnPropertyChanged("insurer");
            } 
        }
        [Excel("Vehicel Policy No")]
        public string policyno         
        {
            get
            {
                return _host.policyno;
            }
            set
            {
                if (value == _host.policyno)
                {
                    return;
                }

                _host.policyno = value;

                base.OnPropertyChanged("policyno");
            } 
        }
        /// <summary>
        /// parkingspace is stored as typed. Its pick list merges active Parking Space entries with
        /// the parking spaces already held by hosts.
        /// </summary>
        [Excel("Parking Space")]
        public string parkingspace         
        {
            get
            {
                return _host.parkingspace;
            }
            set
            {
                if (value == _host.parkingspace)
                {
                    return;
                }

                _host.parkingspace = value;

                base.OnPropertyChanged("parkingspace");
            } 
        }
        /// <summary>
        /// Byte arrays are compared by reference, so a new array with identical bytes is still
        /// stored and raises the notification. On a new host, Save replaces a null photo with the
        /// blank_face resource.
        /// </summary>
        public byte[] photo         
        {
            get
            {
                return _host.photo;
            }
            set
            {
                if (value == _host.photo)
                {
                    return;
                }

                _host.photo = value;

                base.OnPropertyChanged("photo");
            } 
        }
        /// <summary>
        /// Compared by reference like photo. Save supplies no default for it, so a required sign
        /// must be set before CanSave passes.
        /// </summary>
        public byte[] sign         
        {
            get
            {
                return _host.sign;
            }
            set
            {
                if (value == _host.sign)
                {
                    return;
                }

                _host.sign = value;

                base.OnPropertyChanged("sign");
            } 
        }
        [Excel("Building")]
        public string building         
        {
            get
            {
                return _host.building;
            }
            set
            {
                if (value == _host.building)
                {
                    return;
                }

                _host.building = Helper.ToTitleCase(value);

                base.OnPropertyChanged("building");
            } 
        }
        /// <summary>
        /// Holds the id value of another host, not its oid, because manager matches on id. Only
        /// "managerid" is notified when it changes, so a view showing manager sees the new name
        /// only when it reads manager again.
        /// </summary>
        public string managerid         
        {
            get
            {
                return _host.managerid;
            }
            set
            {
                if (value == _host.managerid)
                {
                    return;
                }

                _host.managerid = value;

                base.OnPropertyChanged("managerid");
            } 
        }
        [Excel("Department")]
        public string department         
        {
            get
            {
                return _host.department;
            }
            set
            {
                if (value == _host.department)
                {
                    return;
                }

                _host.department = value;

                base.OnPropertyChanged("department");
            } 
        }
        /// <summary>
        /// Queries the database on every read.
        /// </summary>
        [Excel("Manager")]
        public string manager
        {
            get
            {
                // Takes the first host whose id equals managerid and returns its given name and
                // last name joined by a comma with no space. With no match it returns an empty
                // string, whereas createdby and modifiedby return null.
                var manager = Helper.DBContext.hosts.Where(e => e.id == _host.managerid).FirstOrDefault();

                if(manager != null)
                {
                    return string.Format("{0},{1}", manager.givenname, manager.lastname);
                }
               
                return string.Empty;
            }
        }
        /// <summary>
        /// Looks the creator up by oid in the hosts table, which matches Save recording the oid of
        /// the LoggedInUser host. Joins the names with a space, and returns null when no row
        /// matches.
        /// </summary>
        [Excel("Created By")]
        public string createdby
        {
            get
            {
                var _user = Helper.DBContext.hosts.Where(e => e.oid == _host.createdbyoid).FirstOrDefault();
                if(_user != null)
                {
                    return string.Format("{0} {1}", _user.givenname, _user.lastname);
                }
                return null;
            }
        }
        /// <summary>
        /// Same lookup as createdby, but against modifiedbyoid. Only the update path of Save sets
        /// that field, so a host never edited through Save yields null.
        /// </summary>
        [Excel("Modified By")]
        public string modifiedby { get 
        {
            var _user = Helper.DBContext.hosts.Where(e => e.oid == _host.modifiedbyoid).FirstOrDefault();
            if(_user != null)
            {
                return string.Format("{0} {1}", _user.givenname, _user.lastname);
            }
            return null;
        
        }}
        /// <summary>
        /// Read-only here. Save sets it with local DateTime.Now on insert, and no notification is
        /// raised for it.
        /// </summary>
        public DateTime? createdat         
        {
            get
            {
                return _host.createdat;
            } 
        }
        
        /// <summary>
        /// Set by the update path of Save with local DateTime.Now, again without a notification.
        /// </summary>
        public DateTime? modifiedat         
        {
            get
            {
                return _host.modifiedat;
            } 
        }

        /// <summary>
        /// Each read runs a fresh query.
        /// </summary>
        public string[] buildings
        {
            get
            {
                // Active (status "A") Building list entries are unioned in the database query with
                // the building of every host, whatever that host's status. Union drops repeated
                // values, so a building both listed and in use appears once.
                var builds = Helper.DBContext.lists.Where(e => e.type == "Building" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.hosts.Select(v => v.building)).ToArray();
                return builds;
            }
        }

        /// <summary>
        /// Built like buildings, from Host Location entries and the locations of all hosts.
        /// </summary>
        public string[] locations
        {
            get
            {
                var locations = Helper.DBContext.lists.Where(e => e.type == "Host Location" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.hosts.Select(v => v.location)).ToArray();
                return locations;
            }
        }

        /// <summary>
        /// Merges three sources: active Vehicle Make entries, makes recorded on visits rather than
        /// hosts, and five localized defaults.
        /// </summary>
        public string[] makes
        {
            get
            {
                var m = (new string[]{LangHelper.ToLocal("Volkswagen"), LangHelper.ToLocal("Ford"), LangHelper.ToLocal("TATA"), LangHelper.ToLocal("Nissan"), LangHelper.ToLocal("BMW")});
                string[] _make = Helper.DBContext.lists.Where(e => e.type == "Vehicle Make" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.visits.Select(v => v.make)).Distinct().ToArray();
                // The database result is merged with the defaults in memory. A default already
                // present with exactly the same text is not repeated.
                return _make.Union(m).ToArray();
            }
        }

        /// <summary>
        /// Built like makes, from Vehicle Model entries, the models on visits and four localized
        /// defaults.
        /// </summary>
        public string[] models
        {
            get
            {
                var m = (new string[]{LangHelper.ToLocal("Sports Bike"), LangHelper.ToLocal("New Beetle"), LangHelper.ToLocal("Vento"), LangHelper.ToLocal("Polo")});
                string[] model = Helper.DBContext.lists.Where(e => e.type == "Vehicle Model" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.visits.Select(v => v.model)).Distinct().ToArray();
                return model.Union(m).ToArray();
            }
        }

        /// <summary>
        /// Built like makes, from Vehicle Type entries, the types on visits and three localized
        /// defaults.
        /// </summary>
        public string[] types
        {
            get
            {
                var m = (new string[]{LangHelper.ToLocal("Bike"), LangHelper.ToLocal("Car"), LangHelper.ToLocal("Bus")});
                string[] types = Helper.DBContext.lists.Where(e => e.type == "Vehicle Type" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.visits.Select(v => v.type)).Distinct().ToArray();
                return types.Union(m).ToArray();
            }
        }

        /// <summary>
        /// Built like buildings, from Parking Space entries and the parking spaces of all hosts.
        /// </summary>
        public string[] parkingspaces
        {
            get
            {
                var parkingspaces = Helper.DBContext.lists.Where(e => e.type == "Parking Space" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.hosts.Select(v => v.parkingspace)).ToArray();
                return parkingspaces;
            }
        }

        /// <summary>
        /// Built like buildings, from Host Grade entries and the grades of all hosts.
        /// </summary>
        public string[] grades
        {
            get
            {
                var grades = Helper.DBContext.lists.Where(e => e.type == "Host Grade" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.hosts.Select(v => v.grade)).ToArray();
                return grades;
            }
        }

        /// <summary>
        /// Built like buildings, from Host Designation entries and the designations of all hosts.
        /// </summary>
        public string[] designations
        {
            get
            {
                var designations = Helper.DBContext.lists.Where(e => e.type == "Host Designation" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.hosts.Select(v => v.designation)).ToArray();
                return designations;
            }
        }

        /// <summary>
        /// Built like buildings, from City entries and the cities of all hosts.
        /// </summary>
        public string[] cities
        {
            get
            {
                var cities = Helper.DBContext.lists.Where(e => e.type == "City" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.hosts.Select(v => v.city)).Distinct().ToArray();
                return cities;
            }
        }

        /// <summary>
        /// Built like buildings, from Host Department entries and the departments of all hosts.
        /// </summary>
        public string[] departments
        {
            get
            {
                var deps = Helper.DBContext.lists.Where(e => e.type == "Host Department" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.hosts.Select(v => v.department)).ToArray();
                return deps;
            }
        }

        /// <summary>
        /// Built like buildings, from Citizenship entries and the citizenships of all hosts.
        /// </summary>
        public string[] citizenships
        {
            get
            {
                var citizenships = Helper.DBContext.lists.Where(e => e.type == "Citizenship" && e.status == "A").Select(e => e.value).Union(Helper.DBContext.hosts.Select(v => v.citizenship)).Distinct().ToArray();
                return citizenships;
            }
        }

        /// <summary>
        /// Returns active hosts whose source is not "lf". Hosts inserted by Save get status "A" and
        /// source "ap", so they are included. Full entities come back from the shared context, so
        /// edits to them are tracked there.
        /// </summary>
        public host[] hosts {
            get
            {
                var hs = Helper.DBContext.hosts.Where(e => e.status == "A" && e.source != "lf").ToArray();
                return hs;
            }
        }

        /// <summary>
        /// Delegates to Helper.Countries on each read. The result is not cached.
        /// </summary>
        public string[] countries
        {
            get
            {
                return Helper.Countries();
            }
        }

        /// <summary>
        /// Filled from the stored country when an existing host is wrapped, and again by the country
        /// setter.
        /// </summary>
        string[] _states;
        /// <summary>
        /// Compared by reference, so a new array from StatesByCountry always raises the
        /// notification, even when its contents match the old one.
        /// </summary>
        public string[] states 
        {
            get
            {
                return _states;
            }
            set
            {
                if(value == _states)
                {
                    return;
                }
                _states = value;
                base.OnPropertyChanged("states");
            } 
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Lists the 41 names that CanSave checks. note and custom1 through custom9 have no case in
        /// GetValidationError, so they always yield null, though each still costs a fields query. A
        /// property takes part in CanSave only if it is both listed here and given a case there.
        /// </summary>
        private string[] _propertyToValidate
        {
            get{ 
                string[] _validate = new string[] 
                        { 
                          "givenname", "lastname", "title", "designation", "emailid" , "mobile", "phone", "website", "address", "country", "state", "city" , "zipcode",
                          "building", "managerid", "location", "doj", "make", "model", "year", "color", "plateno", "type", "insurer", "policyno" ,"parkingspace",
                          "note", "custom1", "custom2", "custom3", "custom4", "custom5", "custom6", "custom7", "custom8", "custom9", "photo", "sign", "department", "grade", "id"
                        };
                return _validate;
            } 
        }

        /// <summary>
        /// Stops at the first property that reports an error. A full pass runs one fields query per
        /// listed name, plus the duplicate-id query when id is non-empty.
        /// </summary>
        private bool CanSave
        {
            get
            {
                // Check for any invalid properties.
                foreach (string property in _propertyToValidate)
                {
                    if (GetValidationError(property) != null)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Runs only through SaveCommand, after CanSave has allowed it.
        /// </summary>
        private void Save()
        {
            
            // Guid.Empty marks a record not yet inserted. Both branches read the LoggedInUser host
            // from Cons, so it must be set before saving, or reading .oid fails.
            if (this.oid == Guid.Empty)
            {
                this._host.createdat = DateTime.Now;
                this._host.createdbyoid = Cons.GetValue<nornelio.data.host>("LoggedInUser").oid;
                // Status "A" and source "ap" are what the hosts property filters on, so the new
                // record shows up there at once.
                this._host.status = "A";
                this._host.source = "ap";
                // The oid is assigned only here, after validation has run with Guid.Empty. From
                // this point oid is non-empty, so a later Save on this object takes the update
                // path.
                this._host.oid = Guid.NewGuid();
                // Only a null photo is replaced. An array that is present but empty is kept.
                if(_host.photo == null)
                {
                    _host.photo = Helper.GetResourceValue<byte[]>("blank_face");
                }

                // loginid copies the email only at creation, and later email edits do not change
                // it here. The password is stored in encrypted form through StringEncryptor.
                _host.loginid = _host.emailid;
                _host.password = StringEncryptor.Encrypt("<default-password>");

                // AddTohosts attaches the new entity to the shared context. SaveChanges returns
                // the number of entries written, and only a positive count raises SaveHandler.
                Helper.DBContext.AddTohosts(_host);
                int result = Helper.DBContext.SaveChanges();
                if(result > 0 && SaveHandler != null)
                {
                    SaveHandler(this, new SaveEventArgs { 
                                IsSaved = true,
                                Title = LangHelper.ToLocal("Host"),
                                Message = LangHelper.ToLocal("Host Added Successfully")
                    });
                }
            }
            else
            {
                // There is no Add call on this path. The update relies on _host already being
                // attached to Helper.DBContext, and SaveChanges writes whatever changed on it,
                // including these audit fields.
                _host.modifiedat = DateTime.Now;
                _host.modifiedbyoid = Cons.GetValue<nornelio.data.host>("LoggedInUser").oid;
                int result = Helper.DBContext.SaveChanges();
                if(result > 0 && SaveHandler != null)
                {
                    SaveHandler(this, new SaveEventArgs { 
                                IsSaved = true,
                                Title = LangHelper.ToLocal("Host"),
                                Message = LangHelper.ToLocal("Host Updated Sucessfully")
                    });
                }
            }
            
        }

        /// <summary>
        /// Returns a localized message for one property, or null when it passes. The fields row
        /// with this fieldname under table "Host" decides whether the property is required, and
        /// only an isrequired of true counts. The cases read _fieldInfo without a null check, so
        /// each switched name needs such a row. Names with no case return null.
        /// </summary>
        string GetValidationError(string propertyName)
        {
            string error = null;
            var _fieldInfo = Helper.DBContext.fields.Where(f => f.fieldname == propertyName && f.tablename == "Host").FirstOrDefault();
            switch (propertyName)
            {
                case "givenname":
                    if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.givenname)))
                    {
                        error = LangHelper.ToLocal("Given Name is required");
                    }
                    break;
                case "lastname":
                    if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.lastname)))
                    {
                        error = LangHelper.ToLocal("Last Name is required");
                    }
                    break;
                case "title":
                    if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.title)))
                    {
                        error = LangHelper.ToLocal("Title is required");
                    }
                    break;
                case "designation":
                    if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.designation)))
                    {
                        error = LangHelper.ToLocal("Designation is required");
                    }
                    break;
                // The format check runs on any non-empty value, whether or not the field is
                // required. The required check fails only on empty text and the format check only
                // on non-empty text, so at most one message is produced.
                case "emailid":
                    if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.emailid)))
                    {
                        error = "Email is required";
                    }
                        if(!string.IsNullOrEmpty(this.emailid) && !Helper.IsValidEmail(this.emailid))
                        {
                            error = LangHelper.ToLocal("Email is not valid");
                        }
                    break;
                case "mobile":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.mobile)))
                        {
                            error = LangHelper.ToLocal("Mobile is required");
                        }
                    break;
                case "phone":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.phone)))
                        {
                            error = LangHelper.ToLocal("Telephone is required");
                        }
                    break;
                case "website":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.website)))
                        {
                            error = LangHelper.ToLocal("Website is required");
                        }
                    break;
                case "address":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.address)))
                        {
                            error = LangHelper.ToLocal("Address is required");
                        }
                    break;
                case "country":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.country)))
                        {
                            error = LangHelper.ToLocal("Country is required");
                        }
                    break;
                case "state":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.state)))
                        {
                            error = LangHelper.ToLocal("State is required");
                        }
                    break;
                case "city":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.city)))
                        {
                            error = LangHelper.ToLocal("City is required");
                        }
                    break;
                case "zipcode":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.zipcode)))
                        {
                            error = LangHelper.ToLocal("Postal Code is required");
                        }
                    break;
                case "building":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.building)))
                        {
                            error = LangHelper.ToLocal("Building is required");
                        }
                    break;
                case "managerid":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.managerid)))
                        {
                            error = LangHelper.ToLocal("Manager Name is required");
                        }
                    break;
                case "location":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.location)))
                        {
                            error = LangHelper.ToLocal("Location is required");
                        }
                    break;
                // The required check fails only when doj is null. The future check runs on any
                // non-null value, so a date later than DateTime.Now is rejected even for an
                // optional field: a value one minute ahead fails, while one minute ago passes.
                case "doj":
                    if(_fieldInfo.isrequired == true)
                    {
                        if(this.doj == null)
                        {
                            error = LangHelper.ToLocal("Date Of joining is required");
                        }
                    }
                        if(this.doj != null && this.doj > DateTime.Now)
                        {
                            error = LangHelper.ToLocal("Date Of joining can not be in future");
                        }
                    break;
                case "make":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.make)))
                        {
                            error = LangHelper.ToLocal("Vehicle Make is required");
                        }
                    break;
                case "model":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.model)))
                        {
                            error = LangHelper.ToLocal("Vehicle Model is required");
                        }
                    break;
                case "year":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.year)))
                        {
                            error = LangHelper.ToLocal("Vehicle Year is required");
                        }
                    break;
                case "color":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.color)))
                        {
                            error = LangHelper.ToLocal("Vehicle Color is required");
                        }
                    break;
                case "plateno":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.plateno)))
                        {
                            error = LangHelper.ToLocal("Vehicle Plate No is required");
                        }
                    break;
                case "type":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.type)))
                        {
                            error = LangHelper.ToLocal("Vehicle Type No is required");
                        }
                    break;
                case "insurer":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.insurer)))
                        {
                            error = LangHelper.ToLocal("Vehicle Insurer No is required");
                        }
                    break;
                case "policyno":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.policyno)))
                        {
                            error = LangHelper.ToLocal("Vehicle Policy No No is required");
                        }
                    break;
                case "parkingspace":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.parkingspace)))
                        {
                            error = LangHelper.ToLocal("Vehicle Parking Space is required");
                        }
                    break;
                // Only null counts as missing. For a new host this check runs before Save fills in
                // blank_face, so a required photo must be supplied before saving.
                case "photo":
                        if(_fieldInfo.isrequired == true && (this.photo == null))
                        {
                            error = LangHelper.ToLocal("Photograph is required");
                        }
                    break;
                case "sign":
                        if(_fieldInfo.isrequired == true && (this.sign == null))
                        {
                            error = LangHelper.ToLocal("Sign is required");
                        }
                    break;
                case "department":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.department)))
                        {
                            error = LangHelper.ToLocal("Department is required");
                        }
                    break;
                case "grade":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.grade)))
                        {
                            error = LangHelper.ToLocal("Grade is required");
                        }
                    break;
                // The required check and the duplicate check exclude each other, since one needs
                // empty text and the other non-empty text.
                case "id":
                        if(_fieldInfo.isrequired == true && (string.IsNullOrEmpty(this.id)))
                        {
                            error = LangHelper.ToLocal("Id is required");
                        }

                        if(!string.IsNullOrEmpty(this.id))
                        {
                            // Looks for another host with the same id and a different oid. A new
                            // host still has Guid.Empty, so any existing host with that id counts
                            // as a duplicate, while an edited host skips its own row.
                            if(Helper.DBContext.hosts.Where(emp => emp.id == this.id && emp.oid != this.oid).FirstOrDefault() != null)
                            {
                                error = LangHelper.ToLocal("Duplicate Host Id found");
                            }
                        }
                    break;
                
           }
           return error;
        }
        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// No whole-object error is reported, only messages per property.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Bindings call this for each validated property.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = GetValidationError(columnName);
                // After the message is computed, the command manager is asked to requery.
                // SaveCommand then re-evaluates CanSave, which repeats the database queries for
                // every listed field on top of the ones just run.
                CommandManager.InvalidateRequerySuggested();
                return result;
            }
        }

        #endregion
    }
}
