/*
 * A license dialog that shows a customer number, derived from system information, in five boxes of
 * five characters. It checks a typed five-part serial key against a code computed from that same
 * number. A matching key is encrypted with StringEncryptor and stored as a config value, and
 * DialogResult is then set to true, which closes the window.
 */
using nornelio.common;
using nornelio.viewmodel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for keyv.xaml
    /// </summary>
    public partial class keyv : Window
    {
        public keyv()
        {
            InitializeComponent();
            this.FlowDirection = Helper.FlowDirection();
        } 

        private void keyv_Loaded_1(object sender, RoutedEventArgs e)
        {            
            string custNum = Encryption.Boring(Encryption.InverseByBase(SystemInfo.GetSystemInfo("norneLio"), 10));
            // Characters are assigned by position: 1 to 5 go to cust1, 6 to 10 to cust2, and so
            // on. A 12-character number fills cust1 and cust2 and puts two characters in cust3,
            // and anything past the 25th character is not shown.
            for (int a = 1; a <= custNum.Length; a++)
            {
                if (a <= 5)
                {
                    cust1.Text += custNum[a - 1];
                }
                else if (a > 5 && a <= 10)
                {
                    cust2.Text += custNum[a - 1];
                }
                else if (a > 10 && a <= 15)
                {
                    cust3.Text += custNum[a - 1];
                }
                else if (a > 15 && a <= 20)
                {
                    cust4.Text += custNum[a - 1];
                }
                else if (a > 20 && a <= 25)
                {
                    cust5.Text += custNum[a - 1];
                }
            }
            this.Title = string.Format("NorneLio {0}", LangHelper.ToLocal("License Information"));
            LangHelper.ToLocal(reg);
            LangHelper.ToLocal(custId);
            LangHelper.ToLocal(serialkey);
            LangHelper.ToLocal(finish);
            // Letters become uppercase as they are typed, which matters because the comparison in
            // btnFinish_Click_1 is exact and case-sensitive.
            ps1.CharacterCasing = CharacterCasing.Upper;
            ps2.CharacterCasing = CharacterCasing.Upper;
            ps3.CharacterCasing = CharacterCasing.Upper;
            ps4.CharacterCasing = CharacterCasing.Upper;
            ps5.CharacterCasing = CharacterCasing.Upper; 
        }

        private void btnFinish_Click_1(object sender, RoutedEventArgs e)
        {
            string custNum = Encryption.Boring(Encryption.InverseByBase(SystemInfo.GetSystemInfo("nornelio"), 10));
            string grncode = Encryption.MakePassword(custNum, "511");
            // Each part is trimmed before joining, so spaces around a part do not break the match.
            string pserialkey = string.Format("{0}{1}{2}{3}{4}", ps1.Text.Trim(), ps2.Text.Trim(), ps3.Text.Trim(), ps4.Text.Trim(), ps5.Text.Trim());            
            if (grncode == pserialkey)
            {
                Helper.SetConfValue<byte[]>("doco", "doc", StringEncryptor.Encrypt(pserialkey));
                // Commits the shared DBContext, accepting all changes after the save, before the
                // dialog closes.
                Helper.DBContext.SaveChanges(System.Data.Objects.SaveOptions.AcceptAllChangesAfterSave);
                this.DialogResult = true; 
            }
            else
            {
                MessageBox.Show(LangHelper.ToLocal("Invalid Serial Key"), LangHelper.ToLocal("Validate License"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void try_Click_1(object sender, RoutedEventArgs e)
        {
            // The caller gets the same true result as after a valid key, so DialogResult alone
            // does not show which button closed the dialog.
            this.DialogResult = true;
        }

        private void ps1_TextChanged(object sender, TextChangedEventArgs e)
        {
            ps1.Text.ToUpper();
            // When a part reaches five characters, focus moves to the next box, and after ps5 to
            // the finish button, so the key can be typed without tabbing.
            if (ps1.Text.Length == 5)
            {
                ps2.Focus();
            }
        }

        private void ps2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (ps2.Text.Length == 5)
            {
                ps3.Focus();
            }
        }

        private void ps3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (ps3.Text.Length == 5)
            {
                ps4.Focus();
            }
        }

        private void ps4_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (ps4.Text.Length == 5)
            {
                ps5.Focus();
            }
        }

        private void ps5_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (ps5.Text.Length == 5)
            {
                btnFinish.Focus();
            }
        }

        private void btnBuy_Click(object sender, RoutedEventArgs e)
        {
            buynow by = new buynow();
            by.ShowDialog(); 
        }
    }
}
