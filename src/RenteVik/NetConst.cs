/*
 * Shared numeric values for server traffic: result codes read from a reply's code field, login
 * types, and message ids sent as msgId. It also holds command ids, platform ids, and IAP, unlock
 * and purchase values.
 */
namespace RenteVik
{
    public class Code
    {
        /// <summary>
        /// SendHttpGameRequest treats only OK as success after HandleVersionCheck has rewritten
        /// Maintain and ToUpdate to OK; Kick sends the client back to the main level.
        /// </summary>
        public const int OK = 200;
        public const int FAIL = 500;
        public const int ToUpdate = 501;
        public const int Kick = 502;
        public const int Maintain = 503;
        public const int MaxFail = 600;

        public enum LoginType
        {
            LT_Device = 1,
            /// <summary>
            /// IsFacebookLogin compares LoginComponent.currentLoginType with this value.
            /// </summary>
            LT_Facebook = 2,
        }
    }

    /// <summary>
    /// Sent as the msgId form field.
    /// </summary>
    public class MessageID
    {
        /// <summary>
        /// Only GetPlayerData, QueryCat, UpdateAccountBook, QueryArtbook, the three leaderboard ids
        /// and ClientLogin are posted directly by ClientApp; every other id is recorded in
        /// AccountBook.
        /// </summary>
        public const int GetPlayerData          = 1;
        public const int UpdateJigsaw           = 2;
        public const int CleanAssembledList     = 3;
        public const int FinishJigsaw           = 4;
        public const int VerifyIAPReceipt       = 5;
        public const int UnlockArtbookGroup     = 6;
        public const int EnterJigsaw            = 7;
        public const int NewCollection          = 8;
        public const int ViewCollection         = 9;
        public const int QueryCat               = 10;
        public const int ClaimCatPiece          = 11;
        public const int BuyShopItem            = 12;
        public const int EnterSpirit            = 13;
        public const int SpawnSpirit            = 14;
        public const int ClickSpirit            = 15;
        public const int UnlockArtbook          = 16;
        public const int WatchAdvertisement     = 17;
        public const int PreviewArtBookPiece    = 18;
        public const int GMCommand              = 19;
        public const int FinishTutorial         = 20;
        public const int UpdateAccountBook      = 21;
        public const int FinishCatTutorial      = 22;
        public const int ClientDebugInfo        = 23;
        public const int QueryArtbook           = 24;
        public const int ClaimLoginBonus        = 25;
        public const int UpdateCallCatBackInfo  = 26;
        public const int UnlockFurniture        = 27;
        public const int UpdateFurnitureInfo    = 28;
        public const int ClaimSlot              = 29;
        public const int QueryLeaderboard       = 30;
        public const int ClaimLeaderboard       = 31;
        public const int QueryLeaderboardResult = 32;
        public const int ClientLogin            = 33;
        public const int AddDiamondGroup        = 34;
        public const int FinishDiamondLevel     = 35;
    }

    public class CommandID
    {
        public const int SetAdmin = 1;
        public const int AddHeart = 2;
        public const int SetStage = 3;
        public const int ResetLeaderboardTime = 4;
        public const int SetLoginDay = 5;
        public const int QueryParam = 6;
        public const int QueryLogin = 7;
    }

    public class Platform
    {
        /// <summary>
        /// These and the groups below are static fields, not constants, so they can be reassigned
        /// at run time and cannot serve as switch case labels.
        /// </summary>
        public static int IOS = 1;
        public static int Android = 2;
        public static int PC = 100;
    }

    public class IAPConst
    {
        public class State
        {
            public static int None = 0;
            public static int Failed = 1;
            public static int Processing = 2;
            public static int Success = 3;
            public static int AlreadySuccess = 4;
        }

        public class Platform
        {
            public static int Apple = 1;
            public static int Google = 2;
            public static int PC = 100;
        }
    }

    public class UnlockType
    {
        public static int Heart = 1;
        public static int Piece = 2;
        public static int Pay = 3;
        public static int Activity = 6;
        public static int TimeActivity = 8;
        public static int DailyActivity = 9;
    }

    public class PurchaseType
    {
        public static int IAP = 1;
        public static int Spirit = 2;
        public static int CatFood = 3;
    }
}
