/*
 * Creates new copies of a platform prefab under parent, but only while fewer than pooledAmount
 * objects tagged PlatformWithChild exist in the scene.
 */
using UnityEngine;

public class BoyPlatformObjectPooler : MonoBehaviour 
{
	public static BoyPlatformObjectPooler Instance;

	public GameObject pooledObject;
	public int pooledAmount;

	public int noOfBoyPlatforms;
	public bool willGrow = true;
	public Transform parent;
    void Awake()
    {
       Instance = this;
    }
	// Use this for initialization
	void Start () 
	{
		// This overrides any Inspector value, so the cap is 5.
		pooledAmount = 5;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The count is only refreshed here, so several calls in one frame all see the same number
		// and can each create an object.
		noOfBoyPlatforms = GameObject.FindGameObjectsWithTag("PlatformWithChild").Length;
	}
	public GameObject GetPooledObject()
	{
		if(noOfBoyPlatforms < pooledAmount)
		{
			GameObject tempObject = (GameObject)Instantiate(pooledObject);
			tempObject.transform.parent = parent;
			return tempObject;
		}
		return null;
	}
}
