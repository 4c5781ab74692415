/*
 * Carries a user's name, email, id and person-type flag, all settable after construction.
 */
namespace MUploadCloudCommon.Model
{
    public class UserInfo
    {
        public string Name { get; set; }

        public string Email { get; set; }

        public string UserId { get; set; }
        public bool IsPersonType { get; set; }
    }
}
