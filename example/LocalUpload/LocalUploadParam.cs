using MCore.Model;

namespace LocalUpload
{
    /// <summary>
    /// 本地上传参数
    /// </summary>
    public class LocalUploadParam : UploadParam
    {
        /// <summary>
        /// 要上传的文件路径
        /// </summary>
        public string FilePath { get; set; }
    }
}
