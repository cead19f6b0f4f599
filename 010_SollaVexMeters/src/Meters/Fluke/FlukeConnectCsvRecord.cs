/*
 * Holds one row of a Fluke Connect CSV export and derives numeric ids that place the row in a
 * three-level hierarchy, with a test number below the third level.
 */
namespace SollaVex.Meters.Meters.Fluke
{
    public class FlukeConnectCsvRecord
    {
        private string _asset;
        public long Id { get; set; }
        public long ParentId { get; set; }
        public long TestId {  get; set; }
        public string CapturedDate { get; set; }
        public int LevelA { get; set; }
        public string DescriptionLevelA { get; set; }
        public int LevelB { get; set; }
        public string DescriptionLevelB { get; set; }
        public int LevelC { get; set; }
        public string DescriptionLevelC { get; set; }
        public string TestFunction { get; set; }
        public string Configuration { get; set; }
        public string PrimaryReading {  get; set; }
        public string SubReading1 { get; set; }
        public string SubReading2 { get; set; }
        public string SubReading3 { get; set; }
        public string SubReading4 { get; set; }
        public string SubReading5 { get; set; }
        public string SubReading6 { get; set; }
        public string Notes {  get; set; }
        public string Asset
        {
            get { return _asset; }
            // Values starting with "Unassigned" or "Nieprzypis" are ignored, so the previous value
            // is kept; that value is null unless something was stored before. A null value is
            // always stored.
            set
            {
                if (value is null)
                {
                    _asset = value;
                }
                else if (!(value.StartsWith("Unassigned") || value.StartsWith("Nieprzypis")))
                {
                    _asset = value;
                }
            }
        }
        public string WorkOrder { get; set; }
        public string UserID { get; set; }
        public string ModelNumber {  get; set; }
        public string ToolName { get; set; }
        public string SerialNumber { get; set; }

        /// <summary>
        /// Packs the levels into base-10000 slots. Example: LevelA 1, LevelB 2 and LevelC 3 give
        /// ParentId 100020003, and TestId 5 then gives Id 1000200030005. Rows that share all three
        /// levels share a ParentId. A level or TestId of 10000 or more spills into the next slot.
        /// </summary>
        public void UpdateId()
        {
            long id = (long)LevelA;
            id = (id * 10000) + LevelB;
            id = (id * 10000) + LevelC;
            ParentId = id;


            id = (id * 10000) + TestId;
            Id = id;
        }
    }
}
