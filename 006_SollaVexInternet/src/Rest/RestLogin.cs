/*
 * Login reply; Login accepts it only when status is "ok" and userid parses to a positive integer.
 */
namespace SollaVex.Internet.Rest
{
    public class RestLogin
    {
        public string status { get; set; }
        public string userid { get; set; }
        public string username { get; set; }
    }
}
