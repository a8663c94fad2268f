/*
 * Runs a size-3 tutorial board. Start applies the music and size settings, replaces the wrapper
 * with a copy of WrapperExample and builds a shell of Field cubes. It then records each cube's
 * mine and field neighbours using physics overlap queries, adds a black core and pauses time.
 * Update turns short taps into either toggling a red mark or opening a safe field, and leaves
 * drags alone. Shared counters track marks and mines, and done fires as soon as exactly the mines
 * are marked; bigBoom and done both end play by hiding the controls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour
{
	#region ZMIENNE
	/// <summary>
	/// applySettings overwrites this with 3 before any cube is built, so an inspector value never
	/// reaches the board.
	/// </summary>
	public int size;
	public int mines;
	public GameObject lastSelection;
	public GameObject wrapper;
	public GameObject MarkButton;
	public bool markMode;
    /// <summary>
    /// Counts the frames the left button has been held. A release after at most 4 such frames
    /// counts as a tap, and a longer hold counts as a drag of the view.
    /// </summary>
    public int counter;
	public List<GameObject> minesGO = new List<GameObject>();
	public GameObject middleCube;
	public GameObject gameOver;
	public GameObject doneUI;
	public GameObject timer;
	public GameObject pauseButton;
	/// <summary>
	/// Tallies kept by Update and createAllCubes: countMarks counts red cubes, countMarkedMines
	/// counts those that are mines, and countMines counts the mines built. The board is solved when
	/// all three are equal.
	/// </summary>
	public int countMarkedMines;
	public int countMarks;
	public int countMines;
	/// <summary>
	/// Advanced only in FixedUpdate, so it measures unpaused time; done reports the TimeManager
	/// clock rather than this value.
	/// </summary>
	public float time;
	/// <summary>
	/// Counts the fields opened by taps; the first one advances the tutorial in Update.
	/// </summary>
	public int clickedFields;
	/// <summary>
	/// Set by changeMarkMode so the release that pressed the UI button is not also read as a tap on
	/// a cube; Update clears it on that release.
	/// </summary>
	public bool buttonClicked;
	#endregion
	#region metody startowe

	/// <summary>
	/// The order matters. applySettings sets size before createAllCubes reads it, analysingCubes
	/// needs every cube to exist before it can find neighbours, and the core is added last so the
	/// neighbour scan never meets it. Ending with timeScale 0 leaves Update ignoring input until
	/// timeScale is set back to 1.
	/// </summary>
	public void Start(){
		buttonClicked = false;
		applySettings ();

		if (wrapper != null) {
			Destroy (wrapper);
		}

		wrapper = Instantiate(GameObject.Find("WrapperExample"));
		wrapper.AddComponent<CameraControlTutorial> ();

		markMode = false;
        createAllCubes();
        analysingCubes ();
		applySettingsForMainCube ();
		Time.timeScale = 0;

	}

	void FixedUpdate(){
		// Unity runs no physics steps while timeScale is 0, so this sum stops while the game is
		// paused.
		time += Time.fixedDeltaTime;
	}


	#region trzon gry (interakcja z polami)
	void Update () {
		// Taps are handled only at normal speed, so the pause at the end of Start and the one in
		// done both block input.
		if (Time.timeScale == 1) {
			if (Input.GetMouseButton (0))
				counter++;
			// Example: a press held for 3 frames and then released is a tap. A press held for 10
			// frames is a drag and only resets the counter in the else branch below. A release
			// that follows a UI button press also lands there, which clears buttonClicked.
			if (counter <= 4 && Input.GetMouseButtonUp (0) && !buttonClicked) { /// nie przeciągany ekran i nie przycisk wcisnięty
				counter = 0;
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
					if (hit.collider.gameObject.tag == "Field") {
						lastSelection = hit.collider.gameObject;
						// Mark mode affects only closed fields. Tapping an open field in mark mode
						// falls to the open branch, where the isOpen check stops it.
						if (markMode && !lastSelection.GetComponent<CubePropeteriesTutorial> ().isOpen) {
							if (lastSelection.GetComponent<CubePropeteriesTutorial> ().isMarked) {
								lastSelection.GetComponent<MeshRenderer> ().material.color = Color.white;
								lastSelection.GetComponent<CubePropeteriesTutorial> ().isMarked = false;
								// Unmarking can also finish the board. With the mine and one wrong
								// field marked (marks 2, marked mines 1), removing the wrong mark
								// gives 1, 1, 1 and calls done.
								countMarks--;
								if (lastSelection.GetComponent<CubePropeteriesTutorial> ().isMine) {
									countMarkedMines--;
								}
								/// jezeli jest zaznaczone wszysto co trza to koniec
								if (countMarkedMines == countMines && countMarkedMines == countMarks) {
									done ();
								}
							} else {
								lastSelection.GetComponent<MeshRenderer> ().material.color = Color.red;
								lastSelection.GetComponent<CubePropeteriesTutorial> ().isMarked = true;
								// With this board's single mine, marking only that mine gives
								// countMarks 1, countMarkedMines 1 and countMines 1, so done runs.
								// Also marking any safe field leaves countMarks at 2, and there is
								// no win.
								countMarks++;
								if (lastSelection.GetComponent<CubePropeteriesTutorial> ().isMine) {
									countMarkedMines++;
								}
								/// jezeli jest zaznaczone wszysto co trza to koniec
								if (countMarkedMines == countMines && countMarkedMines == countMarks) {
									done ();
								}
							}
						} else {
                            // Opening requires the field to be unmarked, closed and not a mine.
                            // Tapping a mine in this branch does nothing, because nothing here
                            // ends the game.
                            if(!lastSelection.GetComponent<CubePropeteriesTutorial>().isMarked)
                                if (!lastSelection.GetComponent<CubePropeteriesTutorial>().isOpen)
                                    if (!lastSelection.GetComponent<CubePropeteriesTutorial>().isMine)
                                    {
                                        lastSelection.GetComponent<CubePropeteriesTutorial>().open();
										// Only the first opened field advances the tutorial,
										// because clickedFields is 0 just once.
										if (clickedFields == 0) {
											GameObject.Find ("Canvas").GetComponent<ManageTutorial> ().disableArrow ();
											GameObject.Find ("Canvas").GetComponent<ManageTutorial> ().viewTutorial ();
										}
										clickedFields++;
									}
						}
					}
				}
			} else if (Input.GetMouseButtonUp (0)) {
                counter = 0;
				buttonClicked = false;
			}
		}
	}
	#endregion

	#region changeMarkMode
	/// <summary>
	/// Wired to the mark button. The sprite is reloaded from Resources on every toggle: bt_block
	/// means mark mode is on and bt_hover means it is off.
	/// </summary>
	public void changeMarkMode(){
		buttonClicked = true;
		markMode = !markMode;
		if (markMode) {
			MarkButton.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("bt_block");
		} else {
			MarkButton.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("bt_hover");
		}
	}
	#endregion

	#region tworzenie kostek
	/// <summary>
	/// Builds only the outer shell: a cell is kept when any coordinate is 1 or size, so size 3
	/// gives 27 - 1 = 26 cubes. Each cube is named CubeX{x}Y{y}Z{z}, which is the name
	/// analysingCubes and bigBoom later look up with GameObject.Find.
	/// </summary>
	private void createAllCubes(){
		// S is size/2 truncated. For size 3, S = 1, so the coordinates 1..3 land at 0, 1.2 and
		// 2.4, and CenterOnChildren re-centres them later.
		int S = size / 2;
		for (int x = 1; x <= size; ++x) {
			for (int y = 1; y <= size; ++y) {
				for (int z = 1; z <= size; ++z) {
					if (x == 1 || x == size || y == 1 || y == size || z == 1 || z == size) {
						GameObject cube = GameObject.CreatePrimitive (PrimitiveType.Cube); {
							cube.transform.SetParent (wrapper.transform);
							cube.name = "CubeX" + x.ToString () + "Y" + y.ToString () + "Z" + z.ToString ();
							cube.transform.position = new Vector3 ((x - S) * 1.2f, (y - S) * 1.2f, (z - S) * 1.2f);
							cube.GetComponent<Renderer> ().material = Resources.Load ("tile5", typeof(Material)) as Material;
							cube.AddComponent<CubePropeteriesTutorial> ();
							cube.GetComponent<CubePropeteriesTutorial> ().isMarked = false;
							cube.GetComponent<CubePropeteriesTutorial> ().x = x;
							cube.GetComponent<CubePropeteriesTutorial> ().y = y;
							cube.GetComponent<CubePropeteriesTutorial> ().z = z;
							cube.GetComponent<CubePropeteriesTutorial> ().countMines = 0;
							cube.GetComponent<CubePropeteriesTutorial> ().countFields = 0;
							cube.AddComponent<CameraControlTutorial> ();
							// analysingCubes writes neighbours at index countMines and
							// countFields, so these lengths cap how many mine and field neighbours
							// a cube can record.
							cube.GetComponent<CubePropeteriesTutorial> ().mines = new GameObject[8];
							cube.GetComponent<CubePropeteriesTutorial> ().nextToField = new GameObject[9];
							cube.tag = "Field";
							// Each cube carries both a trigger box and a sphere collider, so an
							// overlap query can hit one neighbour twice. The kinematic Rigidbody
							// keeps the cube still until bigBoom releases it.
							cube.AddComponent<SphereCollider> ();
							cube.GetComponent<BoxCollider> ().isTrigger = true;
							cube.AddComponent<Rigidbody> ();
							cube.GetComponent<Rigidbody> ().isKinematic = true;
							// The single mine is fixed at (2,2,1), the centre of the z = 1 face on
							// a size-3 board, so each call adds exactly one to countMines.
							if (cube.GetComponent<CubePropeteriesTutorial> ().x == 2 && cube.GetComponent<CubePropeteriesTutorial> ().y == 2 && cube.GetComponent<CubePropeteriesTutorial> ().z == 1) {
								cube.GetComponent<CubePropeteriesTutorial> ().isMine = true;
								countMines++;
							} else {
								cube.GetComponent<CubePropeteriesTutorial> ().isMine = false;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// For every shell cube, this finds Field colliders within radius 1 of its centre. A mine is
	/// appended to the mines list of each non-mine neighbour that passes the face filter. A safe
	/// cube is appended to the nextToField list of each Field neighbour, mines included, that
	/// passes it. sideOfCube is that filter: 0 accepts every neighbour, while 1, 2 or 3 accept only
	/// neighbours that share the cube's x, y or z, so face-centre cells do not count cubes on an
	/// adjacent face.
	/// </summary>
	private void analysingCubes(){
		for (int x = 1; x <= size; ++x) {
			for (int y = 1; y <= size; ++y) {
				for (int z = 1; z <= size; ++z) {
					if (x == 1 || x == size || y == 1 || y == size || z == 1 || z == size) {

						GameObject cube = GameObject.Find ("CubeX" + x.ToString () + "Y" + y.ToString () + "Z" + z.ToString ());

						if (cube != null && cube.GetComponent<CubePropeteriesTutorial> ().isMine) {
							int sideOfCube;
							// Worked for size 3: (1,2,2) gets 1 because x is 1 and y and z are
							// inner; (2,2,1) gets 3; edge and corner cells such as (1,1,2) match
							// no test and get 0.
							if ((x == 1 || x == size) && (y == 2 || y == size - 1) && z != 1 && z != size)
								sideOfCube = 1;
							else if ((x == 1 || x == size) && (z == 2 || z == size - 1) && y != 1 && y != size)
								sideOfCube = 1;
							else if ((y == 1 || y == size) && (x == 2 || x == size - 1) && z != 1 && z != size)
								sideOfCube = 2;
							else if ((y == 1 || y == size) && (z == 2 || z == size - 1) && x != 1 && x != size)
								sideOfCube = 2;
							else if ((z == 1 || z == size) && (y == 2 || y == size - 1) && x != 1 && x != size)
								sideOfCube = 3;
							else if ((z == 1 || z == size) && (x == 2 || x == size - 1) && y != 1 && y != size)
								sideOfCube = 3;
							else
								sideOfCube = 0;

							/// sideofcube 0 - naroznik
							/// sideofcube 1 - boczna kratka xyz
							/// sideofcube 2 - boczna kratka xyz
							/// sideofcube 3 - boczna kratka xyz

							Collider[] hitColliders = Physics.OverlapSphere (cube.transform.position, 1);
							// A radius of 1 against a spacing of 1.2 reaches only adjacent cubes.
							// The query also returns the mine's own colliders, but those fail the
							// isMine test.
							foreach (Collider col in hitColliders) {
								if (col.gameObject.tag == "Field") {
									if (!col.gameObject.GetComponent<CubePropeteriesTutorial> ().isMine) {
										bool result = false;
										if (sideOfCube == 0) {
											result = !result;
										} else if (sideOfCube == 1 && col.gameObject.GetComponent<CubePropeteriesTutorial> ().x == cube.GetComponent<CubePropeteriesTutorial> ().x)
											result = !result;
										else if (sideOfCube == 2 && col.gameObject.GetComponent<CubePropeteriesTutorial> ().y == cube.GetComponent<CubePropeteriesTutorial> ().y)
											result = !result;
										else if (sideOfCube == 3 && col.gameObject.GetComponent<CubePropeteriesTutorial> ().z == cube.GetComponent<CubePropeteriesTutorial> ().z)
											result = !result;

										// For the tutorial mine at (2,2,1), side 3 lets (2,1,1)
										// record it, while (2,1,2) on the next face is skipped
										// because its z differs.
										if (result) {
											// Scanning the stored entries stops a neighbour hit
											// through both of its colliders from storing the same
											// mine twice; empty slots are null and never match.
											foreach (GameObject currentMine in col.gameObject.GetComponent<CubePropeteriesTutorial> ().mines) {
												if (currentMine == cube) {
													result = false;
												}
											}
											if (result) {
												col.gameObject.GetComponent<CubePropeteriesTutorial> ().mines [col.gameObject.GetComponent<CubePropeteriesTutorial> ().countMines] = cube;
												col.gameObject.GetComponent<CubePropeteriesTutorial> ().addOneMine ();
											}
										}
									}
								}
							}
						} else if (cube != null) { //jeżeli nie jest to mina
							int sideOfCube;
							if ((x == 1 || x == size) && (y == 2 || y == size - 1) && z != 1 && z != size)
								sideOfCube = 1;
							else if ((x == 1 || x == size) && (z == 2 || z == size - 1) && y != 1 && y != size)
								sideOfCube = 1;
							else if ((y == 1 || y == size) && (x == 2 || x == size - 1) && z != 1 && z != size)
								sideOfCube = 2;
							else if ((y == 1 || y == size) && (z == 2 || z == size - 1) && x != 1 && x != size)
								sideOfCube = 2;
							else if ((z == 1 || z == size) && (y == 2 || y == size - 1) && x != 1 && x != size)
								sideOfCube = 3;
							else if ((z == 1 || z == size) && (x == 2 || x == size - 1) && y != 1 && y != size)
								sideOfCube = 3;
							else
								sideOfCube = 0;

							/// sideofcube 0 - naroznik
							/// sideofcube 1 - boczna kratka xyz
							/// sideofcube 2 - boczna kratka xyz
							/// sideofcube 3 - boczna kratka xyz

							Collider[] hitColliders = Physics.OverlapSphere (cube.transform.position, 1);
							foreach (Collider col in hitColliders) {
								if (col.gameObject.tag == "Field") {
									{
										bool result = false;
										if (sideOfCube == 0) {
											result = true;
										} else if (sideOfCube == 1 && col.gameObject.GetComponent<CubePropeteriesTutorial> ().x == cube.GetComponent<CubePropeteriesTutorial> ().x)
											result = true;
										else if (sideOfCube == 2 && col.gameObject.GetComponent<CubePropeteriesTutorial> ().y == cube.GetComponent<CubePropeteriesTutorial> ().y)
											result = true;
										else if (sideOfCube == 3 && col.gameObject.GetComponent<CubePropeteriesTutorial> ().z == cube.GetComponent<CubePropeteriesTutorial> ().z)
											result = true;

										if (result) {
											foreach (GameObject currentNextToField in col.gameObject.GetComponent<CubePropeteriesTutorial> ().nextToField) {
												// The col.gameObject == cube test keeps a safe cube
												// out of its own list, since the overlap query also
												// returns its own colliders.
												if (currentNextToField == cube || col.gameObject == cube) {
													result = false;
												}
											}
											if (result) {
												col.gameObject.GetComponent<CubePropeteriesTutorial> ().nextToField [col.gameObject.GetComponent<CubePropeteriesTutorial> ().countFields] = cube;
												col.gameObject.GetComponent<CubePropeteriesTutorial> ().countFields++;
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
	}
	#endregion


	#region BOOM 
	/// <summary>
	/// Ends the round as a loss. It shows the game-over screen, asks ControlAds for a delayed
	/// interstitial, hides the controls and throws every shell cube. Interior coordinates have no
	/// cube, so Find returns null for them and they are skipped.
	/// </summary>
	public void bigBoom(){
		gameOver.SetActive (true); // gameover i play again ekran
		GameObject.Find ("Canvas").GetComponent<ControlAds> ().showInterstitialwithDelay ();
		timer.SetActive (false);
		MarkButton.SetActive (false);
		pauseButton.SetActive (false);
		for (int x = 1; x <= size; ++x) {
			for (int y = 1; y <= size; ++y) {
				for (int z = 1; z <= size; ++z) {
					GameObject currentGo = GameObject.Find ("CubeX" + x.ToString () + "Y" + y.ToString () + "Z" + z.ToString ()); {
						if (currentGo != null) {
							// Turning off isKinematic hands the cube to physics, so the explosion
							// force can move it. The force is a random value from 100 to 1000,
							// centred on the cube's direction point, with radius 50.
							currentGo.GetComponent<Rigidbody> ().isKinematic = false;
							currentGo.GetComponent<Rigidbody> ().AddExplosionForce(UnityEngine.Random.Range(100f, 1000f), currentGo.GetComponent<CubePropeteriesTutorial> ().direction, 50f);
						}
					}
				}
			}
		}
		// Sound plays only when the FX setting is exactly 1; a missing key reads as 0.
		if (PlayerPrefs.GetInt ("FX") == 1) {
			GameObject.Find ("Explosion").GetComponent<AudioSource> ().Play ();
		}
	}

	/// <summary>
	/// Ends the round as a win, and timeScale 0 stops Update from taking further taps.
	/// </summary>
	public void done(){
		doneUI.SetActive (true);
		MarkButton.SetActive (false);
		pauseButton.SetActive (false);
		Time.timeScale = 0;

		// The cast applies only to seconds: 1 minute and 12.7 seconds gives 12 + 60 = 72, shown as
		// "72 sec".
		int seconds = (int)GameObject.Find ("TimerLabel").GetComponent<TimeManager> ().seconds + GameObject.Find ("TimerLabel").GetComponent<TimeManager> ().minutes * 60;
		GameObject.Find ("TimeText").GetComponent<Text> ().text = seconds.ToString() + " sec";

	}
	#endregion

	#endregion
	#region metody pomocnicze

	/// <summary>
	/// Must run after the shell exists. The wrapper is centred on its children, the light is moved
	/// to that point and the camera is aimed at it. The black core sits at the wrapper's local
	/// origin, and for size 3 its edge is 1.16 * 3 - 1 = 2.48. It has no Field tag, so a tap that
	/// hits it is ignored by Update.
	/// </summary>
	private void applySettingsForMainCube(){
		GO_Extensions.CenterOnChildren(wrapper.transform);
		GameObject.Find ("Light").transform.position = wrapper.transform.position;
		GameObject.Find ("Main Camera").transform.LookAt (wrapper.transform);
		GameObject middleCube = GameObject.CreatePrimitive (PrimitiveType.Cube);
		middleCube.transform.SetParent (wrapper.transform);
		middleCube.transform.localPosition = Vector3.zero;
		middleCube.AddComponent<CameraControlTutorial>();
		middleCube.GetComponent<MeshRenderer> ().material.color = Color.black;
		float s = 1.16f * size - 1;
		Vector3 scale = new Vector3 (s, s, s);
		middleCube.transform.localScale = scale;
	}

	/// <summary>
	/// Music 1 resumes and 0 pauses the camera's audio. Because GetInt returns 0 for a missing key,
	/// an unset preference also pauses it, and any other value leaves it unchanged. The method also
	/// restores normal time, fixes size at 3 and moves the camera to z = -5.59 while keeping its x
	/// and y.
	/// </summary>
	private void applySettings(){
		if (PlayerPrefs.GetInt ("Music") == 1) {
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().UnPause ();
		} else if (PlayerPrefs.GetInt ("Music") == 0) {
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Pause ();
		}
			Time.timeScale = 1;
			size = 3;
			Transform camera = GameObject.Find ("Main Camera").transform;
			camera.position = new Vector3 (camera.position.x, camera.position.y, -5.59f);
	}

	#endregion
}
