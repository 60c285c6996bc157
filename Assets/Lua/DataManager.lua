-- DataManager: the game's config tables and the lookups C# reaches through LuaFramework.DataManager.
-- Art books and groups match Assets/Content/Data/Json (ArtBook*, LoginBonus).
DataManager = DataManager or {}
local this = DataManager

-- group levels are qualities: 1 N, 2 R, 3 SR, 4 SSR
this.Qualities = {
    [1] = { image = "MainUI/Quality_N" },
    [2] = { image = "MainUI/Quality_R" },
    [3] = { image = "MainUI/Quality_SR" },
    [4] = { image = "MainUI/Quality_SSR" },
}

-- unlockType: 1 heart, 2 piece, 3 pay, 6 activity
this.ArtBookGroups = {
    [1] = { sortIndex = 2, isUse = 1, level = 2, unlockType = 1, desc = "Sea" },
    [2] = { sortIndex = 1, isUse = 1, level = 4, unlockType = 2, desc = "Cat" },
    [3] = { sortIndex = 3, isUse = 0, level = 3, unlockType = 6, desc = "Forest" },
}

-- unlockType: -1/0 free, 2 piece, 3 purchase, 5 ad (as in ArtBookUnlock.json firstUnlockType)
this.ArtBookIDs = { 1001, 1002, 1003, 2001, 2002, 3001 }
this.ArtBooks = {
    [1001] = { group = 1, name = "Shell", mesh = "Jigsaw/Jigsaw1001", icon = "Books/Sea/icon_1001", needAd = 0, heart = 3, triangle = 120, unlockType = 0 },
    [1002] = { group = 1, name = "Whale", mesh = "Jigsaw/Jigsaw1002", icon = "Books/Sea/icon_1002", needAd = 1, heart = 4, triangle = 160, unlockType = 5 },
    [1003] = { group = 1, name = "Coral", mesh = "Jigsaw/Jigsaw1003", icon = "Books/Sea/icon_1003", needAd = 0, heart = 5, triangle = 200, unlockType = 3 },
    [2001] = { group = 2, name = "Kitten", mesh = "Jigsaw/Jigsaw2001", icon = "Books/Cat/icon_2001", needAd = 0, heart = 2, triangle = 90, unlockType = 2 },
    [2002] = { group = 2, name = "Tabby", mesh = "Jigsaw/Jigsaw2002", icon = "Books/Cat/icon_2002", needAd = 0, heart = 3, triangle = 110, unlockType = 2 },
    [3001] = { group = 3, name = "Fox", mesh = "Jigsaw/Jigsaw3001", icon = "Books/Forest/icon_3001", needAd = 0, heart = 6, triangle = 240, unlockType = 6 },
}

-- reward ids: 900001 diamond, 900002 spirit, 900003 vip (count = period: 1 week, 2 month, 3 year), 900007 no ads
this.IAPs = {
    diamond_60 = { appStoreId = "ios.diamond60", googlePlayId = "gp.diamond60", reward = { 900001, 60 } },
    diamond_300 = { appStoreId = "ios.diamond300", googlePlayId = "gp.diamond300", reward = { 900001, 300 } },
    vip_week = { appStoreId = "ios.vipweek", googlePlayId = "gp.vipweek", reward = { 900003, 1 } },
    remove_ad = { appStoreId = "ios.removead", googlePlayId = "gp.removead", reward = { 900007, 1 } },
}

this.ShopItems = {
    [101] = { iapID = "diamond_60" },
    [102] = { iapID = "diamond_300" },
    [201] = { iapID = "vip_week" },
    [301] = { iapID = "remove_ad" },
}

this.CatConfig = { tutorialTime = 60, initValue = 10, playerInitSprite = 50 }
-- the first cat trip (the tutorial's) brings firstPiece; later trips a piece of the cat groups' books
this.CatPieces = { firstPiece = 2001, tutorialGroups = { 2 } }

-- price = { price type (900001 diamond, 900002 spirit), amount }
-- the cat tutorial guides to the fourth entry
this.FoodIDs = { 1, 2, 3, 4 }
this.Foods = {
    [1] = { path = "Food/food_fish", price = { 900002, 30 }, name = "FoodName1", describe = "FoodTip1", outImage = "Food/out_fish", infoID = 101 },
    [2] = { path = "Food/food_milk", price = { 900002, 60 }, name = "FoodName2", describe = "", outImage = "Food/out_milk", infoID = 102 },
    [3] = { path = "Food/food_can", price = { 900001, 20 }, name = "FoodName3", describe = "FoodTip3", outImage = "Food/out_can", infoID = 103 },
    [4] = { path = "Food/food_cake", price = { 900002, 10 }, name = "FoodName4", describe = "FoodTip4", outImage = "Food/out_cake", infoID = 104 },
}
this.FoodInfos = {
    [101] = { finishHour = 1, image = "Food/bowl_fish" },
    [102] = { finishHour = 2, image = "Food/bowl_milk" },
    [103] = { finishHour = 4, image = "Food/bowl_can" },
    [104] = { finishHour = 1, image = "Food/bowl_cake" },
}

this.LoginBonusIDs = { 1, 2, 3, 4, 5, 6, 7 }
this.LoginBonus = {
    [1] = { prize = 900002, count = 50, isLoop = 0 },
    [2] = { prize = 2001, count = 1, isLoop = 1 },
    [3] = { prize = 900001, count = 10, isLoop = 1 },
    [4] = { prize = 1001, count = 1, isLoop = 1 },
    [5] = { prize = 2002, count = 1, isLoop = 1 },
    [6] = { prize = 900002, count = 80, isLoop = 1 },
    [7] = { prize = 3001, count = 1, isLoop = 1 },
}

-- items granted through AddToPlayerByInIDAndCount, and the daily activity patch from the server
this.PlayerItems = {}
this.DailyActivity = { dayOffset = 0, list = nil }

-- a row of a table, or an empty row for an unknown id, so that lookups answer nil
local function row(t, id) return t[id] or {} end
local function book(id) return row(this.ArtBooks, id) end
local function group(gid) return row(this.ArtBookGroups, gid) end
local function groupOf(id) return group(book(id).group) end

function DataManager.GetMeshTargetPathByID(id) return book(id).mesh end
function DataManager.GetArtBookEnterNeedAd(id) return book(id).needAd end
function DataManager.GetArtBookGroupByArtBookID(id) return book(id).group end
function DataManager.GetArtBookName(id) return book(id).name end
function DataManager.GetGroupLevelByArtBookID(id) return groupOf(id).level end
function DataManager.GetArtBookIconPathByID(id) return book(id).icon end
function DataManager.GetQualityImagePathByItemID(id) return row(this.Qualities, groupOf(id).level).image end
function DataManager.GetArtBookIDs() return this.ArtBookIDs end
function DataManager.GetArtBookHeartCount(id) return book(id).heart end
function DataManager.GetArtBookTriangleCount(id) return book(id).triangle end
function DataManager.GetArtBookUnlockType(id) return book(id).unlockType end
function DataManager.GetArtBookGroupIndex(gid) return group(gid).sortIndex end
function DataManager.GetArtBookGroupIsUse(gid) return group(gid).isUse end
function DataManager.GetArtBookGroupLevelByGroupID(gid) return group(gid).level end
function DataManager.GetArtBookGroupUnlockType(gid) return group(gid).unlockType end
function DataManager.GetArtBookGroupDesc(gid) return group(gid).desc end

function DataManager.GetFoodCount() return this.FoodIDs end
function DataManager.GetFoodPath(id) return row(this.Foods, id).path end
function DataManager.GetFoodCostPrice(id) return row(this.Foods, id).price end
function DataManager.GetFoodID(id) return id end
function DataManager.GetFoodName(id) return row(this.Foods, id).name end
function DataManager.GetFoodDescribe(id) return row(this.Foods, id).describe end
function DataManager.GetOutImagePath(id) return row(this.Foods, id).outImage end
function DataManager.GetFoodInfoID(id) return row(this.Foods, id).infoID end
function DataManager.GetFoodFinishHour(infoID) return row(this.FoodInfos, infoID).finishHour end
function DataManager.GetFoodImagePath(infoID) return row(this.FoodInfos, infoID).image end
function DataManager.GetCatConfig(key) return this.CatConfig[key] end
function DataManager.GetFirstCatPiece() return this.CatPieces.firstPiece end
function DataManager.GetAllCatTutorialGroup() return this.CatPieces.tutorialGroups end
function DataManager.GetArtBookIDsByArtBookGroupID(gid)
    local ids = {}
    for _, id in ipairs(this.ArtBookIDs) do
        if book(id).group == gid then ids[#ids + 1] = id end
    end
    return ids
end

local function iapIDBy(field, productId)
    for iapID, iap in pairs(this.IAPs) do
        if iap[field] == productId then return iapID end
    end
    return nil
end
function DataManager.GetIAPIDByAppStoreId(productId) return iapIDBy("appStoreId", productId) end
function DataManager.GetIAPIDByGooglePlayId(productId) return iapIDBy("googlePlayId", productId) end
function DataManager.GetIAPInfoByProductID(iapID)
    local iap = this.IAPs[iapID]
    return iap and iap.reward
end
function DataManager.GetShopItemIDByIAPID(iapID)
    for id, item in pairs(this.ShopItems) do
        if item.iapID == iapID then return id end
    end
    return nil
end

function DataManager.GetLoginBonusID() return this.LoginBonusIDs end
function DataManager.GetLoginBonusIsLoopByID(id) return this.LoginBonus[id].isLoop end

function DataManager.AddToPlayerByInIDAndCount(id, count)
    this.PlayerItems[id] = (this.PlayerItems[id] or 0) + count
    print("DataManager.AddToPlayerByInIDAndCount " .. id .. " x" .. count)
end

function DataManager.InjectDailyActivity(dayOffset, listJson)
    this.DailyActivity.dayOffset = dayOffset
    this.DailyActivity.list = listJson
end

return DataManager
