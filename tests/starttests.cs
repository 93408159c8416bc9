using System.Linq;
using nornelio.common;
using Xunit;

namespace nornelio.tests
{
    /// <summary>
    /// The customer number of the licence screen and what the start stores in conf.
    /// </summary>
    public class starttests
    {
        [Fact]
        public void customernumberfillsfiveboxesoffivecapitalsanddigits()
        {
            // SystemInfo.GetSystemInfo gives 25 capitals and digits of the hardware (WMI is
            // Windows-only), which keyv turns into the customer number.
            string custNum = Encryption.Boring(Encryption.InverseByBase("NORNELIOBFEBFBFF000306A9P8", 10));

            Assert.Equal(25, custNum.Length);
            Assert.True(custNum.All(c => (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')));
            Assert.NotEqual(custNum, Encryption.Boring(Encryption.InverseByBase("NORNELIOBFEBFBFF000306A9P9", 10)));
        }

        [Fact]
        public void storedkeyandtrialcountercomebackasstored()
        {
            Assert.Equal("37", StringEncryptor.Decrypt(StringEncryptor.Encrypt("37")));
            Assert.Equal("ABCDE12345FGHIJ67890KLMNO", StringEncryptor.Decrypt(StringEncryptor.Encrypt("ABCDE12345FGHIJ67890KLMNO")));
        }
    }
}
