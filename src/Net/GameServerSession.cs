/*
 * Runs the game-server connection. Connect and Disconnect set and clear the GameServer flag in
 * KServerNetwork, each update sets the keep-alive cool time, and each alive event sends a
 * keep-alive notice. OnLeaveServer decides whether and where to reconnect. Because the flag is
 * cleared before a client-side disconnect, a leave that finds it absent is treated as deliberate
 * and not reconnected.
 */
namespace Net
{

	public class GameServerSession : ServerSessionTemplate<GameServerSession>
	{
		public GameServerSession()
		{
			AliveEnable = true;

			AddServerEvent( TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.SharedInstance() );
		}

		public override bool Connect(string IPAddress, ushort Port, bool UseIPv6 )
		{
			// An open connection returns true without setting the flag or connecting again.
			if( IsConnection )
			{
				return true;
			}

			KSingleton<KServerNetwork>.ins.AddConnectServerFlag( EConnectServerFlags.GameServer );

			return base.Connect(IPAddress, Port, UseIPv6);
		}

		public override void Disconnect()
		{
			KSingleton<KServerNetwork>.ins.RemoveConnectServerFlag( EConnectServerFlags.GameServer );
			
			base.Disconnect();
		}

		public override void UpdateEvent( float DeltaTime )
		{
			base.UpdateEvent( DeltaTime);
			
			// The cool time is set again on every update: 18 while the in-game scene is loaded and
			// 25 otherwise.
			if ( KClientData.isIngameLoaded )
			{
				AliveCoolTime = 18.0f;
			}
			else
			{
				AliveCoolTime = 25.0f;
			}
						
		}

		public override void UpdateAliveEvent( float DeltaTime )
		{
			base.UpdateAliveEvent( DeltaTime);
			
			Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.NotifyKeepAlive( Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
		}

		protected override void OnJoinServerComplete( Nettention.Proud.ErrorInfo ErrorInfo, Nettention.Proud.ByteArray ReplyFromServer)
		{
			base.OnJoinServerComplete(ErrorInfo, ReplyFromServer);
		}

		protected override void OnLeaveServer( Nettention.Proud.ErrorInfo ErrorInfo )
		{
			base.OnLeaveServer(ErrorInfo);

			// The chat server is dropped on every game-server leave, before any reconnect
			// decision.
			KSingleton<KServerNetwork>.ins.Disconnect_ChatServer();

			// 중복 로그인으로 연결이 끊어진다면 리커넥트를 시도해서는 안된다. 
			if ( TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.IsDoubleLogin) {
				return;
			}

			// 제재로 연결이 끊어진다면 리커넥트를 시도해서는 안된다.
			if ( TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.IsSanction) {
				return;
			}

			// 현재 OnLeaveServer가 불렸으면서 ConnectServerFlags에 GameServer가 체크되어 있지 않다면
			// 클라이언트에서 명시적으로 GameSever로 연결을 끊은 경우가 된다. 이 경우에도 리커넥션을 하지 않는다.
			if ( !KSingleton<KServerNetwork>.ins.ContainsConnectServerFlag( EConnectServerFlags.GameServer ) )
				return;

			// If login data never finished arriving, play restarts from the title instead of
			// reconnecting.
			if ( !KSingleton<KServerNetwork>.ins.LoginDataRecvComplete ) {
				KSingleton<KServerNetwork>.ins.To_Title_ResetAndPlay();
			}
			else {
				// Only single play and the infinity tower reconnect back into the running game;
				// every other case, in game or not, reconnects to the lobby.
				if ( KGlobalData.Ins.IngamePlaying ) {
					if ( KGlobalData.Ins.isSingle || KGlobalData.Ins.isInfinityTower ) {
						if ( KGlobalData.Ins.isSingle ) {
							KSingleton<KServerNetwork>.ins.Reconnect_To_ContinueIngame_ResetAndPlay();
						}
						else if ( KGlobalData.Ins.isInfinityTower ) {
							KSingleton<KServerNetwork>.ins.Reconnect_To_ContinueIngame_ResetAndPlay();
						}
					}
					else {
						KSingleton<KServerNetwork>.ins.Reconnect_To_Lobby_ResetAndPlay();
					}
				}
				else {
					KSingleton<KServerNetwork>.ins.Reconnect_To_Lobby_ResetAndPlay();
				}
			}
		}
	}

}
