/*
 * Runs one timed drift race: a countdown, a per-drift score that grows while the car drifts and is
 * banked with a tier multiplier when the drift ends, a randomly growing rival score, lap counting
 * through checkpoint flags, and the coin payout saved to PlayerPrefs. Update drives the countdown
 * and drift state each frame, while methods queued with Invoke handle the rival ticks, drift
 * display, resets and the results screen. The race ends either by time-out in Update or by
 * finishing the laps in OnTriggerEnter. Both paths pay DriftCount/24 coins and then call
 * LevelCompleted.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LapManager : MonoBehaviour 
{
	bool FirstTime =true;
	int NoOfLapsPasses;

	/// <summary>
	/// Level time at which the countdown reaches zero, not the moment the race began.
	/// </summary>
	public static float StartTime;
	int LapNo;
	/// <summary>
	/// Banked player score, which RivalDrift is compared against for placing and result.
	/// </summary>
	int DriftCount;
	int EdgeCoins;
	int TimeCoins;
	public Text LapNoTxt;
    public Text TimeTxt;
	public Text DriftCounterTxt;

	int BestFinishTime;

	/// <summary>
	/// Multiplier flags for the current drift. The tier chain in Update leaves at most one of them
	/// true.
	/// </summary>
	bool x2;
	bool x3;
	bool x4;
	bool x5;

	public Text RivalDriftCounterTxt;
	int RivalDrift;
	int CoinsEarned;
	int TimeScore;
	int DriftAmount;
	public Text Xstate;
	public Text TempDriftCounterTxt;
	/// <summary>
	/// Score of the drift in progress. It grows by 8 per drifting frame and RemoveTempDrift sets it
	/// back to zero.
	/// </summary>
	int DriftTemporaryCount;

	public Text TotalCoinsEarnedTxt;
	/// <summary>
	/// Makes the drift-end branch run once per drift. Each drifting frame clears it again.
	/// </summary>
	bool OneTime;
	public static int LevelNo=1;
	public static int MaxFinishTime=80;
	public static int NoOfLapsToPass=1;
	public static bool LevelDone;
	public static bool StartGame;
	public static bool GameOver;

	public GameObject  LevelComplete;
	public Text New;
	public Text LevDriftScore;
	public Text LevDriftCoins;

	public GameObject MainCamera;
	public GameObject RccCamera;

	public Sprite[] RivalImages;
	public Image Rival;
	public GameObject Defeated;
	public GameObject Winner;
	public GameObject TryAgain;
	public GameObject  Congrats;
    public GameObject LoadImage;

	float Timer;

	Color OrigionalColor;

	// Use this for initialization
	void Start () 
	{
		GameOver=false;
		LevelDone=false;
		// Example: Start at 0.5 s with MaxFinishTime 80 gives a deadline of 80.5 s.
		StartTime=Time.timeSinceLevelLoad+MaxFinishTime;
		StartGame=true;

        int firstTime = PlayerPrefs.GetInt("firsttime", 0);

        if(firstTime == 0)
        {
            PlayerPrefs.SetInt("firsttime", 1);

        }

        OrigionalColor=new Color(255/255f,180/255f,20/255f,255/255f);

        LevelNo=PlayerPrefs.GetInt("SelectedLevel",1);

        // Rival scoring begins 8 s in, and from then on RivalDriftCounter reschedules itself.
        Invoke("RivalDriftCounter",8);

	}
	
	// Update is called once per frame
	void Update ()
	{

        if(Input.GetKey(KeyCode.Escape))
        {
            showInterstitial();
            LoadImage.gameObject.SetActive(true);
            Application.LoadLevel(1);
        }

		if(StartGame && !GameOver)
		{
			if(StartTime <= Time.timeSinceLevelLoad)
			{
				// On time-out GameOver stops this block from the next frame. Coins use integer
				// division, so a DriftCount of 1000 pays 41.
				GameOver=true;
				LevDriftScore.text= DriftCount.ToString();
				LevDriftCoins.text=(DriftCount/24).ToString();
				EdgeCoins=DriftCount/24;
				CoinsEarned=PlayerPrefs.GetInt(GameManager.CoinsCounterKey,0);
				CoinsEarned=CoinsEarned+EdgeCoins;
				PlayerPrefs.SetInt(GameManager.CoinsCounterKey,CoinsEarned);
				TotalCoinsEarnedTxt.text=CoinsEarned.ToString();
                TimeTxt.text = "00:00:000 ";
				Invoke("LevelCompleted", 1);
			}

			Timer=StartTime - Time.timeSinceLevelLoad;
			
			// Example: Timer 75.4 shows "1:15:40". The seconds and hundredths are cut to whole
			// numbers, not rounded, so 59.6 shows as "59".
			string minutes = ((int)Timer / 60).ToString();
			string seconds = ((int)(Timer % 60)).ToString();
			string millisecond = ((int)((Timer*100f)%100)).ToString();
			TimeTxt.text=minutes +":"+ seconds +":"+ millisecond;
		}
		else
		{
			// A zero Timer also stops RivalDriftCounter from rescheduling once the race is not
			// running.
			Timer=0;
            TimeTxt.text= "00:00:000 ";
		}

		if(RCC_CarControllerV3.NowShowDriftingText)
		{
			// A drift that starts before the last one's reset runs that reset now, so it starts at
			// zero.
			if(IsInvoking("RemoveTempDrift"))
			{
				CancelInvoke("RemoveTempDrift");
				RemoveTempDrift();
			}
			OneTime=false;
			TempDriftCounterTxt.color=OrigionalColor;
			// Example: 60 drifting frames give 480, just short of the GOOD tier at 500.
			DriftTemporaryCount=DriftTemporaryCount+8;

			// While NoDrifting is set, the tier and all multipliers stay cleared.
			if(!CollisionDetection.NoDrifting)
			{
				if(DriftTemporaryCount>=500 && DriftTemporaryCount<700)
				{
					x2=true;
					Xstate.text="GOOD";
				}
				else if(DriftTemporaryCount>=700 && DriftTemporaryCount<1000)
				{
					Xstate.text="AWESOME";
					x3=true;
					x2=false;

				}
				else if(DriftTemporaryCount>=1000 && DriftTemporaryCount<1250)
				{
					Xstate.text="SUPERB";
					x4=true;
					x3=false;
					x2=false;

				}
				else if(DriftTemporaryCount>=1250)
				{
					Xstate.text="FANTASTIC";
					x5=true;
					x4=false;
					x3=false;
					x2=false;

				}
				else
				{
					Xstate.text=string.Empty;
					x5=false;
					x4=false;
					x3=false;
					x2=false;
				}
			}
			else
			{
				Xstate.text=string.Empty;
				x5=false;
				x4=false;
				x3=false;
				x2=false;
			}
			

			// Drifting redraws the running count 0.1 s after each drifting frame.
			Invoke("Drifting",0.1f);
		}
		else
		{
			// Runs on the first non-drifting frame after a drift.
			if(!OneTime)
			{
				OneTime=true;

			// A drift that ends with NoDrifting set is shown red and is not added to DriftCount.
			if(CollisionDetection.NoDrifting)
			{
				TempDriftCounterTxt.color=Color.red;

				if(DriftTemporaryCount>0)
				{
					TempDriftCounterTxt.text="+"+DriftTemporaryCount;

				}
					// The count is reset after 0.2 s, or as soon as the next drift starts.
					Invoke("RemoveTempDrift",0.2f);
			}
			else
			{
				TempDriftCounterTxt.color=Color.green;
				if(DriftTemporaryCount>0)
				{
					TempDriftCounterTxt.text="+"+DriftTemporaryCount;

				}
					Invoke("RemoveTempDrift",0.2f);

				// Banking example: 800 sets x3, which adds 2400, then the base 800 gives 3200.
				// Above 2500 only the multiplied part is added, so 3000 adds 15000.
				if(x2)
				{	DriftCount=DriftCount+(DriftTemporaryCount*2); }
				if(x3)
				{	DriftCount=DriftCount+(DriftTemporaryCount*3); }
				if(x4)
				{	DriftCount=DriftCount+(DriftTemporaryCount*4); }
				if(x5)
				{	DriftCount=DriftCount+(DriftTemporaryCount*5); }
				if(DriftTemporaryCount<=2500)
				{
					DriftCount=DriftCount+DriftTemporaryCount;
				}
			}
			}
		}
		DriftCounterTxt.text="You:"+DriftCount;
	}

	/// <summary>
	/// Shows the drift red if NoDrifting was set during it.
	/// </summary>
	void Drifting()
	{
		if(CollisionDetection.NoDrifting)
		{
			TempDriftCounterTxt.color=Color.red;
		}
		if(DriftTemporaryCount>0)
		{
			TempDriftCounterTxt.text="+"+DriftTemporaryCount;
		}
	}

	/// <summary>
	/// Self-rescheduling loop with 0.4–1.2 s gaps. It stops once the level is done, Timer is not
	/// positive, or GameOver is set. The integer Random.Range excludes its upper bound, so case 1
	/// adds 100–249. A LevelNo outside 0–5 adds nothing but still updates the placing.
	/// </summary>
	void RivalDriftCounter()
	{
		if(!LevelDone && Timer>0 && !GameOver)
		{

			float Delay = Random.Range(0.4f,1.2f);
			Invoke("RivalDriftCounter",Delay);

			switch(LevelNo)
			{

			case 0:
				DriftAmount=Random.Range(50,220);
				RivalDrift=RivalDrift+DriftAmount;
				RivalDriftCounterTxt.text="John:"+RivalDrift;
				break;

			case 1:
				DriftAmount=Random.Range(100,250);
				RivalDrift=RivalDrift+DriftAmount;
				RivalDriftCounterTxt.text="Sophia:"+RivalDrift;
				break;

			case 2:
				DriftAmount=Random.Range(100,270);
				RivalDrift=RivalDrift+DriftAmount;
				RivalDriftCounterTxt.text="Carol:"+RivalDrift;
				break;

			case 3:
				DriftAmount=Random.Range(100,300);
				RivalDrift=RivalDrift+DriftAmount;
				RivalDriftCounterTxt.text="Adam:"+RivalDrift;
				break;

			case 4:
				DriftAmount=Random.Range(100,350);
				RivalDrift=RivalDrift+DriftAmount;
				RivalDriftCounterTxt.text="Amanda:"+RivalDrift;
				break;

			case 5:
				DriftAmount=Random.Range(150,400);
				RivalDrift=RivalDrift+DriftAmount;
				RivalDriftCounterTxt.text="Vasily:"+RivalDrift;
				break;
			}
		

			// A tie counts as first place.
			if(RivalDrift>DriftCount)
			{
				
				LapNoTxt.text="2nd / 2";
			}
			else
			{
				LapNoTxt.text="1st / 2";
			}
		}
	}

	/// <summary>
	/// The first two checks clear a single flag left set, so only a pass that has both checkpoint
	/// flags set counts as a lap.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(SubPointsScript.FirstSubPoint && !SubPointsScript.SecondSubPoint)
		{
			Debug.Log("1");
			SubPointsScript.FirstSubPoint=false;
		}
		if(!SubPointsScript.FirstSubPoint && SubPointsScript.SecondSubPoint)
		{
			Debug.Log("2");
			SubPointsScript.SecondSubPoint=false;
		}



		// The first entry only starts the count and counts no lap.
		if(FirstTime)
		{
			NoOfLapsPasses=0;
			FirstTime=false;
			LapNo=1;
		}
		else 
		{

			if(SubPointsScript.FirstSubPoint && SubPointsScript.SecondSubPoint)
			{
				Debug.Log("hi");
				SubPointsScript.FirstSubPoint=false;
				SubPointsScript.SecondSubPoint=false;

				NoOfLapsPasses=NoOfLapsPasses+1;

				// Example: with 3 laps to pass, one pass sets LapNo to 2.
				if(NoOfLapsPasses!=NoOfLapsToPass)
				{
					LapNo=NoOfLapsPasses+1;
				}
				// The laps end the race only while it runs: not again after a finish or once the time
				// has run out.
				if(NoOfLapsPasses==NoOfLapsToPass && StartGame && !GameOver)
				{
					// Clearing StartGame stops the countdown, and with it the rival loop through
					// Timer = 0.
					StartGame=false;
					RccCamera.gameObject.SetActive(false);
					MainCamera.gameObject.SetActive(true);

					// The results screen opens 2 s later, and its score texts are filled in now.
					Invoke("LevelCompleted",2);
					LevDriftScore.text=DriftCount.ToString();
					LevDriftCoins.text=(DriftCount/24).ToString();
					EdgeCoins=DriftCount/24;
					
					CoinsEarned=PlayerPrefs.GetInt(GameManager.CoinsCounterKey,0);
					
					
					
					CoinsEarned=CoinsEarned+EdgeCoins;
					PlayerPrefs.SetInt(GameManager.CoinsCounterKey,CoinsEarned);
					TotalCoinsEarnedTxt.text=CoinsEarned.ToString();
				}

			}

		}

	}

	/// <summary>
	/// Shows the results. The rival image is indexed by LevelNo, so RivalImages needs an entry for
	/// every level number in use.
	/// </summary>
	void LevelCompleted()
	{
		Rival.GetComponent<Image>().sprite=RivalImages[LevelNo];

		// The time-out path sets GameOver, so it always lands here whatever the scores.
		if(RivalDrift>DriftCount || GameOver)
		{
			NoOfLapsPasses=0;
            Winner.gameObject.SetActive(true);
            TryAgain.gameObject.SetActive(true);
		}
		else
		{
			NoOfLapsPasses=0;
            Defeated.gameObject.SetActive(true);
            Congrats.gameObject.SetActive(true);
		}

        // The next level flag is written for every outcome.
        switch(LevelNo)
        {
            case 0:
                PlayerPrefs.SetInt("IsLevel2Bought?",1);
                break;
            case 1:
                PlayerPrefs.SetInt("IsLevel3Bought?",1);
                break;
            case 2:
                PlayerPrefs.SetInt("IsLevel4Bought?",1);
                break;
            case 3:
                PlayerPrefs.SetInt("IsLevel5Bought?",1);
                break;
            case 4:
                PlayerPrefs.SetInt("IsLevel6Bought?",1);
                break;
            case 5:
                PlayerPrefs.SetInt("IsLevel7Bought?",1);
                break;
        }

        // LevelDone also stops the rival loop.
        LevelDone = true;

        // A 1-in-4 draw, since the value is 0–3, tries a Unity Ads video. Otherwise an
        // interstitial is queued after a random 0–1.5 s delay.
        int AdChance = Random.Range(0,4);
        if(AdChance == 0)
        {
            if(Advertisement.isInitialized && Advertisement.IsReady())
            {
                Advertisement.Show();
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            }
            else
            {
                float Delay = Random.Range(0f,1.5f);
                Invoke("showInterstitial",Delay);
            }
        }
        else
        {
            float Delay = Random.Range(0f,1.5f);
            Invoke("showInterstitial",Delay);
        }

		LevelComplete.gameObject.SetActive(true);

	}

	/// <summary>
	/// Also clears NoDrifting so that the next drift can score.
	/// </summary>
	void RemoveTempDrift()
	{
		TempDriftCounterTxt.text=string.Empty;
		Xstate.text=string.Empty;

		CollisionDetection.NoDrifting=false;
		DriftTemporaryCount=0;
	}

    void showInterstitial()
    {
        // Shows the current interstitial, then loads the next one.
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
    }
}
