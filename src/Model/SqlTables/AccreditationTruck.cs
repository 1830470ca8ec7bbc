using System;

namespace Manager.Model.SqlTables
{
    /// <summary>
    /// A truck that a carrier sent in for accreditation (table accreditation_trucks).
    /// </summary>
    public class AccreditationTruck
    {
        public int Id { get; set; }
        public string Plate { get; set; }
        public string Brand { get; set; }
        public int Tonnage { get; set; }
        public int TrailerType { get; set; }
        public int Document { get; set; }
        public string DocNumber { get; set; }
        public bool Confirm { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}
