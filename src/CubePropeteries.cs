/*
 * Holds one cube's mine-grid state and handles opening it. open pushes a safe cube outward, plays
 * the hit sound when the FX preference is 1, colours it green and attaches a mine-count indicator
 * prefab. A zero count may then flood into neighbouring cubes through openNextToFields. Cubes are
 * found by names of the form CubeX{x}Y{y}Z{z}, and the grid size comes from MainScript on the main
 * camera.
 */
using UnityEngine;

public class CubePropeteries : MonoBehaviour {
	public bool isMine;
	public bool isMarked;
	public bool isOpen;

	public int countMines;
	public int countFields;
	public int x, y, z;
	public GameObject [] nextToField;
	public GameObject [] mines;
	public Vector3 direction;
	/// <summary>
	/// How many of x, y and z sit at 1 or size; getDirection adds to it and drawNextToMines uses it
	/// to pick a prefab.
	/// </summary>
	public int edges;
	public bool vertical;
	/// <summary>
	/// Set only for a three-edge corner cube with y equal to size.
	/// </summary>
	public bool threeedgestop;

	GameObject minesIndicator;

	/// <summary>
	/// For each coordinate at 1 or size, subtracts the same coordinate of the cube on the opposite
	/// face, then normalizes. With size 5 and x = 5, CubeX1Y{y}Z{z} holding x = 1 gives direction.x
	/// = 4. A corner at (5, 1, 5) gives (4, -4, 4), which normalizes to about (0.58, -0.58, 0.58).
	/// </summary>
	public void getDirection()
	{
		int size = GameObject.Find ("Main Camera").GetComponent<MainScript> ().size;
		if(x == size)
		{
			direction.x = x - GameObject.Find ("CubeX1"  + "Y" + y + "Z" + z).GetComponent<CubePropeteries>().x;
			edges++;
		}
		
		else if(x == 1)
		{
			direction.x = x - GameObject.Find ("CubeX" + size + "Y" + y + "Z" + z).GetComponent<CubePropeteries>().x;
			edges++;
		}

		if(y == size)
		{
			direction.y = y - GameObject.Find ("CubeX" + x  + "Y1"  + "Z" +z).GetComponent<CubePropeteries>().y;
			edges++;
			vertical = true;
		}
		
		else if(y == 1)
		{
			direction.y = y - GameObject.Find ("CubeX" + x  + "Y" + size + "Z" + z).GetComponent<CubePropeteries>().y;
			edges++;
			vertical = true;
		}

		if(z == size)
		{
			direction.z = z - GameObject.Find ("CubeX" + x + "Y" + y + "Z1"    ).GetComponent<CubePropeteries>().z;
			edges++;
			// z is checked last, so edges reaches 3 only here, once all three axes are on a face.
			if(edges == 3)
			{
					
				if(y == size)
				{
					threeedgestop = true;
				}
			}
		}
		
		else if(z == 1)
		{
			direction.z = z - GameObject.Find ("CubeX" + x  + "Y" + y + "Z" + size).GetComponent<CubePropeteries>().z;
			edges++;
			if(edges == 3)
			{

				if(y == size)
				{
					threeedgestop = true;
				}
			}
		}

		direction.Normalize ();
	}

	public void drawNextToMines()
	{

		if (countMines > 0)
		{

			// Prefab names combine the count with the edge case, and an edges value outside 1 to 3
			// also leaves the indicator null.
			if(countMines == 1)
			{
				if(edges == 1)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("1Mine"));
								
					
				else if(edges == 2 && vertical == true)
				{
					minesIndicator = (GameObject)Instantiate(Resources.Load ("1Mine2Edges2"));

				}
				else if(edges == 2)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("1Mine2Edges"));

				else if(edges == 3 && threeedgestop == true)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("1Mine3Edges"));
				
				else if(edges == 3)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("1Mine3Edges2"));


								

			}

			else if(countMines == 2)
			{
				if(edges == 1)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("2Mines"));
				
				
				else if(edges == 2 && vertical == true)
				{
					minesIndicator = (GameObject)Instantiate(Resources.Load ("2Mines2Edges2"));
									
				}
				else if(edges == 2)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("2Mines2Edges"));
									
				else if(edges == 3 && threeedgestop == true)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("2Mines3Edges"));
									
				else if(edges == 3)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("2Mines3Edges2"));
				
				
				
				
				
			}
				
			else if(countMines == 3)
			{
				if(edges == 1)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("3Mines"));
				
				
				else if(edges == 2 && vertical == true)
				{
					minesIndicator = (GameObject)Instantiate(Resources.Load ("3Mines2Edges2"));

				}
				else if(edges == 2)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("3Mines2Edges"));

				else if(edges == 3 && threeedgestop == true)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("3Mines3Edges"));

				else if(edges == 3)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("3Mines3Edges2"));
				
				
				
				
				
			}
			
			else if(countMines == 4)
			{
				if(edges == 1)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("4Mines"));
				
				
				else if(edges == 2 && vertical == true)
				{
					minesIndicator = (GameObject)Instantiate(Resources.Load ("4Mines2Edges2"));
					
				}
				else if(edges == 2)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("4Mines2Edges"));
				
				else if(edges == 3 && threeedgestop == true)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("4Mines3Edges"));
				
				else if(edges == 3)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("4Mines3Edges2"));
				
				
				
				
				
			}
			
			else if(countMines == 5)
			{
				if(edges == 1)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("5Mines"));
				
				
				else if(edges == 2 && vertical == true)
				{
					minesIndicator = (GameObject)Instantiate(Resources.Load ("5Mines2Edges2"));
					
				}
				else if(edges == 2)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("5Mines2Edges"));
				
				else if(edges == 3 && threeedgestop == true)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("5Mines3Edges"));
				
				else if(edges == 3)
					minesIndicator = (GameObject)Instantiate(Resources.Load ("5Mines3Edges2"));
				
				
				
				
				
			}
		

			// Counts above 5 have no prefab, so the cube shows no indicator.
			if(minesIndicator == null)
				return;
			minesIndicator.transform.SetParent(this.gameObject.transform);
			minesIndicator.transform.position = this.gameObject.transform.position;
			// The indicator is parented to the cube, centred on it and turned to face along the
			// outward direction.
			minesIndicator.transform.localRotation = Quaternion.LookRotation(direction);
			
		}


	}

	/// <summary>
	/// A marked cube ignores the call, and an unmarked mine calls MainScript.bigBoom.
	/// </summary>
	public void open()
	{
		if (isOpen == false && !isMine && !isMarked)
		{

			getDirection();
			// direction is a unit vector, so the cube moves one unit outward from its face.
			this.gameObject.transform.localPosition += direction;
			if(PlayerPrefs.GetInt ("FX") == 1)
			{
				GameObject.Find("Hit").GetComponent<AudioSource>().Play();
			}
			gameObject.GetComponent<MeshRenderer>().material.color = Color.green;
			// Marking the cube open before the neighbour cascade stops openNextToFields from
			// reopening it.
			isOpen = true;
			drawNextToMines();
		

			if (countMines == 0)
			{
				// Random.Range with ints returns 0 to 9, so values 0 to 6 make a zero-count cube
				// open its neighbours seven times in ten, and each opened neighbour rolls again.
				if(Random.Range (0, 10) < 7)
				openNextToFields();
			}

		}
		
		else if(!isMarked)
			GameObject.Find("Main Camera").GetComponent<MainScript>().bigBoom();
			

	}

	/// <summary>
	/// Skips null entries, open cubes and mines, so the cascade never reaches bigBoom through a
	/// mine. Marked neighbours are still passed to open, which ignores them.
	/// </summary>
	public void openNextToFields()
	{
		foreach (GameObject field in nextToField)
		{
			if(field != null && field.GetComponent<CubePropeteries>().isOpen == false && field.GetComponent<CubePropeteries>().isMine == false)
			{
				field.GetComponent<CubePropeteries>().open();
			}
			

		}
	}

	public void addOneMine()
	{
		countMines++;
	}

}
