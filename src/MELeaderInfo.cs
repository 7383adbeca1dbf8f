/*
 * Represents one leaderboard row and converts it between forms. Rows come from bots, server JSON,
 * game data or the local player's account, and are saved per leaderboard type and map as Base64
 * text in ObscuredPrefs. The player's own row is read with GetMy, which loads the saved row or
 * creates a new one, and in both cases refreshes the account-derived fields through UpdateStatic.
 * Sort and Insert number rows the same way: they order by points, highest first, and give
 * consecutive numbers starting at startIndex plus one. Without a startIndex, numbering continues
 * from the top row's existing number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using CustomDataTypes;
using DataModel.DataSpace;
using ServerActions;
using UnityEngine;

[Serializable]
public class MELeaderInfo : DataSerializer<MELeaderInfo>
{
    /// <summary>
    /// Preset opponent data, turned into rows by ConvertFromBots or the MELeaderInfo(Bot)
    /// constructor.
    /// </summary>
    [Serializable]
    public class Bot
    {
        public string localizationName;
        public int points;
        public int avatarIndex;
        public CarId currentCarId;
        public ColorId currentCarColorId;
        public VinylId currentCarVinylId;
        
        [HideInInspector]
        public Texture2D icon;
        
        public Bot(string localizationName, int points, int avatarIndex,
            CarId currentCarId, ColorId currentCarColorId, VinylId currentCarVinylId)
        {
            this.avatarIndex = avatarIndex;

            this.localizationName = localizationName;
            this.points = points;
            this.currentCarId = currentCarId;
            this.currentCarColorId = currentCarColorId;
            this.currentCarVinylId = currentCarVinylId;

            // Loads the avatar while the bot is built, so icon is ready without a separate call.
            LoadImage();
        }

        public void LoadImage()
        {
            // Looks up a Resources asset by index, e.g. avatarIndex 3 loads "MapsBotsIcons/3"; a
            // missing asset, or one that is not a Texture2D, leaves icon null because of the as
            // cast.
            icon = Resources.Load("MapsBotsIcons/" + avatarIndex.ToString()) as Texture2D;
        }
    }

    [DataIndex(0)]
    public int number;
    [DataIndex(1)]
    public bool isMe;
    [DataIndex(2)]
    public string uniqueId = string.Empty;
    [DataIndex(3)]
    public int level;
    [DataIndex(4)]
    public int cars;
    [DataIndex(5)]
    public int races;
    [DataIndex(6)]
    public int points;
    [DataIndex(7)]
    public string nickName = string.Empty;
    [DataIndex(8)]
    public string facebookName = string.Empty;
    [DataIndex(9)]
    public string facebookId = string.Empty;
    [DataIndex(10)]
    public CarId currentCarId = CarId.None;
    [DataIndex(11)]
    public ColorId currentCarColorId;
    [DataIndex(12)]
    public VinylId currentCarVinylId;
    /// <summary>
    /// The UI row passes this value to DeltaPlace.Apply as its second argument.
    /// </summary>
    [DataIndex(13)]
    public int lpoints;

    /// <summary>
    /// Avatar shown by the UI row; here it is set only from bots, and when it is null the row uses
    /// a default texture or keeps its current one.
    /// </summary>
    public Texture2D icon;

    public MELeaderInfo()
        : base()
    {

    }
    
    /// <summary>
    /// Constructor with the runtime serialization signature; it only forwards to the base.
    /// </summary>
    public MELeaderInfo(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
        
    }

    /// <summary>
    /// Builds the local player's row; because isMe is true, the account fields are filled at once
    /// from the data model.
    /// </summary>
    public MELeaderInfo(bool isMe)
    {
        this.isMe = isMe;
        UpdateStatic();
    }
    
    public MELeaderInfo(Bot bot)
    {
        isMe = false;

        points = bot.points;
        // The bot's name is a localization key, so the shown nickname follows the current
        // language.
        nickName = Localization.Localize(bot.localizationName);
        // Reloads the icon so it is present even when the Bot was created without running its
        // constructor, as happens for instances Unity deserializes.
        bot.LoadImage();
        icon = bot.icon;

        currentCarId = bot.currentCarId;
        currentCarColorId = bot.currentCarColorId;
        currentCarVinylId = bot.currentCarVinylId;
    }
    
    public static MELeaderInfo[] ConvertFromBots(Bot[] bots)
    {
        // A null bots array gives an empty array, never null, so callers can iterate the result
        // directly.
        MELeaderInfo[] result = new MELeaderInfo[0];
        
        if(bots != null)
        {
            int len = bots.Length;
            result = new MELeaderInfo[len];

            for(int i=0; i<len; i++)
            {
                result[i] = new MELeaderInfo(bots[i]);
            }
        }
        
        return result;
    }
    
    public void UpdateStatic()
    {
        // Only the local player's row is refreshed; other rows keep the values they were built
        // with. Points, number and lpoints are never changed here.
        if(isMe)
        {
            nickName = DataOwnerSample.DataModel.Account.userName;
            level = (int)DataOwnerSample.DataModel.Account.Level;
            cars = DataOwnerSample.DataModel.Garage.Cars.Count;
            races = DataOwnerSample.DataModel.RaceManager.RaceCounter;
            currentCarId = DataOwnerSample.DataModel.Garage.CurrentCar.CarId;
            currentCarVinylId = DataOwnerSample.DataModel.Garage.CurrentCar.VinylId;
            currentCarColorId = DataOwnerSample.DataModel.Garage.CurrentCar.ColorId;
        }
    }

    public static string Serialize(MELeaderInfo instance)
    {
        // Base64 turns the serialized bytes into text that fits in a string pref.
        return Convert.ToBase64String(ServerActions.ServerActions.Serialize(instance));
    }

    public static MELeaderInfo Deserialize(string inputData)
    {
        // Text that is not valid Base64 makes Convert.FromBase64String throw FormatException; data
        // of another type comes back as null because of the as cast.
        return ServerActions.ServerActions.Deserialize(Convert.FromBase64String(inputData)) as MELeaderInfo;
    }

    public static void SaveToPrefs(MELeaderboardController.Type type, MapId mapId, MELeaderInfo instance)
    {
        // The key has the form MELeaderInfo_<type>_<mapId>, one entry per leaderboard type and
        // map; LoadFromPrefs and ClearMy build the same key.
        ObscuredPrefs.SetString("MELeaderInfo" + "_" + type.ToString() + "_" + mapId.ToString(), Serialize(instance));
    }

    public static MELeaderInfo LoadFromPrefs(MELeaderboardController.Type type, MapId mapId)
    {
        string gameData = ObscuredPrefs.GetString("MELeaderInfo" + "_" + type.ToString() + "_" + mapId.ToString(), string.Empty);

        if(!string.IsNullOrEmpty(gameData))
        {
            MELeaderInfo info = Deserialize(gameData);
            // A stored row is always treated as the local player's. UpdateStatic then overwrites
            // name, level, cars, races and car with current values, while fields it does not
            // touch, such as points and number, keep their saved values.
            info.isMe = true;
            info.UpdateStatic();
            return info;
        }

        // Null means nothing is saved under this key; GetMy turns that into a new row.
        return null;
    }

    public static void ClearMy(MELeaderboardController.Type type, MapId mapId)
    {
        ObscuredPrefs.DeleteKey("MELeaderInfo" + "_" + type.ToString() + "_" + mapId.ToString());
    }

    public static MELeaderInfo GetMy(MELeaderboardController.Type type, MapId mapId, out bool found)
    {
        // Country rankings share the Global saved row, so both read the same key for a map.
        if(type == MELeaderboardController.Type.Country)
            type = MELeaderboardController.Type.Global;

        // found reports whether a saved row existed; either way, the returned row is never null.
        found = true;
        
        MELeaderInfo my = LoadFromPrefs(type, mapId);
        
        if (my == null)
        {
            found = false;
            my = new MELeaderInfo(true);
        }

        return my;
    }

    public static MELeaderInfo GetMy(MELeaderboardController.Type type, MapId mapId)
    {
        if (type == MELeaderboardController.Type.Country)
            type = MELeaderboardController.Type.Global;
        
        MELeaderInfo my = LoadFromPrefs(type, mapId);
        
        if (my == null)
        {
            my = new MELeaderInfo(true);
        }
        
        return my;
    }

    /// <summary>
    /// Returns true only when item has strictly more points than at least one row; ties give false,
    /// and so does an empty items array.
    /// </summary>
    public static bool CanInsert(MELeaderInfo[] items, MELeaderInfo item)
    {
        if(item == null)
            return false;
        
        foreach(var _item in items)
        {
            if(item.points > _item.points)
            {
                return true;
            }
        }
        
        return false;
    }

    public static MELeaderInfo[] Sort(MELeaderInfo[] items, int startIndex = -1)
    {
        // Items are ordered by points before the extra rows are appended, so the extra rows always
        // sit at the end whatever their points.
        MELeaderInfo[] sortedItems = items.OrderByDescending(item => item.points).ToArray();
        
        // Fixed nicknames, keyed by the loop index below.
        Hashtable names = new Hashtable();
        names.Add(0, "勇闯天涯");
        names.Add(1, "赛车梦");
        names.Add(2, "我要夺第一");
        names.Add(3, "xxoo");
        names.Add(4, "Lovelife");
        names.Add(5, "竞技王子");
        names.Add(6, "111115");
        names.Add(7, "明日黄昏");
        names.Add(8, "闯荡江湖");
        names.Add(9, "杀神");

        
        List<MELeaderInfo> result = sortedItems.ToList();
        
        for (int i = 0; i < 8; i++)
        {
            var _elemLead = new MELeaderInfo();

            // Car counts for the appended rows: i from 0 to 3 gives 8, 7, 6, 5; i of 4 or 5 gives
            // 5; i of 6 or 7 gives 8.
            if (i > 5)
                _elemLead.cars = 8;
            else if (i <= 5 && i > 3)
                _elemLead.cars = 5;
            else
                _elemLead.cars = 8 - i <= 1 ? 1 : 8 - i;

            // Level and races drop by 8 and 16 per row, with a floor of 1: i 0 gives 50 and 150, i
            // 6 gives 2 and 54, and i 7 gives level 1, because 50 - 56 falls below 1, with races
            // 38.
            _elemLead.level = 50 - (8*i) <= 1 ? 1 : 50 - (8*i);
            _elemLead.races = 150 - (16*i) <= 1 ? 1 : 150 - (16*i);
            _elemLead.nickName = (string) names[i];
            
            result.Add(_elemLead);
        }
       
        
        // result always holds at least the eight appended rows, so this branch always runs.
        if(result.Count > 0)
        {
            // index is pre-incremented, so startIndex 0 numbers the rows 1, 2, 3 and so on. With
            // the default of -1, numbering continues from the top row's number: a top row numbered
            // 5 gives 5, 6, 7, and a new row with number 0 gives 0, 1, 2.
            int index = startIndex >= 0 ? startIndex : result[0].number - 1;

            foreach(var item in result)
                item.number = ++index;
        }
        
        return result.ToArray();
    }
    
    /// <summary>
    /// This orders by points, highest first, and appends nothing. A null item returns the input
    /// array itself.
    /// </summary>
    public static MELeaderInfo[] Insert(MELeaderInfo[] items, MELeaderInfo item, int startIndex = -1)
    {
        if(item == null)
            return items;
        
        List<MELeaderInfo> unsortedItems = items.ToList();
        // The new row is added last, and OrderByDescending is stable, so on equal points the
        // existing rows stay above it.
        unsortedItems.Add(item);
        
        MELeaderInfo[] sortedItems = unsortedItems.OrderByDescending(_item => _item.points).ToArray();
        
        if(sortedItems.Length > 0)
        {
            // Same numbering rule as Sort; the list here always holds at least the inserted row.
            int index = startIndex >= 0 ? startIndex : sortedItems[0].number - 1;

            foreach(var _item in sortedItems)
                _item.number = ++index;
        }
        
        
        return sortedItems;
    }
    
    /// <summary>
    /// Field mapping from the server: the name parameter fills nickName, the "nickName" key fills
    /// facebookName, and the car is reset to None.
    /// </summary>
    public static MELeaderInfo FromJSON(JSON data)
    {
        return new MELeaderInfo
        {
            level = data.ToInt("level"),
            cars = data.ToInt(Config.Parameters.count),
            races = data.ToInt("racesCounter"),
            points = data.ToInt("points"),
            nickName = data.ToString(Config.Parameters.name),
            facebookName = data.ToString("nickName"),
            facebookId = data.ToString("fb"),
            uniqueId = data.ToString(Config.Parameters.uid),
            currentCarId = CarId.None
        };
    }

    /// <summary>
    /// Writes the reverse of the FromJSON mapping for six fields; facebookId, uniqueId, the car ids
    /// and number are not included.
    /// </summary>
    public static JSON ToJSON(MELeaderInfo data)
    {
        JSON parameters = new JSON();
        parameters["level"] = data.level;
        parameters["racesCounter"] = data.races;
        parameters[Config.Parameters.count] = data.cars;
        parameters["points"] = data.points;
        parameters[Config.Parameters.name] = data.nickName;
        parameters["nickName"] = data.facebookName;
        
        return parameters;
    }

    /// <summary>
    /// cars is the length of the car array in the game data; all other fields keep their defaults.
    /// </summary>
    public static MELeaderInfo FromGameDatas(GameDatas gameDatas)
    {
        return new MELeaderInfo
        {
            nickName = gameDatas.userName,
            level = (int) gameDatas.Level,
            races = gameDatas.RacesCounter,
            cars = gameDatas.CarParams.Cars.Length,
            points = gameDatas.Points
        };
    }
}
