/*
 * Keeps a local copy of the leaderboard, decides when to query the server again, and hands the
 * result to the Lua function MainBarCtrl.OpenRankingResult. QueryLeaderboard chooses between a
 * fresh request and the cached list. Server replies go through UpdatePlayerInfos, which refreshes
 * the list, end time and stage, and then either shows the list or, when the board is finished,
 * runs the result handling. After the end time has passed, ClaimLeaderboard grants rewards and
 * then queries again unless needOpenUI was cleared. Tick counts down the interval that forces a
 * periodic refresh.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LuaFramework;
using AGF;

namespace RenteVik
{
    public class LeaderboardComponent : Component
    {
        public class PlayerInfo
        {
            public string id;
            public string name;
            public int score;
            public int up;

            /// <summary>
            /// Missing keys leave the defaults: null strings and zero numbers. Present values are
            /// converted with ToString and Convert.ToInt32.
            /// </summary>
            public static PlayerInfo FromJson(SimpleJson.JsonObject root)
            {
                PlayerInfo info = new PlayerInfo();
                if (root.ContainsKey("id")) info.id = root["id"].ToString();
                if (root.ContainsKey("name")) info.name = root["name"].ToString();
                if (root.ContainsKey("score")) info.score = Convert.ToInt32(root["score"]);
                if (root.ContainsKey("up")) info.up = Convert.ToInt32(root["up"]);
                return info;
            }
        }

        /// <summary>
        /// Set by the constructor, so GetInstance returns the most recently constructed component,
        /// or null before any exists.
        /// </summary>
        private static LeaderboardComponent Instance;
        /// <summary>
        /// Seconds between automatic refreshes; leaderboardQueryTime counts down from this value in
        /// Tick and may go below zero.
        /// </summary>
        private static float LEADERBOARD_INTERVAL = 600;
        private float leaderboardQueryTime = 0.0f;

        /// <summary>
        /// Holds 1 when the server reports the board as finished. A successful claim or a FAIL
        /// result reply sets it back to 0.
        /// </summary>
        private int isFinish;
        private bool isTop;
        /// <summary>
        /// Rank range taken from an OK result reply, passed to the UI unchanged.
        /// </summary>
        private int range;
        /// <summary>
        /// A caller can clear this to skip the query that normally follows one claim; every claim
        /// reply sets it back to true.
        /// </summary>
        public bool needOpenUI = true;
        private List<PlayerInfo> localPlayerInfos = new List<PlayerInfo>();

        public LeaderboardComponent()
        {
            Instance = this;
        }

        public static LeaderboardComponent GetInstance()
        {
            return Instance;
        }

        public override void Tick(float deltaTime)
        {
            base.Tick(deltaTime);
            leaderboardQueryTime -= deltaTime;
        }

        /// <summary>
        /// The checks run in order. A forced call always refreshes and sends finish=1. A finished
        /// board shows cached data. An empty list refreshes unless isTop is set. A passed end time
        /// refreshes. Otherwise the component refreshes when its cached score for the player
        /// differs from the heart count, or when the interval has run out. Example: a cached score
        /// of 40 against a heart count of 42 refreshes at once.
        /// </summary>
        public void QueryLeaderboard(bool isForce = false)
        {
            bool isRefresh = false;

            if(isForce)
            {
                isRefresh = true;
            }
            else if(isFinish == 1)
            {
                isRefresh = false;
            }
            else if(localPlayerInfos.Count == 0)
            {
                isRefresh = !isTop;
            }
            else if(IsLeaderboardFinished())
            {
                isRefresh = true;
            }
            else
            {
                PlayerData playerData = PlayerData.GetInstance();
                int score = GetPlayerScore(playerData.GetUserID());
                if(score != playerData.GetHeartCount())
                {
                    isRefresh = true;
                }
                else if(leaderboardQueryTime <= 0)
                {
                    isRefresh = true;
                }
            }

            if(isRefresh)
            {
                // The timer restarts before sending, so a rejected request also waits a full
                // interval unless a score change or a forced call comes first.
                leaderboardQueryTime = LEADERBOARD_INTERVAL;

                SimpleJson.JsonObject root = null;
                if(isForce)
                {
                    root = new SimpleJson.JsonObject();
                    root["finish"] = 1;
                }

                bool requestAccepted = owner.HttpGameRequest(MessageID.QueryLeaderboard, root, delegate (SimpleJson.JsonObject _msg)
                {
                    UpdatePlayerInfos(_msg);
                });

                // When the request is rejected, the cached list is shown at once, with false as
                // the last argument instead of true.
                if(requestAccepted == false)
                {
                    Util.CallMethod("MainBarCtrl", "OpenRankingResult", localPlayerInfos, isFinish, isTop, range, false);
                }
            }
            else
            {
                Util.CallMethod("MainBarCtrl", "OpenRankingResult", localPlayerInfos, isFinish, isTop, range, true);
            }
        }

        bool IsLeaderboardFinished()
        {
            uint endTime = PlayerData.GetInstance().GetLeaderboardEndTime();
            uint now = ClientApp.Instance.GetClientUtcTime();

            // Strictly after: when now equals endTime, the board still counts as running.
            return now > endTime;
        }

        public void ClaimLeaderboard()
        {
            uint endTime = PlayerData.GetInstance().GetLeaderboardEndTime();
            uint now = ClientApp.Instance.GetClientUtcTime();

            // Uses the same end-time rule, so while now <= endTime it only logs.
            if(now <= endTime)
            {
                Debug.LogFormat("currentTime:{0}, endTime:{1}", now, endTime);
                return;
            }

            owner.HttpGameRequest(MessageID.ClaimLeaderboard, null, delegate (SimpleJson.JsonObject _msg)
            {
                OnClaimLeaderboardResult(_msg);
            });
        }

        void UpdatePlayerInfos(SimpleJson.JsonObject root)
        {
            // The list and end time are applied before finish is read, so the data shown is always
            // the new data. A reply without finish updates the state but shows nothing.
            UpdateLeaderboardList(root);
            UpdateEndTime(root);
            UpdateLeaderboardStage(root);

            if (root.ContainsKey("finish"))
            {
                isFinish = Convert.ToInt32(root["finish"]);

                if (isFinish == 1)
                {
                    OnQueryLeaderboardResult(root);
                }
                else
                {
                    Util.CallMethod("MainBarCtrl", "OpenRankingResult", localPlayerInfos, isFinish, isTop, range, true);
                }
            }
        }

        void UpdateEndTime(SimpleJson.JsonObject root)
        {
            if(root.ContainsKey("endTime"))
            {
                uint endTime = Convert.ToUInt32(root["endTime"]);
                PlayerData.GetInstance().SetLeaderboardEndTime(endTime);
            }
        }

        void UpdateLeaderboardList(SimpleJson.JsonObject root)
        {
            if(root.ContainsKey("leaderboard"))
            {
                // Each element must be a JSON object. The old list is dropped only when the
                // leaderboard key is present.
                IEnumerable resList = root["leaderboard"] as IEnumerable;

                localPlayerInfos.Clear();
                foreach (SimpleJson.JsonObject dic in resList)
                {
                    PlayerInfo info = PlayerInfo.FromJson(dic);
                    localPlayerInfos.Add(info);
                }

                if(localPlayerInfos.Count == 0)
                {
                    // An empty list sets isTop, which stops later non-forced queries while the
                    // local list stays empty.
                    isTop = true;
                }
            }
        }

        /// <summary>
        /// Linear search by id. An id that is not in the list gives 0, which then differs from any
        /// non-zero heart count and forces a refresh.
        /// </summary>
        private int GetPlayerScore(string id)
        {
            foreach(PlayerInfo info in localPlayerInfos)
            {
                if(info.id == id)
                {
                    return info.score;
                }
            }

            return 0;
        }

        void OnClaimLeaderboardResult(SimpleJson.JsonObject root)
        {
            // The code key is read without a presence check. Rewards are granted only when ids and
            // counts have equal length, pairing ids[i] with counts[i].
            int code = Convert.ToInt32(root["code"]);
            if(code == Code.OK)
            {
                if (root.ContainsKey("ids") && root.ContainsKey("counts"))
                {
                    IList ids = root["ids"] as IList;
                    IList counts = root["counts"] as IList;

                    if (ids.Count == counts.Count)
                    {
                        for (int index = 0; index < ids.Count; index++)
                        {
                            int id = Convert.ToInt32(ids[index]);
                            int count = Convert.ToInt32(counts[index]);

                            DataManager.AddToPlayerByInIDAndCount(id, count);
                        }
                    }
                }

                UpdateLeaderboardStage(root);
                UpdateLeaderboardList(root);
                UpdateEndTime(root);
                // Claiming reopens the board, so the QueryLeaderboard that follows is no longer
                // stopped by the finished state.
                isFinish = 0;

            }
            else if (code == Code.FAIL)
            {
                UpdateEndTime(root);
            }

            // needOpenUI is used up here and always set back to true.
            if (needOpenUI)
            {
                QueryLeaderboard();
            }

            needOpenUI = true;
            Util.CallMethod("MainBarCtrl", "RefreshUIExternal");
        }

        void UpdateLeaderboardStage(SimpleJson.JsonObject root)
        {
            if(root.ContainsKey("stage"))
            {
                uint stage = Convert.ToUInt32(root["stage"]);
                PlayerData.GetInstance().SetLeaderboardStage(stage);
            }
        }

        /// <summary>
        /// Requests the final result only after the end time, following the same rule as
        /// ClaimLeaderboard.
        /// </summary>
        public void QueryLeaderboardResult()
        {
            uint endTime = PlayerData.GetInstance().GetLeaderboardEndTime();
            uint now = ClientApp.Instance.GetClientUtcTime();

            if (now <= endTime)
            {
                Debug.LogFormat("currentTime:{0}, endTime:{1}", now, endTime);
                return;
            }

            owner.HttpGameRequest(MessageID.QueryLeaderboardResult, null, delegate (SimpleJson.JsonObject _msg)
            {
                OnQueryLeaderboardResult(_msg);
            });
        }

        void OnQueryLeaderboardResult(SimpleJson.JsonObject root)
        {
            // Also reached from UpdatePlayerInfos with a query reply that carries finish=1. On
            // FAIL, the board is reopened and its end time is updated.
            int code = Convert.ToInt32(root["code"]);
            if (code == Code.OK)
            {
                UpdateLeaderboardStage(root);

                if(root.ContainsKey("range"))
                {
                    range = Convert.ToInt32(root["range"]);
                }
            }
            else if (code == Code.FAIL)
            {
                UpdateEndTime(root);
                isFinish = 0;
            }

            Util.CallMethod("MainBarCtrl", "OpenRankingResult", localPlayerInfos, isFinish, isTop, range, true);
        }
    }
}
