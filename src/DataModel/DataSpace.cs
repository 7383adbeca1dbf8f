/*
 * Names the maps, cars, paint colors and vinyls that cars and leaderboard entries use.
 */
namespace DataModel.DataSpace
{
	public enum MapId
	{
		City,
		Desert,
		Mountains
	}

	public enum CarId
	{
		None,
		Hatchback,
		Coupe,
		Roadster
	}

	public enum ColorId
	{
		White,
		Red,
		Blue
	}

	public enum VinylId
	{
		None,
		Stripes,
		Flames
	}
}
