/*
 * Places one block's trains, slanted trains and barricades from three per-lane arrays, where each
 * index is one train-length slot along the block. On Start it may mirror the left and right lanes.
 * It then walks each lane, takes the needed objects from the shared ObjectPoolingManager pools and
 * places them relative to the block. Consecutive Train slots in a lane share one color.
 */
using UnityEngine;
using System;

public class BlockScript : MonoBehaviour {

	public static BlockScript instance;
	public ItemType[] leftLaneItem;
	public ItemType[] centerLaneItem;
	public ItemType[] rightLaneItem;

	//Important Keep Same Value In All Block Currently
	internal float initialTrainGap = 20;
	internal float trainLength = 20;

	/// <summary>
	/// Color of the train run being built in the current lane; empty means the next Train slot
	/// picks a new color.
	/// </summary>
	string currentTrainType = String.Empty; //some value to start

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
	
		SwapLanes();
		PopulateBlocks();
	}

	void SwapLanes()
	{
		float rand = UnityEngine.Random.value;
		// Half the time the left and right arrays trade places, giving the mirrored layout; the
		// center lane is left as it is.
		if(rand < 0.5f)
		{
			ItemType[] temp = leftLaneItem;
			leftLaneItem = rightLaneItem;
			rightLaneItem = temp;
		}
	}

	internal void PopulateBlocks()
	{



		
		PopulateAColumn(leftLaneItem, 0);
		PopulateAColumn(centerLaneItem, 1);
		PopulateAColumn(rightLaneItem, 2);
	}

	void PopulateAColumn(ItemType[] data, int lanePos)
	{
        // Reset per lane so a run of trains does not carry its color into the next lane.
        currentTrainType = string.Empty;
       

        for (int i = 0; i < data.Length; i++)
        {
           
            if (data[i] != ItemType.Train)
            {
                // Any non-Train slot ends the current run, including Nothing slots, which is why
                // this comes before the skip below.
                currentTrainType = string.Empty;
            }

            
            if (data[i] == ItemType.Nothing)
                continue;

            if (data[i] == ItemType.Train)
            {
                CreateTrain(i, lanePos);
            }
            if (data[i] == ItemType.SlantTrain)
            {
                CreateSlantTrain(i, lanePos);
            }
            if (data[i] == ItemType.Barigade)
            {
                CreateBarigade(i, lanePos);
            }
        }
	}

	void CreateTrain(int i, int lanePos)
	{
		float xPos = GameManager.instance.lanePositions[lanePos];
		float YPos = 0;
		// Slot i sits initialTrainGap plus i train lengths ahead of the block origin; with both at
		// 20, slot 2 is at z 60 relative to the block.
		float ZPos = initialTrainGap + (i * trainLength); 
		Vector3 pos = new Vector3(xPos, YPos, ZPos) + transform.position;
	

        GameObject tempTrain;
		if(currentTrainType == String.Empty)
		{

			// Range with int arguments excludes the upper bound, so rand is 0 or 1, an even choice
			// between red and green.
			int rand = UnityEngine.Random.Range(0,2);
			if(rand == 0)
			{
				tempTrain=ObjectPoolingManager.instance.redTrainPool.GetObject();
				currentTrainType = "Red";
			}
			else
			{
				tempTrain = ObjectPoolingManager.instance.greenTrainPool.GetObject();
				currentTrainType = "Green";
			}

		}
		else
		if(currentTrainType == "Red")
		{
			tempTrain = ObjectPoolingManager.instance.redTrainPool.GetObject();
		}
		else
		if(currentTrainType == "Green")
		{
			tempTrain = ObjectPoolingManager.instance.greenTrainPool.GetObject();
		}
		else
		{
			tempTrain = ObjectPoolingManager.instance.greenTrainPool.GetObject();
		}

      

		// Position is set before activation, so the reused object appears at its new slot and not
		// where it was last used.
		tempTrain.transform.position = pos;
		tempTrain.SetActive(true);
	}

	void CreateSlantTrain(int i, int lanePos)
	{
		float xPos = GameManager.instance.lanePositions[lanePos];
		float YPos = 0;
		float ZPos = initialTrainGap + (i * trainLength); 
		Vector3 pos = new Vector3(xPos, YPos, ZPos) + transform.position;

        GameObject tempSlantTrain;
		
		tempSlantTrain = ObjectPoolingManager.instance.slantTrainPool.GetObject();

		tempSlantTrain.transform.position = pos;

		tempSlantTrain.SetActive(true);
	}

	void CreateBarigade(int i, int lanePos)
	{
		float xPos = GameManager.instance.lanePositions[lanePos];
		float YPos = 0;
		float ZPos = initialTrainGap +(i * trainLength); 
		Vector3 pos = new Vector3(xPos, YPos, ZPos) + transform.position;

        GameObject tempBarigade;

        // Each barricade slot picks small or large with equal odds; the collision code treats the
        // two tags differently.
        if (UnityEngine.Random.value < 0.5f)
            tempBarigade = ObjectPoolingManager.instance.smallBarigadePool.GetObject();
        else
            tempBarigade = ObjectPoolingManager.instance.largeBarigadePool.GetObject();
		
	
		tempBarigade.transform.position = pos;
		tempBarigade.SetActive(true);

		
	}
}
