using UnityEngine;

/// <summary>
/// An item that enemies, bosses and GameLevelManager drop. When the player touches it, it adds its
/// kind's amount through its manager, plays the matching sound, starts the matching label on the
/// player (CharicItemEat) and removes itself.
/// </summary>
public class ItemEat : MonoBehaviour {

	public enum ItemKind
	{
		bomb,
		coin,
		energy,
		life
	}
	public ItemKind kind;
	
	void OnTriggerEnter (Collider col) {
		if(col.tag != "Player")
			return;
		switch(kind)
		{
		case ItemKind.bomb:
			BombManager.bm.IncreaseBomb();
			SoundManager.sm.PlayItemEatBomb();
			col.SendMessage("EatBombitem");
			break;
		case ItemKind.coin:
			CoinManager.cm.IncreaseCoin();
			SoundManager.sm.PlayItemEatCoin();
			col.SendMessage("EatCoinitem");
			break;
		case ItemKind.energy:
			col.SendMessage("LifeUp", 10);
			SoundManager.sm.PlayItemEatLife();
			col.SendMessage("EatLifeitem");
			break;
		case ItemKind.life:
			LifeManager.lm.IncreaseLife();
			UILifeDisplay.uld.LabelUpdate();
			SoundManager.sm.PlayItemEatLife();
			col.SendMessage("EatHeartitem");
			break;
		}
		Destroy(gameObject);
	}
}
