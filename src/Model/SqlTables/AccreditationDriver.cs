using System;

namespace Manager.Model.SqlTables
{
    /// <summary>
    /// A driver that a carrier sent in for accreditation (table accreditation_drivers).
    /// </summary>
    public class AccreditationDriver
    {
        public int Id { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string MiddleName { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string DocNumber { get; set; }
        public bool Confirm { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}
