/*
 * Creates platform copies under parent while fewer than five PlatformWithChild objects exist. It
 * counts the same tag as BoyPlatformObjectPooler, so both poolers draw on one scene-wide count.
 */
using UnityEngine;

public class GirlPlatformPooler : MonoBehaviour
{
    public static GirlPlatformPooler Instance;
    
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
    void Start()
    {
        pooledAmount = 5;
    }
    
    // Update is called once per frame
    void Update()
    {
        noOfBoyPlatforms = GameObject.FindGameObjectsWithTag("PlatformWithChild").Length;
    }
    public GameObject GetPooledObject()
    {
        // Each call makes a new object, and null means the cap is reached.
        if (noOfBoyPlatforms < pooledAmount)
        {
            GameObject tempObject = (GameObject)Instantiate(pooledObject);
            tempObject.transform.parent = parent;
            return tempObject;
        }
        return null;
    }
}
