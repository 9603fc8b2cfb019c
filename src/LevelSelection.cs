/*
 * Drives the level-select screen: a row of reused slides the player swipes or steps through, a
 * play button that shows whether the selected level is unlocked, and the saved unlock status of 24
 * levels. Statuses are an int array stored under LevelStats, where 1 means unlocked, and level 0
 * is always forced open. Each step moves targetPos by 8 units, and the slide container eases
 * toward it every frame. Meanwhile slideIndex cycles through the slides, so a few objects serve
 * every level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
		public static LevelSelection Instance;
		public GameObject settingsBtn;
        public GameObject StoreBtn;
        public GameObject levelNo;
        public int totalSlides;
        public SpriteRenderer blackPatch;
		public GameObject slideContainer;
		public GameObject PlayBtn;
		public LevelObject[] levelSlides;
		/// <summary>
		/// Static so that other classes can read it; the static unlock methods load it again from
		/// PlayerPrefsX before writing.
		/// </summary>
		public static int[] unlockLvlStatus;
		Vector3 distaceDragged=Vector3.zero;
		Vector3 initPosition=Vector3.zero;
		int slideIndex=0;
		public static int SelectedLevel=0;
		Vector3 initPlayScale=Vector3.zero;
		public Sprite lockTexture;
		public Sprite unlockTexture;
		public Text levelName;
        bool onPress = false;
    private static int totalLevels=24;

    void Awake ()
		{
				Instance = this;
                Color c=   Color.HSVToRGB(86f/255, 86f/255, 86f/255);
                c.a=0.9f;
                blackPatch.color=c;
                // The patch starts at alpha 0.9 and fades to 0 over 2 s.
                iTween.FadeTo(blackPatch.gameObject,iTween.Hash("a",0,"time",2));

				initPlayScale = PlayBtn.transform.localScale;

				GetUnlockStatus ();

   iTween.ScaleFrom(StoreBtn,iTween.Hash("scale",Vector3.zero,"time",0.5f,"delay",1f));
                iTween.ScaleFrom(settingsBtn,iTween.Hash("scale",Vector3.zero,"isLocal",true,"time",0.5f,"delay",1f));
            iTween.ScaleFrom(levelNo,iTween.Hash("scale",Vector3.zero,"time",0.5f,"delay",1.5f));
				
		}

		void GetUnlockStatus ()
		{

                // Missing entries default to 0, meaning locked, for 24 levels. Level 0 is then
                // forced open and the array is saved back.
                unlockLvlStatus = PlayerPrefsX.GetIntArray("LevelStats", 0,totalLevels);
				unlockLvlStatus [0] = 1;
                PlayerPrefsX.SetIntArray("LevelStats", unlockLvlStatus);

        }

		void Start ()
		{
				
				levelSlides = slideContainer.transform.GetComponentsInChildren<LevelObject> ();
				// Holds the last slide index, the point where slideIndex wraps.
				totalSlides = levelSlides.Length-1;
				ShowPlayBtn ();


			// The loop keeps the last match, so the highest unlocked level is selected: statuses
			// 1,1,0 select index 1.
			for(int i =0;i<unlockLvlStatus.Length;i++)
			{
				if(unlockLvlStatus[i]==1)
				{
					Debug.Log("--Change Selected Lvel To== "+i);
					SelectedLevel = i;
				}
			}
			


				GotoLevel(SelectedLevel);
				
		}
        public static void UnlockAllLevels()
        {
            unlockLvlStatus = PlayerPrefsX.GetIntArray("LevelStats", 0, totalLevels);
            for (int a = 0; a < totalLevels; a++)
            {
                unlockLvlStatus[a]=1;
                
            }
            PlayerPrefsX.SetIntArray("LevelStats", unlockLvlStatus);
        }
        
        /// <summary>
        /// Unlocks the level after SelectedLevel and moves SelectedLevel to it, clamped at the
        /// array end, so after the last level it stays 23.
        /// </summary>
        public static void UnlockNextLevel ()
		{
                unlockLvlStatus = PlayerPrefsX.GetIntArray("LevelStats", 0, totalLevels);
                if (SelectedLevel + 1 < unlockLvlStatus.Length)
                {
                    unlockLvlStatus[SelectedLevel+1] = 1;
                    SelectedLevel++;
                }
                  PlayerPrefsX.SetIntArray("LevelStats", unlockLvlStatus);


            }


		void Update ()
        {
            if(Input.GetMouseButtonDown(0))
			{
                onPress=true;
			    initPosition = Input.mousePosition;
            }

            if(Input.GetMouseButton(0)&& onPress)
			{
			    distaceDragged = Input.mousePosition - initPosition;
            }

		if (Input.GetMouseButtonUp (0)) {

            // A release after more than 100 pixels of horizontal drag counts as a swipe: dragging
            // left goes forward and dragging right goes back.
            if (distaceDragged.x < -100f)
            {
                NextLevel();
            }
            else if (distaceDragged.x > 100f)
            {
                PrevLevel();
            }

            onPress=false;

            distaceDragged = Vector3.zero;
        }

     // Moving a share of Time.deltaTime*5 of the remaining gap each frame eases the container in
     // without a fixed end time.
     slideContainer.transform.position = Vector3.Lerp(slideContainer.transform.position,targetPos, Time.deltaTime*5);
		}


		public void NextLevel ()
		{
			// Clamps at the last of the 24 levels.
			if(SelectedLevel >= totalLevels-1)
			{
                SelectedLevel = totalLevels-1;
                return;
            }
            SelectedLevel++;

            if(slideIndex>=totalSlides){ slideIndex =0; } else {slideIndex++;}

            targetPos -= Vector3.right * 8;
			
			// The slide is placed at minus targetPos inside the container, so it sits where the
			// container is heading. After two steps, targetPos is (-16,0,0) and the slide goes to
			// local (16,0,0).
			levelSlides[slideIndex].transform.localPosition = targetPos*-1;
			levelSlides[slideIndex].Show ();
                ShowPlayBtn ();
              

            }

	Vector3 targetPos=Vector3.zero;

		public void PrevLevel ()
		{

			if(SelectedLevel <= 0)
			{
				SelectedLevel =0;
				return;
			}
			// Going back from slide 0 wraps to the last slide.
			if(slideIndex<=0){ slideIndex = levelSlides.Length-1;
					SelectedLevel--;}

					else{slideIndex--;
					SelectedLevel--;}

			targetPos += Vector3.right * 8;
			
			levelSlides[slideIndex].transform.localPosition = targetPos*-1;
			levelSlides[slideIndex].Show ();

                ShowPlayBtn ();
             

            }

		void GotoLevel (int lvlNumber)
		{

			// Stepping slideIndex lvlNumber times with wrap-around gives lvlNumber modulo the
			// slide count: with 3 slides, level 4 lands on slide 1.
			for(int i =0;i<lvlNumber;i++)
			{

				
			if(slideIndex>=totalSlides){ slideIndex =0; }
				
				
				else {slideIndex++;}
				
			}
			
			targetPos += Vector3.right *(8*lvlNumber);
			
			levelSlides[slideIndex].transform.localPosition = targetPos*-1;
			levelSlides[slideIndex].Show ();

                ShowPlayBtn ();
              

            }

      
		private void ShowPlayBtn ()
		{


				iTween.Stop (PlayBtn);
				PlayBtn.transform.localScale = initPlayScale;
				iTween.ScaleFrom (PlayBtn, iTween.Hash ("scale", Vector3.zero, "time", 1, "delay", 0.5f));
                // Tells LevelsManager which level is current before the lock sprite and the
                // one-based label are set.
                LevelsManager.currentLevel = SelectedLevel;
				if (unlockLvlStatus [SelectedLevel] == 1) 
                {

						PlayBtn.GetComponent<SpriteRenderer> ().sprite = unlockTexture;
				
                } 
                else 
                {

						PlayBtn.GetComponent<SpriteRenderer> ().sprite = lockTexture;
				}

				levelName.text = "Level " + (SelectedLevel + 1);


		}

	public void ShowSettings()
	{
		
		SettingsPage.obj.gameObject.SetActive(true);
		
	}
	
	public void ShowStore()
	{
	     StorePage.obj.gameObject.SetActive(true);
	}
}
