/// <summary>
/// A checkbox the game can also set itself: CheckedInstantly sets it at once and tells no one,
/// CheckedGradually sets it with its transition, as a click does.
/// </summary>
public class UICheckboxExtern : UICheckbox
{
    public bool CheckedInstantly
    {
        set { mChecked = value; }
    }

    public bool CheckedGradually
    {
        set { isChecked = value; }
    }
}
