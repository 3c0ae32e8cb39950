/*
 * Lays out a tile board and a grid of hidden marker sprites, then on a timed tick shows and hides
 * those markers, either in random sets or in fixed 64-cell patterns chosen by
 * GameManager.instance.loopCount. SetupScene builds the floor and wall tiles and creates one
 * marker per interior cell, named by its index. It then fills gridPos with every index and shows
 * aimSize random markers. Update measures time against GameManager.instance.BPM and calls Play,
 * which first hides the previously shown markers through PositiontoHome and then shows a new set.
 * gridPos holds the indices of hidden markers and posSave those of shown ones, and the show and
 * hide steps move indices between the two lists so they track each marker's visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

/// <summary>
/// Board size, beat length and loop count are read from GameManager.instance, so that singleton
/// must exist before SetupScene, Update or Play run.
/// </summary>
public class TileManager : MonoBehaviour
{

    /// <summary>
    /// A min/max pair marked Serializable so Unity can edit and save it in the Inspector when it is
    /// used as a field.
    /// </summary>
    [Serializable]
    public class Count
    {
        public int minimum;					//Minimum value for our Count class.
        public int maximum;					//Maximum value for our Count class.


        //Assignment constructor.
        public Count (int min, int max)
        {
            minimum = min;
            maximum = max;
        }
    }

    public GameObject[] floorTiles;				//Array of floor prefabs.
	public GameObject[] outerWallTiles;			//Array of outer tile prefabs.
	/// <summary>
	/// Marker prefabs. SetupScene uses only element 0, and each prefab needs a SpriteRenderer
	/// because AimSetup and the show and hide methods toggle it.
	/// </summary>
	public GameObject[] aimTarget;

    /// <summary>
    /// Set in Awake to the first TileManager that wakes; any later copy destroys itself.
    /// </summary>
    public static TileManager instance = null;

	private Transform boardHolder;                          //A variable to store a reference to the transform of our Board object.
	/// <summary>
	/// Indices of markers that are currently hidden and free to be drawn by RandomPosition; index n
	/// stands for the marker named Aiming1_n.
	/// </summary>
	[HideInInspector]
	public List <int> gridPos = new List <int>();				//A list of possible locations to place tiles.
	/// <summary>
	/// Indices of markers that are currently shown, which Home draws from to hide them again.
	/// RandomPosition and Home each move one index between this list and gridPos, and Play's
	/// pattern branches remove an index from gridPos as they add it here.
	/// </summary>
	[HideInInspector]
	public List <int> posSave = new List <int>();
    /// <summary>
    /// Seconds accumulated toward the next Play call, including the carry that Update leaves after
    /// each call.
    /// </summary>
    private float fTickTime = 0;
    /// <summary>
    /// Scratch reference that every method touching a marker overwrites, so after any call it holds
    /// the renderer of whichever marker was handled last, not one tied to a fixed cell.
    /// </summary>
    [HideInInspector]
	public SpriteRenderer spriteRenderer;
    /// <summary>
    /// Number of markers the random phases show. Play grows it by 2 per tick up to loopCount 37 and
    /// by 1 afterwards, and PositiontoHome uses it as the count to hide on the next tick.
    /// </summary>
    public int aimSize = 0;

	/// <summary>
	/// Keeps the first TileManager as instance and destroys the whole GameObject of any later one,
	/// so static callers reach a single board.
	/// </summary>
	void Awake()
    {
		if (instance == null)
        {
            instance = this;
        }
		else if(instance != this)
        {
			Destroy(gameObject);
		}
	}
	
	//Sets up the outer walls and floor (background) of the game board.
	void BoardSetup ()
	{
		// Parent for every tile and marker. Its name "Tile" is the string that
		// PositionObjectAtRandom, PositiontoHome and Play pass to GameObject.Find, so renaming it
		// breaks every marker lookup.
		boardHolder = new GameObject("Tile").transform;
        // The loops run from -1 to columns and from -1 to rows inclusive, one cell wider on each
        // side than the play area. With an 8 by 8 board that is 10 by 10 = 100 tiles.
        for (int x = -1; x < GameManager.instance.columns+1 ; x++)
        {
            for (int y = -1; y < GameManager.instance.rows+1 ; y++)
            {
                GameObject toFloor = floorTiles[Random.Range(0, floorTiles.Length)];

                // Cells on the extra outer ring get a wall prefab in place of the floor picked
                // above. For 8 by 8 that is 100 - 64 = 36 wall tiles.
                if (x == -1 || x == GameManager.instance.columns || y == -1 || y == GameManager.instance.rows)
                {
                    toFloor = outerWallTiles[Random.Range(0, outerWallTiles.Length)];
                }

                // This local shadows the static instance field and only names the new tile.
                GameObject instance = Instantiate(toFloor, new Vector3(x, y, 0f), Quaternion.identity);

				instance.transform.SetParent (boardHolder);
			}
		}
	}

    /// <summary>
    /// Walks the same padded range as BoardSetup but creates markers only for interior cells, so
    /// the marker count equals columns * rows and matches the indices that InitialiseList puts into
    /// gridPos. numbering becomes part of each name, and every later lookup rebuilds that same
    /// name.
    /// </summary>
    void AimSetup(GameObject aiming, int numbering)
    {  
        int num = 0;
        for (int x = -1; x < GameManager.instance.columns + 1; x++)
        {
            for (int y = -1; y < GameManager.instance.rows + 1; y++)
            {
                if (x != -1 && x != GameManager.instance.columns && y != -1 && y != GameManager.instance.rows)
                {
                    GameObject instance = Instantiate(aiming, new Vector3(x, y, 0f), Quaternion.identity);
                    // Because x is the outer loop and y the inner, num equals x * rows + y. With 8
                    // rows and numbering 1, the marker at x = 2, y = 5 is Aiming1_21.
                    instance.name = "Aiming" + numbering.ToString() + "_" + num.ToString();

                    num++;
                    // Markers start hidden by switching off their SpriteRenderer while the
                    // GameObject stays active; every later show or hide flips this same flag.
                    spriteRenderer = instance.GetComponent<SpriteRenderer>();
                    spriteRenderer.enabled = false;//초기화

                    // Parenting under boardHolder is what lets the lookups find markers as
                    // children of "Tile".
                    instance.transform.SetParent(boardHolder);
                    
                }
            }
        }
    }

    /// <summary>
    /// Puts every index from 0 to columns * rows - 1 into gridPos and empties posSave. It changes
    /// no renderer, so the lists match the markers only while all of them are hidden, as they are
    /// when SetupScene calls it.
    /// </summary>
    void InitialiseList()
    {
        gridPos.Clear();
        posSave.Clear();

        // The bound must equal the number of markers AimSetup creates, because each index is later
        // turned into a marker name. For 8 by 8 the indices are 0 to 63.
        for (int x = 0; x < GameManager.instance.columns * GameManager.instance.rows; x++)
        {
            gridPos.Add(x);
        }
    }

    //RandomPosition returns a random position from our list gridPositions.
    public int RandomPosition()
    {
        //Declare an integer randomIndex, set it's value to a random number between 0 and the count of items in our List gridPositions.
        int randomIndex = Random.Range(0, gridPos.Count);

        //Declare an integer randomPosition, set it's value to the entry at randomIndex from our List gridPositions.
        int randomPosition = gridPos[randomIndex];

        // Recording the pick lets Home hide it later. If gridPos is empty, Random.Range(0, 0)
        // returns 0 and the indexing above throws, so callers must not ask for more picks than
        // gridPos holds.
        posSave.Add(randomPosition);

        //Remove the entry at randomIndex from the list so that it can't be re-used.
        gridPos.RemoveAt(randomIndex);

        //Return the randomly selected position.
        return randomPosition;
    }

    /// <summary>
    /// The reverse of RandomPosition: takes a shown index out of posSave and puts it back into
    /// gridPos so it can be drawn again. The integer Random.Range excludes its upper bound, so the
    /// draw here covers 0 to posSave.Count - 2. When one entry is left, Random.Range(0, 0) returns
    /// 0 and that entry is taken, so repeated calls still empty the list.
    /// </summary>
    public int Home()
    {
        //Declare an integer randomIndex, set it's value to a random number between 0 and the count of items in our List posSave.
        int randomIndex = Random.Range(0, posSave.Count - 1);
        //Declare an integer randomPosition, set it's value to the entry at randomIndex from our List posSave.
        int randomPosition = posSave[randomIndex];

        // The index goes to the end of gridPos. RandomPosition draws by random index, so the order
        // inside gridPos does not matter.
        gridPos.Add(randomPosition);

        //Remove the entry at randomIndex from the saved list.
        posSave.RemoveAt(randomIndex);

        //Return the randomly selected position.
        return randomPosition;
    }

    /// <summary>
    /// Shows size markers by drawing size distinct hidden indices through RandomPosition and
    /// enabling each matching marker's renderer. numbering must match the value given to AimSetup,
    /// and size must not exceed gridPos.Count.
    /// </summary>
    public void PositionObjectAtRandom(int numbering, int size)
    {
        GameObject marker = null;
        for (int i = 0; i < size; i++)
        {
            int position = RandomPosition();
            // Looks the marker up by name each time: first the active object named "Tile" from
            // BoardSetup, then its child Aiming{numbering}_{position}. If either lookup finds
            // nothing, the chained .transform or .gameObject access throws.
            marker = GameObject.Find("Tile").transform.Find("Aiming" + numbering.ToString() + "_" + position.ToString()).gameObject;
            spriteRenderer = marker.GetComponent<SpriteRenderer>();
            spriteRenderer.enabled = true;
        }
    }
    /// <summary>
    /// The inverse of PositionObjectAtRandom: hides size markers picked at random from posSave
    /// through Home. When size equals posSave.Count, every shown marker is hidden and posSave ends
    /// empty, which the fixed patterns in Play depend on.
    /// </summary>
    public void PositiontoHome(int numbering, int size)
    {
        GameObject marker = null;
        for (int i = 0; i < size; i++)
        {
            int position = Home();
            marker = GameObject.Find("Tile").transform.Find("Aiming" + numbering.ToString() + "_" + position.ToString()).gameObject;
            spriteRenderer = marker.GetComponent<SpriteRenderer>();
            spriteRenderer.enabled = false;
        }
    }
    
	//SetupScene initializes our level and calls the previous functions to lay out the game board
    public void SetupScene()
	{
		//Creates the outer walls and floor.
		BoardSetup ();
        
        // The lists are filled before any marker is shown, because PositionObjectAtRandom draws
        // from gridPos.
        InitialiseList ();

        // Markers are built after BoardSetup because they are parented under boardHolder. They are
        // built before the first show because the show looks them up by name.
        AimSetup(aimTarget[0],1);

        // Shows the starting set of aimSize markers. With aimSize 0, nothing is shown and posSave
        // stays empty.
        PositionObjectAtRandom(1, aimSize);
        
    }
    public void AimActiveCheck()
    {
        Play();
    }

    /// <summary>
    /// Play fires once fTickTime reaches 5 * BPM, but only 4 * BPM is subtracted, so one BPM's
    /// worth plus any overshoot carries over. With BPM 0.5, the first call comes after 2.5 s,
    /// fTickTime drops to about 0.5, and later calls come about every 2.0 s.
    /// </summary>
    void Update()
    {
        fTickTime = fTickTime + Time.deltaTime;
        if (fTickTime >= GameManager.instance.BPM*5.0f)
        {
            AimActiveCheck();
            fTickTime -= GameManager.instance.BPM*4.0f;
        }
    }

    /// <summary>
    /// Advances the markers for the current loopCount. Random phases hide the aimSize markers shown
    /// last time and show a larger random set. Fixed phases at loopCount 41, 45 … 69 and 137 … 165
    /// hide the previous set and show a hand-listed set of indices on an 8 by 8 grid. Each fixed
    /// branch hides exactly as many markers as the previous fixed branch showed, so posSave is
    /// empty before the new indices are added. Any loopCount that matches no exact test falls into
    /// a random branch by its range.
    /// </summary>
    public void Play()
    {
        GameObject marker = null;
        // First random phase: each tick hides the current aimSize markers and shows two more. With
        // aimSize 4, it hides 4 and then shows 6 random ones, and the just-hidden ones may be
        // drawn again.
        if (GameManager.instance.loopCount <= 37)
        {
            PositiontoHome(1, aimSize);
            aimSize += 2;
            PositionObjectAtRandom(1, aimSize);
        }
        else if (GameManager.instance.loopCount == 41)
        {
            // Hides the last random set, whose size is still aimSize, so posSave is empty before
            // the pattern is added.
            PositiontoHome(1, aimSize);

            // Indices map to cells as i = x * 8 + y, following AimSetup's order with 8 rows, so i
            // / 8 is the column and i % 8 the row. The loop assumes an 8 by 8 board.
            for (int i = 0; i < 8 * 8; i++)
            {
                switch (i)
                {
                    // Indices that are not listed stay hidden.
                    default: break;

                    // 28 indices are listed, which is why the loopCount 45 branch hides 28.
                    case 0:
                    case 2:
                    case 5:
                    case 7:
                    case 10:
                    case 13:

                    case 16:
                    case 17:


                    case 19:
                    case 20:

                    case 22:
                    case 23:

                    case 26:
                    case 29:

                    case 34:
                    case 37:

                    case 40:
                    case 41:

                    case 43:
                    case 44:

                    case 46:
                    case 47:

                    case 50:
                    case 53:
                    case 56:

                    case 58:
                    case 61:
                    case 63:

                        // Moves the index by value rather than by random pick. gridPos.Remove
                        // leaves the list unchanged when i is absent, while posSave.Add runs
                        // either way, so the two lists stay consistent only because PositiontoHome
                        // emptied posSave just before.
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }

        else if (GameManager.instance.loopCount == 45)
        {
            // Hides exactly the 28 markers that the loopCount 41 pattern showed. This pattern
            // lists 32, which the 49 branch hides.
            PositiontoHome(1, 28);
            for (int i = 0; i < 8 * 8; i++)
            {
                switch (i)
                {
                    default: break;

                    case 1:
                    case 0:

                    case 6:
                    case 7:
                    case 8:
                    case 9:

                    case 14:
                    case 15:

                    case 18:

                    case 21:

                    case 24:
                    case 25:

                    case 27:
                    case 28:

                    case 30:
                    case 31:
                    case 32:
                    case 33:

                    case 35:
                    case 36:

                    case 38:
                    case 39:

                    case 42:
                    case 45:
                    case 48:
                    case 49:

                    case 54:
                    case 55:
                    case 56:
                    case 57:

                    case 62:
                    case 63:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }

        else if (GameManager.instance.loopCount == 49)
        {
            // Hides the 32 shown at loopCount 45. This pattern also lists 32, which are hidden at
            // 53.
            PositiontoHome(1, 32);
            for (int i = 0; i < 64; i++)
            {
                switch (i)
                {
                    default: break;

                    case 2:
                    case 3:
                    case 4:
                    case 5:

                    case 10:
                    case 11:
                    case 12:
                    case 13:

                    case 19:
                    case 20:

                    case 24:
                    case 25:
                    case 26:

                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:

                    case 37:
                    case 38:
                    case 39:

                    case 43:
                    case 44:

                    case 50:
                    case 51:
                    case 52:
                    case 53:

                    case 58:
                    case 59:
                    case 60:
                    case 61:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }

        else if (GameManager.instance.loopCount == 53)
        {
            // Hides the 32 from loopCount 49. This pattern lists 40, the count the 57 branch
            // hides.
            PositiontoHome(1, 32);
            for (int i = 0; i < 64; i++)
            {
                switch (i)
                {
                    default: break;
                    case 2:
                    case 1:
                    case 0:

                    case 5:
                    case 6:
                    case 7:
                    case 8:

                    case 10:
                    case 13:

                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:

                    case 20:
                    case 21:
                    case 22:
                    case 23:

                    case 26:
                    case 29:

                    case 34:
                    case 37:

                    case 40:
                    case 41:
                    case 42:
                    case 43:
                    case 44:

                    case 45:
                    case 46:
                    case 47:
                    case 48:

                    case 50:
                    case 53:

                    case 55:
                    case 56:
                    case 57:
                    case 58:

                    case 61:
                    case 62:
                    case 63:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }
        else if (GameManager.instance.loopCount == 57)
        {
            // Hides the 40 from loopCount 53. This pattern lists 32.
            PositiontoHome(1, 40);
            for (int i = 0; i < 64; i++)
            {
                switch (i)
                {
                    default: break;

                    case 4:
                    case 5:
                    case 6:
                    case 7:

                    case 12:
                    case 13:
                    case 14:
                    case 15:

                    case 20:
                    case 21:
                    case 22:
                    case 23:

                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:

                    case 40:
                    case 41:
                    case 42:
                    case 43:

                    case 48:
                    case 49:
                    case 50:
                    case 51:

                    case 56:
                    case 57:
                    case 58:
                    case 59:

                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }
        else if (GameManager.instance.loopCount == 61)
        {
            // Hides the 32 from loopCount 57. The 32 listed here are rows 0 to 3 of columns 0 to 3
            // and rows 4 to 7 of columns 4 to 7, by i = x * 8 + y.
            PositiontoHome(1, 32);
            for (int i = 0; i < 64; i++)
            {
                switch (i)
                {
                    default: break;
                    case 0:
                    case 1:
                    case 2:
                    case 3:

                    case 8:
                    case 9:
                    case 10:
                    case 11:

                    case 16:
                    case 17:
                    case 18:
                    case 19:

                    case 24:
                    case 25:
                    case 26:
                    case 27:

                    case 36:
                    case 37:
                    case 38:
                    case 39:

                    case 44:
                    case 45:
                    case 46:
                    case 47:

                    case 52:
                    case 53:
                    case 54:
                    case 55:

                    case 60:
                    case 61:
                    case 62:
                    case 63:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }
        else if (GameManager.instance.loopCount == 65)
        {
            // Hides the 32 from loopCount 61. The switch below is inverted, so 64 - 16 listed = 48
            // markers are shown, the count the 69 branch hides.
            PositiontoHome(1, 32);
            for (int i = 0; i < 64; i++)
            {
                switch (i)
                {
                    // Here the default branch does the showing; the listed cases fall through to a
                    // bare break and stay hidden.
                    default:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;

                    case 3:
                    case 4:
                    case 17:
                    case 10:

                    case 13:

                    case 22:

                    case 24:

                    case 31:
                    case 32:

                    case 39:

                    case 41:

                    case 46:
                    case 50:

                    case 53:

                    case 59:
                    case 60:
                        break;
                }
            }
        }

        else if (GameManager.instance.loopCount == 69)
        {
            // Hides the 48 from loopCount 65. The default branch again shows every index except
            // the four listed, so 60 are shown.
            PositiontoHome(1, 48);
            for (int i = 0; i < 8 * 8; i++)
            {
                switch (i)
                {
                    default:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;

                    // By i = x * 8 + y, indices 27, 28, 35 and 36 are the cells (3,3), (3,4),
                    // (4,3) and (4,4), the middle 2 by 2, which stay hidden.
                    case 27:
                    case 28:

                    case 35:
                    case 36:

                        break;
                }
            }
        }
        else if (GameManager.instance.loopCount <= 133)
        {
            // Second random phase, for every loopCount up to 133 not matched above, including
            // values between the fixed ones such as 42.
            if (GameManager.instance.loopCount == 73)
            {
                // The tick after the 69 pattern must hide that pattern's 60 markers. The fixed
                // branches never update aimSize, so aimSize does not count them.
                PositiontoHome(1, 60);
            }
            else
            {
                PositiontoHome(1, aimSize);
            }
            // aimSize grows by one per tick here, after the hide, so the next tick's hide count
            // matches this tick's show.
            aimSize += 1;
            PositionObjectAtRandom(1, aimSize);
        }
        else if (GameManager.instance.loopCount == 137)
        {
            // Hides the random set from the last tick, which is still aimSize markers. This
            // pattern lists 32, which are hidden at 141.
            PositiontoHome(1, aimSize);

            for (int i = 0; i < 8 * 8; i++)
            {
                switch (i)
                {
                    default: break;
                    case 3:
                    case 4:

                    case 11:
                    case 12:

                    case 18:
                    case 19:
                    case 20:
                    case 21:

                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:


                    case 42:
                    case 43:
                    case 44:
                    case 45:

                    case 51:
                    case 52:

                    case 59:
                    case 60:

                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }
        else if (GameManager.instance.loopCount == 141)
        {
            // Hides the 32 from loopCount 137. The default branch shows every index except the 28
            // listed, giving 36, the count the 145 branch hides.
            PositiontoHome(1, 32);
            for (int i = 0; i < 64; i++)
            {
                switch (i)
                {
                    default:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;

                    case 2:
                    case 3:
                    case 4:
                    case 5:

                    case 10:

                    case 13:
                    case 16:
                    case 17:

                    case 22:
                    case 23:
                    case 24:

                    case 27:
                    case 28:

                    case 31:
                    case 32:

                    case 35:
                    case 36:

                    case 39:
                    case 40:
                    case 41:

                    case 46:
                    case 47:
                    case 50:
                    case 53:

                    case 58:
                    case 59:
                    case 60:
                    case 61:


                        break;
                }
            }
        }
        else if (GameManager.instance.loopCount == 145)
        {
            // Hides those 36. This pattern lists 32.
            PositiontoHome(1, 36);
            for (int i = 0; i < 8 * 8; i++)
            {
                switch (i)
                {
                    default: break;

                    case 0:
                    case 1:

                    case 4:
                    case 5:

                    case 9:
                    case 10:

                    case 13:
                    case 14:

                    case 18:
                    case 19:

                    case 22:
                    case 23:
                    case 24:

                    case 27:
                    case 28:

                    case 31:
                    case 32:
                    case 33:

                    case 36:
                    case 37:

                    case 41:
                    case 42:

                    case 45:
                    case 46:

                    case 50:
                    case 51:

                    case 54:
                    case 55:
                    case 56:

                    case 59:
                    case 60:

                    case 63:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }

        else if (GameManager.instance.loopCount == 149)
        {
            // Hides the 32 from loopCount 145. This pattern lists 32.
            PositiontoHome(1, 32);

            for (int i = 0; i < 64; i++)
            {
                switch (i)
                {
                    default: break;

                    case 2:
                    case 3:

                    case 6:
                    case 7:

                    case 9:
                    case 10:

                    case 13:
                    case 14:

                    case 16:
                    case 17:

                    case 20:
                    case 21:

                    case 24:

                    case 27:
                    case 28:

                    case 31:

                    case 34:
                    case 35:

                    case 38:
                    case 39:

                    case 41:
                    case 42:

                    case 45:
                    case 46:

                    case 48:
                    case 49:

                    case 52:
                    case 53:

                    case 56:

                    case 59:
                    case 60:

                    case 63:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }

        else if (GameManager.instance.loopCount == 153)
        {
            // Hides the 32 from loopCount 149. The switch is inverted again, so 64 - 20 listed =
            // 44 are shown and then hidden at 157.
            PositiontoHome(1, 32);
            for (int i = 0; i < 64; i++)
            {
                switch (i)
                {
                    default:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;

                    case 2:
                    case 3:
                    case 4:
                    case 5:

                    case 10:

                    case 13:

                    case 58:
                    case 59:
                    case 60:
                    case 61:

                    case 27:
                    case 28:

                    case 35:
                    case 36:

                    case 50:
                    case 53:

                    case 17:
                    case 22:
                    case 41:
                    case 46:

                        break;
                }
            }
        }
        else if (GameManager.instance.loopCount == 157)
        {
            // Hides those 44. This pattern lists 44.
            PositiontoHome(1, 44);
            for (int i = 0; i < 64; i++)
            {
                switch (i)
                {
                    default: break;
                    case 0:
                    case 1:

                    case 3:
                    case 4:

                    case 6:
                    case 7:
                    case 8:

                    case 11:
                    case 12:

                    case 15:

                    case 18:
                    case 19:
                    case 20:
                    case 21:

                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:

                    case 42:
                    case 43:
                    case 44:
                    case 45:

                    case 48:

                    case 51:
                    case 52:

                    case 55:
                    case 56:
                    case 57:
                    case 59:
                    case 60:

                    case 62:
                    case 63:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }

        else if (GameManager.instance.loopCount == 161)
        {
            // Hides the 44 from loopCount 157. This pattern lists 48.
            PositiontoHome(1, 44);
            for (int i = 0; i < 8 * 8; i++)
            {
                switch (i)
                {
                    default: break;

                    case 1:
                    case 2:
                    case 3:

                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:

                    case 12:
                    case 13:
                    case 14:

                    case 16:
                    case 17:

                    case 19:
                    case 20:
                    case 21:

                    case 23:
                    case 24:

                    case 26:
                    case 27:
                    case 28:

                    case 30:
                    case 31:

                    case 33:
                    case 34:
                    case 35:

                    case 37:
                    case 38:
                    case 39:
                    case 40:
                    case 41:
                    case 42:

                    case 44:
                    case 45:
                    case 46:

                    case 48:
                    case 49:

                    case 51:
                    case 52:
                    case 53:

                    case 55:
                    case 56:

                    case 58:
                    case 59:
                    case 60:

                    case 62:
                    case 63:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }
        else if (GameManager.instance.loopCount == 165)
        {
            // Hides the 48 from loopCount 161. This pattern lists 48, which are hidden at 169.
            PositiontoHome(1, 48);
            for (int i = 0; i < 64; i++)
            {
                switch (i)
                {
                    default: break;
                    case 0:
                    case 1:

                    case 3:
                    case 4:
                    case 5:

                    case 7:
                    case 8:
                    case 9:
                    case 10:

                    case 12:
                    case 13:
                    case 14:

                    case 17:
                    case 18:
                    case 19:

                    case 21:
                    case 22:
                    case 23:
                    case 24:

                    case 26:
                    case 27:
                    case 28:

                    case 30:
                    case 31:
                    case 32:
                    case 33:

                    case 35:
                    case 36:
                    case 37:

                    case 39:
                    case 40:
                    case 41:
                    case 42:

                    case 44:
                    case 45:
                    case 46:

                    case 49:
                    case 50:
                    case 51:

                    case 53:
                    case 54:
                    case 55:
                    case 56:

                    case 58:
                    case 59:
                    case 60:

                    case 62:
                    case 63:
                        gridPos.Remove(i);
                        posSave.Add(i);
                        marker = GameObject.Find("Tile").transform.Find("Aiming1_" + i.ToString()).gameObject;
                        spriteRenderer = marker.GetComponent<SpriteRenderer>();
                        spriteRenderer.enabled = true;
                        break;
                }
            }
        }
        else
        {
            // Final random phase, for loopCount above 133 not matched above. At 169 it hides the
            // 48 pattern markers; otherwise it hides the last aimSize random ones.
            if (GameManager.instance.loopCount == 169)
            {
                PositiontoHome(1, 48);
            }
            else
            {
                PositiontoHome(1, aimSize);
            }
            // aimSize grows by one on every tick here. PositionObjectAtRandom requires it not to
            // exceed gridPos.Count, which is 64 on an 8 by 8 board once all markers are hidden.
            aimSize += 1;
            PositionObjectAtRandom(1, aimSize);
        }
    }
}
