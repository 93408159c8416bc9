/*
 * Collects the company, contact and email details of a purchase enquiry and checks them through
 * IDataErrorInfo. It sends them by SMTP mail, then reports the outcome through BuyHandler, which
 * the buynow window turns into a message box. The buy command stays disabled until all five text
 * fields pass GetValidationError, and every validation query asks WPF to re-evaluate that state.
 * The ispro flag is sent along but never validated.
 */
using System;
using System.Security;
using System.Windows.Input;
using nornelio.common;
using nornelio.data;
using System.ComponentModel;
using System.Net.Mail;
using System.Net;

namespace nornelio.viewmodel
{
    public class buynowvm : basevm,IDataErrorInfo
    {
        #region Declaration

        #region Events
        public event EventHandler<SaveEventArgs> BuyHandler;
        #endregion Events

        #region Member Variables

        private RelayCommand _buyCommand;
        private string _cmpName;
        private string _contactname;
        private string _contactno;
        private string _email;
        private string _confemail;
        private bool _ispro;
        #endregion

        #region Public Members

        #endregion Public Members

        #endregion Declaration

        #region Constructor

        public buynowvm()
        {
            // The flag starts as true, and the assignment goes through the property, so the mail
            // body reports True unless the user clears it.
            ispro = true;
        }

        #endregion Constructor

        #region Public Properties

        public string companyname
        {
            get { return _cmpName; }
            set
            {
                // String equality compares contents, so setting the same text again raises no
                // change notification.
                if (value == _cmpName)
                    return;
                else
                {
                    _cmpName = value;
                    OnPropertyChanged("companyname");
                }
            }
        }

        public string contactname
        {
            get { return _contactname; }
            set
            {
                if (value == _contactname)
                    return;
                else
                {
                    _contactname = value;
                    OnPropertyChanged("contactname");
                }
            }
        }

        public string contactno
        {
            get { return _contactno; }
            set
            {
                if (value == _contactno)
                    return;
                else
                {
                    _contactno = value;
                    OnPropertyChanged("contactno");
                }
            }
        }

        public string email
        {
            get { return _email; }
            set
            {
                if (value == _email)
                    return;
                else
                {
                    _email = value;
                    OnPropertyChanged("email");
                }
            }
        }

        public string confemail
        {
            get { return _confemail; }
            set
            {
                if (value == _confemail)
                    return;
                else
                {
                    _confemail = value;
                    OnPropertyChanged("confemail");
                }
            }
        }

        public bool ispro
        {
            get { return _ispro; }
            set
            {
                if (value == _ispro)
                    return;
                else
                {
                    _ispro = value;
                    OnPropertyChanged("ispro");
                }
            }
        }
        
        #endregion Public Properties
        
        #region Methods
        /// <summary>
        /// The command calls this only when CanBuy holds, but every step runs inside the try, so
        /// any failure is reported through BuyHandler and never thrown to the caller.
        /// </summary>
        public void Buy()
        {
            try
            {

                SmtpClient smtpClient = new SmtpClient("smtp.gmail.com");
                smtpClient.Port = 587;
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = new System.Net.NetworkCredential("YOUR_SMTP_USER@gmail.com", "YOUR_SMTP_PASSWORD");
                // The client connects on port 587 with EnableSsl set, so it signs in with the
                // given credentials over an encrypted connection.
                smtpClient.EnableSsl = true;

                MailMessage mailMessage = new MailMessage();
                // The sender is the email the user typed; if it is null or malformed, the
                // MailAddress constructor throws and the catch below reports the failure message.
                mailMessage.From = new MailAddress(email);
                mailMessage.To.Add("sales@vendor.example");
                mailMessage.Subject = string.Format("Buy Enquiry From {0}", companyname);
                
                // Fields are separated by newline characters, and ispro.ToString() writes True or
                // False.
                mailMessage.Body = string.Format("Company {0} \n Contact {1} \n Contact Number {2} \n Email {3} \n IsPro {4}",
                    companyname, contactname, contactno, email, ispro.ToString());


                // Send blocks until the server accepts the message or throws; on any exception the
                // success event below is skipped.
                smtpClient.Send(mailMessage);
                
                // The event fires only if someone subscribed, with a null sender; IsSaved true is
                // what makes the window close.
                if (BuyHandler != null)
                    BuyHandler(null, new SaveEventArgs() { Title = LangHelper.ToLocal("Buy through PayPal"), Message = LangHelper.ToLocal("PayPal Payment Email has been triggered and sent to your email address. \r\nPlease check your email and follow the steps to finish your payment. After receiving the payment you will receive a Serial Key to your registered email address within 2 working hours. \r\nApply the serial key and enjoy NorneLio. \r\nPlease call (+91) 5555 55 5555 up or mail sales@vendor.example at any time for support."), IsSaved = true });
            }
            catch (Exception)
            {
                // Any exception, from the address, the connection or the send, ends here and is
                // reported with IsSaved false, so the dialog stays open.
                if (BuyHandler != null)
                    BuyHandler(null, new SaveEventArgs() { Title = LangHelper.ToLocal("Buy through PayPal"), Message = "Check your internet connection and try again. If the problem continues please call (+91) 5555 55 5555 or email to sales@vendor.example.", IsSaved = false });
            }
        }

        /// <summary>
        /// Stops at the first field with an error. For example, an empty companyname returns false
        /// at once, and the command's CanExecute then keeps the button disabled.
        /// </summary>
        private bool CanBuy
        {
            get
            {
                foreach (var columnName in new String[]
                                               {
                                                   "companyname",
                                                   "contactname",
                                                   "contactno",
                                                   "email",
                                                   "confemail"
                                               })
                {
                    if (this.GetValidationError(columnName) != null)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns null for a valid value and for any name not listed, such as ispro, so those
        /// never block the command.
        /// </summary>
        private string GetValidationError(string propertyName)
        {

            string error = null;

            switch (propertyName)
            {
                case "companyname":
                    if (string.IsNullOrEmpty(companyname))
                        error = LangHelper.ToLocal("Company Name is required");
                    break;
                case "contactname":
                    if (string.IsNullOrEmpty(contactname))
                        error = LangHelper.ToLocal("Contact Person is required");
                    break;
                case "contactno":
                    if (string.IsNullOrEmpty(contactno))
                        error = LangHelper.ToLocal("Contact Number is required");
                    break;
                case "email":
                    if (string.IsNullOrEmpty(email))
                        error = LangHelper.ToLocal("Email is required");

                    // The two checks exclude each other, so email gets at most one message:
                    // required when empty, invalid when the format check fails.
                    if (!string.IsNullOrEmpty(email) && Helper.IsValidEmail(email) == false)
                        error = LangHelper.ToLocal("Email is not valid");
                    
                    break;

                case "confemail":
                    if (string.IsNullOrEmpty(confemail))
                        error = LangHelper.ToLocal("Confirm Email is required");
                    if (!string.IsNullOrEmpty(confemail) && Helper.IsValidEmail(confemail) == false)
                        error = LangHelper.ToLocal("Confirm Email is not valid");
                    if (!string.IsNullOrEmpty(confemail) && Helper.IsValidEmail(confemail) == true && email !=confemail)
                        error = LangHelper.ToLocal("Confirm Email is not Matching Email");
                    break;
            }

            return error;
        }

        #endregion Methods

        #region Commands
        
        /// <summary>
        /// Created on first access and kept, so every binding gets the same command instance.
        /// </summary>
        public ICommand BuyCommand
        {
            get
            {

                if (_buyCommand == null)
                {
                    _buyCommand = new RelayCommand((param) => this.Buy(),
                                                         (param) => this.CanBuy);

                }
                return _buyCommand;
            }
        }

        #endregion Commands
        #region IDataErrorInfo Members

        /// <summary>
        /// No error is reported for the object as a whole; all messages come from the indexer
        /// below.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get
            {
                string error = null;

                error = GetValidationError(columnName);

                // WPF calls this indexer for each bound field, so this call prompts commands to
                // re-query CanExecute after every validation and keeps the buy button in step with
                // the input.
                CommandManager.InvalidateRequerySuggested();
                return error;
            }
        }

        #endregion
    }
}
