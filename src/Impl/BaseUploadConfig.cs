using MCore.Model;
using MUploadCloudCommon;
using MUploadCloudCommon.Event;
using MUploadCloudCommon.Model;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MUploadCloudCommon.Impl
{
    /// <summary>
    /// 网盘上传配置
    /// </summary>
    public abstract class BaseUploadConfig : IUploadCloud
    {


        /// <summary>
        /// 上传进度回调
        /// </summary>
        public UploadProcessing OnUploadProcessingEventHandler;
        /// <summary>
        /// Handlers added here are stored in the public OnUploadProcessingEventHandler field, so
        /// subclasses raise progress by invoking that field, which is null while nobody is
        /// subscribed.
        /// </summary>
        public event UploadProcessing UploadProcessingEventHandler
        {

            add { lock (this) { OnUploadProcessingEventHandler += value; } }
            remove { lock (this) { OnUploadProcessingEventHandler -= value; } }

        }

        /// <summary>
        /// 初始化配置
        /// </summary>
        /// <param name="host">主机地址</param>
        /// <param name="port">端口</param>
        /// <param name="anonymousLogin">是否匿名登录</param>
        /// <param name="username">用户名</param>
        /// <param name="password">密码</param>
        public abstract void Init(string host, string port, bool anonymousLogin, string username, string password);
        /// <summary>
        /// 初始化配置
        /// </summary>
        /// <param name="appId">应用id</param>
        /// <param name="appSecret">应用密钥</param>
        public abstract void Init(string appId, string appSecret);
        /// <summary>
        /// 获取应用标识
        /// </summary>
        /// <returns>返回应用标识字符串</returns>
        public abstract string SoftwareId();
        /// <summary>
        /// 获取scope
        /// </summary>
        /// <returns>返回scope字符串</returns>
        public abstract string Scope();
        /// <summary>
        /// 获取重定向地址
        /// </summary>
        /// <returns>返回重定向地址字符串</returns>
        public abstract string RedirectUrl();
        /// <summary>
        /// 获取授权地址
        /// </summary>
        /// <returns>返回授权地址字符串</returns>
        public abstract string AuthorizeUrl();
        /// <summary>
        /// 获取令牌地址
        /// </summary>
        /// <returns>返回令牌地址字符串</returns>
        public abstract string TokenUrl();
        /// <summary>
        /// 获取api地址
        /// </summary>
        /// <returns>返回api地址字符串</returns>
        public abstract string APIUrl();

        /// <summary>
        /// 登出
        /// </summary>
        /// <returns>是否成功</returns>
        public abstract Task<bool> SignOut();

        /// <summary>
        /// 登录
        /// </summary>
        /// <returns>是否成功</returns>
        public abstract Task<bool> SignIn();

        /// <summary>
        /// 获取当前登录用户信息
        /// </summary>
        /// <returns>返回用户信息对象</returns>
        public abstract Task<UserInfo> GetCurrentUserInfo();

        /// <summary>
        /// 获取根目录下的所有文件夹
        /// </summary>
        /// <returns>返回文件夹列表</returns>
        public abstract Task<List<FolderInfo>> GetRootFolders();

        /// <summary>
        /// 设置上传文件夹
        /// </summary>
        /// <param name="uploadFolder">上传文件夹路径</param>
        /// <returns>是否成功</returns>
        public abstract Task<bool> SetUploadFolder(string uploadFolder);

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="uploadParam">上传参数</param>
        /// <param name="cancelToken">取消令牌</param>
        /// <returns>上传任务</returns>
        public abstract Task UploadFiles(UploadParam uploadParam, CancellationTokenSource cancelToken);

        /// <summary>
        /// 获取指定路径下的所有文件夹
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>返回文件夹列表</returns>
        public abstract Task<List<FolderInfo>> GetFolderInfos(string path);

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="folderName">文件夹名称</param>
        /// <returns>是否成功</returns>
        public abstract Task<bool> CreateFolder(string path, string folderName);
    }
}

namespace MUploadCloudCommon.Event
{
    /// <summary>
    /// Progress signature: the sender as obj, with cumulative uploaded and total sizes in args.
    /// </summary>
    public delegate void UploadProcessing(object obj, UploadEventArgs args);
    /// <summary>
    /// Carries upload progress; e.g. TotalSize 200 and UploadSize 50 means a quarter has been sent.
    /// </summary>
    public class UploadEventArgs : EventArgs
    {
        /// <summary>
        /// Both sizes are doubles, so a fraction is UploadSize / TotalSize; with TotalSize at zero
        /// that gives NaN or infinity rather than throwing.
        /// </summary>
        public double TotalSize { get; set; }
        public double UploadSize { get; set; }
    }
}
