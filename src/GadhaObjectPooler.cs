/*
 * Object pool for one prefab. Start builds pooledAmount inactive copies under parent.
 * GetPooledObject returns the first inactive one; if every copy is active and willGrow is true, it
 * adds and returns a new copy, otherwise it returns null.
 */
using UnityEngine;
using System.Collections.Generic;
public class GadhaObjectPooler : MonoBehaviour 
{
	public static GadhaObjectPooler GadhaInstance;
	public GameObject pooledObject;
	public int pooledAmount;
	public Transform parent;
	public List<GameObject> pooledObjects;
	public bool willGrow = true;
	void Awake()
	{
		GadhaInstance = this;
	}
	
	void Start () 
	{
		pooledObjects = new List<GameObject>();
		for(int i=0; i<pooledAmount; i++)
		{
			GameObject tempObject = (GameObject)Instantiate(pooledObject);
			tempObject.transform.parent = parent;
			tempObject.SetActive(false);
			pooledObjects.Add(tempObject);
		}
	}
	public GameObject GetPooledObject()
	{
		for(int i=0; i<pooledObjects.Count; i++)
		{
			// The object is returned still inactive, so two calls with no activation in between
			// yield the same object.
			if(!pooledObjects[i].activeInHierarchy)
			{
				return pooledObjects[i];
			}
		}
		if(willGrow)
		{
			// The grown copy is left active, unlike the prebuilt ones.
			GameObject tempObject = (GameObject)Instantiate(pooledObject);
			tempObject.transform.parent = parent;
			pooledObjects.Add(tempObject);
			return tempObject;
		}
		return null;
	}
}
