using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Builds the road as a chain of pieces, each placed against the one before it, so tempPosition and
/// tempScale must always hold the last piece placed before the next is positioned.
/// </summary>
public class Path_Maker : MonoBehaviour {

	public GameObject RoadBlock;	//the section of the road
	public GameObject RoadBlock1;	//the first road
	public GameObject Border;		//the vertical brick FOR road SECTION
	public GameObject Border1;		//the horizontal brick FOR road SECTION
	public GameObject Collectablegift;		//Inmoney
	public GameObject SlowGame;		//the power Up Prefab
	public GameObject CollectableFast;		//the power down Prefab
	public GameObject Corner1;		//hozirontal to vertical
	public GameObject Corner2;		//the vertical to hozirontal

	public float maxWidth;			
	public float MinWidth;			
	public int minNumOfBlocks;		//minimum height of occurance of Corner1 and Corner2
	public int MaxNumOfBlocks;		//maximum height of occurrence of Corner1 and Corner2


	float tempWidth;				//randomly choosed width
	int tempNumOfblocks;			//stores the random numbers calculated

	Vector2 Position;				//stores position of last road block
	Vector2 tempPosition;			//stores successive block position
	Vector2 tempScale;		    	//stores scale of the block

	public Camera cam;				//camera

	GameObject temp; 				//temptorory container for any of the gameObject
	GameObject tempBorder;			//container for border gameObject

	public bool power;				//Wheather there is an existence powe or not
	int count=1;					//Number of Roaad Block Created on which the condition will be decided for power

	void Start () 
	{ 
		Screen.sleepTimeout = SleepTimeout.NeverSleep;  // NOT to sleep the App
		// Top-right screen corner in world space, so -Position.y is the bottom edge of the view.
		// This assumes the camera is centred on the origin.
		Position = cam.ScreenToWorldPoint (new Vector2 (Screen.width, Screen.height)); 		// Screen positions
		// Starts two units below the bottom edge so the first block begins off screen.
		tempPosition=new Vector2(0,-Position.y-2);				// the temporart position is assign to bottom of screen
		tempScale=Vector2.zero;									// scale is reset to zero

		tempWidth = Random.Range (MinWidth, maxWidth);			// the randomly selected with
		// The opening stretch is always 15 vertical blocks, independent of minNumOfBlocks and
		// MaxNumOfBlocks.
		tempNumOfblocks=15;										// the number of blocks generarted first time
		 
		for(int i=0;i<tempNumOfblocks;i++)						// Creating of the first road
		{
			// The thirteenth block uses RoadBlock1 while all the others use RoadBlock.
			if(i==12)											// First Road Block
				temp=Instantiate(RoadBlock1);
			else
				temp=Instantiate(RoadBlock);					// Standard Road Block
			
			temp.transform.localScale = new Vector3(tempWidth,temp.transform.localScale.y,1);  //New scale to the temprorary Road Block
			// With tempScale zero on the first pass, the first block is centred half its own
			// height above tempPosition. After that, each block sits edge to edge on the one
			// below.
			temp.transform.localPosition=new Vector3(tempPosition.x, tempPosition.y+tempScale.y/2+temp.transform.localScale.y/2,1); 	//new position of the temprorary Block
				
			tempBorder=Instantiate(Border); 																//Instantiating border
			// Border pieces sit flush inside the right and left edges of the block, each offset by
			// half the road width minus half the border width, at the block's centre height.
			tempBorder.transform.localPosition=new Vector3(tempPosition.x+temp.transform.localScale.x/2-tempBorder.transform.localScale.x/2,temp.transform.localPosition.y,0);  	//reposition borders
			
			tempBorder=Instantiate(Border);																//Instantiating border
			tempBorder.transform.localPosition=new Vector3(tempPosition.x-temp.transform.localScale.x/2+tempBorder.transform.localScale.x/2,temp.transform.localPosition.y,0);   //reposition borders
			
			tempPosition=temp.transform.localPosition;									//setting position to current block
			tempScale=temp.transform.localScale;										// settting scale to current block
				
		}
 
		temp = Instantiate(Corner1); 																// Horizontak to Vertical corner
		tempWidth = Random.Range (MinWidth, maxWidth);												//Random size
		// The corner keeps the width of the vertical road, and its height becomes the width of the
		// horizontal stretch that follows.
		temp.transform.localScale=new Vector3(tempScale.x,tempWidth,1);								//New scale
		temp.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y+temp.transform.localScale.y/2+tempScale.y/2,1);    //reposition

		tempBorder = Instantiate(Border);					// Instatiating border
		tempBorder.transform.localScale=new Vector3(tempBorder.transform.localScale.x,tempWidth,1); // New scale of the Border
		tempBorder.transform.localPosition=new Vector3(tempPosition.x-temp.transform.localScale.x/2+tempBorder.transform.localScale.x/2,tempPosition.y+tempBorder.transform.localScale.y/2+tempScale.y/2,0);   // repositioning
		
		tempPosition=temp.transform.localPosition;					//setting temporary position to presented block
		tempScale=temp.transform.localScale;						// setting temporary scale to presented block
		
		tempBorder=Instantiate(Border1);							// Instantiating horizontal borders
		tempBorder.transform.localScale=new Vector3(tempScale.x,tempBorder.transform.localScale.y,1);  //new border scale
		tempBorder.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y-tempBorder.transform.localScale.y/2+tempScale.y/2,0);   // new border position

		// Random.Range with ints excludes the maximum, so the count runs from minNumOfBlocks to
		// MaxNumOfBlocks - 1.
		tempNumOfblocks=Random.Range(minNumOfBlocks,MaxNumOfBlocks);							// Thetotal num of blocks from Corner1 to Corner2
		
		for(int i=0;i<tempNumOfblocks;i++)												//Generating the number of horizotal bricks
		{
			temp=Instantiate(RoadBlock);												// Generating A horozontal road brick
			temp.transform.localScale=new Vector3(temp.transform.localScale.x,tempWidth,1);      //New scale
			// Each horizontal block overlaps the previous piece by 0.1 units, which stops seams
			// showing between pieces.
			temp.transform.localPosition=new Vector3(tempPosition.x+tempScale.x/2+temp.transform.localScale.x/2-.1f,tempPosition.y,1); //new position

			tempPosition=temp.transform.localPosition;								// setting last position to current one
			tempScale=temp.transform.localScale;									// setting the last scale to the current one
			
			tempBorder=Instantiate(Border1);										// Instantiating the border
			tempBorder.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y-tempBorder.transform.localScale.y/2+tempScale.y/2,0);  // new border super position
			
			tempBorder=Instantiate(Border1);										//Instantiating border
			tempBorder.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y+tempBorder.transform.localScale.y/2-tempScale.y/2,0);   // new border super position
		}
		
		temp=Instantiate(Corner2);													// horizotn to vertical corner
		tempWidth = Random.Range (MinWidth, maxWidth);								// Random Width choice
		// Corner2 takes its height from the horizontal stretch and a new random width for the next
		// vertical stretch.
		temp.transform.localScale=new Vector3(tempWidth,tempScale.y,1);				// NEw size
		temp.transform.localPosition=new Vector3(tempPosition.x+tempScale.x/2+temp.transform.localScale.x/2,tempPosition.y,1);  // new position

		tempPosition=temp.transform.localPosition;									// setting temporary position to the current position
		tempScale=temp.transform.localScale;										// setting temporary scale to thecurrnt scale

		tempBorder=Instantiate(Border);												// Instantiating a border
		tempBorder.transform.localScale=new Vector3(tempBorder.transform.localScale.x,tempScale.y,1); // new scale of the brick
		tempBorder.transform.localPosition=new Vector3(tempPosition.x+tempScale.x/2-tempBorder.transform.localScale.x/2,tempPosition.y,0);  //superpose

		tempBorder=Instantiate(Border1);						// Instantiating a new border
		tempBorder.transform.localScale=new Vector3(tempWidth,tempBorder.transform.localScale.y,1);   // new scale
		tempBorder.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y+tempBorder.transform.localScale.y/2-tempScale.y/2,0);  // new superposition

	 
	}

	void Update () 
    {
		
	}

	/// <summary>
	/// Extends the road from wherever the last call or Start ended, adding NumofBlocks turns. Each
	/// turn is a vertical run, Corner1, a horizontal run and Corner2.
	/// </summary>
	public void CreatePath(int NumofBlocks)			// the main road creater fucntion
	{
		for (int i = 0; i < NumofBlocks; i++)    // Random number of times creater
		{
			tempWidth = Random.Range (MinWidth, maxWidth);  //Random width of the road
			tempNumOfblocks=Random.Range(minNumOfBlocks,MaxNumOfBlocks);     // Randomly cho
			// The bound is <=, so the vertical run has one more block than the random count:
			// between minNumOfBlocks + 1 and MaxNumOfBlocks blocks.
			for(int j=0;j<=tempNumOfblocks;j++)  
			{
				// Only the first block of each call uses RoadBlock1.
				if(j==0&&i==0)
					temp=Instantiate(RoadBlock1);
				else
					temp=Instantiate(RoadBlock);
				
				
				// Vertical blocks reuse tempScale.x, which after a Corner2 is that corner's random
				// width. This keeps the road width continuous through the turn, and the tempWidth
				// drawn above does not take effect here.
				temp.transform.localScale = new Vector3(tempScale.x,temp.transform.localScale.y,1);  //load scale
				// Blocks overlap by 0.1 units, as in the horizontal runs.
				temp.transform.localPosition=new Vector3(tempPosition.x, tempPosition.y+tempScale.y/2+temp.transform.localScale.y/2-.1f,1); //relocate
				
				tempBorder=Instantiate(Border);  // Instantiates border verical
				tempBorder.transform.localPosition=new Vector3(tempPosition.x+temp.transform.localScale.x/2-tempBorder.transform.localScale.x/2,temp.transform.position.y,0); 
				
				tempBorder=Instantiate(Border); 
				tempBorder.transform.localPosition=new Vector3(tempPosition.x-temp.transform.localScale.x/2+tempBorder.transform.localScale.x/2,temp.transform.position.y,0);  
				
				tempPosition=temp.transform.localPosition;
				tempScale=temp.transform.localScale;
			}
			
			temp=Instantiate(Corner1);
			tempWidth = Random.Range (MinWidth, maxWidth);
			temp.transform.localScale=new Vector3(tempScale.x,tempWidth,1);
			temp.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y+temp.transform.localScale.y/2+tempScale.y/2,1); //relocate
			
			tempBorder=Instantiate(Border);
			tempBorder.transform.localScale=new Vector3(tempBorder.transform.localScale.x,tempWidth,1);
			tempBorder.transform.localPosition=new Vector3(tempPosition.x-temp.transform.localScale.x/2+tempBorder.transform.localScale.x/2,tempPosition.y+tempBorder.transform.localScale.y/2+tempScale.y/2,0);   
			
			tempPosition=temp.transform.localPosition;
			tempScale=temp.transform.localScale;
			
			tempBorder=Instantiate(Border1);
			tempBorder.transform.localScale=new Vector3(tempScale.x,tempBorder.transform.localScale.y,1);
			tempBorder.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y-tempBorder.transform.localScale.y/2+tempScale.y/2,0);   
	 
			tempNumOfblocks=Random.Range(minNumOfBlocks,MaxNumOfBlocks);
			
			// Values 0 to 5. The odd values 1, 3 and 5 (half the time) place a coin at the corner.
			// The value 0 (one in six) places a power-up only while power is false, and 2 or 4
			// place nothing.
			int pickupRoll=Random.Range(0,6);			// Created money to feel on the 
			if(pickupRoll%2!=0){
				temp=Instantiate(Collectablegift);
				temp.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y,0);
			}


			else if(pickupRoll==0 && power==false)			// Created the diminshing or incresing power
			{
						// Setting power blocks further power-ups until other code clears it, so at
						// most one exists at a time.
						power=true;
						count++;
						// The int range 0 to 2 excludes 2, so this is an even choice between the
						// slow and the fast pick-up.
						int powerRoll=Random.Range(0,2); //this is to randomly select which power is to be implemented
						if(powerRoll==0)	 //Diminishing
				{
							temp=Instantiate(SlowGame);
							temp.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y,0);
				}
						else if(powerRoll==1)	//Accelerating
				{
							temp=Instantiate(CollectableFast);
							temp.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y,0);
				}
			}
			
			
			for(int k=0;k<tempNumOfblocks;k++) // actual number of blocks to be ceated dependes on this
			{
				temp=Instantiate(RoadBlock);
				temp.transform.localScale=new Vector3(temp.transform.localScale.x,tempWidth,1);
				temp.transform.localPosition=new Vector3(tempPosition.x+tempScale.x/2+temp.transform.localScale.x/2-0.1f,tempPosition.y,1);
				
				tempPosition=temp.transform.localPosition;
				tempScale=temp.transform.localScale;

				tempBorder=Instantiate(Border1);
				tempBorder.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y-tempBorder.transform.localScale.y/2+tempScale.y/2,0);
				
				tempBorder=Instantiate(Border1);
				tempBorder.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y+tempBorder.transform.localScale.y/2-tempScale.y/2,0); 
				
				
			}
			
			temp=Instantiate(Corner2);
			tempWidth = Random.Range (MinWidth, maxWidth);
			temp.transform.localScale=new Vector3(tempWidth,tempScale.y,1);
			temp.transform.localPosition=new Vector3(tempPosition.x+tempScale.x/2+temp.transform.localScale.x/2,tempPosition.y,1); //relocate
			
			tempPosition=temp.transform.localPosition;
			tempScale=temp.transform.localScale;
			
			tempBorder=Instantiate(Border);
			tempBorder.transform.localScale=new Vector3(tempBorder.transform.localScale.x,tempScale.y,1);
			tempBorder.transform.localPosition=new Vector3(tempPosition.x+tempScale.x/2-tempBorder.transform.localScale.x/2,tempPosition.y,0);    
			
			tempBorder=Instantiate(Border1);
			tempBorder.transform.localScale=new Vector3(tempWidth,tempBorder.transform.localScale.y,1);
			tempBorder.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y+tempBorder.transform.localScale.y/2-tempScale.y/2,0);   


			pickupRoll=Random.Range(0,6);
			if(pickupRoll%2!=0){
				temp=Instantiate(Collectablegift);
				temp.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y,0);
			}
			

			else if(pickupRoll==0 && power==false)
			{
				power=true;
				count++;
				int powerRoll=Random.Range(0,2);
				if(powerRoll==0)	 //Diminishing
				{
					temp=Instantiate(SlowGame);
					temp.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y,0);
				}
				else if(powerRoll==1)	//Accelerating
				{
					temp=Instantiate(CollectableFast);
					temp.transform.localPosition=new Vector3(tempPosition.x,tempPosition.y,0);
				}
			}
			
			
		}
    }
    
}
