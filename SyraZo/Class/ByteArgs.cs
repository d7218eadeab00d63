using System;

namespace SyraZo.Class
{
    // Receives the bytes while downloading the update from the internet
    public class ByteArgs : EventArgs
    {
        /// <summary>
        /// Counts are int, so sizes above int.MaxValue bytes cannot be held.
        /// </summary>
        public int Downloaded { get; set; } // Show downloaded bytes
        public int Total { get; set; }      // Show available bytes
    }
}
