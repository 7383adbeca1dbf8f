/*
 * A singleton with a waiting indicator and an error dialog, both hidden at Start; ShowDialog swaps
 * the indicator for the dialog.
 */
using UnityEngine;

public class MoneyWaiter : MonoBehaviour {

	public static MoneyWaiter Instance { get; private set; }

	[SerializeField] private GameObject waitGO;
	[SerializeField] private GameObject errorGO;

	void Awake()
	{
		// Each Awake overwrites Instance, so the last one awakened wins.
		Instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		waitGO.SetActive(false);
		errorGO.SetActive(false);
		
	}
	
	public void ShowLoading()
	{
		waitGO.SetActive(true);
	}

	public void CloseLoading()
	{
		waitGO.SetActive(false);
	}

	public void ShowDialog()
	{
		waitGO.SetActive(false);
		errorGO.SetActive(true);
	}

	public void CloseDialog()
	{
		errorGO.SetActive(false);
	}
}
