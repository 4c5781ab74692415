/*
 * Treats a local directory as the cloud drive: Init stores that directory as the root, SignIn only
 * checks that it exists, and folder listing and creation work on paths combined with the root.
 * SetUploadFolder picks an existing subfolder as the target, and UploadFiles copies one file there
 * in chunks, raising the progress handler after each chunk. The OAuth-style members return empty
 * strings and do nothing, since no remote service is involved.
 */
using MCore.Model;
using MUploadCloudCommon.Event;
using MUploadCloudCommon.Impl;
using MUploadCloudCommon.Model;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LocalUpload
{
    /// <summary>
    /// 以本地文件夹为网盘的上传配置
    /// </summary>
    public class LocalFolderUpload : BaseUploadConfig
    {
        /// <summary>
        /// Drive folder set by Init; the listing, creation and upload-folder methods all combine
        /// their paths with it.
        /// </summary>
        private string root;
        /// <summary>
        /// Full path of the upload folder; it stays null until SetUploadFolder succeeds, and
        /// UploadFiles needs it set.
        /// </summary>
        private string target;

        /// <summary>
        /// 初始化配置，host 为网盘文件夹
        /// </summary>
        public override void Init(string host, string port, bool anonymousLogin, string username, string password)
        {
            root = host;
        }

        public override void Init(string appId, string appSecret) { }
        public override string SoftwareId() => "";
        public override string Scope() => "";
        public override string RedirectUrl() => "";
        public override string AuthorizeUrl() => "";
        public override string TokenUrl() => "";
        public override string APIUrl() => "";

        /// <summary>
        /// Signing in succeeds only when the root directory exists, so a wrong folder is caught
        /// here rather than on the first listing.
        /// </summary>
        public override Task<bool> SignIn() => Task.FromResult(Directory.Exists(root));
        public override Task<bool> SignOut() => Task.FromResult(true);

        public override Task<UserInfo> GetCurrentUserInfo()
        {
            return Task.FromResult(new UserInfo { Name = Environment.UserName, IsPersonType = true });
        }

        /// <summary>
        /// An empty relative path makes Path.Combine return the root itself, so the root folders
        /// are the root's direct subdirectories.
        /// </summary>
        public override Task<List<FolderInfo>> GetRootFolders() => GetFolderInfos("");

        public override Task<List<FolderInfo>> GetFolderInfos(string path)
        {
            return Task.FromResult(new DirectoryInfo(Path.Combine(root, path)).GetDirectories()
                .Select(d => new FolderInfo(d.Name, d.FullName) { UpdateTime = d.LastWriteTime }).ToList());
        }

        public override Task<bool> CreateFolder(string path, string folderName)
        {
            // CreateDirectory also succeeds when the folder already exists, so calling this twice
            // does not throw.
            Directory.CreateDirectory(Path.Combine(root, path, folderName));
            return Task.FromResult(true);
        }

        public override Task<bool> SetUploadFolder(string uploadFolder)
        {
            string folder = Path.Combine(root, uploadFolder);
            // A missing folder leaves the previous target unchanged.
            if (!Directory.Exists(folder))
            {
                return Task.FromResult(false);
            }
            target = folder;
            return Task.FromResult(true);
        }

        /// <summary>
        /// 分块复制文件到上传文件夹，每块后报告进度
        /// </summary>
        public override async Task UploadFiles(UploadParam uploadParam, CancellationTokenSource cancelToken)
        {
            string source = ((LocalUploadParam)uploadParam).FilePath;
            using (FileStream input = File.OpenRead(source))
            using (FileStream output = File.Create(Path.Combine(target, Path.GetFileName(source))))
            {
                byte[] buffer = new byte[64 * 1024];
                int read;
                while ((read = await input.ReadAsync(buffer, 0, buffer.Length, cancelToken.Token)) > 0)
                {
                    await output.WriteAsync(buffer, 0, read, cancelToken.Token);
                    // Position is read after each chunk, so a 150 KiB file reports 65536, 131072
                    // and 153600 of 153600 bytes; an empty file reports nothing.
                    OnUploadProcessingEventHandler?.Invoke(this, new UploadEventArgs { TotalSize = input.Length, UploadSize = input.Position });
                }
            }
        }
    }
}
