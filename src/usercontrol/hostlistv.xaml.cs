/*
 * Shows the active hosts in a grid and lets the user filter them by a keyword across chosen
 * fields, export the shown rows to Excel, and soft-delete a selected host or pass it on for
 * editing. GetHostList loads the rows from the database. The constructor, the search box and the
 * delete handler each replace _hostvmList with a fresh load and bind the grid to it. The selection
 * sets _hostvm, which the detail panel, Modify and Delete all read. Editing itself is left to
 * whoever handles ModifyHandler.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Data.Objects;
using nornelio.data;
using nornelio.viewmodel;
using nornelio.common;
using System.Linq.Expressions;

namespace nornelio.usercontrol
{
    public partial class hostlistv : UserControl
    {
        /// <summary>
        /// Raised by Modify with the selected host as ModifyObject; nothing is raised when no
        /// handler is attached.
        /// </summary>
        public event EventHandler<ModifyEventArgs<hostvm>> ModifyHandler;

        /// <summary>
        /// The rows currently bound to the grid, filtered or not; Export writes exactly these.
        /// </summary>
        private ObservableCollection<hostvm> _hostvmList;
        /// <summary>
        /// The grid's current selection, or null when nothing is selected.
        /// </summary>
        private hostvm _hostvm;

        public hostlistv()
        {
            InitializeComponent();
            // Rows are fetched here, but the grid receives them in hostview_Loaded, which binds
            // _hostvmList as it stands each time Loaded fires.
            _hostvmList = GetHostList();
            this.FlowDirection = Helper.FlowDirection();
        }

        private void hostview_Loaded(object sender, RoutedEventArgs e)
        {
            grdhost.ItemsSource = _hostvmList;
            // The search fields fill the combo box; buildPredicate later walks these same items to
            // find which ones are checked.
            cmbSearch.ItemsSource = Helper.HostSearchFields();
            grd1.ToLocal();
            modify.ToLocal();
            delete.ToLocal();
            grdhost.ToLocal();
        }

        private void grdHost_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _hostvm = grdhost.SelectedItem as hostvm;
            // The detail panel binds to the selected host, so a null selection empties it.
            hostdt.DataContext = _hostvm;
            // Modify and Delete are enabled only while a host is selected; a reload clears the
            // selection.
            btnDelete.IsEnabled = _hostvm != null;
            btnModify.IsEnabled = _hostvm != null;
        }

        /// <summary>
        /// Reads hosts with status "A" whose source is not "lf", newest doj first, and wraps each
        /// in a hostvm. Deleted hosts carry status "D", so they drop out here. Each call runs the
        /// database query again, and so does every keystroke in the search box.
        /// </summary>
        public static ObservableCollection<hostvm> GetHostList()
        {
            var _hostdetails = new ObservableCollection<hostvm>();
            var hosts = Helper.DBContext.hosts.Where(v => v.status == "A" && v.source != "lf").OrderByDescending(v => v.doj).ToList();
            hosts.ForEach(v => _hostdetails.Add(new hostvm(v)));
            return _hostdetails;
        }

        private void cmbSearch_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            var keyword = cmbSearch.Text;
            // An empty box shows every active host again.
            if (!String.IsNullOrEmpty(keyword))
            {
                var predicate = buildPredicate(keyword);
                // Each edit filters the full host set again, so removing characters widens the
                // result.
                var qResult = GetHostList().AsQueryable().Where(predicate);
                // The grid gets a new collection rather than having the old one edited in place.
                _hostvmList = new ObservableCollection<hostvm>(qResult.ToList());
                grdhost.ItemsSource = _hostvmList;
            }
            else
            {
                _hostvmList = GetHostList();//Display the All 
                grdhost.ItemsSource = _hostvmList;
            }
        }

        /// <summary>
        /// Joins one case-insensitive substring test per checked search field with Or, so a host
        /// matches when any checked field contains the keyword. For example, with givenname and
        /// city checked and the keyword "ab", a host whose city is "Cabo" matches. A field id not
        /// listed in the switch adds nothing.
        /// </summary>
        private Expression<Func<hostvm, bool>> buildPredicate(string filterVal)
        {
            var predicate = PredicateBuilder.False<hostvm>();
            foreach (SearchField searchField in cmbSearch.Items)
            {
                if (searchField.isselected)
                    switch (searchField.fieldid)
                    {
                        case "givenname":
                            // The null check comes first because the expression runs in memory
                            // over hostvm objects, where calling Contains on a null field would
                            // throw. The same guard is repeated in every case below.
                            predicate = predicate.Or(p => p.givenname != null && p.givenname.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "lastname":
                            predicate = predicate.Or(p => p.lastname != null && p.lastname.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "building":
                            predicate = predicate.Or(p => p.building != null && p.building.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "department":
                            predicate = predicate.Or(p => p.department != null && p.department.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "designation":
                            predicate = predicate.Or(p => p.designation != null && p.designation.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "location":
                            predicate = predicate.Or(p => p.location != null && p.location.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "plateno":
                            predicate = predicate.Or(p => p.plateno != null && p.plateno.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "type":
                            predicate = predicate.Or(p => p.type != null && p.type.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "model":
                            predicate = predicate.Or(p => p.model != null && p.model.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "parkingspace":
                            predicate = predicate.Or(p => p.parkingspace != null && p.parkingspace.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "address":
                            predicate = predicate.Or(p => p.address != null && p.address.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "country":
                            predicate = predicate.Or(p => p.country != null && p.country.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "state":
                            predicate = predicate.Or(p => p.state != null && p.state.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                        case "city":
                            predicate = predicate.Or(p => p.city != null && p.city.Contains(filterVal, StringComparison.InvariantCultureIgnoreCase));
                            break;
                    }
            }
            return predicate;
        }

        private void btnExport_Click_1(object sender, RoutedEventArgs e)
        {
            if (_hostvmList != null)
            {
                try
                {
                    // Exports the list currently shown, so an active search limits the spreadsheet
                    // to the filtered rows.
                    var report = new ExcelHelper<hostvm, List<hostvm>>() { dataToPrint = _hostvmList.ToList(), };
                    report.GenerateReport();
                }
                catch
                {
                    // Any failure during report generation, whatever its cause, ends in this one
                    // message.
                    MessageBox.Show(LangHelper.ToLocal("Error Generating Export to Excel. Make sure Microsoft office is installed in your Workstation"), LangHelper.ToLocal("Error Export"));
                }
            }
        }

        private void btnModify_Click(object sender, RoutedEventArgs e)
        {
            if (ModifyHandler != null)
            {
                // Passes the selection held in _hostvm; the button is enabled only while that is
                // non-null.
                ModifyHandler(sender, new ModifyEventArgs<hostvm>() { ModifyObject = _hostvm });
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(LangHelper.ToLocal("Selected Host will be deleted from the System. Are you sure?"), LangHelper.ToLocal("Delete Host"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The query lambda reads this local copy of the selection.
                var hostvm = _hostvm;
                var host = Helper.DBContext.hosts.Where(emp => emp.oid == hostvm.oid).FirstOrDefault();
                // Deletion is a status change to "D" with an audit stamp, not a row removal.
                host.status = "D";
                host.modifiedat = DateTime.Now;
                // The modifier is the oid of the host record stored under "LoggedInUser".
                host.modifiedbyoid = Cons.GetValue<host>("LoggedInUser").oid;
                Helper.DBContext.SaveChanges(SaveOptions.AcceptAllChangesAfterSave);
                // Reloading drops the deleted host from the grid.
                _hostvmList = GetHostList();
                grdhost.ItemsSource = _hostvmList;
            }
        }
    }
}
