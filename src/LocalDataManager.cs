/*
 * Settings kept on the device: the options, the SNS id and the notice close times for the device,
 * and per account and character the new-icon flags, attendance history and unlocked contents.
 * Everything is saved as one JSON text under one PlayerPrefs key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class LocalDataManager : Singleton<LocalDataManager>
{
	public const string SaveKey = "LocalData";

	/// <summary>
	/// A point in time kept as UTC ticks; 0 means unset.
	/// </summary>
	public class DateTimeData
	{
		public long Ticks;

		public bool IsNullOrEmpty() { return Ticks == 0; }
		public DateTime ToDateTime() { return new DateTime(Ticks, DateTimeKind.Utc); }
		public void SetDateTime(DateTime time) { Ticks = time.ToUniversalTime().Ticks; }
		public void Clear() { Ticks = 0; }
	}

	public class ContentsUseLevelDataClass
	{
		public bool UnlockInfinityTower;
		public bool UnlockPVP;
		public bool UnlockRaid;
	}

	public class LocalCharacterDataClass
	{
		public string ID = string.Empty;
		public ContentsUseLevelDataClass ContentsUseLevelData = new ContentsUseLevelDataClass();
	}

	public class LocalDataClass
	{
		public string ID = string.Empty;
		public bool AcceptFriendNewIcon;
		public string Attend_History = string.Empty;
		public List<LocalCharacterDataClass> CharacterList = new List<LocalCharacterDataClass>();

		public LocalCharacterDataClass FindAndNew(string characterID)
		{
			LocalCharacterDataClass data = CharacterList.Find(character => character.ID == characterID);
			if (data == null)
			{
				data = new LocalCharacterDataClass() { ID = characterID };
				CharacterList.Add(data);
			}
			return data;
		}
	}

	public class SaveDataClass
	{
		public bool InviteBattleEnable = true;
		public bool InvitePVPEnable = true;
		public bool PushNotifyEnable = true;
		public string SNSTwitterUserID = string.Empty;
		public DateTimeData NoticeCloseSaveTime = new DateTimeData();
		public DateTimeData NoticeBannerCloseSaveTime = new DateTimeData();
		public List<LocalDataClass> UserList = new List<LocalDataClass>();
	}

	public SaveDataClass SaveData;

	public override void Init()
	{
		Load();
	}

	/// <summary>
	/// Unreadable saved text starts over with the defaults.
	/// </summary>
	public void Load()
	{
		string json = PlayerPrefs.GetString(SaveKey, string.Empty);
		SaveData = null;
		if (!string.IsNullOrEmpty(json))
		{
			try { SaveData = JsonMapper.ToObject<SaveDataClass>(json); }
			catch (Exception e) { Debug.LogWarning("LocalDataManager.Load : " + e.Message); }
		}
		if (SaveData == null) SaveData = new SaveDataClass();
	}

	public void Save()
	{
		PlayerPrefs.SetString(SaveKey, JsonMapper.ToJson(SaveData));
		PlayerPrefs.Save();
	}

	public LocalDataClass Find(string userID)
	{
		return SaveData.UserList.Find(user => user.ID == userID);
	}

	public LocalDataClass FindAndNew(string userID)
	{
		LocalDataClass data = Find(userID);
		if (data == null)
		{
			data = new LocalDataClass() { ID = userID };
			SaveData.UserList.Add(data);
		}
		return data;
	}
}
