/*
 * Groups unsigned error codes by category. Each category has a base value, and its codes are small
 * offsets from that base, so the high part identifies the category and the low part the failure.
 * Success is the only zero code.
 */
using System;

class XDoraError
{
    public const UInt32 Success                 = 0;
    /// <summary>
    /// General failures are 0x10000000 plus a sequence number, so DBError is 0x1000000A and
    /// DifferentDeviceId is 0x1000000F.
    /// </summary>
    public const UInt32 PlatformError           = 0x10000000 + 1;
    public const UInt32 CheckPayload            = 0x10000000 + 2;
    public const UInt32 GenerarError            = 0x10000000 + 3;
    public const UInt32 InvalidRequest          = 0x10000000 + 4;
    public const UInt32 UnknownPacket           = 0x10000000 + 5;
    public const UInt32 PacketProcess           = 0x10000000 + 6;
    public const UInt32 SILOSAuth               = 0x10000000 + 7;
    public const UInt32 LCSAuth                 = 0x10000000 + 8;
    public const UInt32 GSSDKRequest            = 0x10000000 + 9;
    public const UInt32 DBError                 = 0x10000000 + 10;
    public const UInt32 RequiredRestore         = 0x10000000 + 11;
    public const UInt32 KickbySelf              = 0x10000000 + 12;
    public const UInt32 InvalidAge              = 0x10000000 + 13;
    public const UInt32 ServicePause            = 0x10000000 + 14;
    public const UInt32 DifferentDeviceId       = 0x10000000 + 15; //Device ID contains different values.

    /// <summary>
    /// INVITE holds the invite base itself, so IV_TimeoutInvite works out to 0x10002005. Invite
    /// offsets must stay below 0x1000 or they would reach R_SHOP.
    /// </summary>
    public const UInt32 INVITE = 0x10002000;
    public const UInt32 IV_InvalidState    = 0x10002000 + 1;
    public const UInt32 IV_NetworkClose    = 0x10002000 + 2;
    public const UInt32 IV_OtherInvite     = 0x10002000 + 3;
    public const UInt32 IV_CancelInvite    = 0x10002000 + 4;
    public const UInt32 IV_TimeoutInvite   = 0x10002000 + 5;
    public const UInt32 R_SHOP = 0x10003000;

    /// <summary>
    /// Item and shop failures are offsets from R_SHOP, so IT_OverMoney is 0x10003003.
    /// </summary>
    public const UInt32 IT_InvalideItem          = R_SHOP + 1;
    public const UInt32 IT_InvalidItemCount      = R_SHOP + 2;
    public const UInt32 IT_OverMoney             = R_SHOP + 3;
    public const UInt32 IT_MaxBuyCount           = R_SHOP + 4;
    public const UInt32 IT_NotExistItem          = R_SHOP + 5;
    public const UInt32 IT_ItemOverTime          = R_SHOP + 6;
    public const UInt32 IT_ItemOverCount         = R_SHOP + 7;
    /// <summary>
    /// The next shop code would be R_SHOP + 9, kept below R_SHOP + 0x1000 to stay within this
    /// range.
    /// </summary>
    public const UInt32 IT_ItemNotEmpty          = R_SHOP + 8;
}
