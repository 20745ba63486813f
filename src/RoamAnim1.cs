/*
 * Moves one roaming animal relative to the object tagged Dino. Within DistanceToFind it turns,
 * walks or runs, and its look weighting SpeedToLook ramps up; out of range, the weighting decays.
 * TowardsDino flips on every Tree collision. Together with Is_ToFixAngle, it picks both the look
 * target and whether the animal steps forward or back. Die plays the death clip and stops all of
 * Update's work.
 */
using UnityEngine;

public class RoamAnim1 : MonoBehaviour
{
    public GameObject Animal1;
    public float Animal1Speed;
    public GameObject Dinos;
    float DistanceBt;
    float SpeedToLook;
    public int DistanceToFind;
    public bool TowardsDino;
    public bool Is_ToFixAngle;
    public bool Is_Died;
    public bool Is_Hunt;

    void Start()
    {
        // Only the first object tagged Dino found at start is tracked; later distance and look
        // checks all use it.
        Dinos = GameObject.FindWithTag("Dino").gameObject;
        Is_Died = false;
        if (gameObject.GetComponent<AudioSource>() != null)
        {
            gameObject.GetComponent<AudioSource>().loop = true;
        }
    }

    void Update()
    {
        if (!Is_Died)
        {
            FindDist();
            if (DistanceBt <= DistanceToFind)
            {
                LookingToDino();
                // Each flag pair picks MoveBack or MoveForward.
                if (TowardsDino && !Is_ToFixAngle)
                {
                    // Across the four cases, the animal steps forward exactly when Is_ToFixAngle
                    // is set.
                    MoveBack();
                }
                else if (Is_ToFixAngle && TowardsDino)
                {
                    MoveForward();
                }
                else if (!TowardsDino && Is_ToFixAngle)
                {
                    MoveForward();
                }
                else
                {
                    MoveBack();
                }
                // Hunting sets the speed to 5 and plays the run clip; walking keeps the inspector
                // speed.
                if (Is_Hunt)
                {
                    if (SpeedToLook <= 2)
                    {
                        SpeedToLook += 0.01f;
                    }
                    Animal1.GetComponent<Animation>().CrossFade("RunNew");
                    Animal1Speed = 5;
                }
                else
                {
                    if (SpeedToLook <= 2)
                    {
                        SpeedToLook += 0.01f;
                    }
                    Animal1.GetComponent<Animation>().CrossFade("WalkNew");
                }

                // With the branch above, this adds up to 0.02 per frame while SpeedToLook is at
                // most 2; the out-of-range branch removes 0.01 per frame. Steps are per frame, not
                // per second.
                if (SpeedToLook <= 2)
                {
                    SpeedToLook += 0.01f;
                }
            }
            else
            {
                if (SpeedToLook > 0)
                {
                    SpeedToLook -= 0.01f;
                }
            }
        }
    }
    void MoveBack()
    {
        Animal1.transform.Translate(Vector3.back * Time.deltaTime * (Animal1Speed));
    }
    void MoveForward()
    {
        Animal1.transform.Translate(Vector3.forward * Time.deltaTime * (Animal1Speed));
    }
    void FindDist()
    {
        DistanceBt = Vector3.Distance(Animal1.transform.position, Dinos.gameObject.transform.position);
    }
    void LookingToDino()
    {
        if (TowardsDino && !Is_ToFixAngle)
        {
            // The first three cases turn this script's own transform toward a point that mixes
            // both positions: SpeedToLook 1, animal at (10,0,0) and dino at (4,0,0) give (6,0,0).
            // Only the last case turns Animal1 straight at the dino.
            transform.LookAt((SpeedToLook) * Animal1.transform.position - Dinos.transform.position);
        }
        else if (TowardsDino && Is_ToFixAngle)
        {
            transform.LookAt((SpeedToLook) * Animal1.transform.position + Dinos.transform.position);
        }
        else if (!TowardsDino && Is_ToFixAngle)
        {
            transform.LookAt((SpeedToLook) * Animal1.transform.position - Dinos.transform.position);
        }
        else
        {
            Animal1.transform.LookAt(Dinos.transform);
        }
    }

    void OnCollisionEnter(Collision Obj)
    {
        if (Obj.gameObject.tag == "Tree")
        {
            if (TowardsDino)
            {
                TowardsDino = false;
            }
            else
            {
                TowardsDino = true;
            }
        }
    }
    public void Die()
    {
        print("reached");
        Animal1.GetComponent<Animation>().Play("DieNew");
        // Set after the clip starts; from then on Update skips distance, movement and animation.
        Is_Died = true;
    }
}
