/*
 * Base for chat list items. ChatInput, ChatResponse, ChatAction and ChatInfo each return one of
 * the four constants from GetChatType and share Id, Text and the system-generated flag.
 */
namespace PorterTracking.Core.Models
{
    public abstract class ChatObjectBase
    {
        public const int INPUT_OBJECT = 0;
        public const int RESPONSE_OBJECT = 1;
        public const int ACTION_OBJECT = 2;
        public const int ACTION_INFO = 3;
        public abstract int GetChatType();
        public long Id { get; set; } 
        public string Text { get; set; }
        public bool IsSystemGenerated { get; set; }
    }
}
