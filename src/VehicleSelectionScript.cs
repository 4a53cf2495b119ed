/*
 * Car showroom: it keeps one car of the Vehicle array active and spinning, and the arrow buttons
 * cycle through the cars with wrap-around. For an owned car it shows the select panel, and for an
 * unowned car the price and buy button. Coins and ownership are read from PlayerPrefs in Start,
 * BuyVehicle deducts the price and writes both back, and SelectVehicle saves the chosen index and
 * loads scene 1. Car 0 counts as owned by default, and cars 1–8 each have a fixed price.
 */
using UnityEngine;
using UnityEngine.UI;


public class VehicleSelectionScript : MonoBehaviour 
{
	public GameObject[] Vehicle;
	/// <summary>
	/// Index into both Vehicle and VehicleBought, so Vehicle must not hold more than nine cars.
	/// </summary>
	int VehicleNumber;
	/// <summary>
	/// Holds 1 for an owned car and 0 for an unowned one, in the same order as Vehicle.
	/// </summary>
	int[] VehicleBought= new int[9];
	/// <summary>
	/// Spin rate in degrees per second.
	/// </summary>
	float Speed=20;
	int Coins;
	public Scrollbar DriftBar;
	public Scrollbar AccelerationBar;
	public Scrollbar ControlBar;
	public Scrollbar TopSpeedBar;

	public GameObject SelectBtnPanel;

	public GameObject PricePanel;
	public GameObject NotEnoughMoney;
	public GameObject LoadImage;

	public GameObject BuyButton;
	public GameObject BuyPanel;
	public Text CoinsTxt;
	public Text VehiclePrice;
	public Text BuyVehiclePrice;


	public AudioSource audio;
	public AudioClip ButtonClickSound;


	int Music;

    void Awake()
    {
        // Runs in Awake, before Start, so that ads are loading while the showroom opens.
        AdmobAd.Instance().LoadInterstitialAd(true);
         AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.TOP);
         AdmobAd.Instance().ShowBannerAd();
    }

	// Use this for initialization
	void Start () 
	{
       Coins=PlayerPrefs.GetInt(GameManager.CoinsCounterKey,0);
        // Defaults to 1, so the first car is owned on a fresh install.
        VehicleBought[0]=PlayerPrefs.GetInt("IsVehicle1Bought?",1);
        VehicleBought[1]=PlayerPrefs.GetInt("IsVehicle2Bought?",0);
		VehicleBought[2]=PlayerPrefs.GetInt("IsVehicle3Bought?",0);
		VehicleBought[3]=PlayerPrefs.GetInt("IsVehicle4Bought?",0);
		VehicleBought[4]=PlayerPrefs.GetInt("IsVehicle5Bought?",0);
		VehicleBought[5]=PlayerPrefs.GetInt("IsVehicle6Bought?",0);
		VehicleBought[6]=PlayerPrefs.GetInt("IsVehicle7Bought?",0);
		VehicleBought[7]=PlayerPrefs.GetInt("IsVehicle8Bought?",0);
		VehicleBought[8]=PlayerPrefs.GetInt("IsVehicle9Bought?",0);

	}
	
	// Update is called once per frame
	void Update () 
	{
        CoinsTxt.text=Coins.ToString();
		// Scaling by deltaTime keeps the spin at Speed degrees per second whatever the frame rate.
		// The negative up vector sets the turning direction.
		Vehicle[VehicleNumber].transform.Rotate(-Vector3.up * Speed * Time.deltaTime);

		// Checked every frame, so a purchase switches the panels on the next frame.
		if(VehicleBought[VehicleNumber]==0)
		{
			BuyButton.gameObject.SetActive(true);
			SelectBtnPanel.gameObject.SetActive(false);
			PricePanel.gameObject.SetActive(true);
		}
		else 
		{
			BuyButton.gameObject.SetActive(false);
			SelectBtnPanel.gameObject.SetActive(true);
			PricePanel.gameObject.SetActive(false);
		}

		// These are display strings only. Each shows the amount that BuyVehicle charges for the car.
		if(VehicleNumber==1)
		{
			// Car 0 has no price text because it is owned and its price panel is hidden. Larger
			// prices use lakh grouping, so "1,00,000" is 100000.
			VehiclePrice.text="10,000";
			BuyVehiclePrice.text="10,000";

		}

		if(VehicleNumber==2)
		{
			VehiclePrice.text="20,000";
			BuyVehiclePrice.text="20,000";
		}
		
		if(VehicleNumber==3)
		{
			VehiclePrice.text="50,000";
			BuyVehiclePrice.text="50,000";

		}

		if(VehicleNumber==4)
		{
			VehiclePrice.text="75,000";
			BuyVehiclePrice.text="75,000";
		}

		if(VehicleNumber==5)
		{
            VehiclePrice.text="1,00,000";
			BuyVehiclePrice.text="1,00,000";

		}
		if(VehicleNumber==6)
		{
			VehiclePrice.text="1,25,000";
			BuyVehiclePrice.text="1,25,000";
		}		
		if(VehicleNumber==7)
		{
			VehiclePrice.text="1,50,000";
			BuyVehiclePrice.text="1,50,000";
		}
		if(VehicleNumber==8)
		{
			VehiclePrice.text="5,00,000";
			BuyVehiclePrice.text="5,00,000";
		}

	}

	public void NextVehicle()
	{
		audio.clip=ButtonClickSound;audio.Play();
		
		// Wraps from the last car to 0; with nine cars, 8 goes to 0. Only the car being left is
		// deactivated, which assumes it was the only active one.
		if(VehicleNumber!=(Vehicle.Length-1))
		{
			VehicleNumber=VehicleNumber+1;
			Vehicle[VehicleNumber].gameObject.SetActive(true);
			Vehicle[VehicleNumber-1].gameObject.SetActive(false);
		}
		else 
		{
			VehicleNumber=0;
			Vehicle[VehicleNumber].gameObject.SetActive(true);
			Vehicle[(Vehicle.Length-1)].gameObject.SetActive(false);
		}
	}

	public void PreviousVehicle()
	{
		audio.clip=ButtonClickSound;audio.Play();
		
		// Wraps from car 0 to the last car.
		if(VehicleNumber!=0)
		{
			VehicleNumber=VehicleNumber-1;
			Vehicle[VehicleNumber].gameObject.SetActive(true);
			Vehicle[VehicleNumber+1].gameObject.SetActive(false);
		}
		else 
		{
			VehicleNumber=(Vehicle.Length-1);
			Vehicle[VehicleNumber].gameObject.SetActive(true);
			Vehicle[0].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Each branch checks the balance, subtracts the price, saves coins and the owned flag, and
	/// updates VehicleBought. For example, 12000 coins buying car 1 leaves 2000. A short balance
	/// opens NotEnoughMoney instead, and car 0 matches no branch.
	/// </summary>
	public void BuyVehicle()
	{
		audio.clip=ButtonClickSound;audio.Play();
		BuyPanel.gameObject.SetActive(false);


		//Vehicle 2
		if(VehicleNumber==1)
		{
			if(Coins>=10000)
			{
				Coins=Coins-10000;
				PlayerPrefs.SetInt(GameManager.CoinsCounterKey,Coins);
				PlayerPrefs.SetInt("IsVehicle2Bought?",1);
				VehicleBought[VehicleNumber]=1;
			}
			else
			{
				BuyPanel.gameObject.SetActive(false);
				NotEnoughMoney.gameObject.SetActive(true);
			}
		}


		//Vehicle 3
		if(VehicleNumber==2)
		{
			if(Coins>=20000)
			{
				Coins=Coins-20000;
				PlayerPrefs.SetInt(GameManager.CoinsCounterKey,Coins);
				PlayerPrefs.SetInt("IsVehicle3Bought?",1);
				VehicleBought[VehicleNumber]=1;
			}
			else
			{
				BuyPanel.gameObject.SetActive(false);
				NotEnoughMoney.gameObject.SetActive(true);
			}
		}

		//Vehicle 4
		if(VehicleNumber==3)
		{
			if(Coins>=50000)
			{
				Coins=Coins-50000;
				PlayerPrefs.SetInt(GameManager.CoinsCounterKey,Coins);
				PlayerPrefs.SetInt("IsVehicle4Bought?",1);
				VehicleBought[VehicleNumber]=1;
			}
			else
			{
				BuyPanel.gameObject.SetActive(false);
				NotEnoughMoney.gameObject.SetActive(true);
			}
		}

		//Vehicle 5
		if(VehicleNumber==4)
		{
			if(Coins>=75000)
			{
				Coins=Coins-75000;
				PlayerPrefs.SetInt(GameManager.CoinsCounterKey,Coins);
				PlayerPrefs.SetInt("IsVehicle5Bought?",1);
				VehicleBought[VehicleNumber]=1;
			}
			else
			{
				BuyPanel.gameObject.SetActive(false);
				NotEnoughMoney.gameObject.SetActive(true);
			}
		}

		//Vehicle 6
		if(VehicleNumber==5)
		{
			if(Coins>=100000)
			{
				Coins=Coins-100000;
				PlayerPrefs.SetInt(GameManager.CoinsCounterKey,Coins);
				PlayerPrefs.SetInt("IsVehicle6Bought?",1);
				VehicleBought[VehicleNumber]=1;
			}
			else
			{
				NotEnoughMoney.gameObject.SetActive(true);
				BuyPanel.gameObject.SetActive(false);
			}
		}
		//Vehicle 7
		if(VehicleNumber==6)
		{
			if(Coins>=125000)
			{
				Coins=Coins-125000;
				PlayerPrefs.SetInt(GameManager.CoinsCounterKey,Coins);
				PlayerPrefs.SetInt("IsVehicle7Bought?",1);
				VehicleBought[VehicleNumber]=1;
			}
			else
			{
				BuyPanel.gameObject.SetActive(false);
				NotEnoughMoney.gameObject.SetActive(true);
			}
		}

		//8
		if(VehicleNumber==7)
		{
			if(Coins>=150000)
			{
				Coins=Coins-150000;
				PlayerPrefs.SetInt(GameManager.CoinsCounterKey,Coins);
				PlayerPrefs.SetInt("IsVehicle8Bought?",1);
				VehicleBought[VehicleNumber]=1;
			}
			else
			{
				BuyPanel.gameObject.SetActive(false);
				NotEnoughMoney.gameObject.SetActive(true);
			}
		}
		//9
		if(VehicleNumber==8)
		{
			if(Coins>=500000)
			{
				Coins=Coins-500000;
				PlayerPrefs.SetInt(GameManager.CoinsCounterKey,Coins);
				PlayerPrefs.SetInt("IsVehicle9Bought?",1);
				VehicleBought[VehicleNumber]=1;
			}
			else
			{
				BuyPanel.gameObject.SetActive(false);
				NotEnoughMoney.gameObject.SetActive(true);
			}
		}

	}

	


	/// <summary>
	/// Saves the car index before loading scene 1. The interstitial is shown before the load, which
	/// ends this object and any Invoke queued on it.
	/// </summary>
	public void SelectVehicle()
	{
        showInterstitial();
        audio.clip=ButtonClickSound;audio.Play();
		PlayerPrefs.SetInt("SelectedVehicle",VehicleNumber);
		LoadImage.gameObject.SetActive(true);
        Application.LoadLevel(1);

	}

    /// <summary>
    /// Shows the current interstitial, then loads the next one.
    /// </summary>
    void showInterstitial()
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    /// <summary>
    /// Opens the store page in the external browser or store app.
    /// </summary>
    public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=com.fateofthefurious.driftracing");
	}

	public void MoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer");
	}

}
