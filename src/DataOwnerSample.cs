/*
 * Shares one model through a static, replaced each time an instance wakes, plus a shop-popup flag.
 */
using DataModel;
using UnityEngine;

public class DataOwnerSample : MonoBehaviour
{
	public static IDataModel DataModel;
	public static bool shopPopupShown;

	void Awake()
	{
		DataModel = new GameDataModel();
	}
}
