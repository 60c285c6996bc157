/*
 * Runs the client side of an HTTP game server connection as a lazily created singleton, and tracks
 * whether the network and the game server can be reached. The constructor adds login, player data,
 * shop and leaderboard components. They get lifecycle calls from here and are ticked only while
 * web mode is on. HttpGameRequest queues a fixed set of message ids in MsgList, which TickSendMsg
 * sends one at a time as coroutines on PlayerData; every other id is recorded in AccountBook.
 * Login runs as a chain: auth request, game login, then player data. It sets sessionId,
 * gameRequestUrl and requestSeq, which every queued request needs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using LuaInterface;
using SimpleJson;

namespace RenteVik
{
	// Client app
	public class ClientApp 
	{
        /// <summary>
        /// Compared case-insensitively with the body of the server usability response in
        /// HttpServerUsablility.
        /// </summary>
        const string OK = "OK";
        const string FAILED = "Failed";
        const string EMPTY = "";
		/// <summary>
		/// Searched in insertion order, so GetComponent and RemoveComponent act on the first entry
		/// assignable to T.
		/// </summary>
		List<Component> components;
		string userId;
		bool bLogin = false;
		bool bWebMod = false;
		/// <summary>
		/// Pending login outcome for GameLogin: 0 means nothing to report, 1 is set by
		/// SetLogin(true) and -1 by OnLoginFailed; Tick delivers it once and resets it to 0.
		/// </summary>
		int loginResult = 0;
		private string version;

		public event System.Action<NetWorkState> NetWorkStateChangedEvent;

		public void OnApplicationQuit(bool bFromDedicatedServerGame=false)
		{
			// Components, AccountBook and PlayerData are told the app is inactive before any quit
			// hook runs.
			OnApplicationActive(false);
			foreach (var component in components)
			{
				component.OnApplicationQuit();
			}
			AGF.Singleton<AccountBook>.Instance.OnApplicationQuit();
		}

		public void OnApplicationActive(bool bActive)
		{
			foreach (var component in components)
			{
				component.OnApplicationActive(bActive);
			}
			AGF.Singleton<AccountBook>.Instance.OnApplicationActive(bActive);
			// PlayerData may not exist yet, so it is only notified when GetInstance returns an
			// object.
			var playerData = PlayerData.GetInstance();
			if(playerData != null)
			{
				playerData.OnApplicationActive(bActive);
			}
		}

		static ClientApp instance = null;
		static bool hasCreated = false;

		public static ClientApp Instance
		{
		    get
			{
				// Once hasCreated is set the getter never builds another instance, so at most one
				// ClientApp is ever constructed.
				if (instance == null && !hasCreated)
				{
					hasCreated = true;
					instance = new ClientApp();
				}

				return instance;
			}
		}
		/// <summary>
		/// Read by Component.Tick; while false, components keep their queued messages instead of
		/// dispatching them.
		/// </summary>
		bool canHandlePackage = true;
		/// <summary>
		/// Private, so Instance is the only way to get a ClientApp. MsgList and mainFuncs are
		/// created here because Tick and HttpGameRequest use them without null checks.
		/// </summary>
		ClientApp()
		{
			// https://forum.unity.com/threads/application-runinbackground-is-ignored-on-android-and-ios-platforms.372801/
			Application.runInBackground = true;

			// Read once here; GetVersion and every request's version field return this cached
			// value.
			version = Application.version;

			components = new List<Component>();
			this.AddComponent<LoginComponent>();
			this.AddComponent<PlayerDataComponent>();
			this.AddComponent<ShopComponent>();
			this.AddComponent<LeaderboardComponent>();
			MsgList = new List<CachedMsg>();
			mainFuncs = new List<FuncInfo>();

			Application.targetFrameRate = 30;
		}

		public UnityWebRequest GetAuthRequest()
        {
            // These three getters forward to the LoginComponent added in the constructor.
            var cmp = this.GetComponent<LoginComponent>();
            return cmp.GetAuthRequest();
        }

        public UnityWebRequest GetLoginRequest()
        {
            var cmp = this.GetComponent<LoginComponent>();
            return cmp.GetLoginRequest();
        }

        public string GetCdnServerUrl()
        {
            var cmp = this.GetComponent<LoginComponent>();
            return cmp.GetCdnServerUrl();
        }

		public void OnAuthLogin(string result, System.Action<bool> OnLoginResult)
        {
            try
            {
                // A reply that parses to something other than a JSON object reaches the component
                // as null.
                var jsonObj = SimpleJson.SimpleJson.DeserializeObject(result) as JsonObject;
                var cmp = this.GetComponent<LoginComponent>();
                cmp.OnAuthLogin(jsonObj, OnLoginResult);
            }
            catch(System.Exception ex)
            {
                var msg = string.Format("authlogin deserialize string:{0} get exception, ex:{1}, stack:{2}", result, ex.Message, ex.StackTrace);
                UnityEngine.Debug.Log(msg);
                // ClientDebugInfo is not a direct-send id, so this report is recorded in
                // AccountBook rather than posted at once.
                AddDebugInfo(msg);
                OnLoginFailed();
                if(OnLoginResult != null)
                {
                    OnLoginResult(false);
                }
            }
        }

		bool bDebugLogin = false;
		public void OnGameLogin(string result, System.Action<bool> OnLoginResult)
		{
			try
			{
				var jsonObj = SimpleJson.SimpleJson.DeserializeObject(result) as JsonObject;
				var cmp = this.GetComponent<LoginComponent>();
				// When the component reports failure this method changes no state here; the
				// success path below puts the client into the logged-in state.
				if(cmp.OnGameLogin(jsonObj, OnLoginResult))
				{
					// The server URL is kept both in memory for requests and in FW_SystemSetting
					// for later runs.
					gameRequestUrl = cmp.GetRequestUrl();
					var setting = AGF.Singleton<FW_SystemSetting>.Instance;
					setting.SetLastServerUrl(gameRequestUrl);
					if(jsonObj.ContainsKey("sessionId"))
					{
						sessionId = jsonObj["sessionId"].ToString();
						setting.SetSessionID(sessionId);
					}
					// Sequence numbers restart at 1 for each new session; SendHttpGameRequest adds
					// one per request it posts.
					requestSeq = 1;
					NetWorkChanged(NetWorkState.LOGINED);
					isGameServerOK = true;
					SetWebMode(true);
                    var game = GameLogin.GetGameLogin();
                    if(game != null)
                    {
                        game.SetLoginPhase(2);
                    }
					// The caller's callback is handed on to the player data fetch, so it fires
					// only after that step and not at game login itself.
					this.GetComponent<PlayerDataComponent>().GetPlayerData(OnLoginResult);
                    UnityEngine.Debug.Log("OnGameLogin succeeded");
				}
			}
            catch(System.Exception ex)
            {
                var msg = string.Format("ongamelogin deserialize string:{0} get exception, ex:{1}, stack:{2}", result, ex.Message, ex.StackTrace);
                UnityEngine.Debug.Log(msg);
                AddDebugInfo(msg);
                OnLoginFailed();
                if(OnLoginResult != null)
                {
                    OnLoginResult(false);
                }
            }
		}

		/// <summary>
		/// Puts the client into the same logged-in state as OnGameLogin without any request, but
		/// neither stores the session id in settings nor fetches player data.
		/// </summary>
		public void LocalLogin(string inUserId, string inSessionId)
		{
			SetUserID(inUserId);
			sessionId = inSessionId;
			requestSeq = 1;
			NetWorkChanged(NetWorkState.LOGINED);
			isGameServerOK = true;
			SetWebMode(true);
			var cmp = this.GetComponent<LoginComponent>();
			if(cmp != null)
			{
				gameRequestUrl = cmp.GetRequestUrl();
				AGF.Singleton<FW_SystemSetting>.Instance.SetLastServerUrl(gameRequestUrl);
			}
		}

		/// <summary>
		/// Resets every login flag. It clears isLogging so HttpAuthLogin can start again, and sets
		/// loginResult to -1 so the next Tick reports failure to GameLogin.
		/// </summary>
		public void OnLoginFailed()
		{
            UnityEngine.Debug.Log("Login failed!");
			loginResult = -1;
			NetWorkChanged(NetWorkState.CLOSED);
			isGameServerOK = false;
			SetWebMode(false);
			isLogging = false;
		}

		public void Tick(float deltaTime)
		{
			// Delivered from Tick, so GameLogin hears the result on the ticking thread however it
			// was produced.
			if(loginResult != 0)
			{
				var login = GameLogin.GetGameLogin();
				if(login != null)
				{
					login.OnLoginResult(loginResult > 0);
				}
				loginResult = 0;
			}
			// At 30 frames per second each deltaTime is about 0.033, so the check runs roughly
			// every 300 ticks; the counter resets to 0, dropping any time past the interval.
			checkNetworkTime += deltaTime;
			if(checkNetworkTime >= checkNetworkInterval)
			{
				checkNetworkTime = 0f;
				CheckNetworkStatus();
				// Probes the server only while it is marked down, which is how web mode comes back
				// after a failed request.
				TestServerUsablility();
			}
			AGF.Singleton<AccountBook>.Instance.Tick(deltaTime);
			LuaFramework.LocalPatchInfo.GetInstance().Tick(deltaTime);

			// RunFunc may add entries from other threads, so the list is taken under the lock and
			// run outside it. A queued func that calls RunFunc queues its work for the next Tick.
			FuncInfo[] funcs;
			// The list is copied and cleared under the lock, so funcs queued while these run wait
			// for the next Tick.
			lock(m_lockObject)
			{
				funcs = mainFuncs.ToArray();
				mainFuncs.Clear();
			}
			foreach(var funcInfo in funcs)
			{
				if(funcInfo.func != null)
				{
					funcInfo.func(funcInfo.param);
				}
			}

			// When web mode is off, components are not ticked and MsgList keeps its entries until
			// web mode returns.
			if(!Instance.IsWebMode())
				return;

			foreach (var component in components)
			{
				component.Tick(deltaTime);
			}
			TickSendMsg();
		}

		/// <summary>
		/// No duplicate check: a second component of the same type is added after the first and
		/// stays hidden from GetComponent.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T t = new T();
			t.SetOwner(this);
			components.Add(t);
			return t;
		}

		/// <summary>
		/// Removes only the first match and does nothing when none is present.
		/// </summary>
		public void RemoveComponent<T>() where T : Component
		{
			T t = null;
			for(int i = 0; i < components.Count; ++i)
			{
				t = components[i] as T;
				if(t != null)
				{
					components.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Returns the first component that is T or derives from it, or null when none matches.
		/// </summary>
		public T GetComponent<T>() where T : Component
		{
			T t = null;
			foreach (var component in components)
			{
				t = component as T;
				if (t != null)
					return t;
			}

			return null;
		}

		// Call it after login success
		public void SetUserID(string id)
		{
			userId = id;
		}

		public string GetUserID()
		{
			return userId;
		}

		public void OnConnected()
		{
			Debug.Log("Connected");

			foreach (var component in components)
			{
				component.RegisterServerRoutes();
			}
		}

		/// <summary>
		/// Only true queues a success report for Tick; false clears the flag without reporting
		/// anything.
		/// </summary>
		public void SetLogin(bool value = true)
		{
			bLogin = value;
			if(value)
			{
				loginResult = 1;
			}
		}

		public bool HasLogin()
		{
			return bLogin;
		}

		public void SetFacebookUserID(string userID)
		{
			var cmp = this.GetComponent<LoginComponent>();
			if(cmp != null)
			{
				cmp.SetFacebookUserID(userID);
			}
		}

		public bool IsFacebookLogin()
		{
			// Returns false when there is no LoginComponent to ask.
			var cmp = this.GetComponent<LoginComponent>();
			if(cmp != null)
			{
				return cmp.currentLoginType == Code.LoginType.LT_Facebook;
			}
			return false;
		}

		public void SetLoginParams(JsonObject args)
		{
			var cmp = this.GetComponent<LoginComponent>();
			if(cmp != null)
			{
				cmp.SetLoginParams(args);
			}
		}

		public void SetHandlePackage(bool value)
		{
			canHandlePackage = value;
		}

		public bool IsHandlePackage()
		{
			return canHandlePackage;
		}

		public bool IsWebMode(bool bCheck=false)
		{
			// A refresh can turn web mode off when the network is down, or back on only if the
			// server is also marked OK.
			if(bCheck)
			{
				CheckNetworkStatus();
			}
			return bWebMod;
		}

		public void SetWebMode(bool value)
		{
			bWebMod = value;
		}

		public void NetWorkChanged(NetWorkState state)
		{
			// The field is updated before the event fires, so handlers and NeedLogin see the new
			// state.
			netWorkState = state;
			if(NetWorkStateChangedEvent != null)
			{
				NetWorkStateChangedEvent(state);
			}
		}

		public string GetVersion()
		{
			return version;
		}

		/// <summary>
		/// One request waiting in MsgList, with the callbacks that SendHttpGameRequest invokes when
		/// it completes.
		/// </summary>
		private class CachedMsg
		{
			public int msgId;
			public JsonObject data;
			public System.Action<JsonObject> sucessFunc;
			public System.Action<string> failedFunc;
			public CachedMsg(int inMsgId, JsonObject inData, System.Action<JsonObject> inSucessFunc, System.Action<string> inFailedFunc)
			{
				msgId = inMsgId;
				data = inData;
				sucessFunc = inSucessFunc;
				failedFunc = inFailedFunc;
			}
		}

		private class FuncInfo
		{
			public object param;
			public System.Action<object> func;
		}

		/// <summary>
		/// sessionId and gameRequestUrl stay null until a login path sets them; SendHttpGameRequest
		/// and NeedLogin test both.
		/// </summary>
		string sessionId;
		string gameRequestUrl;
		int requestSeq;
		NetWorkState netWorkState;
		/// <summary>
		/// Returns true when the message is recorded in AccountBook or queued, and false when a
		/// direct-send id arrives outside web mode or before LOGINED. In that case the message is
		/// dropped and neither callback runs. Example: ClientDebugInfo (23) returns true even
		/// offline, because it is recorded, not sent.
		/// </summary>
		public bool HttpGameRequest(int msgId, JsonObject data = null, System.Action<JsonObject> sucessFunc = null, System.Action<string> failedFunc=null)
		{
			// Refreshing first means a lost network turns web mode off before the check below, so
			// direct-send ids are refused at once.
			CheckNetworkStatus();
			if(!ShouldDirectSend(msgId))
			{
				AGF.Singleton<AccountBook>.Instance.Record(msgId, data);
				return true;
			}
			if(!IsWebMode() || netWorkState != NetWorkState.LOGINED)
			{
				return false;
			}

			CachedMsg msg = new CachedMsg(msgId, data, sucessFunc, failedFunc);
			MsgList.Add(msg);
			return true;
		}

		bool isGameServerOK = false;
		bool isNetworkOK = false;
		float checkNetworkTime = 0f;
		/// <summary>
		/// Seconds of accumulated deltaTime between network checks and server probes in Tick.
		/// </summary>
		float checkNetworkInterval = 10f;
		Coroutine waitingSendMsg = null;
		/// <summary>
		/// True while a queued request is in flight; TickSendMsg starts nothing new until it
		/// clears.
		/// </summary>
		bool isWaitingMsg = false;
		List<CachedMsg> MsgList;
		/// <summary>
		/// Guards mainFuncs only; MsgList and the other fields are used without it.
		/// </summary>
		System.Object m_lockObject = new System.Object();
		List<FuncInfo> mainFuncs;

		void TickSendMsg()
		{
			// At most one message starts per Tick, always the oldest, because the loop breaks
			// after the first entry.
			if(MsgList.Count > 0 && !isWaitingMsg)
			{
				for(int i = 0; i < MsgList.Count; ++i)
				{
					CachedMsg msg = MsgList[i];
					var playerData = PlayerData.GetInstance();
					playerData.StartCoroutine(SendHttpGameRequest(msg.msgId, msg.data, msg.sucessFunc, msg.failedFunc));
					// The watchdog is started after the request coroutine has reached its first
					// yield, so waitingSendMsg is set by the time the request finishes and tries
					// to stop it.
					waitingSendMsg = playerData.StartCoroutine(EnsureFinishSendMsg());
					MsgList.RemoveAt(i);
					break;
				}
			}
		}

		bool ShouldDirectSend(int msgId)
		{
            // These ids are sent at once. All others, ClientDebugInfo included, are recorded in
            // AccountBook instead.
            return msgId == MessageID.GetPlayerData || msgId == MessageID.QueryCat || msgId == MessageID.UpdateAccountBook || msgId == MessageID.QueryArtbook || msgId == MessageID.QueryLeaderboard || msgId == MessageID.ClaimLeaderboard || msgId == MessageID.QueryLeaderboardResult || msgId == MessageID.ClientLogin;
		}

		IEnumerator SendHttpGameRequest(int msgId, JsonObject data, System.Action<JsonObject> sucessFunc, System.Action<string> failedFunc)
		{
			// Fails before setting isWaitingMsg, so the queue is not held up, and the callback
			// receives an empty string.
			if(sessionId == null || gameRequestUrl == null)
			{
				if(failedFunc != null)
				{
					failedFunc(string.Empty);
				}
				yield break;
			}
			isWaitingMsg = true;
			WWWForm formData = new WWWForm();
			formData.AddField("sessionId", sessionId);
			formData.AddField("seq", requestSeq);
			formData.AddField("msgId", msgId);
			// A one-shot flag set from a reply's utcTime field: the next request carries the
			// client's UTC hour offset, then the flag clears.
			if(bSendUTCTime)
			{
				if(data == null)
				{
					data = new JsonObject();
				}
				data["utcTime"] = GameUtil.GetUtcHourOffset();
				bSendUTCTime = false;
			}
			if(data != null)
			{
				formData.AddField("data", data.ToString());
			}
			formData.AddField("platform", GameUtil.GetPlatform());
			formData.AddField("version", GetVersion(), System.Text.Encoding.UTF8);

			UnityWebRequest www = UnityWebRequest.Post(gameRequestUrl, formData);
			www.timeout = UserData.DefaultTimeout;
			// The sequence number advances once per posted request, whatever its outcome.
			requestSeq++;
			yield return www.SendWebRequest();

			// Marking the server down also turns web mode off, so Tick stops sending until a
			// usability probe succeeds.
			if(www.isNetworkError || www.isHttpError)
			{
				Debug.LogWarning(www.error);
				SetGameServerStatus(false);
				if(failedFunc != null)
				{
					failedFunc(www.error);
				}
			}
			else
			{
				string result = www.downloadHandler.text;
				Debug.Log(result);
				AGF.Logger.Instance.Log(result);
				try
				{
					JsonObject jsonObj = null;
					try
					{
						jsonObj = SimpleJson.SimpleJson.DeserializeObject(result) as JsonObject;
					}
					catch(System.Exception parseEx)
					{
						var str = string.Format("clientapp deserialize string:{0} in http result get exception:{1}", result, parseEx.Message);
						Debug.Log(str);
						AGF.Logger.Instance.Log(str);
						Instance.AddDebugInfo(str);
                    }

					if(jsonObj != null)
					{
						if(jsonObj.ContainsKey("serverTime"))
						{
							// Example: serverTime 1000100 and client UTC 1000000 give a delta of
							// 100, which GetClientUtcTime adds to the client clock.
							int serverTime = System.Convert.ToInt32(jsonObj["serverTime"]);
							ServerClientDeltaTime = serverTime - (int)GameUtil.GetUtcTime();
						}
						if(jsonObj.ContainsKey("utcTime"))
						{
							int bSetUtc = System.Convert.ToInt32(jsonObj["utcTime"]);
							bSendUTCTime = (bSetUtc == 1);
						}
						if(jsonObj.ContainsKey("code"))
						{
							// HandleVersionCheck may rewrite code to OK before it is read here,
							// and it returns true on every path.
							if(HandleVersionCheck(jsonObj, msgId, data))
							{
								int code = System.Convert.ToInt32(jsonObj["code"]);
								if(code == Code.OK)
								{
									if(sucessFunc != null)
									{
										sucessFunc(jsonObj);
									}
								}
								else
								{
									if(failedFunc != null)
									{
										failedFunc(result);
									}
								}
							}
						}
						else
						{
							if(failedFunc != null)
							{
								failedFunc(string.Empty);
							}
						}
					}
					else
					{
						if(failedFunc != null)
						{
							failedFunc(string.Empty);
						}
					}
				}catch(System.Exception ex)
				{
					var str = string.Format("clientapp get exception:{0}, stack:{1}", ex.Message, ex.StackTrace);
					Debug.Log(str);
					AGF.Logger.Instance.Log(str);
					Instance.AddDebugInfo(str);
				}

				// Any response that arrives marks the server reachable, even one with a non-OK
				// code or an unparsable body.
				SetGameServerStatus(true);
			}
			isWaitingMsg = false;
			if(waitingSendMsg != null)
			{
				// Stops the watchdog so its late timeout cannot clear the gate of the next
				// request.
				PlayerData.GetInstance().StopCoroutine(waitingSendMsg);
				waitingSendMsg = null;
			}
		}

		/// <summary>
		/// If the request coroutine has not finished after UserData.DefaultTimeout seconds, this
		/// releases the gate and the handle so the next queued message can go.
		/// </summary>
		IEnumerator EnsureFinishSendMsg()
		{
			yield return new WaitForSeconds(UserData.DefaultTimeout);
			isWaitingMsg = false;
			waitingSendMsg = null;
		}

		/// <summary>
		/// Keeps the update dialog to one showing per run, however many replies carry ToUpdate.
		/// </summary>
		bool bPopUpdate = true;
		/// <summary>
		/// Maintain and ToUpdate are rewritten to OK in the reply, so the caller runs the success
		/// callback; ToUpdate also shows the Lua update dialog the first time. Kick reloads player
		/// data from the reply and returns to the main level, leaving code as Kick so the caller
		/// runs the failure callback.
		/// </summary>
		public bool HandleVersionCheck(JsonObject data, int msgId = 0, JsonObject sendData = null)
		{
			int code = System.Convert.ToInt32(data["code"]);
            if (code == Code.Maintain)
            {
                data["code"] = Code.OK;
                return true;
            }
			if(code == Code.ToUpdate)
			{
				if(bPopUpdate)
				{
					bPopUpdate = false;
					LuaFramework.Util.CallMethod("MessageBoxYesCtrl", "PopToUpdate", LangUtil.GetInstance().Localize("GameAppStoreUpdate"), "UITopCanvas");
				}
                data["code"] = Code.OK;
                return true;
			}
			if(code == Code.Kick)
			{
				if(msgId > 0 && sendData != null)
				{
					string msg = string.Format("server kick, id:{0}, data:{1}", msgId, sendData.ToString());
					AGF.Logger.Instance.Log(msg);
					Debug.Log(msg);
				}
				UnityEngine.Debug.Log("server kick, goto main level");
				PlayerData.GetInstance().LoadFromServer(data, true);
				PlayerData.GetInstance().SetChooseButton("StoryButton");
				GameUtil_Level.GotoMainLevel(true, false);
				return true;
			}
			return true;
		}

		// Game api
		public void AddToPlayerOwnedJigsaw(int id, System.Collections.IEnumerable assembledID, bool bFinish)
		{
			PlayerDataComponent.GetInstance().AddToPlayerOwnedJigsaw(id, assembledID, bFinish);
		}

		public void CleanAssembledIDListByID(int inMeshID)
		{
			PlayerDataComponent.GetInstance().CleanAssembledIDListByID(inMeshID);
		}

		public void FinishJigsaw(int inID, int heartCount)
		{
			PlayerDataComponent.GetInstance().FinishJigsaw(inID, heartCount);
		}

		public void UnlockArtbookGroup(int inGroupID, LuaFunction func)
		{
			PlayerDataComponent.GetInstance().UnlockArtbookGroup(inGroupID, func);
		}

		public void UnlockArtbook(int inID, LuaFunction func)
		{
			PlayerDataComponent.GetInstance().UnlockArtbook(inID, func);
		}

		public void EnterJigsaw(int itemId, int groupId)
		{
			PlayerDataComponent.GetInstance().EnterJigsaw(itemId, groupId);
		}

		public void NewCollection(int iThemeId)
		{
			PlayerDataComponent.GetInstance().NewCollection(iThemeId);
		}

		public void ViewCollection(int iThemeId)
		{
			PlayerDataComponent.GetInstance().ViewCollection(iThemeId);
		}

		public void QueryCat()
		{
			PlayerDataComponent.GetInstance().QueryCat();
		}

		public void ClaimCatPiece(JsonObject data)
		{
			PlayerDataComponent.GetInstance().ClaimCatPiece(data);
		}

		// shopId = ShopLine.ID
		public bool BuyShopItem(int shopId, int type, System.Action<bool, JsonObject> func)
		{
			var cmp = this.GetComponent<ShopComponent>();
			if(cmp != null)
			{
				// Returns false without a ShopComponent; otherwise whatever the shop returns.
				return cmp.BuyShopItem(shopId, type, func);
			}
			return false;
		}

		public void EnterSpirit()
		{
			PlayerDataComponent.GetInstance().EnterSpirit();
		}

		public void SpawnSpirit(int currentCount)
		{
			PlayerDataComponent.GetInstance().SpawnSpirit(currentCount);
		}

		public void ClickSpirit(int count, uint remainCount, uint spawnTime)
		{
			PlayerDataComponent.GetInstance().ClickSpirit(count, remainCount, spawnTime);
		}

		public void WatchAdvertisement(int id, int type, LuaFunction func)
		{
			PlayerDataComponent.GetInstance().WatchAdvertisement(id, type, func);
		}

		public void WatchAdvertisement(int id, int type, System.Action func)
		{
			PlayerDataComponent.GetInstance().WatchAdvertisement(id, type, func);
		}

		public void PreviewArtBookPiece(int id)
		{
			PlayerDataComponent.GetInstance().PreviewArtBookPiece(id);
		}

		/// <summary>
		/// Set to true by the successful login paths in SetGameServerStatus and OnLoginResult.
		/// </summary>
		bool isInGame = false;
		public void SetInGame(bool value)
		{
			isInGame = value;
		}
		public bool GetInGame()
		{
			return isInGame;
		}

		public void GmCommand(int id, string param=null)
		{
			PlayerDataComponent.GetInstance().GmCommand(id, param);
		}

		public void FinishTutorial()
		{
			PlayerDataComponent.GetInstance().FinishTutorial();
		}

		/// <summary>
		/// Safe to call from any thread; func runs with param during the next Tick on whichever
		/// thread calls Tick, and a null func is skipped.
		/// </summary>
		public void RunFunc(object param, System.Action<object> func)
		{
			lock(m_lockObject)
			{
				var funcInfo = new FuncInfo();
				funcInfo.param = param;
				funcInfo.func = func;
				mainFuncs.Add(funcInfo);
			}
		}

		/// <summary>
		/// Keeps HttpAuthLogin from starting a second login chain while one is running.
		/// </summary>
		bool isLogging = false;
		/// <summary>
		/// Going up with the network available and a login needed starts the auth chain, leaving
		/// isGameServerOK false until OnLoginResult. Meanwhile the probe can call in again, and
		/// isLogging stops a second chain. With no network the server is marked OK, but web mode
		/// waits for SetNetworkStatus(true).
		/// </summary>
		public void SetGameServerStatus(bool value)
		{
			// A false report turns web mode off every time, even when the flag already says the
			// server is down.
			if(!value)
			{
				SetWebMode(false);
			}
			if(isGameServerOK == value)
				return;
			if(value)
			{
				if(isNetworkOK)
				{
					if(NeedLogin())
					{
						PlayerData.GetInstance().StartCoroutine(HttpAuthLogin());
					}
					else
					{
						SetInGame(true);
						isGameServerOK = true;
						SetWebMode(true);
					}
				}
				else
				{
					isGameServerOK = true;
					if(isNetworkOK)
					{
						SetWebMode(true);
					}
				}
			}
			else
			{
				isGameServerOK = false;
			}
		}

		public void SetNetworkStatus(bool value)
		{
			// As with the server flag, false turns web mode off each time; true turns it on only
			// when the game server is also OK.
			if(!value)
			{
				SetWebMode(false);
			}
			if(isNetworkOK == value)
				return;
			if(value)
			{
				isNetworkOK = true;
				if(isGameServerOK)
				{
					SetWebMode(true);
				}
			}
			else
			{
				isNetworkOK = false;
			}
		}

		void CheckNetworkStatus()
		{
			// Network availability comes from LuaFramework.Util.NetAvailable each time this runs.
			SetNetworkStatus(LuaFramework.Util.NetAvailable);
		}

		void TestServerUsablility()
		{
			var playerData = PlayerData.GetInstance();
			if(playerData != null && !isGameServerOK)
			{
				playerData.StartCoroutine(HttpServerUsablility());
			}
		}

		/// <summary>
		/// No timeout is set on this request; a body other than OK leaves the server status
		/// unchanged.
		/// </summary>
		IEnumerator HttpServerUsablility()
		{
			var cmp = this.GetComponent<LoginComponent>();
			UnityWebRequest www = cmp.GetServerUsablilityRequest();
			if(www == null)
				yield break;
			yield return www.SendWebRequest();
			if(www.isNetworkError || www.isHttpError)
			{
				SetGameServerStatus(false);
			}
			else
			{
				string result = www.downloadHandler.text;
				if(string.Compare(result, OK, true) == 0)
				{
					SetGameServerStatus(true);
				}
			}
		}

		bool NeedLogin()
		{
			// True while any piece of the logged-in state is missing: session id, request URL, or
			// the LOGINED state.
			return sessionId == null || gameRequestUrl == null || netWorkState != NetWorkState.LOGINED;
		}

		/// <summary>
		/// First step of the login chain; its result goes to OnAuthLoginResult, which starts
		/// HttpGameLogin on success.
		/// </summary>
		IEnumerator HttpAuthLogin()
		{
			if(isLogging || !NeedLogin())
				yield break;
			isLogging = true;
			UnityWebRequest www = GetAuthRequest();
			www.timeout = UserData.DefaultTimeout;
			yield return www.SendWebRequest();
			if(www.isNetworkError || www.isHttpError)
			{
				Debug.Log(www.error);
				OnLoginFailed();
			}
			else
			{
				OnAuthLogin(www.downloadHandler.text, OnAuthLoginResult);
			}
		}

		void OnAuthLoginResult(bool bSuccess)
		{
			if(bSuccess)
			{
				PlayerData.GetInstance().StartCoroutine(HttpGameLogin());
			}
			else
			{
				OnLoginFailed();
			}
		}

		IEnumerator HttpGameLogin()
		{
			UnityWebRequest www = ClientApp.Instance.GetLoginRequest();
			www.timeout = UserData.DefaultTimeout;
			yield return www.SendWebRequest();
			if(www.isNetworkError || www.isHttpError)
			{
				Debug.Log(www.error);
				OnLoginFailed();
			}
			else
			{
				// OnLoginResult is passed as the callback that ends the chain once player data has
				// been fetched.
				OnGameLogin(www.downloadHandler.text, OnLoginResult);
			}
		}

		/// <summary>
		/// Success marks the client in game and the server OK, and clears isLogging; web mode turns
		/// on only if the network is up.
		/// </summary>
		public void OnLoginResult(bool bSuccess)
		{
			if(bSuccess)
			{
				SetInGame(true);
				isGameServerOK = true;
				if(isNetworkOK)
				{
					SetWebMode(true);
				}
				isLogging = false;
			}
			else
			{
				OnLoginFailed();
			}
		}

		public void SetFinishCatTutorial(int value)
		{
			PlayerDataComponent.GetInstance().SetFinishCatTutorial(value);
		}

		public void AddDebugInfo(string msg)
		{
            var data = new JsonObject();
			// The report gets PlayerData's version string appended and goes into AccountBook,
			// since ClientDebugInfo is not a direct-send id.
			msg = string.Format("{0},{1}", msg, PlayerData.GetInstance().GetVersionStr());
            data["msg"] = msg;
			HttpGameRequest(MessageID.ClientDebugInfo, data, null, null);
		}

		float debugLoginTime = 0;
		string debugLoginMsg;
		/// <summary>
		/// Appends a line with the seconds since BeginDebugLogin; lines are joined with newlines.
		/// </summary>
		public void DebugLogin(string msg)
		{
			var deltaTime = Time.time - debugLoginTime;
			msg = string.Format("{0}, {1}", msg, deltaTime);
			if(string.IsNullOrEmpty(debugLoginMsg))
			{
				debugLoginMsg = msg;
			}
			else
			{
				debugLoginMsg = string.Format("{0}\n{1}", debugLoginMsg, msg);
			}
		}

		public void BeginDebugLogin()
		{
			debugLoginTime = Time.time;
			bDebugLogin = true;
			debugLoginMsg = null;
			DebugLogin("debuglogin start");
		}

		public void EndDebugLogin()
		{
			if(bDebugLogin)
			{
				bDebugLogin = false;
				DebugLogin("debuglogin end");
				var deltaTime = Time.time - debugLoginTime;
				// Example: begin at 5.0 and end at 40.0 gives 35 seconds, which is over 30, so the
				// collected log is reported.
				if(deltaTime > 30)
				{
					AddDebugInfo(debugLoginMsg);
				}
				UnityEngine.Debug.Log("@@@EndDebugLogin:" + debugLoginMsg);
			}
		}

		int ServerClientDeltaTime = 0;
		public uint GetClientUtcTime()
		{
			// The UTC time is cast to int, shifted by the server delta, then cast to uint; a
			// negative result would wrap around.
			int time = (int)GameUtil.GetUtcTime();
			time += ServerClientDeltaTime;
			return (uint)time;
		}

		public int GetServerToClientDeltaTime()
        {
            return ServerClientDeltaTime;
        }

		bool bSendUTCTime = false;

		public void ClaimLoginBonus()
		{
			PlayerDataComponent.GetInstance().ClaimLoginBonus();
		}

		public void UpdateCallCatBackInfo(int iAction, int iBellId = -1)
		{
			PlayerDataComponent.GetInstance().UpdateCallCatBackInfo(iAction, iBellId);
		}

		public void UnlockFurniture(int id)
		{
			PlayerDataComponent.GetInstance().UnlockFurniture(id);
		}

		public void UpdateFurnitureInfo(List<int> index, List<int> ids)
		{
			PlayerDataComponent.GetInstance().UpdateFurnitureInfo(index, ids);
		}

		public void ClaimSlotReward(int chestId, int rate)
		{
			PlayerDataComponent.GetInstance().ClaimSlotReward(chestId, rate);
		}

        public void ClientLogin(System.Action callback)
        {
            PlayerDataComponent.GetInstance().ClientLogin(callback);
        }

        public void ApplyPatch(JsonObject data)
        {
            PlayerDataComponent.GetInstance().ApplyPatch(data);
        }

		public void AddOwnedDiamonGroup(int diamonGroupID)
		{
			PlayerDataComponent.GetInstance().AddOwnedDiamonGroup(diamonGroupID);
		}

		public void FinishDiamondLevel(int groupId, List<int> targetList, int diamond)
		{
			PlayerDataComponent.GetInstance().FinishDiamondLevel(groupId, targetList, diamond);
		}
	}
}
