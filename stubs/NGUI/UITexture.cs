// Stand-in for the NGUI plugin: a widget showing a texture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public override void MakePixelPerfect()
	{
		if(mainTexture != null)
		{
			width = mainTexture.width;
			height = mainTexture.height;
		}
	}
}
