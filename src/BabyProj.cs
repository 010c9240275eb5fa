/*
 * Enemy projectile that moves left along one grid row and damages the guns it reaches. It saves
 * its state under dollproj-prefixed keys. Load restores a saved projectile; the first Update then
 * replays its saved animation frame. After that, state 0 moves and checks collisions, and state 1
 * waits for the hit animation to end before deactivating. Nothing moves while Grid reports the
 * game paused.
 */
using UnityEngine;

public class BabyProj : MonoBehaviour
{
    /// <summary>
    /// Indexed by row to give each row its own z depth in SetLoc, so myRow must stay within 0 to 8
    /// here.
    /// </summary>
    float[] gridZ = new[] { 0f, 1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f };

    private int myId = 500;
    /// <summary>
    /// Ratio of the screen height to a 600-pixel reference; a 1200 pixel high screen gives 2.
    /// </summary>
    private float screenScale = Screen.height / 600f;
    public PackedSprite playerSprite;
    public SpriteBase sb;
    public float moveSpeed;
    public float damage;
    public int type;
    private int state;
    private Grid myGrid;
    private int myRow;
    public Gun attackThisGun;
    private Transform myTransform;

    bool bActive;
    bool doLoad;
    int loadanim;
    int loadframe;

    public AudioSource sound;

    void Awake()
    {
        // The inspector speed is scaled once here: 100 on a 1200 pixel high screen becomes 100 ×
        // 0.83 × 2 = 166 per second before the game speed is applied.
        moveSpeed = moveSpeed*0.83f*screenScale;
        myTransform = transform;

        playerSprite = gameObject.GetComponent("PackedSprite") as PackedSprite;
        myGrid = Grid.instance;
    }

    /// <summary>
    /// The saved data is read under the old id's keys, but the projectile takes newid, so later
    /// saves use the new key.
    /// </summary>
    public void Load(int idtoload, int newid)
    {
        string s = "dollproj" + idtoload;

        myId = newid;
        int active = GameSaving.GetInt(s + "_active", 0);
        if (active > 0)
        {
            transform.localScale = new Vector3(screenScale, screenScale, screenScale);
            bActive = true;
            gameObject.active = true;
            var newx = GameSaving.GetFloat(s + "_x", myTransform.position.x);
            var newy = GameSaving.GetFloat(s + "_y", myTransform.position.y);
            var newz = GameSaving.GetFloat(s + "_z", myTransform.position.z);
            myTransform.position = new Vector3(newx, newy, newz);

            state = GameSaving.GetInt(s + "_state",0);
            type = GameSaving.GetInt(s + "_type",0);
            // The saved animation and frame are applied in the next Update through doLoad.
            doLoad = true;
            loadanim = GameSaving.GetInt(s + "_anim",0);
            loadframe = GameSaving.GetInt(s + "_animframe",0);
        }
        else
        {
            bActive = false;
            gameObject.active = false;
        }
    }

    /// <summary>
    /// Writes under the myId key; an inactive projectile writes only _active = 0 and leaves its
    /// other keys as they were.
    /// </summary>
    void Save()
    {
        string s = "dollproj" + myId;

        if (bActive == true)
        {
            PlayerPrefs.SetInt(s + "_active", 1);

            PlayerPrefs.SetFloat(s + "_x", myTransform.position.x);
            PlayerPrefs.SetFloat(s + "_y", myTransform.position.y);
            PlayerPrefs.SetFloat(s + "_z", myTransform.position.z);

            PlayerPrefs.SetInt(s + "_state", state);
            PlayerPrefs.SetInt(s + "_type", type);
            PlayerPrefs.SetInt(s + "_anim", playerSprite.GetCurAnim().index);
            PlayerPrefs.SetInt(s + "_animframe", playerSprite.GetCurAnim().GetCurPosition());
        }
        else
        {
            PlayerPrefs.SetInt(s + "_active", 0);
        }

    }

    /// <summary>
    /// Saving on every pause event and on destroy lets a live projectile come back through Load.
    /// </summary>
    void OnApplicationPause()
    {
        Save();
    }

    void OnDestroy()
    {
        Save();
    }

    public void SetId(int id)
    {
        myId = id;
    }


    public void SetType(int typ)
    {
        type = typ;
    }


    /// <summary>
    /// Activating resets the projectile to the moving state with animation 0; deactivating leaves
    /// state untouched.
    /// </summary>
    public void SetActive(bool active)
    {
        gameObject.active = active;
        bActive = active;
        if (active == true)
        {
            state = 0;
            playerSprite.PlayAnim(0);
        }
    }

    /// <summary>
    /// Reports the GameObject's flag, not bActive.
    /// </summary>
    public bool GetActive()
    {
        return gameObject.active;
    }

    public void SetRow(int row)
    {
        myRow = row;
    }

    public void SetLoc(Vector3 loc)
    {
        myTransform.position = new Vector3(loc.x, loc.y, gridZ[myRow]);

    }

    void Update()
    {
        if (doLoad == true)
        {
            doLoad = false;
            playerSprite.PlayAnim(loadanim,loadframe);
        }

        // The deferred animation restore above still runs while paused.
        if (myGrid.GamePaused == true)
            return;

        if (state == 0)
        {
            MoveLeft();
            CheckCollideWithGun();
        }
        else if (state == 1)
        {
            if (!playerSprite.IsAnimating())
            {

                bActive = false;
                gameObject.active = false;
            }
        }
    }

    void OnTriggerEnter(Collider otherObject)
    {

    }

    /// <summary>
    /// The gun is found by the column of the current x and by myRow. A Biker hits a 3x2 block for
    /// 200 each: its own row and the rows above and below, in the current column and the one behind
    /// it. Row bounds are checked against 0 and 5. For example, at row 0, column 3 it hits (0,3),
    /// (1,3), (0,2) and (1,2), then vanishes at once. Other types deal damage once and play the hit
    /// animation in state 1. The sound plays in both cases when sound is on.
    /// </summary>
    public void CheckCollideWithGun()
    {
        int col = myGrid.GetColFromLoc(myTransform.position.x);
        if (myGrid.IsGunAt(myRow, col) == true)
        {
            if (type == Constants.GROUPIE_Biker)
            {
                attackThisGun = myGrid.GetGunAt(myRow, col);
                attackThisGun.Hurt(200f);

                if (myRow > 0 && myGrid.IsGunAt(myRow - 1, col) == true)
                {
                    attackThisGun = myGrid.GetGunAt(myRow - 1, col);
                    attackThisGun.Hurt(200f);
                }

                if (myRow < 5 && myGrid.IsGunAt(myRow + 1, col) == true)
                {
                    attackThisGun = myGrid.GetGunAt(myRow + 1, col);
                    attackThisGun.Hurt(200f);
                }

                if (col > 0)
                {
                    if (myGrid.IsGunAt(myRow, col-1) == true)
                    {
                        attackThisGun = myGrid.GetGunAt(myRow, col-1);
                        attackThisGun.Hurt(200f);
                    }

                    if (myRow > 0 && myGrid.IsGunAt(myRow - 1, col - 1) == true)
                    {
                        attackThisGun = myGrid.GetGunAt(myRow - 1, col - 1);
                        attackThisGun.Hurt(200f);
                    }

                    if (myRow < 5 && myGrid.IsGunAt(myRow + 1, col - 1) == true)
                    {
                        attackThisGun = myGrid.GetGunAt(myRow + 1, col - 1);
                        attackThisGun.Hurt(200f);
                    }
                }
                bActive = false;
                gameObject.active = false;
            }
            else
            {
                attackThisGun = myGrid.GetGunAt(myRow, col);
                attackThisGun.Hurt(damage);
                playerSprite.PlayAnim(1);
                state = 1;
            }

            if (sound != null)
                if (PlayerProfile.instance.pSoundOn > 0)
                    sound.Play();

        }

    }

    void MoveLeft()
    {
        // The step is the scaled speed times the grid's game speed times the frame time.
        var newpos = myTransform.position.x - (moveSpeed * myGrid.fGameSpeed) * Time.deltaTime;
        myTransform.position = new Vector3(newpos, myTransform.position.y, myTransform.position.z);

        //Magic number based on the winning line on the castle
        float greenLine = 0;
        // 0.15625 of the width, which is 150 px on a 960 wide screen; passing left of it removes
        // the projectile without dealing damage.
        greenLine = Screen.width * 0.15625f;


        if (newpos < greenLine)
        {
            bActive = false;
            gameObject.active = false;
        }

    }

}
