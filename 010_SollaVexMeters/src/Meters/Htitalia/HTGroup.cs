/*
 * Holds a named group with a numeric id and a nesting level.
 */
namespace SollaVex.Meters.Meters.Htitalia
{
    public class HTGroup
    {
        public int Id { get; set; }
        public int Level { get; set; }
        public string Name { get; set; }
    }

}
