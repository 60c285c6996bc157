/*
 * Builds the requests for a two-step login, first to an auth server and then to a login server,
 * and interprets their replies. The constructor reads hosts, ports and the CDN server from
 * BuildVersionConfig, loads a device id, and then decides whether each URL gets an explicit port.
 * The identity sent is the Facebook user id after SetFacebookUserID, and the device id otherwise;
 * it goes into the auth headers, the login form and generic request arguments. Reply handlers
 * store the user id on success and pass version-check codes to the owner. They report failure
 * through the owner and through the caller's callback.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.IO;
using System.Text;
using System.Net;
using LuaFramework;

namespace RenteVik
{
    class LoginComponent:Component
    {
        /// <summary>
        /// Hosts are trimmed copies of the build config values and may be null.
        /// </summary>
        private string authHost;
        private int authPort;
        private string loginHost;
        private int loginPort;
        private string cdnServer;

        /// <summary>
        /// Facebook user id, sent only while loginType is LT_Facebook.
        /// </summary>
        private string token;
        /// <summary>
        /// Device id from LoadUUID, sent for every login type other than Facebook.
        /// </summary>
        private string uuid;
        private Code.LoginType loginType = Code.LoginType.LT_Device;
        /// <summary>
        /// When a flag is true, URLs use host:port; otherwise they use the host alone.
        /// </summary>
        private bool isAuthValidIp;
        private bool isLoginValidIp;

        public Code.LoginType currentLoginType
        {
            get
            {
                return loginType;
            }
        }

        const string uuidService = "uuid";
        const string uuidKey = "UUID_KEY_PLACEHOLDER";


        /// <summary>
        /// The order matters: ParseServer reads the hosts and ports that LoadConfig sets.
        /// </summary>
        public LoginComponent()
        {
            // 加载登陆服务器配置
            LoadConfig();
            // 解析登陆服务器IP和端口
            ParseServer();
        }

        private void LoadConfig()
        {
            authHost = BuildVersionConfig.FinalAuthHost;
            if(authHost != null)
            {
                authHost = authHost.Trim();
            }
            authPort = BuildVersionConfig.FinalAuthPort;

            loginHost = BuildVersionConfig.FinalLoginHost;
            if(loginHost != null)
            {
                loginHost = loginHost.Trim();
            }
            loginPort = BuildVersionConfig.FinalLoginPort;

            cdnServer = BuildVersionConfig.FinalCDNServer;
            if(cdnServer != null)
            {
                cdnServer = cdnServer.Trim();
            }

            uuid = LoadUUID();
        }

        private void ParseServer()
        {
            IPAddress ip;
            try
            {
                isAuthValidIp = IPAddress.TryParse(authHost, out ip);
            }
            catch (Exception e)
            {
                isAuthValidIp = false;
            }

            isAuthValidIp = authPort > 0;


            try
            {
                isLoginValidIp = IPAddress.TryParse(loginHost, out ip);
            }
            catch (Exception e)
            {
                isLoginValidIp = false;
                Debug.LogWarningFormat("parse:{0} failed, error:{1}", loginHost, e.Message);
            }

            isLoginValidIp = loginPort > 0;
        }


        protected override void RegisterRoutes()
        {
            // Server-pushed onReturnToLogin messages go to HandleReturnToLogin, which logs out to
            // the login level.
            routes.Add("onReturnToLogin", HandleReturnToLogin);
        }

        #region AuthLogin相关
        public void OnAuthLogin(SimpleJson.JsonObject result, Action<bool> OnLoginResult)
        {
            // Success requires status to be exactly "ok", and then the token and id keys must both
            // be present. The user id is stored on both the owner and FW_SystemSetting.
            if (result.ContainsKey("status") && result["status"].ToString() == "ok")
            {
                string token = result["token"].ToString();
                string userid = result["id"].ToString();

                owner.SetUserID(userid);
                FW_SystemSetting.Instance.SetUserID(userid);

                if(OnLoginResult != null)
                    OnLoginResult(true);
            }
            else
            {
                owner.OnLoginFailed();

                if(OnLoginResult != null)
                    OnLoginResult(false);
            }
        }
        #endregion

        #region GameLogin相关
        public bool OnGameLogin(SimpleJson.JsonObject result, Action<bool> OnLoginResult)
        {
            // Returns true only for Code.OK, without calling the callback. Codes strictly between
            // FAIL and MaxFail go to owner.HandleVersionCheck, and its answer is returned. Any
            // other code, or a reply without a code, counts as failure.
            if(result.ContainsKey("code"))
            {
                int code = Convert.ToInt32(result["code"]);
                Debug.Log("OnGameLogin, code=" + code);
                if (code == Code.OK)
                {
                    return true;
                }

                if(code > Code.FAIL && code < Code.MaxFail)
                {
                    return owner.HandleVersionCheck(result, 0);
                }
            }

            owner.OnLoginFailed();

            if (OnLoginResult != null) OnLoginResult(false);

            return false;
        }

        #endregion

        #region LoginRequestParameters
        /// <summary>
        /// Facebook logins send the Facebook user id; every other type sends the device id.
        /// </summary>
        private string GetToken()
        {
            if (loginType == Code.LoginType.LT_Facebook)
            {
                return token;
            }

            return uuid;
        }

        private void ResetToken()
        {
            // must reset to device
            loginType = Code.LoginType.LT_Device;
        }
        private string LoadUUID()
        {
            bool isNewPlayer = false;
            if (isNewPlayer)
            {
                return GameUtil.GenerateGuid();
            }
            return ReadUUID();
        }

        /// <summary>
        /// An existing file takes priority. Without one, the platform device id is returned and
        /// nothing is written. A new GUID is generated and saved only if that call throws.
        /// </summary>
        private string ReadUUID()
        {
            string dataPath = Application.persistentDataPath;     //Windows C:/Users/UserName/AppData/LocalLow/CompanyName/ProductName

            string path = dataPath + "/" + "uuid" + ".dat";

            if (File.Exists(path))
            {
                return ReadUUIDFromFile(path);
            }
            else
            {
                try
                {
                    return CMPNativeUtil.Instance.GetDeviceId();
                }
                catch (Exception e)
                {
                    return WriteUUIDToFile(path);
                }
            }
            
        }

        private string ReadUUIDFromFile(string fileName)
        {
            // Any exception while reading or decrypting replaces the file with a new GUID, so the
            // stored device id changes.
            try
            {
                string encrypted = File.ReadAllText(fileName, Encoding.UTF8);
                return GameEncoding.DecryptDES(encrypted, uuidKey);
            }
            catch (Exception e)
            {
                return WriteUUIDToFile(fileName);
            }
        }

        string WriteUUIDToFile(string fileName, string tempid=null)
        {
            // Creates the folder if needed, and uses a new GUID when tempid is null. Only the
            // encrypted form is written, while the plain id is returned.
            string folder = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            if (tempid == null)
            {
                tempid = GameUtil.GenerateGuid();
            }

            string data = GameEncoding.EncryptDES(tempid, uuidKey);
            File.WriteAllText(fileName, data, Encoding.UTF8);

            return tempid;
        }

        public void SetLoginParams(SimpleJson.JsonObject args)
        {
            // Fills the caller's args in place, overwriting any existing token, type or platform
            // keys.
            args["token"] = GetToken();
            args["type"] = (int)loginType;
            args["platform"] = GameUtil.GetPlatform();
        }
        #endregion

        #region Facebook In/Out
        public void SetFacebookUserID(string userID)
        {
            // Every later request uses the Facebook identity until ResetToken runs.
            loginType = Code.LoginType.LT_Facebook;
            token = userID;
        }

        #endregion

        #region ReturnToLogin
        public override void OnApplicationQuit()
        {
            ResetToken();
        }
        private void HandleReturnToLogin(SimpleJson.JsonObject innerData)
        {
            GameUtil_Level.LogoutToLoginLevel();
        }
        #endregion

        #region request url
        public UnityWebRequest GetAuthRequest()
        {
            string url;
            // The port is appended only when isAuthValidIp is set. Example: host H with port 8080
            // gives H:8080/login after the http scheme.
            if(isAuthValidIp)
            {
                url = string.Format("http://{0}:{1}/login", authHost, authPort);
            }
            else
            {
                url = string.Format("http://{0}/login", authHost);
            }

            UnityWebRequest request = UnityWebRequest.Get(url);

            string loginToken = GetToken();
            // Only the Facebook and device types get an identity header; other login types send
            // none.
            if (loginType == Code.LoginType.LT_Facebook)
            {
                request.SetRequestHeader("facebook", loginToken);
            }
            else if (loginType == Code.LoginType.LT_Device)
            {
                request.SetRequestHeader("device", loginToken);
            }
            request.SetRequestHeader("platform", GameUtil.GetPlatformIndex());
            request.SetRequestHeader("timestamp", Convert.ToInt64(GameUtil.GetUtcTime()).ToString());
            // Takes the first 8 characters of a fresh GUID, so each request carries a different
            // value.
            request.SetRequestHeader("scene", GameUtil.GenerateGuid().Substring(0,8));
            request.SetRequestHeader("protocol", "1.0.00");
            request.SetRequestHeader("gameid", "1004");
            request.SetRequestHeader("platformkind", "1");
            return request;
        }

        public UnityWebRequest GetLoginRequest()
        {
            string url;
            if(isLoginValidIp)
            {
                url = string.Format("http://{0}:{1}/login", loginHost, loginPort);
            }
            else
            {
                url = string.Format("http://{0}/login", loginHost);
            }

            WWWForm form = new WWWForm();
            form.AddField("type", (int)loginType);
            form.AddField("token", GetToken(), Encoding.UTF8);
            form.AddField("id", GetUserID());
            form.AddField("platform", GameUtil.GetPlatform());
            form.AddField("version", owner.GetVersion(), Encoding.UTF8);

            // Tells the owner the network state is now LOGINING as soon as the request is built,
            // before it is sent.
            owner.NetWorkChanged(NetWorkState.LOGINING);

            return UnityWebRequest.Post(url, form);
        }

        public UnityWebRequest GetServerUsablilityRequest()
        {
            string url;
            if(isLoginValidIp)
            {
                url = string.Format("http://{0}:{1}/", loginHost, loginPort);
            }
            else
            {
                url = string.Format("http://{0}/", loginHost);
            }

            // Returns null if building the GET request throws, so callers must check for null.
            try
            {
                return UnityWebRequest.Get(url);
            }
            catch(Exception e)
            {
                Debug.LogWarningFormat("GetServerUsablilityRequest url:{0} failed, error:{1}", url, e.Message);
            }

            return null;
        }

        public string GetRequestUrl()
        {
            string url;
            // Uses the same host and port rule as the login URL, with the /request path.
            if(isLoginValidIp)
            {
                url = string.Format("http://{0}:{1}/request", loginHost, loginPort);
            }
            else
            {
                url = string.Format("http://{0}/request", loginHost);
            }

            return url;
        }

        public string GetCdnServerUrl()
        {
            // Ignores any port and joins the CDN host with the platform directory path.
            return string.Format("http://{0}/{1}", cdnServer, Util.PlatformDirectoryPath);
        }
        #endregion

        #region httpResultPreProcess

        private void BeforeVersionCheck(SimpleJson.JsonObject msg)
        {
            // Adds the client version under "v" unless the message already has one.
            if (!msg.ContainsKey("v"))
            {
                msg["v"] = owner.GetVersion();
            }
        }

        private bool AfterVersionCheck(SimpleJson.JsonObject msg)
        {
            // For version-check codes, in the same range OnGameLogin uses, it queues an
            // onVersionCheck event and returns false. Otherwise it returns true, including when no
            // code is present.
            if (msg.ContainsKey("code"))
            {
                int errorCode = Convert.ToInt32(msg["code"]);
                if (errorCode > Code.FAIL && errorCode < Code.MaxFail)
                {
                    EnqueueJsonData(new JsonData("onVersionCheck", msg));
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region old login protocol
        public bool IsEven()
        {
            return false;
        }
        #endregion
    }
}
