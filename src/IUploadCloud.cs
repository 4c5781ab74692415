using MCore.Model;
using System.Threading;
using System.Threading.Tasks;

namespace MUploadCloudCommon
{
    /// <summary>
    /// 上传接口，定义上传文件的方法
    /// </summary>
    public interface IUploadCloud
    {

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="uploadParam">上传参数</param>
        /// <param name="cancelToken">取消令牌</param>
        /// <returns>返回一个task</returns>
        Task UploadFiles(UploadParam uploadParam, CancellationTokenSource cancelToken);
    }
}
