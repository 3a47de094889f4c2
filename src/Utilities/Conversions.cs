using System;

namespace ServerInfo.Utilities
{
    class Conversions
    {
        /// <summary>
        /// Convert a version value to a string, returning an empty string
        /// when the value is null.
        /// </summary>
        /// <param name="ver">A value of type <see cref="Version"/></param>
        /// <param name="level">A value indicating the depth of the version</param>
        /// <returns>The version as a string, or an empty string for a null value.</returns>
        internal static string version2string(Version ver, int level = 4)
        {
            // A null version throws on ToString and is caught here, so callers get "" instead of
            // an exception; level is not used.
            try
            {
                return ver.ToString();
            }
            catch (NullReferenceException)
            {
                return "";
            }
        }
    }
}
