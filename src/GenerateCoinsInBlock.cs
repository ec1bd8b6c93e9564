/*
 * Adds rows of pooled coins to a block in the slots BlockScript leaves empty or fills with a
 * barricade, using the same slot spacing as the obstacles. Each eligible slot gets a row of three
 * coins half the time.
 */
using UnityEngine;
using System;

public class GenerateCoinsInBlock : MonoBehaviour {

	BlockScript myBlockScript;
	ItemType[] leftLaneItem;
	ItemType[] centerLaneItem;
	ItemType[] rightLaneItem;

	int noOfCoinInOneRow = 3;

	// Use this for initialization
	void Start () {

		myBlockScript = GetComponent<BlockScript>();
		
		leftLaneItem = myBlockScript.leftLaneItem;
		centerLaneItem = myBlockScript.centerLaneItem;
		rightLaneItem = myBlockScript.rightLaneItem;
		GenerateCoins();
	
	}

	void GenerateCoins()
	{
		// Loops over the left lane's length for all three lanes, so the center and right arrays
		// must be at least as long.
		for(int i = 0; i < myBlockScript.leftLaneItem.Length; i ++)
		{

			if(leftLaneItem[i] == ItemType.Nothing || leftLaneItem[i] == ItemType.Barigade)
				GenerateCoins(0, i);

			if(centerLaneItem[i] == ItemType.Nothing || centerLaneItem[i] == ItemType.Barigade)
				GenerateCoins(1, i);

			if(rightLaneItem[i] == ItemType.Nothing || rightLaneItem[i] == ItemType.Barigade)
				GenerateCoins(2, i);
		}
	}

	void GenerateCoins(int laneIndex, int positionIndex)
	{

        if (UnityEngine.Random.value < 0.5f) 
			return;

		float xPos = GameManager.instance.lanePositions[laneIndex];
		float yPos = 0;
		float zPos = 0;


		for(int i = 0; i < noOfCoinInOneRow; i ++)
		{

			// Rows start 3 units into the slot; with the block at z 100, slot 1, gap and length 20
			// and a coin gap of 6, the coins land at 143, 149 and 155.
			zPos = transform.position.z + (positionIndex * myBlockScript.trainLength) + myBlockScript.initialTrainGap + 3;
			zPos += i * GameManager.instance.gapBetweenCoins;

            GameObject coin = ObjectPoolingManager.instance.coinPool.GetObject();
			coin.transform.position = new Vector3(xPos, yPos, zPos);

			coin.SetActive(true);
		}

	}
}
