/*
 * Shared holder of the client-to-client RMI stub and proxy; it binds no handlers and only supplies
 * the pair that TemplateServerEvent creates.
 */
using UnityEngine;
using Nettention.Proud;
using System.Runtime.CompilerServices;

namespace Net
{
	using BattleClientRmiStub = ClientC2C.Stub;
	using BattleClientRmiProxy = ClientC2C.Proxy;

	public class BattleServerClientEvent : TemplateServerEvent<BattleServerClientEvent, BattleClientRmiStub, BattleClientRmiProxy>
	{
		/// <summary>
		/// 생성자
		/// </summary>
		public BattleServerClientEvent() : base()
		{
		}
	}
}
