/*
 * Creates new breakable platforms under parent while fewer than six objects tagged
 * PlatformWithAnimation exist. It returns null at the cap, so callers must check the result.
 */
using UnityEngine;

public class BreakablePlatformObjectPooler : MonoBehaviour 
{
	public static BreakablePlatformObjectPooler BreakablePlatform;
	
	public GameObject pooledObject;
	public int pooledAmount;
	
	public int noOfBreakablePlatforms;
	public bool willGrow = true;
	public Transform parent;
	
	void Awake()
	{
		BreakablePlatform = this;
	}
	
	void Start () 
	{
		pooledAmount = 6;
	}
	void Update () 
	{
		// This count is taken once per frame, so calls made later in the same frame still compare
		// against it.
		noOfBreakablePlatforms = GameObject.FindGameObjectsWithTag("PlatformWithAnimation").Length;
	}
	public GameObject GetPooledObject()
	{
		if(noOfBreakablePlatforms < pooledAmount)
		{
			GameObject tempObject = (GameObject)Instantiate(pooledObject);
			tempObject.transform.parent = parent;
			return tempObject;
		}
		return null;
	}
}
