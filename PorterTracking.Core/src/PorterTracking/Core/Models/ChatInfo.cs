/*
 * Chat item whose GetChatType returns ACTION_INFO (3).
 */
namespace PorterTracking.Core.Models
{
    public class ChatInfo : ChatObjectBase
    {
        public override int GetChatType()
        {
            return ACTION_INFO;

        }
    }
}
