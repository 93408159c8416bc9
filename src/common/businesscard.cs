/*
 * Scans a business card and copies the recognised contact fields into a visit form. The
 * constructor creates the scanner, image and card-reading objects and initialises them through
 * _InitSDK. ExtractData scans to a fixed temp file, has the card library process it, reads each
 * field into the view model and, when the library reports an angle, rotates the scanned file.
 * Failures are appended to errors instead of being thrown.
 */
using nornelio.viewmodel;
using NetBizCOM;
using NetScanW;
using NetScanWex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;

namespace nornelio.common
{
    public class businesscard
    {
        /// <summary>
        /// Result code that _InitSDK lets pass as if initialisation had succeeded.
        /// </summary>
        private const int E_NOINSTANCE = -13;

        private CBiz _biz;
        private NetScanWex.SLibEx _slibEx;
        private NetScanW.SLibEx _slib;
        private NetScanW.CImage _image;
        private NetScanWex.CImage _imageEx;
        /// <summary>
        /// Nothing here clears the list, so messages from earlier calls stay in it.
        /// </summary>
        public List<string> errors { get; set; }

        #region PropertyMembers
        string scannedImageFileName = string.Empty;
        string _tempImageName = string.Empty;
        #endregion

        #region InitializeImaging
        public businesscard()
        {
            try
            {
                // Created first so the catch below can record into it; an exception leaves
                // scannedImageFileName empty.
                errors = new List<string>();
                _biz = new CBiz();
                _image = new NetScanW.CImage();
                _imageEx = new NetScanWex.CImage();
                _slibEx = new NetScanWex.SLibEx();
                _slib = new NetScanW.SLibEx();
                _InitSDK();
                scannedImageFileName = Path.Combine(CSSNCore.tempFolderPath, "scannedImage.jpg");
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
            }
        }
        private void _InitSDK()
        {
            _slibEx.DefaultScanner = 13;

            int iRes = _slib.InitLibrary(CSSNCore.license);
            // A scanner library failure returns early, so the image and card libraries stay
            // uninitialised.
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
            iRes = _biz.InitBizLibrary(CSSNCore.license);
            if (iRes < 0 && iRes != E_NOINSTANCE)
            {
                errors.Add(CSSNCore.GetScannerClassError(iRes));
            }
        }
        #endregion

        #region ScanImage
        private bool _scan()
        {
            int iRet = 0;
            if (_slib.IsScannerValid == 1)
            {
                // A needed calibration records no message here, and the scan continues in the same
                // call.
                if (_slib.IsNeedCalibration == 1)
                {
                    _slibEx.CalibrateScannerEx();
                }
                _slib.Resolution = 300;
                _slib.ScanHeight = -1;
                _slib.ScanWidth = -1;
                // Every scan writes to the same path, which ProcessBizCard and _AlignImage then
                // use.
                iRet = _slib.ScanToFileEx(scannedImageFileName);
                if (iRet < 0)
                {
                    errors.Add(CSSNCore.GetScannerClassError(iRet));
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

        #region BusinesscardDownLoad
        /// <summary>
        /// A failed scan is recorded and stops here, so no earlier image is read. Only a
        /// non-negative result from ProcessBizCard fills the form, and a positive one also
        /// triggers rotation.
        /// </summary>
        public void ExtractData(ref visitvm registervm)
        {
            if (!_scan())
                return;
            // The result doubles as the rotation angle that _AlignImage later receives.
            int iAngle = _biz.ProcessBizCard("");
            if (iAngle >= 0)
            {
                string szField4, szName, szField6, szField7, szWorkPhone, szFax, szEMail, szURL,
                szOrganization, szAddrWork, szAddrCity, szAddrState, szAddrZip, szAddrCountry, szLang;
                szField4 = szName = szField6 = szField7 = szWorkPhone = szFax = szEMail = szURL =
                szOrganization = szAddrWork = szAddrCity = szAddrState = szAddrZip = szAddrCountry = szLang = string.Empty;

                string szTitle = string.Empty;
                // Each call fills one out string with the field chosen by the index in the first
                // argument; szLang is overwritten by every call, so only the last value remains,
                // and it is not copied to the form.
                _biz.GetBizData(16, 0, out szTitle, out szLang);
                _biz.GetBizData(4, 0, out szField4, out szLang);
                _biz.GetBizData(5, 0, out szName, out szLang);
                _biz.GetBizData(6, 0, out szField6, out szLang);
                _biz.GetBizData(7, 0, out szField7, out szLang);
                _biz.GetBizData(0, 0, out szWorkPhone, out szLang);
                _biz.GetBizData(1, 0, out szFax, out szLang);
                _biz.GetBizData(2, 0, out szEMail, out szLang);
                _biz.GetBizData(3, 0, out szURL, out szLang);
                _biz.GetBizData(10, 0, out szOrganization, out szLang);
                _biz.GetBizData(11, 0, out szAddrWork, out szLang);
                _biz.GetBizData(12, 0, out szAddrCity, out szLang);
                _biz.GetBizData(13, 0, out szAddrState, out szLang);
                _biz.GetBizData(14, 0, out szAddrZip, out szLang);
                _biz.GetBizData(15, 0, out szAddrCountry, out szLang);

                registervm.title = szTitle;
                registervm.givenname = szName;
                registervm.phone = szWorkPhone;
                registervm.fax = szFax;
                registervm.emailid = szEMail;
                registervm.website = szURL;
                registervm.company = szOrganization;
                registervm.address = szAddrWork;
                registervm.city = szAddrCity;
                registervm.state = szAddrState;
                registervm.zipcode = szAddrZip;
                registervm.country = szAddrCountry;

                // Rotation runs after the fields are copied, so the data come from the unrotated
                // scan.
                if (iAngle > 0)
                {
                    _AlignImage(iAngle);
                }
            }
        }
        private void _AlignImage(int angle)
        {
            // Source and destination are the same path, so the rotated image is written over the
            // scanned file.
            int iRet = _image.RotateImage(scannedImageFileName, angle, 0, scannedImageFileName);
            if (iRet < 0)
            {
                errors.Add(CSSNCore.GetImageClassError(iRet));
            }
        }
        #endregion
    }
}
