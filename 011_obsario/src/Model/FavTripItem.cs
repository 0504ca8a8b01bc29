using System;

namespace obsario.Model
{
    /// <summary>
    /// A favourite trip as listed on the screens (a copy of FavTripModel's fields).
    /// </summary>
    public class FavTripItem : obsarioModel
    {
        public string Arrival { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? Deleted { get; set; }
        public string Departure { get; set; }
        public decimal Distance { get; set; }
        public string DocumentID { get; set; }
        public int ID { get; set; }
        public DateTime? LastModificationDate { get; set; }
        public string Name { get; set; }
        public byte? Source { get; set; }
        public string UniqueID { get; set; }
        public int UserID { get; set; }
    }
}
