/*
 * Sends TargetObj along a path built with iTween from the child transforms of PathParent. Start
 * gathers the children, LoadToArray copies them into Path1 after 0.1 s, and Move starts the tween
 * a further 0.2 s later. Update then keeps writing Speed into the running iTween's time.
 */
using System.Collections.Generic;

using UnityEngine;


public class CharMovement : MonoBehaviour {
	
	public static CharMovement myScript;
	//Path 1
	public GameObject PathParent;
	public List<Component> Path_Points1;
	public Transform[] Path1;
	public float TimeToTravel;	
	//
	public GameObject TargetObj;
	public float Speed;
	public bool Loop;
	public string LoopType;
	
	// Use this for initialization
	void Awake () 
	{
		myScript = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		//Path 1
		Path_Points1 = new List<Component> (this.PathParent.GetComponentsInChildren (typeof(Transform)));
		
		Invoke("LoadToArray",0.1f);
		
		if(Loop)
		{
			LoopType = "loop";
		}
		else
		{
			LoopType = "false";
		}
	}
	void LoadToArray()
	{
		//Path 1
		for (int i=1;i < Path_Points1.Count;i++) {
			// Index 0 of GetComponentsInChildren is PathParent's own Transform, so it is skipped
			// and each child shifts down one slot; Path1 must already hold at least Count - 1
			// entries.
			this.Path1 [i - 1] = Path_Points1 [i].transform;
		}
		
		Invoke("Move",0.2f);
	}
	
	void Move()
	{
		iTween.MoveTo(TargetObj.gameObject, iTween.Hash("path", Path1, "easetype", iTween.EaseType.linear, "time", TimeToTravel,"loopType", LoopType, "orienttopath", true, "lookahead", .005,"lookTime", .005));
		// Speed is read back from the iTween component on TargetObj.
		Speed=TargetObj.gameObject.GetComponent<iTween>().time;
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if( Speed!=0)
		{
			if(TargetObj.gameObject.GetComponent<iTween>()!=null)
			{
				TargetObj.gameObject.GetComponent<iTween>().time=Speed;
			}
		}
	}
}
