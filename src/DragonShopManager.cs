/*
 * Runs a shop where dragons 2 to 6 are bought with coins. Ownership is stored in PlayerPrefs under
 * the keys 2dragon to 6dragon, where 1 means owned. OnEnable refreshes the marker and label arrays
 * from those keys. Each DragonN handler asks CoinManager whether the price can be paid, then takes
 * the coins, records ownership and updates its marker and label, or spawns MoreCoinPanel. Every
 * handler ends by asking UIMainCoinDisplay to redraw the coin count.
 */
using UnityEngine;

public class DragonShopManager : MonoBehaviour {

	/// <summary>
	/// Marker objects for dragons 2 to 6. Dragon N uses index N-2, so at least five entries are
	/// needed.
	/// </summary>
	public GameObject[] dragonchack;
	/// <summary>
	/// Labels paired with dragonchack by the same index. An owned dragon's label reads GET.
	/// </summary>
	public UILabel[] dragonlabel;
	
	public GameObject MoreCoinPanel;
	
	void OnEnable()
	{
		// i runs from 2 to 6 to match the key names, e.g. i = 4 reads 4dragon and uses index 2. A
		// missing key or a stored 0 hides the marker; any other value only sets the label, so the
		// marker keeps its scene state.
		for(int i = 2; i < 7; i++)
		{
			if(!PlayerPrefs.HasKey(i.ToString() + "dragon"))
			{
				dragonchack[i-2].active = false;
			}
			
			else if(PlayerPrefs.GetInt(i.ToString() + "dragon") == 0)
			{
				dragonchack[i-2].active = false;	
			}
			else
			{
				dragonlabel[i-2].text = "GET";
			}
		}
	}

	/// <summary>
	/// Buys dragon 2 for 2000 coins using marker index 0. A missing key and a stored 0 take the
	/// same purchase path. A stored 1 only re-shows the marker and label, and any other stored
	/// value leads straight to the coin redraw.
	/// </summary>
	void Dragon2()
	{
		if(!PlayerPrefs.HasKey("2dragon"))
		{
			// The balance is checked first, so DecreaseCoin runs only when isDecreaseCoin reports
			// true.
			bool bCoin = CoinManager.cm.isDecreaseCoin(2000);
			
			if(bCoin)
			{
				CoinManager.cm.DecreaseCoin(2000);
				PlayerPrefs.SetInt("2dragon",1);
				dragonchack[0].active = true;
				dragonlabel[0].text = "GET";
			}
			else
			{
				print("Dragon2 Click iscoin false");
				CoinNone();
			}
		}
		
		else if(PlayerPrefs.GetInt("2dragon") == 0)
		{
			bool bCoin = CoinManager.cm.isDecreaseCoin(2000);
			
			if(bCoin)
			{
				CoinManager.cm.DecreaseCoin(2000);
				PlayerPrefs.SetInt("2dragon",1);
				dragonchack[0].active = true;
				dragonlabel[0].text = "GET";
				print("Dragon2 Click iscoin true");
			}	
			else
			{
				print("Dragon2 Click iscoin false");
				CoinNone();	
			}
		}
		
		else if(PlayerPrefs.GetInt("2dragon") == 1)
		{
			dragonchack[0].active = true;
			dragonlabel[0].text = "GET";
			print("Dragon2 Click");
		}
		
		// The redraw runs on every path, including a failed purchase.
		UIMainCoinDisplay.ucd.DisPlayCoinUpdate();
	}
	
	/// <summary>
	/// Same flow as Dragon2 for dragon 3, priced at 2500 coins, using marker index 1.
	/// </summary>
	void Dragon3()
	{
		if(!PlayerPrefs.HasKey("3dragon"))
		{
			bool bCoin = CoinManager.cm.isDecreaseCoin(2500);
			
			if(bCoin)
			{
				CoinManager.cm.DecreaseCoin(2500);
				PlayerPrefs.SetInt("3dragon",1);
				dragonchack[1].active = true;
				dragonlabel[1].text = "GET";
				print("Dragon3 Click iscoin true");
			}
			else
			{
				CoinNone();
			}
		}
		
		else if(PlayerPrefs.GetInt("3dragon") == 0)
		{
			bool bCoin = CoinManager.cm.isDecreaseCoin(2500);
			
			if(bCoin)
			{
				CoinManager.cm.DecreaseCoin(2500);
				PlayerPrefs.SetInt("3dragon",1);
				dragonchack[1].active = true;
				dragonlabel[1].text = "GET";
				print("Dragon3 Click iscoin true");
			}
			else
			{
				CoinNone();
			}
		}
		
		else if(PlayerPrefs.GetInt("3dragon") == 1)
		{
			dragonchack[1].active = true;
			dragonlabel[1].text = "GET";
			print("Dragon3 Click");
		}
		
		UIMainCoinDisplay.ucd.DisPlayCoinUpdate();
	}
	
	/// <summary>
	/// Same flow for dragon 4, priced at 2500 coins, using marker index 2.
	/// </summary>
	void Dragon4()
	{
		if(!PlayerPrefs.HasKey("4dragon"))
		{
			bool bCoin = CoinManager.cm.isDecreaseCoin(2500);
			
			if(bCoin)
			{
				CoinManager.cm.DecreaseCoin(2500);
				PlayerPrefs.SetInt("4dragon",1);
				dragonchack[2].active = true;
				dragonlabel[2].text = "GET";
			}
			else
			{
				CoinNone();
			}
		}
		
		else if(PlayerPrefs.GetInt("4dragon") == 0)
		{
			bool bCoin = CoinManager.cm.isDecreaseCoin(2500);
			
			if(bCoin)
			{
				CoinManager.cm.DecreaseCoin(2500);
				PlayerPrefs.SetInt("4dragon",1);
				dragonchack[2].active = true;
				dragonlabel[2].text = "GET";
			}
			else
			{
				CoinNone();
			}
		}
		
		else if(PlayerPrefs.GetInt("4dragon") == 1)
		{
			dragonchack[2].active = true;
			dragonlabel[2].text = "GET";
		}
		
		UIMainCoinDisplay.ucd.DisPlayCoinUpdate();
	}
	
	/// <summary>
	/// Same flow for dragon 5, priced at 3000 coins, using marker index 3.
	/// </summary>
	void Dragon5()
	{
		if(!PlayerPrefs.HasKey("5dragon"))
		{
			bool bCoin = CoinManager.cm.isDecreaseCoin(3000);
			
			if(bCoin)
			{
				CoinManager.cm.DecreaseCoin(3000);
				PlayerPrefs.SetInt("5dragon",1);
				dragonchack[3].active = true;
				dragonlabel[3].text = "GET";
			}
			else
			{
				CoinNone();
			}
		}
		
		else if(PlayerPrefs.GetInt("5dragon") == 0)
		{
			bool bCoin = CoinManager.cm.isDecreaseCoin(3000);
			
			if(bCoin)
			{
				CoinManager.cm.DecreaseCoin(3000);
				PlayerPrefs.SetInt("5dragon",1);
				dragonchack[3].active = true;
				dragonlabel[3].text = "GET";
			}
			else
			{
				CoinNone();
			}
		}
		
		else if(PlayerPrefs.GetInt("5dragon") == 1)
		{
			dragonchack[3].active = true;
			dragonlabel[3].text = "GET";
		}
		
		UIMainCoinDisplay.ucd.DisPlayCoinUpdate();
	}
	
	/// <summary>
	/// Same flow for dragon 6, priced at 4000 coins, using marker index 4.
	/// </summary>
	void Dragon6()
	{
		if(!PlayerPrefs.HasKey("6dragon"))
		{
			bool bCoin = CoinManager.cm.isDecreaseCoin(4000);
			
			if(bCoin)
			{
				CoinManager.cm.DecreaseCoin(4000);
				PlayerPrefs.SetInt("6dragon",1);
				dragonchack[4].active = true;
				dragonlabel[4].text = "GET";
			}
			else
			{
				CoinNone();
			}
		}
		
		else if(PlayerPrefs.GetInt("6dragon") == 0)
		{
			bool bCoin = CoinManager.cm.isDecreaseCoin(4000);
			
			if(bCoin)
			{
				CoinManager.cm.DecreaseCoin(4000);
				PlayerPrefs.SetInt("6dragon",1);
				dragonchack[4].active = true;
				dragonlabel[4].text = "GET";
			}
			else
			{
				CoinNone();
			}
		}
		
		else if(PlayerPrefs.GetInt("6dragon") == 1)
		{
			dragonchack[4].active = true;
			dragonlabel[4].text = "GET";
		}
		
		UIMainCoinDisplay.ucd.DisPlayCoinUpdate();
	}
	
	/// <summary>
	/// Makes a new panel copy on every shortfall.
	/// </summary>
	void CoinNone()
	{
		Instantiate(MoreCoinPanel);
	}
}
