using System;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using NetScanWex;
using NetScanW;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Configuration;

namespace nornelio.common
{
    /// <summary>
    /// This class is used to extract the details from the MRZ of the Passport Type proof
    /// </summary>
    public class passport
    {
        #region Private Variables
        /// <summary>
        /// Passport object to access the scanner
        /// </summary>
        NetScanW.SLibEx _sLib;
        /// <summary>
        /// Extended Passport object to access the scanner
        /// </summary>
        NetScanWex.SLibEx _sLibEx;
        /// <summary>
        /// Passport object
        /// </summary>
        NetScanW.CPassport _passport;
        /// <summary>
        /// Extended Passport object
        /// </summary>
        NetScanWex.CPassport _passportEx;
        /// <summary>
        /// Image object to process image
        /// </summary>
        NetScanW.CImage _image;
        /// <summary>
        /// Extended Image object
        /// </summary>
        NetScanWex.CImage _imageEx;
        #endregion

        #region Public Properties
        /// <summary>
        /// List of Errors that have occured during the process
        /// </summary>
        public List<string> errors {get;set;}
        #endregion


        #region private string variables
        /// <summary>
        /// The scanned image file name
        /// </summary>
        string scannedImageFileName = string.Empty;
        /// <summary>
        /// The _temp image name
        /// </summary>
        string _tempImageName = string.Empty;

        #endregion

        #region Constructor
        /// <summary>
        /// Construction never throws to the caller. Errors from activation, licensing or
        /// initialisation are collected in errors instead.
        /// </summary>
        public passport()
        {
            try
            {
                // The list is created before any COM object so that a failure in the calls below
                // can still be recorded. It is never null after construction, even when the
                // constructor throws internally.
                errors = new List<string>();
                // Each SDK object is created from its COM class id rather than with new. The
                // returned object is cast to the interop interface, and the cast throws if the
                // registered class does not implement it.
                _sLib = (NetScanW.SLibEx)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("35149D43-E60F-43AD-ABEA-D2F369E984EB")));
                _sLibEx = (NetScanWex.SLibEx)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("0A405761-8DC3-45D4-A0FC-CDB46C5550FF")));
                _passport = (NetScanW.CPassport)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("797F5D6C-FFDF-4B69-B640-2E88D98993E2")));
                _passportEx = (NetScanWex.CPassport)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("9AC0B7B8-37EB-4CB5-A4EA-929C54EE8CEC")));

                _image = (NetScanW.CImage)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("302806A0-E4F1-4A90-A31C-7D1B0B44BBAF")));
                _imageEx = (NetScanWex.CImage)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("399F70AF-7123-4597-8DCD-E168DDDCF03C")));

                // This is set before InitLibrary so that the library starts with the passport
                // reader as its only scanner.
                _sLibEx.DefaultScanner = CSSNConstants.PassportReader; // used to set the library to only use Passport reader.
                // The same license string is passed to the scanner, passport and image libraries
                // in turn.
                int r = _sLib.InitLibrary(CSSNCore.license);
                // Initialisation counts as failed only for negative codes other than E_NOINSTANCE. A
                // result of E_NOINSTANCE is accepted like a success, so the passport and image
                // libraries are still initialised.
                if (r < 0 && r != ErrorCodes.E_NOINSTANCE)
                    errors.Add(CSSNCore.GetScannerClassError(r));
                else
                {
                    // These two calls run only after scanner initialisation is accepted, and
                    // their failures are recorded by the same rule.
                    r = _passport.Init(CSSNCore.license);
                    if (r < 0 && r != ErrorCodes.E_NOINSTANCE)
                        errors.Add(CSSNCore.GetPassportErrors(r));
                    r = _image.InitLibrary(CSSNCore.license);
                    if (r < 0 && r != ErrorCodes.E_NOINSTANCE)
                        errors.Add(CSSNCore.GetImageClassError(r));
                }

                // Scans always overwrite the same file in the temporary folder, so each new scan
                // replaces the previous image.
                scannedImageFileName = Path.Combine(CSSNCore.tempFolderPath, "scannedImage.jpg");
            }
            catch (Exception ex)
            {
                // Any exception from COM activation, a cast or initialisation lands here. The
                // object is still constructed, so callers must check errors before scanning or
                // extracting, because later fields may be null.
                errors.Add(ex.Message);
            }
        } 
        #endregion

        #region Private Methods
        /// <summary>
        /// This method is responsible to scan the document that is kept in the scanner and saving it to a file
        /// </summary>
        /// <param name="registervm">Parameter used only to access the sbErrorMessage to record any errors that may occur during the process</param>
        private bool _scan(ref viewmodel.visitvm registervm)
        {
            // IsScannerValid gives a value of 1 if the scanner is connected.
            if (_sLib.IsScannerValid == 1)
            {
                //set the resolution to take highest resolution.  This a good level for OCR recognition
                _sLib.Resolution = 300;

                // the scanner may be need calibration occasionally, if the particular scanner model requires it
                if (_sLib.IsNeedCalibration == 1)
                    _sLibEx.CalibrateScannerEx();

                // set the inoutscan values for the appropriate scanner
                if (CSSNConstants.CheckInOutScan(_sLib.ScannerType))
                {
                    // These settings apply only to scanner types that CheckInOutScan accepts. They
                    // are set after calibration and before the scan so that they take effect for
                    // this scan.
                    _sLibEx.InOutScan = 1;
                    _sLibEx.IgnorePitWhileScan = 1;
                    _sLib.ScanHeight = 500;
                    _sLib.ScanWidth = 250;
                }
               
                // scan the document and save it to a file
                int r = _sLib.ScanToFileEx(scannedImageFileName);
                if (r < 0)
                {
                    errors.Add(CSSNCore.GetScannerClassError(r));
                    // A failed scan may leave the previous scannedImage.jpg in place, so the caller
                    // must not go on to read it.
                    return false;
                }
            }
            else
            {
                errors.Add("Scanner not valid. Please check the connection to the scanner.");
                return false;
            }
            return true;
        } 
        #endregion

        #region Public Methods
        /// <summary>
        /// This method works to access the scanned Document and use the CPassport object to extract details and save the details onto the visitor view model
        /// </summary>
        /// <param name="registervm">This is the visitor view model that is used to save the data to.</param>
        public void ExtractData(ref viewmodel.visitvm registervm)
        {
            // A failed scan is recorded and stops here, so no earlier image is read.
            if (!_scan(ref registervm))
                return;
            // Process is given an empty file name, so it works on the image the passport library
            // has just taken from the scanner. The details fields below are filled only when it
            // returns a non-negative code.
            int r = _passport.Process("");

            // Passport error codes are mapped with GetPassportErrors, separate from the scanner
            // and image error mappings used during scanning.
            if (r < 0)
            {
                errors.Add(CSSNCore.GetPassportErrors(r));
            }
            else
            {
                registervm.givenname = _passport.NameFirst;
                registervm.lastname = _passport.NameLast;
                registervm.ppno = _passport.PassportNumber;
                registervm.ppdob = _passport.DateOfBirth;
                // The issue and expiry dates come from the extended passport object, while the
                // other fields come from the basic one. Both must describe the same processed
                // document.
                registervm.ppissuedate = _passportEx.IssueDate4;
                registervm.ppexpirydate = _passportEx.ExpirationDate4;
                registervm.ppcountry = _passport.CountryLong;
                registervm.pppersonalno = _passport.PersonalNumber;
                registervm.ppnationality = _passport.NationalityLong;
            }

            // get the face image from the scanned passport and place it on the view model
            string outFileName = CSSNCore.tempFolderPath + "faceImage" + CSSNCore.imageSuffix;
            // Face and signature extraction run even when Process failed, so they may add further
            // errors for the same scan.
            r = _passport.GetFace(outFileName);
            if (r < 0)
                errors.Add(CSSNCore.GetPassportErrors(r));
            // A return of exactly zero neither records an error nor sets the photo, so the view
            // model keeps its previous photo.
            if (r > 0)
                registervm.photo = Helper.ImageToByteArray(outFileName);

            // get the signature from the scanned passport and place it on the view model
            string signImageFileName = CSSNCore.tempFolderPath + "signImage" + CSSNCore.imageSuffix;
            // A negative code is replaced by a fixed message instead of the SDK error text.
            r = _passportEx.GetSignature("", signImageFileName);
            if (r < 0)
            {
                errors.Add("Problem with signature. Check if signature exists on the passport.");
            }
            // As with the face, only a positive code replaces the stored signature. Zero leaves
            // the previous value unchanged.
            if (r > 0)
                registervm.signature = Helper.ImageToByteArray(signImageFileName);
        } 
        #endregion
    }

    /// <summary>
    /// This class is used as args for the Saving Events across all the forms
    /// </summary>
    public class SaveEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the Title for the Button Clicked
        /// </summary>
        /// <value>
        /// The title of the button
        /// </value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the Message that should be shown during the Completion of the Save Event
        /// </summary>
        /// <value>
        /// The Message associated with the Event
        /// </value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets <see cref="SaveEventArgs"/> if the saving to Database of the Event.
        /// </summary>
        /// <value>
        ///   <c>SaveEventArgs</c> If the record is saved <c>true</c> else <c>false</c>.
        /// </value>
        public Nullable<bool> IsSaved { get; set; }

        /// <summary>
        /// Gets or sets the number of SQL rows saved
        /// </summary>
        /// <value>
        /// The no of SQL rows affected during the save event
        /// </value>
        public Nullable<long> NoOfRowsAffected { get; set; }

        /// <summary>
        /// Every property starts null. IsSaved and NoOfRowsAffected stay null until the handler
        /// sets them, which is distinct from false and zero.
        /// </summary>
        public SaveEventArgs()
        {
        }
    }

    /// <summary>
    /// This class is used as args for the Modify events across alll the forms
    /// </summary>
    /// <typeparam name="T">The view model type</typeparam>
    public class ModifyEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Gets or sets the User object that is being Modified
        /// </summary>
        /// <value>
        /// The User 
        /// </value>
        public T ModifyObject { get; set; }

        /// <summary>
        /// ModifyObject starts as default(T), so it is null for reference types until assigned.
        /// </summary>
        public ModifyEventArgs()
        {
        }
    }

    /// <summary>
    /// This class is used as args for the login event
    /// </summary>
    public class LoginCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets <see cref="LoginCompletedEventArgs"/> if the username and password are valid.
        /// </summary>
        /// <value>
        ///   <c>LoginCompletedEventArgs</c> if the loginInfo is valid <c>true</c>; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidCredential { get; set; }

        /// <summary>
        /// Gets or sets the Title for the Login event
        /// </summary>
        /// <value>
        /// The Title associated with the Login event
        /// </value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the Message associated with the Args
        /// </summary>
        /// <value>
        /// The Message associated with the Login event
        /// </value>
        public string Message { get; set; }

        /// <summary>
        /// IsValidCredential defaults to false, so a login result reports failure unless the
        /// handler sets it explicitly.
        /// </summary>
        public LoginCompletedEventArgs()
        {
        }
    }

    /// <summary>
    /// This struct contains all the constants that are to be reused across the application
    /// </summary>
    public struct Cons
    {
        /// <summary>
        /// The Encryption key associated with this Library. This key is to be used to encrypt and descrypt data
        /// </summary>
        public const string EncryptionKey = "{ENCRYPTION-KEY-PLACEHOLDER}";

        /// <summary>
        /// The status codes are single letters. Values compared against them must match exactly,
        /// including case.
        /// </summary>
        public const string StatusActive = "A";
        public const string StatusDeActivated = "D";

        /// <summary>
        /// Dashboard Parameter Type
        /// </summary>
        public const string TodaysVisit = "todaysvisit";
        /// <summary>
        /// Dashboard Parameter Type
        /// </summary>
        public const string SignedInVisit = "signedinvisit";
        /// <summary>
        /// Dashboard Parameter Type
        /// </summary>
        public const string ExpectedVisit = "expectedvisit";
        /// <summary>
        /// Dashboard Parameter Type
        /// </summary>
        public const string ExpiredVisit = "expiredvisit";
        /// <summary>
        /// Dashboard Parameter Type
        /// </summary>
        public const string AllVisit = "allvisit";


        /// <summary>
        /// The Key to get the Logged In User from the application Properties
        /// </summary>
        public const string LoggedInUserKey = "LoggedInUser";

        /// <summary>
        /// The Host Source is set to NorneLio
        /// </summary>
        public const string HostSource_NorneLio = "lf";

        /// <summary>
        /// The Host Source is set to NorneLio App
        /// </summary>
        public const string HostSource_NorneLioApp = "ap";

        /// <summary>
        /// The Host Source is set to ActiveDirectory
        /// </summary>
        public const string HostSource_ActiveDirectory = "ad";

        /// <summary>
        /// The initial string to use the search string in Active Directory
        /// </summary>
        public const string ADCriteriaPrefix = "(&(objectclass=user)(sn=*)";

        /// <summary>
        /// The FieldDefinition file Table Visit
        /// </summary>
        public const string FieldDefinitionTableVisit = "Visit";

        /// <summary>
        /// The FieldDefinition file Table Host
        /// </summary>
        public const string FieldDefinitionTableHost = "Host";

        /// <summary>
        /// The FieldDefinition file Table Watch
        /// </summary>
        public const string FieldDefinitionTableWatch = "Watch";

        /// <summary>
        /// The Category Type Visit
        /// </summary>
        public const string CategoryTypeVisit = "Visit";

        /// <summary>
        /// The Visit status sign in
        /// </summary>
        public const string VisitStatusSignIn = "I";

        /// <summary>
        /// The Visit status sign out
        /// </summary>
        public const string VisitStatusSignOut = "O";

        /// <summary>
        /// The Register mail to employee
        /// </summary>
        public const string RegistrationMailToEmp = "mailtmplregemp";

        /// <summary>
        /// The Config key associated with smtpservername
        /// </summary>
        public const string ConfigKey_SMTPServerName = "smtpservername";

        /// <summary>
        /// The Config key associated with smtpport
        /// </summary>
        public const string ConfigKey_SMTPPort = "smtpport";

        /// <summary>
        /// The Config key associated with smtpisathmodewin
        /// </summary>
        public const string ConfigKey_SMTPIsAuthModeWindows = "smtpisathmodewin";

        /// <summary>
        /// The Config key associated with smtpusername
        /// </summary>
        public const string ConfigKey_SMTPUserName = "smtpusername";

        /// <summary>
        /// The Config key associated with smtppassword
        /// </summary>
        public const string ConfigKey_SMTPPassword = "smtppassword";

        /// <summary>
        /// The Config key associated with smtpenablessl
        /// </summary>
        public const string ConfigKey_SMTPEnableSSL = "smtpenablessl";

        /// <summary>
        /// The Visitor Enrollment Type Driving License
        /// </summary>
        public const string ProofTypeDL = "Driving License";

        /// <summary>
        /// The Configuration Type for mails
        /// </summary>
        public const string ConfigTypeMail = "mail";

        /// <summary>
        /// The Configuration Type Active Directory
        /// </summary>
        public const string ConfigTypeActiveDirectory = "ad";

        /// <summary>
        /// The Comnfiguration Type Company Information
        /// </summary>
        public const string ConfigTypeCompanyInfo = "ci";

        /// <summary>
        /// The Configuration AD Domain Name
        /// </summary>
        public const string ConfigKey_ADDomainName = "domainname";

        /// <summary>
        /// The Configuration AD Container
        /// </summary>
        public const string ConfigKey_ADContainer = "container";

        /// <summary>
        /// The Configuration AD Username
        /// </summary>
        public const string ConfigKey_ADUsername = "username";

        /// <summary>
        /// The Configuration AD Password
        /// </summary>
        public const string ConfigKey_ADPassword = "password";

        /// <summary>
        /// The Configuration AD Windows Authentication String
        /// </summary>
        public const string ConfigKey_ADWinAuth = "winauth";

        /// <summary>
        /// The Configuration AD Last Sync DateTime
        /// </summary>
        public const string ConfigKey_ADLastSyncDateTime = "lastsyncdatetime";

        /// <summary>
        /// The Configuration Key Company Name
        /// </summary>
        public const string ConfigKey_CompanyName = "companyname";

        /// <summary>
        /// The Configuration Key Company Address
        /// </summary>
        public const string ConfigKey_CompanyAddress = "companyaddress";

        /// <summary>
        /// The Configuration Key Company Website
        /// </summary>
        public const string ConfigKey_CompanyWebsite = "companywebsite";

        /// <summary>
        /// The Configuration Key Company Telephone
        /// </summary>
        public const string ConfigKey_CompanyTelephone = "companytelephone";

        /// <summary>
        /// The Configuration Key Company Mail Id
        /// </summary>
        public const string ConfigKey_CompanyMailId = "companymailid";

        /// <summary>
        /// The Configuration Key Company Logo
        /// </summary>
        public const string ConfigKey_CompanyLogo = "companylogo";

        /// <summary>
        /// The List category Building
        /// </summary>
        public const string List_Building = "Building";

        /// <summary>
        /// The List category Visitor Category
        /// </summary>
        public const string List_VisitorCategory = "Visitor Category";

        /// <summary>
        /// The List category Meeting Purpose
        /// </summary>
        public const string List_MeetingPurpose = "Meeting Purpose";
        /// <summary>
        /// The list category name is matched as text, including the space and capitals, exactly as
        /// the other List_ names are.
        /// </summary>
        public const string List_MeetingLocation = "Meeting Location";

        /// <summary>
        /// The List category Vehicle Make
        /// </summary>
        public const string List_VehicleMake = "Vehicle Make";

        /// <summary>
        /// The List category Vehicel Model
        /// </summary>
        public const string List_VehicelModel = "Vehicle Model";

        /// <summary>
        /// The List category Vehicel Type
        /// </summary>
        public const string List_VehicelType = "Vehicle Type";

        /// <summary>
        /// The List category Parking Space
        /// </summary>
        public const string List_ParkingSpace = "Parking Space";

        /// <summary>
        /// The List category Gov ID Proof Type
        /// </summary>
        public const string List_GovIDProofType = "Gov Proof Type";

        /// <summary>
        /// The List category Host Grade
        /// </summary>
        public const string List_HostGrade = "Host Grade";

        /// <summary>
        /// The List category Host Department
        /// </summary>
        public const string List_HostDepartment = "Host Department";

        /// <summary>
        /// The List category Host Designation
        /// </summary>
        public const string List_HostDesignation = "Host Designation";

        /// <summary>
        /// The List category Host Location
        /// </summary>
        public const string List_HostLocation = "Host Location";

        /// <summary>
        /// The List category Citizenship
        /// </summary>
        public const string List_Citizenship = "Citizenship";

        /// <summary>
        /// The List category City
        /// </summary>
        public const string List_City = "City";

        /// <summary>
        /// The centralized method for setting the value to the application Properties using key
        /// </summary>
        /// <typeparam name="T">The Type of the Value that needs to be saved to the application Properties</typeparam>
        /// <param name="key">The key associated with the Value</param>
        /// <param name="value">The Value associated with key </param>
        public static void SetValue<T>(string key, T value)
        {
            // The value is stored boxed in Application.Current.Properties. This needs a running
            // WPF Application, because Application.Current is null otherwise.
            Application.Current.Properties[key] = value;
        }

        /// <summary>
        /// The centralized method for getting the value from the application Properties using the key
        /// </summary>
        /// <typeparam name="T">The Type of the Value that needs to be got from the application Properties</typeparam>
        /// <param name="key">The key associated with the Value</param>
        /// <returns>if the key is not found or its value is null then returns the default of T else the value</returns>
        public static T GetValue<T>(string key)
        {
            // A missing key and a stored null both give null here, and both return default(T). For
            // example, GetValue<int>("x") returns 0 when "x" is absent.
            object obj = Application.Current.Properties[key];
            if (obj == null)
                return default(T);
            // Convert.ChangeType needs the stored value to implement IConvertible unless it is
            // already a T. Otherwise it throws InvalidCastException; for example, a stored user
            // object read back as its own type works, but a string read back as int must be
            // numeric text.
            return (T)Convert.ChangeType(obj, typeof(T));
        }
    }
}
