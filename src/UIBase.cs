/*
 * The base of every screen: UIManager makes it hidden, Appear shows it and DisAppear hides it.
 */
using UnityEngine;

public class UIBase : MonoBehaviour
{
	bool mIsAppear;

	public bool IsAppear {
		get { return mIsAppear; }
	}

	void Awake ()
	{
		OnAwake ();
	}

	public virtual void OnAwake ()
	{
	}

	public virtual void Init (params object[] parameters)
	{
	}

	public virtual void Appear ()
	{
		gameObject.SetActive (true);
		mIsAppear = true;
		OnAppear ();
	}

	public virtual void DisAppear ()
	{
		mIsAppear = false;
		OnDisAppear ();
		gameObject.SetActive (false);
	}

	public virtual void OnAppear ()
	{
	}

	public virtual void OnDisAppear ()
	{
	}
}
