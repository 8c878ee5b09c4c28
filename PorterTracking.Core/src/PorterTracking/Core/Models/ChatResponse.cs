/*
 * Chat item for messages not from the device; GetChatType returns RESPONSE_OBJECT (1).
 */
using System.Xml.Serialization;

namespace PorterTracking.Core.Models
{
    public class ChatResponse:ChatObjectBase
    {
        public override int GetChatType()
        {
            return RESPONSE_OBJECT;
        }

       
    }

}
