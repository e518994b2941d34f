using UnityEngine;
using System.Collections.Generic;
public class LadduObjectPooler : MonoBehaviour 
{
	public static LadduObjectPooler LadduInstance;
	public GameObject pooledObject;
	public int pooledAmount;
	public Transform parent;
	public List<GameObject> pooledObjects;
	public bool willGrow = true;
	void Awake()
	{
		LadduInstance = this;
	}
	
	void Start () 
	{
		// Builds pooledAmount inactive instances up front, all under parent.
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
		// Gives back the first inactive instance and leaves it inactive; until the caller
		// activates it, every call returns that same object.
		for(int i=0; i<pooledObjects.Count; i++)
		{
			if(!pooledObjects[i].activeInHierarchy)
			{
				return pooledObjects[i];
			}
		}
		if(willGrow)
		{
			GameObject tempObject = (GameObject)Instantiate(pooledObject);
			tempObject.transform.parent = parent;
			pooledObjects.Add(tempObject);
			return tempObject;
		}
		return null;
	}
}
