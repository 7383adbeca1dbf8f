/*
 * Builds the objects the tests need and starts them in the engine's order of Awake, OnEnable and
 * Start. NewModel replaces the shared static model and writes account values back to PlayerPrefs.
 * Gauge and Waiter wire parts before waking, and Row leaves the row unwoken. Tests run one at a
 * time because the model, PlayerPrefs, Localization, shopPopupShown and MoneyWaiter.Instance are
 * shared statics.
 */
using System.Reflection;
using DataModel;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	public static T Add<T>() where T : Component, new()
	{
		return new GameObject().AddComponent<T>();
	}

	public static T Wake<T>(T component) where T : Component
	{
		foreach (var message in new[] { "Awake", "OnEnable", "Start" })
			component.gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		return component;
	}

	public static IDataModel NewModel(string userName = "", int level = 1, int raceCounter = 0)
	{
		Wake(Add<DataOwnerSample>());
		// shopPopupShown is static and set by a click test, so it is reset here for each new
		// model.
		DataOwnerSample.shopPopupShown = false;
		DataOwnerSample.DataModel.Account.userName = userName;
		DataOwnerSample.DataModel.Account.Level = level;
		DataOwnerSample.DataModel.RaceManager.RaceCounter = raceCounter;
		return DataOwnerSample.DataModel;
	}

	public static FuelDataModelObserver Gauge()
	{
		NewModel();
		var gauge = Add<FuelDataModelObserver>();
		gauge.storageLabel = Add<UILabel>();
		gauge.fillSprite = Add<UISprite>();
		gauge.highlightEffect = Add<ParticleSystem>();
		gauge.dropEffect = Add<ParticleSystem>();
		gauge.refillWindow = Add<PopupShowable>();
		// Hidden so that click tests can see whether the window was opened.
		gauge.refillWindow.gameObject.SetActive(false);
		return Wake(gauge);
	}

	public static MoneyWaiter Waiter(GameObject wait, GameObject error)
	{
		var waiter = Add<MoneyWaiter>();
		typeof(MoneyWaiter).GetField("waitGO", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(waiter, wait);
		typeof(MoneyWaiter).GetField("errorGO", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(waiter, error);
		return Wake(waiter);
	}

	public static MELeaderInfoUIItem Row()
	{
		var row = Add<MELeaderInfoUIItem>();
		row.number = Add<UILabel>();
		row.username = Add<UILabel>();
		row.points = Add<UILabel>();
		row.cars = Add<UILabel>();
		row.races = Add<UILabel>();
		row.level = Add<UILabel>();
		row.avatar = Add<UITexture>();
		row.highlight = new GameObject();
		row.activeUserDot = new GameObject();
		row.firstPlacesObjects = new[] { new GameObject(), new GameObject(), new GameObject() };
		row.deltaPlace = new MELeaderInfoUIItem.DeltaPlace { isActive = true, up = new GameObject(), down = new GameObject() };
		return row;
	}
}
