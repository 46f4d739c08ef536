// Stand-in for the game's servers: the game server's answers to the cheat commands typed in chat.
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	/// <summary>
	/// A command is the player's nickname followed by "/Name/Value" (KServerCheatManager); the
	/// client sends "CreatePet" for each reward pet row of its cheat base item table, with the
	/// pet's table ID as the value.
	/// </summary>
	public partial class GameServer
	{
		void RegisterCheat()
		{
			m_stub.CheatReq = CheatReq;
		}

		bool CheatReq(HostID remote, RmiContext rmiContext, string command)
		{
			Account account = Session(remote);
			string[] words = account != null && account.Selected != null && command != null && command.StartsWith(account.NickName + "/")
				? command.Substring(account.NickName.Length + 1).Split('/') : new string[0];
			int value;
			bool done = words.Length == 2 && int.TryParse(words[1], out value) && Cheat(remote, account, words[0], value);
			m_proxy.CheatRet(remote, Reliable, Code(done ? ErrorCode.Success : ErrorCode.FailedCheat));
			return true;
		}

		bool Cheat(HostID remote, Account account, string name, int value)
		{
			switch (name)
			{
				case "CreatePet":
					{
						if (SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(value) == null)
						{
							return false;
						}
						DbPetData pet = new DbPetData();
						pet.CharUID = account.Selected.Info.CharUID;
						pet.PetUID = m_host.Users.NewUID();
						pet.PetTID = value;
						pet.Level = 1;
						account.Pets.Add(pet);
						m_proxy.CreatePetRet(remote, Reliable, Code(ErrorCode.Success), new List<DbPetData>() { pet });
						return true;
					}
			}
			return false;
		}
	}
}
