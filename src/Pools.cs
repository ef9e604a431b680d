/*
 * Keeps named object pools and hooks them into a bullet manager, so spawned bullets take pooled
 * game objects and destroyed ones are parked and deactivated. Start builds one pool per inspector
 * prefab, sized by the matching entry in size, then one pool of 50 per bullet-bank prefab. Spawns
 * find a pool by name through GetObjectFromPool, where the first pool whose object name matches
 * wins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BulletMLLib;
using Pixelnest.BulletML;

public class Pools : MonoBehaviour {
    
    /// <summary>
    /// Must be assigned before Start, which subscribes to its spawn, destroy and player-position
    /// hooks.
    /// </summary>
    public BulletManagerScript bulletManager;
    
    
    private List<ObjectPooler> poolsList;

    /// <summary>
    /// size[i] gives the pool size for prefabsToPool[i], so size needs at least as many entries as
    /// prefabsToPool.
    /// </summary>
    [Header("List")]
    public GameObject[] prefabsToPool;

    [Header("Size")]
    public int[] size;

    /// <summary>
    /// Spawn handler: ignores the bullet data, takes a pooled object by name, adds a BulletScript
    /// if none exists, activates the object and returns that script.
    /// </summary>
    private BulletScript HandleBulletSpawn(BulletObject bullet, string bulletName)
    {
        var go = GetObjectFromPool(bulletName);
        var bulletScript = go.GetComponent<BulletScript>();
        if (bulletScript == null)
        {
            bulletScript = go.AddComponent<BulletScript>();
        }
        
        go.SetActive(true);

        return bulletScript;
    }
    
    void HandleBulletDestroyed(BulletMLLib.Bullet bullet)
    {
        // Only BulletObject instances have a Parent to park; other bullets are left untouched.
        if (bullet is BulletObject)
        {
            var bulletObject = (BulletObject)bullet;
            
            if (bulletObject != null && bulletObject.Parent != null)
            {
				// The parent is moved to (0, 300) and then deactivated.
				bulletObject.Parent.transform.position = new Vector2(0f, 300f);
				bulletObject.Parent.gameObject.SetActive(false);
            }
        }
    }




	private void Start(){
		
		this.poolsList = new List<ObjectPooler>();
		
		bulletManager.OnBulletSpawned += HandleBulletSpawn;
		bulletManager.OnBulletDestroyed += HandleBulletDestroyed;
		// Looks up the Player-tagged object on every call rather than caching it.
		bulletManager.GetPlayerPosition += (source) => GameObject.FindGameObjectWithTag("Player").transform.position;
		
		
		
		for (int i = 0; i < prefabsToPool.Length; i++) {
			GameObject prefab = prefabsToPool[i]; 
			ObjectPooler pooler = new ObjectPooler(); 
			pooler.InitializePool(prefab,this.size[i]); 
			
			poolsList.Add(pooler); 
		}
		
		
		foreach (var bullet in bulletManager.bulletBank.bullets)
		{
			ObjectPooler pooler = new ObjectPooler(); 
			// Bullet-bank pools have a fixed size of 50, unlike the inspector-sized pools.
			pooler.InitializePool(bullet.prefab, 50); 
			bullet.prefab.transform.position = new Vector2(0f,100f);
			poolsList.Add(pooler); 
		}
	}

	public GameObject GetObjectFromPool(string obj){
		
		foreach (ObjectPooler pooler in poolsList) {
			
			// Linear scan; the first pool with a matching name wins, so a duplicate name shadows
			// any later pool.
			if(pooler.GetPooledObjectName().Equals(obj)){
				return pooler.GetPooledObject();
			}
		}
		
		// Null when no pool name matches.
		return null;
	}
	
	
}
