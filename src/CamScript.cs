/*
 * Cycles a camera rig through four preset poses. Each left click inside Btn_Cam, while its alpha
 * is at least 0.5, advances CamCount 1, 2, 3, 4 and back to 1, and every frame Update eases
 * Target's local position and rotation toward the matching CamAtPos object. Because the lerp
 * factor is recomputed each frame, Target never snaps but closes a share of the remaining gap per
 * frame.
 */
using UnityEngine;


public class CamScript : MonoBehaviour {
	public GUITexture Btn_Cam;
	public GameObject Target;
	/// <summary>
	/// Selects the active pose, 1 to 4; Start sets it to 1.
	/// </summary>
	private int CamCount;
	public GameObject CamAtPos1;
		public GameObject CamAtPos2;
		public GameObject CamAtPos3;
		public GameObject CamAtPos4;
		
	// Use this for initialization
	void Start () {
		
		CamCount=1;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			ButtonEventDown(Input.mousePosition);
		}
		
	    if(CamCount == 1)
		{
			// At 60 fps the factor is about 0.033, so roughly 3.3% of the remaining distance is
			// covered this frame.
			Target.transform.localPosition 	   = 	 Vector3.Lerp(Target.transform.localPosition, 	 CamAtPos1.transform.localPosition, 	Time.deltaTime * 2f);
			Target.transform.localRotation  =	 Quaternion.Lerp(Target.transform.localRotation, CamAtPos1.transform.localRotation,	Time.deltaTime * 2f);
		}
		else if (CamCount == 2) 
		{
			Target.transform.localPosition 	   = 	 Vector3.Lerp(Target.transform.localPosition, 	 CamAtPos2.transform.localPosition, 	Time.deltaTime * 2f);
			Target.transform.localRotation  =	 Quaternion.Lerp(Target.transform.localRotation, CamAtPos2.transform.localRotation,	Time.deltaTime * 2f);
		}
		else if (CamCount == 3) 
		{
			Target.transform.localPosition 	   = 	 Vector3.Lerp(Target.transform.localPosition, 	 CamAtPos3.transform.localPosition, 	Time.deltaTime * 2f);
			Target.transform.localRotation  =	 Quaternion.Lerp(Target.transform.localRotation, CamAtPos3.transform.localRotation,	Time.deltaTime * 2f);
		}
		else if (CamCount == 4) 
		{
			Target.transform.localPosition 	   = 	 Vector3.Lerp(Target.transform.localPosition, 	 CamAtPos4.transform.localPosition, 	Time.deltaTime * 2f);
			Target.transform.localRotation  =	 Quaternion.Lerp(Target.transform.localRotation, CamAtPos4.transform.localRotation,	Time.deltaTime * 2f);
		}
	}
	
	void ButtonEventDown(Vector3 Pos)
	{
		if(Btn_Cam.GetScreenRect().Contains(Pos))
		{
			if(Btn_Cam.GetComponent<GUITexture>().color.a>=0.5 )
			{
				// Values 1 to 3 step up by one; 4 wraps back to 1.
				if(CamCount<=3)
				{
					CamCount=CamCount+1;
				}
				else
				{
					CamCount=1;
				}
			}
		}
	}
	
	void CamMove()
	{
		
	}
	
	
}
