public class PlayerAttr
{
    public ushort Level;
}
