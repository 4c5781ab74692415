/*
 * Test double whose UploadFiles raises the progress handler once per entry in Reports, in list
 * order, and completes synchronously, so tests can drive the event without any file or network.
 * Every other member throws NotSupportedException, so a test fails loudly if it reaches anything
 * besides UploadFiles.
 */
using MCore.Model;
using MUploadCloudCommon.Event;
using MUploadCloudCommon.Impl;
using MUploadCloudCommon.Model;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MUploadCloudCommon.Tests
{
    /// <summary>
    /// 测试用上传配置：UploadFiles 依次报告给定的进度，其余成员不支持
    /// </summary>
    public class ReportingUpload : BaseUploadConfig
    {
        /// <summary>
        /// 要报告的进度
        /// </summary>
        public List<UploadEventArgs> Reports = new List<UploadEventArgs>();

        /// <summary>
        /// The upload parameter and cancellation token are ignored, and an empty Reports list
        /// raises no event.
        /// </summary>
        public override Task UploadFiles(UploadParam uploadParam, CancellationTokenSource cancelToken)
        {
            foreach (UploadEventArgs args in Reports)
            {
                // The null-conditional call skips raising when no handler is subscribed, which
                // happens once the tests remove every handler.
                OnUploadProcessingEventHandler?.Invoke(this, args);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Unused members throw instead of returning defaults, so an accidental call cannot pass
        /// silently.
        /// </summary>
        public override void Init(string host, string port, bool anonymousLogin, string username, string password) => throw new NotSupportedException();
        public override void Init(string appId, string appSecret) => throw new NotSupportedException();
        public override string SoftwareId() => throw new NotSupportedException();
        public override string Scope() => throw new NotSupportedException();
        public override string RedirectUrl() => throw new NotSupportedException();
        public override string AuthorizeUrl() => throw new NotSupportedException();
        public override string TokenUrl() => throw new NotSupportedException();
        public override string APIUrl() => throw new NotSupportedException();
        public override Task<bool> SignOut() => throw new NotSupportedException();
        public override Task<bool> SignIn() => throw new NotSupportedException();
        public override Task<UserInfo> GetCurrentUserInfo() => throw new NotSupportedException();
        public override Task<List<FolderInfo>> GetRootFolders() => throw new NotSupportedException();
        public override Task<bool> SetUploadFolder(string uploadFolder) => throw new NotSupportedException();
        public override Task<List<FolderInfo>> GetFolderInfos(string path) => throw new NotSupportedException();
        public override Task<bool> CreateFolder(string path, string folderName) => throw new NotSupportedException();
    }
}
