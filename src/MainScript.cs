/*
 * Runs a minesweeper game played on the outer shell of a size×size×size block of cubes, plus the
 * end-of-game bookkeeping. Start reads saved settings, clones a template wrapper, fills it with
 * shell cubes (some randomly mined), links each cube to its neighbours through physics overlap
 * queries, then adds a black core cube and aims the camera and light at it. Update turns short
 * left clicks into raycasts that either toggle a mark or open a cube. done (win) and bigBoom
 * (loss) freeze or explode the board, add to stored play statistics and report scores and
 * achievements. createAllCubes must run before analysingCubes, because the neighbour search finds
 * cubes by their generated names and colliders.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;


public class MainScript : MonoBehaviour {

	public List<GameObject>minesGO =new List<GameObject>();
	public int size;
	public int mines;

	public GameObject lastSelection;
	public GameObject wrapper;
	public GameObject MarkButton;
	public GameObject middleCube;
	public GameObject gameOver;
	public GameObject doneUI;
	public GameObject timer;
	public GameObject pauseButton;

	public bool markMode;

	/// <summary>
	/// Number of frames the left button has been held; a press longer than 4 frames is treated as a
	/// drag rather than a click.
	/// </summary>
	public int counter;

	/// <summary>
	/// The win test needs all three of these counts to be equal: marked mines, all marks, and mines
	/// placed.
	/// </summary>
	public int countMarkedMines;
	public int countMarks;
	public int countMines;

	public float time;

	/// <summary>
	/// Set by changeMarkMode so that the mouse release which pressed the UI button is not also
	/// taken as a click on a cube.
	/// </summary>
	public bool buttonClicked;


	public void Start(){

		// Set button flag
		buttonClicked=false;

		// Must come first, because it sets size and mines, which createAllCubes reads.
		applySettings();

		if (wrapper!=null) {
			Destroy (wrapper);
		}
		// The clone parents every generated cube, so destroying it above clears a previous board.
		wrapper = Instantiate(GameObject.Find("WrapperExample"));
		wrapper.AddComponent<CameraControl> ();

		markMode=false;

		createAllCubes ();
		analysingCubes ();
		applySettingsForMainCube ();

	}
	void FixedUpdate(){
		time += Time.fixedDeltaTime;
	}
	void Update(){

		// done sets timeScale to 0, so board input stops after a win.
		if (Time.timeScale==1)
		{
			if (Input.GetMouseButton (0)) {
				counter++;
			}

			// Example: a press held 3 frames gives counter 3 and is processed as a click. A press
			// held 10 frames falls to the else branch, which only resets the counter. That branch
			// also clears buttonClicked after a UI press.
			if (counter <= 4 && Input.GetMouseButtonUp (0) && !buttonClicked) {
				counter = 0;
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

				if (Physics.Raycast (ray, out hit)) {
					if (hit.collider.gameObject.tag == "Field") {
						lastSelection = hit.collider.gameObject;
						// In mark mode a closed cube toggles its red mark. Otherwise only a cube
						// that is neither marked nor open is opened.
						if (markMode && lastSelection.GetComponent<CubePropeteries> ().isOpen == false) {
							if (lastSelection.GetComponent<CubePropeteries> ().isMarked) {
								lastSelection.GetComponent<MeshRenderer> ().material.color = Color.white;
								lastSelection.GetComponent<CubePropeteries> ().isMarked = false;
								countMarks--;
								if (lastSelection.GetComponent<CubePropeteries> ().isMine) {
									countMarkedMines--;
								}
								// The check also runs after unmarking. Example: with 3 mines and 4
								// marks, one of them on a safe cube, removing that wrong mark
								// gives 3 = 3 = 3, which wins.
								if (countMarkedMines == countMines && countMarkedMines == countMarks) {
									done ();
								}
							} else {
								lastSelection.GetComponent<MeshRenderer> ().material.color = Color.red;
								lastSelection.GetComponent<CubePropeteries> ().isMarked = true;
								countMarks++;
								if (lastSelection.GetComponent<CubePropeteries> ().isMine) {
									countMarkedMines++;
								}
								if (countMarkedMines == countMines && countMarkedMines == countMarks) {
									done ();
								}
							}
						} else if (lastSelection.GetComponent<CubePropeteries> ().isMarked == false && lastSelection.GetComponent<CubePropeteries> ().isOpen == false) {
							lastSelection.GetComponent<CubePropeteries> ().open ();
						}
					}

				}
			}else if(Input.GetMouseButtonUp(0)){
				counter = 0;
				buttonClicked=false;
			}
		}
	}
	/// <summary>
	/// Toggles between marking and opening, and swaps the button sprite to show the current mode.
	/// </summary>
	public void changeMarkMode(){
		buttonClicked =true;
		markMode = !markMode;
		if (markMode) {
			MarkButton.GetComponent<Image>().sprite=Resources.Load<Sprite>("bt_block");
		} else {
			MarkButton.GetComponent<Image>().sprite=Resources.Load<Sprite>("bt_hover");
		}
	}
	void createAllCubes(){
		// Centres the grid near the origin with 1.2 spacing. Example: size 10 gives an offset of
		// 5, so x = 1 is placed at -4.8 and x = 10 at 6.0.
		int wrapperX = size / 2;
		int wrapperY = size / 2;
		int wrapperZ = size / 2;

		for (int x = 1; x <= size; x++) {
			for (int y = 1; y <= size; y++) {
				for (int z = 1; z <= size; z++) {
					// Only cells on a face of the block become cubes. For size 10 that is 1000 -
					// 512 = 488 cubes.
					if ((x == 1) || (x == size) || (y == 1) || (y == size) || (z == 1) || (z == size)) {
						GameObject cube = GameObject.CreatePrimitive (PrimitiveType.Cube);
						cube.transform.SetParent (wrapper.transform);
						cube.name = "CubeX" + x.ToString () + "Y" + y.ToString () + "Z" + z.ToString ();
						cube.transform.position = new Vector3 ((x - wrapperX) * 1.2f, (y - wrapperY) * 1.2f, (z - wrapperZ) * 1.2f);
						cube.GetComponent<Renderer> ().material =  Resources.Load("tile5", typeof(Material)) as Material;
						cube.AddComponent<CubePropeteries> ();
						cube.GetComponent<CubePropeteries> ().isMarked = false;
						cube.GetComponent<CubePropeteries> ().x=x;
						cube.GetComponent<CubePropeteries> ().y=y;
						cube.GetComponent<CubePropeteries> ().z=z;
						cube.GetComponent<CubePropeteries> ().countMines=0;
						cube.GetComponent<CubePropeteries> ().countFields=0;
						cube.AddComponent<CameraControl> ();
						// These fixed-size arrays are filled by analysingCubes, which writes at
						// the slot given by the neighbour's current count.
						cube.GetComponent<CubePropeteries> ().mines = new GameObject[8];
						cube.GetComponent<CubePropeteries> ().nextToField = new GameObject[9];
						cube.tag = "Field";
						// Each cube now has both a box and a sphere collider, so an overlap query
						// can return the same neighbour twice. The duplicate scans in
						// analysingCubes stop it being counted twice.
						cube.AddComponent <SphereCollider>();
						cube.GetComponent<BoxCollider> ().isTrigger = true;
						// Kinematic bodies hold the cubes in place until bigBoom switches physics
						// on.
						cube.AddComponent<Rigidbody> ();
						cube.GetComponent<Rigidbody> ().isKinematic = true;

						// Range(0, mines) yields 0..mines-1, so each cube is a mine with
						// probability 1/mines. Difficulty 1 (15) gives about 6.7%, and difficulty
						// 3 (6) gives about 16.7%.
						if (UnityEngine.Random.Range (0, mines) == 5) {
							cube.GetComponent<CubePropeteries> ().isMine = true;
							countMines++;
						} else {
							cube.GetComponent<CubePropeteries> ().isMine = false;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// For each shell cube, gathers the cubes within radius 1. A mine adds itself to each non-mine
	/// neighbour's mines list and count. A safe cube adds itself to the nextToField list of every
	/// neighbour, mines included.
	/// </summary>
	void analysingCubes(){
		for (int x = 1; x <= size; x++) {
			for (int y = 1; y <= size; y++) {
				for (int z = 1; z <= size; z++) {
					if ((x == 1) || (x == size) || (y == 1) || (y == size) || (z == 1) || (z == size)) {
						// Lets analys position on cube
						GameObject currentCube = GameObject.Find("CubeX" + x.ToString () + "Y" + y.ToString () + "Z" + z.ToString ());
						if(currentCube!=null && currentCube.GetComponent<CubePropeteries>().isMine) {
							// Analys for "NEIGHBOURHOOD MINES"
							int sideOfCube; // 0-undefined,1-x,2-y,3-z

							// A cube in the second or next-to-last row of a face, but off the
							// block's edges, only accepts neighbours in its own face plane.
							// Example, size 10: (1,2,5) gets side 1, so (2,1,5) on the adjacent
							// face is ignored. Cubes with side 0 accept every neighbour, including
							// those across an edge.
							if ((x == 1 || x == size) && (y == 2 || y == size - 1) && (z != 1 && z != size)) {
								sideOfCube = 1;
							} else if ((x == 1 || x == size) && (z == 2 || z == size - 1) && (y != 1 && y != size)) {
								sideOfCube = 1;
							} else if ((y == 1 || y == size) && (x == 2 || x == size - 1) && (z != 1 && z != size)) {
								sideOfCube = 2;
							} else if ((y == 1 || y == size) && (z == 2 || z == size - 1) && (x != 1 && x != size)) {
								sideOfCube = 2;
							} else if ((z == 1 || z == size) && (y == 2 || y == size - 1) && (x != 1 && x != size)) {
								sideOfCube = 3;
							} else if ((z == 1 || z == size) && (x == 2 || x == size - 1) && (y != 1 && y != size)) {
								sideOfCube = 3;
							} else {
								sideOfCube = 0;
							}

							// With 1.2 spacing, a radius of 1 reaches the face-adjacent cubes and
							// the diagonal ones through their box colliders.
							Collider[] hitColliders = Physics.OverlapSphere (currentCube.transform.position, 1f);
							foreach (Collider hit in hitColliders) {
								// Mines never count other mines; only safe cubes receive mine
								// counts.
								if (hit.gameObject.tag == "Field" && hit.gameObject.GetComponent<CubePropeteries>().isMine==false) {
									bool result = false;
									if (sideOfCube==0) {
										result = !result;
									} else if(sideOfCube==1 && hit.gameObject.GetComponent<CubePropeteries> ().x == currentCube.GetComponent<CubePropeteries> ().x) {
										result = !result;
									}else if(sideOfCube==2 && hit.gameObject.GetComponent<CubePropeteries> ().y == currentCube.GetComponent<CubePropeteries> ().y) {
										result = !result;
									}else if(sideOfCube==3 && hit.gameObject.GetComponent<CubePropeteries> ().z == currentCube.GetComponent<CubePropeteries> ().z) {
										result = !result;
									}

									if (result) {
										// Skips the neighbour if this mine is already in its list,
										// for example when the neighbour was returned once per
										// collider.
										foreach (GameObject currentMine in hit.gameObject.GetComponent<CubePropeteries>().mines ) {
											if (currentMine == currentCube) {
												result = false;
											}
										}
										if (result) {
											// The mine is stored in the slot indexed by the
											// neighbour's current countMines before addOneMine is
											// called.
											hit.gameObject.GetComponent<CubePropeteries>().mines [hit.gameObject.GetComponent<CubePropeteries>().countMines] = currentCube;
											hit.gameObject.GetComponent<CubePropeteries>().addOneMine();
										}
									}
								}
							}
						} else if (currentCube != null) {
							// Analys for "NEIGHBOURHOOD FIELDS"
							int sideOfCube; // 0-undefined,1-x,2-y,3-z
							if ((x == 1 || x == size) && (y == 2 || y == size - 1) && (z != 1 && z != size)) {
								sideOfCube = 1;
							} else if ((x == 1 || x == size) && (z == 2 || z == size - 1) && (y != 1 && y != size)) {
								sideOfCube = 1;
							} else if ((y == 1 || y == size) && (x == 2 || x == size - 1) && (z != 1 && z != size)) {
								sideOfCube = 2;
							} else if ((y == 1 || y == size) && (z == 2 || z == size - 1) && (x != 1 && x != size)) {
								sideOfCube = 2;
							} else if ((z == 1 || z == size) && (y == 2 || y == size - 1) && (x != 1 && x != size)) {
								sideOfCube = 3;
							} else if ((z == 1 || z == size) && (x == 2 || x == size - 1) && (y != 1 && y != size)) {
								sideOfCube = 3;
							} else {
								sideOfCube = 0;
							}

							Collider[] hitColliders = Physics.OverlapSphere (currentCube.transform.position, 1f);
							foreach (Collider hit in hitColliders) {
								if (hit.gameObject.tag == "Field") {
									bool result = false;
									if (sideOfCube==0) {
										result = true;
									} else if(sideOfCube==1 && hit.gameObject.GetComponent<CubePropeteries> ().x == currentCube.GetComponent<CubePropeteries> ().x) {
										result = true;
									}else if(sideOfCube==2 && hit.gameObject.GetComponent<CubePropeteries> ().y == currentCube.GetComponent<CubePropeteries> ().y) {
										result = true;
									}else if(sideOfCube==3 && hit.gameObject.GetComponent<CubePropeteries> ().z == currentCube.GetComponent<CubePropeteries> ().z) {
										result = true;
									}
									if (result) {
										foreach (GameObject currentNextToField in hit.gameObject.GetComponent<CubePropeteries>().nextToField ) {
											// The overlap query also returns the cube itself; the
											// second condition keeps a cube out of its own list.
											if (currentNextToField == currentCube || hit.gameObject == currentCube) {
												result = false;
											}
										}
										if (result) {
											hit.gameObject.GetComponent<CubePropeteries>().nextToField [hit.gameObject.GetComponent<CubePropeteries>().countFields] = currentCube;
											hit.gameObject.GetComponent<CubePropeteries>().countFields++;
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Handles a loss. It adds one to the stored loss count and adds the played minutes, shows the
	/// game-over panel, requests a delayed interstitial and hides the in-game controls.
	/// </summary>
	public void bigBoom(){
		PlayerPrefs.SetInt ("GameOvers",PlayerPrefs.GetInt ("GameOvers")+1);
		// Converts the timer's minutes and seconds into a single count of minutes.
		float minutes = GameObject.Find ("TimerLabel").GetComponent<TimeManager> ().seconds/60 + GameObject.Find ("TimerLabel").GetComponent<TimeManager> ().minutes;
		PlayerPrefs.SetFloat ("PlayedMinutes", minutes+PlayerPrefs.GetFloat ("PlayedMinutes"));

		gameOver.SetActive (true);
		GameObject.Find ("Canvas").GetComponent<ControlAds> ().showInterstitialwithDelay();
		timer.SetActive (false);
		MarkButton.SetActive (false);
		pauseButton.SetActive (false);

		// Visits every size³ position. Interior names have no cube, so Find returns null and they
		// are skipped. Each shell cube gets a random force of 100–1000 from its direction point,
		// with radius 50.
		for (int x=1; x <= size; x++) {
			for(int y=1; y <= size; y++){
				for(int z=1; z <= size; z++){
					GameObject currentGo = GameObject.Find ("CubeX" + x.ToString () + "Y" + y.ToString () + "Z" + z.ToString ());
					if (currentGo != null) {
						currentGo.GetComponent<Rigidbody> ().isKinematic = false;
						currentGo.GetComponent<Rigidbody> ().AddExplosionForce (UnityEngine.Random.Range (100.0f, 1000.0f), currentGo.GetComponent<CubePropeteries> ().direction, 50);
					}
				}
			}
		}
		if (PlayerPrefs.GetInt ("FX") == 1) {
			GameObject.Find ("Explosion").GetComponent<AudioSource> ().Play();
		}
		// Runs after GameOvers was increased, so the fifth loss reports its achievement
		// immediately.
		checkForAchievement ();
	}
	public void done(){
		doneUI.SetActive (true);
		MarkButton.SetActive (false);
		pauseButton.SetActive (false);
		// A time scale of 0 stops the board input in Update and halts FixedUpdate.
		Time.timeScale = 0;
		// Only the seconds part is truncated. Example: 3 minutes and 12.7 seconds gives 12 + 180 =
		// 192.
		int totalSeconds = (int)GameObject.Find ("TimerLabel").GetComponent<TimeManager> ().seconds + (GameObject.Find ("TimerLabel").GetComponent<TimeManager> ().minutes * 60);
		GameObject.Find ("SdkboxPlay").GetComponent<ManageScores> ().reportScore (getCurrentLeaderboard (), totalSeconds);
		GameObject.Find ("SdkboxPlay").GetComponent<ManageScores> ().reportAchievement (getCurrentLeaderboard ());
		GameObject.Find ("TimeText").GetComponent<Text> ().text = totalSeconds.ToString () + " sec";
		// Example: 192 seconds adds 3.2 minutes.
		PlayerPrefs.SetFloat ("PlayedMinutes", (totalSeconds / 60f)+PlayerPrefs.GetFloat ("PlayedMinutes"));
		checkForAchievement ();

	}
	/// <summary>
	/// The thresholds are cumulative, and every met threshold is reported on each call. Example: 35
	/// played minutes reports both "10" and "11".
	/// </summary>
	public void checkForAchievement(){

		if (PlayerPrefs.GetFloat ("PlayedMinutes") >= 10) {
			GameObject.Find ("SdkboxPlay").GetComponent<ManageScores> ().reportAchievement ("10");
		}
		if (PlayerPrefs.GetFloat ("PlayedMinutes") >= 30) {
			GameObject.Find ("SdkboxPlay").GetComponent<ManageScores> ().reportAchievement ("11");
		}
		if (PlayerPrefs.GetFloat ("PlayedMinutes") >= 60) {
			GameObject.Find ("SdkboxPlay").GetComponent<ManageScores> ().reportAchievement ("12");
		}
		if (PlayerPrefs.GetInt ("GameOvers") >= 5) {
			GameObject.Find ("SdkboxPlay").GetComponent<ManageScores> ().reportAchievement ("13");
		}
		if (PlayerPrefs.GetInt ("GameOvers") >= 15) {
			GameObject.Find ("SdkboxPlay").GetComponent<ManageScores> ().reportAchievement ("14");
		}
	}
	/// <summary>
	/// Maps size 10, 12 or 15 and difficulty 1–3 to "1" through "9", row by row. Example: size 12
	/// with difficulty 2 gives "5". Any other combination gives "0".
	/// </summary>
	public string getCurrentLeaderboard(){

		int result=0;

		if (PlayerPrefs.GetInt ("Size") == 10) {
			if (PlayerPrefs.GetInt ("Difficulty") == 1) {
				result = 1;
			} else if (PlayerPrefs.GetInt ("Difficulty") == 2) {
				result = 2;
			} else if (PlayerPrefs.GetInt ("Difficulty") == 3) {
				result = 3;
			}
		} else if (PlayerPrefs.GetInt ("Size") == 12) {
			if (PlayerPrefs.GetInt ("Difficulty") == 1) {
				result = 4;
			} else if (PlayerPrefs.GetInt ("Difficulty") == 2) {
				result = 5;
			} else if (PlayerPrefs.GetInt ("Difficulty") == 3) {
				result = 6;
			}
		} else if (PlayerPrefs.GetInt ("Size") == 15) {
			if (PlayerPrefs.GetInt ("Difficulty") == 1) {
				result = 7;
			} else if (PlayerPrefs.GetInt ("Difficulty") == 2) {
				result = 8;
			} else if (PlayerPrefs.GetInt ("Difficulty") == 3) {
				result = 9;
			}
		} 

		return result.ToString ();

	}
	void applySettingsForMainCube(){
		// Runs before the light and camera read the wrapper position, so they use the result.
		GO_Extensions.CenterOnChildren(wrapper.transform);

		// Apply settings for main cube
		GameObject.Find("Light").transform.position=wrapper.transform.position;


		GameObject.Find ("Main Camera").transform.LookAt (wrapper.transform);

		GameObject middleCube = GameObject.CreatePrimitive (PrimitiveType.Cube);
		middleCube.transform.SetParent(wrapper.transform);
		middleCube.transform.localPosition = Vector3.zero;
		middleCube.AddComponent<CameraControl> ();
		middleCube.GetComponent<MeshRenderer> ().material.color = Color.black;
		// Example: size 10 gives 11.6, while the shell's outer width is 1.2·9 + 1 = 11.8. The
		// black core therefore sits just inside the surface and shows through the 0.2 gaps between
		// cubes.
		float scale= 1.1600001f*size;
		Vector3 mainCubeScale =new Vector3(scale,scale,scale);
		middleCube.transform.localScale = mainCubeScale;
	}
	void applySettings(){
		// Music 1 unpauses and 0 pauses; any other value leaves the audio as it is.
		if (PlayerPrefs.GetInt ("Music") == 1) {
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().UnPause ();
		} else if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Pause ();
		}
		// Resets the time scale, which done sets to 0 at the end of a previous game.
		Time.timeScale = 1;
		// Get settings
		size=PlayerPrefs.GetInt("Size");

		// Mine condition
		if (PlayerPrefs.GetInt ("Difficulty") == 1) {
			// A higher value means fewer mines; it is the divisor of the mine chance in
			// createAllCubes.
			mines=15;
		} else if (PlayerPrefs.GetInt ("Difficulty") == 2) {
			mines=10;
		} else if (PlayerPrefs.GetInt ("Difficulty") == 3) {
			mines=6;
		}

		// Set camera position
		if (size == 15) {
			Transform transformCameraPos = GameObject.Find ("Main Camera").transform;
			transformCameraPos.position = new Vector3 (transformCameraPos.position.x, transformCameraPos.position.y,-26);
		} else if (size == 10) {
			Transform transformCameraPos = GameObject.Find ("Main Camera").transform;
			transformCameraPos.position = new Vector3 (transformCameraPos.position.x, transformCameraPos.position.y,(-18.59f));
		}
	}
}
