/// <summary>
/// A welfare entry whose open and reward states are two public flags, both false at start.
/// </summary>
public class Welfare : IWelfare
{
    public bool m_IsOpen = false;
    public bool m_HasReward = false;

    public bool IsOpening()
    {
        return m_IsOpen;
    }

    public bool GetState()
    {
        return m_HasReward;
    }
}
