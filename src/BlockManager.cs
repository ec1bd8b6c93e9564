/*
 * Spawns the obstacle block for each platform at positions PlatformManager supplies, and parents
 * every block under one "All Blocks" container. When testBlocks has entries they are spawned in a
 * fixed rotation. Otherwise the first call uses firstBlock and later calls pick at random from
 * blockPrefabs.
 */
using UnityEngine;
using System;

public class BlockManager : MonoBehaviour {

	public static BlockManager instance;

	public GameObject firstBlock;
	public GameObject[] blockPrefabs;
	public GameObject[] testBlocks;
	private GameObject blockContainer;

	private int count;

	GameObject tempBlock;
	bool isFirstBlock = true;

	void Awake()
	{
		instance = this;
		blockContainer = new GameObject("All Blocks");

	}

	internal void GenerateBlock(Vector3 pos)
	{

		if (testBlocks.Length != 0)
		{

						tempBlock = (GameObject)Instantiate (testBlocks [count], pos, Quaternion.identity);
						tempBlock.transform.parent = blockContainer.transform;
						count++;
						// Wraps the index, so with three test blocks the order runs 0, 1, 2, 0.
						count = count % testBlocks.Length;
				}
		else
		{
			if (isFirstBlock)
			{
				tempBlock = (GameObject)Instantiate (firstBlock, pos, Quaternion.identity);
				tempBlock.transform.parent = blockContainer.transform;
				isFirstBlock = false;

			}
			else
			{
				int rand = UnityEngine.Random.Range(0,blockPrefabs.Length);
				tempBlock = (GameObject)Instantiate (blockPrefabs [rand], pos, Quaternion.identity);
				tempBlock.transform.parent = blockContainer.transform;

			}
		}
	}
}
