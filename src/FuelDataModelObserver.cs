/*
 * Keeps a fuel gauge in step with the data model's fuel can. While enabled it subscribes to fuel,
 * tankage and current-car events, and it unsubscribes when disabled. Each change refreshes a
 * "fuel/tankage" label and a fill sprite. Fuel changes play a highlight effect, plus a drop effect
 * when fuel falls below the last value seen. Tankage changes also call RefillFree and then take
 * the fuel path.
 */
using System.Collections.Generic;
using DataModel;
using UnityEngine;
using ObscuredTypes = CodeStage.AntiCheat.ObscuredTypes;

public class FuelDataModelObserver : MonoBehaviourExt
{
	IDataModel _dataModel;

	public UISprite fillSprite;
	public UILabel storageLabel;
	public ParticleSystem highlightEffect;
	public ParticleSystem dropEffect;
	public PopupShowable refillWindow;

	/// <summary>
	/// Starts at -1, so the first fuel event with fuel of zero or more never plays the drop effect.
	/// </summary>
	ObscuredTypes.ObscuredInt lastValue = -1;

	public void Start()
	{
		UpdateValue();
	}

	public void OnEnable()
	{
		if (DataOwnerSample.DataModel != null)
		{
			DataOwnerSample.DataModel.FuelCan.FuelChangedEvent += OnFuelChanged;
			DataOwnerSample.DataModel.FuelCan.TankageChangedEvent += OnTankageChanged;
		}

		if (DataOwnerSample.DataModel != null)
		{
			DataOwnerSample.DataModel.Garage.CurrentCarChangedEvent += OnCarChange;
		}
	}

	public void OnDisable()
	{
		if (DataOwnerSample.DataModel == null)
		{
			return;
		}

		DataOwnerSample.DataModel.FuelCan.FuelChangedEvent -= OnFuelChanged;
		DataOwnerSample.DataModel.FuelCan.TankageChangedEvent -= OnTankageChanged;

		DataOwnerSample.DataModel.Garage.CurrentCarChangedEvent -= OnCarChange;
	}

  	public void Highlight()
	{
		// The effect is optional and is skipped when unassigned, unlike dropEffect in Drop.
		if (highlightEffect)
		{
			highlightEffect.Play();
		}
	}

	public void Drop()
	{
		this.dropEffect.Play();
	}

	public void OnClick()
	{
		var eventValue = new Dictionary<string, object>();
		eventValue.Add("Click_GasolineIcon", 1);
		TalkingDataGA.OnEvent("Click_GasolineIcon", eventValue);

		Debug.Log("惦记汽油");
		// The analytics event is still sent when this returns early.
		if (DataOwnerSample.shopPopupShown)
		{
			return;
		}

		refillWindow.gameObject.SendMessage("ShowWindow", SendMessageOptions.DontRequireReceiver);
	}

	void OnCarChange(ICar car)
	{
		UpdateValue();
	}

	void OnTankageChanged(ObscuredTypes.ObscuredInt tankage)
	{
		Highlight();
		UpdateValue();
		DataOwnerSample.DataModel.FuelCan.RefillFree();
		// Passes tankage as the fuel value, so lastValue becomes the tankage.
		OnFuelChanged(tankage);
	}

	void OnFuelChanged(ObscuredTypes.ObscuredInt fuel)
	{
		Highlight();
		// For example, lastValue 5 and fuel 3 plays Drop, while 3 then 5 does not.
		if (lastValue > fuel)
		{
			Drop();
		}

		lastValue = fuel;
		UpdateValue();
	}

	public void UpdateValue()
	{
		ObscuredTypes.ObscuredInt fuel = DataOwnerSample.DataModel.FuelCan.Fuel;
		ObscuredTypes.ObscuredInt tankage = DataOwnerSample.DataModel.FuelCan.Tankage;
		// Fill fraction, e.g. fuel 3 of tankage 10 gives 0.3.
		var value = ((float)fuel) / ((float)tankage);

		storageLabel.text = fuel.ToString() + "/" + tankage.ToString();
		fillSprite.fillAmount = value;
	}

}
