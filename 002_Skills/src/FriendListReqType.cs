/// <summary>
/// Kind of friend list request. GotInvited is 0 and HeartReq is 1, since no values are set
/// explicitly.
/// </summary>
public enum FriendListReqType
{
	GotInvited,
	HeartReq,
}
