using UnityEngine;
using System;

[ExecuteInEditMode()]
public class FPSHUD : MonoBehaviour
{
 public float updateInterval = 0.5F;
 
 private float accum   = 0; // FPS accumulated over the interval
 private int   frames  = 0; // Frames drawn over the interval
 private float timeleft = 0; // Left time for current interval
 
 void Awake ()
 {
  useGUILayout = false;
 }

 void Start()
 {
  // Without a GUIText there is nothing to write to, so the script turns itself off.
  if( !GetComponent<GUIText>() )
  {
   enabled = false;
   return;
  }
  timeleft = updateInterval;
 }

 void Update()
 {
  timeleft -= Time.deltaTime;
  // Adds each frame's rate: frames of 0.02 s and 0.04 s at time scale 1 add 50 and 25, which
  // averages to 37.50 FPS.
  accum += Time.timeScale/Time.deltaTime;
  ++frames;
  
  // Interval ended - update GUI text
  if( timeleft <= 0.0 )
  {
   float fps = accum/frames;
   GetComponent<GUIText>().text = System.String.Format("{0:F2} FPS",fps);
   
   // Red below 10, yellow from 10 to under 30, green from 30 up.
   if(fps < 10)
   {
    GetComponent<GUIText>().material.color = Color.red;
   }
   else
   {
    if(fps < 30)
    {
     GetComponent<GUIText>().material.color = Color.yellow;
    }
    else
    {
     GetComponent<GUIText>().material.color = Color.green;
    }
   }

   timeleft = updateInterval;
   accum = 0;
   frames = 0;
  }
 }

} // class FPSHUD
