/// <summary>
/// Outcomes of a constellation change: success is zero, the others are refusal reasons.
/// </summary>
internal enum ChangeConstellationResult
{
    CHANGECONSTELLATION_SUCCESS,				// 成功
    CHANGECONSTELLATION_INVALID_BIRTHDAY,		// 无效生日
    CHANGECONSTELLATION_IS_SAME,				// 相同
    CHANGECONSTELLATION_CANNOT_CHANGE,			// 不可更换
};
