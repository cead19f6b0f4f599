using System;

namespace SollaVex.Business.Core
{
    /// <summary>
    /// alarm
    /// </summary>
    public class Alarm
    {
        /// <summary>
        /// Typ Alarmu - data kolejnych oglądzin/przeglądu, data ważności certyfikatu, data up. kalibracji
        /// </summary>
        public string AlarmType { get; set; }
        /// <summary>
        /// A due-date reminder built from a report, joined with its customer and object
        /// descriptions for display.
        /// </summary>
        public int Id { get; set; }
        public int ProtId { get; set; }
        public string ProtNumber { get; set; }
        public DateTime DateProt { get; set; }
        /// <summary>
        /// The due date the reminder is about; DateProt is the date of the report it comes from.
        /// </summary>
        public DateTime DateNext { get; set; }
        /// <summary>
        /// Text for the kind of date in DateNext, shown beside it.
        /// </summary>
        public string DateDescription { get; set; }
        public int CustomerId { get; set; }
        /// <summary>
        /// Nazwa podstawowa + adres, NIP
        /// </summary>
        public string CustomerDescription { get; set; }
        public int ObjectId { get; set; }
        /// <summary>
        /// numer w zakładzie + warsztat/budynek
        /// </summary>
        public string ObjectDescription { get; set; }
        /// <summary>
        /// ulica, miejscowość
        /// </summary>
        public string ObjectAddress { get; set; }
    }
}
