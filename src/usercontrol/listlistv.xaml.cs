/*
 * Shows the active list entries of one type in a grid, and lets the user search them, export them
 * to Excel, ask for an edit of the selected entry, or soft-delete it. GetListByFilterType is the
 * only loader. The constructor, the cleared search box and the post-delete reload each rebuild
 * _listvmlist from the database and rebind the grid. Selecting a row stores it in _listvm, and
 * Modify hands it to ModifyHandler subscribers, which do the actual editing. Export writes
 * whatever _listvmlist currently holds, so a filtered grid exports only the filtered rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using nornelio.viewmodel;
using nornelio.common;
using System.Collections.ObjectModel;

namespace nornelio.usercontrol
{
    /// <summary>
    /// Interaction logic for listlistv.xaml
    /// </summary>
    public partial class listlistv : UserControl
    {
        /// <summary>
        /// The rows bound to the grid. Search and delete replace the collection rather than
        /// changing it in place, and export reads from it.
        /// </summary>
        private ObservableCollection<listvm> _listvmlist;
        private listvm _listvm = null;
        /// <summary>
        /// The type value that every query filters on. It is also used as the header of the second
        /// grid column.
        /// </summary>
        private string _listType = "";
        /// <summary>
        /// Raised by Modify with the selected entry. This control reloads nothing after raising it.
        /// </summary>
        public event EventHandler<ModifyEventArgs<listvm>> ModifyHandler;

        public listlistv(string listType)
        {
            InitializeComponent();
            this._listType = listType;
            // The rows are loaded here but bound to the grid only in the Loaded handler.
            this._listvmlist = GetListByFilterType(listType);
            FlowDirection = Helper.FlowDirection();
        }

        private void listlistv_Loaded(object sender, RoutedEventArgs e)
        {
            grdList.ItemsSource = _listvmlist;
            // This assumes the grid defines at least two columns. Index 1 is the second column.
            grdList.Columns[1].Header = _listType;
            grd1.ToLocal();
            grdList.ToLocal();
            modify.ToLocal();
            delete.ToLocal();
        }
        #region control events
        private void grdList_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // The selection is kept for btnModify_Click and is null when the selection is cleared,
            // which disables Modify and Delete.
            _listvm = grdList.SelectedItem as listvm;
            btnModify.IsEnabled = _listvm != null;
            btnDelete.IsEnabled = _listvm != null;
        }
        
        private void txtSearch_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            // Trimming makes whitespace-only text count as empty, which restores the full list.
            var filter = txtSearch.Text.Trim();
            if (!string.IsNullOrEmpty(filter))
            {
                // The search queries the database again instead of narrowing the current rows. It
                // matches a case-insensitive substring of either type or value, so "ab" matches a
                // value of "Cab".
                var filtered = GetListByFilterType(_listType).Where(l => l.type.IndexOf(filter, StringComparison.InvariantCultureIgnoreCase) >= 0
                       || l.value.IndexOf(filter, StringComparison.InvariantCultureIgnoreCase) >= 0);
                this._listvmlist = new ObservableCollection<listvm>(filtered.ToList());
                grdList.ItemsSource = _listvmlist;
            }
            else
            {
                this._listvmlist = GetListByFilterType(_listType);
                grdList.ItemsSource = _listvmlist;
            }
        }
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            if (_listvmlist != null)
            {
                try
                {
                    ExcelHelper<listvm, List<listvm>> xlReport = new ExcelHelper<listvm, List<listvm>>();
                    // Exports a list copy of the rows shown at the moment of the click.
                    xlReport.dataToPrint = _listvmlist.ToList();
                    xlReport.GenerateReport();
                }
                catch
                {
                    
                    // Any exception from building the report ends up here. The user sees a
                    // localized message that names Office as the likely cause.
                    MessageBox.Show("Error Generating Export to Excel. Make sure Microsoft office is installed in your Workstation".ToLocal(),"Error Export".ToLocal());
                }
            }
        }
        private void btnModify_Click(object sender, RoutedEventArgs e)
        {
            // If nothing has subscribed, the click does nothing.
            if (ModifyHandler != null)
            {
                ModifyHandler(sender, new ModifyEventArgs<listvm> { ModifyObject = _listvm });
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Selected List Item will be deleted from the System. Are you sure?".ToLocal(), "Delete List Item".ToLocal(),
                MessageBoxButton.YesNo,MessageBoxImage.Question)== MessageBoxResult.Yes)
            {
                // The selection is read again from the grid here. The method returns silently if
                // nothing is selected or if the row's oid is no longer in the database.
                var model = grdList.SelectedItem as listvm;
                if (model == null) return;
                var updatedlist = Helper.DBContext.lists.Where(lst => lst.oid == model.oid).FirstOrDefault();
                if (updatedlist == null) return;
                // This is a soft delete. GetListByFilterType returns only status "A", so the
                // reload below drops the row from the grid.
                updatedlist.status = "D";
                Helper.DBContext.SaveChanges();
                // The reload ignores the search box, so the grid shows every active entry of this
                // type even while filter text is still typed in.
                this._listvmlist = GetListByFilterType(_listType);
                grdList.ItemsSource = _listvmlist;
            }
        }

         /// <summary>
         /// Builds a new collection on each call from rows with status "A" and the given type,
         /// newest createdat first. If nothing matches, the collection is empty. It is public and
         /// static, so other code can get the same list.
         /// </summary>
         public static ObservableCollection<listvm> GetListByFilterType(string listType)
         {
            ObservableCollection<listvm> _listdetails = new ObservableCollection<listvm>();

            var lst = (from v in Helper.DBContext.lists
                       where v.status == "A" && v.type == listType
                       orderby v.createdat descending
                       select v).ToList();

            if(lst != null)
            {
                lst.ForEach(v => { _listdetails.Add(new listvm(v)); });
            }
             return _listdetails;
         }
        #endregion
    }
}
