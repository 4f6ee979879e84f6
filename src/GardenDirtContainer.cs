/*
 * Builds and manages the grid of plots for one round. initNewRound creates NUM_DIRT_ROWS ×
 * NUM_DIRT_PER_ROW plots in row-major order and gives each its data, position and indexNum. It
 * then grows the example flowers. In two-row layouts the second row is the answer row:
 * getDirtRewards returns it and setDirtFlowerAnswers fills it by pattern position.
 * findNextAvailableAnswer picks the first plot whose flower has not grown. initNewRound appends to
 * dirtArray without clearing it, so reset must run first or indexNum stops matching list position.
 */
using UnityEngine;
using System.Collections.Generic;

public class GardenDirtContainer : MonoBehaviour {
	private GameInTheGarden gameInTheGarden;

	public GardenData currentGardenData;

	public GardenDirt gardenDirt;
	public GardenDirt nextDirtAnswer;

	public List<GardenDirt> dirtArray = new List<GardenDirt>();

	/// <summary>
	/// Each layout group holds a scale, one x per column, the y for a single row, and the y values
	/// for the top and bottom rows. Every x table has exactly as many entries as its column count.
	/// </summary>
	private float dirtScale4 = 1f;
	private int[] xPosArray4 = new int[] { -574, -191, 191, 574 };
	private int[] yPosSingle4 = new int[] { 888 };
	private int[] yPosDouble4 = new int[] { 928, 613 };

	private float dirtScale8 = 0.8f;
	private int[] xPosArray8 = new int[] { -809, -578, -347, -116, 115, 347, 578, 809 };
	private int[] yPosSingle8 = new int[] { 841 };
	private int[] yPosDouble8 = new int[] { 900, 646 };

	private float dirtScale9 = 0.66f;
	private int[] xPosArray9 = new int[] { -809, -607, -404, -202, 0, 202, 404, 607, 809 };
	private int[] yPosSingle9 = new int[] { 780 };
	private int[] yPosDouble9 = new int[] { 950, 667 };

	private float dirtScale10 = 0.6f;
	private int[] xPosArray10 = new int[] { -800, -622, -445, -267, -89, 89, 267, 445, 622, 800 };
	private int[] yPosSingle10 = new int[] { 902 };
	private int[] yPosDouble10 = new int[] { 962, 748 };

	private float dirtScale12 = 0.5f;
	private int[] xPosArray12 = new int[] { -824, -674, -524, -375, -225, -75, 75, 225, 375, 524, 674, 824 };
	private int[] yPosSingle12 = new int[] { 841 };
	private int[] yPosDouble12 = new int[] { 935, 677 };

	// Use this for initialization
	void Start () {
		
	}
	
	public void reset() {
		// The plots are destroyed before the list is cleared.
		nextDirtAnswer = null;
		
		for(int i = 0; i < dirtArray.Count; i++) {
			GardenDirt tempDirt = dirtArray[i];
			Destroy(tempDirt.gameObject);
		}
		
		dirtArray.Clear();
	}

	public void initNewRound(GardenData data) {
		gameInTheGarden = FindObjectOfType(typeof(GameInTheGarden)) as GameInTheGarden;

		currentGardenData = data;

		// curIndex numbers every plot. exampleIndex walks EXAMPLE_ARRAY, which needs at least
		// rows×columns entries. seedArrayIndex cycles over the first two or three entries of
		// DIRT_FLOWER_TYPES and DIRT_FLOWER_COLORS.
		int curIndex = 0;
		int exampleIndex = 0;
		int seedArrayIndex = 0;

		for(int r = 0; r < currentGardenData.NUM_DIRT_ROWS; r++) {
			for(int c = 0; c < currentGardenData.NUM_DIRT_PER_ROW; c++) {
				int zPos = 0;

				GardenDirt tempDirt = Instantiate(gardenDirt) as GardenDirt;
				dirtArray.Add(tempDirt);
				tempDirt.currentGardenData = currentGardenData;

				// IF the current dirt is the example dirt.
				tempDirt.isExample = currentGardenData.EXAMPLE_ARRAY[exampleIndex];
				exampleIndex++;

				tempDirt.flowerID = currentGardenData.DIRT_FLOWER_TYPES[seedArrayIndex];
				tempDirt.flowerColor = currentGardenData.DIRT_FLOWER_COLORS[seedArrayIndex];
				seedArrayIndex++;

				// The flower cycle has period 2 for "AB" and 3 for any other PATTERN, and it
				// continues across rows. For example, "AB" with 4 per row gives 0,1,0,1 on both
				// rows. "ABC" with 9 per row gives three full 0,1,2 cycles per row.
				if(currentGardenData.PATTERN == "AB") {
					if(seedArrayIndex >= 2) {
						seedArrayIndex = 0;
					}
				} else {
					// ABC & ABB
					if(seedArrayIndex >= 3) {
						seedArrayIndex = 0;
					}
				}

				// Only one-row or two-row layouts set a position flag. Any other row count leaves
				// every flag false, yPos at 0 and the default name.
				if(currentGardenData.NUM_DIRT_ROWS == 1) {
					tempDirt.isCenter = true;
				}

				if(currentGardenData.NUM_DIRT_ROWS == 2) {
					if(r == 0) {
						tempDirt.isTop = true;
						// The top row gets z 5 and every other plot keeps z 0.
						zPos = 5;
					} else {
						tempDirt.isBottom = true;
					}
				}

				int xPos = 0;
				int yPos = 0;
				float scale = 0;
								
				// For example, with 8 per row in two rows, bottom column 2 gives x -347, y 646 and
				// scale 0.8. Any other column count leaves x, y and scale at 0.
				switch(currentGardenData.NUM_DIRT_PER_ROW) {
					case 4:
						scale = dirtScale4;
						xPos = xPosArray4[c];
						if(tempDirt.isCenter) { yPos = yPosSingle4[0]; }
						if(tempDirt.isTop) { yPos = yPosDouble4[0]; }
						if(tempDirt.isBottom) { yPos = yPosDouble4[1]; }
						break;
					case 8:
						scale = dirtScale8;
						xPos = xPosArray8[c];
						if(tempDirt.isCenter) { yPos = yPosSingle8[0]; }
						if(tempDirt.isTop) { yPos = yPosDouble8[0]; }
						if(tempDirt.isBottom) { yPos = yPosDouble8[1]; }
						break;
					case 9:
						scale = dirtScale9;
						xPos = xPosArray9[c];
						if(tempDirt.isCenter) { yPos = yPosSingle9[0]; }
						if(tempDirt.isTop) { yPos = yPosDouble9[0]; }
						if(tempDirt.isBottom) { yPos = yPosDouble9[1]; }
						break;
					case 10:
						scale = dirtScale10;
						xPos = xPosArray10[c];
						if(tempDirt.isCenter) { yPos = yPosSingle10[0]; }
						if(tempDirt.isTop) { yPos = yPosDouble10[0]; }
						if(tempDirt.isBottom) { yPos = yPosDouble10[1]; }
						break;
					case 12:
						scale = dirtScale12;
						xPos = xPosArray12[c];
						if(tempDirt.isCenter) { yPos = yPosSingle12[0]; }
						if(tempDirt.isTop) { yPos = yPosDouble12[0]; }
						if(tempDirt.isBottom) { yPos = yPosDouble12[1]; }
						break;
				}
				
				if(tempDirt.isTop) {
					tempDirt.name = "DirtTop" + c;
				}

				if(tempDirt.isCenter) {
					tempDirt.name = "DirtCenter" + c;
				}
				
				if(tempDirt.isBottom) {
					tempDirt.name = "DirtBottom" + c;
				}
				
				// indexNum equals the plot's index in dirtArray. getDirtRewards and
				// setDirtFlowerAnswers rely on this.
				tempDirt.indexNum = curIndex;
				curIndex++;
				
				// The parent is set before localPosition, so the coordinates are relative to the
				// container.
				tempDirt.transform.parent = transform;
				tempDirt.transform.localPosition = new Vector3((float)xPos, (float)yPos, zPos);
				tempDirt.transform.localScale = new Vector3(scale, scale, 1);

				// initDirt runs last because it reads isExample, flowerID, flowerColor and
				// currentGardenData, which are all assigned above.
				tempDirt.initDirt();
			}
		}

		// Show flowers that are set.
		showExampleFlowers();
	}

	public void showExampleFlowers() {
		// Each example plot waits 0.2s longer than the last, starting at 0.2s. Three examples grow
		// at 0.2, 0.4 and 0.6s.
		float startDelayTime = 0;
		for(int i = 0; i < dirtArray.Count; i++) {
			GardenDirt tempDirt = dirtArray[i];
			
			if(tempDirt.isExample) {
				startDelayTime += 0.2f;
				tempDirt.showFlower(startDelayTime);
			} 
		}
	}

	/// <summary>
	/// With one row every plot is returned. Otherwise the second row is returned, indices
	/// NUM_DIRT_PER_ROW to 2×NUM_DIRT_PER_ROW−1; with 8 per row that is 8 to 15. A column count
	/// with no case returns an empty array.
	/// </summary>
	public GardenDirt[] getDirtRewards() {
		GardenDirt[] tempArray = new GardenDirt[0];
		
		if(currentGardenData.NUM_DIRT_ROWS == 1) {
			tempArray = dirtArray.ToArray();
		} else {
			switch(currentGardenData.NUM_DIRT_PER_ROW) {
				case 4:
					tempArray = new GardenDirt[] {dirtArray[4], dirtArray[5], dirtArray[6], dirtArray[7]};
					break;
				case 8:
					tempArray = new GardenDirt[] {dirtArray[8], dirtArray[9], dirtArray[10], dirtArray[11], dirtArray[12], dirtArray[13], dirtArray[14], dirtArray[15]};
					break;
				case 9:
					tempArray = new GardenDirt[] {dirtArray[9], dirtArray[10], dirtArray[11], dirtArray[12], dirtArray[13], dirtArray[14], dirtArray[15], dirtArray[16], dirtArray[17]};
					break;
				case 10:
					tempArray = new GardenDirt[] {dirtArray[10], dirtArray[11], dirtArray[12], dirtArray[13], dirtArray[14], dirtArray[15], dirtArray[16], dirtArray[17], dirtArray[18], dirtArray[19]};
					break;
				case 12:
					tempArray = new GardenDirt[] {dirtArray[12], dirtArray[13], dirtArray[14], dirtArray[15], dirtArray[16], dirtArray[17], dirtArray[18], dirtArray[19], dirtArray[20], dirtArray[21], dirtArray[22], dirtArray[23]};
					break;
			}
		}
		
		return tempArray;
	}
	
	/*
	Loop through all dirt to see if it has a flower.
	*/
	public bool allDirtHasAnAnswer() {
		// This returns true when dirtArray is empty.
		bool hasAnswer = true;
		for(int i = 0; i < dirtArray.Count; i++) {
			GardenDirt tempDirt = dirtArray[i];
			if(!tempDirt.flowerIsSet) {
				hasAnswer = false;
				break;
			}
		}
		return hasAnswer;
	}

	/// <summary>
	/// Copies the chosen flower to every second-row plot that shares the tapped plot's pattern
	/// position. For "AB" that means the same parity: with 8 per row, plot 10 fills 8, 10, 12 and
	/// 14. An index not listed, or a pattern and count pair with no filled case, leaves the array
	/// empty and changes nothing.
	/// </summary>
	public void setDirtFlowerAnswers(GardenDirt currentDirt, int flowerID, string flowerColor) {
		GardenDirt[] tempDirtArray = new GardenDirt[0];
		
		if(currentGardenData.PATTERN == "AB") {
			switch(currentGardenData.NUM_DIRT_PER_ROW) {
				case 4:
					if(currentDirt.indexNum == 4 || currentDirt.indexNum == 6) {
						tempDirtArray = new GardenDirt[] { dirtArray[4], dirtArray[6] };
					}
					if(currentDirt.indexNum == 5 || currentDirt.indexNum == 7) {
						tempDirtArray = new GardenDirt[] { dirtArray[5], dirtArray[7] };
					}
					break;
				case 8:
					if(currentDirt.indexNum == 8 || currentDirt.indexNum == 10 || currentDirt.indexNum == 12 || currentDirt.indexNum == 14) {
						tempDirtArray = new GardenDirt[] { dirtArray[8], dirtArray[10], dirtArray[12], dirtArray[14] };
					}
					if(currentDirt.indexNum == 9 || currentDirt.indexNum == 11 || currentDirt.indexNum == 13 || currentDirt.indexNum == 15) {
						tempDirtArray = new GardenDirt[] { dirtArray[9], dirtArray[11], dirtArray[13], dirtArray[15] };
					}
					break;
				case 9:
					break;
				case 10:
					if(currentDirt.indexNum == 10 || currentDirt.indexNum == 12 || currentDirt.indexNum == 14 || currentDirt.indexNum == 16 || currentDirt.indexNum == 18) {
						tempDirtArray = new GardenDirt[] { dirtArray[10], dirtArray[12], dirtArray[14], dirtArray[16], dirtArray[18] };
					}
					if(currentDirt.indexNum == 11 || currentDirt.indexNum == 13 || currentDirt.indexNum == 15 || currentDirt.indexNum == 17 || currentDirt.indexNum == 19) {
						tempDirtArray = new GardenDirt[] { dirtArray[11], dirtArray[13], dirtArray[15], dirtArray[17], dirtArray[19] };
					}
					break;
				case 12:
					if(currentDirt.indexNum == 12 || currentDirt.indexNum == 14 || currentDirt.indexNum == 16 || currentDirt.indexNum == 18 || currentDirt.indexNum == 20 || currentDirt.indexNum == 22) {
						tempDirtArray = new GardenDirt[] { dirtArray[12], dirtArray[14], dirtArray[16], dirtArray[18], dirtArray[20], dirtArray[22] };
					}
					if(currentDirt.indexNum == 13 || currentDirt.indexNum == 15 || currentDirt.indexNum == 17 || currentDirt.indexNum == 19 || currentDirt.indexNum == 21 || currentDirt.indexNum == 23) {
						tempDirtArray = new GardenDirt[] { dirtArray[13], dirtArray[15], dirtArray[17], dirtArray[19], dirtArray[21], dirtArray[23] };
					}
					break;
			}
		}
					
		// For "ABB" the first slot of each triple forms one group and both B slots form the other.
		// With 9 per row, plot 11 fills 10, 11, 13, 14, 16 and 17.
		if(currentGardenData.PATTERN == "ABB") {
			switch(currentGardenData.NUM_DIRT_PER_ROW) {
				case 4:
					break;
				case 8:
					break;
				case 9:
					if(currentDirt.indexNum == 9 || currentDirt.indexNum == 12|| currentDirt.indexNum == 15) {
						tempDirtArray = new GardenDirt[] { dirtArray[9], dirtArray[12], dirtArray[15] };
					}
					if(currentDirt.indexNum == 10 || currentDirt.indexNum == 11 || currentDirt.indexNum == 13 || currentDirt.indexNum == 14 || currentDirt.indexNum == 16 || currentDirt.indexNum == 17) {
						tempDirtArray = new GardenDirt[] { dirtArray[10], dirtArray[11], dirtArray[13], dirtArray[14], dirtArray[16], dirtArray[17] };
					}
					break;
				case 10:
					break;
				case 12:
					if(currentDirt.indexNum == 12 || currentDirt.indexNum == 15|| currentDirt.indexNum == 18 || currentDirt.indexNum == 21) {
						tempDirtArray = new GardenDirt[] { dirtArray[12], dirtArray[15], dirtArray[18], dirtArray[21] };
					}
					if(currentDirt.indexNum == 13 || currentDirt.indexNum == 14 || currentDirt.indexNum == 16 || currentDirt.indexNum == 17 || currentDirt.indexNum == 19 || currentDirt.indexNum == 20 || currentDirt.indexNum == 22 || currentDirt.indexNum == 23) {
						tempDirtArray = new GardenDirt[] { dirtArray[13], dirtArray[14], dirtArray[16], dirtArray[17], dirtArray[19], dirtArray[20], dirtArray[22], dirtArray[23] };
					}
					break;
			}
		}
		
		// For "ABC" plots are grouped by their offset within each triple from the row start. With
		// 12 per row, plot 16 fills 13, 16, 19 and 22.
		if(currentGardenData.PATTERN == "ABC") {
			switch(currentGardenData.NUM_DIRT_PER_ROW) {
				case 4:
					break;
				case 8:
					break;
				case 9:
					if(currentDirt.indexNum == 9 || currentDirt.indexNum == 12|| currentDirt.indexNum == 15) {
						tempDirtArray = new GardenDirt[] { dirtArray[9], dirtArray[12], dirtArray[15] };
					}
					if(currentDirt.indexNum == 10 || currentDirt.indexNum == 13 || currentDirt.indexNum == 16) {
						tempDirtArray = new GardenDirt[] { dirtArray[10], dirtArray[13], dirtArray[16] };
					}
					if(currentDirt.indexNum == 11 || currentDirt.indexNum == 14 || currentDirt.indexNum == 17) {
						tempDirtArray = new GardenDirt[] { dirtArray[11], dirtArray[14], dirtArray[17] };
					}
					break;
				case 10:
					break;
				case 12:
					if(currentDirt.indexNum == 12 || currentDirt.indexNum == 15|| currentDirt.indexNum == 18 || currentDirt.indexNum == 21) {
						tempDirtArray = new GardenDirt[] { dirtArray[12], dirtArray[15], dirtArray[18], dirtArray[21] };
					}
					if(currentDirt.indexNum == 13 || currentDirt.indexNum == 16|| currentDirt.indexNum == 19 || currentDirt.indexNum == 22) {
						tempDirtArray = new GardenDirt[] { dirtArray[13], dirtArray[16], dirtArray[19], dirtArray[22] };
					}
					if(currentDirt.indexNum == 14 || currentDirt.indexNum == 17|| currentDirt.indexNum == 20 || currentDirt.indexNum == 23) {
						tempDirtArray = new GardenDirt[] { dirtArray[14], dirtArray[17], dirtArray[20], dirtArray[23] };
					}
					break;
			}
		}
		
		for(int i = 0; i < tempDirtArray.Length; i ++) {
			GardenDirt tempDirt = tempDirtArray[i];
			tempDirt.flowerID = flowerID;
			tempDirt.flowerColor = flowerColor;
			// initFlower applies the sprites and puts the flower at its hidden position. It only
			// becomes visible when showFlower runs after planting.
			tempDirt.GetComponentInChildren<GardenFlower>().initFlower(flowerID, flowerColor);
			tempDirt.flowerIsSet = true;
		}
	}
	
	/*
	Find the next avaliable dirtAnswer.
	*/
	public void findNextAvailableAnswer() {
		// The search runs in indexNum order, top row before bottom and left to right. Example
		// plots are skipped once their flowers have grown. Finding a plot enables seed grabbing,
		// records it as nextDirtAnswer and restarts the white ring timer. If none is left,
		// allFlowersPlanted is called instead.
		for(int i = 0; i < dirtArray.Count; i++) {
			GardenDirt tempDirt = dirtArray[i];

			if(!tempDirt.flowerHasGrown) {
				gameInTheGarden.seedPacketContainer.canGrabSeed = true;
				nextDirtAnswer = tempDirt;
				gameInTheGarden.ResetWhiteRingTimer();
				gameInTheGarden.runWhiteRingTimer = true;
				return;
			}
		}
		
		gameInTheGarden.allFlowersPlanted();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
