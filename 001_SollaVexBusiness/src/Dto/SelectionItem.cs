/*
 * Pairs an integer id with display text and has no behavior.
 */
namespace SollaVex.Business.Dto
{
    public class SelectionItem
    {
        public int Id { get; set; }

        public string Description { get; set; }
    }
}
