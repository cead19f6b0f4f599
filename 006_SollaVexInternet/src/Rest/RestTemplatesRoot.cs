/*
 * Wrapper for the templates reply; GetTemplates returns templates only when status is "ok".
 */
using System.Collections.Generic;

namespace SollaVex.Internet.Rest
{
    public class RestTemplatesRoot
    {
        public List<RestTemplate> templates { get; set; }
        public string status { get; set; }
    }
}
