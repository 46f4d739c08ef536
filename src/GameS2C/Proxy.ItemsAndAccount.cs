/*
 * Builds and sends the server's reply messages to one or more connected players, each method
 * covering one kind of reply. Every method follows the same path: make a new message, copy the
 * packet mode from the core, write the reply's RmiID, write the arguments in parameter order, then
 * pass the message to RmiSend with a list of recipient host IDs. Each reply comes in two
 * overloads, one for a single HostID and one for an array. The single-HostID overload wraps its
 * target in a one-element array and then works the same way as the array overload. Nothing is
 * stored between calls; every call builds its own message and returns RmiSend's bool unchanged.
 */
using Nettention.Proud;
using System.Collections.Generic;
namespace GameS2C
{
	// Proxy
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Sends the costume equip result to every host in remotes. For example,
		/// EquipCostumeItemRet(remotes, ctx, 0, 1234, 3) puts Common.EquipCostumeItemRet, then 0,
		/// 1234 and 3, in that order. equipPos is a byte, so a caller holding an int must cast it:
		/// (byte)300 becomes 44 in an unchecked context, and the receiver gets 44.
		/// </summary>
		public bool EquipCostumeItemRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode, int equipItemUID, byte equipPos)
		{
			// A new Message on every call, held only in a local, so two sends never share a buffer
			// and nothing has to be reset afterwards.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The mode is copied from the core before the first Write, so the whole message, from
			// the ID on, is written under the core's current packet mode.
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.EquipCostumeItemRet;
			// The RmiID goes first so the receiver can tell which reply this is before it reads
			// any argument.
			__msg.Write(rmiId);
			// Arguments are written in declaration order, and that order is the message layout. A
			// receiver reads the fields in sequence, so swapping two writes of the same type would
			// silently swap their values on the other end.
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.Marshaler.Write(__msg, equipItemUID) ;
			Nettention.Proud.Marshaler.Write(__msg, equipPos) ;
			// The RmiID is passed to RmiSend as well as written into the body, together with the
			// matching RmiName_ value. RmiSend's bool result is returned to the caller unchanged.
			return RmiSend(remotes, rmiContext, __msg, RmiName_EquipCostumeItemRet, global::GameS2C.Common.EquipCostumeItemRet);
		}
		/// <summary>
		/// Single-target overload for the gold balance. The body is a single int, totalGold, which
		/// carries a total rather than a change.
		/// </summary>
		public bool UpdateGoldRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int totalGold)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdateGoldRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, totalGold) ;
			// The lone target is wrapped in a new one-element array, so both overloads end in the
			// same RmiSend call. The array is allocated on every send.
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateGoldRet, global::GameS2C.Common.UpdateGoldRet);
		}
		/// <summary>
		/// Array overload of the gold update. It holds the same message layout as the single-target
		/// version and leaves the remotes array exactly as the caller passed it.
		/// </summary>
		public bool UpdateGoldRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int totalGold)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdateGoldRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, totalGold) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateGoldRet, global::GameS2C.Common.UpdateGoldRet);
		}
		/// <summary>
		/// Sends the unequip result with three fields: errorCode, itemUID, then isCostume. The bool
		/// goes last, so it is the final field the receiver reads.
		/// </summary>
		public bool TakeOffEquipitemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode, int itemUID, bool isCostume)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.TakeOffEquipitemRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.Marshaler.Write(__msg, itemUID) ;
			// isCostume is written by Nettention.Proud.Marshaler's bool overload. Its position
			// after the two ints is part of the layout.
			Nettention.Proud.Marshaler.Write(__msg, isCostume) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_TakeOffEquipitemRet, global::GameS2C.Common.TakeOffEquipitemRet);
		}
		/// <summary>
		/// Same unequip reply as above, sent to every host in remotes instead of one.
		/// </summary>
		public bool TakeOffEquipitemRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode, int itemUID, bool isCostume)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.TakeOffEquipitemRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.Marshaler.Write(__msg, itemUID) ;
			Nettention.Proud.Marshaler.Write(__msg, isCostume) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_TakeOffEquipitemRet, global::GameS2C.Common.TakeOffEquipitemRet);
		}
		/// <summary>
		/// Sends the item build-up result with errorCode, itemUID, curExp and curLv. curExp is an
		/// int, but curLv is a byte, so its wire range is 0 to 255.
		/// </summary>
		public bool BuildUpItemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode, int itemUID, int curExp, byte curLv)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.BuildUpItemRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.Marshaler.Write(__msg, itemUID) ;
			Nettention.Proud.Marshaler.Write(__msg, curExp) ;
			// curLv is written with the byte overload, so it takes less space than the int fields
			// before it. A receiver that read it as an int would misread the message from here on.
			Nettention.Proud.Marshaler.Write(__msg, curLv) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_BuildUpItemRet, global::GameS2C.Common.BuildUpItemRet);
		}
		/// <summary>
		/// Multi-target build-up reply. It uses the same four fields in the same order as the
		/// single-target overload.
		/// </summary>
		public bool BuildUpItemRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode, int itemUID, int curExp, byte curLv)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.BuildUpItemRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.Marshaler.Write(__msg, itemUID) ;
			Nettention.Proud.Marshaler.Write(__msg, curExp) ;
			Nettention.Proud.Marshaler.Write(__msg, curLv) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_BuildUpItemRet, global::GameS2C.Common.BuildUpItemRet);
		}
		/// <summary>
		/// Gem socket insertion result for one host. The body is only the errorCode after the
		/// RmiID.
		/// </summary>
		public bool InsertJemOnSocketRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.InsertJemOnSocketRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_InsertJemOnSocketRet, global::GameS2C.Common.InsertJemOnSocketRet);
		}
		/// <summary>
		/// Gem socket insertion result for several hosts. Its layout is identical to the
		/// single-host version.
		/// </summary>
		public bool InsertJemOnSocketRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.InsertJemOnSocketRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_InsertJemOnSocketRet, global::GameS2C.Common.InsertJemOnSocketRet);
		}
		/// <summary>
		/// Reply for the item join operation that carries only an errorCode. It is sent under
		/// Common.JoinedItemReq and RmiName_JoinedItemReq, and those two must stay paired with each
		/// other.
		/// </summary>
		public bool JoinedItemReq(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.JoinedItemReq;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_JoinedItemReq, global::GameS2C.Common.JoinedItemReq);
		}
		/// <summary>
		/// Array form of JoinedItemReq. Every host listed in remotes receives the same single
		/// errorCode.
		/// </summary>
		public bool JoinedItemReq(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.JoinedItemReq;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_JoinedItemReq, global::GameS2C.Common.JoinedItemReq);
		}
		/// <summary>
		/// Gem compose result, errorCode only, for one host.
		/// </summary>
		public bool JemStoneComposeRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.JemStoneComposeRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_JemStoneComposeRet, global::GameS2C.Common.JemStoneComposeRet);
		}
		/// <summary>
		/// Gem compose result, errorCode only, for each host in remotes.
		/// </summary>
		public bool JemStoneComposeRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.JemStoneComposeRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_JemStoneComposeRet, global::GameS2C.Common.JemStoneComposeRet);
		}
		/// <summary>
		/// Gem extraction result sent to one host. Like the other errorCode-only replies, it is
		/// just the ID and one int.
		/// </summary>
		public bool ExtractJemStoneRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.ExtractJemStoneRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ExtractJemStoneRet, global::GameS2C.Common.ExtractJemStoneRet);
		}
		/// <summary>
		/// Gem extraction result sent to a set of hosts.
		/// </summary>
		public bool ExtractJemStoneRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.ExtractJemStoneRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ExtractJemStoneRet, global::GameS2C.Common.ExtractJemStoneRet);
		}
		/// <summary>
		/// Ruby balance for one host, sent as the total in a single int.
		/// </summary>
		public bool UpdateRubyRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int totalRuby)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdateRubyRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, totalRuby) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateRubyRet, global::GameS2C.Common.UpdateRubyRet);
		}
		/// <summary>
		/// Ruby balance for several hosts. The same totalRuby value goes to every recipient.
		/// </summary>
		public bool UpdateRubyRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int totalRuby)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdateRubyRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, totalRuby) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateRubyRet, global::GameS2C.Common.UpdateRubyRet);
		}
		/// <summary>
		/// Shop purchase result for one host: errorCode, then the list of GambleItemOutput entries.
		/// The list follows the int, so the receiver has to read the errorCode before the list.
		/// </summary>
		public bool BuyShopItemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode, System.Collections.Generic.List<global::Shared.GambleItemOutput> outputList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.BuyShopItemRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			// The list is written by Shared.DataMarshaler, not Nettention.Proud.Marshaler, because
			// the value is a List of GambleItemOutput. The same overload handles the list in the
			// purchase and gift replies.
			global::Shared.DataMarshaler.Write(__msg, outputList) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_BuyShopItemRet, global::GameS2C.Common.BuyShopItemRet);
		}
		/// <summary>
		/// Multi-target purchase result. It has the same errorCode-then-list layout, and the one
		/// outputList is written once into the message and sent to every host.
		/// </summary>
		public bool BuyShopItemRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode, System.Collections.Generic.List<global::Shared.GambleItemOutput> outputList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.BuyShopItemRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			global::Shared.DataMarshaler.Write(__msg, outputList) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_BuyShopItemRet, global::GameS2C.Common.BuyShopItemRet);
		}
		/// <summary>
		/// Result of sending a shop item as a gift, for one host. Its layout matches
		/// BuyShopItemRet, but it goes under its own RmiID and RmiName, so the receiver can tell
		/// the two apart.
		/// </summary>
		public bool PresentShopItemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode, System.Collections.Generic.List<global::Shared.GambleItemOutput> outputList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.PresentShopItemRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			global::Shared.DataMarshaler.Write(__msg, outputList) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_PresentShopItemRet, global::GameS2C.Common.PresentShopItemRet);
		}
		/// <summary>
		/// Gift result for several hosts, with errorCode followed by outputList written through
		/// Shared.DataMarshaler.
		/// </summary>
		public bool PresentShopItemRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode, System.Collections.Generic.List<global::Shared.GambleItemOutput> outputList)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.PresentShopItemRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			global::Shared.DataMarshaler.Write(__msg, outputList) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_PresentShopItemRet, global::GameS2C.Common.PresentShopItemRet);
		}
		/// <summary>
		/// Reward point total for one host, sent as a single int.
		/// </summary>
		public bool UpdateRewardPointRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int totalRewardPoint)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdateRewardPointRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, totalRewardPoint) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateRewardPointRet, global::GameS2C.Common.UpdateRewardPointRet);
		}
		/// <summary>
		/// Reward point total for several hosts.
		/// </summary>
		public bool UpdateRewardPointRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int totalRewardPoint)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdateRewardPointRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, totalRewardPoint) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateRewardPointRet, global::GameS2C.Common.UpdateRewardPointRet);
		}
		/// <summary>
		/// Friendship total for one host. Like the other balance updates, it carries only the
		/// total.
		/// </summary>
		public bool UpdateFriendshipRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int totalFriendship)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdateFriendshipRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, totalFriendship) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateFriendshipRet, global::GameS2C.Common.UpdateFriendshipRet);
		}
		/// <summary>
		/// Friendship total for several hosts.
		/// </summary>
		public bool UpdateFriendshipRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int totalFriendship)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdateFriendshipRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, totalFriendship) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateFriendshipRet, global::GameS2C.Common.UpdateFriendshipRet);
		}
		/// <summary>
		/// Pet upgrade stone total for one host.
		/// </summary>
		public bool UpdatePetUpgradeStoneRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int totalPetUpgradeStone)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdatePetUpgradeStoneRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, totalPetUpgradeStone) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdatePetUpgradeStoneRet, global::GameS2C.Common.UpdatePetUpgradeStoneRet);
		}
		/// <summary>
		/// Pet upgrade stone total for several hosts.
		/// </summary>
		public bool UpdatePetUpgradeStoneRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int totalPetUpgradeStone)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdatePetUpgradeStoneRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, totalPetUpgradeStone) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdatePetUpgradeStoneRet, global::GameS2C.Common.UpdatePetUpgradeStoneRet);
		}
		/// <summary>
		/// Activity point state for one host: activePoint, bonusActivePoint, then latelyUpdateTick.
		/// This is the only reply here with a long field, and it comes last.
		/// </summary>
		public bool UpdateActivityPointRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int activePoint, int bonusActivePoint, long latelyUpdateTick)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdateActivityPointRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, activePoint) ;
			Nettention.Proud.Marshaler.Write(__msg, bonusActivePoint) ;
			// latelyUpdateTick goes through the long overload, so it keeps its full 64-bit value
			// rather than being cut down to an int.
			Nettention.Proud.Marshaler.Write(__msg, latelyUpdateTick) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateActivityPointRet, global::GameS2C.Common.UpdateActivityPointRet);
		}
		/// <summary>
		/// Multi-target activity point update. It uses the int, int, long layout, and the tick is
		/// passed through without any conversion.
		/// </summary>
		public bool UpdateActivityPointRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int activePoint, int bonusActivePoint, long latelyUpdateTick)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UpdateActivityPointRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, activePoint) ;
			Nettention.Proud.Marshaler.Write(__msg, bonusActivePoint) ;
			Nettention.Proud.Marshaler.Write(__msg, latelyUpdateTick) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateActivityPointRet, global::GameS2C.Common.UpdateActivityPointRet);
		}
		/// <summary>
		/// Item use result for one host: errorCode, itemUID and useCount. useCount is a byte, so
		/// counts above 255 must be narrowed by the caller before the call.
		/// </summary>
		public bool UseItemRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode, int itemUID, byte useCount)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UseItemRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.Marshaler.Write(__msg, itemUID) ;
			// useCount is written with the byte overload. For example, a caller holding 256 that
			// casts it gets 0 on the wire.
			Nettention.Proud.Marshaler.Write(__msg, useCount) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UseItemRet, global::GameS2C.Common.UseItemRet);
		}
		/// <summary>
		/// Item use result for several hosts, with the same three fields in the same order.
		/// </summary>
		public bool UseItemRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode, int itemUID, byte useCount)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UseItemRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.Marshaler.Write(__msg, itemUID) ;
			Nettention.Proud.Marshaler.Write(__msg, useCount) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UseItemRet, global::GameS2C.Common.UseItemRet);
		}
		/// <summary>
		/// Item compose result for one host: errorCode, the two item UIDs, then resultItemTID, all
		/// ints.
		/// </summary>
		public bool ItemComposeRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode, int itemUID_1, int itemUID_2, int resultItemTID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.ItemComposeRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			// The two UIDs are written in parameter order, itemUID_1 before itemUID_2. Passing
			// them in the opposite order reaches the receiver swapped, because nothing in the
			// message labels which is which.
			Nettention.Proud.Marshaler.Write(__msg, itemUID_1) ;
			Nettention.Proud.Marshaler.Write(__msg, itemUID_2) ;
			Nettention.Proud.Marshaler.Write(__msg, resultItemTID) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ItemComposeRet, global::GameS2C.Common.ItemComposeRet);
		}
		/// <summary>
		/// Multi-target item compose reply. The four ints go in the same order as in the
		/// single-target overload.
		/// </summary>
		public bool ItemComposeRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode, int itemUID_1, int itemUID_2, int resultItemTID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.ItemComposeRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.Marshaler.Write(__msg, itemUID_1) ;
			Nettention.Proud.Marshaler.Write(__msg, itemUID_2) ;
			Nettention.Proud.Marshaler.Write(__msg, resultItemTID) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ItemComposeRet, global::GameS2C.Common.ItemComposeRet);
		}
		/// <summary>
		/// Duplicate e-mail check result for one host, errorCode only.
		/// </summary>
		public bool CheckSameEmailRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.CheckSameEmailRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_CheckSameEmailRet, global::GameS2C.Common.CheckSameEmailRet);
		}
		/// <summary>
		/// Duplicate e-mail check result for several hosts.
		/// </summary>
		public bool CheckSameEmailRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.CheckSameEmailRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_CheckSameEmailRet, global::GameS2C.Common.CheckSameEmailRet);
		}
		/// <summary>
		/// Duplicate nickname check result for one host, errorCode only.
		/// </summary>
		public bool CheckSameNickNameRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.CheckSameNickNameRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_CheckSameNickNameRet, global::GameS2C.Common.CheckSameNickNameRet);
		}
		/// <summary>
		/// Duplicate nickname check result for several hosts.
		/// </summary>
		public bool CheckSameNickNameRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.CheckSameNickNameRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_CheckSameNickNameRet, global::GameS2C.Common.CheckSameNickNameRet);
		}
		/// <summary>
		/// Account ID creation result for one host, carried only as an errorCode.
		/// </summary>
		public bool CreateAccountIdRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.CreateAccountIdRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_CreateAccountIdRet, global::GameS2C.Common.CreateAccountIdRet);
		}
		/// <summary>
		/// Account ID creation result for several hosts.
		/// </summary>
		public bool CreateAccountIdRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.CreateAccountIdRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_CreateAccountIdRet, global::GameS2C.Common.CreateAccountIdRet);
		}
		/// <summary>
		/// Nickname creation result for one host, errorCode only.
		/// </summary>
		public bool CreateNickNameRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.CreateNickNameRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_CreateNickNameRet, global::GameS2C.Common.CreateNickNameRet);
		}
		/// <summary>
		/// Nickname creation result for several hosts.
		/// </summary>
		public bool CreateNickNameRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.CreateNickNameRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_CreateNickNameRet, global::GameS2C.Common.CreateNickNameRet);
		}
		/// <summary>
		/// Login result for one host: errorCode, then accountUID. accountUID is written whatever
		/// errorCode holds, so the receiver always gets both fields.
		/// </summary>
		public bool UserLoginRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , int errorCode, int accountUID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UserLoginRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			// accountUID follows errorCode, so the receiver reads two ints in that order.
			Nettention.Proud.Marshaler.Write(__msg, accountUID) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UserLoginRet, global::GameS2C.Common.UserLoginRet);
		}
		/// <summary>
		/// Login result for several hosts. Every recipient gets the same errorCode and accountUID.
		/// </summary>
		public bool UserLoginRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , int errorCode, int accountUID)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.UserLoginRet;
			__msg.Write(rmiId);
			Nettention.Proud.Marshaler.Write(__msg, errorCode) ;
			Nettention.Proud.Marshaler.Write(__msg, accountUID) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UserLoginRet, global::GameS2C.Common.UserLoginRet);
		}
		/// <summary>
		/// Character display data for one host. The body is only the DisplayCharInfo list, with no
		/// errorCode in front of it.
		/// </summary>
		public bool DisplayCharsDataRet(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<global::Shared.DisplayCharInfo> displayInfo)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.DisplayCharsDataRet;
			__msg.Write(rmiId);
			// The list is written by Shared.DataMarshaler directly after the RmiID, so it is the
			// first thing the receiver reads after the ID.
			global::Shared.DataMarshaler.Write(__msg, displayInfo) ;
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_DisplayCharsDataRet, global::GameS2C.Common.DisplayCharsDataRet);
		}
		/// <summary>
		/// Character display data for several hosts. The one list is written once and the same
		/// message goes to every host in remotes.
		/// </summary>
		public bool DisplayCharsDataRet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<global::Shared.DisplayCharInfo> displayInfo)
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = this.core.IsSimplePacketMode();
			Nettention.Proud.RmiID rmiId = global::GameS2C.Common.DisplayCharsDataRet;
			__msg.Write(rmiId);
			global::Shared.DataMarshaler.Write(__msg, displayInfo) ;
			return RmiSend(remotes, rmiContext, __msg, RmiName_DisplayCharsDataRet, global::GameS2C.Common.DisplayCharsDataRet);
		}
	} // end of class Proxy
} // end of namespace
