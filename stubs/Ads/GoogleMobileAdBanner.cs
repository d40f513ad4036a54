// Stand-in for the Google ads plugin: a banner that loads on a later frame.
using UnityEngine;

public class GoogleMobileAdBanner
{
	public bool ShowOnLoad = true;
	public bool IsLoaded { get; private set; }

	public GoogleMobileAdBanner()
	{
		Engine.Later(() =>
		{
			IsLoaded = true;
			if(ShowOnLoad)
			{
				Show();
			}
		});
	}

	public void Refresh()
	{
		Debug.Log("[Banner] refresh");
	}

	public void Show()
	{
		Debug.Log("[Banner] show");
	}

	public void Hide()
	{
		Debug.Log("[Banner] hide");
	}
}
