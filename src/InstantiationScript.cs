/*
 * Builds the level upward from pooled objects. Every placement uses initialYPos as its height,
 * then raises it by a random gap between minY and maxY. Every timeLimitForIns seconds (0.25 after
 * the first batch) it stacks batches of normal, moving and breakable platforms. Every timeLimit
 * seconds it tries one pickup and a boy or girl group. Each time the player passes the next
 * 20-unit mark, the gaps widen and the batch sizes change.
 */
using UnityEngine;
public class InstantiationScript : MonoBehaviour 
{
	public Transform player;
	public GameObject obj;
	/// <summary>
	/// This is a scratch position shared by all placements; z stays 0.
	/// </summary>
	public Vector3 tempPos = new Vector3(0,-6,0);
	/// <summary>
	/// This is the player height for the next difficulty step, raised by 20 each time it is
	/// reached.
	/// </summary>
	public float deltaDistanceIncrementValue;
	/// <summary>
	/// This is the height for the next object; every spawner reads it and then raises it, so
	/// placements never share a height.
	/// </summary>
	public float initialYPos;
	
	float maxLeftX;
	float maxRightX;
	public float minY;
	public float maxY;
	public float maxDeltaDistance;
	public float timeLimit = 1.5f;
	public int noOfNormalPlatforms;
	public int noOfMovingPlatforms;
	public int noOfBreakablePlatforms;
	public int noOfSpringPlatforms;
	public int noOfRocketPlatforms;
    public int noOfChildPlatform;

	/// <summary>
	/// These are integer Random.Range bounds, so each max is exclusive: 2 and 15 give 2 to 14, and
	/// equal bounds give the min.
	/// </summary>
	public int minNormal;
	public int maxNormal;
	
	public int minMoving;
	public int maxMoving;
	
	public int minBrakable;
	public int maxBreakable;
	
	public int minSpring;
	public int maxSpring;
	
	public int minRocket;
	public int maxRocket;
    
    public int minChild;
    public int maxChild;
    float timeCounter;
	public float height;
	public float maxY1;
	/// <summary>
	/// This is the height of the last pickup; a new pickup needs initialYPos at least 10 (rocket)
	/// or 15 (others) above it.
	/// </summary>
	float lastInstantiatePos;
	int levelindicator;
    public float timeLimitForIns;
    public float timeCounterForIns;
	void Start () {
        // These bounds give 0 or 1 child platforms per group.
        maxChild = 2;
        minChild = 0;
		// Seeding from the tick count gives a different layout each run.
		Random.seed = System.Environment.TickCount;
		obj = new GameObject();
		
		// Normal platforms and pickups use x from -2 to 2; the other platforms use -1.25 to 1.25.
		maxLeftX = -2f;
		maxRightX = 2f;
		// The starting vertical gap is 0.5 to 0.75; changeMinAndMaxY widens it.
		minY = 0.5f;
		maxY = 0.75f;
		// When maxY reaches this ceiling, the gaps stop growing.
		maxDeltaDistance = 2.25f;
		maxY1 = maxY;
		height = deltaDistanceIncrementValue;
		lastInstantiatePos = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Counts are re-rolled every frame, but only the roll in a spawning frame is used.
		noOfNormalPlatforms = Random.Range(minNormal,maxNormal);
		noOfMovingPlatforms = Random.Range(minMoving,maxMoving);
		noOfBreakablePlatforms = Random.Range(minBrakable,maxBreakable);
		noOfSpringPlatforms = Random.Range(minSpring,maxSpring);
		noOfRocketPlatforms = Random.Range(minRocket,maxRocket);
        noOfChildPlatform = Random.Range(minChild, maxChild);
		timeCounter += Time.deltaTime;
				if(timeCounter >= timeLimit)
				{
					// This gives 1 to 4, one pickup each; the pickup may still be refused by its
					// spacing check.
					switch(Random.Range(1,5))
				  {
						case 1: instantiateSpring();break;
						case 2: instantiateRocket();break;
						case 3: instantiateGadha();break;
						case 4: instantiateLaddu();break;
				   }
					// This gives 1 or 2: boy or girl platforms.
					switch(Random.Range(1,3))
					{
						case 1:instantiateBoy();break;
						case 2:instantiateGirl();break;
						default:break;
					}
					timeCounter = 0;
			  }
            timeCounterForIns += Time.deltaTime;
            if (timeCounterForIns >= timeLimitForIns)
            {
                // After the first batch, batches come every 0.25 s.
                timeLimitForIns = 0.25f;
                for (int i = 0; i < noOfNormalPlatforms; i++)
                {
                    if (ObjectPoolerScript.Instance.GetPooledObject() != null)
                    {
                        // The call above only tests for null; the placed object comes from this
                        // call.
                        obj = ObjectPoolerScript.Instance.GetPooledObject();
                        tempPos.x = Random.Range(maxLeftX, maxRightX);
                        tempPos.y = initialYPos;
                        obj.transform.position = tempPos;
                        obj.transform.rotation = transform.rotation;
                        obj.transform.localScale = transform.localScale;
                        obj.gameObject.SetActive(true);
                        // Example: at initialYPos 10 with gaps of 0.5 to 0.75, this platform sits
                        // at y 10 and the next at 10.5 to 10.75.
                        initialYPos += Random.Range(minY, maxY);
                    }
                }

                for (int i = 0; i < noOfMovingPlatforms; i++)
                {
                    if (MovingPlatformObjectPooler.MovingPlatforms.GetPooledObject() != null)
                    {
                        obj = MovingPlatformObjectPooler.MovingPlatforms.GetPooledObject();
                        tempPos.x = Random.Range(maxLeftX+ 0.75f, maxRightX- 0.75f);
                        tempPos.y = initialYPos;
                        obj.transform.position = tempPos;
                        obj.transform.rotation = transform.rotation;
                        obj.transform.localScale = transform.localScale;
                        obj.gameObject.SetActive(true);
                        initialYPos += Random.Range(minY, maxY);
                    }
                }

                for (int i = 0; i < noOfBreakablePlatforms; i++)
                {
                    // The result is stored because this pooler creates a new object on every call.
                    GameObject breakable = BreakablePlatformObjectPooler.BreakablePlatform.GetPooledObject();
                    if (breakable != null)
                    {
                        obj = breakable;
                        tempPos.x = Random.Range(maxLeftX + 0.75f, maxRightX - 0.75f);
                        tempPos.y = initialYPos;
                        obj.transform.position = tempPos;
                        obj.transform.rotation = transform.rotation;
                        obj.transform.localScale = transform.localScale;
                        initialYPos += Random.Range(minY, maxY);
                    }
                }
                timeCounterForIns = 0;
            }
		
		
		
			
			// Raising the threshold at the end makes this run once per 20-unit band.
			if(player.position.y >= deltaDistanceIncrementValue)
			{
				height = deltaDistanceIncrementValue;
				maxY1 = maxY;
				// The gaps grow by 0.15 per step. Starting from 0.75, maxY reaches 2.10 after 9
				// steps, which passes the check below.
				if(maxY<maxDeltaDistance)
				{
					changeMinAndMaxY(0.15f); 
					// From here, breakable platforms appear and larger normal and moving batches
					// are allowed; each later step sets the same values.
					if(maxY>=2)
					{
						minBrakable=0;
						maxBreakable=3;
						minNormal=2;
						maxNormal=15;
						minMoving = 1;
						maxMoving = 8;
					}
					
					
				}
				else if(maxY>=maxDeltaDistance)
				{
					// At the ceiling the gap is fixed at 2.38, and each step picks one of four
					// count presets.
					minY = 2.38f;
					maxY = 2.38f;
					levelindicator = Random.Range(1,5);
					switch(levelindicator)
					{
						case 1:	minNormal=0;
							maxNormal=3;
							minMoving=1;
							maxMoving=5;
							minBrakable=1;
							maxBreakable=2;
						break;
						case 2:	minNormal=0;
							maxNormal=2;
							minMoving=1;
							maxMoving=8;
							minBrakable=1;
							maxBreakable=5;
						break;
						case 3:	minNormal=0;
							maxNormal=0;
							minMoving=1;
							maxMoving=12;
							minBrakable=1;
							maxBreakable=10;
						break;
						default:minNormal=0;
							maxNormal=0;
							minMoving=1;
							// This case also randomizes the bounds: maxMoving 3 to 11 and
							// maxBreakable 10 to 14, so batches reach up to 10 moving and 13
							// breakable.
							maxMoving=Random.Range(3,12);
							minBrakable=1;
							maxBreakable=Random.Range(10,15);
						break;
					}
				}
				
				deltaDistanceIncrementValue += 20;
			}

		
	}
	/// <summary>
	/// Stacks noOfChildPlatform boy platforms using the same height rule as the batches.
	/// </summary>
	void instantiateBoy()
	{
		for(int i=0;i<noOfChildPlatform;i++)
		{
			// The result is stored because the pooler creates an object on every call.
			GameObject boy = BoyPlatformObjectPooler.Instance.GetPooledObject();
			if(boy != null)
			{
				obj =  boy;
				tempPos.x = Random.Range(maxLeftX+ 0.75f, maxRightX- 0.75f);
				tempPos.y = initialYPos;
				obj.transform.position = tempPos;
				obj.transform.rotation = transform.rotation;
				obj.transform.localScale = transform.localScale;
				obj.gameObject.SetActive(true);
				initialYPos += Random.Range(minY,maxY);
			}
		}
	}
    /// <summary>
    /// Same as instantiateBoy, but uses GirlPlatformPooler, which shares the boy pooler's count.
    /// </summary>
    void instantiateGirl()
    {
        for (int i = 0; i < noOfChildPlatform; i++)
        {
            GameObject girl = GirlPlatformPooler.Instance.GetPooledObject();
            if (girl != null)
            {
                obj = girl;
                tempPos.x = Random.Range(maxLeftX + 0.75f, maxRightX - 0.75f);
                tempPos.y = initialYPos;
                obj.transform.position = tempPos;
                obj.transform.rotation = transform.rotation;
                obj.transform.localScale = transform.localScale;
                obj.gameObject.SetActive(true);
                initialYPos += Random.Range(minY, maxY);
            }
        }
    }
	/// <summary>
	/// Shifts both gap bounds equally, so their 0.25 spread is kept.
	/// </summary>
	public void changeMinAndMaxY(float value)
	{
			minY += value;
			maxY += value;
	}
	/// <summary>
	/// A rocket needs 10 units of room. Example: last pickup at 40 and initialYPos 48, so nothing
	/// spawns; at 50.2 it spawns and lastInstantiatePos becomes 50.2. A refused attempt leaves
	/// initialYPos unchanged.
	/// </summary>
	void instantiateRocket()
	{
		if((RocketObjectPooler.RocketInstance.GetPooledObject() != null) && (initialYPos >= (lastInstantiatePos + 10)))
			{
				obj =  RocketObjectPooler.RocketInstance.GetPooledObject();
				tempPos.x = Random.Range(maxLeftX, maxRightX);
				tempPos.y = initialYPos;
				lastInstantiatePos = initialYPos;
				obj.transform.position = tempPos;
				obj.transform.rotation = transform.rotation;
				obj.transform.localScale = transform.localScale;
				obj.gameObject.SetActive(true);
				initialYPos += Random.Range(minY,maxY);
			}
	}
	/// <summary>
	/// Same pattern as instantiateRocket, with 15 units of spacing.
	/// </summary>
	void instantiateSpring()
	{
		if((SpringPlatformPooler.SpringInstance.GetPooledObject() != null) && (initialYPos >= (lastInstantiatePos + 15)))
		{
			obj =  SpringPlatformPooler.SpringInstance.GetPooledObject();
			tempPos.x = Random.Range(maxLeftX, maxRightX);
			tempPos.y = initialYPos;
			lastInstantiatePos = initialYPos;
			obj.transform.position = tempPos;
			 obj.transform.rotation = transform.rotation;
			obj.transform.localScale = transform.localScale;
			obj.gameObject.SetActive(true);
			initialYPos += Random.Range(minY,maxY);
		}
	}
	void instantiateGadha()
	{
		// Both calls return the same object, because GadhaObjectPooler only activates it below.
		if((GadhaObjectPooler.GadhaInstance.GetPooledObject() != null) && (initialYPos >= (lastInstantiatePos + 15)))
			{
				obj =  GadhaObjectPooler.GadhaInstance.GetPooledObject();
				tempPos.x = Random.Range(maxLeftX, maxRightX);
				tempPos.y = initialYPos;
			lastInstantiatePos = initialYPos;
				obj.transform.position = tempPos;
				obj.transform.rotation = transform.rotation;
				obj.transform.localScale = transform.localScale;
				obj.gameObject.SetActive(true);
				initialYPos += Random.Range(minY,maxY);
			}
	}
	/// <summary>
	/// Same pattern as the others, using TeleportationPowerObjectPooler and 15 units of spacing.
	/// </summary>
	void instantiateTeleportation()
	{
		if((TeleportationPowerObjectPooler.Teleportationinstance.GetPooledObject() != null) && (initialYPos >= (lastInstantiatePos + 15)))
			{
				obj =  TeleportationPowerObjectPooler.Teleportationinstance.GetPooledObject();
				tempPos.x = Random.Range(maxLeftX, maxRightX);
				tempPos.y = initialYPos;
			lastInstantiatePos = initialYPos;
				obj.transform.position = tempPos;
				obj.transform.rotation = transform.rotation;
				obj.transform.localScale = transform.localScale;
				obj.gameObject.SetActive(true);
				initialYPos += Random.Range(minY,maxY);
			}
	}
	void instantiateLaddu()
	{
		// As with gadha, the pooled object stays inactive between the two calls, so both return
		// it.
		if((LadduObjectPooler.LadduInstance.GetPooledObject() != null) && (initialYPos >= (lastInstantiatePos + 15)))
			{
				obj =  LadduObjectPooler.LadduInstance.GetPooledObject();
				tempPos.x = Random.Range(maxLeftX, maxRightX);
				tempPos.y = initialYPos;
			lastInstantiatePos = initialYPos;
				obj.transform.position = tempPos;
				obj.transform.rotation = transform.rotation;
				obj.transform.localScale = transform.localScale;
				obj.gameObject.SetActive(true);
				initialYPos += Random.Range(minY,maxY);
			}
	}
}
