/*
 * Drives view models directly. Command tests change bound properties and check CanExecute after
 * each change, visit tests check how visitvm derives its expiry from the clock or from a stored
 * visit, and the licence test checks the last error of a scan with no scanner. The constructor
 * runs mono.prepare before each test.
 */
using System;
using System.Linq;
using nornelio.common;
using nornelio.data;
using nornelio.viewmodel;
using Xunit;

namespace nornelio.tests
{
    /// <summary>
    /// The commands stay disabled until their screens are filled in, a visit gets
    /// its expiry time, and a failed scan reads no earlier image.
    /// </summary>
    public class viewmodeltests
    {
        public viewmodeltests()
        {
            mono.prepare();
        }

        [Fact]
        public void buycommandwaitsforeveryfieldandamatchingconfirmemail()
        {
            buynowvm vm = new buynowvm { companyname = "Acme", contactname = "Ann", contactno = "555", email = "ann@acme.example" };
            Assert.False(vm.BuyCommand.CanExecute(null));

            // A confirmation address that differs keeps the command disabled even with every other
            // field filled.
            vm.confemail = "bob@acme.example";
            Assert.False(vm.BuyCommand.CanExecute(null));

            vm.confemail = "ann@acme.example";
            Assert.True(vm.BuyCommand.CanExecute(null));

            // Clearing a field after the command was enabled must disable it again.
            vm.contactno = "";
            Assert.False(vm.BuyCommand.CanExecute(null));
        }

        [Fact]
        public void logincommandwaitsforthepassword()
        {
            loginvm vm = new loginvm { username = "ya" };
            Assert.False(vm.LoginCommand.CanExecute(null));

            vm.password = "secret";
            Assert.True(vm.LoginCommand.CanExecute(null));
        }

        [Fact]
        public void listsavecommandwaitsfortypeandvalue()
        {
            listvm vm = new listvm { type = "Building" };
            Assert.False(vm.SaveCommand.CanExecute(null));

            // Value without type must also fail, so each field is required on its own.
            vm.type = null;
            vm.value = "Main Block";
            Assert.False(vm.SaveCommand.CanExecute(null));

            vm.type = "Building";
            Assert.True(vm.SaveCommand.CanExecute(null));
        }

        [Fact]
        public void newvisitexpirestwohoursafteritsroundedstart()
        {
            DateTime before = DateTime.Now;
            visitvm vm = new visitvm();

            // Minutes over 30 give the half hour, and up to 30 give the whole hour: 14:40 yields
            // 14.5 and expiry 16.5, while 14:30 yields 14 and expiry 16.
            double start = (before.Minute > 30) ? before.Hour + .5 : before.Hour;
            Assert.Equal(start + 2, vm.expirytime);
            Assert.Equal(before.Date.AddHours(start + 2), vm.expirydate);
            Assert.Contains(vm.expirytime, vm.endTimes.Keys);
        }

        [Fact]
        public void wrappingastoredvisitkeepsitsexpirydate()
        {
            DateTime stored = new DateTime(2020, 5, 4, 17, 45, 0);
            visitvm vm = new visitvm(new visit { expirydate = stored });

            Assert.Equal(stored, vm.expirydate);
            // A stored expiry at 17:45 maps to 17.5, the half-hour key used by the time lists.
            Assert.Equal(17.5, vm.expirytime);
        }

        [Fact]
        public void afailedlicencescanstopsbeforetheextraction()
        {
            // No scanner is attached, so the scan fails; nothing after it may read an image.
            drivinglicense dl = new drivinglicense();
            visitvm vm = new visitvm();
            dl.ExtractData(ref vm, "United States");

            // Checking the last error shows that nothing after the failed scan added another one.
            Assert.Equal("Scanner not valid. Please check the connection to the scanner.", dl.errors.Last());
        }
    }
}
