namespace MCore.Model
{
    /// <summary>
    /// 上传参数
    /// </summary>
    public class UploadParam
    {
    }
}
