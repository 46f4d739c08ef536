/*
 * Describes a party room: the captain's host ID and identity, the book to play, the room type and
 * three numbered slots, each holding a character, a state and a quick-join flag.
 */
using Nettention.Proud;

namespace Shared
{
    public class RoomSlot
    {
        public byte       SlotNumber;
        public int        CharUID;
        public byte       SlotState;   // ESTATE : 0. 비워짐. 1. 접속함. 2. 준비완료.
        public bool       IsQuickJoin;

        public void Clear()
        {
            CharUID     = 0;
            SlotState   = 0;
            IsQuickJoin = false;
        }
    }

    public class RoomSlotList
    {
        /// <summary>
        /// Created with three null entries; nothing here fills them.
        /// </summary>
        public RoomSlot[] RoomSlotArray = new RoomSlot[3];

        public RoomSlotList()
        {
        }
    }

    public class RoomInfo
    {
        public HostID           P2PGroupHostID; // 방장의 HostID
        public int              CaptainAccountUID;
        public string           CaptainNickName;

        public int bookDetailTID; // 유저가 플레이하려는 책 TID
		public byte roomType;// 일반, 빠른입장, PvP
        public RoomSlot[] RoomSlotArray = new RoomSlot[3];

        public RoomInfo()
        {
            // Slot numbers are 1-based, so index 0 holds slot 1.
            RoomSlotArray[0] = new RoomSlot(); RoomSlotArray[0].SlotNumber = 1;
            RoomSlotArray[1] = new RoomSlot(); RoomSlotArray[1].SlotNumber = 2;
            RoomSlotArray[2] = new RoomSlot(); RoomSlotArray[2].SlotNumber = 3;
        }

        public void Init()
        {
            CaptainAccountUID = 0;
            CaptainNickName   = string.Empty;
            bookDetailTID     = 0;
			roomType = 0;
            P2PGroupHostID    = 0;
            // Clear leaves SlotNumber alone, so the 1 to 3 numbering from the constructor survives
            // Init.
            foreach (RoomSlot slot in RoomSlotArray) slot.Clear();
        }
    }
}
