// Stand-in for the Unity engine: its enums, with the members the game uses.
namespace UnityEngine
{
	public enum TextAnchor { LowerCenter = 7 }

	public enum FilterMode { Point = 0 }

	public enum TextureFormat { RGB24 = 3 }

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	[System.Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112 }

	public enum ForceMode { Force = 0 }

	public enum KeyCode { Escape = 27 }
}
