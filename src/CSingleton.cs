/// <summary>
/// Creates one shared T on the first Instance read, then returns it.
/// </summary>
public class CSingleton<T> where T : class, new()
{
	private static T mInstance;

	public static T Instance
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = new T();
			}
			return mInstance;
		}
	}
}
