public enum EWelfareType
{
    Checkin,
    WelfareTypeMax,
}

/// <summary>
/// A welfare: whether it is open, and whether it has something to take.
/// </summary>
public interface IWelfare
{
    bool IsOpening();
    bool GetState();
}
