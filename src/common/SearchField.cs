namespace nornelio.common
{
    /// <summary>
    /// One field the list screens can search. The search combo box ticks isselected through its
    /// check boxes, and buildPredicate switches on fieldid.
    /// </summary>
    public class SearchField
    {
        /// <summary>
        /// Every field starts ticked, so typing searches all of them until some are unticked.
        /// </summary>
        public SearchField(string fieldid)
        {
            this.fieldid = fieldid;
            this.isselected = true;
        }

        public string fieldid { get; set; }
        public bool isselected { get; set; }
    }
}
