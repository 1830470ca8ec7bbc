namespace Manager.Model
{
    /// <summary>
    /// One row of any list of the main window: the record's id and the three texts it shows.
    /// </summary>
    public class TableModel
    {
        public int Index { get; set; }
        public string Column1 { get; set; }
        public string Column2 { get; set; }
        public string Column3 { get; set; }
    }
}
