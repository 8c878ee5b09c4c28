/*
 * Chat item for device-sent text; GetChatType returns INPUT_OBJECT (0).
 */
using System.Xml.Serialization;

namespace PorterTracking.Core.Models
{
    public class ChatInput:ChatObjectBase
    {
        public override int GetChatType()
        {
            return INPUT_OBJECT;
        }

       
    }
}
