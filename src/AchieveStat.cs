/// <summary>
/// Three achievement states; the zero default value is eNumUnComplete.
/// </summary>
internal enum AchieveStat
{
    eNumUnComplete,
    eNumComplete,
    eNumGetReward
}
