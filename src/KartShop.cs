/*
 * Runs a kart shop screen that pages through carts.carts, lets the player buy and select karts,
 * and shows an animated coin total. Ownership and the chosen kart live in PlayerPrefs under
 * "KartNr"+index and "currentKart". Each page change spawns a fresh carrier object and slides it
 * in, and LoadObj fills it with the kart model and refreshes the cost, owned and select widgets. A
 * short timer then holds back shop input while the slide plays.
 */
using UnityEngine;
using System.Collections.Generic;

public class KartShop : MonoBehaviour {
	public GameObject MoreCoins;
	public GameObject animationObject;
	public GameObject currentObject;
	public GameObject tempObj;
	
	public KButton Next;
	public KButton Prev;
	
	public Carts carts;
	
	public int counter;
	KTimer timer;
	
	public KButton BuyButton;
	public KButton SelectButton;
	
	public GameObject Owned;
	public GameObject KostObjekt;
	
	public tk2dTextMesh KartName;
	public tk2dTextMesh Kost;
	public tk2dTextMesh TotalCoins;
	
	CartData CurrentKart;
	
	public KButton PowerShopButton;
	
	public GameObject PowerShop;
	
	public KButton BackButton;
	
	public GameObject TopBerg;
	float currentCoins;
	public int TempGold = 1000;
	
	
	// Use this for initialization
	void Start () {
		// TempGold tracks the stored total and currentCoins is the displayed value; starting them
		// equal means no count-up plays on open.
		currentCoins = TempGold= WorldHelper.GetTotalCoins();
		counter = PlayerPrefs.GetInt("currentKart",0);
		currentObject = (GameObject)Instantiate(animationObject);
		currentObject.transform.parent = transform;
		currentObject.transform.localPosition = Vector3.zero;
		timer = new KTimer();
		LoadObj(true);
		
		// Hides paging buttons that would step past either end, so Next stays only when a later
		// cart exists.
		if(counter==0)
			Prev.transform.parent.gameObject.SetActive(false);
		if(counter>=carts.carts.Count-1)
			Next.transform.parent.gameObject.SetActive(false);
	}
	
	void OnEnable(){
		currentCoins = TempGold = WorldHelper.GetTotalCoins();
		TopBerg.gameObject.SetActive(false);
		FlurryAgent.Instance.logEvent("Menu_Shop_Kart");
	}
	
	// Update is called once per frame
	void Update () {
		if(TempGold!=WorldHelper.GetTotalCoins()){
			TempGold = WorldHelper.GetTotalCoins();
			SoundEffectPlayer.EffectPlayer.PlayEffect("Coin");
		}
		
		// Moves the display at least 200 coins per second toward the target, then eases the rest
		// with a frame-scaled Lerp, so large changes finish quickly.
		currentCoins = Mathf.MoveTowards(currentCoins, TempGold, Time.deltaTime*200.0f);
		currentCoins = Mathf.Lerp(currentCoins, TempGold, Time.deltaTime*2);
		TotalCoins.text = ((int)currentCoins).ToString();
		// While the more-coins panel is open, only the coin display updates and every button is
		// ignored.
		if(MoreCoins.gameObject.activeInHierarchy){
			return;
		}
		if(BackButton.State==StateButton.Pressed){
			gameObject.SetActive(false);
			SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
		}
		
		// After a page change this returns for 0.2 s, so paging, buying and selecting wait for the
		// slide; Back is handled above and is not delayed.
		if(!timer.Check())
			return;
		
		if(PowerShopButton.State==StateButton.Pressed){
			PowerShop.SetActive(true);
			gameObject.SetActive(false);
		}
		
		
		// The check is against the stored total, not the displayed, still animating coin count.
		if(BuyButton.gameObject.activeInHierarchy && BuyButton.State==StateButton.Pressed&&TempGold>=CurrentKart.cost){
			// Ownership is saved before LoadObj(false), so the refresh hides the buy widgets and
			// shows Owned and, for a kart that isn't current, Select.
			PlayerPrefs.SetInt("KartNr"+counter, 1);
			LoadObj(false);
			WorldHelper.ChangeCoin(-CurrentKart.cost);
			// If ChangeCoin lowers the stored total by the same cost, the next frame's comparison
			// finds no change and plays no coin sound.
			TempGold-= CurrentKart.cost;
			var param = new Dictionary<string, string>();
			param.Add("KartId", counter.ToString());
			FlurryAgent.Instance.logEvent("Menu_Shop_BuyKart", param);
		}
		
		if(SelectButton.gameObject.activeInHierarchy && SelectButton.State==StateButton.Pressed){
			PlayerPrefs.SetInt("currentKart", counter);
			LoadObj(false);
			var param = new Dictionary<string, string>();
			param.Add("KartId", counter.ToString());
			FlurryAgent.Instance.logEvent("Menu_Shop_ChangeKart", param);
		}
		
		if(Next.gameObject.activeInHierarchy && Next.State==StateButton.Pressed){
			
			// The outgoing carrier animates off to the left and a new one enters from the right;
			// currentObject now refers to the new one, which LoadObj fills.
			currentObject.animation.CrossFade("CenterLeft");
			currentObject = (GameObject)Instantiate(animationObject);
			currentObject.transform.parent = transform;
			currentObject.animation.Play("RightToCenter");
			timer.Start(0.2f, 0);
			TopBerg.gameObject.SetActive(true);
			Prev.transform.parent.gameObject.SetActive(true);
			counter++;
			// With 5 carts, reaching counter 4 hides Next, so the index never passes the end.
			if(counter >= carts.carts.Count-1)
				Next.transform.parent.gameObject.SetActive(false);
			LoadObj(true);
		
		}
		if(Prev.gameObject.activeInHierarchy && Prev.State==StateButton.Pressed){
			
			currentObject.animation.CrossFade("CenterRight");
			currentObject = (GameObject)Instantiate(animationObject);
			currentObject.animation.Play("LeftToCenter");
			currentObject.transform.parent = transform;
			timer.Start(0.2f, 0);
			TopBerg.gameObject.SetActive(true);
			Next.transform.parent.gameObject.SetActive(true);
			counter--;
			// Mirrors Next: Prev hides at counter 0, so the index never drops below zero.
			if(counter ==0)
				Prev.transform.parent.gameObject.SetActive(false);
			LoadObj(true);
		}
	}
	
	void LoadObj(bool newItem){
		
		if(newItem){
			CurrentKart = carts.carts[counter];
			tempObj = (GameObject)Instantiate(CurrentKart.gameObject);
			tempObj.transform.parent = currentObject.transform;
			tempObj.transform.localPosition = Vector3.zero;
			
			KartName.text = CurrentKart.name;
			Kost.text = CurrentKart.cost.ToString();
		}
		bool owned;
		// Cart 0 counts as owned without any saved entry.
		if(counter!=0)
			owned = PlayerPrefs.GetInt("KartNr"+counter, 0)==1;
		else
			owned = true;
		
		KostObjekt.SetActive(!owned);
		BuyButton.transform.parent.gameObject.SetActive(!owned);
		Owned.SetActive(owned);
		
		// The kart already in use never shows Select; any other kart shows it only when owned.
		if(PlayerPrefs.GetInt("currentKart", 0)==counter)
			SelectButton.transform.parent.gameObject.SetActive(false);
		else
			SelectButton.transform.parent.gameObject.SetActive(owned);
		
	}
}
