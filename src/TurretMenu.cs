/*
 * One behaviour plays several roles, chosen by the tag or name of the object it sits on. A
 * "towerbutton" spawns a copy of a tower that the player drags. A dragged copy ("tmptower") looks
 * each frame for a nearby "TowerPlace" collider, and when the mouse is released it is either
 * placed or destroyed. A "placed" tower opens a shared info window when clicked. The "BackDestroy"
 * and "BackUpdate" buttons sell or upgrade GameVars.CurrentTower, which the last tower click set,
 * so the click must come before either button. Static fields carry the drag and the open window
 * across instances.
 */
using System.Text.RegularExpressions;
using UnityEngine;

public class TurretMenu : MonoBehaviour
{

	public Sprite TowerSpot;
	public Sprite TowerSprite;
	public Sprite[] GreenRedSpots;
	public GameObject InfoWindow;
	/// <summary>
	/// Shared by every instance: OnClick creates it only while it is null, and HideInfo destroys
	/// it.
	/// </summary>
	public static GameObject CurrentInfoWindow;
	public static GameObject CurrentRadius;
	/// <summary>
	/// Clip given to the button's audio source when a purchase or an upgrade is refused.
	/// </summary>
	public static AudioClip ErrorSound;
    public GameObject Root;

    public GameObject Radius;


    public GameObject StatsWindow;

    public float tParam; 

	/// <summary>
	/// Child named "spot" of a dragged copy; its sprite (uiSpr) shows green or red while the player
	/// looks for a place, and PlaceTowers hides it.
	/// </summary>
	private GameObject Spot;
	private UISprite uiSpr;
	/// <summary>
	/// Result of the previous overlap search; it is read before the next search, so the spot colour
	/// lags the search by one frame.
	/// </summary>
	private bool foundPlace;

    /// <summary>
    /// Set from the first digit of the pressed button's name and used as a 1-based index into
    /// GameVars.ArrayOfTowers.
    /// </summary>
    public static int tmpTowerType;
	/// <summary>
	/// True while the info window is open; with it set, a click on any placed tower closes the
	/// window instead of opening one.
	/// </summary>
	public static bool clickCheck;
    /// <summary>
    /// Set when a copy is spawned and cleared when the mouse is released, so only one copy can be
    /// dragged at a time.
    /// </summary>
    public static bool pressOnPanelCheck;
    public static GameObject tmpTower;

    /// <summary>
    /// Mirrors whether this object is currently being dragged; Update rewrites it every frame.
    /// </summary>
    public bool thisTowerFly;

	void Start()
	{
		tParam = 0.0f;
		// OnPress sets the "tmptower" tag right after Instantiate, before Start runs, so only
		// dragged copies look up their spot here.
		if (gameObject.tag == "tmptower")
		{

			Spot = gameObject.transform.FindChild("spot").gameObject;	
			uiSpr = Spot.GetComponent<UISprite> ();

		}
		foundPlace = false;
	}

	void Update()
	{

        // Audio follows MusicScript.MusicCheck every frame: muted while it is true, unmuted while
        // it is false.
        if (!MusicScript.MusicCheck)
        {
            if (GetComponent<AudioSource>() != null)
            {
                GetComponent<AudioSource>().mute = false;
            }
        } else
        {
            if (MusicScript.MusicCheck && GetComponent<AudioSource>() != null)
            {
                GetComponent<AudioSource>().mute = true;
            }
        }

            // Every other tag clears thisTowerFly, so it stays false once the tower is placed.
            if (gameObject.tag == "tmptower") //flag that shows current tower is in Placing state)
		{
			FindNearestTowerPlaceOrDie(gameObject);
		}
        else
        {
            thisTowerFly = false;
        }
	}

	/// <summary>
	/// Runs every frame while the copy is dragged: it colours the spot, probes for a place under
	/// the tower and, when the left button is up, places the tower or destroys it.
	/// </summary>
	void FindNearestTowerPlaceOrDie(GameObject obj) {

        thisTowerFly = true;

        GameObject TowerPlace = null;

		// Index 0 is the "place found" sprite and index 1 the "no place" sprite.
		if (foundPlace)
			uiSpr.spriteName = GreenRedSpots [0].name; 
		else uiSpr.spriteName = GreenRedSpots [1].name;
	
        // The sphere has a radius of 0.05 world units, so the tower's pivot must be almost exactly
        // over a place collider.
        Collider[] co = Physics.OverlapSphere(obj.transform.position, 0.05f);
		foundPlace = false;
	
		// The loop stops at the first collider named "TowerPlace", whether or not it passes the
		// distance test; other colliders only reset foundPlace, which is already false when they
		// are reached.
		foreach (Collider c in co) {
			if (c.name == "TowerPlace")
			{
				// Both axis offsets must be under 5 units: for example dx 3 and dy 6 fails, and
				// the tower is destroyed on release.
				if (System.Math.Abs(c.transform.position.x - obj.transform.position.x)<5.0f && System.Math.Abs(c.transform.position.y - obj.transform.position.y)<5.0f)
				{
					foundPlace = true;
					TowerPlace = c.gameObject;
				}
				break;
			} else {
			foundPlace = false;
		}
		}
		// Releasing the button ends the drag either way, and clearing pressOnPanelCheck and the
		// mouse state lets another tower be spawned.
		if (!Input.GetMouseButton (0)) {

			if (foundPlace) {
				PlaceTowers (TowerPlace, obj);
                
            }
            else NGUITools.Destroy (obj);
			
			pressOnPanelCheck = false;
			GameVars.mouseState = GameVars.MouseStates.Default;
		}
	}

	/// <summary>
	/// Money is taken here, at placement; OnPress only checks that the player can afford the tower.
	/// A place that is already "reserved" destroys the incoming tower.
	/// </summary>
	void PlaceTowers(GameObject TowerPlace, GameObject Tower)
	{
		if (TowerPlace.tag != "reserved") {

			print (Tower.name);
			// Offsets from the place's local position depend on the type: Tower3 is raised 30
			// units, Tower5 moved right 20, Tower1 not moved, Tower4 raised 18, and any other type
			// raised 20. The names rely on the "(Clone)" suffix that Instantiate appends.
			if (Tower.name == "Tower3(Clone)") {
				Tower.transform.localPosition = new Vector2 (TowerPlace.transform.localPosition.x, TowerPlace.transform.localPosition.y + 30.0f);
			} 
			else {
				if (Tower.name == "Tower5(Clone)") {
					Tower.transform.localPosition = new Vector2 (TowerPlace.transform.localPosition.x + 20.0f, TowerPlace.transform.localPosition.y);
				}
				else {
					if (Tower.name == "Tower1(Clone)") {
						Tower.transform.localPosition = new Vector2 (TowerPlace.transform.localPosition.x , TowerPlace.transform.localPosition.y);
					} else {
						if (Tower.name == "Tower4(Clone)") {
						Tower.transform.localPosition = new Vector2 (TowerPlace.transform.localPosition.x , TowerPlace.transform.localPosition.y + 18.0f);

						} else {
						Tower.transform.localPosition = new Vector2 (TowerPlace.transform.localPosition.x , TowerPlace.transform.localPosition.y + 20.0f);

						}
					}
				}
			}

			if (Tower != null) {

			
				// Ground links the tower to the place it stands on.
				Tower.GetComponent<TurretAI> ().Ground = TowerPlace;

                GameVars.PlayerMoney -= Tower.GetComponent<TurretAI>().TowerPrice;
			}

			// The "placed" tag makes OnClick treat this object as a tower, and turning off
			// UICursor stops it following the pointer.
			Tower.tag = "placed";
			Tower.GetComponent<UICursor> ().enabled = false;
			Tower.GetComponent<UISprite> ().depth = 2;

			// A reserved place with its collider off is no longer found by OverlapSphere, so a
			// later drop there finds no place and destroys the tower.
			TowerPlace.tag = "reserved";
			TowerPlace.GetComponent<BoxCollider> ().enabled = false;
			TowerPlace.GetComponent<UISprite> ().depth = 1;

			// TowerSprite is the default, replaced by a type-specific sprite and size for Tower4,
			// Tower1 and Tower3.
			TowerPlace.GetComponent<UISprite> ().spriteName = TowerSprite.name;
			if (Tower.name == "Tower4(Clone)") {
				TowerPlace.GetComponent<UISprite> ().spriteName = "arbalet_big_niz";
			} else {

				if (Tower.name == "Tower1(Clone)") {
						
					TowerPlace.GetComponent<UISprite> ().spriteName = "podlozhka_arb";
					TowerPlace.GetComponent<UISprite> ().width = 100;
					TowerPlace.GetComponent<UISprite> ().height = 100;
				// For Tower1 the spot itself moves up 15 units, and SellTower moves it back.
				TowerPlace.transform.localPosition = new Vector2 (TowerPlace.transform.localPosition.x, TowerPlace.transform.localPosition.y + 15.0f);

				} else {
						if (Tower.name == "Tower3(Clone)") {
					
							TowerPlace.GetComponent<UISprite> ().spriteName = "tower_platform1";
							TowerPlace.GetComponent<UISprite> ().width = 70;
							TowerPlace.GetComponent<UISprite> ().height = 70;
						}
				}
			}

			print(TowerSprite.name);
			// Hides the green or red marker now that the tower is placed.
			Spot.SetActive (false);

            GameVars.isTowerPlaced = true;

			if (Navigation.SoundEnabled) {
				TowerPlace.GetComponent<AudioSource> ().Play ();
			}

            GameVars.mouseState = GameVars.MouseStates.Default;

		} else {
			Debug.Log ("This spot already has a tower!");
			NGUITools.Destroy (Tower);
		}
    }

	/// <summary>
	/// Only tower buttons react, and only when no copy is being dragged.
	/// </summary>
	void OnPress(bool isPressed) { 
		if (isPressed && gameObject.tag == "towerbutton" && !pressOnPanelCheck)
		{
			// The first digit of the name picks the tower: a name whose first digit is 3 selects
			// ArrayOfTowers[2]. A name with no digit gives an empty match, and int.Parse throws on
			// it.
			tmpTowerType = int.Parse(Regex.Match (gameObject.name, @"\d").Value);
            print(GameVars.Places.Count);
            print(GameVars.PlayerMoney);

			
            // Spawning needs at least one entry in GameVars.Places and money at least equal to the
            // tower price.
            if (GameVars.Places.Count > 0 && GameVars.PlayerMoney >= GameVars.ArrayOfTowers[tmpTowerType-1].GetComponent<TurretAI>().TowerPrice)
            {

                GameVars.mouseState = GameVars.MouseStates.Placing;


                pressOnPanelCheck = true;

				// Parented under "UI Root". The "(Clone)" suffix on the name is what later name
				// checks compare against.
				tmpTower = Instantiate (GameVars.ArrayOfTowers[tmpTowerType-1]) as GameObject;
				tmpTower.transform.parent = GameObject.Find ("UI Root").transform;
				tmpTower.tag = "tmptower";
				// UICursor is attached only while the button is still held; if it is already up,
				// the next Update finds no drag and places or destroys the copy at once.
				if (Input.GetMouseButton (0)) {
					if (!tmpTower.GetComponent<UICursor> ())
						tmpTower.AddComponent<UICursor> ();

					tmpTower.transform.localScale = new Vector3 (1f, 1f, 1f);
				}
			}
			else
			{
                GameVars.mouseState = GameVars.MouseStates.Default;
                Debug.Log("Places Count" + GameVars.Places.Count);
                Debug.Log("Not enough place or money! " + GameVars.PlayerMoney + " - " + GameVars.ArrayOfTowers[tmpTowerType - 1].GetComponent<TurretAI>().TowerPrice);
                AudioSource errorSource;
                // The error source sits on the button object; it is added the first time and
                // reused after that.
                if (!gameObject.GetComponent<AudioSource> ())
					errorSource = gameObject.AddComponent<AudioSource> ();
				else
					errorSource = GetComponent<AudioSource> ();
				errorSource.clip = ErrorSound;
				errorSource.volume = 0.5f;
				if (Navigation.SoundEnabled)
					errorSource.Play ();
			}

				print( gameObject.name);
		}
	}

	void OnHover(bool isOver) {
		// The stats window shows on hover over the upgrade button only while the selected tower is
		// below level 5.
		if (gameObject.name == "BackUpdate")
		if (GameVars.CurrentTower.GetComponent<TurretHP> ().TurretLevel < 5) {
				if (isOver) {
					StatsWindow.SetActive (true);
				} else {
					StatsWindow.SetActive (false);
				}
		}
	}
	 
	void OnClick()
	{
        // Clicks do nothing while the game is paused. The sell and upgrade buttons are checked
        // first, then a placed tower opens the window if none is open, and any other click while
        // the window is open closes it.
        if (!GameVars.PauseCheck)
        {
            if (gameObject.name == "BackDestroy")
            {
                SellTower(GameVars.CurrentTower);
            }
            else if (gameObject.name == "BackUpdate")
            {
                UpdateTowers(GameVars.CurrentTower);
            }
            else if (!clickCheck && gameObject.tag == "placed")
            {

                print("ret");
                // The sell and upgrade buttons later act on this tower.
                GameVars.CurrentTower = gameObject;



                float towerPrice = gameObject.GetComponent<TurretAI>().updTowerPrice;
                // The window is built once and reused until HideInfo destroys it.
                if (CurrentInfoWindow == null)
                {
                    CurrentInfoWindow = NGUITools.AddChild(Root, this.InfoWindow);
                    CurrentInfoWindow.GetComponent<Animator>().SetTrigger("Trigg");
                }

                // Below level 5 the price is shown with a minus sign, e.g. updTowerPrice 150 gives
                // "-150"; at level 5 or above, the third child is greyed and its first child
                // removed.
                if (gameObject.GetComponent<TurretHP>().TurretLevel < 5)
                {
                    GameObject.Find("UpgradeText").GetComponent<UILabel>().text = "-" + towerPrice.ToString();
                }
                else
                {
                    CurrentInfoWindow.transform.GetChild(2).GetComponent<UISprite>().color = Color.grey;
                    Destroy(CurrentInfoWindow.transform.GetChild(2).GetChild(0).gameObject);
                }

                GameObject.Find("LvlText").GetComponent<UILabel>().text = "LVL " + gameObject.GetComponent<TurretHP>().TurretLevel.ToString();


                // The upgrade button is hidden at each type's cap: Tower5 and Tower1 above level
                // 1, Tower4 and Tower3 above level 2.
                if (gameObject.name == "Tower5(Clone)" && gameObject.GetComponent<TurretHP>().TurretLevel > 1)
                {
                    GameObject.Find("BackUpdate").SetActive(false);
                }
                else
                if (gameObject.name == "Tower4(Clone)" && gameObject.GetComponent<TurretHP>().TurretLevel > 2)
                {
                    GameObject.Find("BackUpdate").SetActive(false);
                }
                else
                if (gameObject.name == "Tower1(Clone)" && gameObject.GetComponent<TurretHP>().TurretLevel > 1)
                {
                    GameObject.Find("BackUpdate").SetActive(false);
                }
                else
                if (gameObject.name == "Tower3(Clone)" && gameObject.GetComponent<TurretHP>().TurretLevel > 2)
                {
                    GameObject.Find("BackUpdate").SetActive(false);
                }

                clickCheck = true;
            }

            else if (clickCheck)
            {
                HideInfo();
            }
        }
	}

	/// <summary>
	/// Once destroyed, the window compares equal to null, which lets OnClick create a fresh one.
	/// </summary>
	public void HideInfo() {
		clickCheck = false;
		Destroy(CurrentInfoWindow);
	}

	void SellTower(GameObject Tower) {

		// Frees the first reserved place within 100 units of the tower on both axes, restoring its
		// tag, collider and the 46x46 TowerSpot sprite.
		foreach (GameObject g in GameVars.Places) {
			if (System.Math.Abs (Tower.transform.localPosition.x - g.transform.localPosition.x) < 100.0f) {
				if (System.Math.Abs (Tower.transform.localPosition.y - g.transform.localPosition.y) < 100.0f && g.tag == "reserved") {
					g.tag = "towerplace";
					g.GetComponent<BoxCollider> ().enabled = true;
					g.GetComponent<UISprite> ().spriteName = TowerSpot.name;
					g.GetComponent<UISprite> ().width = 46;
					g.GetComponent<UISprite> ().height = 46;
					// Undoes the 15-unit lift that PlaceTowers gives a Tower1 place.
					if (Tower.name == "Tower1(Clone)")
						g.transform.localPosition = new Vector2 (g.transform.localPosition.x, g.transform.localPosition.y - 15.0f);
						
					break;
				}
			}

		}

		Destroy (Tower);
		HideInfo();

	}

	/// <summary>
	/// Upgrades the tower at most to a per-type level: Tower5 below level 2, every other type below
	/// level 3. For example, a Tower5 at level 1 goes to level 2, and the next attempt logs "Max
	/// level".
	/// </summary>
	public void UpdateTowers(GameObject Tower) {

		int level = Tower.GetComponent<TurretHP> ().TurretLevel;
		if ((level < 2 && Tower.name == "Tower5(Clone)") || (level < 3 && Tower.name != "Tower5(Clone)")) {

			// The same price is charged in crystals on the first branch and in money on the
			// second.
			float towerPrice = Tower.GetComponent<TurretAI>().updTowerPrice;

			Debug.Log(towerPrice + ", " + Tower.GetComponent<TurretHP>().towerType + ", " + level);

            // The crystal purchase is recorded per tower name in PlayerPrefs under
            // "<name>buyCheck" and saved once it succeeds. With too few crystals nothing changes
            // apart from the window closing.
            if (level == 4 && PlayerPrefs.GetInt(Tower.name + "buyCheck") == 0)
            {
                if (InAppScript.CrystallsCount >= towerPrice)
                {
                    if (Tower.name == "Tower1(Clone)" || Tower.name == "Tower5(Clone)")
                    {
                        // The image arrays are indexed by the level before it is increased, so
                        // level 1 reads index 1.
                        Tower.GetComponent<TurretHP>().CurrentFire.GetComponent<UISprite>().spriteName = Tower.GetComponent<TurretHP>().FireImages[level].name;
                        Tower.GetComponent<TurretHP>().CurrentFire.GetComponent<UISprite>().depth = 3;
                        Tower.GetComponent<TurretHP>().CurrentFire.transform.localPosition = Tower.GetComponent<TurretHP>().FirePositions[level];
                    }


                    if (Tower.name == "Tower3(Clone)")
                    {
                        Tower.GetComponent<TurretAI>().Bullet.SetActive(false);
                        Tower.GetComponent<TurretHP>().CurrentBullet = Tower.GetComponent<TurretHP>().Bullets[level];
                        Tower.GetComponent<TurretAI>().Bullet = Tower.GetComponent<TurretHP>().CurrentBullet;
                        Tower.GetComponent<TurretHP>().CurrentFire.GetComponent<UISprite>().depth = 3;

                    }
                    Tower.GetComponent<UISprite>().spriteName = Tower.GetComponent<TurretHP>().TurretImages[level].name;

                    Tower.GetComponent<UISprite>().MakePixelPerfect();

                    Tower.GetComponent<TurretHP>().CurrentBullet.GetComponent<UISprite>().spriteName = Tower.GetComponent<TurretHP>().BulletImages[level].name;
                    Tower.GetComponent<TurretHP>().CurrentBullet.GetComponent<UISprite>().MakePixelPerfect();

                    Tower.GetComponent<TurretHP>().TurretLevel++;

                    // The cast drops any fractional part of the price.
                    InAppScript.CrystallsCount -=(int) towerPrice;
                    PlayerPrefs.SetInt(Tower.name + "buyCheck", 1);
                    InAppScript.SaveSettings();

                    Tower.GetComponent<TurretHP>().upgradeCheck = true;
                }
            }
            else {

                if (GameVars.PlayerMoney >= towerPrice)
                {
                    // At level 1, Tower3 moves left 20 and down 10, and Tower5 moves right 10 and
                    // up 10.
                    if (level == 1 && Tower.name == "Tower3(Clone)")
                    {
                        Tower.transform.localPosition = new Vector2(Tower.transform.localPosition.x - 20.0f, Tower.transform.localPosition.y - 10.0f);
                    }

                    if (level == 1 && Tower.name == "Tower5(Clone)")
                    {
                        Tower.transform.localPosition = new Vector2(Tower.transform.localPosition.x + 10.0f, Tower.transform.localPosition.y + 10.0f);
                    }

                    if (Tower.name == "Tower1(Clone)" || Tower.name == "Tower5(Clone)")
                    {
                        Tower.GetComponent<TurretHP>().CurrentFire.GetComponent<UISprite>().spriteName = Tower.GetComponent<TurretHP>().FireImages[level].name;
                        Tower.GetComponent<TurretHP>().CurrentFire.GetComponent<UISprite>().depth = 2;
                        Tower.GetComponent<TurretHP>().CurrentFire.transform.localPosition = Tower.GetComponent<TurretHP>().FirePositions[level];
                    }

                    // Tower3 switches to another bullet object: the old one is deactivated, and
                    // TurretAI.Bullet is pointed at the new one.
                    if (Tower.name == "Tower3(Clone)")
                    {
                        Tower.GetComponent<TurretAI>().Bullet.SetActive(false);
                        Tower.GetComponent<TurretHP>().CurrentBullet = Tower.GetComponent<TurretHP>().Bullets[level];
                        Tower.GetComponent<TurretAI>().Bullet = Tower.GetComponent<TurretHP>().CurrentBullet;
                    }
                    Tower.GetComponent<UISprite>().spriteName = Tower.GetComponent<TurretHP>().TurretImages[level].name;

                    Tower.GetComponent<UISprite>().MakePixelPerfect();

                    // Tower3's bullet always gets the "fireDouble" sprite instead of one from
                    // BulletImages.
                    if (Tower.name == "Tower3(Clone)")
                    {
                        Tower.GetComponent<TurretHP>().CurrentBullet.GetComponent<UISprite>().spriteName = "fireDouble";

                    }
                    else {
                        Tower.GetComponent<TurretHP>().CurrentBullet.GetComponent<UISprite>().spriteName = Tower.GetComponent<TurretHP>().BulletImages[level].name;
                    }
                    Tower.GetComponent<TurretHP>().CurrentBullet.GetComponent<UISprite>().MakePixelPerfect();

                    // The level is increased only after all the old-level indexes above have been
                    // used.
                    Tower.GetComponent<TurretHP>().TurretLevel++;

                    GameVars.PlayerMoney -= towerPrice;


                    Tower.GetComponent<TurretHP>().upgradeCheck = true;
                }
                else
                {
                    Debug.Log("Not enough money for upgrade");
                    AudioSource errorSource;
                    // The same error-source pattern as in OnPress, except that the source is also
                    // unmuted before it plays.
                    if (!gameObject.GetComponent<AudioSource>())
                        errorSource = gameObject.AddComponent<AudioSource>();
                    else
                        errorSource = GetComponent<AudioSource>();
                    errorSource.clip = ErrorSound;
                    errorSource.volume = 0.5f;
                    if (Navigation.SoundEnabled)
                    {
                        errorSource.mute = false;
                        errorSource.Play();
                    }


                }
            }
		} else {
			Debug.Log ("Max level");
		}
		// The window closes after every attempt, whether it succeeded, failed or hit the cap.
		HideInfo();

	}
}
