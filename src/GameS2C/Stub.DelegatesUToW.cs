/*
 * Declares the bool-returning handler signatures for replies and notices that the game server
 * sends to the client. Each handler gets the sender's HostID and an RmiContext, then the message's
 * own fields. The class is partial and derives from RmiStub.
 */
using System;
using Nettention.Proud;

namespace GameS2C
{
    // Stub
    public partial class Stub : RmiStub
    {
        /// <summary>
        /// After rmiContext, each signature lists the message's fields in order. For example,
        /// UseItemRet carries errorCode, itemUID and a Byte useCount, so useCount can only range
        /// from 0 to 255.
        /// </summary>
        public delegate bool UpdateSkillPointNotifyDelegate( HostID remote, RmiContext rmiContext , Int16 totalSkillPoint );
        public delegate bool UpdateSkillPointRetDelegate( HostID remote, RmiContext rmiContext , Int16 skillPoint );
        public delegate bool UpgradePetRetDelegate( HostID remote, RmiContext rmiContext , Int32 errorCode , Int32 outPutPetUID );
        public delegate bool UseItemRetDelegate( HostID remote, RmiContext rmiContext , Int32 errorCode , Int32 itemUID , Byte useCount );
        public delegate bool UsePetItemRetDelegate( HostID remote, RmiContext rmiContext , Int32 errorCode , Int32 srcPetUID , Byte currentLevel , Int32 currentExp );
        public delegate bool UserLoginRetDelegate( HostID remote, RmiContext rmiContext , Int32 errorCode , Int32 accountUID );
        public delegate bool UserSanctionDisconnectNotifyDelegate( HostID remote, RmiContext rmiContext );
        public delegate bool WaitJoinedGuildRetDelegate( HostID remote, RmiContext rmiContext , String guildName , Int64 requestTicks );
        public delegate bool WalletDataRetDelegate( HostID remote, RmiContext rmiContext , Shared.Wallet wallet );
        public delegate bool WriteGuildNotifyRetDelegate( HostID remote, RmiContext rmiContext , Int32 errorCode , String guildNotifyMsg );
    }
}
