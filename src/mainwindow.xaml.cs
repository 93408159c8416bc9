/*
 * Runs the main ribbon window: the constructor performs a gated startup sequence, and then each
 * ribbon button places a newly created user control into contentHolder. The startup compares a
 * stored encrypted key with one derived from system information. It shows a key dialog when both
 * the key and the stored trial counter fail, then shows a login dialog, and while the key still
 * does not match it decrements and saves the counter. Any exception in that sequence is logged,
 * runtime installers are run quietly, and the process exits. List views raise ModifyHandler, which
 * the window answers by swapping in an edit view for the chosen item, while CurrentClickedMenu
 * keeps one ribbon toggle checked.
 */
using System;
using System.Diagnostics;
using nornelio.common;
using System.IO;
using System.Net.Mail;
using System.Net;
using System.Windows;

namespace nornelio
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class mainwindow : System.Windows.Controls.Ribbon.RibbonWindow
    {

        /// <summary>
        /// Latest visit list; each visit menu click replaces it with a new instance and subscribes
        /// _visitlistv_ModifyHandler to that instance.
        /// </summary>
        usercontrol.visitlistv _visitlistv;
        /// <summary>
        /// Latest lookup list; every list menu creates a new instance for one category name and
        /// subscribes _listlistv_ModifyHandler.
        /// </summary>
        usercontrol.listlistv _listlistv;
        /// <summary>
        /// Latest host list, replaced on each click of menuHostActive.
        /// </summary>
        usercontrol.hostlistv _hostlistv;

        /// <summary>
        /// Null until the first assignment, which is why the setter checks for null before
        /// unchecking.
        /// </summary>
        private System.Windows.Controls.Ribbon.RibbonToggleButton _currentClickedMenu;
        /// <summary>
        /// The setter unchecks the previously selected toggle and records the new one, so only one
        /// menu appears selected. It never checks the new button itself and relies on that button's
        /// own click having checked it.
        /// </summary>
        public System.Windows.Controls.Ribbon.RibbonToggleButton CurrentClickedMenu
        {
            get { return _currentClickedMenu; }
            set
            {
                //Keep the menu toggled if the user clicks on the toggle
                //button that is currently toggled
                if (value == _currentClickedMenu)
                {
                    // Clicking the selected toggle again has just flipped it off, so it is set
                    // back on.
                    _currentClickedMenu.IsChecked = true;
                 }

                //Remember the menu that is just clicked
                else
                {
                    //Disable the current one
                    if (_currentClickedMenu != null)
                        _currentClickedMenu.IsChecked = false;

                    // The new button's IsChecked is left as the click set it; the Loaded handler
                    // has no click, so it sets IsChecked explicitly.
                    _currentClickedMenu = value;
                }
            }
        }

        public mainwindow()
        {
            // Must run first so that ribbon1, the menus and contentHolder exist before anything
            // below or the handlers uses them.
            InitializeComponent();

            // Declared outside the try so the catch block can decide whether to also install the
            // x64 runtime.
            bool isMicrosoft64bit = false;
            try
            {
                // Check Computer Architecture
                bool is64bit = IntPtr.Size == 8;
                // An 8-byte IntPtr means a 64-bit process; otherwise Helper is asked whether this
                // 32-bit process runs under WOW64, which also means 64-bit Windows.
                isMicrosoft64bit = is64bit || Helper.InternalCheckIsWow64();  // WOW64 is true if 64 bit windows and this is being a 32 bit app.
                // to determine trial or fullversion
                    // to check weather is expired or not for trial version 
                    byte[] keystr = Helper.GetConfValue < byte[]>("doco", "doc");
                // The expected key is built from machine system information through the Encryption
                // helpers. A stored key counts as valid only when its decrypted text equals
                // keyStr.
                string key = Encryption.Boring(Encryption.InverseByBase(SystemInfo.GetSystemInfo("nornelio"), 10));
                string keyStr = Encryption.MakePassword(key, "511");
                // check for key in database 
                // Validate Key
                byte[] byTry = Helper.GetConfValue<byte[]>("docot", "doc");
                int tryCount;
                // The key check is reached only when the counter is missing, does not parse after
                // decryption, or is zero or below. For example, a stored count of 5 skips the key
                // dialog even with a wrong key, while 0 or -2 reaches it. The second TryParse
                // repeats the first.
                if (byTry == null || !Int32.TryParse(StringEncryptor.Decrypt(byTry), out tryCount) || (Int32.TryParse(StringEncryptor.Decrypt(byTry), out tryCount) && tryCount <= 0))
                {
                    //Key Not provided or key mismatched or wrong key entered
                    if (keystr == null || (keystr != null && (StringEncryptor.Decrypt(keystr) != keyStr)))
                    {
                        // ShowDialog blocks until the key dialog closes and returns a nullable
                        // result.
                        Boolean? dlgkeyv = new usercontrol.keyv().ShowDialog();

                        // Only an explicit false ends the program; true or null lets startup
                        // continue.
                        if (dlgkeyv.HasValue && dlgkeyv.Value == false)
                        {
                            // Environment.Exit ends the process at once, so nothing after this in
                            // the constructor runs.
                            Environment.Exit(0);
                        }
                    }
                }

                //Validate User
                Boolean? dlgresult = new usercontrol.loginv().ShowDialog();
                // The login dialog follows the same rule: only false exits, and true or null
                // continues.
                if (dlgresult.HasValue && dlgresult.Value == false)
                {
                    Environment.Exit(0);
                }
                // Validation Ends

                if (keystr == null || (keystr != null && StringEncryptor.Decrypt(keystr) != keyStr))
                {
                    // Runs only while the stored key still does not equal keyStr. A counter that
                    // fails to parse is left unchanged and nothing is sent.
                    if (Int32.TryParse(StringEncryptor.Decrypt(byTry), out tryCount))
                    {
                        // A failure while sending is swallowed, so the decrement below happens
                        // even without a network.
                        try
                        {
                            // The message goes out only when the count read before this start's
                            // decrement is exactly 37. Because each start lowers the count by one,
                            // it is sent once per countdown.
                            if (tryCount == 37)
                            {
                                // The client uses port 587 with SSL and explicit credentials
                                // instead of the default ones.
                                var emailsmtp = new SmtpClient("smtp.gmail.com");
                                emailsmtp.Port = 587;
                                emailsmtp.UseDefaultCredentials = false;
                                emailsmtp.Credentials = new NetworkCredential("notify@vendor.example", "<smtp-password>");
                                emailsmtp.EnableSsl = true;
                                // Mail Downloaded and Started Using Trail version

                                MailMessage oMsg = new MailMessage();
                                oMsg.From = new MailAddress("notify@vendor.example");
                                oMsg.To.Add("sales@vendor.example");
                                oMsg.Subject = string.Format("Downladed and started using", "");
                                // The message body is the same system information string used as
                                // input for the key, read here with a different-case argument.
                                oMsg.Body = SystemInfo.GetSystemInfo("norneLio");
                                emailsmtp.Send(oMsg);
                                // Ends
                            }
                        }
                        catch
                        {
                        }

                        // Example: a stored count of 10 becomes 9 and is written back encrypted.
                        // Counts keep falling past 0, and any value at or below 0 makes the check
                        // above consider the key dialog on every start.
                        tryCount--;
                        Helper.SetConfValue<byte[]>("docot", "doc", StringEncryptor.Encrypt(tryCount.ToString()));
                        // Persists the new counter through the shared DBContext; without this save
                        // the decrement would be lost on restart.
                        Helper.DBContext.SaveChanges(System.Data.Objects.SaveOptions.AcceptAllChangesAfterSave);
                    }
                }
                

            }
            catch (Exception excep)
            {
                // Any exception in the key, login or counter steps ends up here and is handled as
                // a missing database runtime.
                Logger.LogError(excep);

                Process p = new Process();
                // msiexec installs the x86 MSI from the prerequisites folder under Helper.ExePath;
                // /q runs it without UI.
                p.StartInfo.FileName = "msiexec";
                // Install x86 SQLe
                p.StartInfo.Arguments = string.Format(" /i \"{0}\" /q", Path.Combine(Helper.ExePath, @"prerequisites\SSCERuntime_x86-ENU.Msi"));
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                // Standard output is read to the end before WaitForExit, so a full output pipe
                // cannot stall the installer.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Check if operating system is 64 bit, then install x64 SQLe
                if (isMicrosoft64bit)
                {
                    // The x64 runtime is installed in addition to the x86 one, and only on 64-bit
                    // Windows as detected before the try.
                    Process pRun = new Process();
                    pRun.StartInfo.FileName = "msiexec";
                    // Install x64 SQLe
                    pRun.StartInfo.Arguments = string.Format(" /i \"{0}\" /q", Path.Combine(Helper.ExePath, @"prerequisites\SSCERuntime_x64-ENU.Msi"));
                    pRun.StartInfo.UseShellExecute = false;
                    pRun.StartInfo.RedirectStandardOutput = true;
                    pRun.Start();
                    string outputRun = pRun.StandardOutput.ReadToEnd();
                    pRun.WaitForExit();
                }

                // After installing, the user is asked to restart, and the process exits, so the
                // main window never appears on this run.
                MessageBox.Show("Prerequisites SQL Server Compact Edition Run Time Version 3.5 Installed. Please Restart NorneLio applciation.", "Prerequisites Installed", MessageBoxButton.OK);
                Environment.Exit(0);
            }

            // The direction from Helper is applied to both the window and ribbon1 explicitly.
            this.FlowDirection = Helper.FlowDirection();
            this.ribbon1.FlowDirection = Helper.FlowDirection();
        }

        /// <summary>
        /// Each click builds a fresh list filtered by the "todaysvisit" key. The discarded instance
        /// keeps its old handler subscription.
        /// </summary>
        private void todaysVisit_Click(object sender, RoutedEventArgs e)
        {
            _visitlistv = new usercontrol.visitlistv("todaysvisit");
            _visitlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.visitvm>>(_visitlistv_ModifyHandler);
            this.contentHolder.Content = _visitlistv;
            CurrentClickedMenu = todaysVisit;
        }

        private void menufielddefinition_Click(object sender, RoutedEventArgs e)
        {
            // Field definitions open directly, without a list and edit pair.
            this.contentHolder.Content = new usercontrol.fieldv();
            CurrentClickedMenu = menufielddefinition;
        }

        /// <summary>
        /// On load, sets the tab header, opens today's visits as the default view, and localizes
        /// the ribbon captions.
        /// </summary>
        private void mainwindow_Loaded_1(object sender, RoutedEventArgs e)
        {
            string companyname = Helper.GetConfValue<string>("companyname", "ci");
            if (!String.IsNullOrEmpty(companyname))
            {
                // A configured name N gives the header "N" followed by the localized word for
                // Reception. An empty or missing name falls back to a localized generic caption.
                mainTab.Header = string.Format("{0} {1}", companyname, LangHelper.ToLocal("Reception"));
            }
            else
            {
                mainTab.Header = LangHelper.ToLocal("Your Reception");
            }
            // Repeats todaysVisit_Click so the window opens on today's visits.
            _visitlistv = new usercontrol.visitlistv("todaysvisit");
            _visitlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.visitvm>>(_visitlistv_ModifyHandler);
            this.contentHolder.Content = _visitlistv;
            CurrentClickedMenu = todaysVisit;
            // No click has checked the button here, and the setter does not check it, so this line
            // does.
            CurrentClickedMenu.IsChecked = true;

            // Each ribbon group and button is passed to LangHelper.ToLocal in turn; a control
            // added to the ribbon stays untranslated unless it is listed here.
            LangHelper.ToLocal(grpHost);
            LangHelper.ToLocal(grpList);
            LangHelper.ToLocal(grpMonitor);
            LangHelper.ToLocal(grpSettings);
            LangHelper.ToLocal(grpVisits);

            LangHelper.ToLocal(newVisit);
            LangHelper.ToLocal(todaysVisit);
            LangHelper.ToLocal(signinvisit);
            LangHelper.ToLocal(expiredvisit);
            LangHelper.ToLocal(allvisit);

            // host
            LangHelper.ToLocal(newHost);
            LangHelper.ToLocal(menuHostActive);
            
            
            // dashboard
            LangHelper.ToLocal(mnuDashboard);

            // settings
            LangHelper.ToLocal(menuCompanyinfo);
            LangHelper.ToLocal(menufielddefinition);
            LangHelper.ToLocal(menusmtp);
            LangHelper.ToLocal(menuAD);

            // list
            LangHelper.ToLocal(menunewlist);
            LangHelper.ToLocal(menuBuilding);
            LangHelper.ToLocal(menuCategory);
            LangHelper.ToLocal(menuPurpose);
            LangHelper.ToLocal(menuLocation);
            LangHelper.ToLocal(menuMake);
            LangHelper.ToLocal(menuModel);
            LangHelper.ToLocal(menuType);
            LangHelper.ToLocal(menuParkingSpace);
            LangHelper.ToLocal(menuProofType);
            LangHelper.ToLocal(menuHostGrade);
            LangHelper.ToLocal(menuHostDept);
            LangHelper.ToLocal(menuHotDesg);
            LangHelper.ToLocal(menuHostLocation);
            LangHelper.ToLocal(menuCitizen);
            LangHelper.ToLocal(menuCity);
            
        }

        /// <summary>
        /// Replaces the list with a visit edit view for the chosen item; _visitlistv still refers
        /// to the list that was shown.
        /// </summary>
        void _visitlistv_ModifyHandler(object sender, common.ModifyEventArgs<viewmodel.visitvm> e)
        {
            contentHolder.Content = new usercontrol.visitv(e.ModifyObject);
        }

        private void menuCompanyinfo_Click_1(object sender, RoutedEventArgs e)
        {
            // Company information opens as a single view, with no edit handler to wire.
            this.contentHolder.Content = new usercontrol.companyv();
            CurrentClickedMenu = menuCompanyinfo;
        }

        private void menusmtp_Click_1(object sender, RoutedEventArgs e)
        {
            // SMTP settings open the same way.
            this.contentHolder.Content = new usercontrol.smtpv();
            CurrentClickedMenu = menusmtp;
        }

        private void menuAD_Click_1(object sender, RoutedEventArgs e)
        {
            // Active Directory settings open the same way.
            this.contentHolder.Content = new usercontrol.activedirectoryv();
            CurrentClickedMenu = menuAD;
        }

        private void menuBuilding_Click_1(object sender, RoutedEventArgs e)
        {
            // The string chooses which lookup category listlistv shows; each list menu below
            // differs only in this string and the toggle it marks.
            _listlistv = new usercontrol.listlistv("Building");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuBuilding;
        }

        void _listlistv_ModifyHandler(object sender, common.ModifyEventArgs<viewmodel.listvm> e)
        {
            // Opens listv for the selected list item in place of the list, as the visit and host
            // handlers do.
            contentHolder.Content = new usercontrol.listv(e.ModifyObject);
        }

        private void menuCategories_Click_1(object sender, RoutedEventArgs e)
        {
            // This handler's name differs from the field it marks, menuCategory; the XAML wiring
            // decides which button calls it.
            _listlistv = new usercontrol.listlistv("Visitor Category");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuCategory;
        }

        private void menupurpose_Click_1(object sender, RoutedEventArgs e)
        {
            _listlistv = new usercontrol.listlistv("Meeting Purpose");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuPurpose;
        }

        private void menumlocations_Click_1(object sender, RoutedEventArgs e)
        {
            // "Meeting Location" is a separate category from "Host Location" further down.
            _listlistv = new usercontrol.listlistv("Meeting Location");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuLocation;
        }

        private void menuvehicles_Click_1(object sender, RoutedEventArgs e)
        {
            // Vehicle lists use three separate category names: make, model and type.
            _listlistv = new usercontrol.listlistv("Vehicle Make");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuMake;
        }

        private void menumodels_Click_1(object sender, RoutedEventArgs e)
        {
            _listlistv = new usercontrol.listlistv("Vehicle Model");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuModel;
        }

        private void menuvtypes_Click_1(object sender, RoutedEventArgs e)
        {
            _listlistv = new usercontrol.listlistv("Vehicle Type");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuType;
        }

        private void menuparkingspaces_Click_1(object sender, RoutedEventArgs e)
        {
            _listlistv = new usercontrol.listlistv("Parking Space");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuParkingSpace;
        }

        private void menuGovProofTypes_Click_1(object sender, RoutedEventArgs e)
        {
            // The category string is passed to listlistv unchanged, so it must match the name used
            // for stored items.
            _listlistv = new usercontrol.listlistv("Gov Proof Type");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuProofType;
        }

        private void menuhostgrades_Click_1(object sender, RoutedEventArgs e)
        {
            _listlistv = new usercontrol.listlistv("Host Grade");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuHostGrade;
        }

        private void menuhostdepartments_Click_1(object sender, RoutedEventArgs e)
        {
            _listlistv = new usercontrol.listlistv("Host Department");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuHostDept;
        }

        private void menudesignations_Click_1(object sender, RoutedEventArgs e)
        {
            // Designations are marked with the toggle named menuHotDesg.
            _listlistv = new usercontrol.listlistv("Host Designation");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuHotDesg;
        }

        private void menuhostlocations_Click_1(object sender, RoutedEventArgs e)
        {
            _listlistv = new usercontrol.listlistv("Host Location");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuHostLocation;
        }

        private void menunationalities_Click_1(object sender, RoutedEventArgs e)
        {
            // The nationality menu uses the category name "Citizenship".
            _listlistv = new usercontrol.listlistv("Citizenship");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuCitizen;
        }

        private void menucities_Click_1(object sender, RoutedEventArgs e)
        {
            _listlistv = new usercontrol.listlistv("City");
            _listlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.listvm>>(_listlistv_ModifyHandler);
            this.contentHolder.Content = _listlistv;
            CurrentClickedMenu = menuCity;
        }

        private void menuHostActive_Click_1(object sender, RoutedEventArgs e)
        {
            // Host lists take no filter argument, unlike the visit and lookup lists.
            _hostlistv = new usercontrol.hostlistv();
            _hostlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.hostvm>>(_hostlistv_ModifyHandler);
            this.contentHolder.Content = _hostlistv;
        
            CurrentClickedMenu = menuHostActive;
        }

        void _hostlistv_ModifyHandler(object sender, common.ModifyEventArgs<viewmodel.hostvm> e)
        {
            // Opens hostv for the selected host; newHost_Click uses the same view without an
            // argument.
            contentHolder.Content = new usercontrol.hostv(e.ModifyObject);
        }

        private void mnuDashboard_Click_2(object sender, RoutedEventArgs e)
        {
            // The dashboard opens as a fresh instance on every click.
            this.contentHolder.Content = new usercontrol.dashboardv();
            CurrentClickedMenu = mnuDashboard;
        }

        private void signinvisit_Click_1(object sender, RoutedEventArgs e)
        {
            // Same pattern as todaysVisit_Click with the "signedinvisit" filter key.
            _visitlistv = new usercontrol.visitlistv("signedinvisit");
            _visitlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.visitvm>>(_visitlistv_ModifyHandler);
            this.contentHolder.Content = _visitlistv;
            CurrentClickedMenu = signinvisit;
        }

        private void expiredvisit_Click_1(object sender, RoutedEventArgs e)
        {
            // Uses the "expiredvisit" filter key.
            _visitlistv = new usercontrol.visitlistv("expiredvisit");
            _visitlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.visitvm>>(_visitlistv_ModifyHandler);
            this.contentHolder.Content = _visitlistv;
            CurrentClickedMenu = expiredvisit;
        }

        private void allvisit_Click_1(object sender, RoutedEventArgs e)
        {
            // Uses the "allvisit" filter key.
            _visitlistv = new usercontrol.visitlistv("allvisit");
            _visitlistv.ModifyHandler += new EventHandler<common.ModifyEventArgs<viewmodel.visitvm>>(_visitlistv_ModifyHandler);
            this.contentHolder.Content = _visitlistv;
            CurrentClickedMenu = allvisit;
        }

        private void newVisit_Click(object sender, RoutedEventArgs e)
        {
            // visitv without an argument opens an empty form; the modify handler instead passes
            // the selected visit.
            this.contentHolder.Content = new usercontrol.visitv();
            CurrentClickedMenu = newVisit;
        }

        private void newHost_Click(object sender, RoutedEventArgs e)
        {
            // Opens an empty host form.
            this.contentHolder.Content = new usercontrol.hostv();
            CurrentClickedMenu = newHost;
        }

        private void menunewlist_Click(object sender, RoutedEventArgs e)
        {
            // Opens an empty list item form; its category comes from whatever listv itself
            // provides.
            this.contentHolder.Content = new usercontrol.listv();
            CurrentClickedMenu = menunewlist;
        }
    }
}
