/*
 * Shows a grid of visits read from the shared database context, narrowed by a filter type fixed
 * when the control is built, and lets the user search, sign out, delete, modify, print or export
 * them. The constructor loads the list, and the Loaded handler binds it to the grid and fills the
 * search field picker. Picking a row stores that visit in _visitvm, which each button handler then
 * acts on. Sign-out and delete update the matching database row, save, then reload through
 * GetVisitListByFilterType and rebind the grid. Search runs an OR of the ticked search fields over
 * a fresh load, in memory.
 */
using nornelio.common;
using nornelio.data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using nornelio.viewmodel;
using System.Data.Objects;
using System.Collections.ObjectModel;
using System.Windows;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for visitlistv.xaml
    /// </summary>
    public partial class visitlistv : UserControl
    {
        /// <summary>
        /// Raised by the modify button with the selected visit; the control does no editing itself
        /// and leaves that to subscribers.
        /// </summary>
        public event EventHandler<ModifyEventArgs<visitvm>> ModifyHandler;
        /// <summary>
        /// Current grid selection, set in grdVisit_SelectionChanged and null when nothing is
        /// selected; every button handler reads it.
        /// </summary>
        visitvm _visitvm;
        /// <summary>
        /// The collection bound to the grid; reloads and searches replace it with a new collection,
        /// and export reads it, so an export holds what the grid shows, search included.
        /// </summary>
        ObservableCollection<visitvm> _visitvmlist;
        /// <summary>
        /// The constructor overwrites this default; a value matched by no case in
        /// GetVisitListByFilterType gives an empty list.
        /// </summary>
        string _filterType = "todaysvisit";//todaysvisit,signedinvisit,expiredvisit,allvisit
        public visitlistv(string filtertype)
        {
            InitializeComponent();
            _filterType = filtertype;
            // Loaded here but only bound to the grid in registerview_Loaded.
            _visitvmlist = GetVisitListByFilterType(_filterType);
            this.FlowDirection = Helper.FlowDirection();
        }
        private void btnPrint_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            ReportHelper reporter = new ReportHelper();
            // The report path starts with ".", so it resolves against the process's current
            // directory.
            reporter.RunReport(_visitvm, @".\reports\badgevh.rdlc");
        }

        private void btnModify_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no subscribers the click does nothing.
            if (ModifyHandler != null)
            {
                ModifyHandler(sender, new ModifyEventArgs<visitvm> { ModifyObject = _visitvm });
            }
        }
        private void btnDelete_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {

            if (MessageBox.Show(LangHelper.ToLocal("Selected Visit will be deleted from the System. Are you sure?"), LangHelper.ToLocal("Delete Visit"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {                
                visitvm selectedVisit=_visitvm;
                // The row is found by the selected view model's oid, so the change is made to the
                // tracked entity in the shared context, not to the view model.
                visit visithost = Helper.DBContext.visits.Where(vst => vst.oid == selectedVisit.oid).FirstOrDefault();
                // A soft delete: the row stays in the table; filters that require status "A" drop
                // it, but "allvisit" has no status condition and still lists it.
                visithost.status = "D";
                visithost.laststate = "O";
                visithost.modifiedat = DateTime.Now;
                // The modifier is the host stored under "LoggedInUser" in Cons.
                visithost.modifiedbyoid = Cons.GetValue<host>("LoggedInUser").oid;
                // AcceptAllChangesAfterSave marks the tracked entities unchanged once the write
                // succeeds.
                Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                // The reload uses only the filter type, not the search box text, so the grid shows
                // the unsearched list afterwards.
                _visitvmlist = GetVisitListByFilterType(_filterType);
                grdVisit.ItemsSource = _visitvmlist;

            }
        }
        private void btnSignOut_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            visitvm selectedVisit = _visitvm;
            visit visithost = Helper.DBContext.visits.Where(vst => vst.oid == selectedVisit.oid).FirstOrDefault();            
            // Only laststate changes, not status, so the visit leaves "signedinvisit" and
            // "expiredvisit" (which need "I") but stays in "todaysvisit" and "allvisit".
            visithost.laststate = "O";
            visithost.lastsignout = DateTime.Now;
            visithost.modifiedat = DateTime.Now;
            visithost.modifiedbyoid = Cons.GetValue<host>("LoggedInUser").oid;
            Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
            _visitvmlist = GetVisitListByFilterType(_filterType);
            grdVisit.ItemsSource = _visitvmlist;
            // Set after the rebind; the selection handler turns it back on only for a visit whose
            // laststate is "I".
            btnSignOut.IsEnabled = false;
        }

        private void registerview_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            grdVisit.ItemsSource = _visitvmlist;
            // The items are SearchField objects whose isselected flags decide which fields
            // buildPredicate searches.
            cmbSearch.ItemsSource = Helper.VisitSearchFields();
            grdS.ToLocal();
            signout.ToLocal();
            print.ToLocal();
            modify.ToLocal();
            delete.ToLocal();
            grdVisit.ToLocal();
        }

        private void grdVisit_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            _visitvm = grdVisit.SelectedItem as visitvm;
            if (_visitvm != null)
            {
                btnSignOut.IsEnabled = false;
                // Sign-out is offered only for a visit whose laststate is "I"; any other state
                // leaves the button disabled.
                if (_visitvm.laststate == "I")
                {
                    btnSignOut.IsEnabled = true;
                }
                btnDelete.IsEnabled = true;
                btnModify.IsEnabled = true;
                btnPrint.IsEnabled = true;
                // Binds the detail panel to the selected visit.
                visitdt.DataContext = _visitvm;
            }
            else
            {
                // A reload clears the selection, and with it every action on a visit.
                btnSignOut.IsEnabled = false;
                btnDelete.IsEnabled = false;
                btnModify.IsEnabled = false;
                btnPrint.IsEnabled = false;
            }
        }
        /// <summary>
        /// Static and stateless: each call queries Helper.DBContext again and returns a new
        /// collection of new visitvm wrappers, newest lastsignin first.
        /// </summary>
        private static ObservableCollection<visitvm> GetVisitListByFilterType(string filterType)
        {
            List<visit> visits = null;
            ObservableCollection<visitvm> _visitdetails = new ObservableCollection<visitvm>();
            switch (filterType)
            {
                case "todaysvisit":
                    // The window runs from midnight today up to, but not including, the next
                    // midnight.
                    DateTime fromDate = DateTime.Today;
                    // For example, any time on a given day gives 00:00 that day to 00:00 the next
                    // day, and the upper bound is excluded.
                    DateTime toDate = fromDate.AddHours(24);
                    // Only active rows whose startdate falls in that window are kept.
                    visits = Helper.DBContext.visits.Where(v => v.status == "A" && v.startdate.Value >= fromDate && v.startdate.Value < toDate).OrderByDescending(v => v.lastsignin).ToList();
                    visits.ForEach(v => _visitdetails.Add(new visitvm(v)));
                    break;
                case "signedinvisit":
                    visits = Helper.DBContext.visits.Where(v => v.status == "A" && v.laststate == "I").OrderByDescending(v => v.lastsignin).ToList();
                    visits.ForEach(v => _visitdetails.Add(new visitvm(v)));
                    break;
                case "expiredvisit":
                    // Expired means still signed in with an expirydate earlier than the clock at
                    // query time; signing such a visit out removes it from this list.
                    visits = Helper.DBContext.visits.Where(v => v.status == "A" && v.laststate == "I" && v.expirydate < DateTime.Now).OrderByDescending(v => v.lastsignin).ToList();
                    visits.ForEach(v => _visitdetails.Add(new visitvm(v)));
                    break;
                case "allvisit":
                    // No status condition here, so soft-deleted rows with status "D" are included.
                    visits = Helper.DBContext.visits.OrderByDescending(v => v.lastsignin).ToList();
                    visits.ForEach(v => _visitdetails.Add(new visitvm(v)));
                    break;
            }
            return _visitdetails;
        }
        /// <summary>
        /// Each non-empty edit filters a fresh load of the current filter, so removing characters
        /// widens the result again; an empty box shows the whole load.
        /// </summary>
        private void cmbSearch_TextChanged_1(object sender, TextChangedEventArgs e)
        {

            string filterVal = cmbSearch.Text;
            if (!string.IsNullOrEmpty(filterVal))
            {
                // The predicate is rebuilt on every keystroke, so ticking or unticking fields
                // takes effect at the next edit.
                var predicate = buildPredicate(filterVal);
                // AsQueryable over an in-memory collection runs the expression with LINQ to
                // Objects, so Helper.Contains and ToString are called as ordinary methods rather
                // than translated to a database query.
                var filtered = GetVisitListByFilterType(_filterType).AsQueryable().Where(predicate);
                _visitvmlist = new ObservableCollection<visitvm>(filtered.ToList());
                grdVisit.ItemsSource = _visitvmlist;
                return;
            }
            _visitvmlist = GetVisitListByFilterType(_filterType);
            grdVisit.ItemsSource = _visitvmlist;
        }

        private Expression<Func<visitvm, bool>> buildPredicate(string filterVal)
        {
            // Starting from False and OR-ing one clause per ticked field means a row matches when
            // any ticked field contains the text; with no field ticked, any search text leaves the
            // grid empty.
            Expression<Func<visitvm, bool>> predicate = PredicateBuilder.False<visitvm>();
            // Each item of the combo box is cast to SearchField, so the box may hold only
            // SearchField items.
            foreach (SearchField srchfld in cmbSearch.Items)
            {
                if (srchfld.isselected)
                {
                    // A fieldid that matches no case adds nothing to the predicate.
                    switch (srchfld.fieldid)
                    {
                        case "givenname":
                            // The null check runs before Helper.Contains, so a visit with no value
                            // in this field simply fails the clause; case-insensitive comparison
                            // is requested for every field.
                            predicate = predicate.Or(p => p.givenname != null && Helper.Contains(p.givenname, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "lastname":
                            predicate = predicate.Or(p => p.lastname != null && Helper.Contains(p.lastname, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "company":
                            predicate = predicate.Or(p => p.company != null && Helper.Contains(p.company, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "lastsignin":
                            // Dates are matched on the text of DateTime.ToString(), which follows
                            // the current culture's format, so the search text must be written the
                            // way that format prints the date.
                            predicate = predicate.Or(p => p.lastsignin.HasValue && Helper.Contains(p.lastsignin.Value.ToString(), filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "lastsignout":
                            predicate = predicate.Or(p => p.lastsignout.HasValue && Helper.Contains(p.lastsignout.Value.ToString(), filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "category":
                            predicate = predicate.Or(p => p.category != null && Helper.Contains(p.category, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "meetingpurpose":
                            predicate = predicate.Or(p => p.meetingpurpose != null && Helper.Contains(p.meetingpurpose, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "meetinglocation":
                            predicate = predicate.Or(p => p.meetinglocation != null && Helper.Contains(p.meetinglocation, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "building":
                            predicate = predicate.Or(p => p.building != null && Helper.Contains(p.building, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "plateno":
                            predicate = predicate.Or(p => p.plateno != null && Helper.Contains(p.plateno, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "type":
                            predicate = predicate.Or(p => p.type != null && Helper.Contains(p.type, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "model":
                            predicate = predicate.Or(p => p.model != null && Helper.Contains(p.model, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "parkingspace":
                            predicate = predicate.Or(p => p.parkingspace != null && Helper.Contains(p.parkingspace, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "prooftype":
                            predicate = predicate.Or(p => p.prooftype != null && Helper.Contains(p.prooftype, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "proofid":
                            predicate = predicate.Or(p => p.proofid != null && Helper.Contains(p.proofid, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "startdate":
                            // Start and expiry dates are matched the same way as the sign-in and
                            // sign-out times, through their culture-formatted text.
                            predicate = predicate.Or(p => p.startdate.HasValue && Helper.Contains(p.startdate.Value.ToString(), filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "expirydate":
                            predicate = predicate.Or(p => p.expirydate.HasValue && Helper.Contains(p.expirydate.Value.ToString(), filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "address":
                            predicate = predicate.Or(p => p.address != null && Helper.Contains(p.address, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "country":
                            predicate = predicate.Or(p => p.country != null && Helper.Contains(p.country, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "state":
                            predicate = predicate.Or(p => p.state != null && Helper.Contains(p.state, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "city":
                            predicate = predicate.Or(p => p.city != null && Helper.Contains(p.city, filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                    }
                }
            }
            return predicate;
        }


        private void btnExport_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            // Exports the current grid list, which reflects any active search.
            if (_visitvmlist != null)
            {
                try
                {
                    // The collection is copied into a List because ExcelHelper's data type is
                    // List<visitvm>.
                    ExcelHelper<visitvm, List<visitvm>> excl = new ExcelHelper<visitvm, List<visitvm>> { dataToPrint = _visitvmlist.ToList() };
                    excl.GenerateReport();

                }
                catch
                {

                    // Any exception from building or generating the export ends up here and shows
                    // this message instead of propagating.
                    MessageBox.Show(LangHelper.ToLocal("Error Generating Export to Excel. Make sure Microsoft office is installed in your Workstation"), LangHelper.ToLocal("Error Export"));
                }
            }
        }
    }
}
