/// <summary>
/// A player in the world; MainPlayer is the one this client plays.
/// </summary>
public class NewPlayer
{
    public static NewPlayer MainPlayer = null;

    public PlayerAttr RoleAttr = new PlayerAttr();
}
