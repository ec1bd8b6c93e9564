/*
 * Builds the track as a chain of platforms, each placed at the "Spwan Point" child of the one
 * before, and recycles passed platforms to the front. Start lays out minNoOfPlatform platforms,
 * one every 0.1 seconds. RePosition moves a platform, advances the spawn point, spawns a new block
 * and asks PowerUpGenerator for a power-up.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PlatformManager : MonoBehaviour {
	
	public static PlatformManager instance;
	public Vector3 startPos;
	public GameObject[] platform;
	int Count;
	internal Vector3 spawnPoint;
	
	public int minNoOfPlatform = 4;
	
	public ArrayList platformArrayList;

	void Awake()
	{
		instance = this;
	}

	void Start () {
		
		platformArrayList = new ArrayList();
		
		spawnPoint = startPos;
		
		
		StartCoroutine(GenerateInitialPlatforms());
	}
	
	IEnumerator GenerateInitialPlatforms()
	{
		for(int i = 0; i < minNoOfPlatform; i ++)
		{
			Count++;
			
			
			
			// Picks platform 0 or 1, so the array needs at least two entries.
			int rand = UnityEngine.Random.Range(0,2);
			
			GameObject temp = (GameObject)Instantiate(platform[rand],
			                                          spawnPoint,Quaternion.identity);
			spawnPoint = temp.transform.FindChild("Spwan Point").position;
			
			platformArrayList.Add(temp);
			
			BlockManager.instance.GenerateBlock(temp.transform.position);
			
			yield return new WaitForSeconds(0.1f);
			
		}
	}
	
	
	
	internal void RePosition(Transform temp)
	{
		
		temp.position = spawnPoint;
		spawnPoint = temp.FindChild("Spwan Point").position;
		
		BlockManager.instance.GenerateBlock(temp.transform.position);


		PowerUpGenerator.instance.GenerateRandomPower(spawnPoint);
	}
}
