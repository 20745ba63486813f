/*
 * Drives the player-selected dinosaur. Awake turns on one model from MyDino using the 1-based
 * CharacterSelection.dino, and Start takes the move speed from the saved dino details. Each frame,
 * Update reads the cross-platform axes or the arrow keys, then moves the dino along its own local
 * right axis and turns it about Y. Other scripts reach MakeIdle, JumpFromButton and DieAnimation
 * through the shared static myScript. A jump gives one upward impulse, and Is_Jump blocks further
 * jumps until JumpFalse clears it a second later.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class DinoCtrl_F : MonoBehaviour
{
    float v;
    float h;
    public static DinoCtrl_F myScript;
    Vector3 MoveDir;
    float MoveSpeed;
    float RotateSpeed;
    public GameObject[] MyDino;
    public Vector3 DinoMovement;
    bool Is_Jump;
    public int DinoCount;
    public GameObject Sound_FootStep;

    public GameObject startpos;

    void Awake()
    {
        myScript = this;
         // CharacterSelection.dino counts from 1, so a selection of 3 turns on MyDino[2]; Start
         // reads allDinoDetails with the same offset.
         DinoCount = CharacterSelection.dino - 1;
        print(DinoCount);
        MyDino[DinoCount].gameObject.SetActive(true);
    }
    public void MakeIdle()
    {
        print("reached");
        // Moves the body back to startpos and hides the active model around the reset in Common;
        // die is cleared only after the model is shown again.
        transform.position=startpos.transform.position;
        MyDino[DinoCount].gameObject.SetActive(false);
        GetComponent<Common>().MAkeIdle();
        MyDino[DinoCount].gameObject.SetActive(true);
        GetComponent<Common>().die = false;
    }
    
    void Start()
    {
        // A saved speed of 4 gives a MoveSpeed of 6; WalkForward then moves half that per second
        // at full axis, which is 3 units/s.
        MoveSpeed= PlayerProgress.gameData.allDinoDetails[CharacterSelection.dino-1].speed * 1.5f;
        Is_Jump = false;
    }
    void FootStep()
    {
        Sound_FootStep.GetComponent<AudioSource>().Play();
    }
    // Update is called once per frame
    void Update()
    {
        // Built from the vertical axis alone, so its sign sets the direction: with negative input,
        // WalkBackward's same 0.5 factor moves the dino the other way.
        MoveDir = CrossPlatformInputManager.GetAxis("Vertical") * this.transform.TransformDirection(Vector3.right) * MoveSpeed;

        if ((Input.GetKey(KeyCode.UpArrow)) || (CrossPlatformInputManager.GetAxis("Vertical") > 0.1f))
        {
            WalkForward();
            // A footstep is scheduled only when no clip is playing and no call is pending, so
            // steps don't pile up while the key is held.
            if (!Sound_FootStep.GetComponent<AudioSource>().isPlaying && !IsInvoking("FootStep"))
            {
                Invoke("FootStep", 0.1f);
            }
        }
        if ((Input.GetKey(KeyCode.DownArrow)) || (CrossPlatformInputManager.GetAxis("Vertical") < -0.1f))
        {
            WalkBackward();
        }
        if ((Input.GetKey(KeyCode.LeftArrow)) || (CrossPlatformInputManager.GetAxis("Horizontal") < -0.2f))
        {
            MoveLeft();
        }
        if ((Input.GetKey(KeyCode.RightArrow)) || (CrossPlatformInputManager.GetAxis("Horizontal") > 0.2f))
        {
            MoveRight();
        }
        DinoMovement = MoveDir;
    }
    public void JumpFromButton()
    {
        // JumpUp runs before the flag is set, so its guard sees whether a jump from the last
        // second is still active.
        JumpUp();
        Is_Jump = true;
    }
    void ButtonEvent_Down(Vector2 Pos)
    {

    }
    void ButtonEvent_Up()
    {

    }
    public void WalkForward()
    {
        transform.Translate((0.5f) * MoveDir * Time.deltaTime, Space.World);
        if (!Is_Jump)
        {
        }
    }

    public void RunForward()
    {
        transform.Translate((0.55f) * MoveDir * Time.deltaTime, Space.World);
    }
    public void WalkBackward()
    {
        transform.Translate(0.5f * MoveDir * Time.deltaTime, Space.World);
    }

    public void MoveLeft()
    {
        RotateSpeed = 40;
        // Turn direction follows the sign of the horizontal axis, at up to 40 degrees per second,
        // which is why MoveLeft and MoveRight share one body.
        transform.Rotate(new Vector3(0, CrossPlatformInputManager.GetAxis("Horizontal") * RotateSpeed * Time.deltaTime, 0));
    }

    public void MoveRight()
    {
        RotateSpeed = 40;
        transform.Rotate(new Vector3(0, CrossPlatformInputManager.GetAxis("Horizontal") * RotateSpeed * Time.deltaTime, 0));
    }

    void JumpUp()
    {
        if (Is_Jump)
        {
            return;
        }
        // An upward impulse of 3000; JumpFalse a second later is the only thing that allows the
        // next jump.
        gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 3000, ForceMode.Impulse);
        Invoke("JumpFalse", 1f);
    }

    void JumpFalse()
    {
        Is_Jump = false;

    }
private void OnCollisionEnter(Collision obj)
        {
            if (obj.gameObject.tag == "Wall")
            {
                // A Wall the dino touches gets a Rigidbody if it has none, which hands it over to
                // physics.
                if (!obj.gameObject.GetComponent<Rigidbody>())
                {
                obj.gameObject.AddComponent<Rigidbody>();
            }
            }

        }
    public void DieAnimation()
    {
        MyDino[DinoCount].gameObject.GetComponent<Animation>().CrossFade("RunNew");
    }
}
