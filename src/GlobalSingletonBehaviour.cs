using UnityEngine;

public class GlobalSingletonBehaviour<T> : MonoBehaviour where T : GlobalSingletonBehaviour<T>
{
	protected static T _instance;

	/// <summary>
	/// The live instance, else a new GameObject holding T.
	/// </summary>
	public static T
	instance
	{
		get
		{
			if(!_instance)
			{
				new GameObject(typeof(T).Name).AddComponent<T>();
			}

			return _instance;
		}
	}

	/// <summary>
	/// Clears the instance and destroys its GameObject, or only the component.
	/// </summary>
	public void
	Release( bool destroyGo )
	{
		_instance = null;
		Destroy(destroyGo ? gameObject : this);
	}

	protected virtual void
	DoAwake()
	{
	}

	private void
	Awake()
	{
		if(!_instance)
		{
			_instance = (T)this;
		}

		DoAwake();
	}
}
