/*
 * Serializable record of one file's size in bytes, full path and last write time, used for each
 * entry in the server's XML replies.
 */
using System;

namespace JalleLix
{
    public class adcFileInfo
    {
        public long Size;
        public string FileName;
        public DateTime Date;
    }
}
