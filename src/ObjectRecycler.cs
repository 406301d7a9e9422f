/*
 * Pool of clones of one prefab, parented under a given object, where a clone's activeSelf marks
 * whether it is in use. The constructor prewarms the pool with inactive clones. GetFreeObject
 * hands one out and grows the pool when none is free, and callers release a clone by deactivating
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectRecycler
{
	private int totalObject;
	private List<GameObject> objectList;
	private GameObject objectToRecycle;
	private GameObject parentObject;

	/// <summary>
	/// A reused clone comes back still inactive, so the caller must activate it or the next call
	/// returns the same one; a newly created clone is already active.
	/// </summary>
	public GameObject GetFreeObject
	{
		get
		{
			GameObject gameObject = null;
			for (int i = 0; i < objectList.Count; i++)
			{
				if (!objectList[i].activeSelf)
				{
					gameObject = objectList[i];
					break;
				}
			}
			if (gameObject == null)
			{
				gameObject = Object.Instantiate(objectToRecycle);
				gameObject.transform.SetParent(parentObject.transform, true);
				objectList.Add(gameObject);
				gameObject.SetActive(true);
			}
			return gameObject;
		}
	}

	public List<GameObject> ActiveObjects
	{
		get
		{
			List<GameObject> list = new List<GameObject>();
			for (int i = 0; i < objectList.Count; i++)
			{
				if (objectList[i].activeSelf)
				{
					list.Add(objectList[i]);
				}
			}
			return list;
		}
	}

	public List<GameObject> ObjectList
	{
		get
		{
			return objectList;
		}
	}

	public int Count
	{
		get
		{
			return objectList.Count;
		}
	}

	public ObjectRecycler(GameObject parentObject, GameObject objectToRecycle, int totalObject)
	{
		objectList = new List<GameObject>(totalObject);
		this.objectToRecycle = objectToRecycle;
		this.parentObject = parentObject;
		for (int i = 0; i < totalObject; i++)
		{
			GameObject gameObject = Object.Instantiate(objectToRecycle);
			gameObject.transform.SetParent(parentObject.transform, true);
			gameObject.SetActive(false);
			objectList.Add(gameObject);
		}
	}

	public void SetActive(bool b)
	{
		for (int i = 0; i < objectList.Count; i++)
		{
			objectList[i].SetActive(b);
		}
	}
}
