/*
 * Describes a folder by name and drive id, both set by the constructor, with size and update time
 * left for callers to assign.
 */
using System;

namespace MUploadCloudCommon.Model
{
    public class FolderInfo
    {
        public FolderInfo(string name, string driveId)
        {
            this.Name = name;
            this.DriveId = driveId;
        }
        public string DriveId { get; set; }
        public string Name { get; set; }

        public long Size { get; set; }

        public DateTime UpdateTime { get; set; }

    }
}
