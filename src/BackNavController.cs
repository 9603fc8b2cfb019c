/*
 * Keeps a stack of open pop-up pages and closes them one at a time on the Escape key. Pages are
 * tracked twice: as GameObjects in Totalobjs, added through Checklist, and as names joined by '_'
 * in pageNavigationStr, newest last. BackNavigationCheck takes the last name, Trimstring cuts it
 * from the string, and Removelist sends backClose to the matching objects. When no names are left,
 * it loads a scene chosen by the current one. The lists and the tint overlay are static, so the
 * static methods need an instance only to start coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class BackNavController : MonoBehaviour {
    public delegate void backFunction();
    public static event backFunction backfunctionEvent;
    public static string pageNavigationStr = "";
    public static List<GameObject> Totalobjs = new List<GameObject>();

    public static BackNavController _instance;

    public GameObject tintImage;

     public static GameObject tintImageStatic;

    /// <summary>
    /// Returns the cached instance if there is one. Otherwise it uses one found in the scene, and
    /// failing that it creates a new GameObject carrying this component and a DontDestroy
    /// component.
    /// </summary>
    public static BackNavController Instance {
        get {
            if (!_instance) {

                _instance = FindObjectOfType<BackNavController>();
                    
                if (!_instance) {

                    _instance = new GameObject ().AddComponent<BackNavController> ();
                    _instance.gameObject.AddComponent<DontDestroy>();
                }
            }

            return _instance;
        }
    }
    void Awake ()
    {
         // Overwrites whatever Instance cached, so the last BackNavController to wake is the one
         // used to run coroutines.
         _instance = this;

         // Without an assigned tintImage, the static overlay keeps its previous value.
         if(tintImage)
         {
             tintImageStatic = tintImage;
         }
       
    }
		
   void Update () {
        // Unity reports the Android back button as Escape, so both the key and the button reach
        // BackNavigationCheck.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if(backfunctionEvent!=null)
            {
               
            }
            BackNavigationCheck ();
    	}        
    }

    /// <summary>
    /// Appends a newly opened page, shows the overlay and tells every older page to close, so only
    /// the newest stays open.
    /// </summary>
    public void Checklist(GameObject obj)
    {
        Totalobjs.Add(obj);
        showTint();
         Closeprevious();
    }
    public static void showTint()
    {
        if(tintImageStatic)
        {
            tintImageStatic.SetActive(true);
        }
    }
    public  static void hideTint()
    {
        if(tintImageStatic)
        {
            tintImageStatic.SetActive(false);
        }
    }

     /// <summary>
     /// Activates every listed object whose name matches; objects not in Totalobjs are not touched.
     /// </summary>
     static void Showobjects(string objecttoshow)
    {
        if(Totalobjs.Count>0)
        {
            for(int i=0; i<Totalobjs.Count;i++)
            {
                if(Totalobjs[i].name==objecttoshow)
                {
                    Totalobjs[i].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Sends backClose to every object with the given name, then removes it from the list. After
    /// RemoveAt the loop looks at index i again, where the next element now stands.
    /// </summary>
    static void Removelist(string nameofobj)
    {
        if(Totalobjs.Count>0)
        {
            for(int i=0; i<Totalobjs.Count;i++)
            {
                if(Totalobjs[i].name==nameofobj)
                {
                    Totalobjs[i].SendMessage("backClose",SendMessageOptions.DontRequireReceiver);

                    Totalobjs.RemoveAt(i--);
                    // Hides the overlay after each removal, even if other pages are still listed.
                    hideTint();
                }
            }
        }
    }
   
    /// <summary>
    /// Static state outlives a scene load, so the string and the list are cleared here. Otherwise
    /// they would still hold names and objects from the scene just left.
    /// </summary>
    void OnLevelWasLoaded()
    {
        pageNavigationStr="";
        Totalobjs.Clear();
    }

    /// <summary>
    /// Removes a name from the '_' separated navigation string, then closes the page. Example:
    /// "Store_Settings" with "Settings" becomes "Store", found at index 6, which drops the '_'
    /// before it. Only a whole name between separators matches, so a name contained in an earlier
    /// name is not taken for it.
    /// </summary>
    public static void Trimstring(string Nameofsubstring)
    {
         
       char[] delimiter= {'_'};

       int findIndex = ("_" + pageNavigationStr + "_").IndexOf("_" + Nameofsubstring + "_"); 

       string [] Objectarray =pageNavigationStr.Split(delimiter);
      
      
       int positionValue=0;

       // Keeps the last index whose part equals the name; only that part's length is used, which
       // is the length of Nameofsubstring.
       for(int i=0; i <Objectarray.Length;i++)
       {
           if(Objectarray[i]==Nameofsubstring)
           {
              
               positionValue=i;
              
           }
       }



       // If the name is absent, findIndex is -1 and Remove throws.
       string trim_End = pageNavigationStr.Remove(findIndex, Objectarray[positionValue].Length);

       if(findIndex>0 && trim_End[findIndex-1]=='_')
       {
           trim_End = trim_End.Remove(findIndex-1, 1);
       }


       pageNavigationStr = trim_End; 
	  
      Removelist(Objectarray[positionValue]);
      // Static methods cannot start coroutines, so the call goes through _instance, which must be
      // set by then.
      _instance.StartCoroutine(Checklevelstatus(Nameofsubstring));
         
        
    }

    /// <summary>
    /// Waits 0.5 s, then loads LevelSelection only if the closed page was LevelFailNew or
    /// LevelComNew.
    /// </summary>
    static IEnumerator Checklevelstatus(string stringname)
    {
       yield return new WaitForSeconds(0.5f);
        if(stringname=="LevelFailNew"||stringname=="LevelComNew")
        {
            Application.LoadLevelAsync("LevelSelection");
        }



    }

    /// <summary>
    /// After 0.5 s, sends backClose to the entry at index i when the list is not empty.
    /// </summary>
    static IEnumerator Checklevelfail(int i)
    {
        yield return new WaitForSeconds(0.5f);
        if(Totalobjs.Count>0)
        {
             Totalobjs[i].SendMessage("backClose",SendMessageOptions.DontRequireReceiver);
        }
       
    }

    /// <summary>
    /// Delays Showobjects by delayvalue seconds, 0.5 s by default.
    /// </summary>
    static IEnumerator Showobjectsnow(string stringname , float delayvalue = 0.5f)
    {
        yield return new WaitForSeconds(delayvalue);
        Showobjects(stringname);
    }

   public static void BackNavigationCheck ()
    {
             

            Debug.Log(" Closing.. pageNavigationStr "+pageNavigationStr);

       

            // Splitting a non-empty string always gives at least one part, so the last part, the
            // newest page, is closed. For example, "Store_Settings" closes Settings.
            if(pageNavigationStr.Length>0)
            {
                char[] delimiter= {'_'};
 
                string [] Objectarray =pageNavigationStr.Split(delimiter);

                if(Objectarray.Length>0)
                {
                    Trimstring( Objectarray[Objectarray.Length-1]);
                }

                


            }    
            else 
            {
                Debug.Log("In back final");
                // With no page open, back steps out by scene: LevelSelection goes to menu, InGame
                // goes to LevelSelection, and any other scene does nothing.
                if(Application.loadedLevelName =="LevelSelection")
                {
                    Loading.Instance.LoadLevel("menu",true);

                }
                else if(Application.loadedLevelName =="InGame")
                {
                    Loading.Instance.LoadLevel("LevelSelection",true);
                }
               
            }
            
            Debug.Log(" After Closing.. pageNavigationStr "+pageNavigationStr);
    }
    
    /// <summary>
    /// Sends Close(false) upwards from every entry except the last. With three entries, indexes 0
    /// and 1 are told to close; with one entry or none, nothing happens.
    /// </summary>
    public static void Closeprevious()
    {
         if(Totalobjs.Count<=1)
         {
             return;
         }


           for(int i=0; i<Totalobjs.Count;i++)
           {
               if(i<Totalobjs.Count-1)
               {
                  Totalobjs[i].SendMessageUpwards("Close",false, SendMessageOptions.DontRequireReceiver);
               }
              
          }
       
    }
}
