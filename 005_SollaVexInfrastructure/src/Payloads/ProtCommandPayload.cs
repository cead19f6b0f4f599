/*
 * Carries a numeric `Id` and a `Command` string as public fields.
 */
namespace SollaVex.Infrastructure.Payloads
{
    public class ProtCommandPayload
    {
        public int Id;
        public string Command;
    }
}
