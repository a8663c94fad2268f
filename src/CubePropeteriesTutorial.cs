/*
 * Sets up one cube of a cubic minesweeper board: its grid coordinates, mine flags and neighbour
 * list. Opening a cube pushes it one unit outward from the board's surface, colours it green and
 * attaches a prefab showing its adjacent mine count. getDirection must run before drawNextToMines,
 * because the prefab choice and rotation use the edges, vertical, threeedgestop and direction
 * values it sets. The board size comes from the TutorialScript on "Main Camera", and cubes are
 * looked up by names built as "CubeX{x}Y{y}Z{z}". The static helper moves a parent transform to
 * the average position of its children without moving the children.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;


//перечисляет список детей

public static class GO_Extensions {

	/// <summary>
	/// Moves aParent to the mean world position of its direct children, which end up at the same
	/// world positions as before.
	/// </summary>
	static public void CenterOnChildren(this Transform aParent) {
		// Enumerating a Transform yields its direct children; ToList takes a snapshot because
		// unparenting inside the loop changes that child collection.
		var children = aParent.Cast<Transform>().ToList();
		var pos = Vector3.zero;
		for (int i = 0; i < children.Count; i++) {
			pos += children[i].position;
			// Detaching the child keeps its world position, so moving the parent on the next steps
			// does not drag it along.
			children[i].parent = null;
		}
		// For example, children at (0,0,0) and (2,0,0) give a centre of (1,0,0).
		pos /= children.Count;
		aParent.position = pos;
		for (int i = 0; i < children.Count; i++) {
			children[i].parent = aParent;
		}
	}
	
}

//конец перечисления детей

public class CubePropeteriesTutorial : MonoBehaviour {

	public bool isMine;
	public bool isMarked;
	public bool isOpen;
	public int countMines;
	public int countFields;
	/// <summary>
	/// x, y and z run from 1 to the board size and are also part of this cube's scene name.
	/// </summary>
	public int x;
	public int y;
	public int z;
	public GameObject[] nextToField;
	public GameObject[] mines;
	public Vector3 direction;
	/// <summary>
	/// Counts how many axes place this cube on the board's outer surface: 0 for an inner cube, up
	/// to 3 for a corner.
	/// </summary>
	public int edges;
	public bool vertical;
	public bool threeedgestop;

	private GameObject minesIndicator;

	/// <summary>
	/// Adds to edges and direction without resetting them, so it is meant to run once per cube;
	/// open ensures this through its isOpen check.
	/// </summary>
	public void getDirection()
	{
		int size = GameObject.Find("Main Camera").GetComponent<TutorialScript>().size;

		//перемещение
		if (x == size)
		{
			// Subtracts the opposite cube's coordinate. With size 5, x = 5 gives 5 - 1 = 4 and x =
			// 1 gives 1 - 5 = -4, so the sign points away from the board.
			direction.x = x - GameObject.Find ("CubeX1Y" + y + "Z" + z).GetComponent<CubePropeteriesTutorial> ().x;
			edges++;
		}
		else if (x == 1)
		{
			direction.x = x - GameObject.Find ("CubeX" + size + "Y" + y + "Z" + z).GetComponent<CubePropeteriesTutorial> ().x;
			edges++;
		}

		if (y == size)
		{
			direction.y = y - GameObject.Find ("CubeX" + x + "Y1Z" + z).GetComponent<CubePropeteriesTutorial> ().y;
			edges++;
			vertical = true;
		}
		else if (y == 1)
		{
			direction.y = y - GameObject.Find ("CubeX" + x + "Y" + size + "Z" + z).GetComponent<CubePropeteriesTutorial> ().y;
			edges++;
			vertical = true;
		}

		if (z == size)
		{
			direction.z = z - GameObject.Find ("CubeX" + x + "Y" + y + "Z1").GetComponent<CubePropeteriesTutorial> ().z;
			edges++;

			// Set only when y == size, so it marks a corner on the top face.
			if (edges == 3 && y == size) {
				threeedgestop = true;
			}
		}
		else if (z == 1)
		{
			direction.z = z - GameObject.Find ("CubeX" + x + "Y" + y + "Z" + size).GetComponent<CubePropeteriesTutorial> ().z;
			edges++;

			if (edges == 3 && y == size) {
				threeedgestop = true;
			}
		}

		// Normalizing turns (4, 4, 0) into about (0.707, 0.707, 0), so open moves the cube exactly
		// one unit.
		direction = direction.normalized;
	}

	/// <summary>
	/// Selects the prefab from countMines (1 to 5) and edges (1 to 3). The vertical and
	/// threeedgestop checks come before the plain edge checks so that they take priority.
	/// </summary>
	public void drawNextToMines()
	{
		if (countMines > 0)
		{
			if (countMines == 1)
			{
				//1 мина
				if (edges == 1)
				{
					minesIndicator = Instantiate (Resources.Load ("1Mine") as GameObject);
				}
				else if (edges == 2 && vertical)
				{
					minesIndicator = Instantiate (Resources.Load ("1Mine2Edges2") as GameObject);
				}
				else if (edges == 2)
				{
					minesIndicator = Instantiate (Resources.Load ("1Mine2Edges") as GameObject);
				}
				else if (edges == 3 && threeedgestop)
				{
					minesIndicator = Instantiate (Resources.Load ("1Mine3Edges") as GameObject);
				}
				else if (edges == 3)
				{
					minesIndicator = Instantiate (Resources.Load ("1Mine3Edges2") as GameObject);
				}
				//1 мина закончилась
			}
			
			else if (countMines == 2)
			{
				//2 мины
				if (edges == 1)
				{
					minesIndicator = Instantiate (Resources.Load ("2Mines") as GameObject);
				}
				else if (edges == 2 && vertical)
				{
					minesIndicator = Instantiate (Resources.Load ("2Mines2Edges2") as GameObject);
				}
				else if (edges == 2)
				{
					minesIndicator = Instantiate (Resources.Load ("2Mines2Edges") as GameObject);
				}
				else if (edges == 3 && threeedgestop)
				{
					minesIndicator = Instantiate (Resources.Load ("2Mines3Edges") as GameObject);
				}
				else if (edges == 3)
				{
					minesIndicator = Instantiate (Resources.Load ("2Mines3Edges2") as GameObject);
				}
				//2 мины закончилось
			}
			
			else if (countMines == 3)
			{
				//3 мины
				if (edges == 1)
				{
					minesIndicator = Instantiate (Resources.Load ("3Mines") as GameObject);
				}
				else if (edges == 2 && vertical)
				{
					minesIndicator = Instantiate (Resources.Load ("3Mines2Edges2") as GameObject);
				}
				else if (edges == 2)
				{
					minesIndicator = Instantiate (Resources.Load ("3Mines2Edges") as GameObject);
				}
				else if (edges == 3 && threeedgestop)
				{
					minesIndicator = Instantiate (Resources.Load ("3Mines3Edges") as GameObject);
				}
				else if (edges == 3)
				{
					minesIndicator = Instantiate (Resources.Load ("3Mines3Edges2") as GameObject);
				}
				//3 мины закончилось
			}
			
			else if (countMines == 4)
			{
				//4 мины
				if (edges == 1)
				{
					minesIndicator = Instantiate (Resources.Load ("4Mines") as GameObject);
				}
				else if (edges == 2 && vertical)
				{
					minesIndicator = Instantiate (Resources.Load ("4Mines2Edges2") as GameObject);
				}
				else if (edges == 2)
				{
					minesIndicator = Instantiate (Resources.Load ("4Mines2Edges") as GameObject);
				}
				else if (edges == 3 && threeedgestop)
				{
					minesIndicator = Instantiate (Resources.Load ("4Mines3Edges") as GameObject);
				}
				else if (edges == 3)
				{
					minesIndicator = Instantiate (Resources.Load ("4Mines3Edges2") as GameObject);
				}
				//4 мины закончилось
			}
			
			else if (countMines == 5) 
			{
				//5 мин
				if (edges == 1)
				{
					minesIndicator = Instantiate (Resources.Load ("5Mines") as GameObject);
				}
				else if (edges == 2 && vertical)
				{
					minesIndicator = Instantiate (Resources.Load ("5Mines2Edges2") as GameObject);
				}
				else if (edges == 2)
				{
					minesIndicator = Instantiate (Resources.Load ("5Mines2Edges") as GameObject);
				}
				else if (edges == 3 && threeedgestop)
				{
					minesIndicator = Instantiate (Resources.Load ("5Mines3Edges") as GameObject);
				}
				else if (edges == 3)
				{
					minesIndicator = Instantiate (Resources.Load ("5Mines3Edges2") as GameObject);
				}
				//5 мин закончилось
			}

			// Counts above 5 have no prefab, so the cube shows no indicator.
			if (minesIndicator == null)
			{
				return;
			}
			// Parenting the indicator to the cube makes it move with the cube and sets the
			// rotation below relative to it.
			minesIndicator.transform.SetParent (gameObject.transform);
			minesIndicator.transform.position = gameObject.transform.position;
			// Points the indicator along the cube's outward direction.
			minesIndicator.transform.localRotation = Quaternion.LookRotation (direction);
		}
	}

	public void open()
	{	
		// isOpen is set before the cascade so that neighbours reached again through
		// openNextToFields stop here and recursion ends.
		if (!isOpen && !isMine && !isMarked) 
		{
			getDirection ();
			gameObject.transform.localPosition += direction;
			if (PlayerPrefs.GetInt("FX") == 1) {GameObject.Find ("Hit").GetComponent<AudioSource> ().Play ();}

			gameObject.GetComponent<MeshRenderer>().material.color = Color.green;
			isOpen = true;
			drawNextToMines ();
			
			// Random.Range with integers excludes the upper bound, so 7 of the 10 values (0 to 6)
			// continue into the cascade.
			if (countMines == 0 && Random.Range(0,10) < 7)
			{

				openNextToFields ();
			}

		}
		//Проигрыш
		else if (!isMarked)
		{
			// Reached when the cube is not marked and is either a mine or already open.
			GameObject.Find("Main Camera").GetComponent<TutorialScript>().bigBoom();
		}
	}

	public void openNextToFields()
	{
		foreach (GameObject field in nextToField)
		{
			if (field != null) {
				// Skipping open cubes and mines keeps the cascade from reaching bigBoom; open
				// itself also skips marked cubes.
				if (!field.GetComponent<CubePropeteriesTutorial> ().isOpen && !field.GetComponent<CubePropeteriesTutorial> ().isMine) {
					field.GetComponent<CubePropeteriesTutorial> ().open ();
				}
			}
		}
	}

	public void addOneMine()
	{
		// countMines decides both which indicator prefab is chosen and whether open spreads to the
		// neighbours.
		countMines += 1;
	}

}
