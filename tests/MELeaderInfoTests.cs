/*
 * Checks the leaderboard entry's helpers. Bots become entries with localized names, icons and
 * cars. The player's own entry reads name, level, car count, races and current car from the shared
 * model. Saved entries round-trip through PlayerPrefs per board and map. Sort, CanInsert and
 * Insert rank by points and renumber, and the JSON and GameDatas conversions keep stats and names.
 * Tests that build own entries call Scene.NewModel first, because those entries read the static
 * model and PlayerPrefs.
 */
using System;
using System.Linq;
using DataModel;
using DataModel.DataSpace;
using ServerActions;
using UnityEngine;
using Xunit;

public class MELeaderInfoTests
{
	static MELeaderInfo[] Entries(params int[] points)
	{
		// Gives one entry per points value, with every other field left at its default.
		return points.Select(p => new MELeaderInfo { points = p }).ToArray();
	}

	[Fact]
	public void BotsBecomeLocalizedEntriesWithTheirIconsAndCars()
	{
		// Only bot_anna is translated, so bot_unknown keeps its raw key as the name.
		Localization.dictionary["bot_anna"] = "Anna";

		var entries = MELeaderInfo.ConvertFromBots(new[]
		{
			new MELeaderInfo.Bot("bot_anna", 10, 1, CarId.Coupe, ColorId.Red, VinylId.Stripes),
			new MELeaderInfo.Bot("bot_unknown", 5, 99, CarId.Roadster, ColorId.Blue, VinylId.Flames)
		});

		Assert.Equal(new[] { "Anna", "bot_unknown" }, entries.Select(e => e.nickName));
		Assert.Equal(new[] { 10, 5 }, entries.Select(e => e.points));
		// Icon number 1 loads MapsBotsIcons/1, which needs that image in the Resources folder.
		// Number 99 has no image, so its icon is null.
		Assert.Equal("MapsBotsIcons/1", entries[0].icon.name);
		Assert.Null(entries[1].icon);
		Assert.Equal(new object[] { CarId.Coupe, ColorId.Red, VinylId.Stripes, false },
			new object[] { entries[0].currentCarId, entries[0].currentCarColorId, entries[0].currentCarVinylId, entries[0].isMe });
		// A null bot list gives an empty array rather than null.
		Assert.Empty(MELeaderInfo.ConvertFromBots(null));
	}

	[Fact]
	public void MyEntryTakesLiveDataAndAnotherEntryIsNotRefreshed()
	{
		var model = Scene.NewModel("Ann", 7, 3);
		// The starting Hatchback plus this Coupe make two cars, and the Coupe becomes current.
		model.Garage.Cars.Add(model.Garage.CurrentCar = new Car { CarId = CarId.Coupe, ColorId = ColorId.Red, VinylId = VinylId.Flames });

		var mine = new MELeaderInfo(true);
		var other = new MELeaderInfo { nickName = "Bob" };
		// UpdateStatic on an entry that is not the player's leaves Bob, level 0 and cars 0
		// untouched.
		other.UpdateStatic();

		Assert.Equal(new object[] { "Ann", 7, 2, 3, CarId.Coupe, ColorId.Red, VinylId.Flames },
			new object[] { mine.nickName, mine.level, mine.cars, mine.races, mine.currentCarId, mine.currentCarColorId, mine.currentCarVinylId });
		Assert.Equal(new object[] { "Bob", 0, 0 }, new object[] { other.nickName, other.level, other.cars });
	}

	[Fact]
	public void SavedEntryLoadsBackForTheSameBoardAndMapUntilCleared()
	{
		Scene.NewModel("Ann");
		// The entry is saved with the name old, but the loaded entry takes Ann from the account
		// and is marked isMe.
		MELeaderInfo.SaveToPrefs(MELeaderboardController.Type.Global, MapId.City, new MELeaderInfo { points = 500, number = 3, lpoints = 2, nickName = "old" });

		// The key is MELeaderInfo_ followed by board and map, and the value is Base64 of
		// BinaryFormatter bytes.
		var stored = PlayerPrefs.GetString("MELeaderInfo_Global_City");
		var loaded = MELeaderInfo.LoadFromPrefs(MELeaderboardController.Type.Global, MapId.City);

		Assert.IsType<MELeaderInfo>(ServerActions.ServerActions.Deserialize(Convert.FromBase64String(stored)));
		Assert.Equal(new object[] { 500, 3, 2, true, "Ann" }, new object[] { loaded.points, loaded.number, loaded.lpoints, loaded.isMe, loaded.nickName });
		// Each map has its own key, so Desert finds nothing.
		Assert.Null(MELeaderInfo.LoadFromPrefs(MELeaderboardController.Type.Global, MapId.Desert));
		MELeaderInfo.ClearMy(MELeaderboardController.Type.Global, MapId.City);
		Assert.Null(MELeaderInfo.LoadFromPrefs(MELeaderboardController.Type.Global, MapId.City));
	}

	[Fact]
	public void GetMyReadsTheGlobalSaveForCountryAndGivesAFreshEntryWhenNothingIsSaved()
	{
		Scene.NewModel();
		bool found;
		MELeaderInfo.SaveToPrefs(MELeaderboardController.Type.Global, MapId.Mountains, new MELeaderInfo { points = 500 });

		// A Country request reads the Global save for the same map.
		Assert.Equal(500, MELeaderInfo.GetMy(MELeaderboardController.Type.Country, MapId.Mountains, out found).points);
		Assert.True(found);
		Assert.Equal(500, MELeaderInfo.GetMy(MELeaderboardController.Type.Country, MapId.Mountains).points);

		MELeaderInfo.ClearMy(MELeaderboardController.Type.Global, MapId.Mountains);
		// After ClearMy, found is false and a fresh player's entry with 0 points comes back.
		var fresh = MELeaderInfo.GetMy(MELeaderboardController.Type.Global, MapId.Mountains, out found);
		Assert.False(found);
		Assert.True(fresh.isMe);
		Assert.Equal(0, fresh.points);
		Assert.Equal(0, MELeaderInfo.GetMy(MELeaderboardController.Type.Global, MapId.Mountains).points);
	}

	[Fact]
	public void CanInsertNeedsMorePointsThanSomeEntry()
	{
		// More points than some entry are needed: 15 beats 10, but 10 only ties the lowest.
		Assert.True(MELeaderInfo.CanInsert(Entries(10, 20), Entries(15)[0]));
		Assert.False(MELeaderInfo.CanInsert(Entries(10, 20), Entries(10)[0]));
		Assert.False(MELeaderInfo.CanInsert(Entries(10), null));
	}

	[Fact]
	public void SortOrdersByPointsThenAppendsTheNamedEntriesAndNumbers()
	{
		// Start 4: points sort descending, eight named zero-point entries pad the list to ten, and
		// numbers run 5 to 14.
		var sorted = MELeaderInfo.Sort(Entries(10, 30), 4);

		Assert.Equal(new[] { 30, 10, 0, 0, 0, 0, 0, 0, 0, 0 }, sorted.Select(e => e.points));
		Assert.Equal(new[] { 8, 7, 6, 5, 5, 5, 8, 8 }, sorted.Skip(2).Select(e => e.cars));
		// The padding's levels fall by 8 from 50 down to 2, then 1, and races fall by 16 from 150
		// to 38.
		Assert.Equal(new[] { 50, 42, 34, 26, 18, 10, 2, 1 }, sorted.Skip(2).Select(e => e.level));
		Assert.Equal(new[] { 150, 134, 118, 102, 86, 70, 54, 38 }, sorted.Skip(2).Select(e => e.races));
		Assert.Equal(new[] { "勇闯天涯", "明日黄昏" }, new[] { sorted[2].nickName, sorted[9].nickName });
		Assert.Equal(Enumerable.Range(5, 10), sorted.Select(e => e.number));

		var top = Entries(30, 10);
		top[0].number = 11;
		// Without a start, numbering continues from the first entry's number, here 11.
		Assert.Equal(Enumerable.Range(11, 10), MELeaderInfo.Sort(top).Select(e => e.number));
	}

	[Fact]
	public void InsertRanksByPoints()
	{
		var items = Entries(100, 50);
		items[0].number = 1;
		var item = new MELeaderInfo { points = 80, level = 30 };

		// 80 goes between 100 and 50, and numbering starts at the first entry's number 1. Start 4
		// gives 5, 6, 7, and a null item returns the same array.
		var ranked = MELeaderInfo.Insert(items, item);

		Assert.Equal(new[] { 100, 80, 50 }, ranked.Select(e => e.points));
		Assert.Equal(new[] { 1, 2, 3 }, ranked.Select(e => e.number));
		Assert.Equal(new[] { 5, 6, 7 }, MELeaderInfo.Insert(items, item, 4).Select(e => e.number));
		Assert.Same(items, MELeaderInfo.Insert(items, null));
	}

	[Fact]
	public void ServerDataKeepsStatsAndNamesUnderTheirKeys()
	{
		var json = MELeaderInfo.ToJSON(new MELeaderInfo { level = 4, races = 9, cars = 2, points = 300, nickName = "Ann", facebookName = "Ann F" });
		json["fb"] = "fb1";
		json[Config.Parameters.uid] = "u1";

		var back = MELeaderInfo.FromJSON(json);

		// The name key holds nickName, the nickName key holds facebookName, and the count key
		// holds cars. The fb and uid keys fill facebookId and uniqueId on the way back.
		Assert.Equal(new object[] { "Ann", "Ann F", 2 }, new[] { json[Config.Parameters.name], json["nickName"], json[Config.Parameters.count] });
		Assert.Equal(new object[] { 4, 9, 2, 300, "Ann", "Ann F", "fb1", "u1" },
			new object[] { back.level, back.races, back.cars, back.points, back.nickName, back.facebookName, back.facebookId, back.uniqueId });
	}

	[Fact]
	public void GameDatasGiveNameAndStats()
	{
		var data = new GameDatas { userName = "Ann", Level = 3, RacesCounter = 8, Points = 70 };
		// The car count comes from the array length, here 2.
		data.CarParams.Cars = new ICar[] { new Car(), new Car() };

		var info = MELeaderInfo.FromGameDatas(data);

		Assert.Equal(new object[] { "Ann", 3, 8, 2, 70 }, new object[] { info.nickName, info.level, info.races, info.cars, info.points });
	}
}
