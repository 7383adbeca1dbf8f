/*
 * Runs the game's scripts as a console walkthrough and prints numbered checks. It wakes a
 * DataOwnerSample so the shared model exists, then fills in account data. After that it wires a
 * fuel gauge and changes fuel and tank size, clicks the fuel icon, toggles the money waiter's
 * overlays and runs the car-strength action. Last, it builds, saves, ranks and shows leaderboard
 * entries row by row. Objects are made with Add and started with Wake, because adding a component
 * here runs none of its startup methods.
 */
using System;
using System.Reflection;
using DataModel.DataSpace;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

// DataOwnerSample.Awake assigns the static DataModel, so this has to run before the next line
// reads it; otherwise model would be null.
Wake(Add<DataOwnerSample>("DataOwner"));
var model = DataOwnerSample.DataModel;
// userName and RaceCounter live in PlayerPrefs keys rather than in model fields, so these values
// reach the player's leaderboard entry built below.
model.Account.userName = "Player";
model.RaceManager.RaceCounter = 12;
Localization.dictionary["bot_max"] = "Max";
Wake(Add<OptionsMenu>("Options"));

var gauge = Add<FuelDataModelObserver>("FuelGauge");
gauge.storageLabel = gauge.gameObject.AddComponent<UILabel>();
gauge.fillSprite = gauge.gameObject.AddComponent<UISprite>();
gauge.highlightEffect = Add<ParticleSystem>("Highlight");
gauge.dropEffect = Add<ParticleSystem>("Drop");
gauge.refillWindow = Add<PopupShowable>("RefillWindow");
gauge.refillWindow.gameObject.SetActive(false);
Wake(gauge);
Console.WriteLine("1. Fuel gauge: " + gauge.storageLabel.text + ", fill " + gauge.fillSprite.fillAmount);
foreach (var fuel in new[] { 70, 40 })
{
	// Each assignment raises FuelChangedEvent. Per the tests, 70 shows 70/100 with fill 0.7 but
	// plays no drop, being the first report, and 40 plays it. isPlaying is never cleared once Play
	// has run.
	model.FuelCan.Fuel = fuel;
	Console.WriteLine("   spent: " + gauge.storageLabel.text + ", fill " + gauge.fillSprite.fillAmount + ", drop played " + gauge.dropEffect.isPlaying);
}
// The tests expect a bigger tank to refill the can for free: fuel becomes 120, the label 120/120
// and the fill 1.
model.FuelCan.Tankage = 120;
Console.WriteLine("   bigger tank: " + gauge.storageLabel.text + ", fill " + gauge.fillSprite.fillAmount);
Console.WriteLine("2. Fuel icon click:");
// SendMessage calls OnClick on every component of this object that has one. shopPopupShown is
// still false, so per the tests the refill window opens.
gauge.gameObject.SendMessage("OnClick");
Console.WriteLine("   refill window active " + gauge.refillWindow.gameObject.activeSelf);

var waiter = Add<MoneyWaiter>("MoneyWaiter");
var wait = new GameObject { name = "Wait" };
var error = new GameObject { name = "Error" };
// waitGO and errorGO are non-public, so reflection sets them, and this happens before Wake. After
// Wake the tests expect both overlays hidden.
typeof(MoneyWaiter).GetField("waitGO", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(waiter, wait);
typeof(MoneyWaiter).GetField("errorGO", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(waiter, error);
Wake(waiter);
// Instance is the waiter woken last. ShowLoading shows the wait overlay, and ShowDialog then hides
// it and shows the error overlay.
MoneyWaiter.Instance.ShowLoading();
Console.Write("3. Loading shown: wait " + wait.activeSelf);
MoneyWaiter.Instance.ShowDialog();
Console.WriteLine("; dialog shown: wait " + wait.activeSelf + ", error " + error.activeSelf);

var follow = Add<SmoothFollow>("Car");
MERegisterConfig.userNitroSensivility = 2f;
var action = new ControllableCarStrength { Fsm = new Fsm { owner = follow.gameObject } };
action.Reset();
// Set after Reset so that Reset cannot overwrite it. With sensitivity 2 the tests expect strength
// 0.6 on enter, and true restores 1 on exit.
action.resetOnEnter = new FsmBool { Value = true };
action.OnEnter();
Console.Write("4. Nitro strength on enter " + follow.strength);
action.OnExit();
Console.WriteLine(", on exit " + follow.strength);

var bots = MELeaderInfo.ConvertFromBots(new[]
{
	new MELeaderInfo.Bot("bot_max", 900, 1, CarId.Coupe, ColorId.Red, VinylId.Stripes),
	new MELeaderInfo.Bot("bot_lea", 1500, 2, CarId.Roadster, ColorId.Blue, VinylId.Flames)
});
foreach (var bot in bots)
	Console.WriteLine("5. Bot: " + bot.nickName + ", " + bot.points + " points, icon " + bot.icon.name + ", car " + bot.currentCarId);
MELeaderInfo.SaveToPrefs(MELeaderboardController.Type.Global, MapId.City, new MELeaderInfo(true) { points = 1234567 });
bool found;
var mine = MELeaderInfo.GetMy(MELeaderboardController.Type.Country, MapId.City, out found);
Console.WriteLine("6-7. My saved entry: found " + found + ", " + mine.nickName + ", " + mine.points + " points, " + mine.races + " races, car " + mine.currentCarId);
// Per the tests, Sort orders by points descending, pads two entries to ten with named zero-point
// ones, and numbers from start plus one, here 1.
var board = MELeaderInfo.Sort(bots, 0);
// CanInsert needs more points than some entry. 1234567 beats every entry, so Insert ranks the
// player first and renumbers from 1.
board = MELeaderInfo.CanInsert(board, mine) ? MELeaderInfo.Insert(board, mine, 0) : board;
var server = MELeaderInfo.FromJSON(MELeaderInfo.ToJSON(mine));
Console.WriteLine("9. Server data: " + server.nickName + ", level " + server.level + ", " + server.points + " points");
Console.WriteLine("8, 10. Board:");
foreach (var info in board)
{
	var row = Add<MELeaderInfoUIItem>("Row");
	row.number = row.gameObject.AddComponent<UILabel>();
	row.username = row.gameObject.AddComponent<UILabel>();
	row.points = row.gameObject.AddComponent<UILabel>();
	row.cars = row.gameObject.AddComponent<UILabel>();
	row.races = row.gameObject.AddComponent<UILabel>();
	row.level = row.gameObject.AddComponent<UILabel>();
	row.avatar = row.gameObject.AddComponent<UITexture>();
	row.highlight = new GameObject();
	row.activeUserDot = new GameObject();
	row.firstPlacesObjects = new[] { new GameObject(), new GameObject(), new GameObject() };
	row.deltaPlace = new MELeaderInfoUIItem.DeltaPlace { isActive = true, up = new GameObject(), down = new GameObject() };
	row.Init(MELeaderboardController.Type.Global, MapId.City, info, info.number);
	Console.WriteLine("   " + row.number.text + ". " + row.username.text + " | " + row.points.text + " | cars " + row.cars.text + " | races " + row.races.text + " | level " + row.level.text
		+ " | avatar " + row.avatar.mainTexture.name + (row.highlight.activeSelf ? " | highlighted" : "") + (row.activeUserDot.activeSelf ? " | active" : "")
		+ " | first-place mark " + (Array.FindIndex(row.firstPlacesObjects, o => o.activeSelf) + 1));
}

static T Add<T>(string name) where T : Component, new()
{
	return new GameObject { name = name }.AddComponent<T>();
}

static void Wake(Component component)
{
	component.gameObject.SendMessage("Awake", SendMessageOptions.DontRequireReceiver);
	component.gameObject.SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
	component.gameObject.SendMessage("Start", SendMessageOptions.DontRequireReceiver);
}
