/*
 * Checks that the wait and error overlays start hidden and follow the loading and dialog calls,
 * and that Instance is the waiter woken last.
 */
using UnityEngine;
using Xunit;

public class MoneyWaiterTests
{
	[Fact]
	public void OverlaysFollowLoadingAndDialog()
	{
		var wait = new GameObject();
		var error = new GameObject();
		Scene.Waiter(wait, error);
		Assert.False(wait.activeSelf || error.activeSelf);

		MoneyWaiter.Instance.ShowLoading();
		Assert.True(wait.activeSelf);
		MoneyWaiter.Instance.CloseLoading();
		Assert.False(wait.activeSelf);

		MoneyWaiter.Instance.ShowLoading();
		// Opening the dialog while loading hides the wait overlay.
		MoneyWaiter.Instance.ShowDialog();
		Assert.False(wait.activeSelf);
		Assert.True(error.activeSelf);
		MoneyWaiter.Instance.CloseDialog();
		Assert.False(error.activeSelf);
	}

	[Fact]
	public void LastWokenWaiterIsTheInstance()
	{
		Scene.Waiter(new GameObject(), new GameObject());
		var last = Scene.Waiter(new GameObject(), new GameObject());

		Assert.Same(last, MoneyWaiter.Instance);
	}
}
