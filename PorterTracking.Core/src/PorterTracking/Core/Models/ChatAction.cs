/*
 * Chat item whose GetChatType returns ACTION_OBJECT (2).
 */
namespace PorterTracking.Core.Models
{
    public class ChatAction:ChatObjectBase
    {
        public override int GetChatType()
        {
            return ACTION_OBJECT;
        }
    }
}
