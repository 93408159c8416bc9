/*
 * Scans an identity card and copies the recognised fields, face photo and signature into a visit
 * form. The constructor creates scanner, image and ID-data objects from both library namespaces
 * and initialises them through _InitSDK. ExtractData scans to a fixed temp file, runs detection
 * and processing within a chosen region, then fills the view model and saves the face and
 * signature images. Failures are not thrown but appended to errors, which the caller reads after
 * each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using nornelio.viewmodel;
using NetScanW;
using NetScanWex;

namespace nornelio.common
{
    public class drivinglicense
    {
        #region InitMembers
        /// <summary>
        /// Result code that _InitSDK lets pass as if initialisation had succeeded.
        /// </summary>
        private const int E_NOINSTANCE = -13;

        private NetScanW.SLibEx _sLib;
        private NetScanWex.SLibEx _sLibEx;
        private NetScanW.CImage _image;
        private NetScanWex.CImage _imageEx;
        private NetScanW.IdData _idData;
        private NetScanWex.IdData _idDataEx;

        /// <summary>
        /// Collects messages from construction, initialisation and every extraction; nothing here
        /// clears it, so messages from earlier calls stay in the list.
        /// </summary>
        public List<string> errors { get; set; }

        string scannedImageFileName = string.Empty;
        /// <summary>
        /// Paths of the last signature and face images written to the temp folder.
        /// </summary>
        string _signImage = string.Empty;
        string _faceImage = string.Empty;

        string _tempImageName = string.Empty;
        #endregion

        #region InitializeClass
        public drivinglicense()
        {
            try
            {
                // Created before anything else so later failures in this constructor can be
                // recorded; an exception leaves scannedImageFileName empty.
                errors = new List<string>();

                _sLib = new NetScanW.SLibEx();
                _sLibEx = new NetScanWex.SLibEx();
                _image = new NetScanW.CImage();
                _imageEx = new NetScanWex.CImage();

                _idData = new NetScanW.IdData();
                _idDataEx = new NetScanWex.IdData();
                _InitSDK();
                scannedImageFileName = Path.Combine(CSSNCore.tempFolderPath, "scannedImage.jpg");
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
            }
        }
        /// <summary>
        /// E_NOINSTANCE is tolerated like success, and any other negative result is recorded. A
        /// scanner library failure returns early and leaves the image and ID libraries uninitialised.
        /// </summary>
        private void _InitSDK()
        {
            _sLibEx.DefaultScanner = 13;
            int iRes = _sLib.InitLibrary(CSSNCore.license);
            if (iRes < 0 && iRes != E_NOINSTANCE)
            {
                errors.Add(CSSNCore.GetScannerClassError(iRes));
                return;
            }
            iRes = _image.InitLibrary(CSSNCore.license);
            if (iRes < 0 && iRes != E_NOINSTANCE)
            {
                errors.Add(CSSNCore.GetImageClassError(iRes));
            }
            iRes = _idData.InitLibrary(CSSNCore.license);
            if (iRes < 0 && iRes != E_NOINSTANCE)
            {
                errors.Add(CSSNCore.GetIdDataClassError(iRes));
            }
        }
        #endregion

        #region ScanImage
        private bool _scan(ref visitvm registervm)
        {
            if (_sLib.IsScannerValid == 1)
            {
                // When calibration is needed, the message is recorded and the scan still goes
                // ahead in the same call.
                if (_sLib.IsNeedCalibration == 1)
                {
                    _sLibEx.CalibrateScannerEx();
                    errors.Add("Please load card into the tray to scan");
                }
                _sLib.Resolution = 300;
                _sLib.ScanHeight = -1;
                _sLib.ScanWidth = -1;
                // Every scan writes to the same path, scannedImageFileName, which the later steps
                // read.
                int iRes = _sLib.ScanToFileEx(scannedImageFileName);
                if (iRes < 0)
                {
                    errors.Add(CSSNCore.GetScannerClassError(iRes));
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

        #region LicenseDownload
        /// <summary>
        /// region sets the first entry of the detection sequence, and an unknown name gives -1.
        /// A failed scan stops here, so no earlier image is read. Detection and processing errors
        /// are recorded, and the form is filled only when ProcState returns zero or more.
        /// </summary>
        public void ExtractData(ref visitvm registervm, string region)
        {
            if (!_scan(ref registervm))
                return;
            string szStatus = string.Empty;
            int iRegion = -1;
            // Only the first entry of the sequence comes from region; for example "Canada" gives
            // 1.
            _idDataEx.RegionSetDetectionSequence(GetRegionIntValue(region), -1, -1, -1, -1, -1, -1);

            iRegion = _idData.AutoDetectState(szStatus);
            // A negative iRegion is recorded but still passed to ProcState, whose own result
            // decides whether the form is filled.
            if (iRegion < 0)
            {
                errors.Add(CSSNCore.GetIdDataClassError(iRegion));
            }
            int iRes = _idData.ProcState(szStatus, iRegion);
            if (iRes < 0)
            {
                errors.Add(CSSNCore.GetIdDataClassError(iRes));
            }
            if (iRes >= 0)
            {
                _idData.RefreshData();

                registervm.givenname = _idData.NameFirst;

                // Middle and last names are joined by a space, so "A" and "Lee" give "A Lee"; an
                // empty middle name leaves a leading space.
                registervm.lastname = _idData.NameMiddle + " " + _idData.NameLast;
                registervm.title = _idData.NameSuffix;
                registervm.prooftype = "Driving License";
                registervm.proofid = _idData.Id;
                registervm.country = _idData.Country;
                registervm.state = _idData.State;
                registervm.address = _idData.Address;
                registervm.city = _idData.City;
                registervm.zipcode = _idData.Zip;
                registervm.dldob = _idDataEx.DateOfBirth4;
                registervm.dlissuedate = _idDataEx.IssueDate4;
                registervm.dlexpirydate = _idDataEx.ExpirationDate4;
                registervm.dlsex = _idData.Sex;
                registervm.license = _idData.license;
                registervm.dlsocialsecurity = _idData.SocialSecurity;

                // The path is built by plain concatenation, not Path.Combine, so tempFolderPath
                // must end with a separator for the file to land inside that folder.
                _faceImage = CSSNCore.tempFolderPath + "faceImage" + CSSNCore.imageSuffix;
                iRes = _idData.GetFaceImage(szStatus, _faceImage, iRegion);
                if (iRes < 0)
                {
                    errors.Add(CSSNCore.GetIdDataClassError(iRes));
                }
                // Only a positive result loads the photo; zero records no error and leaves photo
                // unchanged. The signature below follows the same rule.
                if (iRes > 0)
                {
                    registervm.photo = Helper.ImageToByteArray(_faceImage);
                }

                _signImage = CSSNCore.tempFolderPath + "signImage" + CSSNCore.imageSuffix;
                iRes = _idData.GetSignImage(szStatus, _signImage, iRegion);
                if (iRes < 0)
                {
                    errors.Add(CSSNCore.GetIdDataClassError(iRes));
                }
                if (iRes > 0)
                {
                    registervm.signature = Helper.ImageToByteArray(_signImage);
                }
                // Runs only when processing succeeded, after both images have been read.
                _DumpImage();
            }
        }

        private void _DumpImage()
        {
            _image.ReformatImage("", 0, 0, scannedImageFileName);
        }
        #endregion

        #region UserDefined
        /// <summary>
        /// Matches region names exactly and case-sensitively; any other name, including null, gives
        /// -1.
        /// </summary>
        int GetRegionIntValue(string region)
        {
            switch (region)
            {
                case "United States":
                    return 0;
                case "Australia":
                    return 4;
                case "Asia":
                    return 5;
                case "Canada":
                    return 1;
                case "America":
                    return 2;
                case "Europe":
                    return 3;
                case "Africa":
                    return 7;
                default:
                    return -1;

            }
        }
        #endregion

    }
}
