/// <summary>
/// Identity statuses; OK is 0, so it is the default value.
/// </summary>
public enum IdentityStatusEnum
{
	OK,
	READY_TO_LINK,
	MULTIPLE_IDENTITIES,
	ERROR
}
