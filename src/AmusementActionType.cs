/// <summary>
/// Action kinds for amusement devices, poses and time eggs; None is zero.
/// </summary>
public enum AmusementActionType
{
	None,
	UseDevice,
	LeaveDevice,
	InviteDevice,
	RequestDevice,
	ResponseDevice,
	Pose,
	StopPose,
	GetTimeEggGiftList,
	CommitTimeEggInfo,
	CreateTimeEgg,
	OpenTimeEgg
}
