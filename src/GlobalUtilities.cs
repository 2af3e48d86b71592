using System;

namespace NGSolutionGlobals
{
    /// <summary>
    /// Small helpers shared across the library.
    /// </summary>
    public static class GlobalUtilities
    {
        /// <summary>
        /// True on a 64-bit operating system; NGAppUpdateManifest keeps the "x64" files then,
        /// otherwise the "x86" ones.
        /// </summary>
        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}
