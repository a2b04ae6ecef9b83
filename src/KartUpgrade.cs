/*
 * Shop page for kart upgrades. Each KartUpgradeItem's level, from 1 to 10, is kept in PlayerPrefs
 * under "Upgrade" plus its index. Start loads the levels and labels. Update animates the coin
 * counter and polls the back, kart-shop, info and upgrade buttons. Uppgrade charges coins through
 * WorldHelper.ChangeCoin. The shared item field is set by the loops before Info or Uppgrade reads
 * it, so both act on m_upgrade[index].
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class KartUpgradeItem 
{
    public tk2dTextMesh m_Total;
    public tk2dTextMesh m_Max;
    public tk2dTextMesh m_cost;

    public KButton Uppgrade;            
    public KButton Info;            

    public int m_CurrentNr = 0;
    public int Cost = 0;

    public string info;
    public string name;
    
}

public class KartUpgrade : MonoBehaviour
{
	public GameObject MoreCoins;
    public List<KartUpgradeItem> m_upgrade;    
    public ShopInfoText infoScreen;
    public GameObject KartShop;

    public KButton KartShopButton;
    public KButton BackButton;

    KartUpgradeItem item;

    public int TotalCoins = 0;    
    public tk2dTextMesh cointText;

    /// <summary>
    /// Displayed count, eased toward TotalCoins each frame.
    /// </summary>
    float currentCoins = 0;
    // Use this for initialization
    void Start()
    {
        currentCoins = TotalCoins = WorldHelper.GetTotalCoins();       
        cointText.text = TotalCoins.ToString();

        for (int i = 0; i < m_upgrade.Count; i++)
        {
            item = m_upgrade[i];

            // Missing keys default to level 1.
            item.m_CurrentNr = PlayerPrefs.GetInt("Upgrade" + i, 1);
            item.m_Total.text = item.m_CurrentNr + "/10";
            // The label is Cost times the current level, e.g. Cost 50 at level 3 shows 50 + 2 * 50
            // = 150.
            item.m_cost.text = "" + (item.Cost + (item.m_CurrentNr - 1) * item.Cost);

            // At level 10 the cost label and upgrade button are hidden by disabling their parents.
            if (item.m_CurrentNr >= 10)
            {
                item.m_cost.transform.parent.gameObject.SetActive(false);
                item.Uppgrade.transform.parent.gameObject.SetActive(false);
            }
        }           
    }

    /// <summary>
    /// Reloads the total each time the page is enabled, so the counter starts at the real value
    /// instead of animating from an old one.
    /// </summary>
    void OnEnable()
    {


        currentCoins = TotalCoins = WorldHelper.GetTotalCoins();
        cointText.text = TotalCoins.ToString();
        FlurryAgent.Instance.logEvent("Menu_Shop_Upgrade");
    }

    void Update()
    { 
        // Any change in the saved total updates the target and plays the coin sound.
        if( TotalCoins != WorldHelper.GetTotalCoins())
        {
            TotalCoins = WorldHelper.GetTotalCoins();
		    SoundEffectPlayer.EffectPlayer.PlayEffect("Coin");
        }
		

        // MoveTowards gives at least 200 coins per second and Lerp adds easing in proportion to
        // the gap, so both large and small differences settle.
        currentCoins = Mathf.MoveTowards(currentCoins, TotalCoins, Time.deltaTime * 200);        
        currentCoins = Mathf.Lerp(currentCoins,TotalCoins, Time.deltaTime * 2);        
        
        cointText.text = ((int)currentCoins).ToString();

        

        // While the MoreCoins panel is open, the counter still animates but no button responds.
        if (MoreCoins.gameObject.activeInHierarchy)
            return;                

        if (BackButton.State == StateButton.Pressed)
        {
            gameObject.SetActive(false);
            SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
        }

        if (KartShopButton.State == StateButton.Pressed)
        {
            gameObject.SetActive(false);
            KartShop.SetActive(true);
        }           

        for (int i = 0; i < m_upgrade.Count; i++)
        {
            item = m_upgrade[i];
            if (item.Info.State == StateButton.Pressed)            
                Info(i);
            

            if (item.Uppgrade.State == StateButton.Pressed)
            {
                Debug.Log("hi");
                Uppgrade(i);

                // log event with parameters
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("UpgradeItemId", i.ToString());
                FlurryAgent.Instance.logEvent("Menu_Shop_Upgrade", parameters);
            }
        }
    }

    void Info(int index)
    {
        infoScreen.SetText(item.name, item.info);
        infoScreen.gameObject.SetActive(true);
    }

    void Uppgrade( int index)
    {
        // The price is the label's: Cost times the level before this upgrade.
        if (TotalCoins < item.Cost * item.m_CurrentNr) return;
        // Level 10 is the cap.
        if (item.m_CurrentNr >= 10) return;

        item.m_CurrentNr++;
        PlayerPrefs.SetInt("Upgrade" + index, item.m_CurrentNr);
        item.m_Total.text = item.m_CurrentNr + "/10";
        item.m_cost.text = "" + (item.Cost + (item.m_CurrentNr-1) * item.Cost);

        // After the increment, m_CurrentNr - 1 is the old level, so this charges exactly what the
        // check above required: Cost 50 going from level 3 to 4 costs 150.
        TotalCoins = WorldHelper.ChangeCoin(-item.Cost * (item.m_CurrentNr - 1)) ;        

        if (item.m_CurrentNr >= 10)
        {
            item.m_cost.transform.parent.gameObject.SetActive(false);
            item.Uppgrade.transform.parent.gameObject.SetActive(false);
        }
    
    }
}
