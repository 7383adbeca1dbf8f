/*
 * Carries a player's name, level, races, cars and points for building a leaderboard entry.
 */
using DataModel;

public class GameDatas
{
	public class Params
	{
		public ICar[] Cars = new ICar[0];
	}

	public string userName;
	public int Level;
	public int RacesCounter;
	public Params CarParams = new Params();
	public int Points;
}
