using System;

namespace Shared
{
	/// <summary>
	/// One mailbox entry. SendTime and ExpireTime are DateTime here, though chat keeps times as
	/// ticks.
	/// </summary>
	public class MailInfo
	{       
        public int      MailUID		   ; //우편 테이블 ID
        public string   SenderName ;   //전송자 닉네임
        public byte     ItemType   ;   //아이템타입(1.아이템)
        public int      ItemTableId;   //아이템 테이블 ID
        public string   Comment    ;   //조작 대상 닉네임
        public bool     IsNew	   ;   //새로운 우편 여부
        public DateTime SendTime   ;   //우편 전송된 시간
        public DateTime ExpireTime ;   //우편 보관 만료일.
        /// <summary>
        /// 1 marks mail for the summoner menu; any other value goes to the lobby mailbox.
        /// </summary>
        public byte     MailType   ;   // 소환사 메뉴서 1, 로비 우편함은 1이 아닌 것. 클라이언트에서 갭트랙해주기 위한용도.
    }
}
