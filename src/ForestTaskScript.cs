/*
 * Builds and shows the forest-level mission list. Start reads the unlocked level, scales the
 * legacy GUIText fonts and calls AssignTask, which sets count from the level and runs Check. Check
 * picks animal indices 0–9 into nos, sets each matching Count_ target, adds it to TargetCount and
 * fills the matching UI slot in tasks. It then sets the level timer on GameTimerHandler from
 * TargetCount. Later, ShowTask rewrites each slot as progress read from DinoCollider_F against
 * those targets, and TaskOut hides the legacy panel. The indices in nos, the Count_ fields and
 * taskimg all use the same animal numbering.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ForestTaskScript : MonoBehaviour
{
    public static ForestTaskScript myScript;
    public GUITexture PanelTask;
    public GUITexture Ttl_missions;
    public GUITexture BlackPng;
    public int CurrentLevel;
    public int Count_Stag;
    public int Count_Zebra;
    public int Count_Tree;
    public int Count_Sheep;
    public int Count_Prasaaurolophs;
    public int Count_Ankylosaurus;
    public int Count_Stegosaurus;
    public int Count_Apatosaurus;
    public int Count_Bear;
    public int Count_Cow;

     
    public GUITexture Tex_Stag;
    public GUITexture Tex_Zebra;
    public GUITexture Tex_Tree;
    public GUITexture Tex_Sheep;
    public GUITexture Tex_Prasaaurolophs;
    public GUITexture Tex_Ankylosaurus;
    public GUITexture Tex_Stegosaurus;
    public GUITexture Tex_Apatosaurus;
    public GUITexture Tex_Bear;
    public GUITexture Tex_Cow;


    public GUIText Text_Stag;
    public GUIText Text_Zebra;
    public GUIText Text_Tree;
    public GUIText Text_Sheep;
    public GUIText Text_Prasaaurolophs;
    public GUIText Text_Ankylosaurus;
    public GUIText Text_Stegosaurus;
    public GUIText Text_Apatosaurus;
    public GUIText Text_Bear;
    public GUIText Text_Cow;

    public int LevelTime;
    public int TargetCount;
    public int TargetCountDone;
    public GameObject clonehandler;
    public GameObject testobj;
    public GameObject[] tasks;
    /// <summary>
    /// Holds the animal index of each shown task in slot order, so nos[i] belongs to tasks[i];
    /// Awake clears it before Start fills it.
    /// </summary>
    public List<int> nos;
    public Sprite[] taskimg;
    int animalno;
    /// <summary>
    /// Number of extra tasks beyond the first: Check loops count + 1 times.
    /// </summary>
    public int count =0;
    public int level = 1;
    void Awake()
    {
        myScript = this;
        nos.Clear();
    }
    void Check()
    {
        // The bound re-reads count on each pass. A repeated k adds nothing and is not retried, so
        // there can be fewer than count + 1 tasks.
        for (int i = 0; i < count + 1; i++)
        {
            if(level<5)
            {
                // Levels below 5 force a single pass, whatever AssignTask set.
                count = 0;
            }
            int k = Random.Range(0, 10);
            // Once there are more tasks than count allows, Check returns before the timer block,
            // so LevelTime stays as AssignTask set it.
            if (nos.Count > count)
            {
                return;
            }
            if (!nos.Contains(k))
            {
                nos.Add(k);
                print("no" + k);
                // Integer Random.Range leaves out its upper bound, so this is always 1 unless one
                // of the level branches below replaces it.
                int number = Random.Range(1, 2);
                // Levels 1 to 5 ignore k and replace nos with one fixed animal and count: level 1
                // gives one of animal 5, level 3 gives two of animal 0.
                if(level==1)
                {
                    number = 1;
                    animalno = 5;
                    nos.Clear();
                    nos.Add(animalno);
                    print("reached");
                }
                if (level == 2)
                {
                    number = 2;
                    animalno = 2;
                    nos.Clear();
                    nos.Add(animalno);
                    print("reached");
                }
                if (level == 3)
                {
                    number = 2;
                    animalno = 0;
                    nos.Clear();
                    nos.Add(animalno);
                }
                if (level == 4)
                {
                    number = 2;
                    animalno = 1;
                    nos.Clear();
                    nos.Add(animalno);
                }
                if (level== 5)
                {
                    number = 2;
                    animalno = 4;
                    nos.Clear();
                    nos.Add(animalno);
                }
                if (level>5&&level<20)
                {
                    // Levels 6–19 ask for 1 or 2 of the random animal; from level 20 up, 1 to 4.
                    number = Random.Range(1, 3);
                    animalno = k;
                    print("reached");
                }
                if (level >= 20)
                {
                    number = Random.Range(1, 5);
                    animalno = k;
                }


                // Each index overwrites its own target field and adds to TargetCount. TargetCount
                // is not reset here, so it sums across all passes.
                if (animalno == 0)
                {
                    Count_Stag = number;
                    TargetCount = TargetCount + number;
                }
                if (animalno == 1)
                { Count_Zebra = number; TargetCount = TargetCount + number; }
                if (animalno == 2)
                { Count_Tree = number;TargetCount = TargetCount + number; }
                if (animalno == 3)
                { Count_Sheep = number; TargetCount = TargetCount + number; }
                if (animalno == 4)
                { Count_Prasaaurolophs = number; TargetCount = TargetCount + number; }
                if (animalno == 5)
                { Count_Ankylosaurus = number; TargetCount = TargetCount + number; }
                if (animalno == 6)
                { Count_Stegosaurus = number; TargetCount = TargetCount + number; }
                if (animalno == 7)
                { Count_Apatosaurus = number; TargetCount = TargetCount + number; }
                if (animalno == 8)
                { Count_Bear = number; TargetCount = TargetCount + number; }
                if (animalno == 9)
                { Count_Cow = number; TargetCount = TargetCount + number; }

                


                // nos.Count - 1 is the slot of the entry just added; the image is sized to the
                // sprite's own rect.
                tasks[nos.Count - 1].gameObject.SetActive(true);
                tasks[nos.Count - 1].GetComponent<Image>().sprite = taskimg[animalno];
                tasks[nos.Count - 1].GetComponent<RectTransform>().sizeDelta = new Vector2(taskimg[animalno].rect.width, taskimg[animalno].rect.height);
                // Index 2 is the tree target, so its text says trees instead of animals.
                if (animalno != 2)
                {
                    tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = "Kill " + number.ToString() + " animals";
                }
                else
                {
                    tasks[nos.Count - 1].transform.GetChild(0).gameObject.GetComponent<Text>().text = "Destroy " + number.ToString() + " trees";
                }
            }

        }
        // Timer from the total number of targets: 1 gives 60, 2 gives 90, 3 or 4 give 120, and
        // more give 45 each, so 5 targets give 225. Both level ranges use the same table.
        if (level >= 6)
        {
            if(TargetCount==1)
            {
                LevelTime = 60;
                GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
            }
            else if (TargetCount == 2)
            {
                LevelTime=90;
                GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
            }
            else if (TargetCount == 3 || TargetCount == 4)
            {
                LevelTime = 120;
                GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
            }
            else
            {
                LevelTime = TargetCount*45;
                GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
            }
        }
        else
        {
            if (TargetCount == 1)
            {
                LevelTime = 60;
                GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
            }
            else if (TargetCount == 2)
            {
                LevelTime = 90;
                GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
            }
            else if (TargetCount == 3 || TargetCount == 4)
            {
                LevelTime = 120;
                GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
            }
            else
            {
                LevelTime = TargetCount * 45;
                GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
            }
        }

    }
    void Start()
    {
        level = PlayerProgress.gameData.forestUnlockedLevels;
        CurrentLevel = level;
        print("CurrentLevel" + CurrentLevel);
        // Integer division: a screen 1500 pixels wide gives a font size of 20.
        Text_Stag.fontSize = Screen.width / 75;
        Text_Zebra.fontSize = Screen.width / 75;
        Text_Tree.fontSize = Screen.width / 75;
        Text_Sheep.fontSize = Screen.width / 75;
        Text_Prasaaurolophs.fontSize = Screen.width / 75;
        Text_Ankylosaurus.fontSize = Screen.width / 75;
        Text_Stegosaurus.fontSize = Screen.width / 75;
        Text_Apatosaurus.fontSize = Screen.width / 75;
        Text_Bear.fontSize = Screen.width / 75;
        Text_Cow.fontSize = Screen.width / 75;
        TaskIn();
    }
    // Update is called once per frame
    void Update()
    {
        // Keeps clonehandler's local x between -800 and 200, leaving y and z unchanged.
        if (clonehandler.transform.localPosition.x >= 200f)
        {
            clonehandler.transform.localPosition = new Vector3(200f, clonehandler.transform.localPosition.y, clonehandler.transform.localPosition.z);
        }
        if (clonehandler.transform.localPosition.x <= -800f)
        {
            clonehandler.transform.localPosition = new Vector3(-800f, clonehandler.transform.localPosition.y, clonehandler.transform.localPosition.z);
        }
    }
    public void TaskIn()
    {
        AssignTask();
    }
    public void TaskOut()
    {
        print("task out");
        // An alpha of zero hides each legacy GUITexture while keeping its grey tint.
        Tex_Stag.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        Tex_Zebra.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        Tex_Tree.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        Tex_Sheep.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        Tex_Prasaaurolophs.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        Tex_Ankylosaurus.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        Tex_Stegosaurus.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        Tex_Apatosaurus.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        Tex_Bear.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        Tex_Cow.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
        // Legacy GUIText is placed in 0–1 viewport coordinates, so 1.5 moves each label off
        // screen.
        Text_Stag.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        Text_Zebra.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        Text_Tree.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        Text_Sheep.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        Text_Prasaaurolophs.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        Text_Ankylosaurus.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        Text_Stegosaurus.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        Text_Apatosaurus.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        Text_Bear.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        Text_Cow.transform.position = new Vector3(1.5f, 1.5f, 1.5f);
        Ttl_missions.gameObject.SetActive(false);
        PanelTask.gameObject.SetActive(false);
        BlackPng.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);

    }
    void AssignTask()
    {
         // Integer division: level 25 gives 2, and any level under 10 gives 0.
         count = level / 10;

        print(count);



        print("level" + level);

        
            
       
        if(count==0)
        {
            // Check can overwrite this from its own TargetCount table unless it returns early.
            LevelTime = 60;
            GameTimerHandler.myScript.mf_LevelCompleteTimer = LevelTime;
            if (level <= 5)
            {
                count = 0;
                Check();
            }
            else
            {
                // Random.Range(1, 2) is always 1, so levels 6–9 get two passes.
                count = Random.Range(1, 2);
                Check(); 
            }
        }
        else if(count>0)
        {
            
            // Later checks override earlier ones, so level 35 ends with 1 to 6; the upper bounds
            // are exclusive.
            if(level<7)
            {
                count = Random.Range(1, 3);
            }
            if(level>=7&&level<=20)
            {
                count = Random.Range(1, 4);
            }
            if (level > 20)
            {
                count = Random.Range(1, 5);
            }
            if (level >30)
            {
                count = Random.Range(1, 7);
            }
            Check();
        }
        else
        {
            // Reached only when count is negative, which needs a negative level.
            print("This is Assign Task");
        }
    }
    public void ShowTask()
    {
        // Walks nos and tasks in step; each label becomes progress/target, for example 1/2.
        for (int i = 0; i < nos.Count; i++)
        {
            animalno = nos[i];

            if (animalno == 0)
            {
                tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = DinoCollider_F.myScript.Count_Stag + "/" + Count_Stag;
            }
            if (animalno == 1)
            {
                tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = DinoCollider_F.myScript.Count_Zebra + "/" + Count_Zebra;
            }
            if (animalno == 2)
            {

                tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = DinoCollider_F.myScript.Count_Tree + "/" + Count_Tree;
            }
            if (animalno == 3)
            {
                tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = DinoCollider_F.myScript.Count_Sheep + "/" + Count_Sheep;
            }
            if (animalno == 4)
            {
                tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = DinoCollider_F.myScript.Count_Prasaaurolophs + "/" + Count_Prasaaurolophs;
            }
            if (animalno == 5)
            {
                tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = DinoCollider_F.myScript.Count_Ankylosaurus + "/" + Count_Ankylosaurus;
            }
            if (animalno == 6)
            {
                tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = DinoCollider_F.myScript.Count_Stegosaurus + "/" + Count_Stegosaurus;
            }
            if (animalno == 7)
            {
                tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = DinoCollider_F.myScript.Count_Apatosaurus + "/" + Count_Apatosaurus;
            }
            if (animalno == 8)
            {
                tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = DinoCollider_F.myScript.Count_Bear + "/" + Count_Bear;
            }
            if (animalno == 9)
            {
                tasks[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = DinoCollider_F.myScript.Count_Cow + "/" + Count_Cow;
            }


        }

    }
}
