/*
 * Holds the player's state: fuel and tank size, owned and current car, account level and name, and
 * race count. Setting fuel, tank or current car raises an event so views can refresh. userName and
 * RaceCounter are read and written through PlayerPrefs on each access, so a new GameDataModel
 * still sees earlier values.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DataModel.DataSpace;
using UnityEngine;

namespace DataModel
{
	public interface IDataModel
	{
		FuelCan FuelCan { get; }
		Garage Garage { get; }
		Account Account { get; }
		RaceManager RaceManager { get; }
	}

	public class GameDataModel : IDataModel
	{
		public FuelCan FuelCan { get; } = new FuelCan();
		public Garage Garage { get; } = new Garage();
		public Account Account { get; } = new Account();
		public RaceManager RaceManager { get; } = new RaceManager();
	}

	public interface ICar
	{
		CarId CarId { get; }
		ColorId ColorId { get; }
		VinylId VinylId { get; }
	}

	public class Car : ICar
	{
		public CarId CarId { get; set; }
		public ColorId ColorId { get; set; }
		public VinylId VinylId { get; set; }
	}

	public class FuelCan
	{
		ObscuredInt fuel = 100;
		ObscuredInt tankage = 100;

		public event Action<ObscuredInt> FuelChangedEvent;
		public event Action<ObscuredInt> TankageChangedEvent;

		public ObscuredInt Fuel
		{
			get { return fuel; }
			set
			{
				fuel = value;
				// Raised on every set with the new value, even when it is unchanged.
				if (FuelChangedEvent != null)
					FuelChangedEvent(value);
			}
		}

		public ObscuredInt Tankage
		{
			get { return tankage; }
			set
			{
				tankage = value;
				if (TankageChangedEvent != null)
					TankageChangedEvent(value);
			}
		}

		/// <summary>
		/// Assigns the field rather than the Fuel property, so FuelChangedEvent listeners hear
		/// nothing.
		/// </summary>
		public void RefillFree()
		{
			fuel = tankage;
		}
	}

	public class Garage
	{
		public List<ICar> Cars = new List<ICar> { new Car { CarId = CarId.Hatchback } };

		ICar currentCar;

		public event Action<ICar> CurrentCarChangedEvent;

		public Garage()
		{
			// The starting garage holds one Hatchback, which is also the current car.
			currentCar = Cars[0];
		}

		public ICar CurrentCar
		{
			get { return currentCar; }
			set
			{
				currentCar = value;
				if (CurrentCarChangedEvent != null)
					CurrentCarChangedEvent(value);
			}
		}
	}

	public class Account
	{
		public ObscuredInt Level = 1;

		public string userName
		{
			get { return PlayerPrefs.GetString("uiname"); }
			set { PlayerPrefs.SetString("uiname", value); }
		}
	}

	public class RaceManager
	{
		public int RaceCounter
		{
			get { return PlayerPrefs.GetInt("jiyi"); }
			set { PlayerPrefs.SetInt("jiyi", value); }
		}
	}
}
