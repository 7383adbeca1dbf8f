/*
 * Checks the fuel gauge against the shared FuelCan. The label reads fuel/tankage and the fill is
 * their ratio. A change plays the highlight, and a fall after the first report plays the drop. A
 * bigger tank refills for free, a car change refreshes the gauge, and after OnDisable changes are
 * ignored. The click test captures console output, where the analytics call writes.
 */
using System;
using System.IO;
using DataModel;
using Xunit;

public class FuelDataModelObserverTests
{
	[Fact]
	public void GaugeShowsFuelOverTankageAndHighlightsChanges()
	{
		var gauge = Scene.Gauge();
		Assert.Equal("100/100", gauge.storageLabel.text);

		DataOwnerSample.DataModel.FuelCan.Fuel = 70;

		Assert.Equal("70/100", gauge.storageLabel.text);
		Assert.Equal(0.7f, gauge.fillSprite.fillAmount);
		Assert.True(gauge.highlightEffect.isPlaying);
	}

	[Fact]
	public void DropPlaysOnlyOnAFallAfterTheFirstReport()
	{
		var gauge = Scene.Gauge();
		var fuelCan = DataOwnerSample.DataModel.FuelCan;

		fuelCan.Fuel = 70;
		fuelCan.Fuel = 90;
		// isPlaying is never cleared after Play, so false here also proves that the first change
		// to 70 played no drop.
		Assert.False(gauge.dropEffect.isPlaying);

		fuelCan.Fuel = 60;
		Assert.True(gauge.dropEffect.isPlaying);
	}

	[Fact]
	public void BiggerTankRefillsFreeAndShowsFull()
	{
		var gauge = Scene.Gauge();
		DataOwnerSample.DataModel.FuelCan.Fuel = 70;

		DataOwnerSample.DataModel.FuelCan.Tankage = 120;

		Assert.Equal(120, (int)DataOwnerSample.DataModel.FuelCan.Fuel);
		Assert.Equal("120/120", gauge.storageLabel.text);
		Assert.Equal(1f, gauge.fillSprite.fillAmount);
	}

	[Fact]
	public void CarChangeRefreshesTheGauge()
	{
		var gauge = Scene.Gauge();
		// The label is cleared so that only a refresh caused by the car change can restore it.
		gauge.storageLabel.text = "";

		DataOwnerSample.DataModel.Garage.CurrentCar = new Car();

		Assert.Equal("100/100", gauge.storageLabel.text);
	}

	[Fact]
	public void DisabledGaugeStopsListening()
	{
		var gauge = Scene.Gauge();
		gauge.gameObject.SendMessage("OnDisable");

		DataOwnerSample.DataModel.FuelCan.Fuel = 10;
		DataOwnerSample.DataModel.FuelCan.Tankage = 50;

		Assert.Equal("100/100", gauge.storageLabel.text);
		Assert.False(gauge.highlightEffect.isPlaying);
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void ClickLogsTheEventThenOpensTheRefillWindowUnlessAShopPopupIsShown(bool shopPopupShown, bool windowOpened)
	{
		var gauge = Scene.Gauge();
		DataOwnerSample.shopPopupShown = shopPopupShown;
		var log = new StringWriter();
		var console = Console.Out;
		Console.SetOut(log);

		gauge.gameObject.SendMessage("OnClick");

		Console.SetOut(console);
		Assert.Contains("Click_GasolineIcon: Click_GasolineIcon=1", log.ToString());
		Assert.Contains("惦记汽油", log.ToString());
		Assert.Equal(windowOpened, gauge.refillWindow.gameObject.activeSelf);
	}
}
