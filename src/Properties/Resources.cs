using System.IO;
using System.Reflection;

namespace ServerInfo.Properties
{
    /// <summary>
    /// Files the exe carries as embedded resources.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The bytes of ServerStatus.ps1, the script the Server Interface button runs.
        /// </summary>
        internal static byte[] ServerStatusPS
        {
            get
            {
                using (Stream myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ServerStatus.ps1"))
                using (MemoryStream myBytes = new MemoryStream())
                {
                    myStream.CopyTo(myBytes);
                    return myBytes.ToArray();
                }
            }
        }
    }
}
