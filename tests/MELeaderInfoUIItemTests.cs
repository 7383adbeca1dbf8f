/*
 * Checks how a leaderboard row fills labels, marks and avatar from an entry and a place number.
 * Another player's row shows the entry's own values. The player's own row replaces name, races,
 * cars and level with live account data and is highlighted. Facebook boards prefer the Facebook
 * name, and a negative place shows a dash.
 */
using System.Linq;
using DataModel.DataSpace;
using UnityEngine;
using Xunit;

public class MELeaderInfoUIItemTests
{
	static bool[] FirstPlaces(MELeaderInfoUIItem row)
	{
		// Tells which of the three first-place marks are on.
		return row.firstPlacesObjects.Select(o => o.activeSelf).ToArray();
	}

	[Fact]
	public void RowShowsAnotherPlayersEntry()
	{
		var row = Scene.Row();
		var icon = new Texture2D();

		row.Init(MELeaderboardController.Type.Global, MapId.City,
			new MELeaderInfo { nickName = "Bob", facebookName = "Bobby", cars = 3, races = 4, level = 5, points = 1234567, icon = icon }, 2);

		// Points are grouped in threes with spaces, so 1234567 shows as 1 234 567.
		Assert.Equal(new[] { "2", "Bob", "1 234 567", "3", "4", "5" },
			new[] { row.number.text, row.username.text, row.points.text, row.cars.text, row.races.text, row.level.text });
		Assert.Same(icon, row.avatar.mainTexture);
		// Place 2 lights only the second mark.
		Assert.Equal(new[] { false, true, false }, FirstPlaces(row));
		Assert.True(row.activeUserDot.activeSelf);
		// Even with deltaPlace active, neither arrow shows for this entry.
		Assert.False(row.highlight.activeSelf || row.deltaPlace.up.activeSelf || row.deltaPlace.down.activeSelf);
	}

	[Theory]
	[InlineData("Bobby", "Bobby")]
	[InlineData("", "Bob")]
	public void FacebookBoardShowsTheFacebookNameOrFallsBackToNickName(string facebookName, string shown)
	{
		var row = Scene.Row();

		// An empty Facebook name falls back to the nickname.
		row.Init(MELeaderboardController.Type.Facebook, MapId.City, new MELeaderInfo { nickName = "Bob", facebookName = facebookName }, 1);

		Assert.Equal(shown, row.username.text);
	}

	[Fact]
	public void PlayersOwnRowIsHighlightedWithKeptNameAndRacesAndLiveStats()
	{
		Scene.NewModel("Ann", 6, 9);
		var row = Scene.Row();

		row.Init(MELeaderboardController.Type.Global, MapId.City, new MELeaderInfo { isMe = true, nickName = "stale", races = 1, cars = 5 }, 1);

		// Live values win over the entry's: name Ann, races 9, the single starting car, and level
		// 6.
		Assert.Equal(new[] { "Ann", "9", "1", "6" }, new[] { row.username.text, row.races.text, row.cars.text, row.level.text });
		Assert.True(row.highlight.activeSelf);
	}

	[Fact]
	public void NegativeNumberShowsADashWithNoMarksAndNoPointsHidesTheDot()
	{
		var row = Scene.Row();

		// A default entry has 0 points, and place -1 shows a dash with no mark.
		row.Init(MELeaderboardController.Type.Global, MapId.City, new MELeaderInfo(), -1);

		Assert.Equal("-", row.number.text);
		Assert.Equal("0", row.points.text);
		Assert.Equal(new[] { false, false, false }, FirstPlaces(row));
		Assert.False(row.activeUserDot.activeSelf);
	}

	[Fact]
	public void AvatarFallsBackToTheDefaultOnlyWithoutAFacebookId()
	{
		var row = Scene.Row();
		var facebookPicture = new Texture2D();

		row.Init(MELeaderboardController.Type.Global, MapId.City, new MELeaderInfo(), 1);
		// Without an icon or Facebook id, the avatar loads Common/default from Resources.
		Assert.Equal("Common/default", row.avatar.mainTexture.name);

		row.avatar.mainTexture = facebookPicture;
		// With a Facebook id, Init leaves the texture already set on the avatar.
		row.Init(MELeaderboardController.Type.Global, MapId.City, new MELeaderInfo { facebookId = "fb1" }, 1);
		Assert.Same(facebookPicture, row.avatar.mainTexture);
	}
}
