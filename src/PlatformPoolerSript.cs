using UnityEngine;
using System.Collections.Generic;

//make our object script into a singelton 

public class PlatformPoolerSript : MonoBehaviour {

	//create a singelton
	public static PlatformPoolerSript current;
	
	//represents the object that we want to pull
	public GameObject platform1;
	public GameObject platform2;
	public GameObject platform3;
	public GameObject platform4;
	//List of game objects
	List<GameObject> pool_Platform1;
	List<GameObject> pool_Platform2;
	List<GameObject> pool_Platform3;
	List<GameObject> pool_Platform4;
	//How many objects you want to poo;
	public int pooledAmount = 6;
	//if for some reason the pooled objects aren't enough, should we make it grow
	public bool willGrow = true;

	/// <summary>
	/// The pools are filled in Awake so they exist before any Start calls GetPlatform. current
	/// holds whichever pooler woke last.
	/// </summary>
	void Awake()
	{
		//setup the singleton
		current = this;
		//create a new list for our game objects
		pool_Platform1 = new List<GameObject>();//"game objects generating code"
		// Each pool holds pooledAmount inactive copies. At 0 or less the pool starts empty, and
		// GetPlatform grows it, or returns null when willGrow is off.
		for (int i = 0; i < pooledAmount; i++) 
		{

			// The clones start disabled, so activating one triggers OnEnable and its random
			// height.
			GameObject obj = (GameObject)Instantiate(platform1);
			//disable the object
			obj.SetActive(false);
			//add the objects to the list
			pool_Platform1.Add(obj);
		}
		
		pool_Platform2 = new List<GameObject>();//"game objects generating code"
		for (int i = 0; i < pooledAmount; i++) 
		{
			
			GameObject obj = (GameObject)Instantiate(platform2);
			//disable the object
			obj.SetActive(false);
			//add the objects to the list
			pool_Platform2.Add(obj);
		}
		pool_Platform3 = new List<GameObject>();//"game objects generating code"
		for (int i = 0; i < pooledAmount; i++) 
		{
			
			GameObject obj = (GameObject)Instantiate(platform3);
			//disable the object
			obj.SetActive(false);
			//add the objects to the list
			pool_Platform3.Add(obj);
		}
		pool_Platform4 = new List<GameObject>();//"game objects generating code"
		for (int i = 0; i < pooledAmount; i++) 
		{
			
			GameObject obj = (GameObject)Instantiate(platform4);
			//disable the object
			obj.SetActive(false);
			//add the objects to the list
			pool_Platform4.Add(obj);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	//to our script from other outside script
	public GameObject GetPlatform()
	{
		int random;

		// Only the randomly chosen pool is searched; a free platform in another pool is not used.
		random = Random.Range (1, 5);

		switch (random) 
		{
			case 1:
				// The platform stays in the list. The caller must activate it, or the next call
				// returns the same object.
				for (int i = 0; i < pool_Platform1.Count; i++) 
				{
					
					//looping through my list until i find a non active object
					if(pool_Platform1[i].activeInHierarchy == false)
					{
						//return the first non active object
						return pool_Platform1[i];
					}
				}
				break;
			case 2:
				for (int i = 0; i < pool_Platform2.Count; i++) 
				{
					
					//looping through my list until i find a non active object
					if(pool_Platform2[i].activeInHierarchy == false)
					{
						//return the first non active object
						return pool_Platform2[i];
					}
				}
				break;
			case 3:
				for (int i = 0; i < pool_Platform3.Count; i++) 
				{
					
					//looping through my list until i find a non active object
					if(pool_Platform3[i].activeInHierarchy == false)
					{
						//return the first non active object
						return pool_Platform3[i];
					}
				}
				break;
			case 4:
				for (int i = 0; i < pool_Platform4.Count; i++) 
				{
					
					//looping through my list until i find a non active object
					if(pool_Platform4[i].activeInHierarchy == false)
					{
						//return the first non active object
						return pool_Platform4[i];
					}
				}
				break;
		}
		//if we reached this point, then there isn't any non-active objects to use
		//so grow the chosen pool by one disabled platform if we may, else the caller must handle null
		if(willGrow)
		{
			GameObject[] platforms = {platform1, platform2, platform3, platform4};
			List<GameObject>[] pools = {pool_Platform1, pool_Platform2, pool_Platform3, pool_Platform4};
			GameObject obj = (GameObject)Instantiate(platforms[random - 1]);
			obj.SetActive(false);
			pools[random - 1].Add(obj);
			return obj;
		}
		return null;
	}
}
