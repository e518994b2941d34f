/*
 * Keeps a reusable pool of copies of one prefab, reached through the static MovingPlatforms field
 * set in Awake. Start fills the pool with pooledAmount inactive copies under parent;
 * GetPooledObject returns the first inactive one, or, when every copy is active, a new copy added
 * to the pool if willGrow is set, otherwise null.
 */
using System.Collections.Generic;
using UnityEngine;

public class MovingPlatformObjectPooler : MonoBehaviour {
	
	public static MovingPlatformObjectPooler MovingPlatforms;
	public GameObject pooledObject;
	public int pooledAmount;
	public Transform parent;
	public bool willGrow = true;
	public List<GameObject> pooledObjects;

	void Awake() {
	
		MovingPlatforms = this;
	}

	// Use this for initialization
	void Start () {
	
		pooledObjects = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {

			GameObject go = (GameObject) Instantiate(pooledObject);
			go.transform.parent = parent;
			go.SetActive(false);
			pooledObjects.Add(go);
		}
	
	}

	public GameObject GetPooledObject() {
	
		// Handing out an object does not activate it, so the caller must set it active or the same
		// object is returned again next time.
		for (int i = 0; i < pooledObjects.Count; i++)
		{
			if (!pooledObjects[i].activeInHierarchy)
			{
				return pooledObjects[i];
			}
		}

		if (willGrow) {

			GameObject go = (GameObject) Instantiate(pooledObject);
			go.transform.parent = parent;
			pooledObjects.Add(go);
			return go;
		}

		return null;
	}

}
