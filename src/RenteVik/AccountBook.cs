/*
 * Queues game-state messages for the server, keeps them in a local SQLite table so they survive
 * restarts, and sends them in batches. Record first offers each message to TryMergeMsg, which can
 * fold it into a pending unsent entry or drop it; otherwise it is stored, given the table's row
 * key, and appended to CachedMsg. Tick calls SendMsg after more than five seconds, which sends up
 * to twenty entries from the front; success removes them from the list and their rows from the
 * table. EnsureMsgKey inserts a placeholder row so later keys continue above a given value.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Mono.Data.Sqlite;
using SimpleJson;


namespace RenteVik
{
    public class AccountBook : AGF.Singleton<AccountBook>
    {
        /// <summary>
        /// Connection string for a database file under the app's persistent data folder.
        /// </summary>
        static private string filePath = "URI=file:" + Application.persistentDataPath + "/accountbook.db";
        static private string tableName = "accountbook";
        static string[] InsertKeys = { "id", "data" };

        // 每隔5秒发送一次消息
        static float UpdateInterval = 5.0f;

        // 每次发送消息的消息数量
        static int ChunkCount = 20;


        /////////////////////////////私有变量定义、初始化
        SQLiteHelper sqlHelper;
        /// <summary>
        /// currentTime accumulates Tick time; isWaitingMsg is true while a batch request is
        /// outstanding so batches never overlap.
        /// </summary>
        float currentTime = 0;
        bool isWaitingMsg = false;
        /// <summary>
        /// One queued message: msgId is the message type, id is read from the payload's id key for
        /// merge lookups, key is the table row key, and hasSent marks entries already in a batch.
        /// </summary>
        class MsgInfo
        {
            public MsgInfo(int inID, JsonObject inData)
            {
                msgId = inID;
                data = inData;
                // Without an id entry in the data, id stays 0, which is what merges keyed on 0
                // look for.
                if (inData != null && inData.ContainsKey("id"))
                {
                    id = System.Convert.ToInt32(inData["id"]);
                }
            }
            public int msgId;
            public JsonObject data;
            public int id;
            public bool hasSent = false;
            public long key = 0;
        }

        /// <summary>
        /// Entries are appended as rows are inserted, and SendMsg removes sent batches from the
        /// front.
        /// </summary>
        List<MsgInfo> CachedMsg = new List<MsgInfo>();


        /////////////////////////////mono相关函数定义
        protected override void InitSingleton()
        {
            // LoadLocal uses sqlHelper, so the connection is created first.
            sqlHelper = new SQLiteHelper(filePath);
            AccountBook.ms_instance.LoadLocal();
        }


        ////////////////////////////共有函数定义
        public void Record(int msgId, JsonObject data)
        {
            MsgInfo msgInfo = new MsgInfo(msgId, data);
            // A false result means the message was neither merged nor dropped, so it becomes a new
            // stored entry.
            if (!TryMergeMsg(msgInfo))
            {
                AddToDatabase(msgInfo);
                CachedMsg.Add (msgInfo);
            }
        }

        void AddToDatabase(MsgInfo info)
        {
            string queryString = string.Empty;
            string dataStr = string.Empty;
            try
            {
                // Single quotes are doubled and the JSON wrapped in quotes to form an SQL string
                // literal; for example {"a":"it's"} becomes '{"a":"it''s"}'.
                dataStr = String.Format("'{0}'", SimpleJson.SimpleJson.SerializeObject(info.data).Replace("'", "''"));
                sqlHelper.InsertValues(tableName, InsertKeys, new string[] { info.msgId.ToString(), dataStr },ref queryString);

                // Reads the row key the insert just produced; if the insert throws, key stays 0.
                SqliteDataReader reader = sqlHelper.ExecuteQuery("SELECT last_insert_rowid() as key");
                while (reader.Read())
                {
                    info.key = reader.GetInt64(reader.GetOrdinal("key"));
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                string errMsg = string.Format("AddToDatabase get exception, id:{0}, ex msg:{1}, msg:{2}, queryString:{3}", info.msgId, ex.Message, dataStr, queryString);
                Debug.Log(errMsg);
                AGF.Logger.Instance.Log(errMsg);
                // Failures while storing a ClientDebugInfo message are not forwarded to
                // AddDebugInfo.
                if (info.msgId != MessageID.ClientDebugInfo)
                    ClientApp.Instance.AddDebugInfo(errMsg);
            }
        }

        void UpdateToDatabase(MsgInfo info)
        {
            string queryString = string.Empty;
            string dataStr = string.Empty;
            try
            {
                dataStr = String.Format("'{0}'", SimpleJson.SimpleJson.SerializeObject(info.data).Replace("'", "''"));
                // Rewrites the id and data of the row whose key matches, keeping the stored copy
                // equal to the merged cached entry.
                sqlHelper.UpdateValues(tableName,new string[]{"id","data"},new string[] { info.msgId.ToString(), dataStr },"key","=",info.key.ToString(), ref queryString);
            }
            catch (Exception ex)
            {
                string errMsg = string.Format("UpdateToDatabase get exception, id:{0}, ex msg:{1}, msg:{2}, queryString:{3}", info.msgId, ex.Message, dataStr, queryString);
                Debug.Log(errMsg);
                AGF.Logger.Instance.Log(errMsg);
                if (info.msgId != MessageID.ClientDebugInfo)
                    ClientApp.Instance.AddDebugInfo(errMsg);
            }
        }

        /// <summary>
        /// Returns true when the message needs no new entry, because it was merged into a pending
        /// one, handled here, or is not recorded at all; false makes Record store it. Types without
        /// a case, GetPlayerData and UpdateAccountBook are dropped.
        /// </summary>
        private bool TryMergeMsg(MsgInfo info)
        {
            switch (info.msgId)
            {
                case MessageID.GetPlayerData:
                    return true;
                // A second UpdateJigsaw for the same id merges its fields into the unsent entry.
                case MessageID.UpdateJigsaw:
                    {
                        MsgInfo msg = FindMsgInfo(info.msgId, info.id);
                        if (msg != null)
                        {
                            GameUtil.MergeJsonObject(msg.data, info.data);
                            UpdateToDatabase(msg);
                            return true;
                        }
                    }
                    return false;
                // Clearing becomes an empty assembledID on the pending UpdateJigsaw for that id;
                // with none pending, this message is itself turned into such an UpdateJigsaw and
                // stored here, so it always returns true.
                case MessageID.CleanAssembledList:
                    {
                        MsgInfo msg = FindMsgInfo(MessageID.UpdateJigsaw, info.id);
                        if (msg != null)
                        {
                            msg.data["assembledID"] = new JsonArray();
                            UpdateToDatabase(msg);
                        }else
                        {
                            info.msgId = MessageID.UpdateJigsaw;
                            info.data["assembledID"] = new JsonArray();
                            AddToDatabase(info);
                            CachedMsg.Add (info);
                        }
                    }
                    return true;
                // Sets finish to 1 on a pending UpdateJigsaw; otherwise a duplicate of an unsent
                // FinishJigsaw for the same id is dropped, and a first one is stored.
                case MessageID.FinishJigsaw:
                    {
                        MsgInfo msg = FindMsgInfo(MessageID.UpdateJigsaw, info.id);
                        if (msg != null)
                        {
                            msg.data["finish"] = 1;
                            UpdateToDatabase(msg);
                            return true;
                        }else
                        {
                            msg = FindMsgInfo(info.msgId, info.id);
                            if(msg!=null)
                            {
                                return true;//已经合并，或者是新建的
                            }
                        }
                    }
                    return false;
                case MessageID.VerifyIAPReceipt:
                    return false;
                case MessageID.UnlockArtbookGroup:
                    return false;
                case MessageID.NewCollection:
                    return false;
                // Only Spirit and CatFood purchases are recorded; other purchase types are
                // dropped.
                case MessageID.BuyShopItem:
                    int type = System.Convert.ToInt32(info.data["type"]);
                    if (type == PurchaseType.Spirit)
                        return false;
                    if (type == PurchaseType.CatFood)
                        return false;
                    return true;
                case MessageID.ClaimCatPiece:
                    return false;
                // Counts are summed while remainCount and spawnTime take the newest values; for
                // example, a pending count of 2 plus an incoming 3 leaves one entry with 5. If
                // either side lacks count, a new entry is stored.
                case MessageID.ClickSpirit:
                    {
                        MsgInfo msgInfo = FindMsgInfo(info.msgId, 0);
                        if (msgInfo != null)
                        {
                            int count = 0;
                            if (msgInfo.data.ContainsKey("count") && info.data.ContainsKey("count"))
                            {
                                count = Convert.ToInt32(msgInfo.data["count"]);
                                count += Convert.ToInt32(info.data["count"]);
                                msgInfo.data["count"] = count;
                                msgInfo.data["remainCount"] = info.data["remainCount"];
                                msgInfo.data["spawnTime"] = info.data["spawnTime"];
                                UpdateToDatabase(msgInfo);
                                return true;
                            }
                        }
                    }
                    return false;
                case MessageID.UnlockArtbook:
                    return false;
                // Each repeat adds 1 to the pending count whatever the new data says, with a
                // missing count treated as 0.
                case MessageID.WatchAdvertisement:
                    {
                        MsgInfo msgInfo = FindMsgInfo(info.msgId, info.id);
                        if (msgInfo != null)
                        {
                            int count = 0;
                            if (msgInfo.data.ContainsKey("count"))
                            {
                                count = System.Convert.ToInt32(msgInfo.data["count"]);
                            }
                            count += 1;//清洁过一次。
                            msgInfo.data["count"] = count;
                            UpdateToDatabase(msgInfo);
                            return true;
                        }
                    }
                    return false;
                case MessageID.PreviewArtBookPiece:
                    return false;
                case MessageID.FinishTutorial:
                    return false;
                case MessageID.UpdateAccountBook:
                    return true;
                // The newest payload replaces the pending one instead of being merged.
                case MessageID.FinishCatTutorial:
                    {
                        MsgInfo msgInfo = FindMsgInfo(info.msgId, 0);
                        if(msgInfo!=null)
                        {
                            msgInfo.data = info.data;
                            UpdateToDatabase(msgInfo);
                            return true;
                        }
                    }
                    return false;
                // A command with the same id as an unsent one is dropped.
                case MessageID.GMCommand:
                    {
                        MsgInfo msgInfo = FindMsgInfo(info.msgId, info.id);
                        if(msgInfo!=null)
                        {
                            return true;
                        }
                    }
                    return false;
                case MessageID.ClientDebugInfo:
                    return false;
                case MessageID.ClaimLoginBonus:
                    return false;
                case MessageID.UpdateCallCatBackInfo:
                    return false;
                case MessageID.UnlockFurniture:
                    return false;
                case MessageID.UpdateFurnitureInfo:
                    {
                        MsgInfo msgInfo = FindMsgInfo(info.msgId, 0);
                        if(msgInfo!=null)
                        {
                            GameUtil.MergeJsonObject(msgInfo.data, info.data);
                            UpdateToDatabase(msgInfo);
                            return true;
                        }
                    }
                    return false;
                case MessageID.ClaimSlot:
                    return false;
                case MessageID.AddDiamondGroup:
                    return false;
                case MessageID.FinishDiamondLevel:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Finds the first unsent entry with this type and id, so batches already sent are never
        /// changed by merges.
        /// </summary>
        MsgInfo FindMsgInfo(int msgId,int id)
        {
            int index = CachedMsg.FindIndex((MsgInfo item)=>{
                return (item.msgId == msgId && item.id == id && item.hasSent==false);});
            if (index >= 0)
            {
                return CachedMsg[index];
            }
            return null;
        }


        void LoadLocal()
        {
            // key is AUTOINCREMENT, so new rows get a key above the largest used so far, including
            // keys inserted explicitly by InsertDummyKey.
            sqlHelper.CreateTable(tableName, new string[] { "key", "id", "data" }, new string[] { "INTEGER PRIMARY KEY AUTOINCREMENT", "INTEGER", "TEXT" });
            SqliteDataReader reader = sqlHelper.ReadFullTable(tableName);
            if (reader == null)
                return;
            while (reader.Read())
            {
                long key = reader.GetInt64(reader.GetOrdinal("key"));
                int msgID = reader.GetInt32(reader.GetOrdinal("id"));
                string dataStr = reader.GetString(reader.GetOrdinal("data"));
                // A row whose data fails to parse is logged and skipped, but stays in the table.
                try
                {                    
                    JsonObject data = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(dataStr);

                    MsgInfo info = new MsgInfo(msgID, data);
                    info.key = key;
                    CachedMsg.Add(info);
                }
                catch(Exception ex)
                {
                    string errMsg = string.Format("accountbook deserialize string:{0} get exception, key:{1}, msgId:{2}, ex:{3}", dataStr,key,msgID, ex.Message);
                    Debug.Log(errMsg);
                    AGF.Logger.Instance.Log(errMsg);
                    ClientApp.Instance.AddDebugInfo(errMsg);
                }

            }
            reader.Close();
        }

        public void Tick(float deltaTime)
        {
            currentTime += deltaTime;
            // The counter resets to 0 instead of subtracting the interval; with ticks of 1.2
            // seconds the send happens on the fifth tick, at 6.0.
            if (currentTime > UpdateInterval)
            {
                currentTime = 0;
                SendMsg();
            }
        }
        void SendMsg()
        {
            ClientApp client = ClientApp.Instance;
            // Nothing is sent unless the client is in web mode and in game; entries stay queued.
            if (!client.IsWebMode(false) || !client.GetInGame())
                return;
            // No new batch starts while one is outstanding, and a list whose last entry is a
            // placeholder waits.
            if (ContainsValidMsg() && !isWaitingMsg)
            {
                // count covers placeholders too, so they are skipped in the payload but still
                // removed with the batch.
                int count = Mathf.Min(CachedMsg.Count, ChunkCount);

                long maxKey = 0;
                JsonObject root = new JsonObject();
                JsonArray msgIds = new JsonArray();
                JsonArray msgDatas = new JsonArray();
                JsonArray keys = new JsonArray();
                for (int i = 0; i < count; i++)
                {
                    MsgInfo info = CachedMsg[i];
                    if(info.msgId==0)
                    {
                        continue;//避免发送dummykey.
                    }
                    msgIds.Add(info.msgId);
                    if (info.data != null)
                    {
                        msgDatas.Add(info.data);
                    }
                    else
                    {
                        // Entries without data send 1 in place of an object, keeping ids, data and
                        // keys aligned by position.
                        msgDatas.Add(1);//发送最简单的数据
                    }
                    keys.Add(info.key);
                    // Marking entries sent stops later merges from changing them while the request
                    // is in flight.
                    info.hasSent = true;
                    if (info.key > maxKey)
                        maxKey = info.key;
                }
                if(msgIds.Count==0)
                {
                    return;
                }
                root["ids"] = msgIds;
                root["data"] = msgDatas;
                root["keys"] = keys;
                isWaitingMsg = true;

                // The highest key in the batch is handed to PlayerData before the request is made.
                PlayerData.GetInstance().SetMsgKey(maxKey);
                bool succeeded = client.HttpGameRequest(MessageID.UpdateAccountBook, root, (JsonObject downRoot) =>
                {
                    // New entries are appended behind the batch, so removing the first count
                    // entries removes the ones sent; rows up to maxKey are then deleted.
                    CachedMsg.RemoveRange(0, count);
                    isWaitingMsg = false;

                    RemoveFromDatabaseBefore(maxKey);
                },
                (string failedStr) =>
                {
                    // On failure in web mode, every queued entry and row is discarded, not only
                    // the batch.
                    if (client.IsWebMode(false))
                    {
                        CachedMsg.Clear();
                        RemoveAllFromDatabase();
                    }
                    isWaitingMsg = false;
                });
                // If the request could not be started, waiting is cleared so the next interval can
                // try again.
                if (!succeeded)
                {
                    isWaitingMsg = false;
                }
            }
        }

        private bool ContainsValidMsg()
        {
            int cachedCount = CachedMsg.Count;
            if (cachedCount > 0)
            {
                return CachedMsg[cachedCount - 1].msgId > 0;
            }
            return false;
        }

        private void RemoveAllFromDatabase()
        {
            sqlHelper.ExecuteQuery("DELETE FROM " + tableName).Close();
        }
        private void RemoveFromDatabaseBefore(long maxKey)
        {
            // Deletes by key, so placeholder rows below maxKey are removed along with the batch.
            string queryStr = string.Format("DELETE FROM {0} where key <= {1}", tableName, maxKey);
            sqlHelper.ExecuteQuery(queryStr).Close();
        }

        public int GetCachedMsgCount()
        {
            return CachedMsg.Count;
        }

        /// <summary>
        /// Going to the background flushes a batch at once, without waiting for Tick's interval.
        /// </summary>
        public void OnApplicationActive(bool bActive)
        {
            if(!bActive)
            {
                SendMsg();
            }
        }

        public void OnApplicationQuit()
        {
            if(sqlHelper!=null)
            {
                sqlHelper.CloseConnection();
                sqlHelper = null;
            }
        }

        /// <summary>
        /// Makes sure new keys will be above key: nothing happens for 0 or when the last cached
        /// entry already reaches it; otherwise a placeholder row is added if the table's highest
        /// key is lower. For example, with key 50 and a highest key of 30, a row with key 50 is
        /// inserted and the next Record gets 51.
        /// </summary>
        public void EnsureMsgKey(long key)
        {
            if (key == 0)
                return;
            if (CachedMsg.Count > 0)
            {
                if (CachedMsg[CachedMsg.Count - 1].key >= key)
                    return;
            }
            long sqlMaxKey = sqlHelper.GetMaxKey(tableName);
            if (sqlMaxKey < key)
            {
                InsertDummyKey(key);
            }
        }

        void InsertDummyKey(long key)
        {
            string[] keys = { "key", "id", "data" };
            // The placeholder has message type 0, which SendMsg skips and ContainsValidMsg treats
            // as not sendable.
            string[] values = { key.ToString(), "0", "0" };
            string queryString = string.Empty;
            sqlHelper.InsertValues(tableName, keys, values, ref queryString);
            MsgInfo dummyInfo = new MsgInfo(0,null);
            dummyInfo.key = key;
            // Caching it lets a successful batch remove it and lets EnsureMsgKey see its key next
            // time.
            CachedMsg.Add(dummyInfo);
        }
    }
}
