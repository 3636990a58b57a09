/// <summary>
/// Declares an empty class with no fields or methods at all.
/// </summary>
public class ChatBubble
{
}
