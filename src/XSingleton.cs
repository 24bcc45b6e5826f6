/// <summary>
/// Creates one shared T on the first read of Instance. Destroy drops it, so the next read creates
/// another.
/// </summary>
public class XSingleton<T> where T : class, new()
{
	private static T _Instance = null;

	protected XSingleton ()
	{
	}

	public static T Instance {
		get { 
			if (_Instance == null)
				_Instance = new T ();
			return _Instance;
		}
	}

	public static void Destroy ()
	{
		_Instance = null;
	}
}
