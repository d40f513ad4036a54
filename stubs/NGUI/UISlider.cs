// Stand-in for the NGUI plugin: a slider or progress bar.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value;
}
