/// <summary>
/// Amusement event kinds, with None as the zero default value.
/// </summary>
public enum AmusementEvent
{
    None,
    MerryGoRound,
    ExtraExp,
    PushSwing,
    UnderseaBoat,
}
