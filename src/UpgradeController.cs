/*
 * Drives an upgrade panel for four soldier kinds and the tower across four stats: health, damage,
 * range and speed. Tab handlers set the chosen stat or kind from an int and redraw the panel.
 * UpdateInfoPanel reads the current level from Soldier or Tower, fills the labels, picks the
 * sprite and derives the cost. Upgrade spends energy and raises the level, or opens the IAP screen
 * when energy is short, then redraws. The level label text is the shared state that both the
 * button's enabled flag and the cost are derived from.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeController : MonoBehaviour {

	public Image image;
	public Sprite[] images;
	/// <summary>
	/// Set by UpdateInfoPanel as stat block times five plus kind position (Archer, Rifleman,
	/// Spearman, Swordman, Tower), so images needs at least 20 sprites to reach index 19.
	/// </summary>
	public int imageIndex = 0;

	public Text titleLabel;
	public Text upgradeLevel;
	public Text costLabel;

	public Button upgradeButton;

	/// <summary>
	/// Cost of the next level, recomputed on every redraw; zero when the level text is none of 0/4
	/// to 3/4.
	/// </summary>
	public int upgradeCost = 0;

	public DefenceType defenceType = DefenceType.Archer;
	public UpgradeType upgradeType = UpgradeType.Health;

	/// <summary>
	/// Resets both selections to Archer health, overriding Inspector values, then draws the panel.
	/// </summary>
	void Start () {
		this.defenceType = DefenceType.Archer;
		this.upgradeType = UpgradeType.Health;

		this.UpdateInfoPanel ();
	}

	/// <summary>
	/// Casts the int straight to UpgradeType; a value matching no handled stat leaves the labels
	/// and imageIndex unchanged but still recomputes the cost from the old level text.
	/// </summary>
	public void SetUpgradeType (int type) {
		this.upgradeType = (UpgradeType)type;

		this.UpdateInfoPanel ();
	}

	/// <summary>
	/// Same for DefenceType; an unhandled kind hits the default branch and keeps the previous
	/// labels.
	/// </summary>
	public void SetDefenceType (int type) {
		this.defenceType = (DefenceType)type;

		this.UpdateInfoPanel ();
	}

	private void UpdateInfoPanel () {

		// Plays on every redraw, including the one from Start and the one after Upgrade.
		AudioManager.defaultManager.PlayTabClickSound ();

		// Each branch sets the title, the level as "n/4" and the sprite index for the chosen stat
		// and kind.
		if (this.upgradeType == UpgradeType.Health) {
			switch (this.defenceType) {
		    case DefenceType.Archer:
				this.titleLabel.text = "Archer's Health";
				// This "n/4" text is what the button and cost checks below compare against.
				this.upgradeLevel.text = Soldier.GetHealthUpgradeLevel ("Archer").ToString () + "/4";
				this.imageIndex = 0;
				break;
			case DefenceType.Rifleman:
				this.titleLabel.text = "Rifleman's Health";
				this.upgradeLevel.text = Soldier.GetHealthUpgradeLevel ("Rifleman").ToString () + "/4";
				this.imageIndex = 1;
				break;
			case DefenceType.Spearman:
				this.titleLabel.text = "Spearman's Health";
				this.upgradeLevel.text = Soldier.GetHealthUpgradeLevel ("Spearman").ToString () + "/4";
				this.imageIndex = 2;
				break;
			case DefenceType.Swordman:
				this.titleLabel.text = "Swordman's Health";
				this.upgradeLevel.text = Soldier.GetHealthUpgradeLevel ("Swordman").ToString () + "/4";
				this.imageIndex = 3;
				break;

			// Tower levels are read without a name, unlike the soldier kinds.
			case DefenceType.Tower:
				this.titleLabel.text = "Tower's Strength";
				this.upgradeLevel.text = Tower.GetHealthUpgradeLevel ().ToString () + "/4";
				this.imageIndex = 4;
				break;
			default:
				break;
			}

		} else if (this.upgradeType == UpgradeType.Damage) {
			switch (this.defenceType) {
			case DefenceType.Archer:
				this.titleLabel.text = "Archer's Damage Power";
				this.upgradeLevel.text = Soldier.GetDamageUpgradeLevel ("Archer").ToString () + "/4";
				this.imageIndex = 5;
				break;
			case DefenceType.Rifleman:
				this.titleLabel.text = "Rifleman's Damage Power";
				this.upgradeLevel.text = Soldier.GetDamageUpgradeLevel ("Rifleman").ToString () + "/4";
				this.imageIndex = 6;
				break;
			case DefenceType.Spearman:
				this.titleLabel.text = "Spearman's Damage Power";
				this.upgradeLevel.text = Soldier.GetDamageUpgradeLevel ("Spearman").ToString () + "/4";
				this.imageIndex = 7;
				break;
			case DefenceType.Swordman:
				this.titleLabel.text = "Swordman's Damage Power";
				this.upgradeLevel.text = Soldier.GetDamageUpgradeLevel ("Swordman").ToString () + "/4";
				this.imageIndex = 8;
				break;

			case DefenceType.Tower:
				this.titleLabel.text = "Tower's Damage Power";
				this.upgradeLevel.text = Tower.GetDamageUpgradeLevel ().ToString () + "/4";
				this.imageIndex = 9;
				break;
			default:
				break;
			}
		} else if (this.upgradeType == UpgradeType.Range) {
			switch (this.defenceType) {
			case DefenceType.Archer:
				this.titleLabel.text = "Archer's Shoot Range";
				this.upgradeLevel.text = Soldier.GetAttackRangeUpgradeLevel ("Archer").ToString () + "/4";
				this.imageIndex = 10;
				break;
			case DefenceType.Rifleman:
				this.titleLabel.text = "Rifleman's Shoot Range";
				this.upgradeLevel.text = Soldier.GetAttackRangeUpgradeLevel ("Rifleman").ToString () + "/4";
				this.imageIndex = 11;
				break;
			case DefenceType.Spearman:
				this.titleLabel.text = "Spearman's Shoot Range";
				this.upgradeLevel.text = Soldier.GetAttackRangeUpgradeLevel ("Spearman").ToString () + "/4";
				this.imageIndex = 12;
				break;
			case DefenceType.Swordman:
				this.titleLabel.text = "Swordman's Shoot Range";
				this.upgradeLevel.text = Soldier.GetAttackRangeUpgradeLevel ("Swordman").ToString () + "/4";
				this.imageIndex = 13;
				break;

			case DefenceType.Tower:
				this.titleLabel.text = "Tower's Shoot Range";
				this.upgradeLevel.text = Tower.GetAttackRangeUpgradeLevel ().ToString () + "/4";
				this.imageIndex = 14;
				break;
			default:
				break;
			}
		} else if (this.upgradeType == UpgradeType.Speed) {
			switch (this.defenceType) {
			case DefenceType.Archer:
				this.titleLabel.text = "Archer's Attack Speed";
				this.upgradeLevel.text = Soldier.GetAttackSpeedUpgradeLevel ("Archer").ToString () + "/4";
				this.imageIndex = 15;
				break;
			case DefenceType.Rifleman:
				this.titleLabel.text = "Rifleman's Attack Speed";
				this.upgradeLevel.text = Soldier.GetAttackSpeedUpgradeLevel ("Rifleman").ToString () + "/4";
				this.imageIndex = 16;
				break;
			case DefenceType.Spearman:
				this.titleLabel.text = "Spearman's Attack Speed";
				this.upgradeLevel.text = Soldier.GetAttackSpeedUpgradeLevel ("Spearman").ToString () + "/4";
				this.imageIndex = 17;
				break;
			case DefenceType.Swordman:
				this.titleLabel.text = "Swordman's Attack Speed";
				this.upgradeLevel.text = Soldier.GetAttackSpeedUpgradeLevel ("Swordman").ToString () + "/4";
				this.imageIndex = 18;
				break;

			case DefenceType.Tower:
				this.titleLabel.text = "Tower's Attack Speed";
				this.upgradeLevel.text = Tower.GetAttackSpeedUpgradeLevel ().ToString () + "/4";
				this.imageIndex = 19;
				break;
			default:
				break;
			}
		}
		// The button is disabled only when the text is exactly "4/4".
		upgradeButton.interactable = this.upgradeLevel.text != "4/4";

		// Cost grows with the current level: 0 gives 300, 1 gives 450, 2 gives 600, 3 gives 700;
		// for example "2/4" sets 600.
		if (this.upgradeLevel.text.Equals ("0/4")) {
			this.upgradeCost = 300;
		} else if (this.upgradeLevel.text.Equals ("1/4")) {
			this.upgradeCost = 450;
		} else if (this.upgradeLevel.text.Equals ("2/4")) {
			this.upgradeCost = 600;
		} else if (this.upgradeLevel.text.Equals ("3/4")) {
			this.upgradeCost = 700;
		} else {
			this.upgradeCost = 0;
		}
		this.costLabel.text = this.upgradeCost.ToString ();

		// imageIndex indexes images directly, so the array order must follow the stat-by-kind
		// layout above.
		this.image.sprite = this.images [this.imageIndex];
	}

	/// <summary>
	/// Uses upgradeCost from the last redraw; every selection setter redraws, so the cost matches
	/// the current selection.
	/// </summary>
	public void Upgrade () {

		// When energy is short, the IAP screen opens and nothing is spent; otherwise the cost is
		// deducted before the level rises.
		if (this.upgradeCost > GameStats.energy) {
			UIManager.defaultManager.ShowUI (UIType.IAP, true);
		} else {
			GameStats.AddEnergy (-this.upgradeCost);

			if (this.upgradeType == UpgradeType.Health) {
				switch (this.defenceType) {
				case DefenceType.Archer:
					Soldier.UpgradeHealth ("Archer");
					break;
				case DefenceType.Rifleman:
					Soldier.UpgradeHealth ("Rifleman");
					break;
				case DefenceType.Spearman:
					Soldier.UpgradeHealth ("Spearman");
					break;
				case DefenceType.Swordman:
					Soldier.UpgradeHealth ("Swordman");
					break;
				case DefenceType.Tower:
					Tower.UpgradeHealth ();
					break;
				default:
					break;
				}

			} else if (this.upgradeType == UpgradeType.Damage) {
				switch (this.defenceType) {
				case DefenceType.Archer:
					Soldier.UpgradeDamage ("Archer");
					break;
				case DefenceType.Rifleman:
					Soldier.UpgradeDamage ("Rifleman");
					break;
				case DefenceType.Spearman:
					Soldier.UpgradeDamage ("Spearman");
					break;
				case DefenceType.Swordman:
					Soldier.UpgradeDamage ("Swordman");
					break;
				case DefenceType.Tower:
					Tower.UpgradeDamage ();
					break;
				default:
					break;
				}
			} else if (this.upgradeType == UpgradeType.Range) {
				switch (this.defenceType) {
				case DefenceType.Archer:
					Soldier.UpgradeAttackRange ("Archer");
					break;
				case DefenceType.Rifleman:
					Soldier.UpgradeAttackRange ("Rifleman");
					break;
				case DefenceType.Spearman:
					Soldier.UpgradeAttackRange ("Spearman");
					break;
				case DefenceType.Swordman:
					Soldier.UpgradeAttackRange ("Swordman");
					break;
				case DefenceType.Tower:
					Tower.UpgradeAttackRange ();
					break;
				default:
					break;
				}
			} else if (this.upgradeType == UpgradeType.Speed) {
				switch (this.defenceType) {
				case DefenceType.Archer:
					Soldier.UpgradeAttackSpeed ("Archer");
					break;
				case DefenceType.Rifleman:
					Soldier.UpgradeAttackSpeed ("Rifleman");
					break;
				case DefenceType.Spearman:
					Soldier.UpgradeAttackSpeed ("Spearman");
					break;
				case DefenceType.Swordman:
					Soldier.UpgradeAttackSpeed ("Swordman");
					break;
				case DefenceType.Tower:
					Tower.UpgradeAttackSpeed ();
					break;
				default:
					break;
				}
			}
		}

		// Redraws after either path so the level, cost and button reflect the new state.
		this.UpdateInfoPanel ();
	}
}
