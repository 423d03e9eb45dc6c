/// <summary>
/// Holds the 16-bit message ids used by requests, replies and server pushes in the client-server
/// protocol. Packet writes one of these into bytes 8-9 of each frame, and PacketAttribute takes the
/// same short to tag handler methods. The ids are largely grouped by feature in blocks of a
/// hundred, such as 20xx for the alliance names and 25xx for map, march and battle names, with
/// pushes and requests sharing a block. Every value must fit in a short (up to 32767), because the
/// field is two bytes on the wire.
/// </summary>
public class MessageCode
{
  /// <summary>
  /// The ranking ids 2901-2903 are listed out of numeric order. Declaration order has no effect
  /// here, because only the values matter.
  /// </summary>
  public const short REQUEST_ALLIANCE_RANK = (short) 2903;
  public const short REQUEST_USER_RANK = (short) 2901;
  public const short REQUEST_PRAISE_USER = (short) 2902;
  /// <summary>
  /// The 28xx block holds the invite ids. RequestInvite, AcceptInvite, RefuseInvite (2805-2807) and
  /// SETMSGLOCK (2808) appear further down the list.
  /// </summary>
  public const short REQUEST_INVITE_LIST = (short) 2801;
  public const short REQUEST_FRESH_INVITE = (short) 2802;
  public const short REQUEST_FRESH_COOLDOWN = (short) 2803;
  public const short REQUEST_INVITE_USER = (short) 2804;
  /// <summary>
  /// The 27xx block covers the account bind, unbind, switch, new game and status requests, plus the
  /// server time and clear test ids.
  /// </summary>
  public const short SEND_CLEAR_TEST = (short) 2707;
  public const short REQUEST_SERVER_TIME = (short) 2706;
  public const short REQUEST_ACCOUNT_NEWGAME = (short) 2702;
  public const short REQUEST_ACCOUNT_UNBIND = (short) 2703;
  public const short REQUEST_ACCOUNT_SWITCH = (short) 2705;
  public const short REQUEST_ACCOUNT_BIND = (short) 2701;
  public const short REQUEST_ACCOUNT_STATUS = (short) 2704;
  public const short SEND_GCMID = (short) 2601;
  /// <summary>
  /// These two values, 8888 and 10000, sit outside the feature blocks but still fit in a short.
  /// </summary>
  public const short RECHARGE_REQUIRE_DIAMOND = (short) 8888;
  public const short GOOGLE_CONSUME_VERIFY_REQUEST = (short) 10000;
  public const short DEBUG_CMD = (short) 1000;
  /// <summary>
  /// The 1001-1006 block covers login, other-login, version update, and the name and icon changes
  /// further down.
  /// </summary>
  public const short LOGIN_ACCOUNT = (short) 1001;
  public const short LOGIN_INFO = (short) 1002;
  public const short OTHERLOGIN = (short) 1005;
  public const short UpdateVersion = (short) 1006;
  public const short OPENPAY = (short) 1101;
  public const short BUILDING_COMMON = (short) 1102;
  public const short BUILDCOMPLETE = (short) 1104;
  public const short RESOURCE_DRAW = (short) 1201;
  public const short RESOURCE_ACC = (short) 1202;
  public const short ITEMS_USE = (short) 1301;
  public const short ITEM_COMBINE = (short) 1302;
  public const short BUYGOODS = (short) 1701;
  /// <summary>
  /// The 14xx block holds the soldier training ids: train, speed up, cancel, collect, and the
  /// completion push.
  /// </summary>
  public const short TRAIN_SOLDIER = (short) 1401;
  public const short ACC_TRAIN_SOLDIER = (short) 1402;
  public const short CANCEL_TRAIN_SOLDIER = (short) 1403;
  public const short REVEIVE_TRAINED_SOLDIER = (short) 1404;
  public const short COMPLETE_TRAIN_PUSH = (short) 1405;
  public const short WISHPOOL_WISH = (short) 1601;
  /// <summary>
  /// COSTTEAM and BUILDREF reuse 1101 and 1102, the values of OPENPAY and BUILDING_COMMON. Equal
  /// values are one id on the wire, so a lookup by id cannot tell these names apart.
  /// </summary>
  public const short COSTTEAM = (short) 1101;
  public const short BUILDREF = (short) 1102;
  public const short TECHNOLOGY_UPGRADE = (short) 1501;
  public const short TECHNOLOGY_ACCUPGRADE = (short) 1502;
  public const short TECHNOLOGY_CANCEL = (short) 1503;
  public const short TECHNOLOGY_COMPLETE = (short) 1504;
  /// <summary>
  /// ALLIANCEHELPUPPUSH sits in the 15xx technology block rather than with the 203x alliance help
  /// ids.
  /// </summary>
  public const short ALLIANCEHELPUPPUSH = (short) 1505;
  public const short ADD_ARROW = (short) 1801;
  public const short ALLIANCE_INFO = (short) 2001;
  public const short CREATE_ALLIANCE = (short) 2002;
  public const short RECOMMEND_ALLIANCE = (short) 2003;
  public const short SEARCH_ALLIANCE = (short) 2004;
  public const short JOIN_ALLIANCE = (short) 2005;
  public const short APPOINT_VICE_LEADER = (short) 2006;
  public const short DEMOTED_TO_MEMBER = (short) 2007;
  public const short TRANSFER_LEADER = (short) 2008;
  public const short KICK_OUT_ALLIANCE = (short) 2009;
  public const short QUIT_ALLIANCE = (short) 2010;
  public const short REPLACE_LEADER = (short) 2011;
  public const short ALLIANCE_SETTING = (short) 2015;
  public const short ALLIANCE_NEWS = (short) 2016;
  public const short ALLOW_ALLIANCE_APPLY = (short) 2017;
  public const short ALLIANCE_NEWS_PUSH = (short) 2019;
  public const short RECOMMEND_PLAYER_LIST = (short) 2020;
  public const short SEARCH_PLAYER_LIST = (short) 2021;
  public const short REFRESH_RECOMMEND_PLAYER = (short) 2022;
  /// <summary>
  /// The alliance help ids run from 2030 to 2034 and cover a request, a list, helping a player, and
  /// two pushes.
  /// </summary>
  public const short ALLIANCE_HELP = (short) 2030;
  public const short ALLIANCE_HELP_LIST = (short) 2031;
  public const short HELP_ALLIANCE_PLAYER = (short) 2032;
  public const short PUSH_ALLIANCE_HELP_INFO = (short) 2033;
  public const short PUSH_ALLIANCE_HELP_LIST = (short) 2034;
  public const short ALLIANCE_PUSH = (short) 2000;
  public const short QUEST_LIST = (short) 2101;
  public const short QUEST_DRAW = (short) 2102;
  public const short QUEST_STATUS = (short) 2103;
  public const short CHANGEPOS = (short) 1105;
  public const short CHANGE_NAME = (short) 1003;
  public const short CHANGE_ICON = (short) 1004;
  public const short GET_HOSPITAL_STATE = (short) 1901;
  public const short QUICK_CURE_SOLIDER = (short) 1902;
  public const short QUICK_CURE_ALL_SOLIDER = (short) 1903;
  public const short Get_AUTO_CURE_COMPLETE_SOLIDER = (short) 1904;
  public const short AUTO_CURE_PUSH = (short) 1905;
  /// <summary>
  /// 13348 lies far from every other block, yet it is still within short's range.
  /// </summary>
  public const short LARGEMAP_OWNERDETAILS = (short) 13348;
  public const short FAST_SHOP = (short) 1702;
  public const short WORLDCHAT = (short) 2301;
  public const short USERCHAT = (short) 2302;
  public const short WALLSTATUSPUSH = (short) 2510;
  public const short OUT_FIRE = (short) 2514;
  public const short MODIFY_WALL = (short) 2515;
  public const short QUERYMAPINFO = (short) 2501;
  public const short LEAVEMAP = (short) 2531;
  public const short MAPUSERPUSH = (short) 2520;
  public const short MARCHINFOPUSH = (short) 2521;
  public const short GOFORBATTLE = (short) 2502;
  public const short ACCMARCH = (short) 2504;
  public const short CALLBACKMARCH = (short) 2506;
  public const short ACCCALLBACKMARCH = (short) 2508;
  public const short BATTLERESULTPUSH = (short) 2509;
  public const short EXILEPUSH = (short) 2511;
  public const short QUERYLORDINFO = (short) 2512;
  public const short QUERYARMYINFO = (short) 2513;
  public const short MAPRESOURCEPUSH = (short) 2560;
  public const short BATTLEITEMDELETE = (short) 2525;
  public const short DRAWWARREPORT = (short) 2526;
  public const short MOVECITY = (short) 2540;
  public const short ARMYSTATUSPUSH = (short) 2541;
  public const short REBUILDCITY = (short) 2542;
  public const short WAR_SITUATION = (short) 2503;
  public const short FINANCEINFO_PUSH = (short) 2516;
  public const short AllianceHelpNum = (short) 2535;
  public const short RedPointInfo = (short) 2536;
  public const short RequestInvite = (short) 2805;
  public const short AcceptInvite = (short) 2806;
  public const short RefuseInvite = (short) 2807;
  /// <summary>
  /// These lack the (short) cast. A constant int within short's range converts implicitly, while a
  /// value above 32767 would fail to compile.
  /// </summary>
  public const short SPYINFOREQ = 2550;
  public const short READSPYINFOREQ = 2551;
  public const short DELSPYINFOREQ = 2552;
  public const short ALLIANCECHATMSGREQ = 2553;
  public const short SETMSGLOCK = 2808;
}
