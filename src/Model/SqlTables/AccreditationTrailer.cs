using System;

namespace Manager.Model.SqlTables
{
    /// <summary>
    /// A trailer that a carrier sent in for accreditation (table accreditation_trailers).
    /// </summary>
    public class AccreditationTrailer
    {
        public int Id { get; set; }
        public string Plate { get; set; }
        public int Tonnage { get; set; }
        public int Document { get; set; }
        public string DocNumber { get; set; }
        public bool Confirm { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}
