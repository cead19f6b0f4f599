/*
 * Version reply whose dotted version string is turned into a System.Version made of major, minor
 * and build parts.
 */
using System;

namespace SollaVex.Internet.Rest
{
    public class RestVersion
    {
        public string version { get; set; }
        public string app { get; set; }
        public string status { get; set; }
        public string error_description { get; set; }

        /// <summary>
        /// Needs at least three dot-separated parts; fewer parts, or a null version, give 0.0.0. A
        /// non-numeric part becomes 0, so "2.x.7.9" yields 2.0.7 and the fourth part is ignored. A
        /// negative part such as "-1.2.3" makes the Version constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Version GetVersion()
        {
            var major = 0;
            var minor = 0;
            var build = 0;

            if (this.version != null)
            {
                var v = this.version.Split('.');

                if (v.Length > 2)
                {
                    major = int.TryParse(v[0], out major) ? major : 0;
                    minor = int.TryParse(v[1], out minor) ? minor : 0;
                    build = int.TryParse(v[2], out build) ? build : 0;

                }
            }

            return new Version(major, minor, build);
        }
    }
}
