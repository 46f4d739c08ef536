/*
 * Builds and sends server-to-client RMI messages through the ProudNet proxy, with one pair of
 * methods per message kind. Every method creates a fresh Message, copies the simple-packet setting
 * from core, writes the message's RmiID, marshals its arguments in parameter order, and then hands
 * the message to RmiSend. The single-target overload wraps its HostID in a one-element array, so
 * both overloads end in the same array form of RmiSend. Each pair shares one RmiID and one
 * RmiName_ label. No method reads anything another method writes, so callers may use them in any
 * order.
 */
namespace GameS2C
{

public partial class Proxy: Nettention.Proud.RmiProxy
{
	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	public bool RequestCreateCharRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext)
	{
		// A new Message is built on every call, so nothing from an earlier send is reused or
		// appended to.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		// SimplePacketMode is read from core at every send rather than cached, so a change to
		// core's setting applies to the very next message built here.
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// 3508 is this reply's RmiID. The same value is passed again to RmiSend below, and it must
		// stay identical there and in the multi-target overload.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3508;
		// The id is always the first thing written, before any argument. This message has no
		// arguments, so the id alone makes up its payload.
		__msg.Write( __rmiID );
		
		// Wrapping the single HostID in a one-element array lets this overload reuse the array
		// form of RmiSend; for a remote h the array sent is {h}, of length 1.
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The bool from RmiSend is returned unchanged. This method adds no check, retry or logging
		// of its own.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_RequestCreateCharRet,(Nettention.Proud.RmiID)3508);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	public bool RequestCreateCharRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext)
	{
		// Builds the same id-only message as the single-target overload. Because it takes an
		// array, one message serves every listed host instead of one build per host.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3508;
		// Writing 3508 here must match the id passed to RmiSend two lines below; if only one of
		// them changed, the label and the written id would disagree.
		__msg.Write( __rmiID );
		
		// The caller's array is passed straight through, neither copied nor checked here, so every
		// HostID in it, duplicates included, reaches RmiSend as given.
		return RmiSend(remotes,rmiContext,__msg,RmiName_RequestCreateCharRet,(Nettention.Proud.RmiID)3508);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	public bool CreateCharacterRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,int errorCode)
	{
		// Each call owns its Message from creation to RmiSend; nothing keeps a reference to it
		// after the method returns.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// Id 3509 is one above RequestCreateCharRet's 3508. The messages in this class take
		// consecutive ids in the order they are declared.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3509;
		__msg.Write( __rmiID );
		
		// errorCode follows the id as one int. Its value is not interpreted here, so success and
		// failure codes are sent the same way.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		
		// The array is created fresh per call, so concurrent calls never share a target list.
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// RmiName_CreateCharacterRet and id 3509 travel together; a mismatched name would label
		// this message as another one.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_CreateCharacterRet,(Nettention.Proud.RmiID)3509);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	public bool CreateCharacterRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,int errorCode)
	{
		// Same layout as the single-target form: the id, then errorCode.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3509;
		__msg.Write( __rmiID );
		
		// errorCode is written after the id exactly as in the single-target overload, so both
		// overloads produce identical bytes apart from who receives them.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		
		// The target count is the length of remotes. With an empty array, no host is listed for
		// RmiSend.
		return RmiSend(remotes,rmiContext,__msg,RmiName_CreateCharacterRet,(Nettention.Proud.RmiID)3509);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="accountUID"> </param>
	public bool SelectCharRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,int errorCode,int accountUID)
	{
		// Starts a two-field reply: errorCode, then accountUID.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3510;
		__msg.Write( __rmiID );
		
		// errorCode is written before accountUID. Both are plain ints placed back to back, so
		// swapping these two lines would silently swap the values any reader sees, with no error
		// raised.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		// accountUID is always written, even when errorCode carries a failure value; this method
		// never omits it.
		Nettention.Proud.Marshaler.Write(__msg, accountUID );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The returned bool reports the RmiSend result for this one host.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_SelectCharRet,(Nettention.Proud.RmiID)3510);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="accountUID"> </param>
	public bool SelectCharRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,int errorCode,int accountUID)
	{
		// The multi-target form writes the same two ints in the same order.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3510;
		__msg.Write( __rmiID );
		
		// This field order must match the single-target overload, errorCode then accountUID, or
		// the two overloads would produce incompatible messages under one id.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		Nettention.Proud.Marshaler.Write(__msg, accountUID );
		
		// Every host in remotes receives the same errorCode and accountUID; there is no per-host
		// value.
		return RmiSend(remotes,rmiContext,__msg,RmiName_SelectCharRet,(Nettention.Proud.RmiID)3510);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	public bool ChangeStateSelectCharRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,int errorCode)
	{
		// Builds a one-int reply carried under id 3511.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// The payload is a single int, the same shape as CreateCharacterRet, so only the id 3511
		// tells these two messages apart.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3511;
		__msg.Write( __rmiID );
		
		// errorCode is forwarded as given; zero and negative values are written like any other
		// int.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The reply goes to exactly one host, wrapped as a one-element array.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_ChangeStateSelectCharRet,(Nettention.Proud.RmiID)3511);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	public bool ChangeStateSelectCharRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,int errorCode)
	{
		// The multi-target form has the same layout: the id, then errorCode.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3511;
		__msg.Write( __rmiID );
		
		// The multi-target copy writes the same single int, so any reader handles both overloads
		// the same way.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		
		// The bool result covers the whole send to all listed hosts, not each host separately.
		return RmiSend(remotes,rmiContext,__msg,RmiName_ChangeStateSelectCharRet,(Nettention.Proud.RmiID)3511);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="info"> </param>
	public bool SelectedCharDataRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,Shared.CharacterInfo info)
	{
		// Builds a message whose whole payload is one CharacterInfo value.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3512;
		// Id 3512 is written before the CharacterInfo, so a reader meets the id first and the
		// object right after it.
		__msg.Write( __rmiID );
		
		// CharacterInfo goes through Shared.DataMarshaler rather than the ProudNet Marshaler, so
		// that helper alone decides its encoding. Any change in how it writes CharacterInfo
		// changes this message for every sender.
		Shared.DataMarshaler.Write(__msg, info );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The single-target send reuses the array path with one entry.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_SelectedCharDataRet,(Nettention.Proud.RmiID)3512);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="info"> </param>
	public bool SelectedCharDataRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,Shared.CharacterInfo info)
	{
		// The multi-target form builds one Message that carries the same CharacterInfo to every
		// listed host.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3512;
		__msg.Write( __rmiID );
		
		// The same CharacterInfo object is encoded once and shared by all targets, rather than
		// being written once per host.
		Shared.DataMarshaler.Write(__msg, info );
		
		// remotes is forwarded unchanged to RmiSend.
		return RmiSend(remotes,rmiContext,__msg,RmiName_SelectedCharDataRet,(Nettention.Proud.RmiID)3512);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="InvenDataList"> </param>
	public bool InvenDataRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.ItemInfo> InvenDataList)
	{
		// Builds a message carrying one list of Shared.ItemInfo.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3513;
		// 3513 is the inventory reply's id; CostumeDataRet uses the next id with the same payload
		// type.
		__msg.Write( __rmiID );
		
		// The list uses Shared.DataMarshaler's overload for List<Shared.ItemInfo>. No count, slice
		// or filter is applied here, so the whole list is handed over as the caller built it.
		Shared.DataMarshaler.Write(__msg, InvenDataList );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The bool from RmiSend is the only result; the list itself is not changed by this method.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_InvenDataRet,(Nettention.Proud.RmiID)3513);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="InvenDataList"> </param>
	public bool InvenDataRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.ItemInfo> InvenDataList)
	{
		// The multi-target form writes the same ItemInfo list under the same id.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3513;
		__msg.Write( __rmiID );
		
		// One encoding of the list serves every host in remotes.
		Shared.DataMarshaler.Write(__msg, InvenDataList );
		
		// Returns the RmiSend result for the whole target array.
		return RmiSend(remotes,rmiContext,__msg,RmiName_InvenDataRet,(Nettention.Proud.RmiID)3513);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="InvenDataList"> </param>
	public bool CostumeDataRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.ItemInfo> InvenDataList)
	{
		// Builds a message that carries a List<Shared.ItemInfo>.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// Id 3514 differs from InvenDataRet's 3513, although both carry a List<Shared.ItemInfo>
		// under a parameter named InvenDataList. The id alone separates these two messages.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3514;
		__msg.Write( __rmiID );
		
		// The payload encoding is identical to InvenDataRet, so swapping the ids between the two
		// methods would make readers treat one list as the other.
		Shared.DataMarshaler.Write(__msg, InvenDataList );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// RmiName_CostumeDataRet labels this send; it must stay paired with 3514.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_CostumeDataRet,(Nettention.Proud.RmiID)3514);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="InvenDataList"> </param>
	public bool CostumeDataRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.ItemInfo> InvenDataList)
	{
		// The multi-target form has the same single-list payload.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3514;
		__msg.Write( __rmiID );
		
		// Written after the id, with nothing after it, matching the single-target overload.
		Shared.DataMarshaler.Write(__msg, InvenDataList );
		
		// Forwards remotes and the finished message to RmiSend in one call.
		return RmiSend(remotes,rmiContext,__msg,RmiName_CostumeDataRet,(Nettention.Proud.RmiID)3514);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="wallet"> </param>
	public bool WalletDataRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,Shared.Wallet wallet)
	{
		// Builds a message whose whole payload is one Shared.Wallet value.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// Id 3515 marks the wallet message.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3515;
		__msg.Write( __rmiID );
		
		// The Wallet is written as one value through Shared.DataMarshaler, after the id and with
		// nothing following it.
		Shared.DataMarshaler.Write(__msg, wallet );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The result of the single-host send is returned as is.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_WalletDataRet,(Nettention.Proud.RmiID)3515);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="wallet"> </param>
	public bool WalletDataRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,Shared.Wallet wallet)
	{
		// The multi-target form sends the same Wallet to every listed host.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3515;
		__msg.Write( __rmiID );
		
		// The wallet encoding here must stay the same as in the single-target overload under id
		// 3515.
		Shared.DataMarshaler.Write(__msg, wallet );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_WalletDataRet,(Nettention.Proud.RmiID)3515);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="SkillList"> </param>
	public bool SkillDataRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.LearnSkillInfo> SkillList)
	{
		// Builds a message carrying the learned-skill list.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// Id 3516 follows the wallet's 3515.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3516;
		__msg.Write( __rmiID );
		
		// List<Shared.LearnSkillInfo> has its own DataMarshaler.Write overload, chosen at compile
		// time from the argument's static type.
		Shared.DataMarshaler.Write(__msg, SkillList );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The single host is wrapped in an array as in every other single-target method.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_SkillDataRet,(Nettention.Proud.RmiID)3516);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="SkillList"> </param>
	public bool SkillDataRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.LearnSkillInfo> SkillList)
	{
		// The multi-target form writes the same skill list.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3516;
		__msg.Write( __rmiID );
		
		// The list is written after the id, in the same place as in the single-target overload.
		Shared.DataMarshaler.Write(__msg, SkillList );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_SkillDataRet,(Nettention.Proud.RmiID)3516);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="petDataList"> </param>
	public bool PetDataRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.DbPetData> petDataList)
	{
		// Builds a message carrying a List<Shared.DbPetData>.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// Id 3517 is the pet data message.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3517;
		__msg.Write( __rmiID );
		
		// The DbPetData list is marshaled whole by Shared.DataMarshaler; no entries are added or
		// removed here.
		Shared.DataMarshaler.Write(__msg, petDataList );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// One host, one message, and the RmiSend result is returned.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_PetDataRet,(Nettention.Proud.RmiID)3517);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="petDataList"> </param>
	public bool PetDataRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<Shared.DbPetData> petDataList)
	{
		// The multi-target form shares one encoded pet list across all listed hosts.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3517;
		__msg.Write( __rmiID );
		
		// The same overload as the single-target form is used, so both produce the same bytes.
		Shared.DataMarshaler.Write(__msg, petDataList );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_PetDataRet,(Nettention.Proud.RmiID)3517);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="ClearMagicBookList"> </param>
	public bool MagicBookRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<int> ClearMagicBookList)
	{
		// Builds a message carrying a List<int>.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// Id 3518 is paired with RmiName_MagicBookRet at the send below.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3518;
		__msg.Write( __rmiID );
		
		// A plain List<int> still goes through Shared.DataMarshaler rather than the ProudNet
		// Marshaler used for single ints, so a list of ints and a single int are encoded by
		// different helpers.
		Shared.DataMarshaler.Write(__msg, ClearMagicBookList );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The single-target send goes through the one-element array path.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_MagicBookRet,(Nettention.Proud.RmiID)3518);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="ClearMagicBookList"> </param>
	public bool MagicBookRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<int> ClearMagicBookList)
	{
		// The multi-target form carries the same int list.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3518;
		__msg.Write( __rmiID );
		
		// The int list is handed over unchanged, including any duplicate values it holds.
		Shared.DataMarshaler.Write(__msg, ClearMagicBookList );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_MagicBookRet,(Nettention.Proud.RmiID)3518);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="ClearRaidBookList"> </param>
	public bool RaidBookRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<int> ClearRaidBookList)
	{
		// Builds a message carrying a List<int>.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// The payload has the same List<int> shape as MagicBookRet; id 3519 versus 3518 is the
		// only difference in the message bytes.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3519;
		__msg.Write( __rmiID );
		
		// The list is written through the same DataMarshaler overload as ClearMagicBookList.
		Shared.DataMarshaler.Write(__msg, ClearRaidBookList );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// RmiName_RaidBookRet must stay paired with 3519 here.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_RaidBookRet,(Nettention.Proud.RmiID)3519);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="ClearRaidBookList"> </param>
	public bool RaidBookRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,System.Collections.Generic.List<int> ClearRaidBookList)
	{
		// The multi-target form has the same layout, the id then the list.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3519;
		__msg.Write( __rmiID );
		
		// Written in the same position as in the single-target overload.
		Shared.DataMarshaler.Write(__msg, ClearRaidBookList );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_RaidBookRet,(Nettention.Proud.RmiID)3519);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="clearTutorialTID"> </param>
	public bool CompleteTutorialRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,int clearTutorialTID)
	{
		// Builds a message carrying one int, clearTutorialTID.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3520;
		__msg.Write( __rmiID );
		
		// clearTutorialTID is a single int, so each message reports one tutorial; several
		// completions need several sends.
		Nettention.Proud.Marshaler.Write(__msg, clearTutorialTID );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// Sends to the one wrapped host and returns RmiSend's result.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_CompleteTutorialRet,(Nettention.Proud.RmiID)3520);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="clearTutorialTID"> </param>
	public bool CompleteTutorialRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,int clearTutorialTID)
	{
		// The multi-target form sends the same single int to every listed host.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3520;
		__msg.Write( __rmiID );
		
		// Uses the ProudNet Marshaler, as for the other scalar ints in this class.
		Nettention.Proud.Marshaler.Write(__msg, clearTutorialTID );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_CompleteTutorialRet,(Nettention.Proud.RmiID)3520);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="guildName"> </param>
	/// <param name="requestTicks"> </param>
	public bool WaitJoinedGuildRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,string guildName,long requestTicks)
	{
		// Builds a message carrying guildName and then requestTicks.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3521;
		__msg.Write( __rmiID );
		
		// guildName is written before requestTicks. A string's encoded length depends on its
		// content, so the long that follows starts at a different offset for each name, and
		// reading must follow this order.
		Nettention.Proud.Marshaler.Write(__msg, guildName );
		// requestTicks is a 64-bit long, written as given with no conversion to any other unit.
		Nettention.Proud.Marshaler.Write(__msg, requestTicks );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The two-field message goes to one host via the one-element array.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_WaitJoinedGuildRet,(Nettention.Proud.RmiID)3521);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="guildName"> </param>
	/// <param name="requestTicks"> </param>
	public bool WaitJoinedGuildRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,string guildName,long requestTicks)
	{
		// The multi-target form writes the same string and long, in the same order.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3521;
		__msg.Write( __rmiID );
		
		// The order must stay guildName then requestTicks to match the single-target overload
		// under id 3521.
		Nettention.Proud.Marshaler.Write(__msg, guildName );
		Nettention.Proud.Marshaler.Write(__msg, requestTicks );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_WaitJoinedGuildRet,(Nettention.Proud.RmiID)3521);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="selectedDeckNo"> </param>
	/// <param name="Dec1List"> </param>
	/// <param name="Deck2List"> </param>
	/// <param name="Deck3List"> </param>
	public bool PetPvPDeckRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,byte selectedDeckNo,System.Collections.Generic.List<int> Dec1List,System.Collections.Generic.List<int> Deck2List,System.Collections.Generic.List<int> Deck3List)
	{
		// Builds a message carrying selectedDeckNo and three deck lists.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3522;
		__msg.Write( __rmiID );
		
		// selectedDeckNo is a byte, so only values from 0 to 255 can be passed, and a caller
		// holding an int must cast it. Nothing here ties its value to the three lists that follow.
		Nettention.Proud.Marshaler.Write(__msg, selectedDeckNo );
		// The three lists are written in the fixed order Dec1List, Deck2List, Deck3List. Their
		// position in the message, not the parameter names, tells which deck each list is.
		Shared.DataMarshaler.Write(__msg, Dec1List );
		Shared.DataMarshaler.Write(__msg, Deck2List );
		// Deck3List is always the last field; an empty list is still written, so the message shape
		// does not change with deck contents.
		Shared.DataMarshaler.Write(__msg, Deck3List );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The whole four-field message is sent to one host.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_PetPvPDeckRet,(Nettention.Proud.RmiID)3522);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="selectedDeckNo"> </param>
	/// <param name="Dec1List"> </param>
	/// <param name="Deck2List"> </param>
	/// <param name="Deck3List"> </param>
	public bool PetPvPDeckRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,byte selectedDeckNo,System.Collections.Generic.List<int> Dec1List,System.Collections.Generic.List<int> Deck2List,System.Collections.Generic.List<int> Deck3List)
	{
		// The multi-target form writes the byte and then the three lists, in the same order.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3522;
		__msg.Write( __rmiID );
		
		// The mix of the ProudNet Marshaler for the byte and DataMarshaler for the lists must
		// match the single-target overload exactly.
		Nettention.Proud.Marshaler.Write(__msg, selectedDeckNo );
		Shared.DataMarshaler.Write(__msg, Dec1List );
		Shared.DataMarshaler.Write(__msg, Deck2List );
		Shared.DataMarshaler.Write(__msg, Deck3List );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_PetPvPDeckRet,(Nettention.Proud.RmiID)3522);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="ranking"> </param>
	public bool NotifyPetPvPRankingRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,Shared.PetPvPRanking ranking)
	{
		// Builds a message whose payload is one Shared.PetPvPRanking value.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// Id 3523 marks the ranking notice.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3523;
		__msg.Write( __rmiID );
		
		// The ranking is written whole through Shared.DataMarshaler, with no other field beside
		// it.
		Shared.DataMarshaler.Write(__msg, ranking );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		return RmiSend(__remotes,rmiContext,__msg,RmiName_NotifyPetPvPRankingRet,(Nettention.Proud.RmiID)3523);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="ranking"> </param>
	public bool NotifyPetPvPRankingRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,Shared.PetPvPRanking ranking)
	{
		// The multi-target form sends one ranking to every listed host, which suits a broadcast of
		// a shared ranking.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3523;
		__msg.Write( __rmiID );
		
		// The payload encoding matches the single-target overload.
		Shared.DataMarshaler.Write(__msg, ranking );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_NotifyPetPvPRankingRet,(Nettention.Proud.RmiID)3523);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="chattingIP"> </param>
	/// <param name="chattingPort"> </param>
	public bool EndLoadingDataRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,int errorCode,string chattingIP,ushort chattingPort)
	{
		// Builds a message carrying errorCode, chattingIP and chattingPort.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3524;
		__msg.Write( __rmiID );
		
		// errorCode comes first, then chattingIP as a string and chattingPort as a ushort. All
		// three are always written, whatever the error code.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		Nettention.Proud.Marshaler.Write(__msg, chattingIP );
		// ushort limits the port to 0 through 65535; a port such as 7000 is written as is, and no
		// range check is needed here.
		Nettention.Proud.Marshaler.Write(__msg, chattingPort );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The three-field reply goes to one host.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_EndLoadingDataRet,(Nettention.Proud.RmiID)3524);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="chattingIP"> </param>
	/// <param name="chattingPort"> </param>
	public bool EndLoadingDataRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,int errorCode,string chattingIP,ushort chattingPort)
	{
		// The multi-target form writes the same int, string and ushort sequence.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3524;
		__msg.Write( __rmiID );
		
		// The field order must match the single-target overload under id 3524.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		Nettention.Proud.Marshaler.Write(__msg, chattingIP );
		Nettention.Proud.Marshaler.Write(__msg, chattingPort );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_EndLoadingDataRet,(Nettention.Proud.RmiID)3524);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="ip"> </param>
	/// <param name="port"> </param>
	public bool ChangeChannelRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,int errorCode,string ip,ushort port)
	{
		// Builds a message carrying errorCode, ip and port.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		// Id 3525 is the channel change reply.
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3525;
		__msg.Write( __rmiID );
		
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		// This is the same int, string, ushort sequence as EndLoadingDataRet; only the id tells
		// these two messages apart.
		Nettention.Proud.Marshaler.Write(__msg, ip );
		// port is a ushort, so it is encoded in the same form as chattingPort.
		Nettention.Proud.Marshaler.Write(__msg, port );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The single-target reply uses the one-element array path.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_ChangeChannelRet,(Nettention.Proud.RmiID)3525);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="ip"> </param>
	/// <param name="port"> </param>
	public bool ChangeChannelRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,int errorCode,string ip,ushort port)
	{
		// The multi-target form has the same three fields in the same order.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3525;
		__msg.Write( __rmiID );
		
		// Every listed host receives the same errorCode, ip and port.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		Nettention.Proud.Marshaler.Write(__msg, ip );
		Nettention.Proud.Marshaler.Write(__msg, port );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_ChangeChannelRet,(Nettention.Proud.RmiID)3525);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	public bool NotifyDoubleLoginRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,int errorCode)
	{
		// Builds a one-int notice carried under id 3526.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3526;
		__msg.Write( __rmiID );
		
		// errorCode is the only field after the id.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The notice is addressed to one host through the one-element array.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_NotifyDoubleLoginRet,(Nettention.Proud.RmiID)3526);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	public bool NotifyDoubleLoginRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,int errorCode)
	{
		// The multi-target form sends the same notice to each listed host.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3526;
		__msg.Write( __rmiID );
		
		// This is the same single-int layout as the single-target overload.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_NotifyDoubleLoginRet,(Nettention.Proud.RmiID)3526);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	public bool UserSanctionDisconnectNotify(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext)
	{
		// Builds a message that has no arguments.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3527;
		// With no arguments, the message is only the id 3527, so the notice consists solely of its
		// arrival.
		__msg.Write( __rmiID );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The single-target send returns RmiSend's result for the one host.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_UserSanctionDisconnectNotify,(Nettention.Proud.RmiID)3527);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	public bool UserSanctionDisconnectNotify(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext)
	{
		// The multi-target form is also id-only; one message reaches every host in remotes.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3527;
		__msg.Write( __rmiID );
		
		// remotes is passed through unchanged.
		return RmiSend(remotes,rmiContext,__msg,RmiName_UserSanctionDisconnectNotify,(Nettention.Proud.RmiID)3527);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="togetherPetUID"> </param>
	/// <param name="equipPos"> </param>
	/// <param name="leavePetUID"> </param>
	public bool PetTogetherRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,int errorCode,int togetherPetUID,byte equipPos,int leavePetUID)
	{
		// Builds a message carrying four fields, three ints and one byte.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3528;
		__msg.Write( __rmiID );
		
		// The four values are written in a fixed order: errorCode int, togetherPetUID int,
		// equipPos byte, leavePetUID int.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		Nettention.Proud.Marshaler.Write(__msg, togetherPetUID );
		// equipPos is a single byte between ints, so moving this line would shift where
		// leavePetUID starts for any reader.
		Nettention.Proud.Marshaler.Write(__msg, equipPos );
		// leavePetUID is always written, even when its value is unused by the outcome the
		// errorCode reports.
		Nettention.Proud.Marshaler.Write(__msg, leavePetUID );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The four-field reply goes to one host.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_PetTogetherRet,(Nettention.Proud.RmiID)3528);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="togetherPetUID"> </param>
	/// <param name="equipPos"> </param>
	/// <param name="leavePetUID"> </param>
	public bool PetTogetherRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,int errorCode,int togetherPetUID,byte equipPos,int leavePetUID)
	{
		// The multi-target form writes the same four fields in the same order.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3528;
		__msg.Write( __rmiID );
		
		// The sequence int, int, byte, int must match the single-target overload under id 3528.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		Nettention.Proud.Marshaler.Write(__msg, togetherPetUID );
		Nettention.Proud.Marshaler.Write(__msg, equipPos );
		Nettention.Proud.Marshaler.Write(__msg, leavePetUID );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_PetTogetherRet,(Nettention.Proud.RmiID)3528);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="equipPos"> </param>
	public bool TakeOffSubPetRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,int errorCode,byte equipPos)
	{
		// Builds a message carrying errorCode and equipPos.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3529;
		__msg.Write( __rmiID );
		
		// errorCode is written first, then equipPos as a byte, which limits slot values to 0
		// through 255.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		Nettention.Proud.Marshaler.Write(__msg, equipPos );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// The reply is sent to one wrapped host.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_TakeOffSubPetRet,(Nettention.Proud.RmiID)3529);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 복수의 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remotes">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="equipPos"> </param>
	public bool TakeOffSubPetRet(Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext,int errorCode,byte equipPos)
	{
		// The multi-target form writes the same int then byte.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3529;
		__msg.Write( __rmiID );
		
		// This order matches the single-target overload.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		Nettention.Proud.Marshaler.Write(__msg, equipPos );
		
		return RmiSend(remotes,rmiContext,__msg,RmiName_TakeOffSubPetRet,(Nettention.Proud.RmiID)3529);
	}

	/// <summary>
	/// RPC 원격 함수 호출(Remote Method Invocation) Send 함수
	/// 단일 대상에게 RMI 메시지를 보낸다.
	/// </summary>
	/// <param name="remote">RPC를 수신할 원격 대상의 HostID뭉치 / The host IDs who will receive the message.</param>
	/// <param name="rmiContext">RPC 전송방식 / The delivery option.</param>
	/// <param name="errorCode"> </param>
	/// <param name="outPutPetUID"> </param>
	public bool UpgradePetRet(Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext,int errorCode,int outPutPetUID)
	{
		// Builds a message carrying errorCode and outPutPetUID.
		Nettention.Proud.Message __msg=new Nettention.Proud.Message();
		__msg.SimplePacketMode=core.IsSimplePacketMode();
		Nettention.Proud.RmiID __rmiID = (Nettention.Proud.RmiID)3530;
		__msg.Write( __rmiID );
		
		// errorCode then outPutPetUID, both ints written back to back; outPutPetUID is written
		// whatever errorCode holds.
		Nettention.Proud.Marshaler.Write(__msg, errorCode );
		Nettention.Proud.Marshaler.Write(__msg, outPutPetUID );
		
		Nettention.Proud.HostID[] __remotes = new Nettention.Proud.HostID[1];
		__remotes[0]=remote;
		// Like the other single-target forms, each call builds and sends one Message to one host
		// and returns RmiSend's result unchanged.
		return RmiSend(__remotes,rmiContext,__msg,RmiName_UpgradePetRet,(Nettention.Proud.RmiID)3530);
	}

}
}
