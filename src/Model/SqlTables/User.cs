namespace Manager.Model.SqlTables
{
    /// <summary>
    /// A carrier's user who sends records in for accreditation (table users).
    /// </summary>
    public class User
    {
        public string FullName { get; set; }
        public string UserName { get; set; }
    }
}
