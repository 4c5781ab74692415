/*
 * Console example that drives the local folder provider in the order it needs: Init with the drive
 * folder from the first argument, SignIn, create and select an uploads subfolder, upload each
 * remaining argument while printing progress, then list the root folders.
 */
using MUploadCloudCommon.Event;
using MUploadCloudCommon.Model;

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LocalUpload
{
    /// <summary>
    /// 示例：把命令行给出的文件上传到本地文件夹网盘
    /// </summary>
    public class Program
    {
        /// <summary>
        /// 参数：网盘文件夹，要上传的文件...
        /// </summary>
        public static async Task<int> Main(string[] args)
        {
            var cloud = new LocalFolderUpload();
            // This provider uses only the host argument, so the login fields stay empty.
            cloud.Init(args[0], "", true, "", "");
            if (!await cloud.SignIn())
            {
                Console.WriteLine("The folder " + args[0] + " doesn't exist.");
                return 1;
            }
            Console.WriteLine("User: " + (await cloud.GetCurrentUserInfo()).Name);
            // The uploads folder must exist before SetUploadFolder, which refuses missing folders.
            await cloud.CreateFolder("", "uploads");
            await cloud.SetUploadFolder("uploads");

            // Integer percentage: 50 of 200 bytes gives 50 * 100 / 200 = 25.
            UploadProcessing progress = (sender, e) => Console.WriteLine($"  {e.UploadSize * 100 / e.TotalSize:F0}%");
            cloud.UploadProcessingEventHandler += progress;
            var cancel = new CancellationTokenSource();
            foreach (string file in args.Skip(1))
            {
                Console.WriteLine("Uploading " + file);
                await cloud.UploadFiles(new LocalUploadParam { FilePath = file }, cancel);
            }
            cloud.UploadProcessingEventHandler -= progress;

            Console.WriteLine("Root folders:");
            foreach (FolderInfo folder in await cloud.GetRootFolders())
            {
                Console.WriteLine("  " + folder.Name + "  " + folder.UpdateTime);
            }
            return 0;
        }
    }
}
